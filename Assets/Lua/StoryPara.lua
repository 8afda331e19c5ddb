-- Whether the player is playing the story (DungeonItem leaves story mode on the way back to the city).
StoryPara = { storyMode = false }

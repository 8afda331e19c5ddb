-- Which dungeon map the world map opens on: 1 the common dungeons, 2 the elite ones (FunctionOpenData
-- sets it when the key map opens from the city, and reads it outside the city). Loading the file
-- again keeps the value set.
WorldMapUnLockMgr = WorldMapUnLockMgr or { SceneType = 1 }

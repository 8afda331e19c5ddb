-- The UI sound each UI effect plays, by the effect object's name (EffectUtility): none named.
EffectSound = {}

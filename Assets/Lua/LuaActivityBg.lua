-- The activity background words by key (KeywordsMgr.GetActivityBgWords); a key not here reads as "".
LuaActivityBg = {}

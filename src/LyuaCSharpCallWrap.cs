/// <summary>
/// Declares the delegate shapes used to pass C# events to Lua. Each one takes the Lua table that
/// owns the handler as self, followed by the event's payload, such as a scroll value, loaded
/// assets, a button, a drag position, a toggle state or a CoreEvent.
/// </summary>
public delegate void LuaScrollValueChangeListener(LuaInterface.LuaTable self, UnityEngine.Vector2 value);
public delegate void LuaInputFieldListener(LuaInterface.LuaTable self, object content);
/// <summary>
/// The single-asset loader callbacks receive one object, while the Multi variants below receive
/// arrays of them.
/// </summary>
public delegate void LuaGoLoaderCallback(LuaInterface.LuaTable self, UnityEngine.GameObject param);
public delegate void LuaAudioLoaderCallback(LuaInterface.LuaTable self, UnityEngine.AudioClip param);
public delegate void LuaMultiGoLoaderCallback(LuaInterface.LuaTable self, UnityEngine.GameObject[] param);
public delegate void LuaMultiAudioLoaderCallback(LuaInterface.LuaTable self, UnityEngine.AudioClip[] param);
/// <summary>
/// Button listeners come in three forms: self only, self with the Button, and self with the Button
/// and an extra object.
/// </summary>
public delegate void LuaButtonListener(LuaInterface.LuaTable self);
public delegate void LuaButtonListenerParam(LuaInterface.LuaTable self, UnityEngine.UI.Button btn);
public delegate void LuaButtonListenerParam2(LuaInterface.LuaTable self, UnityEngine.UI.Button btn, object param);
public delegate void LuaPointListener(LuaInterface.LuaTable self);
public delegate void LuaPointListenerParam(LuaInterface.LuaTable self, UnityEngine.GameObject go);
/// <summary>
/// The three drag callbacks have the same signature but are separate delegate types, so one cannot
/// be assigned to another.
/// </summary>
public delegate void LuaBeginDragListener(LuaInterface.LuaTable self, UnityEngine.Vector2 pos);
public delegate void LuaDragListener(LuaInterface.LuaTable self, UnityEngine.Vector2 pos);
public delegate void LuaEndDragListener(LuaInterface.LuaTable self, UnityEngine.Vector2 pos);
public delegate void LuaToggleListener(LuaInterface.LuaTable self, bool b);
public delegate void LuaDropdownListener(LuaInterface.LuaTable self, int i);
/// <summary>
/// The dialog callback passes btn as an int, not as a Button object.
/// </summary>
public delegate void LuaDialogCallback(LuaInterface.LuaTable self, int btn);
public delegate void LuaCoreEventCallback(LuaInterface.LuaTable self, CoreEvent evt);
public delegate void LuaMultiTextureCallback(LuaInterface.LuaTable self, UnityEngine.Texture[] param);
public delegate void LuaMultiAnimCtrlCallback(LuaInterface.LuaTable self, UnityEngine.RuntimeAnimatorController[] param);
public delegate void LuaLevelCallback(LuaInterface.LuaTable self);
public delegate void LuaMultiSpriteCallback(LuaInterface.LuaTable self, UnityEngine.Sprite[] param);

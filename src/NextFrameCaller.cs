/// <summary>
/// A generic callback that receives one value of type T.
/// </summary>
public delegate void DelayTriggeredCallback<T>(T val);

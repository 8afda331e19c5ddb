/// <summary>
/// Base contract for managers needing event wiring, update ticks and disposal.
/// </summary>
public abstract class IManager
{
    protected abstract void addEventListener();
    protected abstract void removeEventListener();

    public abstract void Update();
    public abstract void FixedUpdate();
    public abstract void Dispose();
}

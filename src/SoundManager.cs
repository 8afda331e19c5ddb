/// <summary>
/// Manager whose event hooks and update methods are all empty; Dispose only calls the empty
/// removeEventListener, so it keeps no state.
/// </summary>
public class SoundManager : IManager
{
    public SoundManager()
    {
    }

    protected override void addEventListener()
    {

    }

    protected override void removeEventListener()
    {

    }

    public override void Update()
    {
    }

    public override void FixedUpdate()
    {
    }

    public override void Dispose()
    {
        removeEventListener();
    }

}

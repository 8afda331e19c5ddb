/// <summary>
/// Declares how CoreEvent callbacks are added, removed and dispatched, keyed by an integer event
/// ID.
/// </summary>
public interface ICoreEventDispatcher
{
    void AddEventListener(int eventId, CoreEvent.EventCallback callback);
    void RemoveEventListener(int eventId, CoreEvent.EventCallback callback);
    void DispatchCoreEvent(CoreEvent evt);
}

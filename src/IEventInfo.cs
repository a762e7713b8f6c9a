/// <summary>
/// What the event centers store under an event name: an EventInfo with the listeners of one
/// argument list (none, or one to three typed arguments).
/// </summary>
public interface IEventInfo
{
}

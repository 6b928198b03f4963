/// <summary>
/// Holds an event type name and payload; the constructor leaves target null.
/// </summary>
public class GameEvent
{
	public string eventType;
	public object eventParams;
	public object target;
	public GameEvent (string eventType, object eventParams)
	{
		this.eventType = eventType;
		this.eventParams = eventParams;
	}
}

/// <summary>
/// Holds one event type and a multicast OnEvent; Execute runs every subscribed callback, or nothing
/// when none are subscribed.
/// </summary>
public class GameEventListener
{
	public string eventType;
	public GameEventListener (string eventType)
	{
		this.eventType = eventType;
	}

	public delegate void EventListenerDelegate(GameEvent evt);
	public event EventListenerDelegate OnEvent;
	public void Execute(GameEvent evt)
	{
		if (OnEvent!= null)
		{
			OnEvent(evt);
		}


	}

}

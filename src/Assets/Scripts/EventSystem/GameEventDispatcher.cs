/*
 * Routes GameEvent objects to callbacks by event-type string. addEventListener keeps at most one
 * GameEventListener per type in eventListenerList, creating it on first use and chaining callbacks
 * onto its OnEvent. dispatchEvent sets the target on the event and runs every listener for that
 * type. GameEventHelper holds one shared dispatcher for the whole game.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using UnityEngine;

public class GameEventDispatcher {


	protected IList<GameEventListener> eventListenerList;
	
	public GameEventDispatcher()
	{
		eventListenerList=new List<GameEventListener>();
	}
	/// <summary>
	/// Adding the same callback twice chains it twice, so it then runs twice per dispatch.
	/// </summary>
	public void addEventListener(string eventType,GameEventListener.EventListenerDelegate callback){
		GameEventListener listener=getListener(eventType);
		if(listener==null){
			listener=new GameEventListener(eventType);
			eventListenerList.Add(listener);
		}

		listener.OnEvent+=callback;
	}
	/// <summary>
	/// Removing the last callback keeps the listener entry, so hasListener still returns true for
	/// that type.
	/// </summary>
	public void removeEventListener(string eventType,GameEventListener.EventListenerDelegate callback){
		GameEventListener listener=getListener(eventType);
		if(listener!=null){
			listener.OnEvent-=callback;
		}
	}
	public bool hasListener(string eventType){
		return getListenerList(eventType).Count>0;
	}
	public void dispatchEvent(GameEvent evt,object target){
		IList<GameEventListener> listenerList=getListenerList(evt.eventType);
		foreach (GameEventListener item in listenerList)
		{
			evt.target=target;
			item.Execute(evt);
		}
	}

	/// <summary>
	/// Returns a new list, so listeners added while dispatchEvent runs do not alter the list it is
	/// looping over.
	/// </summary>
	IList<GameEventListener> getListenerList (string eventType)
	{
		IList<GameEventListener> mList=new List<GameEventListener>();
		foreach(GameEventListener item in this.eventListenerList){
			if(item.eventType==eventType){
				mList.Add(item);
			}
		}		
		return mList;

	}
	GameEventListener getListener(string eventType){
		foreach(GameEventListener item in this.eventListenerList){
			if(item.eventType==eventType){
				return item;
			}
		}
		return null;
	}
}
class GameEventHelper{
	public readonly static GameEventDispatcher dispatcher=new GameEventDispatcher();
}

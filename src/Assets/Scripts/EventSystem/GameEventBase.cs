/*
 * The table is keyed by event type, so a subclass gets one handler per type, and a second Add for
 * the same type throws. Awake and OnDestroy read the same table, so entries added between them are
 * removed without ever having been registered.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class GameEventBase : MonoBehaviour
{
	//子类在Init中加入要监听的事件，醒来时注册到GameEventHelper.dispatcher，销毁时移除
	protected Dictionary<string, GameEventListener.EventListenerDelegate> GameEventListener = new Dictionary<string, GameEventListener.EventListenerDelegate>();

	protected abstract void Init();

	void Awake()
	{
		Init();
		foreach (KeyValuePair<string, GameEventListener.EventListenerDelegate> item in GameEventListener)
		{
			GameEventHelper.dispatcher.addEventListener(item.Key, item.Value);
		}
	}

	void OnDestroy()
	{
		foreach (KeyValuePair<string, GameEventListener.EventListenerDelegate> item in GameEventListener)
		{
			GameEventHelper.dispatcher.removeEventListener(item.Key, item.Value);
		}
	}
}

/*
 * Process-wide event bus keyed by string: callbacks that take a UnityEngine.Object payload are
 * kept in a list per event name, and dispatchEvent calls them in the order they were added.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using Object = UnityEngine.Object;

public static class GlobalEventDispatcher {

    private static SortedDictionary<string, List<UnityAction<Object>>> _eventContainer = new SortedDictionary<string, List<UnityAction<Object>>>();

	/// <summary>
	/// Duplicates are kept, so adding the same callback twice makes it run twice per dispatch.
	/// </summary>
	public static void addEventListener(string eventType, UnityAction<Object> callback) {
        if (_eventContainer.ContainsKey(eventType)) {
			List<UnityAction<Object>> actions = _eventContainer[eventType];
			actions.Add(callback);
        } else {
            List<UnityAction<Object>> actions = new List<UnityAction<Object>>();
            actions.Add(callback);
            _eventContainer.Add(eventType, actions);
		}
	}
	
	/// <summary>
	/// 注销事件
	/// </summary>
	/// <param name='eventType'>
	/// 事件类型
	/// </param>
	/// <param name='callback'>
	/// 事件触发函数
	/// </param>
	public static void removeEventListener(string eventType, UnityAction<Object> callback) {
        List<UnityAction<Object>> actions = null;
        if (_eventContainer.TryGetValue(eventType, out actions))
		{
			// Walks backwards so RemoveAt does not shift items still to be checked; every copy of
			// the callback is removed.
			for (int i = actions.Count - 1; i >= 0; i--)
			{
				if (actions[i] == callback) {
					actions.RemoveAt(i);
				}
			}
		}
	}

	/// <summary>
	/// 派发事件
	/// </summary>
	/// <param name='eventType'>
	/// 事件类型
	/// </param>
	public static void dispatchEvent(string eventType, Object para = null) {
         List<UnityAction<Object>> actions = null;
         if (_eventContainer.TryGetValue(eventType, out actions))
         {
             // Count is read on each pass, so a listener added to this event during dispatch also
             // runs in that dispatch; unknown names do nothing.
             for (int i = 0; i < actions.Count; i++)
             {
                 actions[i](para);
             }
		}    
	}
}

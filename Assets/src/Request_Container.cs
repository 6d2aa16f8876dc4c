/*
 * Event payloads for GlobalEventDispatcher, derived from UnityEngine.Object so they fit its
 * UnityAction<Object> callbacks; each create copies the given value into a new instance.
 */
using System;
using Object = UnityEngine.Object;

public class EventPlayerBorn : UnityEngine.Object
{
    public UnityEngine.Transform playerTransform;

    public static EventPlayerBorn create(UnityEngine.Transform t)
    {
        EventPlayerBorn epb = new EventPlayerBorn();
        epb.playerTransform = t;
        return epb;
    }
}

public class MoneyInfoEvent : UnityEngine.Object
{
	public int money;

	public static MoneyInfoEvent create(Protocal.MoneyInfo mi) {
		MoneyInfoEvent ev = new MoneyInfoEvent();
		ev.money = mi.money;
		return ev;
	}
}

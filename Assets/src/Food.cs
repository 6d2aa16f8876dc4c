/*
 * Pooled food item that a tank marks eaten and pulls toward itself with burst; Update returns it
 * to a static pool once the motion ends. getFromPool returns the most recently pooled item,
 * reactivated, or null when the pool is empty. serverIdToFood is a static map from server IDs to
 * items, which nothing here fills or clears.
 */
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;

public class Food: MonoBehaviour
{
	/// <summary>
	/// Set by eaten. The object is pooled only once Moving is also false, so an eaten item finishes
	/// its flight first.
	/// </summary>
	private bool destroyMark;
	private float m_radius;
	private float m_weight = 1;
	public static Dictionary<string, Food> serverIdToFood = new Dictionary<string, Food> ();
	public float Weight {
		get {
			return this.m_weight;
		}
		set {
			this.m_weight = value;
		}
	}
    //类型
    public int foodType 
    {
        get;
        set;
    }
    //服务器id
    public string foodIDForServer
    {
        get;
        set;
    }

    //半径
    public float Radius
	{
		get {
			return this.m_radius;
		}
		set {
			this.m_radius = value;
		}
	}

	public bool Moving {
		get;
		private set;
	}

	private static List<Food> pool = new List<Food>();
	public void eaten()
	{
		this.destroyMark = true;
	}
	public void destroy(  )
	{
        intoPool (this);
    }

	public float burst( Vector3 from, Vector3 to)
	{
		this.Moving = true;
		base.StartCoroutine (this.burstAction (from, to));
		// Returns the flight time, e.g. a distance of 3 at a speed of 6 gives 0.5 s.
		float result = Vector3.Distance (from, to) / AppConst.FOOD_BURST_SPEED;
		return result;
	}
	private void Update()
	{
		if (!this.Moving && this.destroyMark) {
			this.destroy ();
		}
	}
	private static void intoPool( Food f)
	{
		f.willEnterPool ();
		Food.pool.Add (f);
	}
	public static Food getFromPool()
	{
		Food result = null;
		int count = Food.pool.Count;
		if (count > 0) {
			result = Food.pool [count - 1];
			result.resetBeforeUse ();
			Food.pool.RemoveAt (count - 1);
		}
		return result;
	}
	public void resetBeforeUse()
	{
		base.gameObject.SetActive (true);
		this.Moving = false;
		this.destroyMark = false;
	}
	public void willEnterPool()
	{
		// Stopping coroutines cancels an unfinished burst; resetBeforeUse later clears Moving.
		base.StopAllCoroutines ();
		base.gameObject.SetActive (false);
	}

	private IEnumerator burstAction( Vector3 from, Vector3 to)
	{
		float duration = Vector3.Distance (from, to) / AppConst.FOOD_BURST_SPEED;
		float time = 0;
		while (true) {
			time += Time.deltaTime;
			if (time >= duration) {
				base.transform.position = to;
				break;
			}
			float a = time / duration;
			// The sine of up to a quarter turn eases out: fast at first, slowing into the target.
			// Slerp treats positions as vectors from the origin, so the path curves around it.
			a *= Mathf.PI / 2;
			Vector3 v = Vector3.Slerp (from, to, Mathf.Sin (a));
			base.transform.position = v;
			yield return null;
		}
		this.Moving = false;
	}
}

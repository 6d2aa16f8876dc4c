/*
 * Produces screen shake by changing a shared offset that CameraFollow adds to the camera position.
 * Each addShake call starts its own coroutine, so shakes overlap and their offsets add up.
 * stopAllShake ends them all and zeroes the offset.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class CameraShakeData
{
	public Vector3 shakeDis;
	public float shakeInterval;
	public float times;//这个需要是int类型的，但是为了方便配置。。。写成float了
}
public class CameraShake : MonoBehaviour
{
	public const int TYPE_ATTACK = 1;

	public static CameraShake instance;
	[HideInInspector]
	public Vector3 offset;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// 配置震动，播放
	/// </summary>
	public void addShake( CameraShakeData sd)
	{
		StartCoroutine (shakeAction (sd));
	}
	/// <summary>
	/// 根据类型 播放震动
	/// </summary>
	public void addShake( int type, int times = 0)
	{
		// Types other than TYPE_ATTACK leave shakeDis and interval at zero, and times at 0 unless
		// given; the coroutine still runs one cycle.
		CameraShakeData sd = new CameraShakeData ();
		if (type == TYPE_ATTACK) {
			sd.shakeDis = new Vector3 (0.04f, -0.04f, 0);
			sd.shakeInterval = 0.2f;
			sd.times = 1;
		}
		if (times > 0) {
			sd.times = times;
		}
		addShake (sd);
	}

	public void stopAllShake()
	{
		StopAllCoroutines ();
		offset = Vector3.zero;
	}

	IEnumerator shakeAction( CameraShakeData sd)
	{
		Vector3 delta = Vector3.zero;
		int timeShake = 0;
		// Each cycle has four quarter steps: +d, back to 0, -d, back to 0. For example, an
		// interval of 0.2 gives 0.05 s waits.
		float quaterT = sd.shakeInterval * 0.25f;
		WaitForSeconds waitQuater = new WaitForSeconds (quaterT);
		while (true)
		{
			Vector3 dis = new Vector3(sd.shakeDis.x, sd.shakeDis.y, sd.shakeDis.z);
			delta += dis;
			// delta tracks only this shake's share, so removing it at the end leaves other running
			// shakes intact.
			offset += dis;
			yield return waitQuater;
			
			dis *= -1;
			delta += dis;
			offset += dis;
			yield return waitQuater;
			
			delta += dis;
			offset += dis;
			yield return waitQuater;
			
			dis *= -1;
			delta += dis;
			offset += dis;
			yield return waitQuater;
			
			timeShake++;
			if( timeShake >= sd.times)
			{
				break;
			}
		}
		//还原
		offset -= delta;
	}
}

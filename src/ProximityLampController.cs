/*
 * Lights a lamp and swaps a sphere's texture while the object tagged "Player" is within activate
 * units. Update starts a distance-check coroutine every frame, but the run_sometimes flag lets
 * only one check run per half second. When the player is close, LampOnOff starts, and its one flag
 * likewise keeps a single on/off cycle running at a time.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ProximityLampController : MonoBehaviour
{
	public	UnityEngine.Light Lamp;
	public	bool one;
	public	float time_one;
	public	float time_off;
	public	bool random;
	public	Texture onTexture;
	public	Texture offTexture;
	public	GameObject sphere;
	public	Transform target;
	public	Transform myTransform;
	public	int activate;
	public	int distance;
	public	bool run_sometimes;

	public ProximityLampController()
	{
		one = true;
		time_one = 3.0f;
		time_off = 0.1f;
		activate = 50;
		run_sometimes = true;
	}

	public virtual void Start()
	{
		myTransform = transform;
		target = GameObject.FindWithTag("Player").transform;
		Lamp.enabled = false;
	}

	public virtual void Update()
	{
		StartCoroutine_Auto(check_distance());
	}

	public virtual IEnumerator check_distance()
	{
		if (run_sometimes == true) {
			run_sometimes = false;
			// The distance is cut down to an int before the comparison, so 49.9 becomes 49 and
			// passes the default activate of 50.
			distance = (int)Vector3.Distance(target.position, myTransform.position);
			if (distance < activate)
				StartCoroutine_Auto(LampOnOff());
			yield return new WaitForSeconds(0.5f);
			run_sometimes = true;
		}
	}

	public virtual IEnumerator LampOnOff()
	{
		if (one == true) {
			one = false;
			if (random == true) {
				// With random set, the lamp stays lit a whole number of seconds from 4 to 14,
				// since the integer Range excludes its maximum, then stays dark for 0.1 to 5
				// seconds.
				time_one = UnityEngine.Random.Range(4, 15);
				time_off = UnityEngine.Random.Range(0.1f, 5);
			}
			Lamp.enabled = true;
			sphere.renderer.material.mainTexture = onTexture;
			yield return new WaitForSeconds(time_one);
			Lamp.enabled = false;
			sphere.renderer.material.mainTexture = offTexture;
			yield return new WaitForSeconds(time_off);
			one = true;
		}
	}

	public virtual void Main()
	{
	}
}

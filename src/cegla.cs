/*
 * Each frame measures the distance to the object tagged "cegla" found at Start, and once it is
 * within activate units (20 by default) destroys this object after one second.
 */
using UnityEngine;

using System;
[Serializable]
public class cegla : MonoBehaviour {
	public Transform target;
	public float activate;
	public Transform myTransform;
	public cegla(){
		activate = 20;
	}
	public void Start (){
		target = GameObject.FindWithTag("cegla").transform;
	}
	public void Awake (){
		myTransform = transform;
	}
	public void Update () {
		float dist = Vector3.Distance(target.position, myTransform.position);
		if (!(dist >= activate)) Destroy(gameObject, 1);							
	}
}

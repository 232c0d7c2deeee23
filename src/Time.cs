/*
 * An empty component class that adds no fields or behaviour.
 */
using UnityEngine;

[System.Serializable]
public class Time : MonoBehaviour {
}

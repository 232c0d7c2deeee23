/*
 * Picks this object's texture at start from a saved PlayerPrefs integer under the key held in
 * number.
 */
using System;
using UnityEngine;

[Serializable]
public class Painting_Picture : MonoBehaviour
{
	public	int picture;
	public	string number;
	public	Texture not_complite;
	public	Texture complite;

	public virtual void Start()
	{
		picture = PlayerPrefs.GetInt(number);
		// GetInt returns 0 for a missing key, so unsaved entries show not_complite; values other
		// than 0 or 1 leave the texture unchanged.
		if ((picture == 1))
			renderer.material.mainTexture = complite;
		if ((picture == 0))
			renderer.material.mainTexture = not_complite;
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}

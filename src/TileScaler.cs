using UnityEngine;

[System.Serializable]
public class TileScaler : MonoBehaviour {
	
	// Number of tiles the texture gets across one unit.
	public float ScaleToTiles;
	
	public TileScaler () {
		ScaleToTiles = 0.667f;
	}
	
	// Use this for initialization
	public virtual void Start () {
	// Tiling follows world scale, so parent scaling counts. A lossyScale.x of 3 gives 3 × 0.667 ≈
	// 2 repeats. Reading renderer.material gives this object its own material copy.
	float x = transform.lossyScale.x * ScaleToTiles;
	                Vector2 scale = renderer.material.mainTextureScale;
	                scale.x = x;
	                renderer.material.mainTextureScale = scale;
	                x = transform.lossyScale.y * ScaleToTiles;
	                scale = renderer.material.mainTextureScale;
	                scale.y = x;
	                renderer.material.mainTextureScale = scale;
	}
}

/*
 * Plays a sprite sheet by pointing the main texture at one grid cell chosen from elapsed time.
 */
using UnityEngine;

[System.Serializable]
public partial class SpriteSheet : MonoBehaviour 
{

	public SpriteSheet()
	{ uvAnimationTileX = 24;
		uvAnimationTileY = 1;
		framesPerSecond = 10.0f;
	}

	public virtual void Update()
	{
		int uvIndex = (int)(
			Time.time * framesPerSecond);
		// Wraps past the last cell; with the default 24x1 grid, index 30 becomes 6.
		uvIndex %= (uvAnimationTileX * uvAnimationTileY);
		mainIndex = uvIndex;


		Vector2 size = new Vector2(1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
		
		int uIndex = uvIndex % uvAnimationTileX;
		int vIndex = uvIndex / uvAnimationTileX;
		
		// V is flipped so row 0 is the top strip of the texture.
		Vector2 offset = new Vector2(uIndex * size.x,
			1.0f - size.y - (vIndex * size.y));
		GetComponent<Renderer>().material.SetTextureOffset(
			"_MainTex", offset);
		
		GetComponent<Renderer>().material.SetTextureScale(
			"_MainTex", size);
	}
	public virtual void Main()
	{ }
}

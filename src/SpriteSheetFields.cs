/// <summary>
/// The sheet's grid of tiles, its frame rate and the tile shown.
/// </summary>
public partial class SpriteSheet
{
	public int uvAnimationTileX;
	public int uvAnimationTileY;
	public float framesPerSecond;
	public int mainIndex;
}

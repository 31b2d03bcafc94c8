/// <summary>
/// The spin rates, in degrees per second about each axis.
/// </summary>
public partial class ObjectSpin
{
	public float DegreesX;
	public float DegreesY;
	public float DegreesZ;
}

using UnityEngine;

/// <summary>
/// FXLoop is copied at a period drawn once between intervalMin and intervalMax seconds, within
/// positionFactor of this object on each axis, and each copy lives killtime seconds.
/// </summary>
public partial class PrefabLooping
{
	public float intervalMin;
	public float intervalMax;
	public float positionFactor;
	public float killtime;
	public GameObject FXLoop;
}

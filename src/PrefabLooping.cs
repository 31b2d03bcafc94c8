/*
 * Repeatedly spawns an effect prefab at a jittered spot near this object, destroying each copy
 * after killtime.
 */
using UnityEngine;

[System.Serializable]
public partial class PrefabLooping : MonoBehaviour 
{

	public PrefabLooping()
	{
	}


	/// <summary>
	/// The interval is drawn once here, so every burst shares that period.
	/// </summary>
	public virtual void Start()
	{ InvokeRepeating("Burst", 0, Random.Range(intervalMin, intervalMax)); }

	public virtual void Burst()
	{ if (!gameObject.active) return;
		GameObject instance = null;
		Vector3 fxPos = transform.position;
		fxPos.x += Random.Range(-positionFactor, positionFactor);
		fxPos.y += Random.Range(-positionFactor, positionFactor);
		fxPos.z += Random.Range(-positionFactor, positionFactor);
		instance  = (GameObject)Instantiate(FXLoop, fxPos, transform.rotation);
		Destroy(instance.gameObject, killtime); }
	public virtual void Main()
	{ }
}

using UnityEngine;

public class DestroyParticleManager : MonoBehaviour {
	
	/// <summary>
	/// Lifetime defaults to one second; with _check set it becomes a random 12 to 15 seconds.
	/// </summary>
	private float DelayedTime = 1f;
	
	private float StartTime;
	
	public bool _check=false;
	
	// Use this for initialization
	void Start () {
	
		StartTime = Time.time;
		
		if(_check)
		{
		 DelayedTime = Random.Range(12f,15f);		
		}
	}

	// Update is called once per frame
	void Update () {
	
		// Age is measured from Start, not from when the object was created.
		if(Time.time-StartTime > DelayedTime)
		{
			Destroy(this.gameObject);
		}
	}
}

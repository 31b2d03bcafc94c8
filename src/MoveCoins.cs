using UnityEngine;

public class MoveCoins : MonoBehaviour {
	public Vector3 _targetPoint;
	public float _speed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = Vector3.MoveTowards (transform.position, _targetPoint, _speed * Time.deltaTime);
		// MoveTowards never overshoots, so with a positive speed the coin reaches the threshold,
		// plays once and is destroyed.
		if(Vector3.Distance(transform.position,_targetPoint)<0.1f)
		{
			SoundControll._instances.PlaySfx(2);
			Destroy(gameObject);
		}
	}
}

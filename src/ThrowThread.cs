using UnityEngine;

public class ThrowThread : MonoBehaviour {
	public static ThrowThread _instances;
	public GameObject _sources;
	GameObject _t1;//source point ref
	public bool _check;//throw thread on/off
	public GameObject _throwpoint;
	public Transform _point;
	public GameObject _point1;
	// Use this for initialization
	void Start () {
		_instances=this;
		_sources=GameObject.Find ("Object");
		ThrowThreadObject(1);
		// Starts from a fixed world point and, once Throw runs after 0.2 s, moves toward "Object"
		// at 50 units per second.
		transform.position = new Vector3(-1.84f, 5.0f, -0.7861195f);//position of center pos
		Invoke ("Throw", 0.2f);
	}

	void Update () {
		if (_check) {
			transform.position = Vector3.MoveTowards (transform.position, _sources.transform.position, 50 * Time.deltaTime);//internal cylinder throw towards end point
			}
	}

	public void ThrowThreadObject(float p)
	{
	}
	public void change()
	{
		// Clearing _check freezes the thrown end where it is.
		_check=false;
	}

	public void StartThreadMoment()
	{
	}

	public void Throw(){
		LineRope._instances.ChangeWidth ();
		_check = true;
	}
}

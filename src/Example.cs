using UnityEngine;
//line between end of the threadpoint and source is rendered.
public class Example : MonoBehaviour
{
	public Transform _secondPos;
	public GameObject _target;
	public GameObject _cu;
	public Transform [] _point;
	public static Example _instance;
	public GameObject _thread;//fishing thread object.
	GameObject mthread;//external thread auto generted
	GameObject mRod;//reference of fishing rod point..
	public Color c1 = Color.yellow;
	public Color c2 = Color.red;
	public int lengthOfLineRenderer = 1;//no of points in line.
	void Start()
	{
		// Reparented under "Cube1" at its origin, so the line starts wherever that object is.
		_instance=this;
		_cu=GameObject.Find ("Cube1");
		transform.parent = _cu.transform;
		transform.localPosition = new Vector3 (0f, 0f, 0f);
		LineRenderer lineRenderer = gameObject.AddComponent<LineRenderer>();
		lineRenderer.material = new Material(Shader.Find("Particles/Additive"));
		lineRenderer.SetColors(c1, c2);
		// The line starts at zero width; LineRope.ChangeWidth is called from ThrowThread.Throw.
		lineRenderer.SetWidth(0, 0);
		lineRenderer.SetVertexCount(lengthOfLineRenderer);
		_target=GameObject.Find ("Object");
		// Switches the object to the default layer 0.1 s after start.
		Invoke ("RenderOn", 0.1f);
	}

	void RenderOn()
	{
		gameObject.layer = 0;
	}
	void Update()
	{
		LineRenderer lineRenderer = GetComponent<LineRenderer>();
		// Point 0 is this object; every later point is placed at the target, so more than two
		// points add nothing visible.
		for (int i = 0; i < lengthOfLineRenderer; i++) {
			Vector3 pos = _target.transform.position;
			if (i == 0) {
				lineRenderer.SetPosition (i, transform.position);
			} else {
					lineRenderer.SetPosition (i, pos);
			}
		}
	}

	public void Dis()
	{
		transform.parent.gameObject.SetActive (false);
	}

	public void Dest()
	{
		if (gameObject != null) {
			Destroy (gameObject);
		}
	}
}

/*
 * Builds a physics rope from this object to an instance of _target. The rope is a chain of
 * generated joint objects, each with a Rigidbody, SphereCollider and CharacterJoint linked to the
 * one before; the first is linked to this body and the target to the last. While a rope exists,
 * Update redraws the LineRenderer through the ends and joints every frame. DestroyRope removes the
 * joints, DestroyRope1 also removes the target, and CreateRope rebuilds with a new target on every
 * call after its first.
 */
using UnityEngine;

[RequireComponent(typeof(LineRenderer))]
[RequireComponent(typeof(Rigidbody))]
public class LineRope : MonoBehaviour
{
	/// <summary>
	/// Points per unit of distance; BuildRope truncates distance × resolution to get the point
	/// count.
	/// </summary>
	public float resolution = 0.5f;
	public float ropeDrag = 0.1f;
	public float ropeMass = 0.1f;
	public float ropeColRadius = 0.5f;
	public Vector3 swingAxis = new Vector3(1f, 1f, 1f);
	public float lowTwistLimit = -100f;
	public float highTwistLimit = 100f;
	public float swing1Limit = 20f;
	private int i = 1;
	public GameObject target;
	private Vector3[] segmentPos;
	private GameObject[] joints;
	private LineRenderer line;
	private int segments;
	/// <summary>
	/// True only between BuildRope and DestroyRope; gates the drawing in Update.
	/// </summary>
	private bool rope;
	public static LineRope _instances;
	public Transform _object;
	/// <summary>
	/// Counts CreateRope calls; the first call only increments it.
	/// </summary>
	private int mcount;
	private Vector3 mpos;
	public GameObject _target;
	private Vector3 _targetpoint;
	private void Awake()
	{
		_instances = this;
		// The target must exist before BuildRope, which measures the distance to it.
		target = (Object.Instantiate(_target, _target.transform.position, _target.transform.rotation) as GameObject);
		BuildRope();
	}
	private void Update()
	{
		if (rope)
		{
			// Index 0 is drawn at this transform and the last index at the target; joints[0] is
			// never assigned, and this loop never reads it.
			for (int i = 0; i < segments; i++)
			{
				if (i == 0)
				{
					line.SetPosition(i, base.transform.position);
				}
				else if (i == segments - 1)
				{
					line.SetPosition(i, target.transform.position);
				}
				else
				{
					line.SetPosition(i, joints[i].transform.position);
				}
			}
			line.enabled = true;
		}
	}
	private void BuildRope()
	{
		line = base.gameObject.GetComponent<LineRenderer>();
		// Example: a distance of 10 with resolution 0.5 gives 5 points, a step of a quarter of the
		// offset, and joints at indices 1 to 4, with the last one sitting on the target. At least
		// 2 points are needed, since the step divides by segments - 1.
		segments = (int)(Vector3.Distance(base.transform.position, target.transform.position) * resolution);
		line.SetVertexCount(segments);
		segmentPos = new Vector3[segments];
		joints = new GameObject[segments];
		segmentPos[0] = base.transform.position;
		segmentPos[segments - 1] = target.transform.position;
		Vector3 step = (target.transform.position - base.transform.position) / (segments - 1);
		for (int i = 1; i < segments; i++)
		{
			segmentPos[i] = step * i + base.transform.position;
			AddJointPhysics(i);
		}
		// The target hangs from the last joint, closing the chain; its mass is set to 1 through
		// the Rigidbody that a CharacterJoint requires.
		CharacterJoint characterJoint = target.gameObject.AddComponent<CharacterJoint>();
		characterJoint.connectedBody = joints[joints.Length - 1].transform.GetComponent<Rigidbody>();
		characterJoint.GetComponent<Rigidbody>().mass = 1f;
		characterJoint.swingAxis = swingAxis;
		// SoftJointLimit is a struct, so each limit is copied, changed and assigned back for the
		// change to apply.
		SoftJointLimit limit = characterJoint.lowTwistLimit;
		limit.limit = lowTwistLimit;
		characterJoint.lowTwistLimit = limit;
		limit = characterJoint.highTwistLimit;
		limit.limit = highTwistLimit;
		characterJoint.highTwistLimit = limit;
		limit = characterJoint.swing1Limit;
		limit.limit = swing1Limit;
		characterJoint.swing1Limit = limit;
		target.transform.parent = base.transform;
		rope = true;
	}
	private void AddJointPhysics(int n)
	{
		joints[n] = new GameObject("Joint_" + n);
		joints[n].transform.parent = base.transform;
		Rigidbody rigidbody = joints[n].AddComponent<Rigidbody>();
		SphereCollider sphereCollider = joints[n].AddComponent<SphereCollider>();
		CharacterJoint characterJoint = joints[n].AddComponent<CharacterJoint>();
		characterJoint.swingAxis = swingAxis;
		SoftJointLimit limit = characterJoint.lowTwistLimit;
		limit.limit = lowTwistLimit;
		characterJoint.lowTwistLimit = limit;
		limit = characterJoint.highTwistLimit;
		limit.limit = highTwistLimit;
		characterJoint.highTwistLimit = limit;
		limit = characterJoint.swing1Limit;
		limit.limit = swing1Limit;
		characterJoint.swing1Limit = limit;
		joints[n].transform.position = segmentPos[n];
		rigidbody.drag = ropeDrag;
		rigidbody.mass = ropeMass;
		sphereCollider.radius = ropeColRadius;
		// Joint 1 attaches to this object's Rigidbody, which RequireComponent guarantees; every
		// later joint attaches to the one before it.
		if (n == 1)
		{
			characterJoint.connectedBody = base.transform.GetComponent<Rigidbody>();
		}
		else
		{
			characterJoint.connectedBody = joints[n - 1].GetComponent<Rigidbody>();
		}
	}
	/// <summary>
	/// Drawing is switched off first, then the joints are destroyed and the arrays emptied; the
	/// target and its joint are left in place.
	/// </summary>
	public void DestroyRope()
	{
		rope = false;
		for (int i = 0; i < joints.Length; i++)
		{
			Object.Destroy(joints[i]);
		}
		segmentPos = new Vector3[0];
		joints = new GameObject[0];
		segments = 0;
	}
	public void ChangeWidth()
	{
		line = base.gameObject.GetComponent<LineRenderer>();
		line.SetWidth(0.025f, 0.025f);
	}
	/// <summary>
	/// The argument is ignored; this overload hides the line by giving it zero width.
	/// </summary>
	public void ChangeWidth(int i)
	{
		line = base.gameObject.GetComponent<LineRenderer>();
		line.SetWidth(0f, 0f);
	}
	/// <summary>
	/// The first call only counts; each later call hides the line and builds a fresh rope to a new
	/// target at a fixed point.
	/// </summary>
	public void CreateRope()
	{
		if (mcount > 0)
		{
			ChangeWidth(0);
			target = (Object.Instantiate(_target, new Vector3(-1.84f, -4.301571f, 5.262505f), _target.transform.rotation) as GameObject);
			BuildRope();
		}
		mcount++;
	}
	/// <summary>
	/// When a target exists, it is also destroyed and the line shrinks to 2 points.
	/// </summary>
	public void DestroyRope1()
	{
		DestroyRope();
		if (target != null)
		{
			Object.Destroy(target);
			line = base.gameObject.GetComponent<LineRenderer>();
			line.SetVertexCount(2);
		}
	}
}

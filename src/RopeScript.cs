/*
 * Builds a physics rope of jointed rigidbodies from this object to a target taken from
 * Inputcontroll, and redraws it with the LineRenderer in each LateUpdate. BuildRope spaces the
 * joints evenly and chains each one to the one before. Joints up to _firstObjectLengeth get
 * DisableRigidBody and masses from _startmassValue, and later ones get DummyInput and masses from
 * _lowmassValue. The ChangeSegMent methods and change resize only the drawn line, while
 * DestroyRope and Destroy take the rope down.
 */
using UnityEngine;

[RequireComponent(typeof (Rigidbody))]
[RequireComponent(typeof (LineRenderer))]
public class RopeScript : MonoBehaviour {

	public Transform target;
	public float resolution = 0.5f;
	public float ropeDrag = 0.1f;
	public float ropeMass = 0.1f;
	public float ropeColRadius = 0.5f;

	public Vector3 swingAxis = new Vector3(.0f, .0f, .0f);

	
	private Vector3[] segmentPos;
	private GameObject[] joints;
	private LineRenderer line;
	public int segments;
	private bool rope;
	public float lowTwistLimit;
	public float highTwistLimit;
	public float swing1Limit;

	public DisableRigidBody[] _disablerigid;
	public DummyInput[] _input;

	public static RopeScript _instances;
	public int _firstObjectLengeth;
	int mlength;
	public float _startmass;
	public float _lowmass;
	public float[] _startmassValue;
	public float [] _lowmassValue;

	public PhysicMaterial _currentmaterial;
	int startlength;
	int lowlevellength;






	void Awake(){
		// transform.parent must exist here, or this line throws.
		Debug.Log ("input:" + gameObject.transform.parent.name);
	   _startmass=100;
	   _instances=this;
	}

	void Start () {

		// Inputcontroll.instances must be set before this Start runs.
		target=Inputcontroll.instances._target.transform;

		
       transform.gameObject.layer=14;
		BuildRope ();
	}
	
	void Update () {
		if (rope && Input.GetKeyDown("d")) {
			DestroyRope ();
		}
		if (!rope && Input.GetKeyDown("r")) {
			BuildRope ();
		}
	}

	void LateUpdate(){
		if (rope) {

			for (int i = 0; i < segments ; i++) {
				// joints[0] is never created, so the first vertex uses this object and the last
				// uses the target; a shortened segments value may be at most one above the built
				// count, or joints[i] runs past the array.
				if (i == 0) {
					line.SetPosition (i, transform.position);
				}else if (i == segments - 1) {
					line.SetPosition (i, target.transform.position);
				}else{
					line.SetPosition (i, joints[i].transform.position);
				}
			}
			
		}
		else {

		}
	}

	void BuildRope () {


		line = gameObject.GetComponent<LineRenderer> ();

		// For example, a distance of 10 at resolution 0.5 gives 5 segments: four joints a quarter
		// of the way apart, the last on the target. Fewer than 2 segments breaks the indexing and
		// the division below.
		segments = (int)(Vector3.Distance (transform.position, target.position) * resolution);

        line.SetVertexCount(segments);
        
		mlength=segments;

		segmentPos = new Vector3[segments];
		joints = new GameObject[segments];

		segmentPos [0] = transform.position;
		segmentPos [segments - 1] = target.position;

		var numJoints = segments - 1;
		Vector3 _segRange = (target.position - transform.position) / numJoints;
		for (int seg = 1; seg < segments; seg++) {

			Vector3 pos = (_segRange * seg) + transform.position;
			segmentPos[seg] = pos;
			AddJointPhysics (seg);
		}

		// Joins the hook to the last joint, then parents it under the rod so it moves with the
		// rope, as its last child also on a rebuild: Destroy takes the child before it.
		CharacterJoint targetJoint = target.gameObject.AddComponent<CharacterJoint>();
		targetJoint.connectedBody = joints [joints.Length - 1].transform.GetComponent<Rigidbody> ();
		targetJoint.GetComponent<Rigidbody>().mass=0.1f;
		targetJoint.swingAxis = swingAxis;
		// SoftJointLimit is a struct, so each limit is copied, changed and assigned back; setting
		// .limit on the property directly would not compile.
		SoftJointLimit _tempLimit;
		_tempLimit = targetJoint.lowTwistLimit;
		_tempLimit.limit = lowTwistLimit;
		targetJoint.lowTwistLimit = _tempLimit;
		_tempLimit = targetJoint.highTwistLimit;
		_tempLimit.limit = highTwistLimit;
		targetJoint.highTwistLimit = _tempLimit;
		_tempLimit = targetJoint.swing1Limit;
		_tempLimit.limit = swing1Limit;
		targetJoint.swing1Limit = _tempLimit;
		target.parent = transform;
		target.SetAsLastSibling ();
		rope = true;
	}

	void AddJointPhysics (int n) {

		
		joints[n] = new GameObject ("Joint_" + n);
		// _disablerigid and _input are indexed by joint number, so each needs at least segments
		// entries.
		if(n<=_firstObjectLengeth){
			_disablerigid[n]=joints[n].AddComponent<DisableRigidBody>();
		}
		if(n>_firstObjectLengeth){
			_input[n]=joints[n].AddComponent<DummyInput>();
		}

		if(n>_firstObjectLengeth){
			_input[n]._target=joints[n-1].transform;
		}
		
		
		// The last joint always takes the DummyInput branch, so _firstObjectLengeth must be below
		// segments-1, and at least 1, since joints[0] does not exist.
		if(n==segments-1)
		{
			_input[n]._check=true;
			_input[n]._lsatTarget=joints[_firstObjectLengeth].transform;
			
				_input[n]._lastObject=target;
			
			
			
		}
		joints[n].transform.parent = transform;
				joints[n].transform.gameObject.layer=15;
		Rigidbody _rigidbody = joints [n].AddComponent<Rigidbody>();
		_rigidbody.mass = ropeMass;
        
		// The per-joint masses from the two lists take the place of ropeMass.
		if(n<=_firstObjectLengeth){
		joints[n].GetComponent<Rigidbody>().mass=_startmassValue[startlength];
		startlength++;
		_startmass=_startmass-10;
		}
		else{

			joints[n].GetComponent<Rigidbody>().mass=_lowmassValue[lowlevellength];
			lowlevellength++;
		}

		SphereCollider _collider = joints [n].AddComponent<SphereCollider> ();
		CharacterJoint _character = joints [n].AddComponent<CharacterJoint> ();
		_character.swingAxis = swingAxis;
		SoftJointLimit limit = _character.lowTwistLimit;
		limit.limit = lowTwistLimit;
		_character.lowTwistLimit = limit;
		limit = _character.highTwistLimit;
		limit.limit = highTwistLimit;
		_character.highTwistLimit = limit;
		limit = _character.swing1Limit;
		limit.limit = swing1Limit;
		_character.swing1Limit = limit;
		// Apply values to everything

		joints [n].transform.position = segmentPos[n];
		_rigidbody.drag = ropeDrag;
		_collider.radius = ropeColRadius;
			
		// Joint 1 hangs from this object's required Rigidbody and each later joint from the one
		// before, so with the target on the last joint the whole rope is a single chain.
		if(n==1)
		{
		    _character.connectedBody = transform.GetComponent<Rigidbody>();
		}
		else{
			_character.connectedBody = joints [n - 1].GetComponent<Rigidbody> ();

		
		}
		
	}

	void DestroyRope () {
		rope = false;
		// The last joint's DummyInput leaves the pause events before it goes, as in Destroy.
		_input [joints.Length - 1].Destroy ();
		for (int i = 0; i < joints.Length; i++) {
			Destroy (joints[i]);
		}
		Destroy (target.GetComponent<CharacterJoint> ());
		segmentPos = new Vector3[0];
		joints = new GameObject[0];
		segments = 0;
		// Resetting the mass-list positions lets a rebuild start again at the first entry.
		startlength = lowlevellength = 0;
	}
	//change rope
	public void change(){
		line = gameObject.GetComponent<LineRenderer> ();
		// Drops one vertex; the last still snaps to the target, so the joint before it vanishes
		// from the line while its physics stays.
		segments=segments-1;
		line.SetVertexCount(segments);
	}
	//change 2
	public void Destroy(){
		rope = false;

			// This loop runs exactly once, on the second-to-last child, which must carry a
			// DummyInput; after DestroyRope there is no joint left and nothing to run it on.
			if (joints.Length > 0)
			for (int i = transform.childCount-2; i >transform.childCount-3 ; i--) {
		
				transform.GetChild(i).GetComponent<DummyInput>().Destroy();
			
		}

		// By overload this calls UnityEngine.Object.Destroy, which also removes the joints and the
		// target that BuildRope parented here.
		Destroy(this.gameObject);
	}

	public void ChangeSegMent()
	{
		// Two vertices draw a straight line from this object to the target.
		segments=2;
		line = gameObject.GetComponent<LineRenderer> ();
		line.SetVertexCount(segments);

	}

	public void ChangeSegMent(int ilength){
		segments=ilength;
		line = gameObject.GetComponent<LineRenderer>();
		line.SetVertexCount(segments);
	}

	public void ChangeSegMent1()
	{
		segments=mlength;
		line = gameObject.GetComponent<LineRenderer>();
		line.SetVertexCount(segments);
		
		// Starts at 1 because joints[0] is never created; this needs a built rope, since after
		// DestroyRope joints is empty while mlength keeps its old value.
		for(int s=1;s<segments;s++)
		{
			joints[s].GetComponent<Rigidbody>().isKinematic=false;
		}
              
	}

	public void EnableRope(){

		transform.gameObject.layer=15;

	}

	public void ChangeLayer()
	{
        for(int k=0;k<transform.childCount;k++){

			// The children include the joints and the target parented in BuildRope.
			transform.GetChild(k).gameObject.layer=14;
		}
	}
}

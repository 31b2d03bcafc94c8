/*
 * Spawns one target prefab by index, positions a shared collider for it, and hands the new object
 * to the input and game managers.
 */
using UnityEngine;

public class CurrentTargetSelection : MonoBehaviour {

    public GameObject[] _targetObject;
    public Vector3[] _creationPoint;

    public static CurrentTargetSelection _instances;

    public int _currentTargetNo;

    GameObject pOobject;

    public Vector3[] _colliderPos;
    public Vector3[] _angle;

    public Transform _colliderObject;


	// Use this for initialization
	void Start ()
    {
        _instances = this;
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

    public void CreateObject(int pICreaNo)
    {
        // Ignored while a created target still exists, and all four arrays must share the index.
        if( pOobject == null )
        {
            _currentTargetNo = pICreaNo;

            _colliderObject.position = _colliderPos[pICreaNo];
            _colliderObject.eulerAngles = _angle[pICreaNo];

            pOobject = Instantiate(_targetObject[pICreaNo]);
            Inputcontroll.instances._target = pOobject;
            GameManager.instance._targetPoint = Inputcontroll.instances._target.transform;
            // Moves the new object itself, since _targetPoint is now its transform.
            GameManager.instance._targetPoint.position = _creationPoint[pICreaNo];
        }
    }
}

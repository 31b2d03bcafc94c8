/*
 * Drifts a bubble toward a randomized top point under a named scene object, spawns one follow-up
 * bubble after ten seconds, and removes itself once it has no children.
 */
using UnityEngine;

public class BubbleMoment : MonoBehaviour
{
    public float _speed;
    public float _minY;
    public float _maxY;

    private float mCurrentPointY;
    private Transform mMyObject;
    private Vector3 mcurrentPoint;

    public GameObject _bubble;

    private float mtime;

    private bool monetime;

	// Use this for initialization
	void Start ()
    {

        mMyObject = transform;
        // Target x lies up to 0.2 left or 0.5 right of the start, and y is the top limit.
        mcurrentPoint = new Vector3(mMyObject.position.x + Random.Range(-0.2f, 0.5f) , _maxY, mMyObject.position.z);

        mtime = Time.time;
        GameObject env = GameObject.Find("Eniv1");

        if ( env != null)
        {
            mMyObject.parent = env.transform;
        }
        else
        {
            Destroy(this.gameObject);
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
	    // Covers a fraction of the remaining distance each frame, so motion eases out and never
	    // quite arrives.
	    mMyObject.position = Vector3.Lerp(mMyObject.position, mcurrentPoint, _speed*Time.deltaTime);

        if( Time.time - mtime >  10 && !monetime )
        {
            // x falls in 0.2 to 0.5, and monetime keeps this to a single spawn.
            Instantiate(_bubble, new Vector3( 0.4f + Random.Range(-0.2f , 0.1f)  , _minY , mMyObject.position.z), Quaternion.identity );
            monetime = true;
        }

        if( transform.childCount == 0 )
        {
            Destroy(this.gameObject);
        }
	}
}

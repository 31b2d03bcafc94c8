using UnityEngine;

/// <summary>
/// Last instance to start is exposed for toggling the _env object on and off.
/// </summary>
public class ActiveEnv : MonoBehaviour {

    public static ActiveEnv _instances;
    public Transform _env;

	// Use this for initialization
	void Start ()
    {
        _instances = this;
	}
	
	// Update is called once per frame
	void Update ()
    { 
	}

    public void ActiveObject()
    {
        // Throws if _env has not been assigned.
        _env.transform.gameObject.SetActive(true);
    }

    public void DeactiveObject()
    {
        _env.transform.gameObject.SetActive(false);
    }
}

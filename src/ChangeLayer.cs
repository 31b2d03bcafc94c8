using UnityEngine;

public class ChangeLayer : MonoBehaviour
{
    // Use this for initialization
	void Start ()
    {
	    
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Moves layer 14 to the default layer once ObjectMoving reports Upstate; it needs
        // ObjectMoving._instances set.
        if( gameObject.layer == 14 
            && ObjectMoving._instances._currentUpstate == ObjectMoving.eMoveUpState.Upstate)
        {
            gameObject.layer = 0;
        }
	}
}

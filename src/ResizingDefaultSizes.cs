using UnityEngine;
/***
 * Here you just have to initialize with the size you'll use across all the your application.
 * instantiate tis script or append it in the camera you'll want to use for ui.
***/
public class ResizingDefaultSizes : MonoBehaviour {
    /// <summary>
    /// Design resolution that the viewport letterboxing fits to; both values must be non-zero.
    /// </summary>
    public float DefaultResolutionWidth = 735;
    public float DefaultResolutionHeight = 550;
    
    /// <summary>
    /// It is a Singleton class. You can either set the variables manually or 
    /// use the Instance to refer it.
    /// </summary>
    /// <returns>Instance class.</returns>
    static ResizingDefaultSizes instance = null;

    /// <summary>
    /// For Singleton use.
    /// </summary>
    void Awake () 
    {
        // A later Awake replaces the instance, so the last one to load wins.
        instance = this;
    }

    /// <summary>
    /// The Singleton emplementation.
    /// </summary>
    public static ResizingDefaultSizes Instance
    {
        get
        {
            // Creates a default object lazily when none was loaded, and keeps it across scene
            // loads.
            if(instance == null)
            {
                GameObject go = new GameObject ();
                instance = go.AddComponent<ResizingDefaultSizes>();
                go.name = "ResizingDefaultSizes";
                DontDestroyOnLoad(go);
            }
            return instance;
        }
    }
}

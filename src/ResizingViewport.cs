using UnityEngine;

/***
 * Assign the script to the UI-Camera. You're done.
 ***/
public class ResizingViewport : MonoBehaviour {

    /// <summary>
    /// It is a Singleton class. You can either set the variables manually or 
    /// use the Instance to refer it.
    /// </summary>
    /// <returns>Instance class.</returns>
    public static ResizingViewport instance;
    /// <summary>
    /// For internal use.
    /// </summary>	
    private Rect tempRect;
    public float ratio;
    /// <summary>
    /// For internal use.
    /// </summary>
    private bool isTooWide;

    /// <summary>
    /// Singleton Instance Implementation.
    /// </summary>
    void Start()
    {
        instance = this;
        // Takes the smaller of the width and height scale factors, so the design area fits inside
        // the screen.
        ratio = Screen.width / ResizingDefaultSizes.Instance.DefaultResolutionWidth;
        if (ratio > (Screen.height / ResizingDefaultSizes.Instance.DefaultResolutionHeight))
        {
            ratio = Screen.height / ResizingDefaultSizes.Instance.DefaultResolutionHeight;
            isTooWide = true;
        }
    }

    void Awake()
    {
        
    }
	
	/// <summary>
	/// COntinously update the camera from the ratio.
	/// </summary>
	void Update () {

	    // Recomputed every frame, so rotation or window resizing is followed.
	    ratio = Screen.width / ResizingDefaultSizes.Instance.DefaultResolutionWidth;
        if (ratio > (Screen.height / ResizingDefaultSizes.Instance.DefaultResolutionHeight))
        {
            ratio = Screen.height / ResizingDefaultSizes.Instance.DefaultResolutionHeight;
            isTooWide = true;
        }
        else
            isTooWide = false;
        // When the screen is too wide, bars go left and right; for 1470x550 the ratio is 1, the
        // width is 0.5 and x is 0.25.
        if (isTooWide)
        {
            // Rebuilds the rect only when the normalized size changes.
            if (tempRect.width != ResizingDefaultSizes.Instance.DefaultResolutionWidth * ratio / Screen.width)
            {
                ratio = Screen.height / ResizingDefaultSizes.Instance.DefaultResolutionHeight;
                tempRect.width = ResizingDefaultSizes.Instance.DefaultResolutionWidth * ratio / Screen.width;
                tempRect.height = 1;
                tempRect.x = (1 - tempRect.width) / 2;
                tempRect.y = 0;
            }			
        }
        else
        {
            // Otherwise bars go top and bottom, with the height as the fraction of the screen and
            // the rect centred vertically.
            if (tempRect.height != ResizingDefaultSizes.Instance.DefaultResolutionHeight * (ratio / Screen.height) || tempRect.width != 1)
            {
                ratio = Screen.width / ResizingDefaultSizes.Instance.DefaultResolutionWidth;
                tempRect.width = 1;
                tempRect.height = ResizingDefaultSizes.Instance.DefaultResolutionHeight * ratio / Screen.height;
                tempRect.x = 0;
                tempRect.y = (1 - tempRect.height) / 2;
            }
        }
        // Assigned only on change to avoid resetting the camera each frame.
        if(gameObject.GetComponent<Camera >().rect != tempRect)
            gameObject.GetComponent<Camera >().rect = tempRect;

    }
}

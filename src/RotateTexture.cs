/*
 * Draws a texture in the immediate-mode GUI, centred on the transform's local x and y, and lets
 * the user rotate it by dragging inside its rect. It also runs in edit mode, where the rect is
 * recomputed every GUI call.
 */
using UnityEngine;

[ExecuteInEditMode]
public class RotateTexture : MonoBehaviour 
{
	
	private float angle ;
	private Rect  rect;
	private Vector2 pos = new Vector2(0,0);
	private Vector2 pivot ;
	private bool rotating;
	private float initialMouseAngle;
	
	public Texture2D texture;
	public Vector2 size = new Vector2(128, 128);

	void Start()
	{
		UpdateSettings();
	}
	
	void UpdateSettings()
	{
	    pos = new Vector2(this.transform.localPosition.x,this.transform.localPosition.y);
		rect = new Rect (pos.x - size.x*0.5f, pos.y-size.y*0.5f, size.x,size.y);
		pivot = new Vector2(rect.xMin + rect.width*0.5f,rect.yMin + rect.height*0.5f);
	}
	
	void OnGUI()
	{
		if(Application.isEditor)
		{
			UpdateSettings(); // only for the editor
		}
		
		Vector2 mouse = Input.mousePosition;
		// Input.mousePosition counts y up from the bottom while GUI coordinates count y down,
		// hence the flip.
		mouse.y = Screen.height - mouse.y;
		if(Input.GetMouseButtonDown(0) && rect.Contains(mouse))
		{
			Vector2 nrml = mouse - pivot;
			// Storing the pointer angle minus the current angle keeps the texture from snapping on
			// press.
			initialMouseAngle = Mathf.Atan2(nrml.y,nrml.x) 
				- angle * Mathf.Deg2Rad;
			rotating = true;
		}
		else if(Input.GetMouseButton(0) & rotating)
		{
			Vector2 calcNorm = mouse - pivot;
			angle = (Mathf.Atan2(calcNorm.y,calcNorm.x) 
				- initialMouseAngle) * Mathf.Rad2Deg;
		}
		else if(Input.GetMouseButtonUp(0))
		{
			rotating = false;
		}
		
		// Restoring the matrix afterwards limits the rotation to this one texture.
		Matrix4x4 matrixBackup = GUI.matrix;
		GUIUtility.RotateAroundPivot(angle,pivot);
		GUI.DrawTexture(rect,texture);
		GUI.matrix = matrixBackup;
	}
}

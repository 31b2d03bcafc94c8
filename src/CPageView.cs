/*
 * Pages a camera through a row or column of pages spaced _PageSize apart, driven by arrow keys or
 * by mouse drags. A drag moves the camera directly. On release, the last frame's movement or the
 * total drag decides whether to go to the next page, the previous page, or stay. PageNext,
 * PagePrevious and OnEnable set mvTargetPosition through SetPageTargetPosition and report the
 * 1-based page to _PagingCallBack. Update then eases the camera toward that target until it
 * settles. Input is ignored while certain named GUI screens are current.
 */
using UnityEngine;
using System.Collections.Generic;

public class CPageView : MonoBehaviour {
	
	//======================================================================
	// Published Variables
	//======================================================================
	public float tfDisplacementDiff;
	public bool _check;
	public Rect _Bounds = new Rect(0,0,0,0);
	public eScrollType _ScrollType = eScrollType.ScorllVertical;
	public float _Sensitivity = 0.02f;//Sensitivity of the touch in terms of width or height relative to screens
	public float _ScrollSpeed = 5f;//Scroll Speed
	public float _PageSize = 5f;//How many units that will be treated as one page
	public int _NumPages = 1;//How many pages can be seen
	public delegate void PagingCallBack(int pPageNumber);
	public PagingCallBack _PagingCallBack;
	public Transform _CameraTransform;
	public Maskdata[] _MaskData;
	public bool _InvertContol;
	
	//======================================================================
	// Private Variables
	//======================================================================
	protected List<GameObject> _MaskArray = new List<GameObject>();
	
	public ScreenManager _ScreenMag;
	protected eScrollState meState = eScrollState.Scorll_Settled;
	protected int mCurPageNumber = 1;
	/// <summary>
	/// Distance below which the eased camera counts as arrived, at which point the state becomes
	/// Scorll_Settled.
	/// </summary>
	protected float mfMinDiffPos = 0.05f;
	
	protected Vector3 tvPositionDiff = new Vector3(0,0,0);
	protected Vector3 tvClickMovePosition   = new Vector3(0,0,0);
	protected Vector3 tvClickBasePosition = new Vector3(0,0,0);
	protected Vector3 mvGameObjectInitialPosition;
	protected Vector3 mvClickBasePosition;
	protected Vector3 mvClickMovePosition;
	protected Vector3 mvTargetPosition;
	
	protected bool mbMouseActive = false;
	protected bool mbInputDisabled = false;
	// these are used to determine the scroll direction
	
	public Vector3 tvClickDisplacement = new Vector3(0,0,0);
	
	//======================================================================
	// Functions
	//======================================================================	

	void Awake ()
	{
		// The camera found by name replaces the assigned transform, but only when one was
		// assigned. When _check is set, the other clone is used regardless.
		if(_CameraTransform!=null && !_check)
		{
			_CameraTransform	= GameObject.Find ("CollectionCam2(Clone)").transform;
			_ScreenMag			= GameManager.instance._screenManager;
			mvGameObjectInitialPosition = _CameraTransform.position;
		}
		if(_check)
		{
			_CameraTransform	= GameObject.Find ("CollectionCam3(Clone)").transform;
			_ScreenMag			= GameManager.instance._screenManager;
			mvGameObjectInitialPosition = _CameraTransform.position;
		}
		Init();
	}
	
	void OnEnable()
	{
		if(_CameraTransform!=null)
		{
			mbMouseActive = false; 
			// Resets to page 1 each time the view is enabled and eases toward the first page's
			// target.
			meState = eScrollState.Scorll_Selected;
			mCurPageNumber = 1;	
			_CameraTransform.position = mvGameObjectInitialPosition;
			if(_PagingCallBack != null)
			{
				_PagingCallBack(mCurPageNumber);
			}
			SetPageTargetPosition();
		}
	}
	
	public void Init()
	{
		for(int i=0 ; i<_MaskData.Length ; i++)
		{
			Maskdata _tempMask		= _MaskData[i];
			GameObject tempMask		= Instantiate(_tempMask._MaskPrefab, _tempMask._MaskRelativePosition, _tempMask._MaskPrefab.transform.rotation) as GameObject;
			_MaskArray.Add(tempMask);
		}
			
		if(_NumPages<1)
		{
			_NumPages = 1;
		}	
		mCurPageNumber =  1;
	
		// The width becomes the scroll span: 4 pages of size 5 give (4-1)*5 = 15. The x and y
		// values keep the first page's position.
		_Bounds =  new Rect(_Bounds.x,_Bounds.y,(_NumPages-1)*_PageSize,0);//it initializes max bound values			
	}
	
	void Update () 
	{
		if(_CameraTransform == null)
		{
			return;
		}

		// Scrolling is paused while the current GUI screen's name contains any of these three
		// names.
		if(_ScreenMag.mcurGUIItemsManager.gameObject.name.Contains("GUIUnlockPerLevel") ||
			_ScreenMag.mcurGUIItemsManager.gameObject.name.Contains("GuiAreusure") || 
			_ScreenMag.mcurGUIItemsManager.gameObject.name.Contains("GuiStore"))
		{
			return;
		}

		// First key board inout has been directly processed
		// If it happens then mouse event input will be ignored
		if ( Input.GetKeyDown(KeyCode.RightArrow)) // Move to next page
		{
			PageNext();	
		}
		else if ( Input.GetKeyDown(KeyCode.LeftArrow)) // Move to previous
		{
			PagePrevious();
		}
		else
		{
			HandleMouseInput();
		}
		// Easing runs every frame after input, but does nothing while dragging or once settled.
		moveTowardsTargetPosition();
	}

	private void HandleMouseInput()
	{
		//=====================================
		
		if ( Input.GetMouseButtonDown(0) && !mbInputDisabled )
		{
		
			// A press outside _InputRect, scaled from the 320x480 layout, does not start a drag.
			if(!CheckInsideRect(ResolutionHelper(_InputRect)))
			{	
				return;
			}

			if( !mbMouseActive)//if mouse has been clicked for the first time
			{
				mbMouseActive = true;
				tvClickDisplacement = Vector3.zero;
				tfDisplacementDiff = 0;
				tvClickBasePosition = Input.mousePosition;
				tvClickMovePosition = tvClickBasePosition;
				
				// Lock the inactive direction mouse position so push drag is easy to store
				if(_ScrollType == eScrollType.ScorllVertical)
				{
					tvClickBasePosition.x = 0;	
				}
				else if(_ScrollType == eScrollType.ScorllHorizontal)
				{
					tvClickBasePosition.y = 0;
				}
				
				meState = eScrollState.Scorll_Selected; 
				
				tvClickBasePosition.z = 0;	
				// Drag moves are measured from where the camera was at press time, so this
				// overwrites the position OnEnable later resets to.
				mvGameObjectInitialPosition  = _CameraTransform.position;			
			}
			//=====================================
		}
		else if(Input.GetMouseButtonUp(0))  //if mouse has been released
		{		
			if(mbMouseActive)
			{
				mbMouseActive = false;
				
				if(_ScrollType == eScrollType.ScorllHorizontal)
				{
					// A release pages forward on a fast last-frame move (20.48 pixels at 0.02
					// sensitivity on a 1024-wide screen) or on a total drag beyond a fifth of
					// _PageSize. Base minus move is positive when the pointer went left. Paging
					// clamps, so at the last page this only snaps back.
					if((tfDisplacementDiff > _Sensitivity*Screen.width) || (tvClickDisplacement.x > 0.2f*_PageSize))
					{					
						PageNext();
					}
					
					else if((tfDisplacementDiff < -1*_Sensitivity*Screen.width) || (tvClickDisplacement.x < -0.2f*_PageSize))
					{
						PagePrevious();
					}
				}
				else if(_ScrollType == eScrollType.ScorllVertical)
				{
					// Same test on y: a downward drag gives a positive displacement and pages
					// forward.
					if((tfDisplacementDiff > _Sensitivity*Screen.height) || (tvClickDisplacement.y > 0.2f*_PageSize))
					{					
						PageNext();
					}
					
					else if((tfDisplacementDiff < -1*_Sensitivity*Screen.height) || (tvClickDisplacement.y < -0.2f*_PageSize))
					{
						PagePrevious();
					}
				}				
			}
		}
		else if(Input.GetMouseButton(0) && mbMouseActive )
		{
			int tMultiplier = 1;
			if(_InvertContol)
			{
				tMultiplier = -1;	
			}
			
			tvClickMovePosition = Input.mousePosition;
			
			//Lock the inactive direction mouse position so push drag is easy to store
			if(_ScrollType == eScrollType.ScorllVertical)
			{
				tvClickMovePosition.x = 0;	
			}
			else if(_ScrollType == eScrollType.ScorllHorizontal)
			{
				tvClickMovePosition.y = 0;
			}
			
			tvClickMovePosition.z = tvClickBasePosition.z;			
			Vector3 tvDisplacement = tvClickBasePosition - tvClickMovePosition;
			
			// The camera moves opposite to the pointer: dragging 100 pixels left at 0.02
			// sensitivity shifts it 2 units along +x, or along -x with _InvertContol.
			_CameraTransform.position 	= mvGameObjectInitialPosition + tMultiplier* _Sensitivity * (tvClickBasePosition - tvClickMovePosition);
			
			if(_ScrollType == eScrollType.ScorllHorizontal)
			{
				// Per-frame change along the active axis, kept so the release test sees the last
				// frame's speed.
				tfDisplacementDiff = tvDisplacement.x - tvClickDisplacement.x;
			}
			else if(_ScrollType == eScrollType.ScorllVertical)
			{
				tfDisplacementDiff = tvDisplacement.y - tvClickDisplacement.y;
			}
			
			tvClickDisplacement = tvDisplacement;						
		}
	}

	private void moveTowardsTargetPosition()
	{		
				
		if((meState != eScrollState.Scorll_Settled ) && (!mbMouseActive) )
		{
			Vector3 tempPos = _CameraTransform.position;
			
			tvPositionDiff.Set( (mvTargetPosition.x - tempPos.x), (mvTargetPosition.y - tempPos.y), 	0 );
				
			if(tvPositionDiff.magnitude > mfMinDiffPos)
			{
				// Moves a fixed fraction of the remaining gap each frame, so motion slows near the
				// target; at speed 5 and 0.016 s frames that is 8% per frame. The z axis is left
				// out of the gap.
				_CameraTransform.Translate( tvPositionDiff * Time.deltaTime * _ScrollSpeed );
			}
			else
			{
				meState = eScrollState.Scorll_Settled;
			}
		}		
	}
	
	
	void PageNext()//Mouth Input for the page scrolling
	{		
		if(mCurPageNumber < _NumPages)
		{
			mCurPageNumber++;
		}
			// The callback and the new target fire even when the page was already at the limit.
			if(_PagingCallBack != null)
			{
				_PagingCallBack(mCurPageNumber);
			}
		SetPageTargetPosition();
	}
	
	
	void PagePrevious() // DOes the revers page scrolling
	{
		if(mCurPageNumber > 1)
		{
			mCurPageNumber--;
		}
			if(_PagingCallBack != null)
			{
				_PagingCallBack(mCurPageNumber);
			}
		SetPageTargetPosition();
	}
	
	void SetPageTargetPosition()
	{
		if(_ScrollType == eScrollType.ScorllHorizontal)
		{
			// Page 3 with size 5 targets _Bounds.x + 10, and z stays at the depth of the stored
			// start position.
			mvTargetPosition =  new Vector3(_Bounds.x + _PageSize*(mCurPageNumber-1),_Bounds.y,mvGameObjectInitialPosition.z);	
		}
		else if(_ScrollType == eScrollType.ScorllVertical)
		{
			mvTargetPosition =  new Vector3(_Bounds.x,_Bounds.y + _PageSize*(mCurPageNumber-1),mvGameObjectInitialPosition.z);	
		}			
		meState = eScrollState.Scorll_Selected;
	}
	
	void OnDestroy()
	{
	}

	
	public Rect _InputRect = new Rect(0,0,320,480);
	
	float widthfactor;
	float heightfactor;
	
	Rect ResolutionHelper(Rect rect)
	{
		//Set default resolution here
		widthfactor = Screen.width/320.0f ;
		// These factors map the 320x480 reference layout to the current screen, for example 2 on a
		// 640x960 screen.
		heightfactor = Screen.height/480.0f ;

		return new Rect(rect.x*widthfactor,rect.y * heightfactor ,rect.width* widthfactor ,rect.height*heightfactor);
	}
	
	bool CheckInsideRect( Rect rectToCheck)
	{
		// Flips y from top-down rect coordinates to the bottom-up space of Input.mousePosition: on
		// a 960-high screen, a rect at y 0 with height 200 becomes y 760.
		rectToCheck.y = Screen.height - rectToCheck.y - rectToCheck.height;
		
		return rectToCheck.Contains(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
	}
}

/// <summary>
/// A mask object placed at _MaskRelativePosition when the pager starts.
/// </summary>
[System.Serializable]
public class Maskdata
{
	public GameObject _MaskPrefab;
	public Vector3 _MaskRelativePosition;
}

public enum eScrollType { ScorllVertical, ScorllHorizontal }

/// <summary>
/// Selected means the camera is being dragged or easing toward mvTargetPosition, and Settled means
/// it is at rest.
/// </summary>
public enum eScrollState { Scorll_Settled, Scorll_Selected }

/*
 * Pages the attached transform sideways in 15-unit steps, one step per left or right press, and
 * keeps mcounter as the page index. Button input only sets _eCurrentSwapType. Update turns that
 * into a move only while _eCurrentCamMove is Idle, and CamRightMove or CamLeftMove slides x until
 * it reaches the target, then resets both states, so requests made during a slide are dropped. The
 * buttons are either GUITextures polled in Update or 3D sprites that report through
 * SelectedSprite, chosen by _IsGuiElements in Start.
 */
using UnityEngine;

public class CollectionManagerHandler : MonoBehaviour {

	public enum _eCamMove
	{
		Idle,
		RightMove,
		LeftMove
	}
	private float mfStartCamPos;
	private float mfSlideCamMove;
	/// <summary>
	/// A right move stops without moving once x is at or past this value.
	/// </summary>
	private float mTargetCamPos = 360.0f;
	private float mSwapDistence = 10.0f;
	public Vector3 previousMouse;
	public enum _eSwap
	{
		None,
		SwapRight,
		SwapLeft
	}
	public _eCamMove _eCurrentCamMove;
	public _eSwap _eCurrentSwapType;
	private Transform mMyCamTransform;
	
	private float mfCamTargetPos;
	public GUITexture _leftButton,_rightButton;
	public Texture2D[] _selectedTexture;
	private bool mleftButtonHit,mrightButtonHit;
	/// <summary>
	/// Page index. At 0 the left button is hidden; the GUI buttons cap it at 24 and the 3D buttons
	/// at 22.
	/// </summary>
	public int mcounter;
	private bool mactiveleftButton;
	private bool mactiveRightButton;
	public TrophyScreenGuiItemManager mtrophyScreen;
	private bool _IsGuiElements = true; 
	
	public GameObject _LeftButton3D;
	public GameObject _RightButton3D;
	// Use this for initialization
	void Start () 
	{
		_IsGuiElements = true;
		mMyCamTransform = transform;
		_eCurrentSwapType = _eSwap.None;
		_eCurrentCamMove = _eCamMove.Idle;
		mactiveleftButton = false;
		mactiveRightButton = true;
		// Paging starts at index 0, so at first only the right button is shown and enabled.
		_leftButton.gameObject.SetActive(false);
		_leftButton.transform.position = new Vector3(.08f ,_leftButton.transform.position.y,_leftButton.transform.position.z);
		_rightButton.transform.position = new Vector3(.9f,_rightButton.transform.position.y,_rightButton.transform.position.z);
		// Unparented so the buttons do not follow this transform as it slides; they are therefore
		// not destroyed with it, which is why DestroyObject exists.
		_leftButton.transform.parent = null;
		_rightButton.transform.parent = null;
		mtrophyScreen = GameObject.Find("TrophyScreen").GetComponent<TrophyScreenGuiItemManager>();
		mtrophyScreen._leftBUtton = _leftButton.transform;
		mtrophyScreen._rightButton = _rightButton.transform;
		
		if(!_IsGuiElements)
		{
			_leftButton.gameObject.SetActive(false);
			_rightButton.gameObject.SetActive (false);
			_LeftButton3D.gameObject.SetActive(false);
			_RightButton3D.gameObject.SetActive	(true);
			_LeftButton3D.GetComponent<SpriteItemButton>().SetCallBack(SelectedSprite);
			_RightButton3D.GetComponent<SpriteItemButton>().SetCallBack(SelectedSprite);
			
			mtrophyScreen._leftBUtton = _LeftButton3D.transform;
			mtrophyScreen._rightButton = _RightButton3D.transform;
		}
		else
		{
			_LeftButton3D.gameObject.SetActive(false);
			_RightButton3D.gameObject.SetActive	(false);
		}
		
	
		
	}
	
	/// <summary>
	/// Any object other than _LeftButton3D counts as the right button. Clicks during a slide are
	/// ignored, and the index is clamped to 0..22, hiding the button at whichever end is reached.
	/// </summary>
	public void SelectedSprite(GameObject spriteSelected)
	{
		if(spriteSelected == _LeftButton3D)
		{
			if(_eCurrentCamMove == _eCamMove.Idle)
			{
				_eCurrentSwapType = _eSwap.SwapLeft;
				mcounter --;
				
				_RightButton3D.SetActive(true);
				if(mcounter < 1)
				{
					mcounter = 0;
					_LeftButton3D.SetActive(false);
				}
				
			}
		}
		else
		{
			if(_eCurrentCamMove == _eCamMove.Idle)
			{
				_eCurrentSwapType = _eSwap.SwapRight;
				mcounter ++;	
				_LeftButton3D.SetActive(true);
				if(mcounter >= 22)
				{
					mcounter = 22;
					_RightButton3D.SetActive(false);
				}	
			}
		}
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(_IsGuiElements)
		{
			// A press over a button only marks it pressed and swaps in the highlight texture
			// (index 1 for left, 3 for right); the page changes on release.
			if(Input.GetMouseButton(0) && mactiveleftButton)
			{
				if(_leftButton.HitTest(Input.mousePosition))
				{
					if(!mleftButtonHit)
					{
						if(_eCurrentCamMove == _eCamMove.Idle)
						{
							mleftButtonHit = true;
							_leftButton.texture = _selectedTexture[1];
						}
					}
				}
			}
			if(Input.GetMouseButton(0) && mactiveRightButton)
			{
				if(_rightButton.HitTest(Input.mousePosition))
				{
					if(!mrightButtonHit)
					{
						if(_eCurrentCamMove == _eCamMove.Idle)
						{
							mrightButtonHit = true;
							_rightButton.texture = _selectedTexture[3];
						}	
					}
				}
			}
			// Release is not hit-tested: any mouse-up while the left button is marked pressed
			// pages left. For example, with mcounter 1 a release sets it to 0, hides and disables
			// the left button, and starts a 15-unit left slide.
			if(Input.GetMouseButtonUp(0) && mactiveleftButton)
			{
				if(mleftButtonHit)
				{
					if(_eCurrentCamMove == _eCamMove.Idle)
					{
						_leftButton.texture = _selectedTexture[0];
						mleftButtonHit =  false;
						
						_eCurrentSwapType = _eSwap.SwapLeft;
						previousMouse = Vector3.zero;
						mcounter --;
						mactiveRightButton = true;
						_rightButton.gameObject.SetActive(true);
						if(mcounter <= 0)
						{
							mcounter = 0;
							_leftButton.gameObject.SetActive(false);
							mactiveleftButton = false;
						}
					}
				}
			}
			
			if(Input.GetMouseButtonUp(0) && mactiveRightButton)
			{
				if(mrightButtonHit)
				{
					if(_eCurrentCamMove == _eCamMove.Idle)
					{
						_eCurrentSwapType = _eSwap.SwapRight;
						previousMouse = Vector3.zero;
						_rightButton.texture = _selectedTexture[2];
						mrightButtonHit = false;
						mcounter ++;	
						_leftButton.gameObject.SetActive(true);
						mactiveleftButton = true;
						// The GUI right button stops at page 24, where the camera reaches x 360.
						if(mcounter >= 24)
						{
							mcounter = 24;
							mactiveRightButton = false;
							_rightButton.gameObject.SetActive(false);
						}
					}
				}
			}
		}
		else
		{
			
		}
		
		
		// The target is fixed when the move starts. For example, x 30 gives a target of 45 for a
		// right move or 15 for a left move.
		if(_eCurrentSwapType == _eSwap.SwapRight)
		{
			if(_eCurrentCamMove == _eCamMove.Idle)
			{
				_eCurrentCamMove = _eCamMove.RightMove;
				mfCamTargetPos = mMyCamTransform.position.x + 15;
			}
		}
		else if(_eCurrentSwapType == _eSwap.SwapLeft)
		{
			if(_eCurrentCamMove == _eCamMove.Idle)
			{
				_eCurrentCamMove = _eCamMove.LeftMove;
				mfCamTargetPos = mMyCamTransform.position.x - 15;
			}
		}
		
		if(_eCurrentCamMove == _eCamMove.RightMove)
			CamRightMove();
		if(_eCurrentCamMove == _eCamMove.LeftMove)
			CamLeftMove();
		
		// previousMouse records where a touch began; the release branches set it back to zero.
		if(InputHandler.instance.isTouchBegan())
		{
			previousMouse = Input.mousePosition;
		}
	}
	
	void CamRightMove()
	{
		if(mMyCamTransform.position.x < mTargetCamPos)
		{
			// MoveTowards advances 20 units per second and never overshoots, so x lands exactly on
			// the target and the equality check ends the slide. One 15-unit step takes 0.75 s.
			float temppos = Mathf.MoveTowards(mMyCamTransform.position.x , mfCamTargetPos , 20 * Time.deltaTime);
			mMyCamTransform.position = new Vector3(temppos , mMyCamTransform.position.y, mMyCamTransform.position.z);
			if(mMyCamTransform.position.x == mfCamTargetPos)
			{
				_eCurrentCamMove = _eCamMove.Idle;
				_eCurrentSwapType = _eSwap.None;
			}
		}
		else
		{
			_eCurrentCamMove = _eCamMove.Idle;
			_eCurrentSwapType = _eSwap.None;
		}
	}
	
	void CamLeftMove()
	{
		// mfStartCamPos is never assigned in this class, so it is 0; at x 0 or below, a left
		// request returns to Idle without moving.
		if(mMyCamTransform.position.x > mfStartCamPos)
		{
			float temppos = Mathf.MoveTowards(mMyCamTransform.position.x , mfCamTargetPos , 20 * Time.deltaTime);
			mMyCamTransform.position = new Vector3(temppos , mMyCamTransform.position.y, mMyCamTransform.position.z);
			if(mMyCamTransform.position.x == mfCamTargetPos)
			{
				_eCurrentCamMove = _eCamMove.Idle;
				_eCurrentSwapType = _eSwap.None;
			}
		}
		else
		{
			_eCurrentCamMove = _eCamMove.Idle;
			_eCurrentSwapType = _eSwap.None;
		}
	}
	
	/// <summary>
	/// Needed because Start unparented the GUI buttons.
	/// </summary>
	public void DestroyObject()
	{
		Destroy(_leftButton.transform.gameObject);
		Destroy(_rightButton.transform.gameObject);
	}
}

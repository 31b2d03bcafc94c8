using UnityEngine;

/// <summary>
/// Button that steers the player sideways on every frame it is hovered, within
/// _minMovement.._maxMovement.
/// </summary>
public class GUIRepetedButton : GUIItem {
	
	public Texture2D _texNormalState, _texSelectedState, _texHoverState, _texDisabledState;
	public bool _HighLiteOnHover = false;
	
	
	
	
	private bool mbButtonHover = false, mbMouseClicked = false, mbDisabled = false;
	
	public delegate void clickCallBack();
	public clickCallBack _CallBack;
	
	private Camera mCamera;
	private Vector3 mViewRectPosOffset = new Vector3(0, 0, 0);
	
	private bool mbRespondsToInput = true;
	
	public enum PlayerMovement
	{
		LEFT,
		RIGHT
	}
	
	private Transform m_player ;                         // Player object Transform
	private float m_speedAccordingToKeyAndTouch;
	public PlayerMovement _playerMovement;
	public float _speed = 1.0f;                              // speed of the Player
	public float _minMovement = -30.0f;                      // Player left movement
	public float _maxMovement = 30.0f;                       // Player Right movement
	
	
	
	
	void Start () 
	{
		// The scene must contain an object with this exact name, or the access to .transform
		// throws.
		m_player = GameObject.Find("PLAYER_DEERHUNTER").transform;
		meGUIItemType = eGUI_ITEM_TYPE.Button;
		// A camera set through setCamera before Start is kept; Camera.main is only a fallback.
		if(mCamera == null)
		{
		mCamera = Camera.main;
		// Converts the camera's normalized viewport origin to pixels, e.g. rect.x 0.25 on an
		// 800-pixel-wide screen gives 200, which is subtracted from input before HitTest.
		mViewRectPosOffset = new Vector3(mCamera.rect.x * Screen.width, mCamera.rect.y * Screen.height, 0);
		}
	}
	
	public void setCamera(Camera pCam)
	{
		mCamera = pCam;
		mViewRectPosOffset = new Vector3(mCamera.rect.x * Screen.width, mCamera.rect.y * Screen.height, 0);
	}
	
	// Update is called once per frame
	void Update () 
	{
		HandleMouseClick();	// handling input from mouse
	}
	
	public void setRespondToInput(bool pResponds)
	{
		mbRespondsToInput = pResponds;
	}
	
	// handling input from touch device
	void HandleTouch()
	{
		if( mCamera == null || mbDisabled || !mbRespondsToInput )	// return if camera is not assigned, or not responding, or disabled
			return;
		
		int mTouchCnt =  Input.touchCount;
		
		if( mTouchCnt > 0 )
		{
			if( mbDisabled )
				return;
			
			// Only the most recent touch, the one at the last index, is interpreted.
			Touch mTouch = Input.GetTouch( mTouchCnt - 1 );                            //---- interpret touch 
				if( mTouch.phase == TouchPhase.Began && !mbMouseClicked )
				{
					
					if(GetComponent<GUITexture>().HitTest(mTouch.position - new Vector2(mViewRectPosOffset.x, mViewRectPosOffset.y), mCamera) != false)
					{
						mbMouseClicked = true;
						GetComponent<GUITexture>().texture = _texSelectedState;                        //---- keep track of touch
					}
				}
			
				// A click fires only when the release also lands on the button; releasing
				// elsewhere just cancels the press.
				if( mTouch.phase == TouchPhase.Ended && mbMouseClicked )
				{
					mbMouseClicked = false;                                            //---- stop keeping track of touch
					
					if(GetComponent<GUITexture>().HitTest(mTouch.position - new Vector2(mViewRectPosOffset.x, mViewRectPosOffset.y), mCamera) != false)
					{
						GetComponent<GUITexture>().texture = _texNormalState;
						// The items manager takes priority; _CallBack runs only when no manager is
						// set.
						if(_guiItemsManager != null)	
							_guiItemsManager.OnSelectedEvent(this);	//---- notifiy gui manager
						else
						{
							if(_CallBack != null)						//---- else informs others from callback function if valid
								_CallBack();
						}
					}
				}
			
			// Hover is only detected on this frame; movement starts from the next frame while
			// hover lasts.
			if(mbButtonHover == false)
			{
				if(GetComponent<GUITexture>().HitTest(mTouch.position - new Vector2(mViewRectPosOffset.x, mViewRectPosOffset.y), mCamera) != false)
				{
					mbButtonHover = true;
				}
				
				if(mbButtonHover && mbMouseClicked)
				{
					GetComponent<GUITexture>().texture = _texSelectedState;									//---- if touch hovers, highlite the button
				}
			}
			else if(mbButtonHover)
			{
				MovePlayer();
				if(GetComponent<GUITexture>().HitTest(mTouch.position - new Vector2(mViewRectPosOffset.x, mViewRectPosOffset.y), mCamera) == false)
				{
					GetComponent<GUITexture>().texture = _texNormalState;									//---- unhilite if not hovering
					mbButtonHover = false;
					m_player.GetComponent<Rigidbody>().velocity = Vector3.zero;
				}
			}
		}
		else
		{
			// With no touches at all, the pressed state and the texture are reset.
			mbMouseClicked = false;                									//---- reset if not touching
			GetComponent<GUITexture>().texture = _texNormalState;                                       //---- use normal state
		}
	}
	
	// handling input from mouse
	void HandleMouseClick()
	{
		if( mCamera == null || mbDisabled || !mbRespondsToInput )					//---- return if camera is not attached or not responding
			return;
		
			if(Input.GetMouseButtonDown(0) && !mbMouseClicked)
			{
				if(GetComponent<GUITexture>().HitTest(Input.mousePosition - mViewRectPosOffset, mCamera) != false)
				{
					mbMouseClicked = true;                                             //---- keep track of mouse clicked		
					GetComponent<GUITexture>().texture = _texSelectedState;   							//---- if hit test is valid, change texture, if mouse is pressed
				}
			}
			
			if(Input.GetMouseButtonUp(0) && mbMouseClicked)
			{
				mbMouseClicked = false;
				if(GetComponent<GUITexture>().HitTest(Input.mousePosition - mViewRectPosOffset, mCamera) != false)
				{
					GetComponent<GUITexture>().texture = _texNormalState;                                   //---- if hit test is valid, change texture, if mouse is up
					if(_guiItemsManager != null)
						_guiItemsManager.OnSelectedEvent(this);                             //---- notifiy gui manager
					else
					{
						if(_CallBack != null)
							_CallBack();                                                    //---- else informs others from callback function if valid
					}
				}
			}
			
			// Movement depends only on the pointer hovering, not on the mouse button being held.
			if(mbButtonHover == false)
			{
				if(GetComponent<GUITexture>().HitTest(Input.mousePosition - mViewRectPosOffset, mCamera) != false)
				{
					mbButtonHover = true;
				}
				if(mbButtonHover)
				{
					if(mbMouseClicked)
						GetComponent<GUITexture>().texture = _texSelectedState;
					else if(_HighLiteOnHover)
						GetComponent<GUITexture>().texture = _texHoverState;
				}
			}
			else if(mbButtonHover)
			{
				MovePlayer ();
				if(GetComponent<GUITexture>().HitTest(Input.mousePosition - mViewRectPosOffset, mCamera) == false)
				{
					GetComponent<GUITexture>().texture = _texNormalState;
					mbButtonHover = false;
					m_player.GetComponent<Rigidbody>().velocity = Vector3.zero;
				}
			}
	}
	
	/// <summary>
	/// A disabled button ignores all input until it is re-enabled.
	/// </summary>
	public void setDisabled(bool pState)                                //---- disbale button and set its texture if needed
	{
		mbDisabled = pState;
		if(mbDisabled)
		{
			GetComponent<GUITexture>().texture = _texDisabledState;
		}
		else
		{
			GetComponent<GUITexture>().texture = _texNormalState;
		}
	}
	
	/// <summary>
	/// The bound checks the player's world x, but the push goes along this button's
	/// transform.right; past a bound, the velocity is cleared.
	/// </summary>
	void MovePlayer()
	{

		if (_playerMovement == PlayerMovement.LEFT)                                         // change the left and right button movement
		{
			if (m_player.position.x > _minMovement)
			{

				m_speedAccordingToKeyAndTouch = -_speed;
				// Replaces the whole velocity vector, so any vertical velocity is overwritten as
				// well.
				m_player.GetComponent<Rigidbody>().velocity = transform.right * m_speedAccordingToKeyAndTouch;

			}
			else
				m_player.GetComponent<Rigidbody>().velocity = Vector3.zero;

		}
		else if (_playerMovement == PlayerMovement.RIGHT)
		{
			if (m_player.position.x < _maxMovement)
			{
				
				m_speedAccordingToKeyAndTouch = _speed;
				m_player.GetComponent<Rigidbody>().velocity = transform.right * m_speedAccordingToKeyAndTouch;

			}
			else
				m_player.GetComponent<Rigidbody>().velocity = Vector3.zero;

		}
	}
}

/*
 * Runs a sprite button that polls the left mouse button itself each frame. It swaps between
 * normal, selected, hover and disabled sprites and can tint while pressed. A click counts only
 * when both press and release land on this button, and it then notifies the GUI items manager
 * first and _CallBack second. A hit test converts the screen point to world space and requires
 * Physics2D.OverlapPoint to return this object's own Collider2D.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
public class SpriteItemButton : GUIItem
{	
	bool mbButtonHover;			//flag to indicate button touch
	bool mbMouseClicked;		//flag to indicate button is selected
	bool mbDisabled;
	SpriteRenderer mNormalButtonSprite;
	
	public bool _HighLightColor;
	public Color _HighLiteColor = new Color(0.5f,0.5f,0.5f,1.0f);
	/// <summary>
	/// Color restored when a press or hover ends; Awake and each press capture the sprite's current
	/// color.
	/// </summary>
	Color _PreviousColor = new Color(0.5f,0.5f,0.5f,1.0f);
	
	public Sprite _texNormalState;
	public Sprite _texSelectedState;
	public Sprite _texHoverState;
	public Sprite _texDisabledState;
	public bool _HighLightOnHover = true;
	
	[SerializeField] Camera _ButtonCamera;
	
	Vector3 tWorldPoint = new Vector3(0,0,0);
	Vector2 touchPos = new Vector2(0,0);
	
	public delegate void clickCallBack(GameObject pObj);
	public clickCallBack _CallBack;
	
	void Awake()
	{
		//find sprite renderer	
		mNormalButtonSprite = GetComponent<SpriteRenderer>();
		mbButtonHover = false;
		mbMouseClicked = false;
		mbDisabled = false;
		meGUIItemType = eGUI_ITEM_TYPE.Button;
		
		if(_ButtonCamera == null)
		{
			ar = Camera.main;		
		}
		else
		{	
			ar = _ButtonCamera;
		}
		setCamera( ar );	
		_PreviousColor = mNormalButtonSprite.color;				
	}
	
	public void SetCallBack(clickCallBack callBack)
	{
		_CallBack = callBack;	
	}
	
	void Update()
	{
		checkUserButtonInput();
	}
		
	public void checkUserButtonInput()
	{						
		// Disabled or hidden buttons skip press, release and hover handling alike.
		if(mbDisabled) return;
		if (Input.GetMouseButtonDown(0))			
		{	
			CheckButtonDown(Input.mousePosition);
		}
		
		else if (Input.GetMouseButtonUp(0))
		{					
			CheckButtonUp(Input.mousePosition);
		}
		// Hover runs after press and release handling every frame, so a pressed button under the
		// pointer keeps its selected sprite.
		OnHover(Input.mousePosition);
	}
	
	public void CheckButtonDown(Vector2 pos)
	{
		if(!mbMouseClicked && CheckSelected(pos))
		{			
			mbMouseClicked = true;			
			mNormalButtonSprite.sprite = _texSelectedState;
			
			_PreviousColor = mNormalButtonSprite.color;
			if(_HighLightColor)
			{
				mNormalButtonSprite.color = _HighLiteColor;		
			}
		}	
	}
	
	public void CheckButtonUp(Vector2 pos)
	{		
		if(mbMouseClicked)
		{
			mbMouseClicked= false;
			mNormalButtonSprite.sprite = _texNormalState;
			if(_HighLightColor)
			{			
				mNormalButtonSprite.color = _PreviousColor;
			}			 			
			// Releasing off the button cancels the click: the sprite resets but no event fires.
			if(CheckSelected(pos))
			{	
				if(_guiItemsManager != null)
				{				 
					_guiItemsManager.OnSelectedEvent(this);
				}
				
				if(_CallBack != null)
				{
					_CallBack(gameObject);
				}
			}
		}
	}
	
	public void OnHover(Vector2 pos)
	{
		if(!mbButtonHover)
		{
			if(CheckSelected(pos)) mbButtonHover = true;
					
			if(mbButtonHover)
			{
				if(mbMouseClicked)
				{
					mNormalButtonSprite.sprite = _texSelectedState;
				}
				else if(_HighLightOnHover)
				{
					mNormalButtonSprite.sprite = _texHoverState;
				}			
			}
		}
		else if(mbButtonHover && !CheckSelected(pos))
		{
			// Leaving shows the normal sprite even during a press. The press stays pending, so
			// returning shows the selected sprite again.
			mNormalButtonSprite.sprite = _texNormalState;
			if(_HighLightColor)
			{
				mNormalButtonSprite.color = _PreviousColor;
			}
			mbButtonHover = false;
		}	
	}
	
	bool CheckSelected(Vector2 pPos)
	{		
		tWorldPoint 			= ar.ScreenToWorldPoint(pPos);
		touchPos				= new Vector2(tWorldPoint.x,tWorldPoint.y);								
		// If a different collider is returned at that point, it counts as a miss.
		return gameObject.GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPos);
	}	
	
	public void setDisabled(bool pState)
	{
		mbDisabled = pState;
		if(mbDisabled)
		{
			mNormalButtonSprite.sprite = _texDisabledState;
		}
		else
		{
			mNormalButtonSprite.sprite = _texNormalState;
		}		
	}	
	
	public void setVisiblity(bool pState)
	{
		// A true state hides the sprite and also blocks input, using the same flag as setDisabled.
		mbDisabled = pState;
		if(mbDisabled)
		{
			mNormalButtonSprite.sprite = null;
			
		}
		else
		{
			mNormalButtonSprite.sprite = _texNormalState;
		}		
	}	
}

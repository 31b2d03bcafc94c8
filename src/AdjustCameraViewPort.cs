/*
 * Keeps a camera's viewport at a fixed width-to-height ratio by shrinking it along one axis and
 * centering it, which leaves empty bands on the screen. Update tracks full-screen switches and the
 * last known screen size, and calls ScreenResize only when that size changes. ScreenResize picks
 * the landscape or portrait routine depending on whether mfRequiredRatio is at least 1. Both
 * routines scale mOriginalViewRect into mCamera.rect. Delay runs the same resize after waiting for
 * the end of the frame. Start stores the static instance and then calls Destroy on this component.
 */
using UnityEngine;
using System.Collections;

public class AdjustCameraViewPort : MonoBehaviour {

	public Vector2 _RequiredRatio = new Vector2(4,3);	
	Camera mCamera;
	Rect mOriginalViewRect = new Rect(0,0,1,1);		
	float mfRequiredRatio = 0.75f;
	bool mbShowingEmptyScreen = false;
	
	/// <summary>
	/// Last screen size seen by Update. Because it starts at 1024x768, a first screen of exactly
	/// that size triggers no resize until the size changes.
	/// </summary>
	int mCurScreenHeight = 768,mCurScreenWidth = 1024;
	bool isFullScreenMode;
	public static AdjustCameraViewPort instance;
	
	void Start () {
		 instance = this;
		Destroy(this);
	}
	IEnumerator Delay()
	{	

	yield return new WaitForEndOfFrame();
		
		ScreenResize();
	}
	
	void Update()
	{
	
		
		// Entering full screen switches to the monitor's current resolution, and leaving it
		// restores the last tracked windowed size.
		if( !isFullScreenMode && Screen.fullScreen )
		{
			Screen.SetResolution(Screen.currentResolution.width,Screen.currentResolution.height,true);
			isFullScreenMode = true;
		}
		else if(!Screen.fullScreen && isFullScreenMode)
		{
			Screen.SetResolution( mCurScreenWidth , mCurScreenHeight , false );		
			isFullScreenMode = false;
		} 
		
		if( mCurScreenWidth != Screen.width || mCurScreenHeight != Screen.height )
		{
			mCurScreenWidth = Screen.width;
			mCurScreenHeight = Screen.height;
			ScreenResize();
		}
	}
	
	void ScreenResize()
	{
		if(mfRequiredRatio >= 1.0f)
		{
			AdjustForLandscapeGame();//Landscape mode
		}
		else
		{	
			AdjustForPortraitGame();//Portrait mode
		}		
	}


	void AdjustForPortraitGame()
	{
		bool addEmptyScreenOnLeftRight = false;
		if(Screen.width < Screen.height)
		{
			addEmptyScreenOnLeftRight = true;
		}
		// Example at 1024x768: the screen is wider than tall and 1.333 exceeds 0.75, so the width
		// branch runs. 768*0.75=576 and 576/1024=0.5625, giving x=0.21875 and width 0.5625.
		float fResolutionRatio = (float)Screen.width / (float)Screen.height;

		if(fResolutionRatio > mfRequiredRatio)
		{
			addEmptyScreenOnLeftRight = false;
		}
		
		if(addEmptyScreenOnLeftRight)
		{
		  //	getHeight based on width
		  float fNewHeight = Screen.width/mfRequiredRatio;
		  float fHeightRatio = fNewHeight/Screen.height;

		  float tFinalYMax = fHeightRatio * mOriginalViewRect.height;		      		  
		  // The height shrinks by fHeightRatio and the rect is centered vertically. For example,
		  // 600x1000 gives 800/1000=0.8, so y=0.1 and height 0.8.
		  mCamera.rect = new Rect (mOriginalViewRect.x,(1.0f - fHeightRatio)/2.0f + mOriginalViewRect.y * fHeightRatio,mOriginalViewRect.width,tFinalYMax);
	    }
		else
		{
		  //  getWidth based on height			 
		  float fNewWidth = Screen.height * mfRequiredRatio;
		  float fWidthRatio = fNewWidth/Screen.width;
		
		  float fFinalXMax = fWidthRatio * mOriginalViewRect.width;
		
		  mCamera.rect = new Rect((1.0f - fWidthRatio)/2.0f + mOriginalViewRect.x * fWidthRatio, mOriginalViewRect.y, fFinalXMax, mOriginalViewRect.height);		
		}		
	}
	
	void AdjustForLandscapeGame()
	{
		// check for the Height
		bool addEmptyScreenOnLeftRight = false;
		if(Screen.width < Screen.height)
		{
			addEmptyScreenOnLeftRight = true;
		}
		
		float fResolutionRatio = (float)Screen.width / (float)Screen.height;

		// A screen narrower than the required ratio also takes the height-reducing branch, which
		// adds bands above and below.
		if(fResolutionRatio < mfRequiredRatio)
		{
			addEmptyScreenOnLeftRight = true;
		}
		
		if(addEmptyScreenOnLeftRight)
		{
		  //	getHeight based on width
		  float fNewHeight = Screen.width/mfRequiredRatio;
		  float fHeightRatio = fNewHeight/Screen.height;

		  float tFinalYMax = fHeightRatio * mOriginalViewRect.height;
		  mCamera.rect = new Rect (mOriginalViewRect.x,(1.0f - fHeightRatio)/2.0f + mOriginalViewRect.y * fHeightRatio,mOriginalViewRect.width,tFinalYMax);		
	    }
		else
		{
		  //  getWidth based on height			 
		  float fNewWidth = Screen.height * mfRequiredRatio;
		  float fWidthRatio = fNewWidth/Screen.width;
		
		  float fFinalXMax = fWidthRatio * mOriginalViewRect.width;
		
		  mCamera.rect = new Rect((1.0f - fWidthRatio)/2.0f + mOriginalViewRect.x * fWidthRatio, mOriginalViewRect.y, fFinalXMax, mOriginalViewRect.height);		
		}		
	}	
}

/*
 * Runs the collection screen. Awake instantiates the camera-mover, collection and second-camera
 * prefabs, and OnExitAnimationCompleted destroys them when the screen leaves. Update polls
 * MoveCamPos._instances, and whenever its _changeImage flag is set it redraws six page dots so
 * that only the current page's dot uses the selected texture. The BackToHome item and the back
 * button both play a click and load MainMenuScreen.
 */
using UnityEngine;

public class CollectionScreenGuiitemManager : GUIItemsManager {
	public GameObject _MovingCamObject;
	public GameObject _CollectionObject;
	public GameObject _secondCamera;
	private GameObject mMovingCamObjectReference;
	private GameObject _mCollectionObjectReference;
	private GameObject mCollectionObjectCamera;
	public Texture2D[] _selectedTexture;
	public GUITexture[] _point1;
	private int mcounter;
	// Use this for initialization
	void Awake()
	{
		// These references are kept so the instances can be destroyed on exit.
		mMovingCamObjectReference = Instantiate(_MovingCamObject);
		_mCollectionObjectReference = Instantiate(_CollectionObject);
		mCollectionObjectCamera = Instantiate(_secondCamera);
		
	}
	void Start () 
	{
		Init ();
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
	}
	
	// Update is called once per frame
	void Update () 
	{
        checkUserButtonInput();
		if(MoveCamPos._instances != null)
		{
			if(MoveCamPos._instances._changeImage)
			{
				// counter is read as 1-based: counter 3 gives index 2, so _point1[2] gets
				// _selectedTexture[1] and the other five get _selectedTexture[0]. All six cases
				// run the same loop, and an index outside 0..5 matches none and leaves the dots
				// unchanged.
				mcounter = MoveCamPos._instances.counter -1;
				switch(mcounter)
				{
				case 0:
					for(int i = 0 ; i < 6 ; i++)
					{
						if(i == mcounter)
						{
							_point1[i].texture = _selectedTexture[1];
						}
						else
						{
							_point1[i].texture = _selectedTexture[0];
							
						}
						
					}
					break;
				case 1:
					for(int i = 0 ; i < 6 ; i++)
					{
						if(i == mcounter)
						{
							_point1[i].texture = _selectedTexture[1];
						}
						else
						{
							_point1[i].texture = _selectedTexture[0];
							
						}
						
					}
					break;
				case 2:
					for(int i = 0 ; i < 6 ; i++)
					{
						if(i == mcounter)
						{
							_point1[i].texture = _selectedTexture[1];
						}
						else
						{
							_point1[i].texture = _selectedTexture[0];
							
						}
						
					}
					break;
				case 3:
					for(int i = 0 ; i < 6 ; i++)
					{
						if(i == mcounter)
						{
							_point1[i].texture = _selectedTexture[1];
						}
						else
						{
							_point1[i].texture = _selectedTexture[0];
							
						}
						
					}
					break;
				case 4:
					for(int i = 0 ; i < 6 ; i++)
					{
						if(i == mcounter)
						{
							_point1[i].texture = _selectedTexture[1];
						}
						else
						{
							_point1[i].texture = _selectedTexture[0];
							
						}
						
					}
					break;
				case 5:
					for(int i = 0 ; i < 6 ; i++)
					{
						if(i == mcounter)
						{
							_point1[i].texture = _selectedTexture[1];
						}
						else
						{
							_point1[i].texture = _selectedTexture[0];
							
						}
						
					}
					break;
				}
				// The flag is cleared even when no case matched, so the redraw happens once per
				// change.
				MoveCamPos._instances._changeImage = false;
			}
		}
	}
	public override void OnSelectedEvent (GUIItem item)
	{
		if(_screenManager != null)
		{
			if(item.name == "BackToHome")
			{
				SoundControll._instances.PlaySfx(eSound_Name.Button_Click_Sf);
				_screenManager.LoadScreen("MainMenuScreen");
			}
		}
	}
	public override void OnExitAnimationCompleted ()
	{
		Destroy(mMovingCamObjectReference);
		Destroy(_mCollectionObjectReference);
		Destroy(mCollectionObjectCamera);
	}
	
	/// <summary>
	/// Unlike OnSelectedEvent, this does not check _screenManager for null.
	/// </summary>
	public override void OnBackButton ()
	{
		SoundControll._instances.PlaySfx(eSound_Name.Button_Click_Sf);
		_screenManager.LoadScreen("MainMenuScreen");
	}
}

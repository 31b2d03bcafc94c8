/*
 * Turns a press on the reel button into the start of a cast. Start publishes the instance,
 * subscribes to the pause, resume and home events, refreshes the toolbox buttons and resets the
 * game. On each frame, a left-click that hits _ReelButton sets StickHandler's throw flag and
 * starts the power bar. StickHandler later calls ChangeButtonTexture when the stick is released.
 */
using UnityEngine;

public class GuiItemButtonManager : MonoBehaviour
{

	public Texture2D _NormalUnPressTexture,_NormalPressTexture,_NormalAlphaTexture;
	public GUITexture _ReelButton;
	public static GuiItemButtonManager instance;
	/// <summary>
	/// Set true on the first press that hits the button; nothing in this class sets it back, so
	/// later presses are ignored while it stays true.
	/// </summary>
	public bool mbIsclicked;
	public GamePlayScreenGuiItemManager _gameplayvar;
	/// <summary>
	/// Marks that the reset inside Update has already run, so only the first reel press resets the
	/// game.
	/// </summary>
	private bool monetime =false;
	public GameObject _throwRod;
	
	
	// Use this for initialization
	void Start ()
	{
		instance = this;
		EventManager.Pause += new EventManager.GameEvent (Pause);//++binding event to the function
		EventManager.Resume += new EventManager.GameEvent(Resume);
		EventManager.Home += new EventManager.GameEvent(Home);

		if (GameObject.Find ("GamePlayScreen") != null) 
		{
			GameObject.Find ("GamePlayScreen").GetComponent<GamePlayScreenGuiItemManager>()._ToolBoxButtonHandler();
		}

		GameManager.instance.Reset ();

	}

	void OnDestroy ()
	{
		// Removing a freshly built delegate works because delegates compare equal when they point
		// at the same method on the same object.
		EventManager.Pause -= new EventManager.GameEvent (Pause);
		EventManager.Resume -= new EventManager.GameEvent(Resume);
		EventManager.Home -= new EventManager.GameEvent(Home);
	}

	
	
	void Update ()
	{
		

				if (Input.GetMouseButtonDown (0) && !mbIsclicked)
				if (_ReelButton != null && 
						_ReelButton.HitTest (Input.mousePosition)) 
				{
					mbIsclicked = true;
					
					GameManager.instance._IsDecreaseStrengthBar = false;

					SoundControll._instances._wheelAudioSource.enabled=true;

					ChangeButtonTexture (1);
					StickHandler.instance._bISThrowThread=true;

					GameManager.instance.PowerBarActivation ();

					if (GameObject.Find ("GamePlayScreen") != null) 
					{
						GameObject.Find ("GamePlayScreen").GetComponent<GamePlayScreenGuiItemManager>()._ToolBoxButtonHandler();
					}


if (!monetime) {
						GameManager.instance.Reset ();
				}

					monetime = true;
				}

	}
	
	
	
	
	public void ChangeButtonTexture (int pTextureIndex)
	{
		if (_ReelButton == null)        //---- return if button is not assigned
			return;
		// Index 0 is unpressed, 1 is pressed and 2 is the faded look set after release; any other
		// value leaves the texture as it is.
		switch (pTextureIndex) {           //---- change texture based on passed index
		case 0:
			_ReelButton.texture = _NormalUnPressTexture;
			break;
		case 1:
			_ReelButton.texture = _NormalPressTexture;
			break;
		case 2:
			_ReelButton.texture = _NormalAlphaTexture;
			break;
		
			
		}
	}
	public void Pause()
	{
		
	}
	public void Resume()
	{
		
	}
	
	public void Home()
	{
		
	}
	
	
}

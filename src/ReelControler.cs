/*
 * Turns the reel by dragging. On press it records the offset between the reel's angle and the
 * pointer's angle around it. While held over a collider whose name contains "Plane", it sets the
 * reel's z angle to the pointer angle plus that offset. A positive change lets the thread move;
 * any other change writes speeds to GameManager instead. With the button up and a fish caught, the
 * reel spins freely each frame.
 */
using UnityEngine;

// -------------------------------------------
public class ReelControler : MonoBehaviour {

	public Transform _Reel ;
	private Vector3 mMousePosition ;
	public Transform _ReelObject;
	
	private Vector3 mReelObjScreenPos ;
	public Camera camera;
	public Vector3 mouseDelta = Vector3.zero; 
	Vector3 lastMousePosition = Vector3.zero;

	Transform _tReelTransfrom ;
	ThreadHandler ThreadHandlervar;
	float mStrenghtFactor;
	public Fish _Fishhandlervar;
	ThreadHandler mThreadHandlervar;
	bool  mbcheckMoment;
	public float _linestrengthValue ;
	float mAngleChange;
	 bool  mcheck ;
	Vector3 manglediff ;
	
	float mOffSet ;
	float c;
	Vector3 _intialAnglePoint ;
	float mtime ;
	
	int  factor ;
	int mcounter ;
	float mang;
	float radius ;
	float mMinSpeed ;
	float mMaxSpeed ;
	float ms;
	RaycastHit hit  ;
	
	Ray ray;


	void  Start (){
		
		Debug.Log("ReelController");
		
		_tReelTransfrom = transform ;
		EventManager.Pause += Pause;
		EventManager.Resume += Resume;
		EventManager.Home += Home;
		EventManager.Des += Des;
		mStrenghtFactor = 100 ; 
		mThreadHandlervar = ThreadHandler.instance ;
		
		radius = 2.6376f ;
		mMinSpeed = 0.5f ;
		mMaxSpeed = 2.0f ;
		
	}
	
	
	void  Update (){
		
		if(!Input.GetMouseButton(0)  && GameManager.instance.fishCatched)
		{
			// Adds _reelFreeValue degrees per frame, so the free-spin speed depends on frame rate.
			_ReelObject.transform.eulerAngles = new Vector3(0,0, _ReelObject.transform.eulerAngles.z + GameManager.instance._strengthbar._reelFreeValue );
		}
		
		
		
		if(Input.GetMouseButtonDown(0))
		{
			mReelObjScreenPos = camera.WorldToScreenPoint(_ReelObject.position) ;
			mMousePosition = camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,mReelObjScreenPos.z));
			// Pointer angle around the reel in degrees, shifted by 180 so Atan2's -180..180 range
			// becomes 0..360.
			manglediff = new Vector3(0f,0f,Mathf.Atan2((mMousePosition.y - _ReelObject.transform.position.y),(mMousePosition.x - _ReelObject.transform.position.x)) * Mathf.Rad2Deg + 180f);
			// Keeping the offset stops the reel jumping to the pointer on press: with the reel at
			// 30 and the pointer at 90 the offset is -60, so dragging to 100 sets 40.
			mOffSet = _ReelObject.transform.eulerAngles.z - manglediff.z;
			_intialAnglePoint.z = _ReelObject.transform.eulerAngles.z ;
			mtime = Time.time ;
		}
		
		
		if(Input.GetMouseButton(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition) ;
			
			if(Physics.Raycast(ray,out hit, 100))
			{
				if(hit.collider.name.Contains("Plane"))
				{
					GameManager.instance._IsMoveFish = true ;
					
					
					mReelObjScreenPos = camera.WorldToScreenPoint(_ReelObject.position) ;
					mMousePosition = camera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,mReelObjScreenPos.z));
					
					float prev = _ReelObject.transform.eulerAngles.z ;
					
					_ReelObject.transform.eulerAngles = new Vector3(0f,0f,Mathf.Atan2((mMousePosition.y - _ReelObject.transform.position.y),(mMousePosition.x - _ReelObject.transform.position.x)) * Mathf.Rad2Deg + 180f + mOffSet);
					
					float curr = _ReelObject.transform.eulerAngles.z ;
					
					mAngleChange = curr - prev ;
					
					
					
					if(mAngleChange > 0)
					{
						if(!mcheck)
						{
							mcheck = true ;
						}
						
						GameManager.instance._moveThread = true ;
					}
						
					else
					{
						mouseDelta = Input.mousePosition - lastMousePosition; 
						lastMousePosition = Input.mousePosition;
						
						ms = mouseDelta.magnitude / 10f ;
						ms = 1.9f ;
						GameManager.instance._Linespeed = ms / 10000;
						if(ms < 0.2f)
						{
							ms = 0.2f ;
						}
						
						// Above 1.8 the value is capped and ThreadHandler shortens the line, which
						// only has effect in its StaticOnWater state.
						if(ms > 1.8f)
						{
							ms = 1.8f ;
							ThreadHandler.instance.ThreadScaleDecrease();
						}
						
						GameManager.instance.mSpeed = ms ;
						
						mcheck = false ;
						
						GameManager.instance._moveThread = false ;
					}
					
					
					// During the catch the wheel sound plays while the reel turns; an unchanged
					// angle mutes it and forces _moveThread back on.
					if(GameManager.instance._bFishCatchState)
					{
						if(SoundControll._instances._wheelAudioSource.volume==0)
						{
							SoundControll._instances._wheelAudioSource.volume=1;
						}
						
						if( curr == prev)
						{
							// movestart is cleared only on the first still frame after movement,
							// which mbcheckMoment tracks.
							if(mbcheckMoment == false)
							{
								GameManager.instance.movestart = false ;
							}
							
							mbcheckMoment = true ; 
							
							GameManager.instance._moveThread = true ;
							
							if(SoundControll._instances._wheelAudioSource.volume==1)
							{
								SoundControll._instances._wheelAudioSource.volume=0;
							}
						}
						else
						{
							mbcheckMoment = false ;
						}
					}
				}
				else
				{
					// Holding over any other collider during a catch with line left calls
					// LineBarHandler(1) every frame.
					if(GameManager.instance._bFishCatchState && ThreadHandler.instance != null && GameManager.instance._LineDistence > 0)
					{
						GameManager.instance.LineBarHandler(1);
					}
					
					GameManager.instance._IsMoveFish = false ;
					
					SoundControll._instances._wheelAudioSource.volume=0;
				}
			}
			else
			{
				GameManager.instance._IsMoveFish = false ;
				SoundControll._instances._wheelAudioSource.volume=0;
			}
		}
	}
	
	
	
	
	
	public void Pause() {
		this.enabled = false;
	}
	public void Resume() {
		this.enabled = true;
	}
	public void Home() {
		
	}
	/// <summary>
	/// Unsubscribes all four handlers before destroying, so EventManager keeps no references to
	/// this object.
	/// </summary>
	public void Des() {
		EventManager.Pause -= Pause;
		EventManager.Resume -= Resume;
		EventManager.Home -= Home;
		EventManager.Des -= Des;
		Destroy(gameObject);
	}
}

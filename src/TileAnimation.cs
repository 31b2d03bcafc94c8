/*
 * Scrolls this object's main texture offset. When _Target is set, the offset follows the target's
 * position times the move ratios. Otherwise it advances a fixed step each frame. Both paths keep
 * only the fractional part; for example, x 12.5 with ratio 0.01 gives 0.125.
 */
using UnityEngine;

public class TileAnimation : MonoBehaviour 
{
	public GameObject _Target;
	public RunningObject _eRunningState;
	public enum RunningObject
	{
		RunningAlways,NotAlways
	}
	public float _MoveRatio = 0.01f;
	public float _MoveRatioY = 0.01f;
	private Vector2 mUVOffset = new Vector2(0f, 0f);
	
	bool _GameRunning = true;
	
	void Start () {
		
	}
		
	void Update () 
	{

		if(_Target!=null)
		{
			float UVx = _Target.transform.position.x;
			float UVy = _Target.transform.position.y;

			UVx *= _MoveRatio;
			UVy *= _MoveRatioY;
			
			// The int cast truncates toward zero, so a negative value keeps its sign and stays
			// between -1 and 0.
			int intPartx = (int)UVx;
			int intPartY = (int)UVy;
			
			UVx -= (intPartx);
			UVy -= (intPartY);

			mUVOffset.x = UVx;
			mUVOffset.y = UVy;


			GetComponent<Renderer>().material.SetTextureOffset("_MainTex", mUVOffset);
		}
		else	
		{
			if(_GameRunning||_eRunningState==RunningObject.RunningAlways)
			{
				float UVx = mUVOffset.x;
				float UVy = mUVOffset.y;
				// The step is per frame rather than per second, so scroll speed follows frame
				// rate.
				UVx += _MoveRatio*0.02f;
				UVy += _MoveRatioY*0.02f;
				
				

				
				int intPartx = (int)UVx;
				int intPartY = (int)UVy;
				
				UVx -= (intPartx);
				UVy -= (intPartY);

				mUVOffset.x = UVx;
				mUVOffset.y = UVy;
				
				GetComponent<Renderer>().material.SetTextureOffset("_MainTex", mUVOffset);
			}
		}
	}

}

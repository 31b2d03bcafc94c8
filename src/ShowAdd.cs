/*
 * Start sends ad requests based on its flags. When _gameover is false, it asks for a bottom banner
 * if showAdd is set and _addPlace is not, a top banner if both are set, or hides banners if
 * showAdd is clear. showFullAdd together with _Pause requests a full-screen ad with the argument
 * "2".
 */
using UnityEngine;
using System.Collections;

public class ShowAdd : MonoBehaviour {
	public bool showAdd;
	public bool showFullAdd;
	public bool _addPlace;
	public bool _addMoredelay;
	private float mdelay;
	public bool _gameover;
	public bool _Pause;
	// Use this for initialization
	void Start () {
	
		if(_addMoredelay)
			mdelay = 1.0f;
		else
			mdelay =.6f;
		if(showFullAdd && _gameover)
		{
		}
		if(showAdd && !_addPlace && !_gameover)
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads,string.Empty, null);
		}
		if(showAdd && _addPlace && !_gameover)
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty, null);
		}
		if(!showAdd && !_gameover)
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
		}
		if( showFullAdd &&_Pause)
		{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"2",null);
		}
	
	
	}
	
	
	
	/// <summary>
	/// Requests a full-screen ad after waitTime seconds.
	/// </summary>
	IEnumerator WaitAndPrint(float waitTime) 
	{
		yield return new WaitForSeconds(waitTime);
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,string.Empty, null);
	}
	
}

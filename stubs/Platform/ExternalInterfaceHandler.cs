// Stand-in for the phone platform's bridge (ads, in-app purchases, rating, quit). No platform is
// here: ad requests are logged and do nothing else, a rewarded video reports it was watched, and a
// purchase is answered unpaid ("false") unless a test's own call sets the next answer.
using UnityEngine;

public enum eEXTERNAL_REQ_TYPE
{
	Initialize,
	Show_Banner_Top_Ads,
	Show_Banner_Bottom_Ads,
	Hide_Banner_Ads,
	Show_FullScreen_Ads,
	Show_Video_Ads,
	InAppConsumable,
	InAppNonConsumable,
	GetInAppData,
	StopLoadingScreen,
	RateApplication,
	ApplicationQuit
}

public enum eEXTERNAL_BackGround_FullAds { Activate, Deactivate }

public enum eEXTERNAL_Build_Type { Free, Premium, Custom }

public delegate void ExternalRequestCallback(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus);

public class ExternalInterfaceHandler
{
	static ExternalInterfaceHandler _instance;
	public static ExternalInterfaceHandler Instance
	{
		get { return _instance ?? (_instance = new ExternalInterfaceHandler()); }
	}

	public eEXTERNAL_BackGround_FullAds ExternalBackGroundAds { get; set; }
	public eEXTERNAL_Build_Type BuildType { get; set; }

	string mNextPurchaseStatus = "false";

	// Only a test calls this: the answer the next purchase request gets.
	public void SetNextPurchaseAnswer(bool paid)
	{
		mNextPurchaseStatus = paid ? "true" : "false";
	}

	public void SendRequest(eEXTERNAL_REQ_TYPE type, string id = "", ExternalRequestCallback callback = null)
	{
		Debug.Log("Platform: " + type + (string.IsNullOrEmpty(id) ? "" : " " + id));
		switch (type)
		{
		case eEXTERNAL_REQ_TYPE.Show_Video_Ads:
			if (callback != null) callback(type, id, "true");
			break;
		case eEXTERNAL_REQ_TYPE.InAppConsumable:
		case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
		case eEXTERNAL_REQ_TYPE.GetInAppData:
			string status = mNextPurchaseStatus;
			mNextPurchaseStatus = "false";
			if (callback != null) callback(type, id, status);
			break;
		case eEXTERNAL_REQ_TYPE.ApplicationQuit:
			Application.Quit();
			break;
		}
	}
}

/*
 * Shows one indicator object per page of the CPageView on the same GameObject. The current page's
 * indicator is tinted _ActiveColor and the rest _InActiveColor. Initialize takes over the page
 * view's paging callback by assignment, replacing any earlier one, and then selects page 1.
 */
using UnityEngine;

public class CPagingIndicator : MonoBehaviour 
{
	public GameObject _PageIndicatorPrefab;
	GameObject[] _IndicatorArray;
	CPageView _PageView;
	public Vector3 _BasePosition = new Vector3(0,0,0);
	public Vector3 _PositionDiff = new Vector3(1,0,0);
	
	public Color _ActiveColor = new Color(1,1,1,1);
	public Color _InActiveColor = new Color(1,1,1,0.5f);
	
	int miNumPage = 1;
	int miCurPage = 1;
	
	void Start () 
	{
		_PageView = GetComponent<CPageView>();
		if(_PageView != null)
		{
			Initialize();
		}		
	}
	
	void Initialize()
	{
		_PageView._PagingCallBack = new CPageView.PagingCallBack(OnPageSelected);
		
		miNumPage = _PageView._NumPages;
		
		_IndicatorArray = new GameObject[miNumPage];
		
		
		//setup initial position
		Vector3 tInitialPosition = _BasePosition;
		if(miNumPage > 1)
		{
			// Centers the row on _BasePosition: 3 pages shift back by 1 step, giving -1, 0 and +1,
			// while 4 pages shift by 1.5, giving -1.5 to +1.5.
			tInitialPosition -= (miNumPage/2.0f - 0.5f)*_PositionDiff; 
		}		
		//Instantiate the array
		for(int tIndex = 0; tIndex < miNumPage ; tIndex++)
		{
			_IndicatorArray[tIndex] = Instantiate(_PageIndicatorPrefab,_BasePosition,Quaternion.identity) as GameObject;
			_IndicatorArray[tIndex].transform.parent = transform;
			_IndicatorArray[tIndex].transform.localPosition = tInitialPosition;
			tInitialPosition += _PositionDiff;
		}
		OnPageSelected(1);
	}
	
	
	void OnPageSelected(int pPageNumber)
	{
		// Pages arrive 1-based, while miCurPage and GetCurrentPage are 0-based. An out-of-range
		// page leaves every indicator inactive.
		miCurPage = pPageNumber -1;
		//Set active state color
		for(int tIndex = 0; tIndex < _IndicatorArray.Length ; tIndex++)
		{
			_IndicatorArray[tIndex].GetComponent<Renderer>().material.color	= _InActiveColor;
		}
		
		if(miCurPage >= 0 && miCurPage < _IndicatorArray.Length)
		{
			_IndicatorArray[miCurPage].GetComponent<Renderer>().material.color = _ActiveColor;
		}
	}
	
	public int GetCurrentPage()
	{
		return miCurPage;
	}
	
	void Update () 
	{	
	}
}

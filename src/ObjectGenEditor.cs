/*
 * Picks the next catchable object for an environment and rolls its stats. StoreData picks an
 * object index, usually from the front of that environment's list and now and then from its last
 * five, and passes it to CurrentData. CurrentData draws each value from that object's ranges, sets
 * line tension from the minimum weight and spawns a copy of the object for the Fish script. A
 * counter shared with Reset sets how often the last five come up.
 */
using UnityEngine;

public class ObjectGenEditor : MonoBehaviour {
	
	
	public LevelGen[] _levelGen;
	public static ObjectGenEditor _instance;
	
	//variables for object Gen
	public int _objectMaxWeight;
	public float _objectMinWeight;
	public float _ObjectStrengthPower;
	public float _fishEscapedTime;
	public float _fishForceSpeed;
	public float _objectGenTimeDelay;
	public int _coinsValueRange;
	public Fish _fishScript;
	public float _reelFreeValue;
	public float _lineStrength;
	public float _fishLineStrengthValue;
	int mcounter;
	public float[]envBasedDis;
	public float _currentdis;
	
	// Use this for initialization
	void Start () {
		
		// The static handle is set in Start, so scripts that read _instance before this Start runs
		// do not see this object yet.
		_instance=this;
		
		
	}
	
	/// <summary>
	/// variables assigned to levels.
	/// </summary>
	/// <param name="pIlevel"></param>
	/// <param name="pIObjectNo"></param>
	public void CurrentData(int pIlevel,int pIObjectNo){
		
		_objectMaxWeight=Random.Range(_levelGen[pIlevel]._object[pIObjectNo]._objectMaxWeightRange[0],_levelGen[pIlevel]._object[pIObjectNo]._objectMaxWeightRange[1]);
		_objectMinWeight=Random.Range(_levelGen[pIlevel]._object[pIObjectNo]._objectMinWeightRange[0],_levelGen[pIlevel]._object[pIObjectNo]._objectMinWeightRange[1]);
		_ObjectStrengthPower=_levelGen[pIlevel]._object[pIObjectNo]._strengthPower;
		_fishEscapedTime=Random.Range(_levelGen[pIlevel]._object[pIObjectNo]._fishEscapedTimeRange[0],_levelGen[pIlevel]._object[pIObjectNo]._fishEscapedTimeRange[1]);
		_fishForceSpeed=Random.Range(_levelGen[pIlevel]._object[pIObjectNo]._fishForceSpeed[0],_levelGen[pIlevel]._object[pIObjectNo]._fishForceSpeed[1]);
		_objectGenTimeDelay=Random.Range(_levelGen[pIlevel]._object[pIObjectNo]._objectGenTimeDelayRange[0],_levelGen[pIlevel]._object[pIObjectNo]._objectGenTimeDelayRange[1]);
		// Only the upper end of the configured range is read, and the +1 makes it reachable: an
		// upper end of 5 gives a whole number from 1 to 5.
		_coinsValueRange=Random.Range(1,_levelGen[pIlevel]._object[pIObjectNo]._coinsValueRange[1]+1);
		// For example, a minimum weight of 12.5 gives 1.25.
		_reelFreeValue=_objectMinWeight/10;
		
		
		// Tiers by minimum weight set both tension values: 12 falls in [10,14) and gets 0.0025 and
		// 0.0005, while 35 or more takes the last branch.
		if(_objectMinWeight<3.0f)
        {
			_lineStrength=0.0015f;
	        _fishLineStrengthValue=0.0002f;
        }
		else if(_objectMinWeight>=3.0f && _objectMinWeight<10.0f)
		{  
			_lineStrength=0.0020f;
	        _fishLineStrengthValue=0.0003f;
		}
		else if(_objectMinWeight>=10.0f && _objectMinWeight<14.0f)
		{
			
			_lineStrength=0.0025f;
	        _fishLineStrengthValue=0.0005f;
		}
		else if(_objectMinWeight>=14.0f && _objectMinWeight<20.0f)
		{
			
			_lineStrength=0.0035f;
	        _fishLineStrengthValue=0.0008f;
		}
		else if(_objectMinWeight>=20.0f && _objectMinWeight<30.0f)
		{
			
			_lineStrength=0.005f;
	        _fishLineStrengthValue=0.0008f;
		}
		else if(_objectMinWeight>=30.0f && _objectMinWeight<35.0f)
		{
			
			_fishLineStrengthValue=0.0009f;
	        _lineStrength=0.006f;
		}
        else
		{
			
			_fishLineStrengthValue=0.0009f;
	        _lineStrength=0.0065f;
		}
		_fishScript._fishReferences=Instantiate(_levelGen[pIlevel]._object[pIObjectNo]._object);
	
	}

	
	/// <summary>
	/// storing new level values
	/// </summary>
	/// <param name="pICurrentEnv"></param>
	public void StoreData(int pICurrentEnv){
		
		_currentdis=envBasedDis[pICurrentEnv];
		mcounter++;
		int s;
		// x is 0 to 9, so the chance of a pick from the last five grows as mcounter climbs, and on
		// the tenth call since the last reset it is certain.
		int x= Random.Range(0,10);
	     if(mcounter>x){
			// This picks from the last five entries; a list shorter than five can yield a negative
			// index here.
			s=Random.Range(_levelGen[pICurrentEnv]._object.Length-5,_levelGen[pICurrentEnv]._object.Length);
			 mcounter=0;
		}
		else
		{
			
			s=Random.Range(0,_levelGen[pICurrentEnv]._object.Length-5);
		}
		
		
		CurrentData(pICurrentEnv,s);
	}
	
	   /// <summary>
	   /// resetValue
	   /// </summary>
	   public void Reset(){
		mcounter=0;
		
	}
	
	   	
}

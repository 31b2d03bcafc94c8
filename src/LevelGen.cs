/*
 * Serializable level description: environment kind, object entries and map object size.
 */
using System;

[Serializable]
public class LevelGen
{
	public enum eEnivType
	{
		ePond,
		eLake,
		eSea,
		eBeach,
		eRiver,
		eDeepSea
	}
	public eEnivType _enivType;
	public ObjectData[] _object;
	public int _mapObjectSize;
}

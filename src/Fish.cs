/*
 * Level pairs a map name with fish prefabs; Fish keeps one Level per entry and passes creation
 * requests by index to ObjectGenEditor's shared instance.
 */
using UnityEngine;

[System.Serializable]
public class Level
{
    public string _mapName;
    public GameObject[] FishObject;
}
public class Fish : MonoBehaviour
{
    public GameObject _fishReferences;
    public Level[] _level;
    public int g;
    public enum eFishtype { mFish1, mFish2, mFish3, mFish4, mFish5, mFish6 }

    private void start()
    {

    }

    public void FishCreation(int i)
    {
        ObjectGenEditor._instance.StoreData(i);
    }
}

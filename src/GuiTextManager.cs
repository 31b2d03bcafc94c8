/*
 * Each frame rewrites GUIText entries from GameManager or ScoreManager according to the chosen
 * screen; None leaves the text untouched. GamePlay and ToolBox use one entry, GameOver uses three.
 */
using UnityEngine;

public class GuiTextManager : MonoBehaviour {
    public enum _ScreenType
    {
        None,
        GamePlay,
        GameOver,
        ToolBox
    }
    public GUIText[] _DisplayText;
    public _ScreenType _CurrentScreen;
    private GameManager mGameManagervar;
    // Use this for initialization
	void Start () {
        mGameManagervar = GameManager.instance;
	}
	
	// Update is called once per frame
	void Update () {
        TextAssignMent();
	}

    private void TextAssignMent()
    {
        switch(_CurrentScreen)
        {
            case _ScreenType.GamePlay:

                // A line distance of exactly zero is shown as blank text instead of 0.
                if (mGameManagervar._LineDistence == 0.0f)
                {
                    _DisplayText[0].text =  string.Empty;
                }
                else
                {
                    _DisplayText[0].text = mGameManagervar._LineDistence.ToString();
                }
                break;
			case _ScreenType.GameOver:
			{
				_DisplayText[0].text = (GameManager.instance._StoreFishName);
				// F2 gives two decimals, so a weight of 4.5 shows as "4.50  lbs".
				_DisplayText[1].text = GameManager.instance._StoreFishWeight.ToString("F2") + "  lbs";
				_DisplayText[2].text = GameManager.instance._StoredMAxFishWeight.ToString("F2") + "  lbs";
			}
			break;
			case _ScreenType.ToolBox:
			{
				_DisplayText[0].text = (ScoreManager.Instance.GetCoins()+(string.Empty));
			}
			break;
        }
    }

}

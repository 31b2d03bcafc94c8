/*
 * Runs the coin store screen. A Shop1 to Shop5 press sends a consumable purchase request with id
 * "1" to "5" through ExternalInterfaceHandler. InAppPurchase is the result callback: it credits
 * coins through ScoreManager and refreshes the coin label from the TotalCoins preference. Awake
 * fills the price strings before Start writes them to _MoneyValuse, which relies on Unity calling
 * Awake first. Leaving the screen goes to EnviromentSelectionScreen_Mac or ToolBoxScreen,
 * depending on GameManager._isCoinstoreFromMapScreen, and that flag is cleared on each exit.
 */
using UnityEngine;

public class ShopScreenGUIItemManager : GUIItemsManager
{
    /// <summary>
    /// Assigned in Start, so it stays null until this screen's Start has run.
    /// </summary>
    public static ShopScreenGUIItemManager Instance;
    public GUIText[] _MoneyValuse;
    /// <summary>
    /// Price labels for the store items; only indices 0 to 4 are displayed.
    /// </summary>
    private string[] keys;
    public Transform _text;
    public GUIText _coins;
    public bool _eniv;
    public GUIText[] _ValueTexts;
    /// <summary>
    /// Number of _ValueTexts entries GetInAppData overwrites; it must not exceed that array's
    /// length.
    /// </summary>
    public int _ValueTextsCount = 5;
    void Awake()
    {
        // The first five entries are replaced below; the sixth keeps "6" and is never shown.
        keys = new string[] { "1", "2", "3", "4", "5", "6" };
        keys[0] = "$0.99";
        keys[1] = "$1.99";
        keys[2] = "$2.99";
        keys[3] = "$3.99";
        keys[4] = "$9.99";
    }
    /// <summary>
    /// Use this for initialization to call Intial Values
    /// </summary>
    void Start()
    {

        Instance = this;
        Init();
        SetMoneyValue();
        // GetInt returns 0 for a key never saved, so a new player sees 0 coins.
        _coins.text = PlayerPrefs.GetInt("TotalCoins").ToString();
        // RemoveAdd is written as 1 by InAppPurchase after any successful consumable purchase, so
        // _text stays hidden on later visits.
        if (PlayerPrefs.GetInt("RemoveAdd") == 1)
        {
            _text.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Gets the in app data.
    /// </summary>
    /// <param name="reqType">Req type.</param>
    /// <param name="requestedId">Requested identifier.</param>
    /// <param name="receivedStatus">Received status.</param>
    void GetInAppData(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
    {
        Debug.Log("GetInAppData()....Data Received_" + receivedStatus);
        // The loading screen is stopped before the request type is checked, so it closes even for
        // unexpected types.
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.StopLoadingScreen, string.Empty);
        switch (reqType)
        {
            case eEXTERNAL_REQ_TYPE.GetInAppData:
                // Only the exact string "true" counts as success; any other value, including null,
                // takes the branch that leaves the store through OnBackButton.
                if (receivedStatus == "true")
                {
                    EventManager.instances.SetScreensEnabled();
                    EventManager.instances.ClearScreenManager();
                    // Writes the same "$10" label into the first _ValueTextsCount entries.
                    for (int i = 0; i < _ValueTextsCount; i++)
                    {
                        _ValueTexts[i].text = "$10";
                    }
                }
                else
                {
                    EventManager.instances.SetScreensEnabled();
                    EventManager.instances.ClearScreenManager();
                    //Back
                    OnBackButton();
                }

                break;
            default:
                Debug.Log("GetInAppData()....Invalid received Data");
                break;
        }

    }

    private void SetMoneyValue()
    {
        // Indices 0 to 4 are fixed, so _MoneyValuse needs at least five entries.
        _MoneyValuse[0].text = keys[0];
        _MoneyValuse[1].text = keys[1];
        _MoneyValuse[2].text = keys[2];
        _MoneyValuse[3].text = keys[3];
        _MoneyValuse[4].text = keys[4];
    }
    /// <summary>
    /// Placeholder for starting the loading screen.
    /// </summary>
    void StartLoadingScreen()
    {
    }
    /// <summary>
    /// On Selected Event On when  user clicked on Button.
    /// </summary>
    /// <param name="item">Item.</param>
    public override void OnSelectedEvent(GUIItem item)
    {
        // Presses are ignored unless the manager state is Settled and a screen manager is set.
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
        {
            // The click sound plays for every accepted press, including both back buttons.
            SoundControll._instances.PlaySfx(eSound_Name.Button_Click_Sf);
            if (item.name == "Shop1")
            {
                StartLoadingScreen();
                // InAppPurchase is the callback; the id string sent here comes back as requestedId
                // and selects the coin amount there.
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "1", InAppPurchase);
            }
            else if (item.name == "Shop2")
            {
                StartLoadingScreen();
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "2", InAppPurchase);
            }
            else if (item.name == "Shop3")
            {
                StartLoadingScreen();
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "3", InAppPurchase);
            }
            else if (item.name == "Shop4")
            {
                StartLoadingScreen();
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "4", InAppPurchase);
            }
            else if (item.name == "Shop5")
            {
                StartLoadingScreen();
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "5", InAppPurchase);
            }
            else if (item.name == "BackButton")
            {
                // BackButton takes the same exit path as the device back key.
                BackButtonConditions();
            }
            else if (item.name == "BackButton1")
            {
                // BackButton1 loads the tool box directly and leaves _isCoinstoreFromMapScreen
                // unchanged.
                _screenManager.LoadScreen("ToolBoxScreen");
            }
        }
    }
    /// <summary>
    /// Adds the purchased coins.
    /// </summary>
    void PurchaseAddCoins(int pAddedCoins)
    {
        // The label is reread from the TotalCoins preference rather than computed from
        // pAddedCoins, so it shows whatever ScoreManager stored.
        ScoreManager.Instance.AddCoins(pAddedCoins);
        _coins.text = PlayerPrefs.GetInt("TotalCoins").ToString();
    }
    /// <summary>
    /// In the app purchase to buy coins 
    /// </summary>
    /// <param name="reqType">Request Type</param>
    /// <param name="requestedId">Requested identifier.</param>
    /// <param name="receivedStatus">Received status.</param>
    void InAppPurchase(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
    {
        Debug.Log("InAppPurchase().....Data Received..." + receivedStatus);
        switch (reqType)
        {
            case eEXTERNAL_REQ_TYPE.InAppConsumable:
                if (receivedStatus == "true")
                {
                    // RemoveAdd is set before the id is checked, so even an unrecognised id sets
                    // it while adding no coins.
                    PlayerPrefs.SetInt("RemoveAdd", 1);
                    _text.gameObject.SetActive(false);
                    // Id to coins: "1" gives 100, "2" 300, "3" 500, "4" 1000 and "5" 5000; for
                    // example, buying "3" with 20 coins saved gives 520.
                    switch (requestedId)
                    {
                        case "1":
                            PurchaseAddCoins(100);
                            break;
                        case "2":
                            PurchaseAddCoins(300);
                            break;
                        case "3":
                            PurchaseAddCoins(500);
                            break;
                        case "4":
                            PurchaseAddCoins(1000);
                            break;
                        case "5":
                            PurchaseAddCoins(5000);
                            break;

                    }
                }
                else
                {
                }
                break;
            // Non-consumable results only write log lines; no state changes here.
            case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
                if (receivedStatus == "true")
                {
                    switch (requestedId)
                    {
                        case "1":
                            Debug.Log("InAppNonConsumable: Request 1 completed");
                            break;
                        case "2":
                            Debug.Log("InAppNonConsumable: Request 1 completed");
                            break;
                        case "3":
                            break;
                    }
                }
                else
                {
                }
                break;
            default:
                Debug.Log("InAppPurchase()....Invalid received Data");
                break;
        }
    }
    /// <summary>
    /// On Back Button Handling Function
    /// </summary>
    public override void OnBackButton()
    {
        BackButtonConditions();
    }
    void BackButtonActionsForMac()
    {
        // The flag is reset after either branch, so the next exit goes to the tool box unless the
        // flag is set again.
        if (GameManager.instance._isCoinstoreFromMapScreen)
        {
            print("in true");
            _screenManager.LoadScreen("EnviromentSelectionScreen_Mac");
        }
        else
        {
            _screenManager.LoadScreen("ToolBoxScreen");
        }
        GameManager.instance._isCoinstoreFromMapScreen = false;
    }
    /// <summary>
    /// The BackButton item and the device back key both route here.
    /// </summary>
    void BackButtonConditions()
    {
        BackButtonActionsForMac();
        Debug.Log("ShopGuiScreen");
    }
}

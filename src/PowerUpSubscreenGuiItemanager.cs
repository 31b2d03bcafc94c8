using UnityEngine;

public class PowerUpSubscreenGuiItemanager : GUIItemsManager
{
    // Use this for initialization
    void Start()
    {
        Init();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public override void OnEntryAnimationCompleted()
    {
        // Set the callback before switching to Exiting so finishing the exit destroys this object.
        onExitCompleteCallBack = managerExitCallBack;
        State = eGUI_ITEMS_MANAGER_STATE.Exiting;
    }

    void managerExitCallBack()
    {
        Destroy(gameObject);
    }
}

/*
 * Switches DataManager's drift flag, shows the object that matches the current mode, and calls
 * SetGameMode after every refresh, including the one on enable.
 */
using UnityEngine;

public class GameModeToggle : MonoBehaviour
{

    public GameObject driftObj;
    public GameObject arcadeObj;
    private void OnEnable()
    {
        SetButton();
    }

    public void Toggle() {
        DataManager.Instance.DriftMode = !DataManager.Instance.DriftMode;
        SetButton();
    }

    public void SetButton() {

        if (DataManager.Instance.DriftMode)
        {
            driftObj.SetActive(true);
            arcadeObj.SetActive(false);

        }
        else
        {
            driftObj.SetActive(false);
            arcadeObj.SetActive(true);

        }
        // Runs on every refresh, so enabling this object also reapplies the current mode.
        DataManager.Instance.SetGameMode();
    }

   
}

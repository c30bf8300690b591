/*
 * Switches between the normal and police player. It keeps a copy of the cloth config, flips its
 * police flag on a toggle, shows the matching highlight, applies the config to
 * PlayerSelectionController and stores it in DataManager. OnClothingDone reloads the copy after
 * the clothing screen has written its own changes back.
 */
using System.Collections.Generic;
using UnityEngine;

public class TogglePoliceAndPlayerView : MonoBehaviour
{

    public List<GameObject> selectedItem;
    /// <summary>
    /// Local copy that is refreshed from DataManager in OnEnable and OnClothingDone.
    /// </summary>
    public PlayerClothConfig config;

    private void OnEnable()
    {
        config = DataManager.Instance.PlayerClothConf;
        SetMode(config.IsPolicePlayer);
       

    }
    private void OnDisable()
    {

    }

    public void OnClothingDone()
    {
        config = DataManager.Instance.PlayerClothConf;
    }
    public void OnClothChange()
    {

        DataManager.Instance.PlayerClothConf = config;
    }
    public void OnTogglePlayer(int playerIndex)
    {

        // Index 0 selects the normal player and any other value selects the police player.
        bool policePlayer = playerIndex == 0 ? false : true;


        config.IsPolicePlayer = policePlayer;
        SetMode(policePlayer);
        PlayerSelectionController.Instance.SetPlayerClothConfig(config);
        DataManager.Instance.PlayerClothConf = config;
    }

    private void DisableAllSelectedItem()
    {
        foreach (GameObject t in selectedItem)
        {
            t.SetActive(false);
        }
    }


    void SetMode(bool policePlayer)
    {


        // Highlight 0 marks the normal player and highlight 1 the police player, so the list needs
        // at least two entries.
        int selectedd = policePlayer == false ? 0 : 1;
        DisableAllSelectedItem();
        selectedItem[selectedd].SetActive(true);

    }
}

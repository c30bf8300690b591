/*
 * Shows a car's wanted state and health (0 to 6) on a panel that faces the camera, and reacts to
 * police events. While enabled it listens for onPoliceInfo: the local police car shows the arrest
 * notice, and the car whose owner ID matches becomes wanted unless it is a police car. Health
 * changes go out through the car observer's RPC and come back through SetHealth. Reaching zero
 * shows the busted text and, for the local player, pauses the game until the message action leaves
 * the room.
 */
using UnityEngine;
using UnityEngine.UI;

public class PhotonNetworkPlayerInfo : MonoBehaviour {

    //Instantiate in very begining 
    //Info about a PLAYER
    public PhotonCarObserver carObservar;
    public RectTransform playerInfo;
    public Image playerHealthProgrees;
    public bool isWanted;
    public Text wantedText;
    public int playerHealth=6;

    // Use this for initialization
    void Start () {
        if (wantedText != null)
        { 
            wantedText.text = CommonUIManager.GetLocalizationString("WANTED", "مطلوب للحكومة");
        }
    }

    private void OnEnable()
    {
        PhotonNetworkManager.onPoliceInfo += PhotonNetworkManager_onPoliceInfo;
    }

    private void OnDisable()
    {
        PhotonNetworkManager.onPoliceInfo -= PhotonNetworkManager_onPoliceInfo;
    }

    private void PhotonNetworkManager_onPoliceInfo(string playerName, int playerID)
    {
        //For police car show the police alert on top
        if(carObservar.photonView.isMine && carObservar.isPoliceCar)
        {
            MultiplayerGameManager.Instance.arrestInfo.ShowArrestInfo(playerName);
        }
        //If thief
        if (carObservar.photonView.owner.ID == playerID && !carObservar.isPoliceCar)
        {
            playerInfo.gameObject.SetActive(true);
            isWanted = true;
        }
    }

    public void InitSetting(bool isWanted, int health)
    {
        // A payload that is not marked wanted leaves health and the panel unchanged.
        if (isWanted)
        {
            this.isWanted = isWanted;
            playerInfo.gameObject.SetActive(true);
            SetHealth(health);
        }
    }

    public void DecreaseStar()
    {
        // Sends one less than the current health to every client; for example, 6 becomes 5.
        carObservar.SendPlayerHealth(playerHealth-1);        
    }

    public void SetHealth(int health)
    {
        playerHealth = health;
        SetHealth();

        if (health == 0)
        {
            wantedText.text = CommonUIManager.GetLocalizationString("BUSTED", "قبض عليك");
            if (carObservar.photonView.isMine)
            {
                // Time stays frozen at scale 0 until OnPoliceBusted sets it back to 1.
                Time.timeScale = 0;
                CommonUIManager.Instance.messageView.ShowMessageWithAction(CommonUIManager.GetLocalizationString("Ops ! you r busted.", "طرحووك وطردوك"), OnPoliceBusted);                          
            }
        }

    }

    public void OnPoliceBusted()
    {        
        PhotonNetwork.LeaveRoom();
        Time.timeScale = 1;
        GamePlayView.bannerAd.Hide();
        CommonUIManager.Instance.fadeView.ShowView(Enums.Scene.UI, CommonUIManager.Instance.topBarView.ShowView);
    }

    public void SetHealth()
    {
        // Lerp clamps its result, so health 3 fills half the bar and any value over 6 fills it
        // completely.
        playerHealthProgrees.fillAmount = Mathf.Lerp(0.0F, 1.0F, playerHealth / 6f);
    }


    // Update is called once per frame
    void Update () {
        InfoLookAt();
    }

    void InfoLookAt()
    {
        if(playerInfo.gameObject.activeSelf)
            playerInfo.transform.LookAt(RCC_Camera.Instance.cam.transform.position);
    }
}

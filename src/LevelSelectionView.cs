/*
 * Lists the levels as cards and handles unlocking them with gold and cash. On enable, each card is
 * filled from DataManager. A click on a locked level checks gold, then cash, showing an
 * out-of-funds popup that offers the shop. Only when both checks pass is a confirmation popup
 * shown, and accepting it deducts the costs, marks the level open, saves it and refreshes the
 * cards.
 */
using UnityEngine;

public class LevelSelectionView : MonoBehaviour {

    /// <summary>
    /// Set in Awake. Cards call through this static reference, so it points to the last instance
    /// that woke.
    /// </summary>
    public static LevelSelectionView Instance;
    public LevelSelectionItem[] levelItems;
    public Sprite[] levelSprites;
	// Use this for initialization
	void Awake () {
        Instance = this;
	}
	
	void OnEnable () {
        UpdateView();
    }

    public Sprite GetLevelSprite(int levelNo)
    {
        // The sprites repeat when there are more levels than sprites; for example, level 7 with 5
        // sprites uses sprite 2.
        return levelSprites[levelNo % levelSprites.Length];
    }

	public void OnLevelOpen(LevelInfo info)
    {
        Debug.Log("OnLevelOpen " + info.levelNo);

        if (CanOpen(info))
        {
            ConfirmForLevelOpen(info);
        }
    }

    public void OnLevelSelect(LevelInfo info)
    {
        Debug.Log("OnLevelSelect " + info.levelNo);
    }

    void UpdateView()
    {
        for (int i = 0; i < levelItems.Length; i++)
        {
            // Card i shows level i, so the number of cards decides how many levels are listed.
            levelItems[i].SetView(DataManager.Instance.GetLevelInfo(i));
        }
    }

    bool CanOpen(LevelInfo info)
    {

        // Because && short-circuits, a gold shortfall shows only the gold popup, and cash is not
        // checked.
        if (IsEnoughGold(info) 
            && IsEnougtCash(info))
        {
            return true;
        }
        else {
          
            return false;
        }
        
    }

    /// <summary>
    /// Besides returning the result, this shows the out-of-gold popup whenever gold is short.
    /// </summary>
    bool IsEnoughGold(LevelInfo info)
    {
        if (DataManager.Instance.Gold < info.requiredGold)
        {
            PopUpDetail popUpDetail = new PopUpDetail();
            popUpDetail.title = "OUT OF GOLD";
            popUpDetail.discription = info.requiredGold + " gold required.\n" + "Go to shop?";
            popUpDetail.positiveButtonText = "YES";
            popUpDetail.positiveAction = () =>
            {
                CommonUIManager.Instance.OpenShopView();
                CommonUIManager.Instance.popUpView.HidePopUp();
            };
            popUpDetail.negativeButtonText = "NO";
            popUpDetail.negativeAction = () =>
            {
                CommonUIManager.Instance.popUpView.HidePopUp();
            };

            CommonUIManager.Instance.popUpView.ShowPopUp(popUpDetail);

            return false;
        }
        else {
            return true;
        }
       
    }

    bool IsEnougtCash(LevelInfo info)
    {
        if (DataManager.Instance.Cash < info.requiredCash)
        {
            PopUpDetail popUpDetail = new PopUpDetail();
            popUpDetail.title = "OUT OF CASH";
            popUpDetail.discription = info.requiredCash + " cash required.\n" + "Go to shop?";
            
            popUpDetail.positiveButtonText = "YES";
            popUpDetail.positiveAction = () =>
            {
                CommonUIManager.Instance.OpenShopView();
                CommonUIManager.Instance.popUpView.HidePopUp();
            };
            popUpDetail.negativeButtonText = "NO";
            popUpDetail.negativeAction = () =>
            {
                CommonUIManager.Instance.popUpView.HidePopUp();
            };

            CommonUIManager.Instance.popUpView.ShowPopUp(popUpDetail);
            return false;
        }
        else
        {
            return true;
        }

    }

    void ConfirmForLevelOpen(LevelInfo info)
    {
        PopUpDetail popUpDetail = new PopUpDetail();
        popUpDetail.title = "CONFIRMATION";
        popUpDetail.discription = "It will need " + info.requiredGold + " gold and " + info.requiredCash +" cash."+"\nAre you sure?";
        popUpDetail.positiveButtonText = "YES";
        popUpDetail.positiveAction = () =>
        {
            // Nothing is spent until the player accepts; the popup's NO action only hides it.
            info.isOpen = true;
            DataManager.Instance.Gold -= info.requiredGold;
            DataManager.Instance.Cash -= info.requiredCash;


            CommonUIManager.Instance.topBarView.UpdateView();
            // Saves the level only after its open flag is set, then rebuilds every card from
            // DataManager.
            DataManager.Instance.SetLevelInfo(info);
            UpdateView();
            CommonUIManager.Instance.popUpView.HidePopUp();
            

        };
        popUpDetail.negativeButtonText = "NO";
        popUpDetail.negativeAction = () =>
        {
            CommonUIManager.Instance.popUpView.HidePopUp();
        };

        CommonUIManager.Instance.popUpView.ShowPopUp(popUpDetail);
    }

   public void OnBack()
    {

        // Fades back to the home view with this view as the one being hidden.
        CommonUIManager.Instance.fadeView.ShowView(UIManager.Instance.homeView.gameObject,gameObject, null);


    }
}

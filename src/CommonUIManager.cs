/*
 * Keeps the first-created instance as a global handle to the shared UI views across scene loads,
 * and caps the frame rate at 60. It routes Play to an offline scene fade or the online connect
 * options, loads the shop on demand, and picks English or Arabic text.
 */
using UnityEngine;
using DG.Tweening;
public class CommonUIManager : MonoBehaviour
{
	public static CommonUIManager Instance;

	public TopBarView topBarView;

	public FadeView fadeView;

	public PopUpView popUpView;

	public ProcessView processView;

	public GameModeView gameModeView;

	public EnterNameView enterNameView;
	public ConnectOptionView connectOptionView;

	public LoaderView loaderView;

	public RoomListAndJoiningview roomJoiningView;
	public MessageView messageView;

	[Space]
	public RectTransform parentShop;

	public bool isOnlineMode;

	void Awake()
	{
		// Only the first instance sets up and registers itself; a later copy leaves Instance
		// pointing at the first one.
		if (Instance == null)
		{
			GameSetUp();
			Instance = this;
			DontDestroyOnLoad(gameObject);
		}
	}

	void GameSetUp()
	{
		Application.targetFrameRate = 60;
	}

	public void OpenShopView()
	{
		// The shop loads only while parentShop is empty, so repeated taps don't stack panels.
		if (parentShop.childCount == 0)
		{
			fadeView.ShowView(new GameObject[0], new GameObject[0], LoadShopView);
		}
	}
	public void PlayGame()
	{
		if (isOnlineMode == false)
		{

			Instance.fadeView.ShowView(Enums.Scene.GamePlay, Instance.topBarView.HideView);
		}
		else
		{
			Instance.connectOptionView.gameObject.SetActive(true);
		}
	}
	public void LoadShopView()
	{
		GameObject shopView = Instantiate(Resources.Load<GameObject>("UI/Panel - ShopView"));
		shopView.transform.SetParent(parentShop, false);
	}
	public static string GetLocalizationString(string englishWord, string arabicWord)
	{
		// Any language other than English gets the Arabic text, passed through ArabicFixer.Fix.
		if (I2.Loc.LocalizationManager.CurrentLanguage == "English")
		{
			return englishWord;
		}
		else
		{
			return ArabicSupport.ArabicFixer.Fix(arabicWord);
		}
	}
}

/*
 * Button handlers for the home screen. Four of them open fixed web pages in the browser, Play
 * shows the game mode view, and Shop asks CommonUIManager to open the shop.
 */
using UnityEngine;

public class HomeView : MonoBehaviour {

    public void OnFB()
    {
        Application.OpenURL("https://www.facebook.com/ExampleStudio/");
    }

    public void OnTwitter()
    {
        Application.OpenURL("https://twitter.com/examplestudio");
    }
    public void OnInstagram()
    {
        Application.OpenURL("https://www.instagram.com/examplestudio/");
    }

    public void OnPlay()
    {
        // Only activates the game mode view; this screen stays active.
        CommonUIManager.Instance.gameModeView.gameObject.SetActive(true);
    }
    public void OnShop()
    {
        CommonUIManager.Instance.OpenShopView();
    }

    public void OnYouTube()
    {
        Application.OpenURL("https://www.youtube.com/ExampleStudio");
    }

    public void SignIN()
    {
     
    }

    public void Registration()
    {

    }
}

/*
 * Shows incoming chat messages in a scrolling text and keeps an unread count while the chat window
 * is closed. It listens to PhotonNetworkManager.onChatMessage only while enabled. Opening the
 * window marks every stored message as read, and sending broadcasts the text and also raises the
 * local event so the sender sees it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;
public class ChatView : MonoBehaviour {

	public Text chatCounterText;
	public GameObject chatHistoryWindow;
	public InputField chatInputField;
	public Text chatText;
	public Text dummyInputText;

    public ChatCounterAnimation chatCounterAnimation;
    public ChatContentAnimation chatContentAnimation;

    public bool isIn;

    public List<ChatMessage> chatMessages = new List<ChatMessage>();


	void OnEnable () {

		SetChatCounter ();
		PhotonNetworkManager.onChatMessage += PhotonNetworkManager_onChatMessage;
	}

	void PhotonNetworkManager_onChatMessage (string sender, string message,bool isSendByMe)
	{


       // Message text is passed through ArabicFixer before display and storage; the sender name is
       // not.
       message = ArabicFixer.Fix(message);

        string formattedMessage = "<color=yellow>" + sender + " : </color>";
        if (isSendByMe)
        {
            // For the player's own messages, the yellow sender prefix is replaced entirely by a
            // blue "Me : ".
            formattedMessage = "<color=blue>"+ "Me : " +"</color>";
        }
		formattedMessage += message;
		formattedMessage += "\n\n";

        chatText.text += formattedMessage;

        // Messages that arrive while the window is open are stored as already read, so only
        // closed-window messages raise the counter.
        if (isIn == true)
        {
            chatMessages.Add(new ChatMessage { sender = sender, message = message, isRead = true });
        }
        else {
            chatMessages.Add(new ChatMessage { sender = sender, message = message, isRead = false });
            SetChatCounter();
        }

        // The counter animation plays for every message, read or not.
        chatCounterAnimation.Animate();

      



		

	} 

	void OnDisable () {

        PhotonNetworkManager.onChatMessage -= PhotonNetworkManager_onChatMessage;	
	}

    public string GetChatMessageCountString() {

        int totalNotRead = 0;
        foreach (ChatMessage chatMessage in chatMessages) {
            if (chatMessage.isRead == false)
            {
                totalNotRead++;
            }
        }

        // Returns an empty string when nothing is unread, so the counter shows blank instead of
        // "0"; three unread messages give "3".
        return (totalNotRead == 0) ? string.Empty : string.Empty + totalNotRead;
    }

    private void SetChatCounter() {
        chatCounterText.text = GetChatMessageCountString();
    }

    private void SetAllMessageStateToRead() {

        foreach (ChatMessage chatMessage in chatMessages) {

            chatMessage.isRead = true;
        }

        SetChatCounter();
    }

	public void OnChatIcon () {
        

        // isIn tracks whether the content panel is shown, and each tap flips it.
        if (isIn == true)
        {
            chatContentAnimation.AnimateOutM();
            isIn = false;

        }
        else
        {
            isIn = true;
            chatContentAnimation.AnimateInM();
            SetAllMessageStateToRead();
        }

	}

    public void SendChat()
    {

        string message = chatInputField.text;

        // The field is cleared before the empty check, so an empty send still resets the input.
        chatInputField.text = string.Empty;

        if (message != string.Empty)
        {
            PhotonNetworkManager.Instance.SendChat(PhotonNetwork.playerName, message);
            // Raising the local event with isSendByMe = true makes the message appear here under
            // "Me".
            PhotonNetworkManager.RaiseOnChatMessage(PhotonNetwork.playerName, message, true);
        }
        
    }

    public void OnValueChange(InputField inputField)
    {
     
            // Mirrors the raw input into a separate text element through ArabicFixer for display.
            dummyInputText.text = ArabicFixer.Fix(inputField.text);
      
    }
}

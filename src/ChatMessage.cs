/*
 * Plain data holder for one chat message: sender, text and read flag.
 */
using System.Net.Sockets;
public class ChatMessage
{
    public string sender;
    public string message;
    /// <summary>
    /// Starts false, the C# default for bool fields.
    /// </summary>
    public bool isRead;

}

/// <summary>
/// User data passed with onUserDataUpdate; it carries nothing yet.
/// </summary>
public class FireBaseData
{
}

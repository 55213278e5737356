/// <summary>
/// Plain holder of a player's username, fbid and four timestamp fields, all kept as strings.
/// </summary>
public class CCNetPlayerInfo
{
	public string username;
	public string fbid;
	public string timeStampLastLogin;
	public string timeStampLastAPSave;
	public string timeStampLastSave;
	public string timeStampLastPPSave;
}

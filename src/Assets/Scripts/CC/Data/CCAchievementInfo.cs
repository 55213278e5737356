/// <summary>
/// Plain holder of five public strings describing one achievement, with no logic or validation.
/// </summary>
public class CCAchievementInfo
{
	public string name;
	public string username;
	public string gameName;
	public string achievedOn;
	public string description;
}

/// <summary>
/// Serializable holder whose public string fields carry one request's parameters; two fields start
/// with preset values.
/// </summary>
[System.Serializable]
public class JSPCallParams
{
	public string mobileNumber;
	public string transType;
	public string code;
	public string resend;
	public string deviceIdentifier;
	public string heartsCount;
	public string mode;
	public string password = "YOUR_PASSWORD";
	public string sID = "YOUR_SERVICE_ID";
}

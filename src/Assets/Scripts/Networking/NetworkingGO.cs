using UnityEngine;

public class NetworkingGO : Singleton<NetworkingGO>
{
	public bool autoStart;
	public zalsario.Networking networking = new zalsario.Networking ();

	void Awake ()
	{
		if (autoStart) {
			networking.OnAwake ();
		}
	}

	void Start ()
	{
		if (autoStart) {
			networking.OnStart ();
		}
	}

	public zalsario.Networking GetNetworkingInstance ()
	{
		return networking;
	}
}

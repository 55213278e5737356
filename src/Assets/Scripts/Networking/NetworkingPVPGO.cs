/*
 * Unity component holding a NetworkingPVP instance. When autoStart is set, Unity's Awake and Start
 * calls are forwarded to its OnAwake and OnStart, in that order.
 */
using UnityEngine;

public class NetworkingPVPGO : Singleton<NetworkingPVPGO>
{

	public bool autoStart;
	public zalsario.NetworkingPVP networkingPVP = new zalsario.NetworkingPVP ();
	
	void Awake ()
	{
		if (autoStart) {
			networkingPVP.OnAwake ();
		};
	}
	// Use this for initialization
	void Start ()
	{
		if (autoStart) {
			networkingPVP.OnStart ();
		}
	}
	
	void OnGUI ()
	{
		
	}
	
	public zalsario.NetworkingPVP GetNetworkingInstance ()
	{
		return networkingPVP;
	}

}

/*
 * Wraps an App42 push notification service so the game can store a device token, subscribe users
 * to channels and remove devices, with each request answering through a
 * NetworkingPushNotificationCallback. SetDeviceToken must run before storeDeviceToken,
 * subscribeToChannelWithDeviceToken or ReSubscribeDevice, because those three send the cached
 * token field.
 */
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.pushNotification;
using AssemblyCSharp;

public class NetworkingPushNotification
{
	private PushNotificationService pushNotificationService;
	/// <summary>
	/// Set only by SetDeviceToken and null until then.
	/// </summary>
	private string deviceToken;
	
	/// <summary>
	/// With the default adminKey, no admin key is set on the built service.
	/// </summary>
	public NetworkingPushNotification (ServiceAPI serviceAPI, string adminKey = "")
	{
		pushNotificationService = serviceAPI.BuildPushNotificationService ();
		if (adminKey != string.Empty) {
			pushNotificationService.SetAdminKey (adminKey);
		}
	}
	
	/// <summary>
	/// Builds the service from the static App42API setup instead of a passed ServiceAPI.
	/// </summary>
	public NetworkingPushNotification (string adminKey = "")
	{
		pushNotificationService = App42API.BuildPushNotificationService ();
		if (adminKey != string.Empty) {
			pushNotificationService.SetAdminKey (adminKey);
		}
	}
	
	public void SetSessionId (string newSessionId)
	{
		pushNotificationService.SetSessionId (newSessionId);
	}
	
	public void SetDeviceToken (string deviceToken)
	{
		this.deviceToken = deviceToken;
	}
	
	public void storeDeviceToken (string userName, NetworkingPushNotificationCallback callBack)
	{
		// The device type is fixed to DeviceType.iOS.
		pushNotificationService.StoreDeviceToken (userName, deviceToken, DeviceType.iOS, callBack);
	}
	
	public void subscribeToChannel (string channel, string userName, NetworkingPushNotificationCallback callBack)
	{
		pushNotificationService.SubscribeToChannel (channel, userName, callBack);
	}
	
	public void subscribeToChannelWithDeviceToken (string channel, string userName, NetworkingPushNotificationCallback callBack)
	{
		pushNotificationService.SubscribeToChannel (channel, userName, deviceToken, DeviceType.iOS, callBack);
	}
	
	public void resetScheduledNotifications ()
	{
		// Does not use the push service; it cancels local notifications through
		// AndroidNotificationManager.
		SA_Singleton<AndroidNotificationManager>.instance.CancelAllLocalNotifications();
	}
	
	public void ReSubscribeDevice (string userName, NetworkingPushNotificationCallback callBack)
	{
		pushNotificationService.ReSubscribeDevice (userName, deviceToken, callBack);
	}
	
	public void DeleteAllDevices (string userName, NetworkingPushNotificationCallback callBack)
	{
		pushNotificationService.DeleteAllDevices (userName, callBack);
	}
	
}

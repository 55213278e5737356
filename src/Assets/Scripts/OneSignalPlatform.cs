using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//Developers, you can edit this file but Do Not change the filename or class name.
public interface OneSignalPlatform
{
   void SetLogLevel(OneSignal.LOG_LEVEL logLevel, OneSignal.LOG_LEVEL visualLevel);
   void RegisterForPushNotifications();
   void SendTag(string tagName, string tagValue);
   void SendTags(IDictionary<string, string> tags);
   void GetTags();
   void DeleteTag(string key);
   void DeleteTags (IList<string> keys);
   /// <summary>
   /// An interface receives no Unity messages, so a component has to forward the pause state to
   /// this method.
   /// </summary>
   void OnApplicationPause(bool paused);
   void IdsAvailable();
   void FireNotificationReceivedEvent(string jsonString, OneSignal.NotificationReceived notificationReceived);
}

// Stand-in for Android Native's SA_Singleton and AndroidNotificationManager (no device here): local notifications scheduled are kept in a list.
using System.Collections.Generic;
using UnityEngine;

public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T _instance;
	public static T instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = Object.FindObjectOfType(typeof(T)) as T;
				if (_instance == null) _instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return _instance;
		}
	}
}

public class AndroidNotificationManager : SA_Singleton<AndroidNotificationManager>
{
	public class LocalNotification { public int id; public string title, message; public System.DateTime fireTime; }

	public readonly List<LocalNotification> scheduled = new List<LocalNotification>();
	int lastId;

	public int ScheduleLocalNotification(string title, string message, int seconds)
	{
		scheduled.Add(new LocalNotification { id = ++lastId, title = title, message = message, fireTime = System.DateTime.Now.AddSeconds(seconds) });
		return lastId;
	}

	public void CancelAllLocalNotifications() { scheduled.Clear(); }
}

using UnityEngine;

// one live instance per type: found in the scene, or created on its own GameObject on first use
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = (T)FindObjectOfType(typeof(T));
				if (instance == null) instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return instance;
		}
	}

	public static void Reset() { instance = null; }
}

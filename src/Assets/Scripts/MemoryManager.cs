using UnityEngine;

public class MemoryManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		SetMaxCacheSize ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// 1024 * 1024 * 1024 * 4 = 4,294,967,296 bytes. The first operand is cast, so the product is
	/// computed as long and does not overflow int.
	/// </summary>
	private static long maxAllocatableSize = (long) 1024 * 1024 * 1024 * 4;
	public static void SetMaxCacheSize () {
		
		//set the max cache size to 4 gigs, after which it will start deleting things.

		maxAllocatableSize = (long) 1024 * 1024 * 1024 * 4;
		Caching.maximumAvailableDiskSpace = maxAllocatableSize;
		Debug.Log ("setting max disk space for caching to " + maxAllocatableSize + " bytes");
	}
}

using UnityEngine;

namespace zalsario
{
	public class FeedItemScript : MonoBehaviour
	{
		public Camera foodCam;
	}
}

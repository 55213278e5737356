using UnityEngine;

namespace zalsario {
	public interface IFriendQuestProgress {
		string friendName { get; set; }
		string friendFbId { get; set; }
		/// <summary>
		/// Vector2 holds floats, which are exact for integers only up to 16,777,216.
		/// </summary>
		Vector2 friendProgress { get; set; } // x = value no mg, y = value with mg
	}
}

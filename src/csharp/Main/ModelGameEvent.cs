using System.Collections.Generic;

namespace zalsario
{
	/// <summary>
	/// Model game event.
	/// </summary>
	public class ModelGameEvent : IModelGameEvent
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="zalsario.ModelGameEvent"/> class.
		/// </summary>
		public ModelGameEvent()
		{
		}

		/// <summary>
		/// Gets or sets the event identifier.
		/// </summary>
		/// <value>The event identifier.</value>
		public string eventId{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the name of the event.
		/// </summary>
		/// <value>The name of the event.</value>
		public string eventName{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the type of the event.
		/// </summary>
		/// <value>The type of the event.</value>
		public string eventType{
			// GetActiveGameEvent matches this exactly and case-sensitively, and throws if it is
			// null.
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the event parameters.
		/// </summary>
		/// <value>The event parameters.</value>
		public Dictionary<string, object> eventParams{
			// Not initialised by the constructor, so it stays null until set.
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the time stamp start.
		/// </summary>
		/// <value>The time stamp start.</value>
		public string timeStampStart{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the time stamp end.
		/// </summary>
		/// <value>The time stamp end.</value>
		public string timeStampEnd{
			// Parsed with Convert.ToInt64 by GameEventManager.UpdateGameEvents. It must hold
			// integer text in the same unit as the timestamp passed there.
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the banner URL. This is the localized URL.
		/// </summary>
		/// <value>The banner URL.</value>
		public string bannerUrl{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the destination of the game event banner.
		/// </summary>
		/// <value>The destination.</value>
		public string destination{
			get;
			set;
		}
	}
}

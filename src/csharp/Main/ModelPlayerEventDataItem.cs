using System.Collections.Generic;

namespace zalsario
{
	/// <summary>
	/// Model player data item.
	/// </summary>
	public class ModelPlayerEventDataItem : IModelPlayerEventDataItem
	{

		/// <summary>
		/// Initializes a new instance of the <see cref="zalsario.ModelPlayerEventDataItem"/> class.
		/// </summary>
		public ModelPlayerEventDataItem()
		{
		}

		/// <summary>
		/// Gets or sets the event identifier.
		/// </summary>
		/// <value>The event identifier.</value>
		public string eventId{
			// GameEventManager parses this with Convert.ToInt32, so it must hold integer text. A
			// null value reads as 0.
			get;
			set;
		}


		/// <summary>
		/// Gets or sets the event parameters.
		/// </summary>
		/// <value>The event parameters.</value>
		public Dictionary<string, object> eventParams{
			get;
			set;
		}
	}
}

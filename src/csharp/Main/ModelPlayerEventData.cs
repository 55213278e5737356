namespace zalsario
{
	public class ModelPlayerEventData : IModelPlayerEventData
	{
		public ModelPlayerEventData()
		{
			playerName = string.Empty;
			// Starts as an empty array so callers can read Length and copy it without a null
			// check.
			dataItems = new ModelPlayerEventDataItem[0];
		}

		/// <summary>
		/// Gets or sets the name of the player.
		/// </summary>
		/// <value>The name of the player.</value>
		public string playerName{
			get;
			set;
		}

		/// <summary>
		/// Gets the data items.
		/// </summary>
		/// <value>The data items.</value>
		public ModelPlayerEventDataItem[] dataItems{
			get;
			set;
		}
	}
}

using strange.extensions.context.impl;

namespace zalsario
{
	public class QuestBootstrap : ContextView
	{
		public QuestBootstrap()
		{
		}

		void Start()
		{
			// Building the context in Start lets Unity finish setting up the component first.
			context = new QuestContext(this);
		}
	}
}

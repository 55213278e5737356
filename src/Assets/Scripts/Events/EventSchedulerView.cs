using strange.extensions.mediation.impl;

namespace zalsario {
	public class EventSchedulerView : View {
	}
}

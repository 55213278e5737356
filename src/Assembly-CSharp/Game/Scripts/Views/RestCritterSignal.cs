using strange.extensions.signal.impl;

namespace zalsario
{
	public class RestCritterSignal : Signal<string> {}
}

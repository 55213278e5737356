// Stand-in for the rest of StrangeIoC's namespaces the scripts import (StrangeIoC isn't here), and the types its api files name.
using strange.extensions.dispatcher.api;

namespace strange.extensions.dispatcher.eventdispatcher.api { public interface IEventDispatcher : IDispatcher {} }
namespace strange.extensions.pool.impl { public class Pool<T> {} }
namespace strange.extensions.dispatcher.eventdispatcher.impl {}
namespace strange.extensions.pool.api {}
namespace strange.extensions.sequencer.api {}
namespace strange.extensions.sequencer.impl {}
namespace strange.extensions.implicitBind.impl {}
namespace strange.extensions.reflector.api {}
namespace strange.extensions.reflector.impl {}
namespace strange.extensions.signal.api {}
namespace strange.framework.impl {}

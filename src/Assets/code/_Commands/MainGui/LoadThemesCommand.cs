using strange.extensions.command.impl;

namespace zalsario {
	public class LoadThemesCommand : Command {
		[Inject]
		public OnThemesLoadedSignal onThemesLoadedSignal { get; set;}

		public override void Execute () {
			onThemesLoadedSignal.Dispatch();
		}
	}
}

using System;
using strange.extensions.command.impl;
using UnityEngine;

namespace zalsario {
	public class GarbageCollectionCommand : Command {
		[Inject]
		public FinishedGarbageCollectionSignal finishedGarbageCollection { get; set;}

		public override void Execute () {
			Resources.UnloadUnusedAssets();
			GC.Collect();
			finishedGarbageCollection.Dispatch();
		}
	}
}

/*
 * Contract for Unibill setup: an init call, an initialized flag, and ready-callback subscription.
 */
using Unibill;
using System;

namespace zalsario
{
	public interface IUnibillConfig
	{
		bool isInitialized {
			get;set;
		}
		void InitUnibill();
		void SubscribeUnibillerReady(Action<UnibillState> unibillerReady);
		void UnSubscribeUnibillerReady(Action<UnibillState> unibillerReady);
	}
}

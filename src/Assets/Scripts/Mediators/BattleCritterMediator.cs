/*
 * Runs the battle loop for a critter battle scene. When the start-update signal fires, a coroutine
 * steps the battle manager once per frame until the battle finishes, moving to fast updates once
 * fast-forwarding is set, and then dispatches the battle rewards through the end-battle signal. It
 * also turns the manager's GFX event strings into evade animations on this object's Animator. In
 * standalone battles, keys 1 and 2 set a critter's HP to zero. OnRegister wires the listeners and
 * OnRemove unhooks them and stops the coroutine.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using System.Collections;
using System;
using System.Collections.Generic;

namespace zalsario
{
	public class BattleCritterMediator : Mediator 
	{
		[Inject] public BattleCritterView view					{ get; set; }
		[Inject] public IBattleManager	battleManager			{ get; set; }
		[Inject] public StartBattleUpdateSignal startBattleUpdateSignal		{ get; set;}
		[Inject] public EndBattleSignal endBattleSignal			{ get; set;}

		internal Signal intEndBattleSignal = new Signal();
		IQuestManager questManager;
		private Animator anim;
		/// <summary>
		/// Animator state hashes filled once in OnRegister: index 0 is left evade, 1 is right evade
		/// and 2 is idle evade.
		/// </summary>
		int[] hashStates;

		public override void OnRegister()
		{
			anim = GetComponent<Animator>();
			hashStates = new int[3];
			hashStates[0] = Animator.StringToHash("leftEvade");
			hashStates[1] = Animator.StringToHash("rightEvade");
			hashStates[2] = Animator.StringToHash("idleEvade");
			view.init(battleManager);
			startBattleUpdateSignal.AddListener(StartBattleUpdate);
			intEndBattleSignal.AddListener(EndBattle);
			battleManager.ExternalGFXEvent += OnBattleUIEvent;
		}
		
		void StartBattleUpdate()
		{
			// The coroutine is started by name so that OnRemove can stop it with
			// StopCoroutine("BattleUpdate").
			StartCoroutine("BattleUpdate");
		}
		
		IEnumerator BattleUpdate()
		{
			// Normal phase: UpdateBattle runs once per frame and is skipped while a minigame runs,
			// but the loop still yields so it keeps waiting rather than exiting.
			while(!battleManager.isBattleFinished && !battleManager.isFastForwarding)
			{
				if (!battleManager.isMinigameRunning)
					battleManager.UpdateBattle();

				yield return new WaitForEndOfFrame();
			}
			
			// If the first loop ended because fast-forwarding was set, FastUpdateBattle runs once
			// per frame until the battle is finished.
			if (battleManager.isFastForwarding)
			{
				while (!battleManager.isBattleFinished)
				{
					battleManager.FastUpdateBattle();
					yield return null;
				}
			}			
			Debug.Log("exiting battle update loop");
			// Reaches EndBattle through the internal signal, and EndBattle sends the rewards.
			intEndBattleSignal.Dispatch();
		}
		
		void EndBattle()
		{
			//dispatch results
			endBattleSignal.Dispatch(battleManager.GetBattleRewards());
		}


		/// <summary>
		/// Strings other than the four matched here are ignored, and the animation stays as it is.
		/// </summary>
		private void OnBattleUIEvent(string type)
		{
			if (type.Equals("LEFT_EVADE"))
			{
				anim.Play(hashStates[0]);
			}
			else if (type.Equals("RIGHT_EVADE"))
			{
				anim.Play(hashStates[1]);
			}
			else if (type.Equals("LEFT_EVADE_OFF") || type.Equals("RIGHT_EVADE_OFF"))
			{
				anim.Play(hashStates[2]);
			}
		}

		public override void OnRemove()
		{
			StopCoroutine("BattleUpdate");
			intEndBattleSignal.RemoveListener(EndBattle);
			startBattleUpdateSignal.RemoveListener(StartBattleUpdate);
			battleManager.ExternalGFXEvent -= OnBattleUIEvent;
		}

		void Update()
		{
			if(battleManager != null)
			{
				if(battleManager.battleConfig.battleType == BATTLE_TYPE.STANDALONE)
				{
					if(Input.GetKeyDown(KeyCode.Alpha1))
					{
							// Alpha1 zeroes the right critter's HP and Alpha2 zeroes the left
							// critter's HP; Alpha1 wins if both keys go down in the same frame.
							battleManager.battleCritterRight.currentHP = 0;
					}
					else if(Input.GetKeyDown(KeyCode.Alpha2))
					{
						battleManager.battleCritterLeft.currentHP = 0;
					}
				}
			}
		}
	}
}

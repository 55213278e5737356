/*
 * Holds the battle screen's scene references: left and right critter cameras with their HIG
 * alternates, the UI root, start positions and a test camera. It also offers debug drawing of
 * battle, audio and screen stats. The mediator calls init to hand over the battle manager, after
 * which the HIG cameras are adjusted. Each HIG On/Off pair swaps which of one side's two cameras
 * is active, and ResetCameras puts both sides back on their main cameras.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.mediation.impl;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.impl;
using strange.extensions.injector;

namespace zalsario
{
	public class BattleCritterView : View
	{
		/// <summary>
		/// Set only through init; DrawBattleDebug draws nothing while it is still null.
		/// </summary>
		private IBattleManager battleManager { get; set;}

		public Camera critterLeftCamera;
		public Camera critterLeftHIGCamera;
		public Camera critterRightCamera;
		public Camera critterRightHIGCamera;
		public UIRoot uiRoot;
		public Transform leftCrittStartPos;
		public Transform rightCrittStartPos;
		public Camera testCamera;
		public bool overrideCamera;
		public GameObject audioTickerObj;
		public AudioSource[] sfxChannels;

		internal void init(IBattleManager battleManager)
		{
			this.battleManager = battleManager;
			AdjustLeftHIGCamera();
			AdjustRightHIGCamera();
		}

		void OnGUI()
		{
		}

		/// <summary>
		/// The window callback; battle stats are drawn only once a manager has been set.
		/// </summary>
		void DrawBattleDebug(int windowId)
		{
			if(battleManager != null)
			{
				DrawBattleStats();
			}
		}

		/// <summary>
		/// Lists each SFX channel numbered from 1, with its volume, time, playing and looping
		/// state, plus the clip name and length when a clip is assigned. Nothing is printed when
		/// the manager has no SFX manager.
		/// </summary>
		void DrawAudioStats()
		{
			if(battleManager.sfxManager != null)
			{
				GUILayout.Label("Audio properties");
				var sfxManager = battleManager.sfxManager;
				for (int i = 0; i < sfxManager.sfxChannels.Count; ++i)
				{
					var channel = sfxManager.sfxChannels[i];
					GUILayout.Label("Audio Source " + (i+1) + ": ");
					GUILayout.Label("     volume: " + channel.volume + "; time: " + channel.time 
					                + "; isPlaying: " + channel.isPlaying + "; isLooping: " + channel.loop + "; ");
					if (channel.clip != null)
					{
						var clip = channel.clip;
						GUILayout.Label("     clip name: " + clip.name + "; clip length: " + clip.length + "; ");
					}
				}
			}
		}

		/// <summary>
		/// Projects the test camera's CameraClipper corners through its reference camera. Width is
		/// LR.x minus UL.x, and height is UL.y minus LR.y because screen y grows upward; for
		/// example, UL (100,500) and LR (700,200) give 600 by 300.
		/// </summary>
		void DrawScreenStats()
		{
			GUILayout.Label("screen height: " + Screen.height);
			GUILayout.Label("active height: " + uiRoot.activeHeight);
			GUILayout.Label("min height: " + uiRoot.minimumHeight);
			GUILayout.Label("max height: " + uiRoot.maximumHeight);
			GUILayout.Label("manual height: " + uiRoot.manualHeight);
			GUILayout.Label("screen width: " + Screen.width);
			GUILayout.Label("testcamerarect: " + testCamera.rect.ToString());
			GUILayout.Label("testcamerapixrect: " + testCamera.pixelRect.ToString());
			GUILayout.Label("testcameraar: " + testCamera.aspect);
			GUILayout.Label("testcameraorthosize: " + testCamera.orthographicSize);

			CameraClipper cc = testCamera.GetComponent<CameraClipper>();
			Vector3 screenULClip = cc.camRef.WorldToScreenPoint(cc.ULClipPos.position);
			Vector3 screenLRClip = cc.camRef.WorldToScreenPoint(cc.LRClipPos.position);
			float clipScreenWidth = screenLRClip.x - screenULClip.x;
			float clipScreenHeight = screenULClip.y - screenLRClip.y;

			GUILayout.Label("ULClipPosScreenPos: " + screenULClip);
			GUILayout.Label("LRClipPosScreenPos: " + screenLRClip);
			GUILayout.Label("clipScreenWidth: " + clipScreenWidth);
			GUILayout.Label("clipScreenHeight: " + clipScreenHeight);

			GUILayout.Label("\n");
		}
		
		/// <summary>
		/// Prints the same block for each side (name, current/max hp, state, charge timer, skills
		/// by index and status effects), then the battle-wide time and minimum charge delta.
		/// </summary>
		void DrawBattleStats()
		{
			GUILayout.Label("Left Critter: " + battleManager.battleCritterLeft.critter.name);
			GUILayout.Label("hp: " + battleManager.battleCritterLeft.currentHP + " / " + battleManager.battleCritterLeft.maxHP);
			GUILayout.Label("state: " + battleManager.battleCritterLeft.battleState);
			GUILayout.Label("chargetime: " + battleManager.battleCritterLeft.skillChargeTimer);
			GUILayout.Label("available skills: ");
			ICritterSkill[] critter1Skills = battleManager.battleCritterLeft.availableSkills;
			for(int i = 0; i < critter1Skills.Length ; i++)
			{
				GUILayout.Label("[" + i + "]: " + critter1Skills[i].attackType);
			}
	
			// Each effect is prefixed with a space, so effects A and B give " A B", and an empty
			// array gives an empty string.
			string leftCritterStatusStr = string.Empty;
			SKILL_EFFECT[] critter1Status = battleManager.battleCritterLeft.GetAllStatusEffects();
			for(int i = 0; i < critter1Status.Length ; i++)
			{
				leftCritterStatusStr += " " + (critter1Status[i]).ToString();
			}
			GUILayout.Label("status effects: " + leftCritterStatusStr);
			GUILayout.Label("\n");
			GUILayout.Label("Right Critter: " + battleManager.battleCritterRight.critter.name);
			GUILayout.Label("hp: " + battleManager.battleCritterRight.currentHP + " / " + battleManager.battleCritterRight.maxHP);
			GUILayout.Label("state: " + battleManager.battleCritterRight.battleState);
			GUILayout.Label("chargetime: " + battleManager.battleCritterRight.skillChargeTimer);
			GUILayout.Label("available skills: ");
			ICritterSkill[] critter2Skills = battleManager.battleCritterRight.availableSkills;
			for(int i = 0; i < critter2Skills.Length ; i++)
			{
				GUILayout.Label("[" + i + "]: " + critter2Skills[i].attackType);
			}
			
			string rightCritterStatusStr = string.Empty;
			SKILL_EFFECT[] critter2Status = battleManager.battleCritterRight.GetAllStatusEffects();
			for(int i = 0; i < critter2Status.Length ; i++)
			{
				rightCritterStatusStr += " " + (critter2Status[i]).ToString();
			}
			GUILayout.Label("status effects: " + rightCritterStatusStr);
			GUILayout.Label("\n\nbattle time: " + battleManager.battleTime);
			GUILayout.Label("minskillchargedeltatime: " + battleManager.minSkillChargeDeltaTime);
		}

		void Update()
		{
		}

		void AdjustLeftHIGCamera()
		{
		}
		
		void AdjustRightHIGCamera()
		{
		}

		/// <summary>
		/// Uses the reference point's screen y from the main camera as the bottom edge of the HIG
		/// viewport. With activeHeight 720 and y 180, the rect y is max(0, 0.25) = 0.25, the height
		/// and orthographic size are min(1, 540/720) = 0.75, and the local y is 90. The local z
		/// copies the world position z.
		/// </summary>
		void AdjustHIGCamera(Camera mainCritterCamera, Camera higCritterCamera, Transform higReferencePos)
		{
			Vector3 screenPos = mainCritterCamera.WorldToScreenPoint(higReferencePos.position);
			higCritterCamera.rect = new Rect(0, Mathf.Max(0, screenPos.y / uiRoot.activeHeight), higCritterCamera.rect.width, 
			                                 Mathf.Min(1, (uiRoot.activeHeight - screenPos.y) / uiRoot.activeHeight));
			higCritterCamera.orthographicSize = Mathf.Min(1, (uiRoot.activeHeight - screenPos.y) / uiRoot.activeHeight);
			higCritterCamera.gameObject.transform.localPosition = new Vector3(0, Mathf.Max(0, screenPos.y / 2), higCritterCamera.gameObject.transform.position.z);
		}

		/// <summary>
		/// The HIG camera is activated and the main camera turned off before the adjustment, so the
		/// adjustment applies to the camera now in use.
		/// </summary>
		public void HIGLeftOn()
		{
			critterLeftHIGCamera.gameObject.SetActive(true);
			critterLeftCamera.gameObject.SetActive(false);
			AdjustLeftHIGCamera();
		}

		public void HIGRightOn()
		{
			critterRightHIGCamera.gameObject.SetActive(true);
			critterRightCamera.gameObject.SetActive(false);
			AdjustRightHIGCamera();
		}

		/// <summary>
		/// Reverses HIGLeftOn: the HIG camera goes off and the main camera back on, without any
		/// readjustment.
		/// </summary>
		public void HIGLeftOff()
		{
			critterLeftHIGCamera.gameObject.SetActive(false);
			critterLeftCamera.gameObject.SetActive(true);
		}

		public void HIGRightOff()
		{
			critterRightHIGCamera.gameObject.SetActive(false);
			critterRightCamera.gameObject.SetActive(true);
		}

		/// <summary>
		/// Leaves both sides on their main cameras, whatever state they were in before.
		/// </summary>
		public void ResetCameras()
		{
			HIGLeftOff();
			HIGRightOff ();
		}
	}
}

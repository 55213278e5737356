/*
 * Mediates the punched person and scores each punch. Every frame, Update measures how far the
 * person is from the tree location published by FlagMediator and asks the distance label to
 * refresh. When HasPunchedSignal arrives, Wait starts a one-second countdown in Update. When the
 * countdown runs out, points are awarded by distance band and DisplayResultSignal is sent. The
 * CleanUpSignal that follows through the round commands calls CleanUp, which restores the person
 * and the countdown.
 */
using System;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace zalsario
{
	public class CharacterMediator : Mediator
	{
		[Inject]
		public CharacterView view { get; set; }

		[Inject]
		public IStrengthMinigameSettings gameSettings { get; set; }

		[Inject]
		public DisplayResultSignal displayResultSignal { get; set; }

		[Inject]
		public CleanUpSignal cleanUpSignal {get ;set; }

		[Inject]
		public HasPunchedSignal hasPunchedSignal { get; set; }

		[Inject]
		public RoundFinishedSignal roundFinishedSignal { get; set; }

		[Inject]
		public ChangeDistancelabelSignal changeDistanceLabelSignal { get; set; }

		/// <summary>
		/// This mediator disables the hinge on register and again on every cleanup.
		/// </summary>
		public HingeJoint2D hinge;
		float treeLocation;

		public override void OnRegister()
		{
			hinge = gameObject.GetComponent<HingeJoint2D>();
			hinge.enabled = false;
			gameObject.transform.rotation = Quaternion.identity;

			hasPunchedSignal.AddListener(Wait);
			cleanUpSignal.AddListener(CleanUp);

			gameSettings.shouldStartDeterminingResult = false;
			gameSettings.timeToWaitForResults = 1;

			// The scale is applied once, at registration.
			transform.localScale = new Vector2(0.004702476f, 0.004702476f);
		}

		public override void OnRemove()
		{
			hasPunchedSignal.RemoveListener(Wait);
			cleanUpSignal.RemoveListener(CleanUp);
		}

		void Update()
		{
			gameSettings.initialDistance = gameSettings.treeLocation;
			// Both locations are absolute values, so distance is the gap between magnitudes. A
			// tree at 2.0 and a person at -1.6 give a distance of 0.4.
			gameSettings.personLocation = Math.Abs(view.personPosition);
			gameSettings.distance = Mathf.Abs(gameSettings.treeLocation - gameSettings.personLocation);

			changeDistanceLabelSignal.Dispatch();

			// The countdown only runs after a punch and stops at or below zero. Starting from 1,
			// the result comes about one second after the punch.
			if (gameSettings.shouldStartDeterminingResult && gameSettings.timeToWaitForResults > 0)
				gameSettings.timeToWaitForResults -= Time.deltaTime;

			if (gameSettings.timeToWaitForResults <= 0)
			{

				// Bands from far to near award 1, 4, 6, 8, 12, 14 or 18 points, and a distance of
				// 0.4 adds 4. A distance of exactly 0.03 fits no band: points stay the same and
				// pointsPerRound keeps its last value.
				if (gameSettings.distance > 0.5f)
				{
					gameSettings.points = gameSettings.points + 1;
                    gameSettings.pointsPerRound = 1;
				}

				else if (gameSettings.distance <= 0.5f && gameSettings.distance > 0.35f)
				{
					gameSettings.points = gameSettings.points + 4;
                    gameSettings.pointsPerRound = 4;
				}

				else if (gameSettings.distance <= 0.35f && gameSettings.distance > 0.2f)
				{
					gameSettings.points = gameSettings.points + 6;
                    gameSettings.pointsPerRound = 6;
				}

				else if (gameSettings.distance <= 0.2f && gameSettings.distance > 0.13f)
				{
					gameSettings.points = gameSettings.points + 8;
                    gameSettings.pointsPerRound = 8;
				}

				else if (gameSettings.distance <= 0.13f && gameSettings.distance > 0.07f)
				{
					gameSettings.points = gameSettings.points + 12;
                    gameSettings.pointsPerRound = 12;
				}

				else if (gameSettings.distance <= 0.07f && gameSettings.distance > 0.03f)
				{
					gameSettings.points = gameSettings.points + 14;
                    gameSettings.pointsPerRound = 14;
				}

				else if (gameSettings.distance < 0.03f)
				{
					gameSettings.points = gameSettings.points + 18;
                    gameSettings.pointsPerRound = 18;
				}

				// The result is sent after points are updated, so DisplayResultCommand reads the
				// new totals.
				displayResultSignal.Dispatch();

				// Resetting to 1 limits scoring to once per countdown while the flag is still set.
				// The round chain then reaches CleanUp, which clears the flag.
				gameSettings.timeToWaitForResults = 1;
			}
				
		}

		public void Wait()
		{
			gameSettings.shouldStartDeterminingResult = true;
		}

		/// <summary>
		/// These restore the person's start pose and stop any pending result, ready for the next
		/// round.
		/// </summary>
		public void CleanUp()
		{
			transform.localPosition = new Vector2(0.4623221f, 0.1f);
			hinge.enabled = false;
			gameObject.transform.rotation = Quaternion.identity;

			gameSettings.shouldStartDeterminingResult = false;
			gameSettings.timeToWaitForResults = 1;
		}
	}
}

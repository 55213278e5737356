/*
 * Runs a side-scrolling jog minigame. It loads the critter from an asset bundle or Resources,
 * parents it under a placeholder, then waits for the mediator's GFX check before starting and
 * signalling ready. Each fixed step it scrolls backgrounds and hurdles at a growing speed,
 * recycles the leftmost background to the end, adds up distance and reports a piecewise-mapped
 * score. After the time limit it stops everything and sends the final score. Pipe hits reset speed
 * and shake the camera, and pause toggles Time.timeScale.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.signal.impl;

namespace zalsario {

	public class MinigameJogView : strange.extensions.mediation.impl.View {
		/// <summary>
		/// Kept in left-to-right order: MoveToLast rotates element 0 to the end, so bg[0] is always
		/// the next one to recycle.
		/// </summary>
		public List<GameObject> bg; 
		public List<GameObject> hurdles; 
		public Camera camera; 

		private ICritter critter;

		public BoxCollider bcUIRoot;

		public float margin;
		public float pipeMargin;
		public float time = 0;
		public float minSpeed;
		public float speed=0.05f;
		private float maxSpeed = 0.1f;

		/// <summary>
		/// Seconds of tracked time, counted by the time field only while tracking and not stopped.
		/// </summary>
		private float jogMinigameTimeLimit = 30;

		private float bgWidth;
		/// <summary>
		/// Sum of speed over fixed steps while tracking; it drives the score mapping.
		/// </summary>
		private float cumDistance = 0;
		private float maxDist = 137.2381f;

		public GameObject pipePrefab;
		public GameObject joggerPlaceHolder;
		public GameObject pipe;
		public GameObject jogger;
		public GameObject newShadow;
		public GameObject scoreprogress;

		private SpriteRenderer joggerShadow;

		public Transform placeHolder1;
		public Transform placeHolder2;

		public UIProgressBar progressbar;
		public bool stop;

		private bool jogMinigameStarted;

		public ControllerJogView cJogView;

		private float score = 0;

		public Animator camAnim;
		private int doShakeHash;




		internal Signal minigameJogSignal = new Signal();

		internal Signal jogCheckGFXSignal = new Signal();



		///THESE 2 lines are used for timer to end screen.
		internal Signal<float> finalScoreSignal = new Signal<float>();

		internal Signal<float,float> minigameScoreValSignal = new Signal<float,float>();



		[Inject]
		public IAssetBundleManager assetBundleManager {get;set;}

		[Inject]
		public MinigameReadyToStartSignal minigameReadyToStartSignal {get;set;}

		internal void init(string critterType)
		{
			// Width of one background minus margin, used as the spacing when a background is
			// recycled.
			bgWidth = NGUIMath.CalculateAbsoluteWidgetBounds( bg[0].transform ).size.x - margin;
			
			doShakeHash = Animator.StringToHash("do_shake");

			joggerPlaceHolder.GetComponent<CritterView>().OnCollidePipe += HandleOnCollidePipe;

			CreateJogger (critterType);

		}

		private void CreateJogger(string critterType)
		{
			//instantaite game object
			assetBundleManager.OnAssetBundleAssetLoaded +=HandleOnAssetBundleAssetLoaded;
			ICritterTypeLookup critterToLoad = CritterLookup.CritterReference (critterType);
			if (AssetBundleManager.useAssetBundles)
			{
				assetBundleManager.LoadAssetBundleCritter(critterToLoad,this);
			}
			else
			{
				jogger = Instantiate(Resources.Load(critterToLoad.urlGameObject)) as GameObject;
				OnInstantiatedCritterGO();
			}
		}

		internal void HandleOnAssetBundleAssetLoaded (object sender, AssetBundleGOEventArgs abgea)
		{
			// Unity's == null is true for a destroyed object, so a load finishing after the view
			// is gone is ignored.
			if (this == (null))
			{
				return;
			}
			assetBundleManager.OnAssetBundleAssetLoaded-=HandleOnAssetBundleAssetLoaded;
			if (abgea!=null)
			{
				jogger = Instantiate(abgea.GO);
				OnInstantiatedCritterGO();
			}
			else {
				throw new UnityException ("jogging: can't load critter display");
			}
		}

		private void OnInstantiatedCritterGO()
		{
			// Resetting local scale and position places the critter exactly at the placeholder's
			// origin.
			Utilities.ChangeLayersRecursively(jogger,"battlecritterleft");
			jogger.transform.parent = joggerPlaceHolder.transform;
			jogger.transform.localScale = Vector3.one;
			jogger.transform.localPosition = Vector3.zero;

			GameObject gObjShadow = GameObject.Find("ground_shad");
			if (gObjShadow!=null)
			{
				joggerShadow =gObjShadow.GetComponent<SpriteRenderer>();
				
			}
			// Control passes to the mediator's OnCheckGFX, which calls
			// AfterOnInstantiatedCritterGO once graphics are ready.
			jogCheckGFXSignal.Dispatch();
		}

		internal void AfterOnInstantiatedCritterGO()
		{

			 
			cJogView.InitializeAnimation();
			minigameReadyToStartSignal.Dispatch();
			jogMinigameStarted = true;
			cJogView.critterAnimate.SetTrigger(cJogView.doRunHash);
			// Hurdles stay frozen until OnMinigameStart. Backgrounds already scroll, but without
			// tracking, speed does not grow and no distance or time counts.
			for (int i=0;i<hurdles.Count;i++){
				hurdles[i].GetComponent<HurdlesView>().isStop=true;
			}
		}





		private void HideJoggerShadow()
		{
			if (joggerShadow!=null)
			{
				joggerShadow.enabled = false;
			}

		}

		internal void OnMinigameStart()
		{
			bcUIRoot.enabled = true;
			for (int i=0;i<hurdles.Count;i++){
				hurdles[i].GetComponent<HurdlesView>().isStop=false;
			}
			// Turns on speed growth, distance, score reports and the time limit in FixedUpdate.
			isTrackingScore = true;
		}

		private void HandleOnCollidePipe()
		{
			// Drops speed back to the starting 0.05, losing all acceleration built up so far.
			speed = 0.05f;
			cJogView.OnJoggerHit();
			camAnim.SetTrigger(doShakeHash);

		}

		void Update () 
		{
			// Runs every frame, so the ground shadow found at load stays disabled while newShadow
			// tracks the jogger.
			HideJoggerShadow();
			ShadowFollowJogger();
		}



		private Vector3 tempFollowPos;

		private void ShadowFollowJogger()
		{

			//shadow will now be bound toward follow animation up and down, old one are deprecated
			tempFollowPos = newShadow.transform.position;
			// Only x follows the placeholder; the shadow keeps its own height and depth.
			newShadow.transform.position = new Vector3(joggerPlaceHolder.transform.position.x
			                                           ,tempFollowPos.y
			                                           ,tempFollowPos.z);
		}

		private bool isTrackingScore = false;

		void FixedUpdate()
		{
			if(jogMinigameStarted)
			{
				// Recycling checks local x but places by world x, and it runs even while stopped.
				if(bg[0].transform.localPosition.x<=-600f){MoveToLast();}
				if(!stop)
				{
					BGMove ();
					if (!isTrackingScore)
					{
						return;
					}

					float percent;
					float cumDistanceToCalculate;
					float maxDistToCalculate;

					// Three segments map distance to percent: 100 gives 100/228 = 43.9%, 114 gives
					// 50% from both sides, 119 gives 103/164 = 62.8%, 124 jumps from 75.6% to
					// 77.0%, and 137 reaches 100%.
					if (cumDistance < 114 )
					{
						cumDistanceToCalculate = cumDistance;
						maxDistToCalculate = 228;
					}
					else if (cumDistance < 124 ) 
					{
						cumDistanceToCalculate = 82 + 42*((cumDistance - 114)/10);
						maxDistToCalculate = 164; //114+50
					} 
					else {
						cumDistanceToCalculate = 105.49f + 31.51f *((cumDistance - 124)/13) ;
						maxDistToCalculate = 137;
					}


					percent = cumDistanceToCalculate/maxDistToCalculate;

					score =100*percent;


					float switchScoreToDec = score/100;
					// Sends the fraction and the percentage every tracked step.
					minigameScoreValSignal.Dispatch(switchScoreToDec,score);
					//if time reaches in jogging minigame.
					if (time >= jogMinigameTimeLimit)
					{

						// A plain linear score against maxDist; the dispatched final value comes
						// from the progress bar instead.
						percent = cumDistance / maxDist;
						score = 100*percent;
						// Unsubscribes hits, stops scrolling and hurdles, and schedules the
						// placeholder to hide after five seconds.
						joggerPlaceHolder.GetComponent<CritterView>().OnCollidePipe -= HandleOnCollidePipe;
						cJogView.clampJoggerPosition = false;
						StartCoroutine("TimeDestroyJogger");
						stop=true;
						for (int i=0;i<bg.Count;i++){
							bg[i].GetComponent<BackgroundView>().isStop = true;
						}
						for (int i=0;i<hurdles.Count;i++){
							hurdles[i].GetComponent<HurdlesView>().isStop=true;
						}

						finalScoreSignal.Dispatch(progressbar.value*100);
					}
					else
					{
						// Inside FixedUpdate, Time.deltaTime returns the fixed step length, so
						// this adds scaled seconds.
						time += Time.deltaTime;
					}
				}
			}
		}

		private IEnumerator TimeDestroyJogger()
		{
			// Scaled seconds, so a pause delays the hide.
			yield return new WaitForSeconds(5);
			if (joggerPlaceHolder!=null)
			{
				joggerPlaceHolder.SetActive(false);
			}
		}

		void OnGUI() {
		}
		private void DrawJogDebug(int windowId){

			GUILayout.Label("localpos: "+jogger.transform.localPosition);
			GUILayout.Label("worldpos: "+jogger.transform.position);
			GUILayout.Label("localscale: "+jogger.transform.localScale);
			GUILayout.Label("lossyscale: "+jogger.transform.lossyScale);
			GUILayout.Label("isHit: "+cJogView.isHit);
			GUILayout.Label("isRecoveringFromHit: "+cJogView.isRecoveringFromHit);
			GUILayout.Label("onGround: "+cJogView.onGround);
			GUILayout.Label("velocity: "+cJogView.GetComponent<Rigidbody>().velocity);
			GUILayout.Label("queueJump: "+cJogView.queueJump);
		}

		/// <summary>
		/// Treats GO's position as its right edge and the width as extending left; it is false when
		/// that edge is off the left or the left edge is past the screen width.
		/// </summary>
		private bool IsVisible(GameObject GO,float width){
			Vector2 pos1 = camera.WorldToScreenPoint(GO.transform.position);	
			Vector2 pos2 = camera.WorldToScreenPoint(GO.transform.position-new Vector3(width,0,0));					
			if (pos1.x < 0 || pos2.x > Screen.width){return false;}		
			return true;				
		}

		/// <summary>
		/// Example: if the last background is at x 10 and bgWidth is 5, bg[0] moves to 15, becomes
		/// last and gets its pipe count cleared.
		/// </summary>
		private void MoveToLast(){

			bgWidth = NGUIMath.CalculateAbsoluteWidgetBounds( bg[0].transform ).size.x - margin;
			float nextPosX = bg[bg.Count-1].transform.position.x +bgWidth;
			Vector3 holder = bg[0].transform.position;
			bg[0].transform.position = new Vector3(nextPosX,holder.y,holder.z);

			GameObject holderObject =  bg[0];
			bg.RemoveAt(0);
			bg.Add(holderObject);
			bg[bg.Count-1].GetComponent<BackgroundView>().pipeCount = 0;
		}
		/// <summary>
		/// Destroy is deferred to the end of the frame, so the recursion still visits children of
		/// matched objects.
		/// </summary>
		private void DestroyInChildren(Transform refTrans,string name){
			if(refTrans.name.Contains(name)){
				Destroy(refTrans.gameObject);
			}
			foreach(Transform child in refTrans){
				DestroyInChildren(child,name);
			}
		}
		private void BGMove()
		{

			if(stop == false)
			{
				for(int i = 0 ; i < bg.Count;i++)
				{
					bg[i].GetComponent<BackgroundView>().Move(speed);
				}
				for(int i = 0 ; i < hurdles.Count;i++)
				{
					hurdles[i].GetComponent<HurdlesView>().Move(speed);
				}
				if(isTrackingScore)
				{
					// Grows 0.15% per fixed step up to maxSpeed; from 0.05 it reaches the 0.1 cap
					// after about 462 steps.
					speed = Mathf.Min(maxSpeed,speed*1.0015f*Time.timeScale); 
				}
			}

			if (isTrackingScore)
			{
				// Pause toggles also call BGMove, so each toggle adds one speed step to the
				// distance while tracking.
				cumDistance+= speed;
			}
		}
		/// <summary>
		/// With timeScale 0 FixedUpdate stops running, which freezes scrolling, time and score
		/// until the next toggle.
		/// </summary>
		public void OnClickPause(){
			if(stop == false){
				Time.timeScale = 0;//move track and everything
				stop = true;
				BGMove();
			}
			else{				
				Time.timeScale = 1;
				stop = false;
				BGMove();
			}
		}

		public void BeforeRemove()
		{
			// TimeDestroyJogger was started by name, so it can be stopped by name here.
			joggerPlaceHolder.GetComponent<CritterView>().OnCollidePipe -= HandleOnCollidePipe;
			StopCoroutine("TimeDestroyJogger");
		}

		public void ReceiveSkipSignal()
		{
			// With tracking off, FixedUpdate returns before the time-limit branch, so the 0 sent
			// here is the only final score.
			time = jogMinigameTimeLimit;
			isTrackingScore = false;
			finalScoreSignal.Dispatch(0);
			scoreprogress.GetComponent<MinigameTimerView>().StopTimer();
		}



	} // end class
} // end namespace

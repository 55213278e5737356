/*
 * Shows asset bundle update progress on two parallel sets of NGUI widgets. Start activates one set
 * according to the corporate setting, and every setter writes to both sets. Each frame, Update
 * cycles up to three trailing dots on the title. Until OnUpdateABEnd is called, it also polls the
 * injected manager for per-file and overall progress. OnUpdateABEnd fills every bar and label to
 * 100% and stops the polling.
 */
using UnityEngine;
using System;
using strange.extensions.context.impl;
using strange.extensions.mediation.impl;
using strange.extensions.command.api;
using strange.extensions.context.api;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using strange.extensions.mediation.api;

namespace zalsario{
	public class AssetBundleUpdaterView : View {
		[Inject]
		public IAssetBundleManager assetBundleManager { get; set; }

		public UILabel title;
		public UIProgressBar fileProgressBar;
		public UILabel fileProgressLabel;
		public UIProgressBar overallProgressBar;
		public UILabel overallProgressLabel;

		public UILabel title2;
		public UIProgressBar fileProgressBar2;
		public UILabel fileProgressLabel2;
		public UIProgressBar overallProgressBar2;
		public UILabel overallProgressLabel2;
		public GameObject telnotixProgressBarGO;

		private int internalTimer = 0;
		/// <summary>
		/// One dot cycle lasts 240 frames. With the factor of 60, timer values 0 to 60 give no
		/// dots, 61 to 120 give one, 121 to 180 give two and 181 to 239 give three.
		/// </summary>
		private int internalTimerPeriod = 240;
		private int internalTimerFactor = 60;
		private int lastDotCount = 0;
		private int lastFileProgressValue = 0;
		private int lastOverallProgressValue = 0;

		/// <summary>
		/// OnUpdateABEnd sets this. After that, Update stops polling the manager, but the dots keep
		/// cycling.
		/// </summary>
		private bool finishedUpdate = false;

		public Camera uiCamera;
		public GameObject parentObjectStyle1;
		public GameObject parentObjectStyle2;

		void Start() {
			base.Start ();

			// These two settings show the second widget set, draw its camera at depth 100 and move
			// its progress bar to a fixed position.
			if (Networking.CorporateSettings == CORPORATE_SETTINGS.TELNOTIX || Networking.CorporateSettings == CORPORATE_SETTINGS.MIRIZO) {
				uiCamera.depth = 100;

				NGUITools.SetActive(parentObjectStyle1, false);
				NGUITools.SetActive(parentObjectStyle2, true);

				telnotixProgressBarGO.transform.localPosition = new Vector3(-58f, 348f, 0f);
			} else {
				NGUITools.SetActive(parentObjectStyle1, true);
				NGUITools.SetActive(parentObjectStyle2, false);
			}
		}

		internal void init () {
		}

		public void SetDotProgress(string dots, int dotCount){
			// A file progress of exactly 0 reads as checking, and any other value reads as
			// updating.
			if(assetBundleManager.FileProgress() == 0f){
				title.text = "Checking Files"+dots;
				title2.text = "Checking Files"+dots;
			}else{
				title.text = "Updating Files"+dots;
				title2.text = "Updating Files"+dots;
			}
			lastDotCount = dotCount;
		}

		public void SetFileProgress(){
			float progress = assetBundleManager.FileProgress();
			fileProgressBar.value = progress;
			fileProgressBar2.value = progress;
			// The value is kept as a whole percentage: a progress of 0.456 becomes 46 and shows as
			// 46%.
			lastFileProgressValue = Mathf.RoundToInt(progress*100);
			fileProgressLabel.text = lastFileProgressValue.ToString()+"%";
			fileProgressLabel2.text = lastFileProgressValue.ToString()+"%";
		}

		public void SetOverallProgress(){
			float progress = assetBundleManager.Progress();
			overallProgressBar.value = progress;
			overallProgressBar2.value = progress;
			lastOverallProgressValue = Mathf.RoundToInt(progress*100);
			overallProgressLabel.text = lastOverallProgressValue.ToString()+"%";
			overallProgressLabel2.text = lastOverallProgressValue.ToString()+"%";
		}

		public void OnUpdateABEnd (){
			fileProgressBar.value = 1;
			fileProgressBar2.value = 1;
			lastFileProgressValue = 1;
			fileProgressLabel.text = "100%";
			fileProgressLabel2.text = "100%";
			
			overallProgressBar.value = 1;
			overallProgressBar2.value = 1;
			lastOverallProgressValue = 1;
			overallProgressLabel.text = "100%";
			overallProgressLabel2.text = "100%";
			
			finishedUpdate = true;
		}

		void Update(){
			internalTimer = (internalTimer + 1) % internalTimerPeriod;
			string dots = string.Empty;
			int dotCount = 0;
			int checkpoint = internalTimerFactor;
			while(internalTimer > checkpoint){
				dots += ".";
				dotCount += 1;
				checkpoint += internalTimerFactor;
			}
			// The title is rewritten only when the dot count changes. Starting from 0, it is first
			// set once the timer passes 60.
			if(lastDotCount != dotCount){
				SetDotProgress(dots, dotCount);
			}
			if(!finishedUpdate){
				float fileProgress = assetBundleManager.FileProgress();
				if (lastFileProgressValue != fileProgress || fileProgress == 0) {
					SetFileProgress ();
				} 
				
				if(lastOverallProgressValue != assetBundleManager.Progress()){
					SetOverallProgress();
				}
			}
			
		}
	}
}

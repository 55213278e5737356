using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.command.impl;
using strange.extensions.context.api;

namespace zalsario {
	public class SetMaterialAssetCommand : Command {
		[Inject(ContextKeys.CONTEXT_VIEW)]
		public GameObject contextView { get; set; }

		/// <summary>
		/// Ticket counter shared by all instances; each Execute takes the next id, starting at 0.
		/// </summary>
		public static int callCount;
		private int id;

		[Inject]
		public GameObject go{ get; set; }
		[Inject]
		public MonoBehaviour mb{ get; set; }
		[Inject]
		public IAssetBundleManager assetBundle{get;set;}

		GameObject[] goList;
        int loadAssetIndex;

		const string GROUND_SHAD = "ground_shad";
		const string CRIT_MATS_FOLDER = "CritterMaterials/";

		Dictionary<string, Material> mlist = new Dictionary<string, Material>();
		Material[] matSets;
		bool loadFailed;

		public override void Execute()
		{
			id = callCount++;
			// With batching off and bundles on, only CallEvent fires and no materials are swapped.
			if (AssetBundleManager.useDrawCallBatching) {
				if(AssetBundleManager.useAssetBundles) {
					mb.StartCoroutine(JobProcessQueue());
				} else {
					LoadAssetMaterial(go);
				}
			} else if(AssetBundleManager.useAssetBundles) {
				go.GetComponent<CritterGOView>().CallEvent();
			}
		}

		/// <summary>
		/// The ticket now being served. Each job advances it once when it finishes, fails or times
		/// out, so ids 0, 1, 2 run in that order.
		/// </summary>
		public static int currentProcess = 0;

		IEnumerator JobProcessQueue()
		{
			// Counts scaled game time, so with timeScale at 0 deltaTime is 0 and the wait never
			// times out.
			float timeOut = 30f;
			float time = 0f;
			while (id > currentProcess)
			{
				if(time > timeOut)
				{
					// Gives up without loading and advances the queue so later commands are not
					// blocked.
					currentProcess ++;
					yield break;
				}
				time += Time.deltaTime;
				yield return 0;
			}
			
			if (AssetBundleManager.useDrawCallBatching)
			{
				if(AssetBundleManager.useAssetBundles) {
					LoadAssetMaterialAssetBundle(go);
				} else {
					LoadAssetMaterial(go);
				}
			}
		}

		void LoadAssetMaterial(GameObject go)
		{
				if(go.GetComponent<SpriteRenderer>() != null)
				{
					SpriteRenderer sr = go.GetComponent<SpriteRenderer>();

					if(sr.sprite != null && !sr.sprite.name.Equals(GROUND_SHAD))
					{
						string matname = sr.sprite.texture.name;

						// Caches the Resources.Load result per texture name, including null when
						// nothing is found; GetMat then returns null.
						if(!mlist.ContainsKey(matname))
							mlist[matname] = Resources.Load(CRIT_MATS_FOLDER+matname, typeof(Material)) as Material;

							sr.material = GetMat(matname);
						
					}
					
				}

				foreach(Transform child in go.transform)
				{
					LoadAssetMaterial(child.gameObject);
				}
		}

		//AB
		public void LoadAssetMaterialAssetBundle(GameObject go)
		{
			if(go.GetComponent<SpriteRenderer>() != null)
			{
				SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
				if(sr.sprite != null && !sr.sprite.name.Equals(GROUND_SHAD))
				{
					string matname = sr.sprite.texture.name;	
					// The root is keyed by its bare texture name, children by the folder-prefixed
					// name. LoadAsset strips the prefix, so both forms request the same material.
					if(!tempArrayMatFetchList.ContainsKey(matname))
					{
						// capture failed attempt where it looks like while it is loading the new instantiated asset,
						//it changes the material settings of the previous loaded asset
						tempArrayMatFetchList[matname] = matname;
					}
				}
			}
			foreach (Transform child in go.transform)
			{
				LoadAssetMaterialAssetBundleVersion2(child.gameObject);
			}
			// Runs once, from the root only, after the whole hierarchy has been collected.
			InitLoadAssets();
		}

		public void LoadAssetMaterialAssetBundleVersion2(GameObject go)
		{
			if(go.GetComponent<SpriteRenderer>() != null)
			{
				SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
				if(sr.sprite != null && !sr.sprite.name.Equals(GROUND_SHAD))
				{
					string matname = CRIT_MATS_FOLDER + sr.sprite.texture.name;	
					if(!tempArrayMatFetchList.ContainsKey(matname))
					{
						// capture failed attempt where it looks like while it is loading the new instantiated asset,
						//it changes the material settings of the previous loaded asset
						tempArrayMatFetchList[matname] = matname;
					}
				}
			}
			foreach (Transform child in go.transform)
			{
				LoadAssetMaterialAssetBundleVersion2(child.gameObject);
			}
		}

		Dictionary<string, string> tempArrayMatFetchList = new Dictionary<string, string>();
		public void InitLoadAssets()
		{
			loadAssetIndex = 0;
			mb.StartCoroutine(LoadAsset());
		}

        /// <summary>
        /// Loads one material at a time. It subscribes, then waits until the handler fills matSets
        /// at the current index or reports a failure. An empty fetch list goes straight to
        /// CallEvent.
        /// </summary>
        IEnumerator LoadAsset()
        {
            int fetchListCount = tempArrayMatFetchList.Count;
            goList = new GameObject[fetchListCount];
            matSets = new Material[fetchListCount];

            foreach (KeyValuePair<string, string> kvp in tempArrayMatFetchList)
            {
                assetBundle.LoadAssetBundleCritterMaterial(kvp.Value.Replace(CRIT_MATS_FOLDER, string.Empty), mb);
                assetBundle.OnAssetBundleCritterMaterialLoaded += new System.EventHandler<AssetBundleGOEventArgs>(HandleOnAssetBundleAssetLoadedGFX);
                while (matSets[loadAssetIndex] == null && !loadFailed)
                    yield return 0;
                if (loadFailed)
                {
                    // On failure the queue advances, but CallEvent and the material assignment are
                    // skipped.
                    currentProcess ++;
                    yield break;
                }
                loadAssetIndex ++;
            }

            go.GetComponent<CritterGOView>().CallEvent();
            // Materials are assigned only after every load has finished. Lookup is by texture
            // name, so each loaded material's name must match its texture name.
            LoadAssetMaterialToCritters(go);
            
			currentProcess ++;
        }

		public void LoadAssetMaterialToCritters(GameObject go)
		{
			//need to repeat again! -> else when it's done loading the resources can be changed in the yield period
			//load assets only once!-if not -> some assets might be re-loaded -> during the loop the old material is overwritten again
			//(data is processed from the first object until the last possible item in the end of the loop)
			//approved -> new material data loaded was overwritten by the old data
			if(go.GetComponent<SpriteRenderer>() != null)
			{
				SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
				if(sr.sprite != null && !sr.sprite.name.Equals(GROUND_SHAD))
				{
					string matname = sr.sprite.texture.name;
					sr.material = GetMat(matname);
				}
			}
			
			foreach (Transform child in go.transform)
			{
				LoadAssetMaterialToCritters(child.gameObject);
			}
		}

		void HandleOnAssetBundleAssetLoadedGFX(object sender, AssetBundleGOEventArgs abgea)
		{
			if (this == null)
			{
				//this is not good. there should be some code to handle the removal of the event elsewhere
				//however, currently this is the only solution that works.
				return;
			}
            
			// Unsubscribes itself, so each load request gets exactly one handler call.
			assetBundle.OnAssetBundleCritterMaterialLoaded -= new System.EventHandler<AssetBundleGOEventArgs>(HandleOnAssetBundleAssetLoadedGFX);
            if (abgea.mat != null)
            {
                goList[loadAssetIndex] = abgea.GO;

                mlist[abgea.mat.name] = abgea.mat;
                matSets[loadAssetIndex] = abgea.mat;
            }
            else
            {
                // Set before the throw, so the waiting LoadAsset loop still sees the failure and
                // stops.
                loadFailed = true;
                throw new UnityException("jogging: can't load gfx1 display");
            }
		}

		Material GetMat(string name)
		{
			if(mlist.ContainsKey(name))
				return mlist[name];
			
			return null;
		}
	}

}

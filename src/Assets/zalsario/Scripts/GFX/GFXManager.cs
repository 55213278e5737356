/*
 * Spawns minigame effect prefabs, such as running dust, jump smoke, landing dust and a holy
 * pillar, under spawn points of the triggering object. ApplyMinigameGFX looks up the effect by
 * name and picks the spawn point. It then instantiates the prefab, sets its layer and sort order,
 * and places it relative to a shadow transform or at a fixed local position. With asset bundles
 * enabled, prefabs come from the gfx array, which InitLoadAssets fills one asset at a time.
 * Without bundles, they are loaded from Resources under the same paths. InitLoadAssets must finish
 * filling gfx before ApplyMinigameGFX uses it.
 */
using UnityEngine;
using System.Collections;
using strange.extensions.mediation.impl;
using zalsario;
using System.Collections.Generic;

namespace zalsario
{
	public class GFXManager : IGFXManager
	{
		[Inject]
		public IAssetBundleManager assetBundleManager { get; set; }

		[Inject]
		public IRoutineRunner routineRunner { get; set; }

		/// <summary>
		/// The order in arrayList sets the gfx indices that ApplyMinigameGFX uses: 0 dash_smoke, 1
		/// rising_smoke, 2 dust_smoke_main, 3 holy_pillar.
		/// </summary>
		public string[] arrayList;
		public GameObject[] gfx;
		/// <summary>
		/// This index is shared between the LoadAsset coroutine and the load handler. It names the
		/// slot that the next loaded asset fills, so only one load may be outstanding at a time.
		/// </summary>
		int index;

		public GFXManager()
		{
		}
		
		public void Init(IBattleConfig battleConfig, IBattleAssetManager assetManager)
		{
		}

		public void ApplyMinigameGFX (GameObject triggeringGO, string gfxName, bool isGround, MINIGAME_TYPE mt = MINIGAME_TYPE.MINIGAME_TRACKS)
		{
			ISkillGFXTypeLookup sGFX = SkillGFXLookup.GFXReference (gfxName);
			// A lookup with a null or empty url makes the call do nothing.
			if (sGFX.url != null && !sGFX.url.Equals (string.Empty)) {
				Transform spawn = null;
				// Arena effects use the child named after the grandparent of the triggering object
				// instead of the looked-up spawn point name.
				if (!sGFX.isArena){
					spawn = triggeringGO.transform.FindChild (sGFX.spawnPtName);
				} else {
					spawn = triggeringGO.transform.FindChild(triggeringGO.transform.parent.parent.name);
				}

				if (sGFX.name == "MINIGAME_RUN") {
					if (isGround) {
						// In dodge mode, a run effect is skipped when the spawn point is missing
						// or already has a child. Repeated run triggers therefore do not stack
						// dust.
						if (!IsMinigameEffectsClean (spawn) && mt == MINIGAME_TYPE.MINIGAME_DODGE) {
							return;
						}
						GameObject dustSmoke = null;
						if(AssetBundleManager.useAssetBundles){
							if (gfx[0] != null){
								dustSmoke = Object.Instantiate(gfx[0]) as GameObject;
							}
						} else {
							dustSmoke = Object.Instantiate (Resources.Load ("gfx/dash_smoke")) as GameObject;
						}
						// This guard only covers the run branch, where an unloaded gfx[0] leaves
						// dustSmoke null.
						if (dustSmoke == null) {
							return;
						}

						Utilities.SetGOLayerRecursively (dustSmoke.transform, LayerMask.NameToLayer ("battlecritterleft"));
						Utilities.ChangeSpriteOrderInLayerRecursively (dustSmoke, 8);
						dustSmoke.transform.parent = spawn;

						if(mt == MINIGAME_TYPE.MINIGAME_TRACKS){
							Transform shadowPos = spawn.parent.parent.parent.FindChild("ground_shadow").transform;
							// The offset is turned into a world direction using the effect's axes.
							// It is then mapped into the shadow's space and added to the shadow's
							// world position.
							Vector3 dir = dustSmoke.transform.TransformDirection(-0.05f, -0.08f, 0);
							Vector3 relativePosition = shadowPos.InverseTransformDirection (dir);
							dustSmoke.transform.position = shadowPos.position + relativePosition;
						}
						else if(mt == MINIGAME_TYPE.MINIGAME_DODGE){
							Transform shadowPos = spawn.parent.parent.FindChild("shadow").transform;
							// The offset sign follows facing. A positive x scale gives offset -1,
							// so the x offset is -0.07*-1 = +0.07. A negative x scale gives -0.07.
							float offset = spawn.parent.parent.localScale.x>0?-1:1;
							Vector3 dir = dustSmoke.transform.TransformDirection(-0.07f*offset, -0.03f, 0);
							Vector3 relativePosition = shadowPos.InverseTransformDirection (dir);
							dustSmoke.transform.position = shadowPos.position + relativePosition;
						}
						else{
							dustSmoke.transform.localPosition = new Vector3 (0.4f, 0f, 0f);
						}
						dustSmoke.transform.localScale = sGFX.scaleFactor;
					}
				} else if (sGFX.name == "MINIGAME_JUMP") {
					// Jump, land and pillar effects first clear every existing effect under the
					// spawn point, then add their own.
					ClearGFXOnMiniGame (spawn);
					GameObject risingSmoke = null;
					if(AssetBundleManager.useAssetBundles){
						risingSmoke = Object.Instantiate (gfx[1]) as GameObject;
					} else {
						risingSmoke = Object.Instantiate (Resources.Load ("gfx/rising_smoke")) as GameObject;
					}

					Utilities.SetGOLayerRecursively (risingSmoke.transform, LayerMask.NameToLayer ("battlecritterleft"));
					Utilities.ChangeSpriteOrderInLayerRecursively (risingSmoke, 8);
					risingSmoke.transform.parent = spawn;

					if(mt == MINIGAME_TYPE.MINIGAME_TRACKS){
						Transform shadowPos = spawn.parent.parent.parent.FindChild("ground_shadow").transform;
						Vector3 dir = risingSmoke.transform.TransformDirection(-0.22f, -0.03f, 0);
						Vector3 relativePosition = shadowPos.InverseTransformDirection (dir);
						risingSmoke.transform.position = shadowPos.position + relativePosition;
					}
					else{
						risingSmoke.transform.localPosition = new Vector3 (1.2f, -0.2f, 0f);
					}

					// FixPosition gets the world position captured right after placement.
					FixPosition f = risingSmoke.AddComponent<FixPosition>();
					f.initialPosition = risingSmoke.transform.position;

					risingSmoke.transform.localScale = sGFX.scaleFactor;
				} else if (sGFX.name == "MINIGAME_LAND") {
					ClearGFXOnMiniGame (spawn);
					GameObject dustSmokeMain = null;
					if(AssetBundleManager.useAssetBundles){
						dustSmokeMain = Object.Instantiate (gfx[2]) as GameObject;
					} else {
						dustSmokeMain = Object.Instantiate (Resources.Load ("gfx/dust_smoke_main")) as GameObject;
					}

					Utilities.SetGOLayerRecursively (dustSmokeMain.transform, LayerMask.NameToLayer ("battlecritterleft"));
					Utilities.ChangeSpriteOrderInLayerRecursively (dustSmokeMain, 8);
					dustSmokeMain.transform.parent = spawn;
					dustSmokeMain.transform.localPosition = new Vector3 (0f, 0.2f, 0f);

					FixPosition f = dustSmokeMain.AddComponent<FixPosition>();
					f.initialPosition = dustSmokeMain.transform.position;

					dustSmokeMain.transform.localScale = sGFX.scaleFactor;
				} else if (sGFX.name == "HOLY_PILLAR") {
					ClearGFXOnMiniGame(spawn);
					GameObject holyPillar = null;

					if(AssetBundleManager.useAssetBundles){
						holyPillar = Object.Instantiate (gfx[3]) as GameObject;
					} else {
						holyPillar = Object.Instantiate (Resources.Load ("gfx/holy_pillar")) as GameObject;
					}

					Utilities.SetGOLayerRecursively (holyPillar.transform, LayerMask.NameToLayer ("battlecritterleft"));
					Utilities.ChangeSpriteOrderInLayerRecursively (holyPillar, 8);
					// Unlike the other effects, the pillar is named and is parented to the
					// triggering object rather than the spawn point.
					holyPillar.name = "holy_pillar";

					holyPillar.transform.parent = triggeringGO.transform;
					holyPillar.transform.localPosition = new Vector3(-5.0f, 0.2f, 0f);

					FixPosition fp = holyPillar.AddComponent<FixPosition>();
					fp.initialPosition = holyPillar.transform.position;

					holyPillar.transform.localScale = sGFX.scaleFactor;
				}
			}
		}

		/// <summary>
		/// Clears effects under the child named "RUN" of the given object. Object.Destroy runs at
		/// the end of the frame, so childCount stays stable while the loop walks the indices.
		/// </summary>
		public void ClearGFXOnMiniGame(GameObject go){
			//end of minigame, clear out all gfx
			Transform spwan = go.transform.FindChild("RUN");
			if(spwan != null){
				for(int x=0; x<spwan.childCount; x++){
					Object.Destroy(spwan.GetChild(x).gameObject);
				}
			}
		}

		private void ClearGFXOnMiniGame(Transform spawn){
			if (spawn == null) {
				return;
			}
			for(int x=0; x<spawn.childCount; x++){
					Object.Destroy(spawn.GetChild(x).gameObject);
			}
		}

		/// <summary>
		/// Returns true only for an existing spawn point with no children.
		/// </summary>
		private bool IsMinigameEffectsClean(Transform spawn){
			if (spawn == null) {
				return false;
			}
			if(spawn.childCount >=1){
				return false;
			}
			return true;
		}

		/// <summary>
		/// Resets the load cursor and the gfx slots. The coroutine is started only in asset-bundle
		/// mode. Otherwise gfx stays all null and the Resources paths are used instead.
		/// </summary>
		public void InitLoadAssets(MonoBehaviour mb){
			index = 0;
			arrayList = new string[]{"gfx/dash_smoke", "gfx/rising_smoke", "gfx/dust_smoke_main", "gfx/holy_pillar"};
			gfx = new GameObject[arrayList.Length];
			if (AssetBundleManager.useAssetBundles){
				routineRunner.StartCoroutine(LoadAsset(mb));
			}
		}

		IEnumerator LoadAsset(MonoBehaviour mb){
			while(index < arrayList.Length) {
				assetBundleManager.LoadAssetBundleGFX(arrayList[index], mb);
				// The handler is subscribed again on each pass because it unsubscribes itself
				// after one result.
				assetBundleManager.OnAssetBundleGFXAssetLoaded += HandleOnAssetBundleAssetLoadedGFX;

				// The coroutine waits, one frame per yield, until the handler fills this slot
				// before it requests the next path.
				while(gfx[index] == null){
					yield return 0;
				}
				index++;
			}
		}

		internal void HandleOnAssetBundleAssetLoadedGFX(object sender, AssetBundleGOEventArgs abgea){
			if (this == null) {
				return;
			}
			assetBundleManager.OnAssetBundleGFXAssetLoaded -= HandleOnAssetBundleAssetLoadedGFX;

			if (abgea != null){
				// The loaded object goes into the slot named by the shared index. Null event args
				// throw instead.
				gfx[index] = abgea.GO;
			} else {
				throw new UnityException("jogging: can't load gfx1 display");
			}
		}
	}
}

/*
 * Loads every asset a battle needs into the shared asset cache before the battle starts, then
 * raises the "finished" signals. PreLoadAssets picks one of two coroutines, run on the context
 * view's MonoBehaviour. One loads everything with Resources.Load. The other takes critter models,
 * skill effects, sounds, stages and three effect prefabs from local asset bundles, and everything
 * else from Resources. Each bundle load is asynchronous: the coroutine clears
 * assetBundleGenericObject, asks the bundle manager to load, and spins until
 * HandleOnAssetBundleLoaded fills that field. When a bundle is reported missing, the handlers
 * start a delayed download, retry the stage bundle, and reset the app if the download fails.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace zalsario
{
    /// <summary>
    /// Entry point that callers use to start preloading for a given battle configuration.
    /// </summary>
    public interface IBattlePreLoader
    {
        /// <summary>
        /// Returns at once; the work happens in a coroutine, and completion is reported only
        /// through the injected signals.
        /// </summary>
        void PreLoadAssets(IBattleConfig battleConfig);            
    }

    /// <summary>
    /// Every field and signal here is per instance, and assetBundleGenericObject is shared between
    /// the bundle coroutine and its callbacks. Running two preloads at the same time on one
    /// instance would mix their bundle waits.
    /// </summary>
    public class BattlePreLoader : IBattlePreLoader
    {
        /// <summary>
        /// Dispatched with no arguments as the last steps of both load coroutines, so it fires only
        /// if every load before it finished without throwing.
        /// </summary>
        [Inject]
        public FinishedPreLoadBattleSignal finishedPreLoadBattleSignal { get; set; }
        /// <summary>
        /// Holds the assets cache, keyed by resource path or sound name, which every load step here
        /// checks first and then fills.
        /// </summary>
        [Inject]
        public IBattleAssetManager assetManager { get; set; }
        /// <summary>
        /// Loads and unloads local bundles, reports bundle results through
        /// HandleOnAssetBundleLoaded, and runs the delayed download whose result arrives through
        /// its OnAssetBundlesUpdated event.
        /// </summary>
        [Inject]
        public IAssetBundleManager assetBundleManager { get; set; }        
        /// <summary>
        /// The context's root object; its MonoBehaviour hosts both load coroutines and is the
        /// runner handed to every bundle load request.
        /// </summary>
        [Inject(strange.extensions.context.api.ContextKeys.CONTEXT_VIEW)]
        public GameObject contextView { get; set; }
        /// <summary>
        /// Dispatched with true right after finishedPreLoadBattleSignal, at the end of each load
        /// path.
        /// </summary>
        [Inject]
        public FinishedLoadingUIContextSignal finishedLoadingUIContext { get; set; }
        /// <summary>
        /// The injected configuration, read by the bundle callbacks; the coroutines instead use the
        /// config passed to PreLoadAssets.
        /// </summary>
        [Inject]
        public IBattleConfig battleConfig { get; set; }
        /// <summary>
        /// Dispatched only when a delayed bundle download reports failure.
        /// </summary>
        [Inject]
        public ResetAppSignal resetAppSignal { get; set; }
        /// <summary>
        /// Dispatched with "updating" and DELAYED_LOADING when a bundle load comes back with no
        /// bundle array, before the download starts.
        /// </summary>
        [Inject]
        public LoadPreloaderSignal loadPreloader { get; set; }

        /// <summary>
        /// Hand-off slot between the bundle coroutine and HandleOnAssetBundleLoaded. It holds null
        /// while a load is pending, then the loaded bundle, then the asset taken from it. Each
        /// bundle step clears it first, because otherwise its wait loop would see the previous
        /// object and go on at once.
        /// </summary>
        private UnityEngine.Object assetBundleGenericObject;
        /// <summary>
        /// Index of the stage being loaded. The delayed-download handlers read it to rebuild the
        /// standalone stage name, since the coroutine's loop variable is out of their reach.
        /// </summary>
        private int currentStageIndexToLoad = 0;
        /// <summary>
        /// Kept so HandleOnAssetBundlesUpdated can stop exactly the monitor coroutine that
        /// HandleOnAssetBundleLoaded started, since StopCoroutine needs the same IEnumerator
        /// instance.
        /// </summary>
        private IEnumerator tempDelayedDownloadMonitorRoutine;

        /// <summary>
        /// Both branches start a coroutine and return, so the caller must wait for
        /// finishedPreLoadBattleSignal rather than use the cache right after this call.
        /// </summary>
        public void PreLoadAssets(IBattleConfig battleConfig)
        {
            // Clears any hand-off left from an earlier run, so the first bundle wait does not go
            // on with an old object.
            assetBundleGenericObject = null;
            // The static bundle switch alone picks the path; the config has no say in which loader
            // runs.
            if(AssetBundleManager.useAssetBundles == true)
            {
                contextView.GetComponent<MonoBehaviour>().StartCoroutine(LoadAssetBundleAssets(battleConfig));
            }
            else
            {
                contextView.GetComponent<MonoBehaviour>().StartCoroutine(LoadAssets(battleConfig));
            }
        }

        /// <summary>
        /// Resources-only path. For each critter in each roster group, it caches the model, the
        /// icon, each skill icon, each non-empty effect prefab and each sound. It then caches the
        /// stage prefabs and the fixed set of default prefabs, skipping any key already cached with
        /// a non-null value.
        /// </summary>
        internal IEnumerator LoadAssets(IBattleConfig battleConfig)
        {
            // Lets the caller's frame finish before the first synchronous load.
            yield return null;

            // crittersRoster is jagged, one inner array per group, so a roster of two groups of
            // three critters walks six critters here.
            for(int t = 0; t < battleConfig.crittersRoster.Length; t++)
            {    
                for(int i = 0; i < battleConfig.crittersRoster[t].Length; i++)
                {
                    // The same critter type can appear more than once; the cache check below makes
                    // repeats cost nothing.
                    string critterType = battleConfig.crittersRoster[t][i].type;
                    // The lookup gives every path for this critter type, and those paths double as
                    // cache keys.
                    ICritterTypeLookup critterTypeLookup = CritterLookup.CritterReference(critterType);

                    //critter game object
                    if(assetManager.assets.ContainsKey(critterTypeLookup.urlGameObject) == false || assetManager.assets[critterTypeLookup.urlGameObject] == null)
                    {
                        // Resources.Load is synchronous, so the object is ready here. A missing
                        // path gives null, which is still stored and makes a later run try again.
                        UnityEngine.Object critterAssetObj = Resources.Load(critterTypeLookup.urlGameObject);
                        // Yielding a plain object only delays one frame, which spreads the loads
                        // over frames without waiting on anything.
                        yield return critterAssetObj;                        

                        // Replaces an entry that is present but null, and otherwise adds a new
                        // one, so the key is never added twice.
                        if(assetManager.assets.ContainsKey(critterTypeLookup.urlGameObject) == true)
                            assetManager.assets[critterTypeLookup.urlGameObject] = critterAssetObj;
                        else
                            assetManager.assets.Add(critterTypeLookup.urlGameObject, critterAssetObj);
                    }

                    //critter icon
                    if(assetManager.assets.ContainsKey(critterTypeLookup.urlIcon) == false || assetManager.assets[critterTypeLookup.urlIcon] == null)
                    {
                        // Icons are loaded without a type filter, unlike the stage and default
                        // prefabs further down, which are loaded as GameObject.
                        UnityEngine.Object critterIconObj = Resources.Load(critterTypeLookup.urlIcon);
                        yield return critterIconObj;  

                        if(assetManager.assets.ContainsKey(critterTypeLookup.urlIcon) == true)
                            assetManager.assets[critterTypeLookup.urlIcon] = critterIconObj;
                        else                        
                            assetManager.assets.Add(critterTypeLookup.urlIcon, critterIconObj);
                    }

                    //critter skills icon
                    for(int s = 0; s < critterTypeLookup.skills.Length; s++)
                    {
                        // Several skills or critters may share one icon path; once it has been
                        // cached non-null, later checks skip it.
                        if(assetManager.assets.ContainsKey(critterTypeLookup.skills[s].urlSkillIcon) == false || assetManager.assets[critterTypeLookup.skills[s].urlSkillIcon] == null)
                        {
                            UnityEngine.Object critterSkillIconObj = Resources.Load(critterTypeLookup.skills[s].urlSkillIcon);
                            yield return critterSkillIconObj;

                            if(assetManager.assets.ContainsKey(critterTypeLookup.skills[s].urlSkillIcon) == true)
                                assetManager.assets[critterTypeLookup.skills[s].urlSkillIcon] = critterSkillIconObj;
                            else
                                assetManager.assets.Add(critterTypeLookup.skills[s].urlSkillIcon, critterSkillIconObj);
                        }
                    }

                    //critter skills gfx
                    for(int g = 0; g < critterTypeLookup.gfx.Length; g++)
                    {
                        // Effect names in the critter lookup are resolved to a resource path
                        // through a second lookup before loading.
                        ISkillGFXTypeLookup gfxTypeLookUp = SkillGFXLookup.GFXReference(critterTypeLookup.gfx[g]);
                        // An effect entry with an empty url has nothing to load, so it is skipped
                        // without touching the cache.
                        if(gfxTypeLookUp.url.Equals(string.Empty))
                            continue;

                        // The cache key is the resolved url, not the effect name from the critter
                        // lookup.
                        if(assetManager.assets.ContainsKey(gfxTypeLookUp.url) == false || assetManager.assets[gfxTypeLookUp.url] == null)
                        {
                            UnityEngine.Object gfxObj = Resources.Load(gfxTypeLookUp.url);
                            yield return gfxObj;  

                            if(assetManager.assets.ContainsKey(gfxTypeLookUp.url) == true)
                                assetManager.assets[gfxTypeLookUp.url] = gfxObj;
                            else
                                assetManager.assets.Add(gfxTypeLookUp.url, gfxObj);
                        }
                    }

                    //critter skills sfx
                    for(int s = 0; s < critterTypeLookup.sfx.Length; s++)
                    {
                        // Sounds are cached under their bare name, while the load below adds the
                        // SFX/ folder, so code that reads sounds must use the bare name as the
                        // key.
                        string sfxName = critterTypeLookup.sfx[s];

                        //sfx
                        if(assetManager.assets.ContainsKey(sfxName) == false || assetManager.assets[sfxName] == null)
                        {
                            // For example, a sound named hit1 is loaded from SFX/hit1 and stored
                            // under the key hit1.
                            UnityEngine.Object sfxObj = Resources.Load("SFX/" + sfxName);
                            yield return sfxObj;

                            if(assetManager.assets.ContainsKey(sfxName) == true)
                                assetManager.assets[sfxName] = sfxObj;
                            else
                                assetManager.assets.Add(sfxName, sfxObj);
                        }
                    }
                }
            }

            // Other battle types load just the one stage already set in the config.
            int numStages = 1;
            if(battleConfig.battleType == BATTLE_TYPE.STANDALONE)
            {
                // Standalone battles preload every stage in the static list, so a list of three
                // stages gives three passes.
                numStages = StandaloneBattleManager.battleStages.Count;
            }
            
            // Each pass loads the stage named by stageBackground, so in standalone mode the config
            // is rewritten to each stage in turn.
            for(int i = 0; i < numStages; i++)
            {
                if(battleConfig.battleType == BATTLE_TYPE.STANDALONE)
                {
                    // This writes to the shared config object, so for the length of this loop
                    // stageBackground does not hold the stage the battle will start on.
                    battleConfig.stageBackground = StandaloneBattleManager.battleStages[i];
                }

                string ASSET_BATTLE_STAGE = battleConfig.stageBackground;
                // The stage key is the bare stage name, while the load path adds the lookup's url
                // prefix.
                if (assetManager.assets.ContainsKey(ASSET_BATTLE_STAGE) == false || assetManager.assets[ASSET_BATTLE_STAGE] == null)
                {
                    // The generic overload returns null if the resource is missing or is not a
                    // GameObject.
                    UnityEngine.Object stageObj = Resources.Load<GameObject>(BattleStageLookup.urlPrefix + ASSET_BATTLE_STAGE);
                    yield return stageObj;

                    if(assetManager.assets.ContainsKey(ASSET_BATTLE_STAGE) == true)
                        assetManager.assets[ASSET_BATTLE_STAGE] = stageObj;
                    else
                        assetManager.assets.Add(ASSET_BATTLE_STAGE, stageObj);
                }
            }

            if(battleConfig.battleType == BATTLE_TYPE.STANDALONE)
            {
                // Puts the config back on the first stage after the loop has cycled through all of
                // them, so the battle begins on stage zero.
                battleConfig.stageBackground = StandaloneBattleManager.battleStages[0];
            }

            // The remaining prefabs come from the static default url table. Each one is looked up
            // by a fixed key and cached under its resource path, so the table must hold every key
            // used below or the lookup fails.
            string ASSET_BATTLE_STAGE_PLACEHOLDER = BattleAssetManager.defaultAssetUrls["stage_default"];
            if (assetManager.assets.ContainsKey(ASSET_BATTLE_STAGE_PLACEHOLDER) == false || assetManager.assets[ASSET_BATTLE_STAGE_PLACEHOLDER] == null)
            {
                UnityEngine.Object stageObj = Resources.Load<GameObject>(ASSET_BATTLE_STAGE_PLACEHOLDER);
                yield return stageObj;

                if(assetManager.assets.ContainsKey(ASSET_BATTLE_STAGE_PLACEHOLDER) == true)
                    assetManager.assets[ASSET_BATTLE_STAGE_PLACEHOLDER] = stageObj;
                else
                    assetManager.assets.Add(ASSET_BATTLE_STAGE_PLACEHOLDER , stageObj);
            }

            // The same check, load and store sequence is repeated for each default prefab,
            // differing only in the table key.
            string ASSET_BATTLE_UI = BattleAssetManager.defaultAssetUrls["ngui"];
            if (assetManager.assets.ContainsKey(ASSET_BATTLE_UI) == false || assetManager.assets[ASSET_BATTLE_UI] == null)
            {
                UnityEngine.Object uiObj = Resources.Load<GameObject>(ASSET_BATTLE_UI);
                yield return uiObj;

                if(assetManager.assets.ContainsKey(ASSET_BATTLE_UI) == true)
                    assetManager.assets[ASSET_BATTLE_UI] = uiObj;
                else
                    assetManager.assets.Add(ASSET_BATTLE_UI, uiObj);
            }

            string ASSET_BATTLE_MINIGAME = BattleAssetManager.defaultAssetUrls["minigame"];
            if (assetManager.assets.ContainsKey(ASSET_BATTLE_MINIGAME) == false || assetManager.assets[ASSET_BATTLE_MINIGAME] == null)
            {
                UnityEngine.Object minigameObj = Resources.Load<GameObject>(ASSET_BATTLE_MINIGAME);
                yield return minigameObj;

                if(assetManager.assets.ContainsKey(ASSET_BATTLE_MINIGAME) == true)
                    assetManager.assets[ASSET_BATTLE_MINIGAME] = minigameObj;
                else
                    assetManager.assets.Add(ASSET_BATTLE_MINIGAME, minigameObj);
            }

            string ASSET_BATTLE_COUNTDOWN = BattleAssetManager.defaultAssetUrls["countdown"];
            if (assetManager.assets.ContainsKey(ASSET_BATTLE_COUNTDOWN) == false || assetManager.assets[ASSET_BATTLE_COUNTDOWN] == null)
            {
                UnityEngine.Object countdownObj = Resources.Load<GameObject>(ASSET_BATTLE_COUNTDOWN);
                yield return countdownObj;

                if(assetManager.assets.ContainsKey(ASSET_BATTLE_COUNTDOWN) == true)
                    assetManager.assets[ASSET_BATTLE_COUNTDOWN] = countdownObj;
                else
                    assetManager.assets.Add(ASSET_BATTLE_COUNTDOWN, countdownObj);
            }

            string ASSET_BATTLE_DAMAGEHIT = BattleAssetManager.defaultAssetUrls["damagehit"];
            if (assetManager.assets.ContainsKey(ASSET_BATTLE_DAMAGEHIT) == false || assetManager.assets[ASSET_BATTLE_DAMAGEHIT] == null)
            {
                UnityEngine.Object damageHitObj = Resources.Load<GameObject>(ASSET_BATTLE_DAMAGEHIT);
                yield return damageHitObj;

                if(assetManager.assets.ContainsKey(ASSET_BATTLE_DAMAGEHIT) == true)
                    assetManager.assets[ASSET_BATTLE_DAMAGEHIT] = damageHitObj;
                else
                    assetManager.assets.Add(ASSET_BATTLE_DAMAGEHIT, damageHitObj);
            }

            string ASSET_BATTLE_VICTORY = BattleAssetManager.defaultAssetUrls["victory"];
            if (assetManager.assets.ContainsKey(ASSET_BATTLE_VICTORY) == false || assetManager.assets[ASSET_BATTLE_VICTORY] == null)
            {
                UnityEngine.Object victoryObj = Resources.Load<GameObject>(ASSET_BATTLE_VICTORY);
                yield return victoryObj;

                if(assetManager.assets.ContainsKey(ASSET_BATTLE_VICTORY) == true)
                    assetManager.assets[ASSET_BATTLE_VICTORY] = victoryObj;
                else
                    assetManager.assets.Add(ASSET_BATTLE_VICTORY, victoryObj);
            }

            string ASSET_BATTLE_REWARDS = BattleAssetManager.defaultAssetUrls["rewards"];
            if (assetManager.assets.ContainsKey(ASSET_BATTLE_REWARDS) == false || assetManager.assets[ASSET_BATTLE_REWARDS] == null)
            {
                UnityEngine.Object rewardsObj = Resources.Load<GameObject>(ASSET_BATTLE_REWARDS);
                yield return rewardsObj;

                if(assetManager.assets.ContainsKey(ASSET_BATTLE_REWARDS) == true)
                    assetManager.assets[ASSET_BATTLE_REWARDS] = rewardsObj;
                else
                    assetManager.assets.Add(ASSET_BATTLE_REWARDS, rewardsObj);
            }

            string ASSET_BATTLE_DIEPARTICLES = BattleAssetManager.defaultAssetUrls["die_particles"];
            if (assetManager.assets.ContainsKey(ASSET_BATTLE_DIEPARTICLES) == false || assetManager.assets[ASSET_BATTLE_DIEPARTICLES] == null)
            {
                UnityEngine.Object gfxDieObj = Resources.Load<GameObject>(ASSET_BATTLE_DIEPARTICLES);
                yield return gfxDieObj;

                if(assetManager.assets.ContainsKey(ASSET_BATTLE_DIEPARTICLES) == true)
                    assetManager.assets[ASSET_BATTLE_DIEPARTICLES] = gfxDieObj;
                else
                    assetManager.assets.Add(ASSET_BATTLE_DIEPARTICLES, gfxDieObj);
            }

            string ASSET_BATTLE_EVADE = BattleAssetManager.defaultAssetUrls["evade"];
            if (assetManager.assets.ContainsKey(ASSET_BATTLE_EVADE) == false || assetManager.assets[ASSET_BATTLE_EVADE] == null)
            {
                UnityEngine.Object evadeObj = Resources.Load<GameObject>(ASSET_BATTLE_EVADE);
                yield return evadeObj;

                if(assetManager.assets.ContainsKey(ASSET_BATTLE_EVADE) == true)
                    assetManager.assets[ASSET_BATTLE_EVADE] = evadeObj;
                else
                    assetManager.assets.Add(ASSET_BATTLE_EVADE, evadeObj);
            }

            string ASSET_BATTLE_HIT_SMALL = BattleAssetManager.defaultAssetUrls["hit_small"];
            if (assetManager.assets.ContainsKey(ASSET_BATTLE_HIT_SMALL) == false || assetManager.assets[ASSET_BATTLE_HIT_SMALL] == null)
            {
                UnityEngine.Object hitSmallObj = Resources.Load<GameObject>(ASSET_BATTLE_HIT_SMALL);
                yield return hitSmallObj;

                if(assetManager.assets.ContainsKey(ASSET_BATTLE_HIT_SMALL) == true)
                    assetManager.assets[ASSET_BATTLE_HIT_SMALL] = hitSmallObj;
                else
                    assetManager.assets.Add(ASSET_BATTLE_HIT_SMALL, hitSmallObj);
            }

            string ASSET_BATTLE_HIT_BIG = BattleAssetManager.defaultAssetUrls["hit_big"];         
            if (assetManager.assets.ContainsKey(ASSET_BATTLE_HIT_BIG) == false || assetManager.assets[ASSET_BATTLE_HIT_BIG] == null)
            {
                UnityEngine.Object hitBigObj = Resources.Load<GameObject>(ASSET_BATTLE_HIT_BIG);
                yield return hitBigObj;

                if(assetManager.assets.ContainsKey(ASSET_BATTLE_HIT_BIG) == true)
                    assetManager.assets[ASSET_BATTLE_HIT_BIG] = hitBigObj;
                else
                    assetManager.assets.Add(ASSET_BATTLE_HIT_BIG, hitBigObj);
            }

            //fire off the signal that we're done with the load
            finishedPreLoadBattleSignal.Dispatch();
            // The UI context signal is sent only after the battle preload signal, and only when no
            // load step has thrown.
            finishedLoadingUIContext.Dispatch(true);
        }

        /// <summary>
        /// Bundle path. It mirrors LoadAssets, but critter models, skill effects, sounds, stages
        /// and the die, small hit and big hit prefabs come from local bundles. A missing asset
        /// throws, which ends the coroutine before either finished signal is sent.
        /// </summary>
        internal IEnumerator LoadAssetBundleAssets(IBattleConfig battleConfig)
        {
            // Lets the caller's frame finish before the first bundle request.
            yield return null;

            // Fetched once and passed to every bundle request as the object that runs its loading.
            MonoBehaviour mbRef = contextView.GetComponent<MonoBehaviour>();   
            for(int t = 0; t < battleConfig.crittersRoster.Length; t++)
            {    
                 for(int i = 0; i < battleConfig.crittersRoster[t].Length; i++)
                {
                    //reset
                    assetBundleGenericObject = null;

                    // Clearing the hand-off at the top of each critter means the model's bundle
                    // wait below starts from null.
                    string critterType = battleConfig.crittersRoster[t][i].type;
                    ICritterTypeLookup critterTypeLookup = CritterLookup.CritterReference(critterType);

                    //critter game object
                    string urlGameObjectAssetBundle = Utilities.FixLocalAssetBundleName(critterTypeLookup.abGOFileName);
                    // The model uses two names: abGOFileName picks the bundle and urlGameObject
                    // picks the asset inside it, while the raw urlGameObject stays the cache key.
                    string urlGameObjectAsset = Utilities.FixLocalAssetBundleAssetName(critterTypeLookup.urlGameObject);
                    // The bundle is requested only when the model is missing, so critters already
                    // cached cost no bundle load.
                    if(assetManager.assets.ContainsKey(critterTypeLookup.urlGameObject) == false || assetManager.assets[critterTypeLookup.urlGameObject] == null)
                    {
                        // Asynchronous; HandleOnAssetBundleLoaded is the callback that ends the
                        // wait below, or starts a delayed download.
                        assetBundleManager.LoadLocalAssetBundle(urlGameObjectAssetBundle, mbRef, HandleOnAssetBundleLoaded);                        
                        // Spins one frame at a time until the callback stores a bundle. If the
                        // callback never does, for example after a failed delayed download, this
                        // loop never ends.
                        while(assetBundleGenericObject == null)
                            yield return null;
                                                
                        // The field now goes from holding the bundle to holding the asset, loaded
                        // as a GameObject from the bundle that has just become available.
                        assetBundleGenericObject = assetBundleManager.LoadAssetBundleAsset(urlGameObjectAssetBundle, urlGameObjectAsset, typeof(GameObject)) as GameObject;
                        // A null here means the bundle loaded but the named asset was not in it,
                        // or was not a GameObject.
                        if(assetBundleGenericObject == null)
                        {   
                            // Throwing inside the coroutine ends it, so no further assets load and
                            // neither finished signal fires.
                            throw new Exception("wasn't able to load asset " + urlGameObjectAsset + " for asset bundle: " + urlGameObjectAssetBundle + ", please check the crc.txt file");
                        }
                        else
                        {
                            if(assetManager.assets.ContainsKey(critterTypeLookup.urlGameObject) == true)
                                assetManager.assets[critterTypeLookup.urlGameObject] = assetBundleGenericObject;
                            else
                                assetManager.assets.Add(critterTypeLookup.urlGameObject, assetBundleGenericObject);
                        }  
                        
                        // The bundle is fetched again by name because the field no longer holds it
                        // after the asset replaced it.
                        AssetBundle abGO = assetBundleManager.GetLoadedAssetBundle(urlGameObjectAssetBundle);
                        // The bundle is released as soon as its one asset is cached, passing false
                        // as every unload in this coroutine does.
                        assetBundleManager.UnloadLocalAssetBundle(abGO, false);
                    }

                    //critter icon
                    if(assetManager.assets.ContainsKey(critterTypeLookup.urlIcon) == false || assetManager.assets[critterTypeLookup.urlIcon] == null)
                    {
                        // Icons still come from Resources on this path, with the same one-frame
                        // yield as in LoadAssets.
                        UnityEngine.Object critterIconObj = Resources.Load(critterTypeLookup.urlIcon);
                        yield return critterIconObj;

                        if(assetManager.assets.ContainsKey(critterTypeLookup.urlIcon) == true)
                            assetManager.assets[critterTypeLookup.urlIcon] = critterIconObj;
                        else                        
                            assetManager.assets.Add(critterTypeLookup.urlIcon, critterIconObj);
                    }

                    //critter skills icon
                    for(int s = 0; s < critterTypeLookup.skills.Length; s++)
                    {
                        if(assetManager.assets.ContainsKey(critterTypeLookup.skills[s].urlSkillIcon) == false || assetManager.assets[critterTypeLookup.skills[s].urlSkillIcon] == null)
                        {
                            UnityEngine.Object critterSkillIconObj = Resources.Load(critterTypeLookup.skills[s].urlSkillIcon);
                            yield return critterSkillIconObj;

                            if(assetManager.assets.ContainsKey(critterTypeLookup.skills[s].urlSkillIcon) == true)
                                assetManager.assets[critterTypeLookup.skills[s].urlSkillIcon] = critterSkillIconObj;
                            else
                                assetManager.assets.Add(critterTypeLookup.skills[s].urlSkillIcon, critterSkillIconObj);
                        }
                    }

                    //critter skills gfx
                    for(int g = 0; g < critterTypeLookup.gfx.Length; g++)
                    {
                        // Effect names resolve through the effect lookup, and empty urls are
                        // skipped as in the Resources path.
                        ISkillGFXTypeLookup gfxTypeLookUp = SkillGFXLookup.GFXReference(critterTypeLookup.gfx[g]);
                        if(gfxTypeLookUp.url.Equals(string.Empty))
                            continue;

                        //reset
                        assetBundleGenericObject = null;

                        // Unlike the critter model, one effect url gives both the bundle name and
                        // the asset name.
                        string urlGFXAssetBundle = Utilities.FixLocalAssetBundleName(gfxTypeLookUp.url);
                        string urlGFXAsset = Utilities.FixLocalAssetBundleAssetName(gfxTypeLookUp.url);
                        // The clear above runs for each effect, even for ones already cached, so
                        // the next bundle wait always starts from null.
                        if(assetManager.assets.ContainsKey(gfxTypeLookUp.url) == false || assetManager.assets[gfxTypeLookUp.url] == null)
                        {
                            // The same callback is used for every kind of bundle, including the
                            // delayed-download branch, which only knows about stages.
                            assetBundleManager.LoadLocalAssetBundle(urlGFXAssetBundle, mbRef, HandleOnAssetBundleLoaded);
                            while(assetBundleGenericObject == null)
                                yield return null;
                                                    
                            assetBundleGenericObject = assetBundleManager.LoadAssetBundleAsset(urlGFXAssetBundle, urlGFXAsset, typeof(GameObject)) as GameObject;
                            if(assetBundleGenericObject == null)
                            {   
                                throw new Exception("wasn't able to load asset " + urlGFXAsset + " for asset bundle: " + urlGFXAssetBundle + ", please check the crc.txt file");
                            }
                            else
                            {
                                if(assetManager.assets.ContainsKey(gfxTypeLookUp.url) == true)
                                    assetManager.assets[gfxTypeLookUp.url] = assetBundleGenericObject;
                                else
                                    assetManager.assets.Add(gfxTypeLookUp.url, assetBundleGenericObject);
                            }  
                            
                            AssetBundle abGFX = assetBundleManager.GetLoadedAssetBundle(urlGFXAssetBundle);
                            assetBundleManager.UnloadLocalAssetBundle(abGFX, false);
                        }
                    }

                    //critter skills sfx
                    for(int s = 0; s < critterTypeLookup.sfx.Length; s++)
                    {
                        // Sound bundles are named after the bare sound name, and the asset is
                        // loaded as AudioClip rather than GameObject.
                        string sfxName = critterTypeLookup.sfx[s];
                        //reset
                        assetBundleGenericObject = null;

                        string urlSFXAssetBundle = Utilities.FixLocalAssetBundleName(sfxName);
                        string urlSFXAsset = Utilities.FixLocalAssetBundleAssetName(sfxName);

                        //sfx
                        if(assetManager.assets.ContainsKey(sfxName) == false || assetManager.assets[sfxName] == null)
                        {
                            assetBundleManager.LoadLocalAssetBundle(urlSFXAssetBundle, mbRef, HandleOnAssetBundleLoaded);
                            while(assetBundleGenericObject == null)
                                yield return null;

                            // The cast gives null for an object that is not an audio clip, and the
                            // check below treats that as missing.
                            assetBundleGenericObject = assetBundleManager.LoadAssetBundleAsset(urlSFXAssetBundle, urlSFXAsset, typeof(AudioClip)) as AudioClip;
                            if(assetBundleGenericObject == null)
                            {   
                                throw new Exception("wasn't able to load asset " + urlSFXAsset + " for asset bundle: " + urlSFXAssetBundle + ", please check the crc.txt file");
                            }
                            else
                            {
                                if(assetManager.assets.ContainsKey(sfxName) == true)
                                    assetManager.assets[sfxName] = assetBundleGenericObject;
                                else
                                    assetManager.assets.Add(sfxName, assetBundleGenericObject);
                            }

                            // Released right after caching, as with the model and effect bundles.
                            AssetBundle abSFX = assetBundleManager.GetLoadedAssetBundle(urlSFXAssetBundle);
                            assetBundleManager.UnloadLocalAssetBundle(abSFX, false);
                        }
                    }
                }
            }

            //reset
            assetBundleGenericObject = null;

            // Uses the same stage counting as LoadAssets: one stage for other battle types, the
            // whole static list for standalone.
            int numStages = 1;
            if(battleConfig.battleType == BATTLE_TYPE.STANDALONE)
            {
                numStages = StandaloneBattleManager.battleStages.Count;
            }

            for(int i = 0; i < numStages; i++)
            {
                // Recorded before the load so that a delayed download started by the callback can
                // rebuild the same stage name.
                currentStageIndexToLoad = i;

                if(battleConfig.battleType == BATTLE_TYPE.STANDALONE)
                {
                    // Rewrites the shared config to the stage for this pass; it is reset to stage
                    // zero after the loop.
                    battleConfig.stageBackground = StandaloneBattleManager.battleStages[i];
                }

                // The bare stage name is the cache key, and both bundle and asset names are
                // derived from it.
                string ASSET_BATTLE_STAGE = battleConfig.stageBackground;
                string urlBattleStageAssetBundle = Utilities.FixLocalAssetBundleName(ASSET_BATTLE_STAGE);
                string urlBattleStageAsset = Utilities.FixLocalAssetBundleAssetName(ASSET_BATTLE_STAGE);
                if (assetManager.assets.ContainsKey(ASSET_BATTLE_STAGE) == false || assetManager.assets[ASSET_BATTLE_STAGE] == null)
                {
                    // A stage bundle that is not on the device takes the delayed-download branch
                    // of the callback, and this loop keeps waiting until the retried load stores a
                    // bundle.
                    assetBundleManager.LoadLocalAssetBundle(urlBattleStageAssetBundle, mbRef, HandleOnAssetBundleLoaded);
                    while(assetBundleGenericObject == null)
                        yield return null;

                    // Loaded as a GameObject once the wait has ended, whether the bundle was local
                    // from the start or arrived by delayed download.
                    assetBundleGenericObject = assetBundleManager.LoadAssetBundleAsset(urlBattleStageAssetBundle, urlBattleStageAsset, typeof(GameObject)) as GameObject;
                    if(assetBundleGenericObject == null)
                    {   
                        throw new Exception("wasn't able to load asset " + urlBattleStageAsset + " for asset bundle: " + urlBattleStageAssetBundle + ", please check the crc.txt file");
                    }
                    else
                    {
                        if(assetManager.assets.ContainsKey(ASSET_BATTLE_STAGE) == true)
                            assetManager.assets[ASSET_BATTLE_STAGE] = assetBundleGenericObject;
                        else
                            assetManager.assets.Add(ASSET_BATTLE_STAGE, assetBundleGenericObject);
                    }  
                    
                    // Fetched by name and released, the same as the critter bundles.
                    AssetBundle abBattleStage = assetBundleManager.GetLoadedAssetBundle(urlBattleStageAssetBundle);
                    assetBundleManager.UnloadLocalAssetBundle(abBattleStage, false);
                }
            }

            // Leaves the config on the first stage, matching the Resources path.
            if(battleConfig.battleType == BATTLE_TYPE.STANDALONE)
            {
                battleConfig.stageBackground = StandaloneBattleManager.battleStages[0];
            }

            // The placeholder stage and the next default prefabs still come from Resources on this
            // path.
            string ASSET_BATTLE_STAGE_PLACEHOLDER = BattleAssetManager.defaultAssetUrls["stage_default"];
            if (assetManager.assets.ContainsKey(ASSET_BATTLE_STAGE_PLACEHOLDER) == false || assetManager.assets[ASSET_BATTLE_STAGE_PLACEHOLDER] == null)
            {
                UnityEngine.Object stageObj = Resources.Load<GameObject>(ASSET_BATTLE_STAGE_PLACEHOLDER);
                yield return stageObj;

                if(assetManager.assets.ContainsKey(ASSET_BATTLE_STAGE_PLACEHOLDER) == true)
                    assetManager.assets[ASSET_BATTLE_STAGE_PLACEHOLDER] = stageObj;
                else
                    assetManager.assets.Add(ASSET_BATTLE_STAGE_PLACEHOLDER , stageObj);
            }

            string ASSET_BATTLE_UI = BattleAssetManager.defaultAssetUrls["ngui"];
            if (assetManager.assets.ContainsKey(ASSET_BATTLE_UI) == false || assetManager.assets[ASSET_BATTLE_UI] == null)
            {
                UnityEngine.Object uiObj = Resources.Load<GameObject>(ASSET_BATTLE_UI);
                yield return uiObj;

                if(assetManager.assets.ContainsKey(ASSET_BATTLE_UI) == true)
                    assetManager.assets[ASSET_BATTLE_UI] = uiObj;
                else
                    assetManager.assets.Add(ASSET_BATTLE_UI, uiObj);
            }

            string ASSET_BATTLE_MINIGAME = BattleAssetManager.defaultAssetUrls["minigame"];
            if (assetManager.assets.ContainsKey(ASSET_BATTLE_MINIGAME) == false || assetManager.assets[ASSET_BATTLE_MINIGAME] == null)
            {
                UnityEngine.Object minigameObj = Resources.Load<GameObject>(ASSET_BATTLE_MINIGAME);
                yield return minigameObj;

                if(assetManager.assets.ContainsKey(ASSET_BATTLE_MINIGAME) == true)
                    assetManager.assets[ASSET_BATTLE_MINIGAME] = minigameObj;
                else
                    assetManager.assets.Add(ASSET_BATTLE_MINIGAME, minigameObj);
            }

            string ASSET_BATTLE_COUNTDOWN = BattleAssetManager.defaultAssetUrls["countdown"];
            if (assetManager.assets.ContainsKey(ASSET_BATTLE_COUNTDOWN) == false || assetManager.assets[ASSET_BATTLE_COUNTDOWN] == null)
            {
                UnityEngine.Object countdownObj = Resources.Load<GameObject>(ASSET_BATTLE_COUNTDOWN);
                yield return countdownObj;

                if(assetManager.assets.ContainsKey(ASSET_BATTLE_COUNTDOWN) == true)
                    assetManager.assets[ASSET_BATTLE_COUNTDOWN] = countdownObj;
                else
                    assetManager.assets.Add(ASSET_BATTLE_COUNTDOWN, countdownObj);
            }

            string ASSET_BATTLE_DAMAGEHIT = BattleAssetManager.defaultAssetUrls["damagehit"];
            if (assetManager.assets.ContainsKey(ASSET_BATTLE_DAMAGEHIT) == false || assetManager.assets[ASSET_BATTLE_DAMAGEHIT] == null)
            {
                UnityEngine.Object damageHitObj = Resources.Load<GameObject>(ASSET_BATTLE_DAMAGEHIT);
                yield return damageHitObj;

                if(assetManager.assets.ContainsKey(ASSET_BATTLE_DAMAGEHIT) == true)
                    assetManager.assets[ASSET_BATTLE_DAMAGEHIT] = damageHitObj;
                else
                    assetManager.assets.Add(ASSET_BATTLE_DAMAGEHIT, damageHitObj);
            }

            string ASSET_BATTLE_VICTORY = BattleAssetManager.defaultAssetUrls["victory"];
            if (assetManager.assets.ContainsKey(ASSET_BATTLE_VICTORY) == false || assetManager.assets[ASSET_BATTLE_VICTORY] == null)
            {
                UnityEngine.Object victoryObj = Resources.Load<GameObject>(ASSET_BATTLE_VICTORY);
                yield return victoryObj;

                if(assetManager.assets.ContainsKey(ASSET_BATTLE_VICTORY) == true)
                    assetManager.assets[ASSET_BATTLE_VICTORY] = victoryObj;
                else
                    assetManager.assets.Add(ASSET_BATTLE_VICTORY, victoryObj);
            }

            string ASSET_BATTLE_REWARDS = BattleAssetManager.defaultAssetUrls["rewards"];
            if (assetManager.assets.ContainsKey(ASSET_BATTLE_REWARDS) == false || assetManager.assets[ASSET_BATTLE_REWARDS] == null)
            {
                UnityEngine.Object rewardsObj = Resources.Load<GameObject>(ASSET_BATTLE_REWARDS);
                yield return rewardsObj;

                if(assetManager.assets.ContainsKey(ASSET_BATTLE_REWARDS) == true)
                    assetManager.assets[ASSET_BATTLE_REWARDS] = rewardsObj;
                else
                    assetManager.assets.Add(ASSET_BATTLE_REWARDS, rewardsObj);
            }

            //reset
            assetBundleGenericObject = null;
            // Die particles are one of the three default prefabs taken from a bundle here. The
            // clear just above makes the wait start from null, and the table entry is turned into
            // both bundle and asset names.
            string ASSET_BATTLE_DIEPARTICLES = BattleAssetManager.defaultAssetUrls["die_particles"];    
            string urlKOGOAssetBundle = Utilities.FixLocalAssetBundleName(ASSET_BATTLE_DIEPARTICLES);
            string urlKOGOAsset = Utilities.FixLocalAssetBundleAssetName(ASSET_BATTLE_DIEPARTICLES);
            if (assetManager.assets.ContainsKey(ASSET_BATTLE_DIEPARTICLES) == false || assetManager.assets[ASSET_BATTLE_DIEPARTICLES] == null)
            {
                // Same request and wait sequence as the critter bundles, with the same callback.
                assetBundleManager.LoadLocalAssetBundle(urlKOGOAssetBundle, mbRef, HandleOnAssetBundleLoaded);
                while(assetBundleGenericObject == null)
                    yield return null;

                assetBundleGenericObject = assetBundleManager.LoadAssetBundleAsset(urlKOGOAssetBundle, urlKOGOAsset, typeof(GameObject)) as GameObject;
                if(assetBundleGenericObject == null)
                {   
                    throw new Exception("wasn't able to load asset " + urlKOGOAsset + " for asset bundle: " + urlKOGOAssetBundle + ", please check the crc.txt file");
                }
                else
                {
                    if(assetManager.assets.ContainsKey(ASSET_BATTLE_DIEPARTICLES) == true)
                        assetManager.assets[ASSET_BATTLE_DIEPARTICLES] = assetBundleGenericObject;
                    else
                        assetManager.assets.Add(ASSET_BATTLE_DIEPARTICLES, assetBundleGenericObject);
                }  
                
                AssetBundle abKOGO = assetBundleManager.GetLoadedAssetBundle(urlKOGOAssetBundle);
                assetBundleManager.UnloadLocalAssetBundle(abKOGO, false);
            }

            // The evade prefab comes from Resources on both paths.
            string ASSET_BATTLE_EVADE = BattleAssetManager.defaultAssetUrls["evade"];
            if (assetManager.assets.ContainsKey(ASSET_BATTLE_EVADE) == false || assetManager.assets[ASSET_BATTLE_EVADE] == null)
            {
                UnityEngine.Object evadeObj = Resources.Load<GameObject>(ASSET_BATTLE_EVADE);
                yield return evadeObj;

                if(assetManager.assets.ContainsKey(ASSET_BATTLE_EVADE) == true)
                    assetManager.assets[ASSET_BATTLE_EVADE] = evadeObj;
                else
                    assetManager.assets.Add(ASSET_BATTLE_EVADE, evadeObj);
            }
            
            //reset
            assetBundleGenericObject = null;
            // The small hit prefab is taken from a bundle, with the hand-off cleared just before
            // so the wait below does not end early.
            string ASSET_BATTLE_HIT_SMALL = BattleAssetManager.defaultAssetUrls["hit_small"];       
            string urlHitSmallAssetBundle = Utilities.FixLocalAssetBundleName(ASSET_BATTLE_HIT_SMALL);
            string urlHitSmallAsset = Utilities.FixLocalAssetBundleAssetName(ASSET_BATTLE_HIT_SMALL);
            if (assetManager.assets.ContainsKey(ASSET_BATTLE_HIT_SMALL) == false || assetManager.assets[ASSET_BATTLE_HIT_SMALL] == null)
            {
                assetBundleManager.LoadLocalAssetBundle(urlHitSmallAssetBundle, mbRef, HandleOnAssetBundleLoaded);
                while(assetBundleGenericObject == null)
                    yield return null;

                assetBundleGenericObject = assetBundleManager.LoadAssetBundleAsset(urlHitSmallAssetBundle, urlHitSmallAsset, typeof(GameObject)) as GameObject;
                if(assetBundleGenericObject == null)
                {   
                    throw new Exception("wasn't able to load asset " + urlHitSmallAsset + " for asset bundle: " + urlHitSmallAssetBundle + ", please check the crc.txt file");
                }
                else
                {
                    if(assetManager.assets.ContainsKey(ASSET_BATTLE_HIT_SMALL) == true)
                        assetManager.assets[ASSET_BATTLE_HIT_SMALL] = assetBundleGenericObject;
                    else
                        assetManager.assets.Add(ASSET_BATTLE_HIT_SMALL, assetBundleGenericObject);
                } 
                
                AssetBundle abHitSmall = assetBundleManager.GetLoadedAssetBundle(urlHitSmallAssetBundle);
                assetBundleManager.UnloadLocalAssetBundle(abHitSmall, false);
            }

            //reset
            assetBundleGenericObject = null;
            // The big hit prefab follows the same steps as the small hit prefab.
            string ASSET_BATTLE_HIT_BIG = BattleAssetManager.defaultAssetUrls["hit_big"];
            string urlHitBigAssetBundle = Utilities.FixLocalAssetBundleName(ASSET_BATTLE_HIT_BIG);
            string urlHitBigAsset = Utilities.FixLocalAssetBundleAssetName(ASSET_BATTLE_HIT_BIG);
            if (assetManager.assets.ContainsKey(ASSET_BATTLE_HIT_BIG) == false || assetManager.assets[ASSET_BATTLE_HIT_BIG] == null)
            {
                assetBundleManager.LoadLocalAssetBundle(urlHitBigAssetBundle, mbRef, HandleOnAssetBundleLoaded);
                while(assetBundleGenericObject == null)
                    yield return null;

                assetBundleGenericObject = assetBundleManager.LoadAssetBundleAsset(urlHitBigAssetBundle, urlHitBigAsset, typeof(GameObject)) as GameObject;
                if(assetBundleGenericObject == null)
                {   
                    throw new Exception("wasn't able to load asset " + urlHitBigAsset + " for asset bundle: " + urlHitBigAssetBundle + ", please check the crc.txt file");
                }
                else
                {
                    if(assetManager.assets.ContainsKey(ASSET_BATTLE_HIT_BIG) == true)
                        assetManager.assets[ASSET_BATTLE_HIT_BIG] = assetBundleGenericObject;
                    else
                        assetManager.assets.Add(ASSET_BATTLE_HIT_BIG, assetBundleGenericObject);
                }  
                
                AssetBundle abHitBig = assetBundleManager.GetLoadedAssetBundle(urlHitBigAssetBundle);
                assetBundleManager.UnloadLocalAssetBundle(abHitBig, false);
            }
            
            // A last sweep over any local bundles still loaded, passing false as the single
            // unloads do.
            assetBundleManager.UnloadAllLocalAssetBundles(false);

            // Reached only when every bundle asset was found, since any miss above throws first.
            Debug.Log("just finished loading assets");
                        
            //fire off the signal that we're done with the load
            finishedPreLoadBattleSignal.Dispatch();
            // The same signal order as the Resources path: battle preload done, then the UI
            // context with true.
            finishedLoadingUIContext.Dispatch(true);
        }

        /// <summary>
        /// Callback for every local bundle request made here. A null bundle array is taken to mean
        /// the bundle is not on the device yet, and a delayed download starts for the current
        /// stage. An empty array throws. Otherwise the first bundle goes into the hand-off field,
        /// which releases the waiting coroutine.
        /// </summary>
        internal void HandleOnAssetBundleLoaded(object sender, AssetBundleEventArgs e)
        {
            // In this branch the hand-off field stays null, so the coroutine keeps waiting through
            // the whole download.
            if(e.assetBundles == null)
            {
                // Logs the missing bundle and then shows the updating preloader through the signal
                // below.
                Debug.Log("probably a delayed asset bundle, trying to download from net");
                loadPreloader.Dispatch("updating", PRELOADER_TYPE.DELAYED_LOADING);
                if(battleConfig.battleType == BATTLE_TYPE.STANDALONE)
                {
                    battleConfig.stageBackground = StandaloneBattleManager.battleStages[currentStageIndexToLoad];
                }
                string ASSET_BATTLE_STAGE = battleConfig.stageBackground;       
                // The download list is keyed by file name only, so for a stage path such as
                // prefix/stageA the key is stageA.
                string abFileName = Path.GetFileName(BattleStageLookup.urlPrefix + ASSET_BATTLE_STAGE);
                // The first entry in the list for that file is its size, held as text. It must be
                // there and be numeric, or the lookup or the conversion below throws.
                string byteSize = AssetBundleDownloadList.abDelayedDownloadList[abFileName][0];
                // Subscribed before the update starts so the result cannot be missed;
                // HandleOnAssetBundlesUpdated removes this subscription itself.
                assetBundleManager.OnAssetBundlesUpdated += HandleOnAssetBundlesUpdated;                
                // Requests a download of the one stage bundle, with the size converted to an
                // unsigned number, run on the main bootstrap object rather than the context view.
                assetBundleManager.UpdateDelayedAssetBundles(new string[] { BattleStageLookup.urlPrefix + ASSET_BATTLE_STAGE }, new uint[] { Convert.ToUInt32(byteSize) }, MainBootstrap.mainBootStrap);
                // The monitor is kept in a field because the update handler needs this exact
                // instance to stop it.
                tempDelayedDownloadMonitorRoutine = MonitorABDownloadProgress();
                MainBootstrap.mainBootStrap.StartCoroutine(tempDelayedDownloadMonitorRoutine);
            }
            else if(e.assetBundles.Length == 0)
            {
                // An empty, non-null array is treated as a hard failure, thrown from inside the
                // callback.
                throw new UnityException("could not load preload local asset bundle for battle");
            }
            else//asset was found in asset bundle
            {
                // Hands the first bundle to the waiting coroutine. Any bundle other than index
                // zero is ignored.
                assetBundleGenericObject = e.assetBundles[0];
                return;
            }            
        }

        /// <summary>
        /// Logs file and overall download progress once a second. It has no exit of its own and
        /// ends only when HandleOnAssetBundlesUpdated stops it.
        /// </summary>
        private IEnumerator MonitorABDownloadProgress()
        {
            while(true)
            {
                Debug.Log("delayed quest ab file download progress: " + assetBundleManager.FileProgress());
                Debug.Log("delayed quest ab overall download progress: " + assetBundleManager.Progress());
                // One wait per second, so each loop writes two log lines each second.
                yield return new WaitForSeconds(1f);
            }
        }

        /// <summary>
        /// Runs when the delayed download finishes. It removes its own subscription and stops the
        /// progress monitor. On success it asks for the stage bundle again through the normal
        /// callback, and on failure it resets the app.
        /// </summary>
        private void HandleOnAssetBundlesUpdated(object sender, AssetBundleEventArgs e)
        {
            // Unsubscribing first makes this handler run once for each download started above.
            assetBundleManager.OnAssetBundlesUpdated -= HandleOnAssetBundlesUpdated;

            // Stops the monitor by the instance it was started with; the field is then cleared.
            MainBootstrap.mainBootStrap.StopCoroutine(tempDelayedDownloadMonitorRoutine);
            tempDelayedDownloadMonitorRoutine = null;

            // Only the success flag is read; the args' bundle list is not used here.
            if(e.updateSuccess == true)
            {
                Debug.Log("asset bundles updated successfuly");
                MonoBehaviour mbRef = contextView.GetComponent<MonoBehaviour>();
                // Rebuilds the standalone stage name from the recorded index, since the config may
                // have been rewritten since the download began.
                if(battleConfig.battleType == BATTLE_TYPE.STANDALONE)
                {
                    battleConfig.stageBackground = StandaloneBattleManager.battleStages[currentStageIndexToLoad];
                }
                string ASSET_BATTLE_STAGE = battleConfig.stageBackground;     
                string urlBattleStageAssetBundle = Utilities.FixLocalAssetBundleName(ASSET_BATTLE_STAGE);
                // This second request goes through HandleOnAssetBundleLoaded again. A bundle now
                // stored there releases the waiting coroutine, and another null result would start
                // a new download.
                assetBundleManager.LoadLocalAssetBundle(urlBattleStageAssetBundle, mbRef, HandleOnAssetBundleLoaded);
            }
            else
            {
                // The waiting coroutine is not released on this branch; recovery is left to the
                // reset signal.
                Debug.LogWarning("delayed asset bundles error encountered, please restart game");
                resetAppSignal.Dispatch();
            }
        }
    }
}

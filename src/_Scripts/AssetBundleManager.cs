/*
 * Keeps local copies of remote asset bundles in Application.persistentDataPath in step with a list
 * of online CRC versions, then loads bundles from those copies and takes single GameObjects,
 * Materials or scenes out of them. UpdateAssetBundles or UpdateDelayedAssetBundles start a
 * coroutine that handles each path in turn: if a local file exists it compares the CRC stored in
 * PlayerPrefs with the online one, and if not it asks the injected networking object for a
 * download URL, downloads the bundle, saves it and verifies it through Unity's cache. The retry
 * counters and currentWWW are instance state that the download coroutines change and that Progress
 * and FileProgress read. Loaded bundles live in two static dictionaries keyed by URL or scene
 * name, so every instance sees the same set; the Load* coroutines fill them and the Unload*
 * methods empty them. Results come back through events or a callback that is passed in, never
 * through the coroutines themselves.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;

namespace zalsario
{
	/// <summary>
	/// Methods that take a MonoBehaviour run their work as coroutines on it, so that object must
	/// stay active until the event or callback fires.
	/// </summary>
	public class AssetBundleManager : IAssetBundleManager
	{
	    /// <summary>
	    /// Time limit for one download attempt; once the accumulated frame time passes 90 seconds
	    /// the request is dropped and counts as one failed retry.
	    /// </summary>
	    private static float AssetBundleTimeoutSecs = 90.0f;
		
		public static bool useAssetBundles = true;
		public static bool useDrawCallBatching = true;
		
		/// <summary>
		/// Counts timeouts, download errors and failed verifications; compared against maxRetries
		/// by UpdateAssetBundle and UpdateAssetBundlesCR, and reset by ResetRetries and after a
		/// bundle verifies.
		/// </summary>
		private int failDownloadRetries;
		/// <summary>
		/// Counts failed file writes and some failed verifications; only ResetRetries clears it, so
		/// within one update run these failures add up across bundles.
		/// </summary>
		private int failSaveRetries;
		
		/// <summary>
		/// The request now in flight; Progress and FileProgress read it from outside the coroutine,
		/// and UpdateAssetBundle sets it to null after each disposal so those readers fall back to
		/// other values.
		/// </summary>
		private WWW currentWWW;
		/// <summary>
		/// Index of the bundle being processed and the total for the current run; Progress divides
		/// the first by the second.
		/// </summary>
		private int currentDownloadIndex;
		private int downloadCount;
		private float lastOverallProgressDisplay;
		/// <summary>
		/// Attempts allowed before a run gives up; with 3, a bundle gets at most three download
		/// tries, fewer if failures from earlier in the run are still counted.
		/// </summary>
		private int maxRetries = 3;
		
		private AssemblyCSharp.Constant cons = new AssemblyCSharp.Constant();
		
		private com.shephertz.app42.paas.sdk.csharp.ServiceAPI serviceAPI;
	    private NetworkingUpload netUploadService;
		
		public static readonly string ASSETBUNDLE_FILE_EXT = ".unity3d";
	    /// <summary>
	    /// Bundles loaded through LoadLocalAssetBundle, keyed by the remote URL passed in; static,
	    /// so every instance shares them.
	    /// </summary>
	    private static Dictionary<string, AssetBundle> loadedAssetBundles = new Dictionary<string, AssetBundle>();
	    /// <summary>
	    /// Scene bundles opened by LoadAssetBundleSceneCR, keyed by scene name and kept apart so
	    /// UnloadLocalAssetBundle does not remove them.
	    /// </summary>
	    private static Dictionary<string, AssetBundle> loadedAssetBundleScenes = new Dictionary<string, AssetBundle>();
	    /// <summary>
	    /// URL for the next download; UpdateAssetBundlesCR and VerifyABVersion clear it, run a
	    /// networking coroutine, then pass whatever value it holds to UpdateAssetBundle.
	    /// </summary>
	    public static string lastABUrlLoaded = string.Empty;
	    /// <summary>
	    /// Seconds the load coroutines wait at set points; 0 or less skips every such wait.
	    /// </summary>
	    public static float loadTimeDelay;
		
		public event EventHandler<AssetBundleEventArgs> OnAssetBundlesUpdated;
		public event EventHandler<AssetBundleEventArgs> OnAssetBundleLoaded;
		public event EventHandler<AssetBundleGOEventArgs> OnAssetBundleGFXAssetLoaded;
		public event EventHandler<AssetBundleGOEventArgs> OnAssetBundleAssetLoaded;
		public event EventHandler<AssetBundleGOEventArgs> OnAssetBundleCritterMaterialLoaded;
		
		/// <summary>
		/// Set from outside through the Inject attribute; it must be assigned before an update run,
		/// because the update coroutines call it whenever a bundle needs downloading.
		/// </summary>
		[Inject("Networking")]
		public INetworking networking { get; set; }
		
		/// <summary>
		/// Zeroes the counters Progress reads, so a new run starts at 0.
		/// </summary>
		private void ResetDownloadProgress()
		{
			currentDownloadIndex = 0;
			downloadCount = 0;
			lastOverallProgressDisplay = 0;
		}
		
		/// <summary>
		/// Runs before each update so that failures from an earlier run do not count toward
		/// maxRetries.
		/// </summary>
		private void ResetRetries()
		{
            failDownloadRetries = 0;
            failSaveRetries = 0;
		}
		
		/// <summary>
		/// Unloads every regular and scene bundle with Unload(true), which also destroys objects
		/// taken from them, and clears both dictionaries, so after the run every bundle must be
		/// loaded again from disk. paths and onlineVersions are parallel arrays.
		/// </summary>
		public void UpdateAssetBundles(string[] paths, uint[] onlineVersions, MonoBehaviour mbRef)
		{
        	Debug.Log("~~~~~~~~~~~~~~~~~~cache path: " + Application.temporaryCachePath);
			ResetRetries();
			ResetDownloadProgress();
			
			foreach (KeyValuePair<string, UnityEngine.AssetBundle> abPair in loadedAssetBundles) {
				abPair.Value.Unload(true);
			}
			
			loadedAssetBundles.Clear();
			
			foreach (KeyValuePair<string, UnityEngine.AssetBundle> abPair in loadedAssetBundleScenes) {
				abPair.Value.Unload(true);
			}
			
			loadedAssetBundleScenes.Clear();
			
			mbRef.StartCoroutine(UpdateAssetBundlesCR(paths, onlineVersions, mbRef));
		}
		
		/// <summary>
		/// Same run as UpdateAssetBundles, but bundles already in memory stay loaded.
		/// </summary>
		public void UpdateDelayedAssetBundles(string[] paths, uint[] onlineVersions, MonoBehaviour mbRef)
		{
			ResetRetries();
			ResetDownloadProgress();
			mbRef.StartCoroutine(UpdateAssetBundlesCR(paths, onlineVersions, mbRef));
		}
		
		/// <summary>
		/// Downloads one bundle from url, saves it to persistentDataPath and checks the saved copy
		/// through the cache. It retries on timeout, error or failed verification until
		/// failDownloadRetries reaches maxRetries, then ends silently, so callers read the retry
		/// counters to learn about failure.
		/// </summary>
		private IEnumerator UpdateAssetBundle(string url, MonoBehaviour mbRef, uint currentCRC)
		{
			string currentWWWPath = url;
        	string currentLocalPlatformIndependentWWWPath = CreateLocalPlatformIndependentLocalWWWPath(currentWWWPath);	
			
			float timeout = 0;
			
			while (true)
        	{
				// Each pass of the loop builds a fresh request from the escaped URL; a timeout or
				// a download error leaves through continue or the end of the using block and comes
				// back here.
				using(currentWWW = new WWW(FixWWWPathForWWW(currentWWWPath)))
				{
					timeout = 0;
					
					// Polls once per fixed update and adds Time.deltaTime to timeout until the
					// request finishes or the limit is passed.
					while(!currentWWW.isDone)
					{
						timeout += Time.deltaTime;
						
						if(timeout > AssetBundleTimeoutSecs)
						{
							Debug.Log("timeout reached, disposing current www");
							currentWWW.Dispose();
							currentWWW = null;
							
							// With maxRetries 3 the third failure ends the coroutine; earlier
							// timeouts leave the poll loop with currentWWW null, so the continue
							// below starts a new request.
							if(++failDownloadRetries >= maxRetries)
								yield break;
							else
							{
								Debug.Log("2: retrying download from " + currentWWWPath);
								break;
							}
						}
				    	yield return new WaitForFixedUpdate();
					}
	
					if (currentWWW == null)
						continue;
					
					// If earlier failures have already used up the retries, the finished result is
					// not used.
					if (failDownloadRetries >= maxRetries)
						break;
					
					if (currentWWW.error == null)
				  	{
				      	AssetBundle targetAssetBundle = currentWWW.assetBundle;
						string fileName = Path.GetFileName(url);
						
						Debug.Log("saving asset bundle locally");
				      	// SaveAssetBundleLocally removes any platform prefix from fileName, so the
				      	// saved file matches the prefix-stripped path the verify step below loads.
				      	yield return mbRef.StartCoroutine(SaveAssetBundleLocally(fileName, currentWWW, currentCRC));
						
						//unload object from memory, doesn't affect saved file
						targetAssetBundle.Unload(true);
				      	
						// LoadFromCacheOrDownload needs the cache system to be ready.
						while (!Caching.ready)
				        	yield return null;
						
						Debug.Log("ready to verify asset bundle");
						while(true)
						{
							// Loads the saved file through Unity's cache with the CRC as both
							// version and checksum, so a file whose content does not match fails
							// here.
							using (WWW verifyWWW = WWW.LoadFromCacheOrDownload(currentLocalPlatformIndependentWWWPath, (int) currentCRC, currentCRC))
							{
								yield return verifyWWW; //wait until the bundle is loaded from cache
								if (verifyWWW.error == null)
								{
									Debug.LogWarning("newly downloaded asset bundle " + currentLocalPlatformIndependentWWWPath + " verified");
									verifyWWW.assetBundle.Unload(true); //unload both the wrapper and the asset. dispose does not as this object is still used by monobehaviors
									verifyWWW.Dispose();
									break; //local asset is updated. exit loop
								}
								Debug.Log("verify error for newly downloaded asset bundle: " + verifyWWW.error);
								
								verifyWWW.Dispose();
								
								// Because of ||, failSaveRetries only grows while
								// failDownloadRetries is still under the limit. Reaching
								// maxRetries on either counter ends the coroutine; otherwise the
								// same saved file is checked again without a new download.
								if(++failDownloadRetries >= maxRetries || ++failSaveRetries >= maxRetries)
									yield break;
							}
						}
				      	
						// Success clears only the download counter, so save failures still count
						// against later bundles in the run.
						failDownloadRetries = 0;
						currentWWW.Dispose(); //dispose after yield break; always causes an error if undisposed past yield, or if disposed in yeild break condition
						currentWWW = null;
				      	break;
				  	}
				  	else
				  	{
				      	Debug.LogError("wasn't able to download file : " + currentWWWPath + " due to error: " + currentWWW.error);
						currentWWW.Dispose();
						currentWWW = null;
				      	//retry this operation
				      	if(++failDownloadRetries >= maxRetries)
				        	break;
				  
				      	Debug.Log("retrying download from " + currentWWWPath);
				  	}
				}
			}
		}
		
		/// <summary>
		/// Walks paths and onlineVersions as parallel arrays, so onlineVersions must have at least
		/// as many entries as paths. A local file that exists goes to the CRC check; a missing one
		/// is downloaded.
		/// </summary>
		private IEnumerator UpdateAssetBundlesCR(string[] paths, uint[] onlineVersions, MonoBehaviour mbRef)
		{
			yield return mbRef.StartCoroutine(GetAssetList());
	
			// Set before the loop so that Progress divides by the full count from the first bundle
			// on.
			downloadCount = paths.Length;
			
			while (!Caching.ready)
			 	yield return null;
				
			string currentWWWPath = string.Empty;
			string currentLocalPlatformIndependentSystemPath = string.Empty;
			
			uint currentOnlineVersion = 0;
			
			for (int i = 0; i < paths.Length; ++i)
			{
				currentDownloadIndex = i;
				currentWWWPath = paths[i];
				
				currentOnlineVersion = onlineVersions[i];
				
				// The local name is the last segment of the URL with any windows_ or android_
				// prefix removed; for example, a URL ending in android_forest.unity3d is looked
				// for as forest.unity3d under persistentDataPath.
				currentLocalPlatformIndependentSystemPath = CreateLocalPlatformIndependentSystemPathFromRemoteWWWPath(currentWWWPath);
				
				FileInfo fi = new FileInfo(currentLocalPlatformIndependentSystemPath);
				if(fi != null && fi.Exists)
				{
					// An existing file is downloaded again only if its stored CRC differs from the
					// online one.
					yield return mbRef.StartCoroutine(VerifyABVersion(currentWWWPath, currentOnlineVersion, mbRef));
				}
				else
				{
					Debug.Log("file " + currentLocalPlatformIndependentSystemPath + " not found locally, downloading new file");
					
					lastABUrlLoaded = string.Empty;
					
					// A CorporateSettings value other than the default selects the publisher
					// variant of the networking call.
					if(Networking.CorporateSettings != default(CORPORATE_SETTINGS))
						yield return mbRef.StartCoroutine(networking.UpdateAssetBundleForPublishers(currentWWWPath, mbRef, currentOnlineVersion));
					else
						yield return mbRef.StartCoroutine(networking.UpdateAssetBundle(currentWWWPath, mbRef, currentOnlineVersion));
					
					// Uses whatever URL the networking coroutine left in lastABUrlLoaded; it was
					// cleared just above so that a URL from the previous bundle is not reused.
					yield return mbRef.StartCoroutine(UpdateAssetBundle(lastABUrlLoaded, mbRef, currentOnlineVersion));
					
					// Only the download branch checks here: the first bundle that uses up its
					// retries stops the run, and the rest of the list is not processed.
					if(failDownloadRetries >= maxRetries || failSaveRetries >= maxRetries)
						break;
				}
			}
			
			AssetBundleEventArgs aea = new AssetBundleEventArgs();
			// updateSuccess is set only on failure; on success the args keep their default value.
			if(failDownloadRetries >= maxRetries || failSaveRetries >= maxRetries)
			{
				aea.updateSuccess = false;
			}
			
			// Raised even when the run stopped early; subscribers tell the two cases apart by
			// updateSuccess.
			OnAssetBundlesUpdated(this, aea);
		}
		
		private IEnumerator GetAssetList()
		{
			yield break;
		}
		
		/// <summary>
		/// Writes the downloaded bytes to persistentDataPath under the prefix-stripped name and
		/// records the CRC in PlayerPrefs under that name plus "_CRC". A write that throws is
		/// retried until failSaveRetries reaches maxRetries.
		/// </summary>
		private IEnumerator SaveAssetBundleLocally(string fileName, WWW www, uint currentCRC)
		{
			// A prefix is removed only at index 0 and is matched case-insensitively, so
			// Windows_forest.unity3d becomes forest.unity3d.
			if(fileName.IndexOf("windows_", StringComparison.OrdinalIgnoreCase) == 0)
			{
				fileName = fileName.Remove(0, "windows_".Length);
			}
			else if(fileName.IndexOf("android_", StringComparison.OrdinalIgnoreCase) == 0)
			{
				fileName = fileName.Remove(0, "android_".Length);
			}
			
			string savePath = Application.persistentDataPath + "/" + fileName;
			
			//retrying
			while (true)
			{
				try
				{
					// FileMode.Create replaces any older copy, so a shorter new bundle leaves no
					// trailing bytes of the old one.
					using (
						var fs = new FileStream(
							savePath, 
							FileMode.Create
						)
					)
					{
						fs.Write (www.bytes, 0, www.bytes.Length);
						
						// The CRC is stored only when the stream position equals the byte count;
						// otherwise the file gets no fresh CRC entry, but the loop still ends.
						if(fs.Position == www.bytes.Length)
						{
							Debug.Log("file " + fileName + " saved successfully to " + savePath);
							Debug.Log("crc is: " + currentCRC);
							// The uint is cast to int for PlayerPrefs; values above int.MaxValue
							// wrap to negative numbers, and the reverse cast in VerifyABVersion
							// gives back the original value.
							PlayerPrefs.SetInt(fileName + "_CRC", (int)currentCRC);
							PlayerPrefs.Save();
						}
						else
						{
							Debug.LogError("file " + fileName + " not saved successfully to " + savePath);
						}
						
						fs.Close();

						break;
					}
				}
				catch(Exception e)
				{
					Debug.Log("Saving error: " + e.Message);
					// Retries the write at once in the same frame; with maxRetries 3 there are at
					// most three attempts, fewer if failSaveRetries already holds failures from
					// earlier bundles.
					if(++failSaveRetries >= maxRetries)
						break;
				}
			}
			yield break;
		}
		
		
		/// <summary>
		/// Compares the CRC stored in PlayerPrefs under the URL's file name plus "_CRC" with the
		/// online CRC. Equal values end the check without touching the file; any other value forces
		/// a new download and verification.
		/// </summary>
		private IEnumerator VerifyABVersion(string url, uint currentCRC, MonoBehaviour mbRef)
		{
			string currentWWWPath = url;
        	string currentLocalPlatformIndependentWWWPath = CreateLocalPlatformIndependentLocalWWWPath(currentWWWPath);
			string currentFileName = Path.GetFileName(currentWWWPath);
			string currentLocalPlatformIndependentSystemPath = CreateLocalPlatformIndependentSystemPathFromRemoteWWWPath(currentWWWPath);
			
			bool forceDownload = false;
			
			//first check if playerpref crc matches our current CRC, if so, then we don't even need to reload the asset
			uint savedCRC = 0;
			
			// A missing key leaves savedCRC at 0, so any nonzero online CRC triggers a download.
			if(PlayerPrefs.HasKey(currentFileName + "_CRC"))
				savedCRC = (uint) PlayerPrefs.GetInt(currentFileName + "_CRC");
			else
				Debug.Log("playerpref: " + currentFileName + "_CRC not found");
			
			if(savedCRC == currentCRC)
				yield break;

			forceDownload = true;
			//if crc is different, then force reloading of the new assetbundle
			
			while (!Caching.ready)
				yield return null;

				while(true)
				{
					//this handles versioning for us. based off content instead of file name
					//no longer used, uses playerprefs instead due to unity bug that calls www destroy but not asset bundle delete
					if(forceDownload)
					{
						Debug.Log("force downloading new asset: " + currentLocalPlatformIndependentWWWPath);
						Debug.Log("asset bundle " + currentLocalPlatformIndependentWWWPath + " might not be updated, trying to update file...");
						
						// Same clear-then-fetch sequence as in UpdateAssetBundlesCR: the
						// networking call supplies the URL that UpdateAssetBundle downloads.
						lastABUrlLoaded = string.Empty;
						if(Networking.CorporateSettings != default(CORPORATE_SETTINGS))
							yield return mbRef.StartCoroutine(networking.UpdateAssetBundleForPublishers(currentWWWPath, mbRef, currentCRC));
						else
							yield return mbRef.StartCoroutine(networking.UpdateAssetBundle(currentWWWPath, mbRef, currentCRC));
						
						yield return mbRef.StartCoroutine(UpdateAssetBundle(lastABUrlLoaded, mbRef, currentCRC));

						// On failure the stored CRC is left unchanged, so the next run tries this
						// bundle again.
						if(failDownloadRetries >= maxRetries || failSaveRetries >= maxRetries)
							yield break;

						// Written under the same key that is read above, so the next run with this
						// CRC returns early.
						PlayerPrefs.SetInt(currentFileName + "_CRC", (int) currentCRC);
						PlayerPrefs.Save();
						yield break; //force load new assetbundle, once we verified it is the same, load code will stop us from loading local bundle twice
					}
					else
					{
						using (WWW verifyWWW = WWW.LoadFromCacheOrDownload(currentLocalPlatformIndependentWWWPath, (int) currentCRC, currentCRC))
						{
							yield return verifyWWW; //wait until the bundle is loaded from cache
							Debug.Log("post playerprefscrc check 2: error: " + verifyWWW.error + " forcedownload: " + forceDownload);
							if (verifyWWW.error == null)
							{
								Debug.Log("asset bundle " + currentLocalPlatformIndependentWWWPath + " verified");
								
								AssetBundle targetAssetBundle = verifyWWW.assetBundle; //hack to prevent garbage collecting. 
								
								targetAssetBundle.Unload(true); //unload from memory temporarily. needed even though we are using playerprefs crc checks
								
								failDownloadRetries = 0;
								
								verifyWWW.Dispose();
								
								Debug.Log("successfully verified after preupdated asset bundle, quitting loop");
								break; //local asset is updated. exit loop
							}
	
							Debug.Log("verify error: " + verifyWWW.error);
							Debug.Log("asset bundle " + currentLocalPlatformIndependentWWWPath + " might not be updated, trying to update file...");
							
							//will overwrite the active reference AND the saved file with the newly downloaded one
							lastABUrlLoaded = string.Empty;
							if(Networking.CorporateSettings != default(CORPORATE_SETTINGS))
								yield return mbRef.StartCoroutine(networking.UpdateAssetBundleForPublishers(currentWWWPath, mbRef, currentCRC));
							else
								yield return mbRef.StartCoroutine(networking.UpdateAssetBundle(currentWWWPath, mbRef, currentCRC));
							
							yield return mbRef.StartCoroutine(UpdateAssetBundle(lastABUrlLoaded, mbRef, currentCRC));
							
							verifyWWW.Dispose(); //moved to within the using, if our asset bundle fails to verify, we have to dispose of it or there will be an error
	                    
							if(failDownloadRetries >= maxRetries || failSaveRetries >= maxRetries)
								yield break;
	
							break;
						}
					}
				} //end while loop

		}
		
		//returns the true resource path with file extension after assetbundle removal, including file:// prefix
		private string CreateLocalWWWPathFromRemoteWWWPath(string abURL)
		{
			string destPath = System.Uri.EscapeUriString(Path.GetFileName(abURL));
			return "file://" + Application.persistentDataPath + "/" + destPath;
		}
		
		//returns the true resource path with file extension after assetbundle removal, including file:// prefix
		public static string CreateLocalPlatformIndependentLocalWWWPath(string localWWWPath)
		{
			// Same as CreateLocalWWWPathFromRemoteWWWPath, but after escaping it strips a leading
			// windows_ or android_, matching the name SaveAssetBundleLocally writes.
			string destPath = System.Uri.EscapeUriString(Path.GetFileName(localWWWPath));
			
			if(destPath.IndexOf("windows_", StringComparison.OrdinalIgnoreCase) == 0)
			{
				destPath = destPath.Remove(0, "windows_".Length);
			}
			else if(destPath.IndexOf("android_", StringComparison.OrdinalIgnoreCase) == 0)
			{
				destPath = destPath.Remove(0, "android_".Length);
			}
			
			return "file://" + Application.persistentDataPath + "/" + destPath;
		}
		
		//returns the true resource path with file extension after assetbundle removal
		private string CreateLocalSystemPathFromRemoteWWWPath(string abURL)
		{
			string destPath = Path.GetFileName(abURL);
			return Application.persistentDataPath + "/" + destPath;
		}
		
		private string CreateLocalPlatformIndependentSystemPathFromRemoteWWWPath(string abURL)
		{
			// File-system path of the saved copy, with the prefix stripped as
			// SaveAssetBundleLocally does; UpdateAssetBundlesCR tests this path to decide whether
			// to download.
			string destPath = Path.GetFileName(abURL);
			
			if(destPath.IndexOf("windows_", StringComparison.OrdinalIgnoreCase) == 0)
			{
				destPath = destPath.Remove(0, "windows_".Length);
			}
			else if(destPath.IndexOf("android_", StringComparison.OrdinalIgnoreCase) == 0)
			{
				destPath = destPath.Remove(0, "android_".Length);
			}
			
			return Application.persistentDataPath + "/" + destPath;
		}
		
		public static string FixWWWPathForWWW(string oldWWW)
		{
			return System.Uri.EscapeUriString(oldWWW);
		}
	
		/// <summary>
		/// Starts LoadLocalAssetBundleCompressedCR; abea is called once, with the bundle or with
		/// assetBundles null when it could not be loaded.
		/// </summary>
		public void LoadLocalAssetBundle(string remoteUrl, MonoBehaviour mbRef, EventHandler<AssetBundleEventArgs> abea)
		{
			mbRef.StartCoroutine(LoadLocalAssetBundleCompressedCR(remoteUrl, abea));
		}
		
		private IEnumerator LoadLocalAssetBundleCR(string remoteUrl, EventHandler<AssetBundleEventArgs> abea)
		{
			Debug.LogError("deprecated call");
			yield break;
		}
		
		//uses decompression at runtime
		public void LoadLocalAssetBundleCompressed(string remoteUrl, MonoBehaviour mbRef, EventHandler<AssetBundleEventArgs> abea)
		{
			mbRef.StartCoroutine(LoadLocalAssetBundleCompressedCR(remoteUrl, abea));
		}
		
		/// <summary>
		/// Returns a bundle already in either dictionary at once. Otherwise it loads the file only
		/// if AssetBundleDownloadList knows a CRC for its name, and records it in
		/// loadedAssetBundles under remoteUrl.
		/// </summary>
		private IEnumerator LoadLocalAssetBundleCompressedCR(string remoteUrl, EventHandler<AssetBundleEventArgs> abea)
		{
			string localPath = CreateLocalWWWPathFromRemoteWWWPath(remoteUrl);
			string currentLocalPlatformIndependentWWWPath = CreateLocalPlatformIndependentLocalWWWPath(remoteUrl);
			string localNativePath = CreateLocalSystemPathFromRemoteWWWPath(remoteUrl);
			string currentLocalPlatformIndependentSystemPath = CreateLocalPlatformIndependentSystemPathFromRemoteWWWPath(remoteUrl);
			
			while (!Caching.ready)
				yield return null;
				
			if(IsAssetBundleLoaded(remoteUrl))
			{
				Debug.Log("asset bundle already loaded: " + remoteUrl);
				AssetBundleEventArgs aea = new AssetBundleEventArgs();
				aea.assetBundles = new AssetBundle [] { GetLoadedAssetBundle(remoteUrl) };
				
				abea(this, aea);
				
				yield break; //asset bundle already loaded
			}
			
			//verify asset bundle here. delayed verification inspired by unity documentation. unity does not have a way to "UnCompressAsync"
			//whenever someone calls www object, it is instantly decompressed in memory

			//check if file exists and get current checksum
			string fileName = Path.GetFileNameWithoutExtension(localNativePath);
			uint? checkCRC = AssetBundleDownloadList.GetAssetBundleCRC(fileName);
		

			if(checkCRC != null)
			{
				int assetCRC = (int)AssetBundleDownloadList.GetAssetBundleCRC(fileName);
				using (WWW www = new WWW(localPath))
				{
					yield return www;
					AssetBundleEventArgs aea = new AssetBundleEventArgs();
					if (www.error == null)
					{
						aea.assetBundles = new AssetBundle [] { www.assetBundle };
						// Only successful loads are recorded, so a later call can try a failed
						// bundle again.
						loadedAssetBundles.Add(remoteUrl, aea.assetBundles[0]);
					} else {
						Debug.Log("verify error: " + www.error);
						Debug.Log("error hashcode: " + www.error.GetHashCode());
						Debug.Log("error type: " + www.error.GetType().ToString());
						Debug.Log("error type code: " + www.error.GetTypeCode());
						Debug.Log("asset bundle " + localPath + " is not updated, updating file");
						aea.assetBundles = null;
					}
					www.Dispose(); //must dispose of the www object after each use, else error is thrown
					// The callback runs inside this coroutine, so an exception it throws also ends
					// this coroutine.
					abea(this, aea); //never return within when using a using block, or it will send off error messages and mess up your code
				}
			} else {
				// With no known CRC the file is not opened and the caller gets null.
				AssetBundleEventArgs aea = new AssetBundleEventArgs();
				aea.assetBundles = null; //for some reason null is lost at the gameobject retrival code
				abea(this, aea); //never return within when using a using block, or it will send off error messages and mess up your code
			}
		}
		
		public bool IsAssetBundleLoaded(string remoteUrl)
		{
			// Checks both dictionaries, so scene bundles also count as loaded.
			return loadedAssetBundles.ContainsKey(remoteUrl) || loadedAssetBundleScenes.ContainsKey(remoteUrl);
		}
		
		/// <summary>
		/// A regular bundle wins over a scene bundle stored under the same key; if neither exists
		/// it logs a line and returns null.
		/// </summary>
		public AssetBundle GetLoadedAssetBundle(string remoteUrl)
		{
			if(loadedAssetBundles.ContainsKey(remoteUrl))
			{
				return loadedAssetBundles[remoteUrl]; //won't download a new resource if it exists       	
			}
			else if(loadedAssetBundleScenes.ContainsKey(remoteUrl))
			{
				return loadedAssetBundleScenes[remoteUrl]; //won't download a new resource if it exists       	
			}
			else
			{
				Debug.Log("asset bundle " + remoteUrl + " not found");
			}
			return null;
		}
		
		public UnityEngine.Object LoadAssetBundleAsset(string remoteUrl, string assetName) //Object is actually UnityEngine.Object
		{
			return LoadAssetBundleAsset(remoteUrl, assetName, typeof(UnityEngine.Object));
		}
		
		/// <summary>
		/// Looks only in loadedAssetBundles, not in the scene dictionary, and throws when the
		/// bundle is absent; LoadAsset returns null when the bundle has no asset of that name and
		/// type.
		/// </summary>
		public UnityEngine.Object LoadAssetBundleAsset(string remoteUrl, string assetName, Type assetType) //Object is actually UnityEngine.Object
		{
			if (!loadedAssetBundles.ContainsKey(remoteUrl))
				throw new Exception("can't load asset " + assetName + " from assetbundle. assetbundle " + remoteUrl + " hasn't been loaded to memory yet or it doesn't exist");
				
			AssetBundle assetBundle = loadedAssetBundles[remoteUrl];
			return assetBundle.LoadAsset(assetName, assetType); //actually does load the object when you invoke LoadAsset(), so assetBundle.mainasset is unneeded
		}
		
		/// <summary>
		/// Same lookup as LoadAssetBundleAsset, but it logs and returns null instead of throwing,
		/// so the caller must handle the null.
		/// </summary>
		private UnityEngine.Object LoadAssetBundleAssetGFX(string remoteUrl, string assetName, Type assetType) //Object is actually UnityEngine.Object
		{
			if (!loadedAssetBundles.ContainsKey(remoteUrl))
			{
				Debug.LogError("can't load asset " + assetName + " from assetbundle. assetbundle " + remoteUrl + " hasn't been loaded to memory yet or it doesn't exist");
				return null;
			}
				
			AssetBundle assetBundle = loadedAssetBundles[remoteUrl];
			return assetBundle.LoadAsset(assetName, assetType); //actually does load the object when you invoke LoadAsset(), so assetBundle.mainasset is unneeded
		}
		
		/// <summary>
		/// Removes the first dictionary entry whose value is ab, then unloads it; with
		/// unloadAllLoadedAssets false, objects already taken from it stay alive. A scene bundle is
		/// unloaded but stays in its dictionary.
		/// </summary>
		public void UnloadLocalAssetBundle(AssetBundle ab, bool unloadAllLoadedAssets)
		{
			if(ab == null)
			{
				Debug.Log("assetbundle already unloaded from memory");
				return;
			}
			
			foreach (KeyValuePair<string, UnityEngine.AssetBundle> abPair in loadedAssetBundles) {
				if (abPair.Value == ab) {
					loadedAssetBundles.Remove(abPair.Key);
					// Leaving right after Remove keeps the foreach from moving on over a changed
					// dictionary, which would throw.
					break;
				}
			}
			
			ab.Unload(unloadAllLoadedAssets);
		}
		
		/// <summary>
		/// Unloads every regular bundle and then every scene bundle with the same flag.
		/// </summary>
		public void UnloadAllLocalAssetBundles(bool unloadAllLoadedAssets)
		{
			Dictionary<string, UnityEngine.AssetBundle> tempListABs = new Dictionary<string, UnityEngine.AssetBundle>();
			
			foreach (KeyValuePair<string, UnityEngine.AssetBundle> abPair in loadedAssetBundles) {
				tempListABs.Add(abPair.Key, abPair.Value);
			}
			
			//need to clear it beforehand or during iteration it will attempt to change the loadedAssetBundles list
			//directly, crashing the code
			loadedAssetBundles.Clear();
			
			foreach (KeyValuePair<string, UnityEngine.AssetBundle> abPair in tempListABs) {
				abPair.Value.Unload(unloadAllLoadedAssets);
			}
			
			UnloadAllAssetBundleScenes(unloadAllLoadedAssets);
		}
		
		
		/// <summary>
		/// Deletes each named file under persistentDataPath along with its "_CRC" PlayerPrefs
		/// entry; names with no file are skipped and keep any CRC entry. OnAssetBundlesUpdated
		/// fires afterwards, even for an empty list.
		/// </summary>
		public void DeleteAssets(string[] deleteAssetList)
		{
			Debug.Log("deleting unneeded assets");
				
			for(int i = 0; i < deleteAssetList.Length; i++)
			{
				string deleteAsset = deleteAssetList[i];
				string deleteAssetFilePath = Application.persistentDataPath + "/" + deleteAsset;
				
				FileInfo fi = new FileInfo(deleteAssetFilePath);
				if(fi != null && fi.Exists)
				{
					File.Delete(deleteAssetFilePath);
					
					//remove playerpref entry as well
					if(PlayerPrefs.HasKey(deleteAsset + "_CRC"))
					{
						PlayerPrefs.DeleteKey(deleteAsset + "_CRC");
					}
				}
			}
			
			Debug.Log("finished deleting unneeded assets");
			
			AssetBundleEventArgs eventArgs = new AssetBundleEventArgs();
			OnAssetBundlesUpdated(this, eventArgs);
		}
		
		/// <summary>
		/// Progress of the current request alone, from 0 to 1; 0 when no request is active or
		/// reading it throws.
		/// </summary>
		public float FileProgress()
		{
			if(currentWWW != null)
			{
				try
				{
					return currentWWW.progress;
				}
				catch(Exception)
				{
				}
			}
		
			//if we can't check progress, we will just return 0
			return 0;
		}
		
		/// <summary>
		/// Overall progress of the run is bundles done plus the current fraction, divided by the
		/// total; for example, index 2 of 5 at 0.5 gives (2 + 0.5) / 5 = 0.5.
		/// </summary>
		public float Progress()
		{
			if(currentWWW != null)
			{
				try
				{
					lastOverallProgressDisplay = ((float) currentDownloadIndex + currentWWW.progress)/(float) downloadCount;
				}
				catch(Exception)
				{
					//if we can't check progress, we will just pass on the last successful check
					return lastOverallProgressDisplay;
				}
				
				return lastOverallProgressDisplay;
			}
			else
			{
				// Between requests only earlier bundles count, so index 3 of 5 gives 0.6; before a
				// run sets downloadCount the result is 0.
				if(downloadCount > 0)
					return (float) currentDownloadIndex / (float) downloadCount;
				else
					return 0;
			}
		}
		
		/// <summary>
		/// Loads the critter's bundle, takes its GameObject asset, unloads the bundle and hands the
		/// GameObject to callback.
		/// </summary>
		public void LoadAssetBundleCritter(ICritterTypeLookup critterTypeLookup, MonoBehaviour mbRef, EventHandler<AssetBundleGOEventArgs> callback)
		{
			mbRef.StartCoroutine(LoadAssetBundleCritterCR(critterTypeLookup, mbRef, callback));
		}
		
		private IEnumerator LoadAssetBundleCritterCR(ICritterTypeLookup critterTypeLookup, MonoBehaviour mbRef, EventHandler<AssetBundleGOEventArgs> callback)
		{
			yield return null;
			
			GameObject critterDisplay = null;
			UnityEngine.Object tempGO = null;
			bool abLoadFailed = false;
			
			// tempGO first receives the bundle from this handler as a sign that loading finished;
			// it is then reused for the GameObject taken from the bundle.
			EventHandler<AssetBundleEventArgs> OnStaticABLoaded = (object sender, AssetBundleEventArgs e) =>
			{
				if(e.assetBundles == null || e.assetBundles.Length == 0)
				{
					abLoadFailed = true;
					// This throw happens inside LoadLocalAssetBundleCompressedCR, which calls the
					// handler, so it is abLoadFailed that ends the wait below.
					throw (new UnityException("could not load preload local asset bundle from static fxn"));
				}
				
				tempGO = e.assetBundles[0];
			};
			
			tempGO = null; //important to reset this, since the handler might not execute first thing
			
			string urlGameObjectAssetBundle = Utilities.FixLocalAssetBundleName(critterTypeLookup.abGOFileName);
			string urlGameObjectAsset = Utilities.FixLocalAssetBundleAssetName(critterTypeLookup.urlGameObject);
			
			LoadLocalAssetBundle(urlGameObjectAssetBundle, mbRef, OnStaticABLoaded);
			
			// Exits at once if the handler already ran during the StartCoroutine call, which
			// happens when the bundle was already loaded and the cache was ready.
			while(tempGO == null && !abLoadFailed)
			{
				yield return null; //wait until handler executes
			}
			
			if(loadTimeDelay > 0)
				yield return new WaitForSeconds(loadTimeDelay);
			
			// After a failed load this call throws, because the failed bundle was never added to
			// loadedAssetBundles.
			tempGO = LoadAssetBundleAsset(urlGameObjectAssetBundle, urlGameObjectAsset, typeof(GameObject));
			
			if(tempGO == null)
				throw (new Exception("wasn't able to load asset " + urlGameObjectAsset + " for asset bundle: " + urlGameObjectAssetBundle + ", please check the crc.txt file"));
			
			critterDisplay = (GameObject) tempGO;
			// Unloading with false drops the bundle and its dictionary entry but keeps
			// critterDisplay valid; the next load of this critter reads the file again.
			AssetBundle abGO = GetLoadedAssetBundle(urlGameObjectAssetBundle);
			UnloadLocalAssetBundle(abGO, false);
			
			AssetBundleGOEventArgs abgea = new AssetBundleGOEventArgs();
			
    		abgea.GO = critterDisplay;
			
			if(loadTimeDelay > 0)
				yield return new WaitForSeconds(loadTimeDelay);
			
			callback.Invoke(this, abgea);
		}
		
		
		/// <summary>
		/// Same sequence as the overload above, but the result goes to OnAssetBundleAssetLoaded
		/// instead of a callback.
		/// </summary>
		public void LoadAssetBundleCritter(ICritterTypeLookup critterTypeLookup, MonoBehaviour mbRef)
		{
			mbRef.StartCoroutine(LoadAssetBundleCritterCR(critterTypeLookup, mbRef));
		}
		
		private IEnumerator LoadAssetBundleCritterCR(ICritterTypeLookup critterTypeLookup, MonoBehaviour mbRef)
		{
			yield return null;
			
			GameObject critterDisplay = null;
			UnityEngine.Object tempGO = null;
			bool abLoadFailed = false;
			
			EventHandler<AssetBundleEventArgs> OnStaticABLoaded = (object sender, AssetBundleEventArgs e) =>
			{
				if(e.assetBundles == null || e.assetBundles.Length == 0)
				{
					abLoadFailed = true;
					throw (new UnityException("could not load preload local asset bundle from static fxn"));
				}
				
				tempGO = e.assetBundles[0];
			};
			
			tempGO = null; //important to reset this, since the handler might not execute first thing
			
			string urlGameObjectAssetBundle = Utilities.FixLocalAssetBundleName(critterTypeLookup.abGOFileName);
			string urlGameObjectAsset = Utilities.FixLocalAssetBundleAssetName(critterTypeLookup.urlGameObject);
			
			LoadLocalAssetBundle(urlGameObjectAssetBundle, mbRef, OnStaticABLoaded);
			
			while(tempGO == null && !abLoadFailed)
			{
				yield return null; //wait until handler executes
			}
			
			if(loadTimeDelay > 0)
				yield return new WaitForSeconds(loadTimeDelay);
			
			tempGO = LoadAssetBundleAsset(urlGameObjectAssetBundle, urlGameObjectAsset, typeof(GameObject));
			
			if(tempGO == null)
				throw (new Exception("wasn't able to load asset " + urlGameObjectAsset + " for asset bundle: " + urlGameObjectAssetBundle + ", please check the crc.txt file"));
			
			critterDisplay = (GameObject) tempGO;
			AssetBundle abGO = GetLoadedAssetBundle(urlGameObjectAssetBundle);
			UnloadLocalAssetBundle(abGO, false);
			
			AssetBundleGOEventArgs abgea = new AssetBundleGOEventArgs();
			
    		abgea.GO = critterDisplay;
			
			if(loadTimeDelay > 0)
				yield return new WaitForSeconds(loadTimeDelay);
			
			OnAssetBundleAssetLoaded.Invoke(this, abgea);
		}
		
		/// <summary>
		/// Uses gfxUrl for both the bundle name and the asset name through the two Utilities
		/// helpers, and reports through OnAssetBundleGFXAssetLoaded.
		/// </summary>
		public void LoadAssetBundleGFX(string gfxUrl, MonoBehaviour mbRef)
		{
			mbRef.StartCoroutine(LoadAssetBundleGFXCR(gfxUrl, mbRef));
		}
		
		private IEnumerator LoadAssetBundleGFXCR(string gfxUrl, MonoBehaviour mbRef)
		{
			yield return null;
			
			GameObject gfxDisplay = null;
			UnityEngine.Object tempGO = null;
			bool abLoadFailed = false;
			
			EventHandler<AssetBundleEventArgs> OnStaticABLoaded = (object sender, AssetBundleEventArgs e) =>
			{
				if(e.assetBundles == null || e.assetBundles.Length == 0)
				{
					abLoadFailed = true;
					throw (new UnityException("could not load preload local asset bundle from static fxn"));
				}
				
				tempGO = e.assetBundles[0];
			};
			
			string urlGameObjectAssetBundle = Utilities.FixLocalAssetBundleName(gfxUrl);
			string urlGameObjectAsset = Utilities.FixLocalAssetBundleAssetName(gfxUrl);
			
			LoadLocalAssetBundle(urlGameObjectAssetBundle, mbRef, OnStaticABLoaded);
			
			while(tempGO == null && !abLoadFailed)
			{
				yield return null; //wait until handler executes
			}
			
			if(loadTimeDelay > 0)
				yield return new WaitForSeconds(loadTimeDelay);
			
			// The GFX lookup returns null rather than throwing, so a missing bundle ends at the
			// throw below, with the asset name in the message.
			tempGO = LoadAssetBundleAssetGFX(urlGameObjectAssetBundle, urlGameObjectAsset, typeof(GameObject));
			
			if(tempGO == null)
				throw (new Exception("wasn't able to load asset " + urlGameObjectAsset + " for asset bundle: " + urlGameObjectAssetBundle + ", please check the crc.txt file"));
			
			gfxDisplay = (GameObject) tempGO;
			AssetBundle abGO = GetLoadedAssetBundle(urlGameObjectAssetBundle);
			UnloadLocalAssetBundle(abGO, false);
			
			AssetBundleGOEventArgs abgea = new AssetBundleGOEventArgs();
			
    		abgea.GO = gfxDisplay;
			
			// Unlike the critter loaders, there is no delay before this event.
			OnAssetBundleGFXAssetLoaded.Invoke(this, abgea);
		}
		
		/// <summary>
		/// Opens the scene bundle persistentDataPath/&lt;sceneName&gt;.unity3d, or reuses it if
		/// already loaded, and passes it through OnAssetBundleLoaded.
		/// </summary>
		public void LoadAssetBundleScene(string sceneName, MonoBehaviour mbRef)
		{
			mbRef.StartCoroutine(LoadAssetBundleSceneCR(sceneName, mbRef));
		}
		
		private IEnumerator LoadAssetBundleSceneCR(string sceneName, MonoBehaviour mbRef)
		{
			yield return null;
			
			//allow buffering
			if(loadTimeDelay > 0)
				yield return new WaitForSeconds(loadTimeDelay);
			
			AssetBundle sceneToLoad = GetLoadedAssetBundle(sceneName);
			if(sceneToLoad == null)
			{
				// The suffix matches ASSETBUNDLE_FILE_EXT; no prefix is stripped here, so
				// sceneName must be the saved file name.
				string assetBundleSceneFullName = Application.persistentDataPath + "/" + sceneName + ".unity3d";
				
				//important to use createfromfile, as it uses less memory
				sceneToLoad = AssetBundle.CreateFromFile(assetBundleSceneFullName);
				
				if(sceneToLoad == null)
					throw new Exception("cannot create asset bundle scene from file: " + assetBundleSceneFullName);
				
				// Stored in the scene dictionary so that a second call returns the same bundle
				// instead of opening the file again.
				loadedAssetBundleScenes.Add(sceneName, sceneToLoad);
			}
			
			AssetBundleEventArgs abea = new AssetBundleEventArgs();
			abea.assetBundles = new AssetBundle [] { sceneToLoad };
			
			OnAssetBundleLoaded.Invoke(this, abea);
		}


		
		/// <summary>
		/// Copies, clears and then unloads, as UnloadAllLocalAssetBundles does for regular bundles.
		/// </summary>
		public void UnloadAllAssetBundleScenes(bool unloadAllLoadedAssets)
		{
			Dictionary<string, UnityEngine.AssetBundle> tempListABs = new Dictionary<string, UnityEngine.AssetBundle>();
			
			foreach (KeyValuePair<string, UnityEngine.AssetBundle> abPair in loadedAssetBundleScenes) {
				tempListABs.Add(abPair.Key, abPair.Value);
			}
			
			//need to clear it beforehand or during iteration it will attempt to change the loadedAssetBundles list
			//directly, crashing the code
			loadedAssetBundleScenes.Clear();
			
			foreach (KeyValuePair<string, UnityEngine.AssetBundle> abPair in tempListABs) {
				abPair.Value.Unload(unloadAllLoadedAssets);
			}
		}
		
		/// <summary>
		/// Same flow as the critter loaders, but the asset is loaded as a Material, stored in mat
		/// and raised through OnAssetBundleCritterMaterialLoaded.
		/// </summary>
		public void LoadAssetBundleCritterMaterial(string matName, MonoBehaviour mbRef)
		{
			mbRef.StartCoroutine(LoadAssetBundleCritterMaterialCR(matName, mbRef));
		}
		
		private IEnumerator LoadAssetBundleCritterMaterialCR(string matName, MonoBehaviour mbRef)
		{
			yield return null;
			
			Material critterDisplay = null;
			UnityEngine.Object tempGO = null;
			bool abLoadFailed = false;
			
			EventHandler<AssetBundleEventArgs> OnStaticABLoaded = (object sender, AssetBundleEventArgs e) =>
			{
				if(e.assetBundles == null || e.assetBundles.Length == 0)
				{
					abLoadFailed = true;
					throw (new UnityException("could not load preload local asset bundle from static fxn"));
				}
				
				tempGO = e.assetBundles[0];
			};
			
			string urlGameObjectAssetBundle = Utilities.FixLocalAssetBundleName(matName);
			string urlGameObjectAsset = Utilities.FixLocalAssetBundleAssetName(matName);
			
			LoadLocalAssetBundle(urlGameObjectAssetBundle, mbRef, OnStaticABLoaded);
			
			while(tempGO == null && !abLoadFailed)
			{
				yield return null; //wait until handler executes
			}
			
			if(loadTimeDelay > 0)
				yield return new WaitForSeconds(loadTimeDelay);
			
			tempGO = LoadAssetBundleAsset(urlGameObjectAssetBundle, urlGameObjectAsset, typeof(Material));
			
			if(tempGO == null)
				throw (new Exception("wasn't able to load asset " + urlGameObjectAsset + " for asset bundle: " + urlGameObjectAssetBundle + ", please check the crc.txt file"));
			
			critterDisplay = (Material) tempGO;
			AssetBundle abGO = GetLoadedAssetBundle(urlGameObjectAssetBundle);
			// The Material stays usable after the bundle is unloaded with false.
			UnloadLocalAssetBundle(abGO, false);
			
			AssetBundleGOEventArgs abgea = new AssetBundleGOEventArgs();
			
    		abgea.mat = critterDisplay;
			
			OnAssetBundleCritterMaterialLoaded.Invoke(this, abgea);
		}
	}
}

using UnityEngine;
using ChartboostSDK;

namespace zalsario
{
/// <summary>
/// Subscribes to every Chartboost callback while enabled and logs each one; it caches and shows
/// interstitials at the default location.
/// </summary>
public class ChartBoostAppManager : MonoBehaviour, IAdsManager 
{
    /// <summary>
    /// Set by the first component enabled and cleared only by that same component, so a second copy
    /// never replaces it.
    /// </summary>
    public static ChartBoostAppManager Instance = null;
    
    public GameObject inPlayIcon;
    public GameObject inPlayText;
    private CBInPlay inPlayAd;
        
    /// <summary>
    /// The Chartboost events are static, so every handler added here must be removed in OnDisable.
    /// Otherwise they keep calling this component after it is disabled or destroyed.
    /// </summary>
    void OnEnable() 
    {
        // Listen to all impression-related events
        Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
        Chartboost.didDismissInterstitial += didDismissInterstitial;
        Chartboost.didCloseInterstitial += didCloseInterstitial;        
        Chartboost.didClickInterstitial += didClickInterstitial;        
        Chartboost.didCacheInterstitial += didCacheInterstitial;        
        Chartboost.shouldDisplayInterstitial += shouldDisplayInterstitial;
        Chartboost.didDisplayInterstitial += didDisplayInterstitial;        
        Chartboost.didFailToLoadMoreApps += didFailToLoadMoreApps;
        Chartboost.didDismissMoreApps += didDismissMoreApps;
        Chartboost.didCloseMoreApps += didCloseMoreApps;
        Chartboost.didClickMoreApps += didClickMoreApps;
        Chartboost.didCacheMoreApps += didCacheMoreApps;
        Chartboost.shouldDisplayMoreApps += shouldDisplayMoreApps;
        Chartboost.didDisplayMoreApps += didDisplayMoreApps;
        Chartboost.didFailToRecordClick += didFailToRecordClick;
        Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
        Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
        Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
        Chartboost.didClickRewardedVideo += didClickRewardedVideo;
        Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
        Chartboost.shouldDisplayRewardedVideo += shouldDisplayRewardedVideo;
        Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
        Chartboost.didDisplayRewardedVideo += didDisplayRewardedVideo;
        Chartboost.didCacheInPlay += didCacheInPlay;
        Chartboost.didFailToLoadInPlay += didFailToLoadInPlay;
        Chartboost.didPauseClickForConfirmation += didPauseClickForConfirmation;
        Chartboost.willDisplayVideo += willDisplayVideo;


        // Registration comes after subscribing, so a second enabled copy still receives and logs
        // every event.
        if(Instance == null)
            Instance = this;
    }
    
    /// <summary>
    /// Forwards a tap on the in-play icon to the ad. The checks run in order: any touch, both
    /// references set, a hit on the icon's GUITexture, then the touch phase.
    /// </summary>
    void Update() 
    {
        if (Input.touchCount > 0)
        if(inPlayIcon != null && inPlayAd != null)
            if(inPlayIcon.GetComponent<GUITexture>().HitTest(Input.GetTouch(0).position))
                if (Input.GetTouch(0).phase == TouchPhase.Began) 
                    inPlayAd.click();
        
    }
    
    void OnGUI() 
    {   
        // Sets the immediate-mode GUI matrix to a uniform scale of 2; nothing is drawn here after
        // setting it.
        GUI.matrix = Matrix4x4.Scale(new Vector3(2, 2, 2));
        
    }


    //show/play ads
    public void ShowInterstitial()
    {
        // Uses the same CBLocation.Default as CacheInterstitial, so the ad cached there is the one
        // asked for here.
        Chartboost.showInterstitial(CBLocation.Default);
    }
    
    public void CacheInterstitial()
    {
        Chartboost.cacheInterstitial(CBLocation.Default);
    }
    
    
    
    /// <summary>
    /// Mirror of OnEnable: one removal per subscription, same handler, so the two lists must stay
    /// in step.
    /// </summary>
    void OnDisable() 
    {
        // Remove event handlers
        Chartboost.didFailToLoadInterstitial -= didFailToLoadInterstitial;
        Chartboost.didDismissInterstitial -= didDismissInterstitial;
        Chartboost.didCloseInterstitial -= didCloseInterstitial;   
        Chartboost.didClickInterstitial -= didClickInterstitial;     
        Chartboost.didCacheInterstitial -= didCacheInterstitial;
        Chartboost.shouldDisplayInterstitial -= shouldDisplayInterstitial;     
        Chartboost.didDisplayInterstitial -= didDisplayInterstitial;        
        Chartboost.didFailToLoadMoreApps -= didFailToLoadMoreApps;
        Chartboost.didDismissMoreApps -= didDismissMoreApps;
        Chartboost.didCloseMoreApps -= didCloseMoreApps;
        Chartboost.didClickMoreApps -= didClickMoreApps;
        Chartboost.didCacheMoreApps -= didCacheMoreApps;
        Chartboost.shouldDisplayMoreApps -= shouldDisplayMoreApps;
        Chartboost.didDisplayMoreApps -= didDisplayMoreApps;
        Chartboost.didFailToRecordClick -= didFailToRecordClick;
        Chartboost.didFailToLoadRewardedVideo -= didFailToLoadRewardedVideo;
        Chartboost.didDismissRewardedVideo -= didDismissRewardedVideo;
        Chartboost.didCloseRewardedVideo -= didCloseRewardedVideo;
        Chartboost.didClickRewardedVideo -= didClickRewardedVideo;
        Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;
        Chartboost.shouldDisplayRewardedVideo -= shouldDisplayRewardedVideo;
        Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
        Chartboost.didDisplayRewardedVideo -= didDisplayRewardedVideo;
        Chartboost.didCacheInPlay -= didCacheInPlay;
        Chartboost.didFailToLoadInPlay -= didFailToLoadInPlay;
        Chartboost.didPauseClickForConfirmation -= didPauseClickForConfirmation;
        Chartboost.willDisplayVideo -= willDisplayVideo;

        // Clears the static reference only if this component set it, so disabling a second copy
        // leaves the first registered.
        if(Instance == this)
            Instance = null; 

    }
    
    #region Interstitial Delegate methods
    
    // Called when an interstitial has failed to load. User should check the seriousness and error type.
    // Parameter location:  The location for the Chartboost impression type.
    // Parameter error:  The reason for the failure to load the interstitial.
    void didFailToLoadInterstitial(CBLocation location, CBImpressionError error)
    {
        // Failures are only logged; nothing here retries the load.
        Debug.Log(string.Format("didFailToLoadInterstitial: {0} at location {1}", error, location));
    }
    
    // Called when the user dismisses the interstitial
    // At this point, you should resume your game
    // This will always be called, whether the user taps the X or the Close button.
    // Parameter location:  The location for the Chartboost impression type.
    void didDismissInterstitial(CBLocation location) 
    {
        Debug.Log("didDismissInterstitial: " + location);
    }
    
    // Called when the user dismisses the interstitial
    // At this point, you should resume your game
    // This will only be called when the user taps the Close button. In some cases, Chartboost will provide their own "x" button. If the user taps this, the callback will not be triggered.
    // Parameter location:  The location for the Chartboost impression type.
    void didCloseInterstitial(CBLocation location) 
    {
        Debug.Log("didCloseInterstitial: " + location);
    }
    
    // Called when an interstitial has been clicked.
    // Parameter location:  The location for the Chartboost impression type.
    void didClickInterstitial(CBLocation location)
    {
        Debug.Log("didClickInterstitial: " + location);
    }

    // Called when an interstitial has been loaded from the Chartboost API
    // servers and cached locally.
    // Parameter location:  The location for the Chartboost impression type.
    void didCacheInterstitial (CBLocation location)
    {
        Debug.Log("didCacheInterstitial: " + location);
    }

    // Called before requesting an interstitial from the back-end server. Implement to maintain a 3rd party
    // loading indicator. Return NO to disallow Charboost from requesting from the
    // remote, and therefore showing.
    // Parameter location:  The location for the Chartboost impression type.
    bool shouldDisplayInterstitial (CBLocation location)
    {
        Debug.Log("shouldDisplayInterstitial: " + location);
        // Returning true allows every interstitial request and display at any location.
        return true; 
    }

    // Called after an interstitial has been displayed on the screen.
    // Parameter location:  The location for the Chartboost impression type.
    void didDisplayInterstitial (CBLocation location)
    {
        Debug.Log("didDisplayInterstitial: " + location);
    }
    
    #endregion
    
    #region More Apps Delegate methods
    
    // Called when the More Apps page has failed to load.  User should check the seriousness and error type.
    // Parameter location:  The location for the Chartboost impression type.
    // Parameter error:  The reason for the error defined via an CBLoadError.
    void didFailToLoadMoreApps (CBLocation location, CBImpressionError error)
    {
        Debug.Log(string.Format("didFailToLoadMoreApps: {0} at location: {1}", error, location));
    }
    
    // Called when the user dismisses the More Apps screen
    // At this point, you should resume your game
    // This will always be called, whether the user taps the X or the Close button.
    // Parameter location:  The location for the Chartboost impression type.
    void didDismissMoreApps (CBLocation location)
    {
        Debug.Log(string.Format("didDismissMoreApps at location: {0}", location));
    }

    // Called when the user dismisses the More Apps screen
    // At this point, you should resume your game
    // This will only be called when the user taps the Close button. In some cases, Chartboost will provide their own "x" button. If the user taps this, the callback will not be triggered.
    // Parameter location:  The location for the Chartboost impression type.
    void didCloseMoreApps (CBLocation location)
    {
        Debug.Log(string.Format("didCloseMoreApps at location: {0}", location));
    }

    // Called when a More Apps screen has been clicked.
    // Parameter location:  The location for the Chartboost impression type.
    void didClickMoreApps (CBLocation location)
    {
        Debug.Log(string.Format("didClickMoreApps at location: {0}", location));
    }

    // Called when a More Apps page has been loaded from the Chartboost API
    // servers and cached locally.
    // Parameter location:  The location for the Chartboost impression type.
    void didCacheMoreApps (CBLocation location)
    {
        Debug.Log(string.Format("didCacheMoreApps at location: {0}", location));
    }

    // Called before requesting a More Apps page from the back-end server. Implement to maintain a 3rd party
    // loading indicator. Return NO to disallow Charboost from requesting from the
    // remote, and therefore showing.
    // Parameter location:  The location for the Chartboost impression type.
    bool shouldDisplayMoreApps (CBLocation location)
    {
        Debug.Log(string.Format("shouldDisplayMoreApps at location: {0}", location));
        // Always allows the More Apps page.
        return true;
    }

    // Called after a More Apps page has been displayed on the screen.
    // Parameter location:  The location for the Chartboost impression type.
    void didDisplayMoreApps (CBLocation location)
    {
        Debug.Log("didDisplayMoreApps: " + location);
    }
    
    #endregion

    #region Click Delegate methods
    // Called when a mediated view thinks it should fire a click event to Chartboost.
    // If the view were to receive a Chartboost click event whilst ALSO receiving
    // a click event from a mediated ad, an error would occur. Most likely, the HTTP
    // responses would return 200 OK, but records would not be created in Chartboost.
    // This delegate method allows you to ignore a Chartboost click if you think 
    // that it would be the result of a mediated ad being clicked or touched.
    // 
    // Parameter location:  The location for the Chartboost impression type.
    // Parameter error:     The reason for the error defined via a CBClickError.
    void didFailToRecordClick (CBLocation location, CBImpressionError error)
    {
        Debug.Log(string.Format("didFailToRecordClick: {0} at location: {1}", error, location));
    }
    #endregion

    #region Reward Delegate Methods
    // Called when a rewarded video has failed to load.  User should check the seriousness and error type.
    // Parameter location:  The location for the Chartboost impression type.
    // Parameter error:  The reason for the error defined via a CBLoadError.
    void didFailToLoadRewardedVideo (CBLocation location, CBImpressionError error)
    {
        // Only logged; nothing retries the rewarded video load.
        Debug.Log(string.Format("didFailToLoadRewardedVideo: {0} at location {1}", error, location));
    }
    
    // Called when the user dismisses the rewarded video
    // At this point, you should resume your game
    // This will always be called, whether the user interacts with the ad or not.
    // Parameter location:  The location for the Chartboost impression type.
    void didDismissRewardedVideo (CBLocation location)
    {
        Debug.Log("didDismissRewardedVideo: " + location);
    }
    
    // Called when the user dismisses the rewarded video
    // At this point, you should resume your game
    // Parameter location:  The location for the Chartboost impression type.
    void didCloseRewardedVideo (CBLocation location)
    {
        Debug.Log("didCloseRewardedVideo: " + location);
    }
        
    // Called when a rewarded video has been clicked.
    // Parameter location:  The location for the Chartboost impression type.
    void didClickRewardedVideo (CBLocation location)
    {
        Debug.Log("didClickRewardedVideo: " + location);
    }
    
    // Called when a rewarded video has been loaded from the Chartboost API
    // servers and cached locally.
    // Parameter location:  The location for the Chartboost impression type.
    void didCacheRewardedVideo (CBLocation location)
    {
        Debug.Log("didCacheRewardedVideo: " + location);
    }
    
    // Called before requesting a rewarded video from the back-end server.
    // Implement to maintain a 3rd party loading indicator. 
    // Return NO to prevent a rewarded video from displaying if one exists. 
    // If there is no rewarded video, Return NO to prevent Charboost from requesting from the server, and therefore showing
    // Parameter location:  The location for the Chartboost impression type.
    bool shouldDisplayRewardedVideo (CBLocation location)
    {
        Debug.Log("shouldDisplayRewardedVideo: " + location);   
        // Always allows a rewarded video to be requested and shown.
        return true;
    }
    
    // Called after a rewarded video has been viewed as completely as the user got.
    // It's recommended that you verify the user saw the entire video and not simply trust when this callback is fired.
    // Parameter location:  The location for the Chartboost impression type.
    // Parameter reward:    The reward earned by the user defined via a CBRewardedVideoState.
    void didCompleteRewardedVideo (CBLocation location, int reward)
    {
        // The reward value is only logged; nothing is granted to the player here.
        Debug.Log(string.Format("didCompleteRewardedVideo: reward {0} at location {1}", reward, location));
    }
    
    // Called after a rewarded video has been displayed on the screen.
    // Implement to pause any audio in your app and record an impression client-side for ad performance tracking.
    // This is recommended, as failing to do so could lead to an uptick in invalid traffic.
    // Parameter location:  The location for the Chartboost impression type.
    void didDisplayRewardedVideo (CBLocation location) 
    {
        Debug.Log("didDisplayRewardedVideo: " + location);
    }
    #endregion
        
    #region In Play Delegate Methods
    // Called when an in-play ad has been loaded from the Chartboost API
    // servers and cached locally.
    // Parameter location:  The location for the Chartboost impression type.
    void didCacheInPlay (CBLocation location)
    {
        Debug.Log("didCacheInPlay called: " + location);
    }
    
    // Called when a inPlay ad has failed to load.  User should check the seriousness and error type.
    // Parameter location:  The location for the Chartboost impression type.
    // Parameter error:  The reason for the error defined via the CBLoadError enum.
    void didFailToLoadInPlay (CBLocation location, CBImpressionError error)
    {
        Debug.Log(string.Format("didFailToLoadInPlay: {0} at location: {1}", error, location));
    }
    
    /// <summary>
    /// Logs the pause and takes no other action.
    /// </summary>
    void didPauseClickForConfirmation ()
    {
        Debug.Log("didPauseClickForConfirmation called");
    }
    #endregion
    
    #region Video Delegate Methods
    // Called just before displaying a Video to the user.  This is the time to stop audio or other parts of your program that should be paused when a new UI element takes over the screen
    // Parameter location:  The location for the Chartboost impression type.
    void willDisplayVideo (CBLocation location)
    {
        Debug.Log("willDisplayVideo: " + location);
    }
    #endregion
}
}

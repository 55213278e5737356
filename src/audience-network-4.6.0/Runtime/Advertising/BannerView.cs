using UnityEngine;
using UnityEngine.UI;

namespace AudienceNetwork
{
    /// <summary>
    /// The sizes of ad banner.
    /// </summary>
    public enum AdSize
    {
        /// <summary>
        /// Represents the banner size 320x50.
        /// </summary>
        BANNER_HEIGHT_50 = 0,

        /// <summary>
        /// Represents the banner size 320x90.
        /// </summary>
        BANNER_HEIGHT_90 = 1,

        /// <summary>
        /// Represents the size 300x250.
        /// </summary>
        RECTANGLE_HEIGHT_250 = 2
    }

    // Added here so it can be easily accessed externally
    public delegate void FBAdViewBridgeCallback ();

    // Added here so it can be easily accessed externally
    public delegate void FBAdViewBridgeErrorCallback (string error);

    // Added here so it can be easily accessed externally
    internal delegate void FBAdViewBridgeExternalCallback (int uniqueId);

    // Added here so it can be easily accessed externally
    internal delegate void FBAdViewBridgeErrorExternalCallback (int uniqueId, string error);

    // Added here so it can be easily accessed externally
    public delegate void FBInterstitialAdBridgeCallback ();

    // Added here so it can be easily accessed externally
    public delegate void FBInterstitialAdBridgeErrorCallback (string error);

    // Added here so it can be easily accessed externally
    internal delegate void FBInterstitialAdBridgeExternalCallback (int uniqueId);

    // Added here so it can be easily accessed externally
    internal delegate void FBInterstitialAdBridgeErrorExternalCallback (int uniqueId, string error);

    // Added here so it can be easily accessed externally
    public delegate void FBNativeAdBridgeCallback ();

    // Added here so it can be easily accessed externally
    public delegate void FBNativeAdBridgeErrorCallback (string error);

    // Added here so it can be easily accessed externally
    internal delegate void FBNativeAdBridgeExternalCallback (int uniqueId);

    // Added here so it can be easily accessed externally
    internal delegate void FBNativeAdBridgeErrorExternalCallback (int uniqueId, string error);

    /// <summary>
    /// Unlike the other callbacks here, this one reports a single pass/fail flag rather than an
    /// error string or a uniqueId.
    /// </summary>
    public delegate void FBNativeAdHandlerValidationCallback (bool success);

    /// <summary>
    /// Native interface for setting audience network properties.
    /// </summary>
    internal interface IAdSettingsBridge
    {
        /// <summary>
        /// Add a device hash id to be in test mode. This can be useful when debugging issues
        /// with loading ads. Checks LogCat on Android and Console on iOS for device hash ids
        /// with the match string 'FBAudienceNetwork'.
        /// </summary>
        void addTestDevice (string deviceID);

        /// <summary>
        /// Helper function to send test events to our event server. This can be extremely useful
        /// when working with our event server to verify that events are being sent correctly.
        /// This function will utilize the value of <code>urlPrefix</code> as the host to send
        /// event to. If this is <code>null</code>, default live server will be used instead.
        /// </summary>
        void setUrlPrefix (string urlPrefix);
    }
}

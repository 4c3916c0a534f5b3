/*
 * Holds compile-time string constants: per-platform analytics keys plus web addresses for a
 * server, app listing data, the store page and legal pages.
 */
using UnityEngine;

public static class ZENDAROPluginConfig
{
    public const string FLURRY_ANDROID = "YOUR_FLURRY_ANDROID_API_KEY";
    public const string FLURRY_IOS = "YOUR_FLURRY_IOS_API_KEY";

    public const string SERVER_URL = "http://server.example";
    /// <summary>
    /// The thumbnail XML and the version text both name Android-specific files on the same host.
    /// </summary>
    public const string XML_URL = "http://moreapps.example/xmlForThumbs/App_Android.xml";
    public const string VERSION_URL = "http://moreapps.example/versionInfo/App_Android.txt";
    public const string APP_STORE_URL = "https://play.google.com/store/apps/details?id=com.example.app";
    public const string PRIVACY_POLICY_URL = "http://www.vendor.example/privacypolicy.php";
    public const string TERMS_OF_SERVICE_URL = "http://vendor.example/terms_of_service.php";
}

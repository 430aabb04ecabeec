/*
 * Internal access to one loaded custom native template ad: its template id and asset names, text
 * or image bytes by key, plus click and impression reporting.
 */
namespace GoogleMobileAds.Common
{
    using System.Collections.Generic;

    using GoogleMobileAds.Api;

    /// <summary>
    /// Defines a client for custom native templates.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}

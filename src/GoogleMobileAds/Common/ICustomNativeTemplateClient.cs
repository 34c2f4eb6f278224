using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    // The native custom template client interface.
    internal interface ICustomNativeTemplateClient
    {
        // Get template id.
        string GetTemplateId();

        // Gets the image byte array for the given asset key.
        byte[] GetImageByteArray(string key);

        // Gets a list of the available asset names for the ad.
        List<string> GetAvailableAssetNames();

        // Gets the text value for the ad asset with the given key.
        string GetText(string key);

        // Performs the click associated with the given asset's name.
        void PerformClick(string assetName);

        // Records impression.
        void RecordImpression();
    }
}

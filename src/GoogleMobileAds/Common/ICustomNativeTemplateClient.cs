using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Interface for ICustomNativeTemplateClient.
    public interface ICustomNativeTemplateClient
    {
        // Gets CustomTemplateId.
        string GetTemplateId();

        // Gets the image resource as byte[] for a given key.
        byte[] GetImageByteArray(string key);

        // Gets the list of custom asset names which are included in the native ad.
        List<string> GetAvailableAssetNames();

        // Gets the text resource for a given key.
        string GetText(string key);

        // Performs a click on underlying asset.
        void PerformClick(string assetName);

        // Records impression on the underlying native ad object.
        void RecordImpression();
    }
}

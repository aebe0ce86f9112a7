/*
 * Custom native template ad access. It gives the template ID, the asset names, text and image
 * bytes looked up by key, and click and impression reporting.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Common {
    public interface ICustomNativeTemplateClient {
        string GetTemplateId();

        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}

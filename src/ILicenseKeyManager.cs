/*
 * Contract for making licence keys per feature, optionally for a host ID, and reading a key's date
 * and feature back.
 */
using System;

namespace Keysight.Wfe.Common
{
    public interface ILicenseKeyManager
    {
        string GenerateKey(enumFeature feature);
        string GenerateKey(enumFeature feature, string strHostID);
        DateTime GetDateFromKey(string strKey);
        enumFeature GetFeatureFromKey(string strKey);
        enumFeature GetFeatureFromKeyFast(string strKey);
    }
}

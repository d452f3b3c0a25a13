/*
 * Declares the callbacks an implementer receives when config retrieval fails with a status code or
 * succeeds, and when a device is verified.
 */
using System.Collections.Concurrent;
using System.Windows;
using Zaltefen;

namespace DittoNative
{
    public interface IDittoNativeConfigCallback
    {
        void DTNativeConfigRetrievalFailed(int statusCode);
        void DTNativeConfigRetrievalSucceeded();
        void DTNativeHasVerifiedDevice(SQMDNSService device);
    }
}

/*
 * Defines the device kinds that an SQMDNSService can report, and a callback interface for the
 * success and failure of license phone-home and license validation.
 */
using System.Runtime.InteropServices;
using System.Windows;

namespace Zaltefen
{
    public enum SQMDNSServiceDeviceType
    {
        SQMDNSServiceDeviceTypeUnknown = 0,
        SQMDNSServiceDeviceTypeMacbook = 1,
        SQMDNSServiceDeviceTypeMacMini = 2,
        SQMDNSServiceDeviceTypePC = 3,
        SQMDNSServiceDeviceTypeIMac = 4,
        SQMDNSServiceDeviceTypeAppleTV = 5,
        SQMDNSServiceDeviceTypeAndroid = 6,
        SQMDNSServiceDeviceTypeSpeaker = 7,
        SQMDNSServiceDeviceTypeQuickConnect, // fake type for synthetic qc devices
        /// <summary>
        /// Gets 9 implicitly, because QuickConnect gets 8 after Speaker = 7; no member has the
        /// value 10.
        /// </summary>
        SQMDNSServiceDeviceTypeChromecast,
        SQMDNSServiceDeviceTypeMacPro = 11,
    }

    public interface ISQLicenseValidationCallback
    {
        void SQLicensePhoneHomeDidSucceedCallback();
        void SQLicensePhoneHomeDidFailCallback();
        /// <summary>
        /// MarshalAs U1 marshals the bool as a single byte rather than as a four-byte Win32 BOOL.
        /// </summary>
        void SQLicenseValidateDidSucceedCallback(string key, [MarshalAs(UnmanagedType.U1)]bool isBlacklisted);
        void SQLicenseValidateDidFailCallback();

    }
}

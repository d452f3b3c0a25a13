using System;
using System.Runtime.InteropServices;

namespace Zaltefen
{
    unsafe public class SQMDNSService
    {
        unsafe public __APDevice* nativeDevice;
        public string QuickConnectCode;

        unsafe public SQMDNSService(__APDevice* device)
        {
            QuickConnectCode = null;
            nativeDevice = device;
        }

        unsafe public SQMDNSService()
        {
            QuickConnectCode = null;
            nativeDevice = Module1.APDeviceCreate();
        }

        public int AudioPort
        {
            set
            {
                nativeDevice->_audioPort = value;
            }
            get
            {
                return nativeDevice->_audioPort;
            }
        }

        public SQMDNSServiceDeviceType DeviceType
        {
            set
            {
                nativeDevice->_deviceType = (int)value;
            }
            get
            {
                return (SQMDNSServiceDeviceType)nativeDevice->_deviceType;
            }
        }

        public string DisplayName
        {
            set
            {
                IntPtr ptrToNativeString = Marshal.StringToHGlobalAnsi(value);
                byte* byteArrayOfValue = (byte*)ptrToNativeString.ToPointer();

                _SQString* sqString = Module1.SQStringWithCString((sbyte*)byteArrayOfValue, 0);
                Module1.APDeviceSetDisplayName(nativeDevice, sqString);
                Module1.SQObjectRelease(sqString);

                IntPtr toRelease = new IntPtr(byteArrayOfValue);
                Marshal.FreeHGlobal(toRelease);
            }
            get
            {
                if ((int)nativeDevice->_displayName != 0)
                {
                    UIntPtr value = nativeDevice->_displayName;
                    sbyte* bytes = Module1.SQStringCString((uint)value);
                    return new String(bytes);
                }
                else
                {
                    return null;
                }
            }
        }

        public int errorType
        {
            get
            {
                return (int)nativeDevice->_errorType;
            }
        }

        public bool hasError
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return nativeDevice->_errorType != 0;
            }
        }

        public bool HasPassword
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                sbyte var = (sbyte)(value == false ? 0 : 1);
                nativeDevice->_hasPassword = var;
            }

            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return (bool)(nativeDevice->_hasPassword == 1);
            }
        }

        public bool HasPin
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                sbyte var = (sbyte)(value == false ? 0 : 1);
                nativeDevice->_hasPin = var;
            }

            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return (bool)(nativeDevice->_hasPin == 1);
            }
        }

        public bool IsReflector
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return nativeDevice->_isReflector != 0;
            }
        }

        public string MacAddress
        {
            get
            {
                if ((int)nativeDevice->_macAddress != 0)
                {
                    UIntPtr value = nativeDevice->_macAddress;
                    sbyte* bytes = Module1.SQStringCString((uint)value);
                    return new String(bytes);
                }
                else
                {
                    return null;
                }
            }
        }

        public string Id
        {
            set
            {
                IntPtr ptrToNativeString = Marshal.StringToHGlobalAnsi(value);
                byte* byteArrayOfValue = (byte*)ptrToNativeString.ToPointer();

                _SQString* sqString = Module1.SQStringWithCString((sbyte*)byteArrayOfValue, 0);
                Module1.APDeviceSetDeviceId(nativeDevice, sqString);
                Module1.SQObjectRelease(sqString);

                IntPtr toRelease = new IntPtr(byteArrayOfValue);
                Marshal.FreeHGlobal(toRelease);

            }
            get
            {
                if ((int)nativeDevice->_deviceId != 0)
                {
                    UIntPtr value = nativeDevice->_deviceId;
                    sbyte* bytes = Module1.SQStringCString((uint)value);
                    return new String(bytes);
                }
                else
                {
                    return null;
                }
            }
        }

        public string Identifier
        {
            get
            {
                _SQString* sqString = Module1.APDeviceGetIdentifier(nativeDevice);
                if (sqString != null)
                {
                    sbyte* bytes = Module1.SQStringCString(sqString);
                    return new String(bytes);
                }
                else
                {
                    return null;
                }
            }
        }

        public string IPAddress
        {
            set
            {
                IntPtr ptrToNativeString = Marshal.StringToHGlobalAnsi(value);
                byte* byteArrayOfValue = (byte*)ptrToNativeString.ToPointer();

                _SQString* sqString = Module1.SQStringWithCString((sbyte*)byteArrayOfValue, 0);
                Module1.APDeviceSetAddress(nativeDevice, sqString);
                Module1.SQObjectRelease(sqString);

                IntPtr toRelease = new IntPtr(byteArrayOfValue);
                Marshal.FreeHGlobal(toRelease);
            }
            get
            {
                // Favor v6 if set.
                if ((int)nativeDevice->_ip6Address != 0)
                {
                    UIntPtr value = (UIntPtr)nativeDevice->_ip6Address;
                    sbyte* bytes = Module1.SQStringCString((uint)value);
                    return new String(bytes);
                }
                else if ((int)nativeDevice->_ipAddress != 0)
                {
                    UIntPtr value = (UIntPtr)nativeDevice->_ipAddress;
                    sbyte* bytes = Module1.SQStringCString((uint)value);
                    return new String(bytes);
                }
                else
                {
                    return null;
                }
            }
        }

        public bool isActive
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                sbyte var = (sbyte)(value == false ? 0 : 1);
                nativeDevice->_isActive = var;
            }
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return (bool)(nativeDevice->_isActive == 1);
            }
        }

        public bool isAudioConnected
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                sbyte var = (sbyte)(value == false ? 0 : 1);
                nativeDevice->_isAudioConnected = var;
            }

            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return (bool)(nativeDevice->_isAudioConnected == 1);
            }
        }

        public bool isAudioEnabled
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                sbyte var = (sbyte)(value == false ? 0 : 1);
                nativeDevice->_isAudioEnabled = var;
            }
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return (bool)(nativeDevice->_isAudioEnabled == 1);
            }
        }

        public bool isConnected
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return (bool)(Module1.APDeviceIsConnected(nativeDevice) == 1);
            }
        }

        public bool isConnecting
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return (bool)(Module1.APDeviceIsConnecting(nativeDevice) == 1);
            }
        }

        public bool isMirroringConnected
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                sbyte var = (sbyte)(value == false ? 0 : 1);
                nativeDevice->_isMirroringConnected = var;
            }
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return (bool)(nativeDevice->_isMirroringConnected == 1);
            }
        }

        public bool isRecentDevice
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                sbyte var = (sbyte)(value == false ? 0 : 1);
                nativeDevice->_isRecentDevice = var;
            }

            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return (bool)(nativeDevice->_isRecentDevice == 1);
            }
        }

        public int MediaPort
        { 
        set
            {
                nativeDevice->_mediaPort = value;
            }

            get
            {
                return nativeDevice->_mediaPort;
            }
        }

        public int MirroringPort
        {
            set
            {
                nativeDevice->_mirroringPort = value;
            }

            get
            {
                return nativeDevice->_mirroringPort;
            }
        }
        
        public string Name
        {
            set
            {
                IntPtr ptrToNativeString = Marshal.StringToHGlobalAnsi(value);
                byte* byteArrayOfValue = (byte*)ptrToNativeString.ToPointer();

                _SQString* sqString = Module1.SQStringWithCString((sbyte*)byteArrayOfValue, 0);
                Module1.APDeviceSetName(nativeDevice, sqString);
                Module1.SQObjectRelease(sqString);

                IntPtr toRelease = new IntPtr(byteArrayOfValue);
                Marshal.FreeHGlobal(toRelease);

            }

            get
            {
                if ((int)nativeDevice->_name != 0)
                {
                    UIntPtr value = nativeDevice->_name;
                    sbyte* bytes = Module1.SQStringCString((uint)value);
                    return new String(bytes);
                }
                else
                {
                    return null;
                }
            }
        }

        public bool previouslyConnected
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                sbyte var = (sbyte)(value == false ? 0 : 1);
                nativeDevice->_previouslyConnected = var;
            }
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return (bool)(nativeDevice->_previouslyConnected == 1);
            }
        }

        public string RoomName
        {
            set
            {
                IntPtr ptrToNativeString = Marshal.StringToHGlobalAnsi(value);
                byte* byteArrayOfValue = (byte*)ptrToNativeString.ToPointer();

                _SQString* sqString = Module1.SQStringWithCString((sbyte*)byteArrayOfValue, 0);
                Module1.APDeviceSetRoomName(nativeDevice, sqString);
                Module1.SQObjectRelease(sqString);

                IntPtr toRelease = new IntPtr(byteArrayOfValue);
                Marshal.FreeHGlobal(toRelease);
            }
            get
            {
                if ((int)nativeDevice->_roomName != 0)
                {
                    UIntPtr value = nativeDevice->_roomName;
                    sbyte* bytes = Module1.SQStringCString((uint)value);
                    return new String(bytes);
                }
                else
                {
                    return null;
                }
            }
        }

        public string SavedPassword
        {
            set
            {
                IntPtr ptrToNativeString = Marshal.StringToHGlobalAnsi(value);
                byte* byteArrayOfValue = (byte*)ptrToNativeString.ToPointer();

                _SQString* sqString = Module1.SQStringWithCString((sbyte*)byteArrayOfValue, 0);
                Module1.APDeviceSetSavedPassword(nativeDevice, sqString);
                Module1.SQObjectRelease(sqString);

                IntPtr toRelease = new IntPtr(byteArrayOfValue);
                Marshal.FreeHGlobal(toRelease);

            }
            get
            {
                if ((int)nativeDevice->_password != 0)
                {
                    UIntPtr value = nativeDevice->_password;
                    sbyte* bytes = Module1.SQStringCString((uint)value);
                    return new String(bytes);
                }
                else
                {
                    return null;
                }
            }
        }

        public int SupportedProtocols
        {
            set
            { nativeDevice->_supportedProtocols = value; }
            get
            { return nativeDevice->_supportedProtocols; }
        }

        public float underscan
        {
            set
            { nativeDevice->_underscan = value; }
            get
            { return nativeDevice->_underscan; }
        }

        public float volumeLevel
        {
            set
            { nativeDevice->_volumeLevel = value; }
            get
            { return nativeDevice->_volumeLevel; }
        }

        public override string ToString()
        {
            string str;

            str = this.Name + " " + this.IPAddress + " " + this.DeviceType.ToString();

            if (this.Id != null)
            { str += " Id: " + this.Id; }
            
            str += " isAudioEnabled: " + this.isAudioEnabled;
            str += " isRecent: " + this.isRecentDevice;
            str += " isActive: " + this.isActive;
            str += " isAudioConnected: " + this.isAudioConnected;
            str += " isMirroringConnected: " + this.isMirroringConnected;
            str += " AudioPort: " + this.AudioPort;

            return str;
        }
    }
}

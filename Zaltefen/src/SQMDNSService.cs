/*
 * Exposes a native __APDevice as managed properties that read and write its struct fields through
 * nativeDevice. Numeric properties map straight onto fields. Bool flags are stored as 1 or 0, and
 * most read as true only for exactly 1. String setters copy the value to an ANSI buffer, build a
 * native string, pass it to an APDevice setter, then release the string and free the buffer;
 * string getters return null when the field is 0. Every property dereferences nativeDevice, so it
 * must not be null.
 */
using System;
using System.Runtime.InteropServices;

namespace Zaltefen
{
    unsafe public class SQMDNSService
    {
        /// <summary>
        /// Either a pointer handed in by the caller or one made by APDeviceCreate. DittoNative
        /// matches wrappers by comparing this pointer with APDeviceEquals.
        /// </summary>
        unsafe public __APDevice* nativeDevice;
        /// <summary>
        /// Set to null in both constructors; nothing in this class reads or writes it otherwise.
        /// </summary>
        public string QuickConnectCode;

        /// <summary>
        /// Wraps the given pointer without copying the struct, so property writes change the same
        /// native device that other holders of the pointer use.
        /// </summary>
        unsafe public SQMDNSService(__APDevice* device)
        {
            QuickConnectCode = null;
            nativeDevice = device;
        }

        /// <summary>
        /// Creates a fresh native device that this wrapper alone starts out holding.
        /// </summary>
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

        /// <summary>
        /// Cast straight to and from the int field, so a number with no matching enum member still
        /// round-trips unchanged.
        /// </summary>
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
                // SQStringWithCString takes a C string, so the value is first copied to an
                // unmanaged ANSI buffer. Characters outside the ANSI code page may be replaced in
                // that copy. The native string is released after the setter call, and the buffer
                // is freed last.
                byte* byteArrayOfValue = (byte*)Marshal.StringToHGlobalAnsi(value).ToPointer();

                _SQString* sqString = Module1.SQStringWithCString((sbyte*)byteArrayOfValue, 0);
                Module1.APDeviceSetDisplayName(nativeDevice, sqString);
                Module1.SQObjectRelease(sqString);

                Marshal.FreeHGlobal(new IntPtr(byteArrayOfValue));
            }
            get
            {
                // A zero field means no name is set, which gives null; otherwise the native C
                // string is copied into a new managed string.
                if ((int)nativeDevice->_displayName != 0)
                {
                    return new String(Module1.SQStringCString((uint)nativeDevice->_displayName));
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
                return nativeDevice->_errorType;
            }
        }

        /// <summary>
        /// True for any nonzero errorType, so it always agrees with errorType != 0.
        /// </summary>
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
                // Written as 1 or 0. The getter tests for exactly 1, so any other nonzero value
                // written natively reads as false.
                nativeDevice->_hasPassword = (sbyte)(value == false ? 0 : 1);
            }

            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return nativeDevice->_hasPassword == 1;
            }
        }

        public bool HasPin
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                nativeDevice->_hasPin = (sbyte)(value == false ? 0 : 1);
            }

            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return nativeDevice->_hasPin == 1;
            }
        }

        public bool IsReflector
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Read-only, and unlike the other sbyte flags any nonzero value counts as true.
                return nativeDevice->_isReflector != 0;
            }
        }

        /// <summary>
        /// Read-only; null when the native field is 0.
        /// </summary>
        public string MacAddress
        {
            get
            {
                if ((int)nativeDevice->_macAddress != 0)
                {
                    return new String(Module1.SQStringCString((uint)nativeDevice->_macAddress));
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
                byte* byteArrayOfValue = (byte*)Marshal.StringToHGlobalAnsi(value).ToPointer();

                _SQString* sqString = Module1.SQStringWithCString((sbyte*)byteArrayOfValue, 0);
                Module1.APDeviceSetDeviceId(nativeDevice, sqString);
                Module1.SQObjectRelease(sqString);

                Marshal.FreeHGlobal(new IntPtr(byteArrayOfValue));

            }
            get
            {
                if ((int)nativeDevice->_deviceId != 0)
                {
                    return new String(Module1.SQStringCString((uint)nativeDevice->_deviceId));
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Asks APDeviceGetIdentifier instead of reading a field directly, and returns null when
        /// that gives a null pointer.
        /// </summary>
        public string Identifier
        {
            get
            {
                _SQString* sqString = Module1.APDeviceGetIdentifier(nativeDevice);
                if (sqString != null)
                {
                    return new String(Module1.SQStringCString(sqString));
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// The getter prefers the IPv6 field, then the IPv4 field, then null. The setter goes
        /// through APDeviceSetAddress, so this code does not choose which of the two fields it
        /// fills.
        /// </summary>
        public string IPAddress
        {
            set
            {
                byte* byteArrayOfValue = (byte*)Marshal.StringToHGlobalAnsi(value).ToPointer();

                _SQString* sqString = Module1.SQStringWithCString((sbyte*)byteArrayOfValue, 0);
                Module1.APDeviceSetAddress(nativeDevice, sqString);
                Module1.SQObjectRelease(sqString);

                Marshal.FreeHGlobal(new IntPtr(byteArrayOfValue));
            }
            get
            {
                // Favor v6 if set.
                if ((int)nativeDevice->_ip6Address != 0)
                {
                    return new String(Module1.SQStringCString((uint)(UIntPtr)nativeDevice->_ip6Address));
                }
                else if ((int)nativeDevice->_ipAddress != 0)
                {
                    return new String(Module1.SQStringCString((uint)(UIntPtr)nativeDevice->_ipAddress));
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Like the other sbyte flags, written as 1 or 0 and read as true only for 1.
        /// </summary>
        public bool isActive
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                nativeDevice->_isActive = (sbyte)(value == false ? 0 : 1);
            }
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return nativeDevice->_isActive == 1;
            }
        }

        public bool isAudioConnected
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                nativeDevice->_isAudioConnected = (sbyte)(value == false ? 0 : 1);
            }

            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return nativeDevice->_isAudioConnected == 1;
            }
        }

        public bool isAudioEnabled
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                nativeDevice->_isAudioEnabled = (sbyte)(value == false ? 0 : 1);
            }
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return nativeDevice->_isAudioEnabled == 1;
            }
        }

        /// <summary>
        /// Computed by APDeviceIsConnected rather than stored, so there is no setter. Only a result
        /// of exactly 1 counts as connected; isConnecting below works the same way.
        /// </summary>
        public bool isConnected
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.APDeviceIsConnected(nativeDevice) == 1;
            }
        }

        public bool isConnecting
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.APDeviceIsConnecting(nativeDevice) == 1;
            }
        }

        public bool isMirroringConnected
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                nativeDevice->_isMirroringConnected = (sbyte)(value == false ? 0 : 1);
            }
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return nativeDevice->_isMirroringConnected == 1;
            }
        }

        public bool isRecentDevice
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                nativeDevice->_isRecentDevice = (sbyte)(value == false ? 0 : 1);
            }

            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return nativeDevice->_isRecentDevice == 1;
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
                byte* byteArrayOfValue = (byte*)Marshal.StringToHGlobalAnsi(value).ToPointer();

                _SQString* sqString = Module1.SQStringWithCString((sbyte*)byteArrayOfValue, 0);
                Module1.APDeviceSetName(nativeDevice, sqString);
                Module1.SQObjectRelease(sqString);

                Marshal.FreeHGlobal(new IntPtr(byteArrayOfValue));

            }

            get
            {
                if ((int)nativeDevice->_name != 0)
                {
                    return new String(Module1.SQStringCString((uint)nativeDevice->_name));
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
                nativeDevice->_previouslyConnected = (sbyte)(value == false ? 0 : 1);
            }
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return nativeDevice->_previouslyConnected == 1;
            }
        }

        public string RoomName
        {
            set
            {
                byte* byteArrayOfValue = (byte*)Marshal.StringToHGlobalAnsi(value).ToPointer();

                _SQString* sqString = Module1.SQStringWithCString((sbyte*)byteArrayOfValue, 0);
                Module1.APDeviceSetRoomName(nativeDevice, sqString);
                Module1.SQObjectRelease(sqString);

                Marshal.FreeHGlobal(new IntPtr(byteArrayOfValue));
            }
            get
            {
                if ((int)nativeDevice->_roomName != 0)
                {
                    return new String(Module1.SQStringCString((uint)nativeDevice->_roomName));
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// The setter goes through APDeviceSetSavedPassword, while the getter reads the _password
        /// field directly.
        /// </summary>
        public string SavedPassword
        {
            set
            {
                byte* byteArrayOfValue = (byte*)Marshal.StringToHGlobalAnsi(value).ToPointer();

                _SQString* sqString = Module1.SQStringWithCString((sbyte*)byteArrayOfValue, 0);
                Module1.APDeviceSetSavedPassword(nativeDevice, sqString);
                Module1.SQObjectRelease(sqString);

                Marshal.FreeHGlobal(new IntPtr(byteArrayOfValue));

            }
            get
            {
                if ((int)nativeDevice->_password != 0)
                {
                    return new String(Module1.SQStringCString((uint)nativeDevice->_password));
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

        /// <summary>
        /// Joins Name, IPAddress and DeviceType with spaces, adds Id only when it is non-null, then
        /// appends the flag values as True or False and the AudioPort number. A null Name or
        /// IPAddress leaves an empty slot between two spaces.
        /// </summary>
        public override string ToString()
        {
            string str;

            // DeviceType.ToString prints the member name, or the bare number when the value has no
            // member.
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

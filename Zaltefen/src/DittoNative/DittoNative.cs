/*
 * Connects managed callers to a native sender controller. The constructor creates the controller,
 * fetches its config controller and registers Module1 callback functions, passing a GCHandle to
 * this instance as context. GetDeviceList wraps the devices of a native linked list in
 * SQMDNSService objects and caches them, and the lookup methods scan those caches with
 * APDeviceEquals to map native pointers back to wrappers. Strings are turned into native strings,
 * passed on, and released after each call. Capture selection fills a newly allocated capture-info
 * struct and copies its values into the last* fields. Also declares state enums, a callback
 * interface, a handler stack run at unload, and an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Zaltefen;

namespace DittoNative
{
    /// <summary>
    /// Only NoError has an explicit value. The rest count up from it, so Unknown is 1 and
    /// EndpointNotFound is 4, and inserting a member shifts every later number.
    /// </summary>
    public enum DTNativeErrorType
    {
        DTNativeErrorTypeNoError = 0,
        DTNativeErrorTypeUnknown,
        DTNativeErrorTypeDeviceAlreadyInUse,
        DTNativeErrorTypeFailedToConnect,
        DTNativeErrorTypeEndpointNotFound,
    }

    public enum APNConnectionType
    {
        APNConnectionTypeAirPlayAudio,
        APNConnectionTypeAirPlayMirroring,
    }

    // What was the error that caused the fail?
    public enum APNConnectionFailType
    {
        kAPNConnectionDidNotFail,      ///< The connection was successful.
        kAPNConnectionFailedConnect,   ///< The connection failed to connect.
        kAPNConnectionFailedOnRecv,    ///< The connection failed on receiving
        kAPNConnectionFailedOther,     ///< The connection connected but the other side hung up
        kAPNConnectionConnecting       ///< The connection is in the middle of connecting.
    }

    /// <summary>
    /// Only the first value is explicit, so the members run 0 to 6 in declaration order:
    /// NotConnected is 0, WaitingOnPassword is 5 and ConnectionFailed is 6.
    /// </summary>
    public enum APNMirroringState
    {
        APNMirroringStateNotConnected = 0,

        APNMirroringStateConnecting,

        APNMirroringStateConnectedWaitingOnStreamXML,

        APNMirroringStateConnectedReadyToSendPList,

        APNMirroringStateConnectedReadyToSendPackets,

        APNMirroringStateWaitingOnPassword,

        APNMirroringStateConnectionFailed

    }

    /// <summary>
    /// Receiver for broadcaster events. SetNativeBroadcasterCallback stores it and
    /// GetNativeBroadcasterCallback returns it; this class calls none of its methods itself.
    /// </summary>
    public interface IDittoNativeBroadcasterCallback
    {
        void DTNativeDisplayErrorCallback(DTNativeErrorType errorType, SQMDNSService device);
        void DTNativeDidConnectCallback(SQMDNSService device);
        void DTNativeDidDisconnectCallback(SQMDNSService device);
        void DTNativeLostContentCallback(String msg);
        void DTNativeWantsPasswordCallback(SQMDNSService device);
    }

    public class DittoNative
    {
        /// <summary>
        /// Created in the constructor and passed to every DTSenderController call below, so each
        /// method depends on the constructor having run.
        /// </summary>
        private unsafe _DTSenderController* controller;
        /// <summary>
        /// Taken from controller in the constructor; GetDeviceList reads the device list through
        /// it.
        /// </summary>
        private unsafe _DTConfigController* configController;
        /// <summary>
        /// Keeps this instance alive and gives it a stable pointer, which is passed as the callback
        /// context when callbacks are registered.
        /// </summary>
        private GCHandle voidContextHandle;
        /// <summary>
        /// Null until GetDeviceList runs, then replaced by the new list from each call.
        /// GetDeviceWithNativeDevice searches it.
        /// </summary>
        private List<SQMDNSService> currentDevices;
        /// <summary>
        /// Set to null in the constructor; GetConfigDeviceWithNativeDevice searches it.
        /// </summary>
        private List<SQMDNSService> configDevices;

        private IDittoNativeBroadcasterCallback broadcasterCallback;
        private IDittoNativeConfigCallback configCallback;

        /// <summary>
        /// The last* fields hold the most recent choice made by SetSelectedApplication or
        /// SetSelectedDisplay, read back from the capture-info struct.
        /// </summary>
        private SQCaptureType lastCaptureType;
        private int lastSelectedDisplayIndex;
        private unsafe HWND__* lastSelectedApplication;
        private Boolean lastShouldRenderCursor;
        private unsafe _APVideoWindowsCapture* captureMethod;

        private unsafe _APAudioWinCapture* audioCaptureMethod;

        private unsafe _APNetworkClient* airplayConnection;

        /// <summary>
        /// Starts false and is copied into each new capture-info struct, so this setting carries
        /// over when the selection changes.
        /// </summary>
        private Boolean lastUseClassicDesktopCapture;
        private Zaltefen.APRect lastActiveRect;

        /// <summary>
        /// The key goes through fbt, is passed to the controller, and is released once the call
        /// returns. useSecure is passed through unchanged.
        /// </summary>
        unsafe public void ClearValueInKVStore(String key, [MarshalAs(UnmanagedType.U1)]  Boolean useSecure)
        {
            _SQString* sqKey = Module1.fbt(key);
            Module1.DTSenderControllerClearValueInKVStore(controller, sqKey, useSecure);
            Module1.SQObjectRelease(sqKey);
        }

        unsafe public void ConnectToDevice(Zaltefen.SQMDNSService device)
        {
            Module1.DTSenderControllerConnectToDevice(controller, device.nativeDevice);
        }

        unsafe public void DisconnectFromDevice(Zaltefen.SQMDNSService device)
        {
            Module1.DTSenderControllerDisconnectFromDevice(controller, device.nativeDevice);
        }

        unsafe public void EnableFullDittoAPILogging()
        {
             Module1.DTSenderControllerEnableFullAPILogging(controller);
        }

        /// <summary>
        /// Each call builds a new DTWinBranding, so its strings are a copy taken at that moment.
        /// </summary>
        unsafe public DTWinBranding GetBranding()
        {
            return new DTWinBranding(Module1.DTSenderControllerGetBranding(controller));
        }

        /// <summary>
        /// Returns the first configDevices entry for which APDeviceEquals gives nonzero. Returns
        /// null when the list is null or nothing matches. Unlike GetDeviceWithNativeDevice, a null
        /// device pointer is not screened out first.
        /// </summary>
        unsafe public Zaltefen.SQMDNSService GetConfigDeviceWithNativeDevice(__APDevice* device)
        {
            SQMDNSService foundDevice = null;

            if (configDevices != null)
            {
                for (int i = 0; i < configDevices.Count; i++)
                {
                    SQMDNSService singleDevice = configDevices[i];
                    if (0 != Module1.APDeviceEquals(device, singleDevice.nativeDevice))
                    {
                        foundDevice = singleDevice;
                        break;
                    }
                }
            }
            return foundDevice;
        }

        /// <summary>
        /// Follows next pointers from the head node and wraps each node's device in a new
        /// SQMDNSService, so three nodes give a three-item list. A null head gives an empty list,
        /// not null. The result replaces currentDevices, so wrappers from an earlier call are no
        /// longer what GetDeviceWithNativeDevice finds.
        /// </summary>
        unsafe public List<Zaltefen.SQMDNSService> GetDeviceList()
        {
            _SQList* deviceList;
            List<SQMDNSService> devices = new List<SQMDNSService>();
            deviceList = Module1.DTConfigControllerGetDevices(configController);
            if (deviceList  != null)
            {
                // The do-while reads the node before testing it, which is only safe because the
                // head was checked for null just above.
                do
                {
                    devices.Add(new SQMDNSService(deviceList->device));
                    deviceList = deviceList->next;

                } while(deviceList != null);

            }
            currentDevices = devices;
            return devices;
        }

        /// <summary>
        /// Maps a native pointer back to its wrapper from the last GetDeviceList call. Returns null
        /// for a null pointer, before any GetDeviceList call, or when no entry compares equal.
        /// </summary>
        unsafe public Zaltefen.SQMDNSService GetDeviceWithNativeDevice(__APDevice* device)
        {
            if (device == null)
            {
                return null;
            }

            SQMDNSService foundDevice = null;

            if (currentDevices != null)
            {
                for (int i = 0; i < currentDevices.Count; i++)
                {
                    SQMDNSService singleDevice = currentDevices[i];
                    if (0 != Module1.APDeviceEquals(device, singleDevice.nativeDevice))
                    {
                        foundDevice = singleDevice;
                        break;
                    }
                }
            }
            return foundDevice;
        }

        unsafe public void GetConfigWithRoomCode(string roomCode)
        {
            // The native room-code string lives only for the controller call and is released right
            // after it.
            _SQString* sqRoomCode = Module1.fbt(roomCode);

            Module1.DTSenderControllerGetConfigWithRoomCode(controller, sqRoomCode);
            Module1.SQObjectRelease(sqRoomCode);
        }

        
        /// <summary>
        /// Returns null unless the controller gives a non-null object whose isa tag is OT_STRING;
        /// only then is it converted.
        /// </summary>
        unsafe public String GetHelpDeskContact()
        {
            _SQString* sqContact;
            String contact = null;
            sqContact = Module1.DTSenderControllerGetHelpContact(controller);
            if (sqContact != null && sqContact->isa == SQObjectType.OT_STRING)
            {
                contact = Module1.SQStringToString(sqContact);
            }
            return contact;
        }

        public IDittoNativeBroadcasterCallback GetNativeBroadcasterCallback()
        {
            return broadcasterCallback;
        }

        unsafe public IDittoNativeConfigCallback GetNativeConfigCallback()
        {
            return configCallback;
        }
        /// <summary>
        /// The controller's result is converted straight to a managed string; the native key is
        /// released after the lookup.
        /// </summary>
        unsafe public string GetValueFromSQKVStore(string key, [MarshalAs(UnmanagedType.U1)]  Boolean useSecure)
        {
            _SQString* sqKey = Module1.fbt(key);
            string value = Module1.SQStringToString(Module1.DTSenderControllerGetValueFromKVStoreAsString(controller, sqKey, useSecure));
            Module1.SQObjectRelease(sqKey);
            return value;
        }

        /// <summary>
        /// Copies host into an unmanaged ANSI buffer and builds a native string from it for the
        /// controller. The buffer is freed only after that string has been built and used, and the
        /// native string is released last.
        /// </summary>
        unsafe public void SetAPIHostAndPort(string host, int port)
        {

            byte* byteArrayOfHost = (byte*)Marshal.StringToHGlobalAnsi(host).ToPointer();
            _SQString* hostName = Module1.SQStringWithCString((sbyte*)byteArrayOfHost, 0); 
            Module1.DTSenderControllerSetApiHostAndPort(controller, hostName, port);


            Marshal.FreeHGlobal(new IntPtr(byteArrayOfHost));

            // comes from @class SQString release
            Module1.SQObjectRelease(hostName);
        }

        public void SetNativeBroadcasterCallback(IDittoNativeBroadcasterCallback callback)
        {
            broadcasterCallback = callback;
        }

        public void SetNativeConfigCallback(IDittoNativeConfigCallback callback)
        {
            configCallback = callback;
        }

        unsafe public void SetPasswordForDevice(string password, Zaltefen.SQMDNSService device)
        {
            // Same steps as SetAPIHostAndPort: the password is copied to an ANSI buffer, turned
            // into a native string and sent for the device's native pointer. Then the buffer is
            // freed and the string released.
            byte* byteArrayOfPassword = (byte*)Marshal.StringToHGlobalAnsi(password).ToPointer();

            _SQString* sqPassword = Module1.SQStringWithCString((sbyte*)byteArrayOfPassword, 0);
            Module1.DTSenderControllerSetPasswordForDevice(controller, sqPassword, device.nativeDevice);

            Marshal.FreeHGlobal(new IntPtr(byteArrayOfPassword));

            // comes from @class SQString release
            Module1.SQObjectRelease(sqPassword);
        }

        // Set a specific application (i.e. Window ID) to share
        unsafe public void SetSelectedApplication(int hwnd, [MarshalAs(UnmanagedType.U1)]  Boolean shouldRenderCursor)
        {
            _APVideoWindowsCaptureInfo* mirrorCaptureInfo;

            // The capture-info struct is allocated with malloc on each call and handed to the
            // controller at the end. It selects window capture on display 0 with the given window
            // handle.
            mirrorCaptureInfo = (_APVideoWindowsCaptureInfo*)Module1.malloc(sizeof(_APVideoWindowsCaptureInfo));


            mirrorCaptureInfo->captureType = (int)SQCaptureType.kCaptureTypeWindow;
            mirrorCaptureInfo->displayIndex = 0;
            mirrorCaptureInfo->appHWND = hwnd;
            mirrorCaptureInfo->shouldRenderCursor = shouldRenderCursor == true ? 1 : 0;
            mirrorCaptureInfo->useClassicDesktopCapture = lastUseClassicDesktopCapture;// existing capture method

            // The last* fields are read back from the struct, not from the arguments, so they hold
            // exactly what the controller receives. For example, shouldRenderCursor true is
            // written as 1 and read back as true.
            lastCaptureType = (SQCaptureType)mirrorCaptureInfo->captureType;

            lastSelectedDisplayIndex = mirrorCaptureInfo->displayIndex;
            // The handle travels as an int in the struct and is cast back to a window pointer
            // here.
            lastSelectedApplication = (HWND__*)mirrorCaptureInfo->appHWND;
            lastShouldRenderCursor = mirrorCaptureInfo->shouldRenderCursor == 0 ? false : true;
            // Resets the stored active rect to zero whenever the capture target changes.
            lastActiveRect.SetZeroRect();
            Module1.DTSenderControllerSetMirrorCaptureInfo(controller, mirrorCaptureInfo);
        }

        /// <summary>
        /// Works like SetSelectedApplication but selects a whole display by index. appHWND is 0, so
        /// lastSelectedApplication becomes a null pointer.
        /// </summary>
        unsafe public void SetSelectedDisplay(int displayIndex, [MarshalAs(UnmanagedType.U1)]  Boolean shouldRenderCursor)
        {
            _APVideoWindowsCaptureInfo* mirrorCaptureInfo;
            mirrorCaptureInfo = (_APVideoWindowsCaptureInfo*)Module1.malloc(sizeof(_APVideoWindowsCaptureInfo));

            mirrorCaptureInfo->captureType = (int)SQCaptureType.kCaptureTypeDisplay;
            mirrorCaptureInfo->displayIndex = displayIndex;
            mirrorCaptureInfo->appHWND = 0;
            mirrorCaptureInfo->shouldRenderCursor = shouldRenderCursor == true ? 1 : 0;
            mirrorCaptureInfo->useClassicDesktopCapture = lastUseClassicDesktopCapture; //existing capture method

            lastCaptureType = (SQCaptureType)mirrorCaptureInfo->captureType;

            lastSelectedDisplayIndex = mirrorCaptureInfo->displayIndex;
            lastSelectedApplication = (HWND__*)mirrorCaptureInfo->appHWND;
            lastShouldRenderCursor = mirrorCaptureInfo->shouldRenderCursor == 0 ? false : true;
            lastActiveRect.SetZeroRect();
            Module1.DTSenderControllerSetMirrorCaptureInfo(controller, mirrorCaptureInfo);
        }

        /// <summary>
        /// Both native strings are released after the store call. useSecure and deferPersist are
        /// passed through unchanged.
        /// </summary>
        unsafe public void SetValueInKVStore(string key, string value, [MarshalAs(UnmanagedType.U1)]  Boolean useSecure, [MarshalAs(UnmanagedType.U1)]  Boolean deferPersist)
        {

            _SQString* sqKey = Module1.fbt(key);
            _SQString* sqValue = Module1.fbt(value);
            Module1.DTSenderControllerStoreValueInKVStore(controller, sqKey, sqValue, useSecure, deferPersist);
            Module1.SQObjectRelease(sqKey);
            Module1.SQObjectRelease(sqValue);
        }

        unsafe public void SetVolumeLevel(float volumeLevel)
        {
            Module1.DTSenderControllerSetVolumeLevel(controller, volumeLevel);
        }

        /// <summary>
        /// Order matters: the controller must exist before its config controller is fetched, and
        /// the GCHandle must be allocated before its pointer is passed with the callback functions.
        /// The handle keeps this instance from being collected while it is held.
        /// </summary>
        unsafe public DittoNative()
        {
            currentDevices = null;
            configDevices = null;
            lastSelectedApplication = null;
            controller = Module1.DTSenderControllerCreate(null, null, 0, null);
            configController = Module1.DTSenderControllerGetConfigController(controller);
            voidContextHandle = GCHandle.Alloc(this);
            Module1.DTSenderControllerSetCallbacks(controller, Module1.didConnect, Module1.didDisconnect, Module1.wantsPassword, Module1.hasVerifiedDevice, Module1.configDidSucceed, Module1.configDidFail, GCHandle.ToIntPtr(voidContextHandle).ToPointer());
        }
    }

    /// <summary>
    /// A stack of event handlers run when the app domain unloads or the process exits. The single
    /// static instance hooks SingletonDomainUnload to both events in its private constructor.
    /// Because a Stack enumerates newest first, handlers run in reverse order of AddHandler calls.
    /// </summary>
    class ModuleUninitializer : System.Collections.Stack
    {
        /// <summary>
        /// Shared by AddHandler and SingletonDomainUnload, so pushing a handler and running the
        /// handlers can't overlap.
        /// </summary>
        private static object @lock = new object();
        internal static ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

        /// <summary>
        /// Prepares the handler ahead of its later run at unload, then pushes it while holding the
        /// lock.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        internal void AddHandler(System.EventHandler handler)
        {
            // leased records whether Monitor.Enter actually took the lock, so the finally block
            // exits only a lock that is held.
            bool leased = false;

            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
                System.Threading.Monitor.Enter(@lock, ref leased);

                System.Runtime.CompilerServices.RuntimeHelpers.PrepareDelegate(handler);
                this.Push(handler);
            }
            finally
            {
                if (leased) System.Threading.Monitor.Exit(@lock);
            }
        }

        [System.Security.SecuritySafeCritical]
        private ModuleUninitializer()
        {
            System.EventHandler handler = new System.EventHandler(SingletonDomainUnload);
            System.AppDomain.CurrentDomain.DomainUnload += handler;
            System.AppDomain.CurrentDomain.ProcessExit += handler;
        }

        /// <summary>
        /// Calls each pushed handler with the event's source and arguments, newest first, while
        /// holding the lock. It is hooked to both DomainUnload and ProcessExit, so it can run more
        /// than once.
        /// </summary>
        [System.Security.SecurityCritical]
        [System.Runtime.ConstrainedExecution.PrePrepareMethod]
        private void SingletonDomainUnload(object source, System.EventArgs arguments)
        {
            bool leased = false;

            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
                System.Threading.Monitor.Enter(@lock, ref leased);

                foreach (System.EventHandler handler in this)
                    handler(source, arguments);
            }
            finally
            {
                if (leased) System.Threading.Monitor.Exit(@lock);
            }
        }

    }


    /// <summary>
    /// The protected constructor lets this Serializable exception be rebuilt from serialized data.
    /// </summary>
    [Serializable]
    class OpenMPWithMultipleAppdomainsException : Exception
    {
        protected OpenMPWithMultipleAppdomainsException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        { }
        public OpenMPWithMultipleAppdomainsException() { }
    }
}

// Types that Module1 and the wrappers use and nothing else defines. Opaque where the code only
// holds pointers to them; fields and enum members only where the code touches them.
global using _CastRTPSource = _CastRTPSourceStream;
using System;

#pragma warning disable 0649

/// <summary>
/// Fields are laid out in declaration order, because a C# struct is sequential by default. Adding,
/// removing or reordering a field therefore shifts the offset of every field after it. The UIntPtr
/// fields take pointer width, the int and float fields four bytes each, and the nine sbyte flags
/// one byte each, so the flag block starts right after _volumeLevel.
/// </summary>
public unsafe struct __APDevice
{
    // Layout mirrored by the native engine's APDevice; keep both in step.
    internal UIntPtr _name, _displayName, _deviceId, _macAddress, _roomName, _password;
    /// <summary>
    /// Unlike the UIntPtr fields above, these two are typed as engine string objects. Their text
    /// can be reached through SQStringCString and their length through SQStringGetLength in
    /// Module1. Reading the pointer itself as characters would read the object header instead.
    /// </summary>
    internal _SQString* _ipAddress, _ip6Address;
    internal int _deviceType, _errorType, _supportedProtocols, _audioPort, _mediaPort, _mirroringPort;
    internal float _underscan, _volumeLevel;
    internal sbyte _hasPassword, _hasPin, _isReflector, _isActive, _isAudioConnected, _isAudioEnabled, _isMirroringConnected, _isRecentDevice, _previouslyConnected;
}

public unsafe struct _DTBranding
{
    /// <summary>
    /// Each field is an engine string pointer, read the same way as the address fields of
    /// __APDevice. The struct comes to the code as a pointer from DTSenderControllerGetBranding in
    /// Module1, so these fields live in native memory.
    /// </summary>
    internal _SQString* _brandName, _color, _logoData, _bannerData;
}

/// <summary>
/// Only the type tag is mirrored; the rest of the string object stays on the native side. Copying a
/// _SQString by value therefore yields a lone tag and no text. SQObjectGetType in Module1 reports
/// the same enum for any engine object.
/// </summary>
internal struct _SQString { internal SQObjectType isa; }
/// <summary>
/// One node of an engine list: device points at the entry and next at the following node. Module1's
/// list functions take and return pointers to these nodes, among them APDeviceAppend, SQListRemove
/// and DTConfigControllerGetDevices.
/// </summary>
internal unsafe struct _SQList { internal __APDevice* device; internal _SQList* next; }

internal struct _APVideoWindowsCaptureInfo
{
    internal int captureType, displayIndex, appHWND, shouldRenderCursor;
    /// <summary>
    /// When this struct is handed over as a raw pointer, as the void* parameter of
    /// DTSenderControllerSetMirrorCaptureInfo in Module1 allows, this bool takes one byte in
    /// memory, unlike the four-byte int fields before it.
    /// </summary>
    internal bool useClassicDesktopCapture;
}

/// <summary>
/// Returned by value from SQStringRangeOfString and CStringRangeOfString, and passed by value into
/// SQStringReplace. Both fields are unsigned, so no negative position or length can be expressed.
/// </summary>
internal struct _SQRange { internal uint location, length; }
internal struct ap_size { internal int width, height; }
/// <summary>
/// S_addr holds an IPv4 address in network byte order, the form inet_addr returns and inet_ntoa
/// reads. A host-order value from ntohl has to go back through htonl before it is stored here.
/// </summary>
internal struct in_addr { internal uint S_addr; }

/// <summary>
/// OT_FREE_NODE takes the value after OT_STRING, so it is 3. The explicit 2 is the tag that
/// _SQString.isa and SQObjectGetType carry for strings. A zero-initialized SQObjectType names no
/// member.
/// </summary>
internal enum SQObjectType { OT_STRING = 2, OT_FREE_NODE }
/// <summary>
/// These three enums number their members from 0 in declaration order: PW_GDI is 0, PW_MAGNIF 1 and
/// PW_DIRECTX9 2, and APNC_AUDIO_STATE_ERROR is 3. Inserting or reordering a member changes which
/// number each name stands for.
/// </summary>
internal enum SQCaptureType { kCaptureTypeDisplay, kCaptureTypeWindow }
internal enum APVideoWindowsCaptureType { PW_GDI, PW_MAGNIF, PW_DIRECTX9 }
internal enum _audio_state { APNC_AUDIO_STATE_STOPPED, APNC_AUDIO_STATE_CONNECTING, APNC_AUDIO_STATE_PLAYING, APNC_AUDIO_STATE_ERROR }

/// <summary>
/// The values are set explicitly and are not consecutive, so a next state is not the previous value
/// plus one. 80 and everything between 96 and 192 name no member, and an unlisted number still
/// casts to this type without error. The value reaches APOCastMirroringConnectionSetConnectionState
/// in Module1 unchanged.
/// </summary>
internal enum APNCCastMirroringState
{
    APNC_CAST_MIRRORING_STATE_STOPPED = 0,
    APNC_CAST_MIRRORING_STATE_CONNECTING = 16,
    APNC_CAST_MIRRORING_STATE_CONNECTED = 32,
    APNC_CAST_MIRRORING_STATE_AUTHENTICATING = 48,
    APNC_CAST_MIRRORING_STATE_STARTING = 64,
    APNC_CAST_MIRRORING_STATE_MIRRORING = 96,
    APNC_CAST_MIRRORING_STATE_ERROR = 192
}

/// <summary>
/// These enums declare no members, so every value passes through them as a bare int, the default
/// underlying type. Only a cast can produce one, and any comparison has to use numbers.
/// </summary>
internal enum APNCMediaState { }
internal enum APNCMediaV2State { }
internal enum APOMediaPlayState { }
internal enum APOMediaType { }
internal enum APOCastMediaSubtitleMode { }
internal enum APRFSocketType { }
internal enum AirPlayPairingType { }
internal enum CastChannelStatus { }
internal enum DTSenderErrorType { }
internal enum SQComparisonResult { }
internal enum SQNumberType { }
internal enum SQPixelBufferType { }
internal enum SQPlistType { }
internal enum SQUDPServerOutputBufferState { }
internal enum _SQLogLevel { }
internal enum DISPLAYCONFIG_TOPOLOGY_ID { }

// Engine objects
internal struct _SQArray { }
/// <summary>
/// These engine types are empty so the code can hold typed pointers to them. An empty C# struct has
/// a size of 1, so sizeof or stackalloc of one never gives the native object's size. A pointer to
/// one is only ever passed back to native functions.
/// </summary>
internal struct _SQBlitBuffer { }
internal struct _SQCondition { }
internal struct _SQData { }
internal struct _SQDictionary { }
internal struct _SQNumber { }
internal struct _SQPixelBuffer { }
internal struct _SQSocketSet { }
internal struct _SQTimer { }
internal struct _SQUDPServer { }
internal struct _SQMDNSEnumerate { }
internal struct _DTSenderController { }
internal struct _DTConfigController { }
internal struct _APCaptureMethod { }
internal struct _APAudioCaptureMethod { }
internal struct _APAudioWinCapture { }
internal struct _APVideoWindowsCapture { }
internal struct _APNetworkClient { }
internal struct _APOAirPlayMediaConnection { }
internal struct _APOCastMediaConnection { }
internal struct _APOCastMirroringConnection { }
internal struct _AirPlayPairingCtx { }
internal struct _AirPlayPinPairingCtx { }
internal struct _GDICapture { }
internal struct _CastMissingFramePacket { }
internal struct _CastRTPOutboundPacket { }
internal struct _CastRTPSourceStream { }
internal struct CastRTCPSegmentAckNack { }
internal struct CastChannelContext { }
internal struct CastMessageHandlerCallbackRegistration { }
internal struct APRFHTTPHeaders { }
internal struct APRFHTTPResponse { }
internal struct FairPlayHWInfo_ { }
internal struct FSAPContextOpaque_ { }
internal struct D3DXFLOAT16 { }
internal struct bj { }
internal struct fh { }
internal struct tf { }

// Win32, Winsock, CRT, OpenSSL, DNS-SD
internal struct HBITMAP__ { }
/// <summary>
/// These Win32, Winsock, C runtime, OpenSSL and DNS-SD types follow the same opaque pattern. Some
/// native structures must carry their own size in a first field, such as tagCURSORINFO,
/// tagMONITORINFO or tagPROCESSENTRY32W. For those, the caller has to supply a native-sized buffer
/// with that field filled in, because these declarations carry no fields.
/// </summary>
internal struct HBRUSH__ { }
internal struct HDC__ { }
internal struct HICON__ { }
internal struct HINSTANCE__ { }
internal struct HKEY__ { }
internal struct HMENU__ { }
internal struct HMONITOR__ { }
internal struct HWND__ { }
internal struct IDirect3D9 { }
internal struct DISPLAYCONFIG_MODE_INFO { }
internal struct DISPLAYCONFIG_PATH_INFO { }
internal struct tagBITMAPINFO { }
internal struct tagCURSORINFO { }
internal struct tagMONITORINFO { }
internal struct tagMSG { }
internal struct tagPOINT { }
internal struct tagPROCESSENTRY32W { }
internal struct tagRECT { }
internal struct tagVARIANT { }
internal struct tagWNDCLASSEXW { }
internal struct _EXCEPTION_POINTERS { }
internal struct _FILETIME { }
internal struct _ICONINFO { }
internal struct _IP_ADAPTER_INFO { }
internal struct _OVERLAPPED { }
internal struct _RTL_CRITICAL_SECTION { }
internal struct _SECURITY_ATTRIBUTES { }
internal struct _SYSTEM_INFO { }
internal struct _s__ThrowInfo { }
internal struct CArchive { }
internal struct CDumpContext { }
internal struct CAtlTransactionManager { }
internal struct WSAData { }
internal struct addrinfo { }
internal struct fd_set { }
internal struct hostent { }
internal struct sockaddr { }
internal struct timeval { }
internal struct timezone { }
internal struct ssl_st { }
internal struct ssl_ctx_st { }
internal struct bio_st { }
internal struct bio_method_st { }
internal struct _DNSServiceRef_t { }

namespace std
{
    internal struct st { }
    internal struct un { }
    internal struct uo { }
    internal struct up { }
    internal struct us { internal struct _Bxty { } }
    internal struct uv { }
    internal struct xi { }
    internal struct exception { }
    internal struct exception_ptr { }
    internal struct runtime_error { }
    internal struct system_error { }
    internal struct _System_error { }
    internal struct error_category { }
    internal struct error_code { }
    internal struct error_condition { }
    internal struct ios_base { internal struct failure { } }
    internal struct locale { internal struct id { } }
    internal struct _Container_base0 { }
    internal struct _Container_base12 { }
    internal struct _Iterator_base12 { }
    internal struct _Ignore { }
}

namespace google.protobuf
{
    internal struct MessageLite { }
    internal struct Closure { }
    internal struct tq { }
    internal enum LogLevel { }
}

namespace google.protobuf.io
{
    internal struct CodedInputStream { }
    internal struct CodedOutputStream { }
    internal struct StringOutputStream { }
    internal struct ZeroCopyOutputStream { }
}

namespace google.protobuf.@internal
{
    internal struct RepeatedPtrFieldBase { }
    internal struct LogMessage { }
    internal struct LogFinisher { }
    internal struct FunctionClosure0 { }
}

namespace extensions.core_api.cast_channel
{
    /// <summary>
    /// Protocol-buffer message types held only as pointers. The default-instance fields of Module1
    /// point at native objects of these types.
    /// </summary>
    internal struct CastMessage { }
    internal struct AuthChallenge { }
    internal struct AuthResponse { }
    internal struct AuthError { }
    internal struct DeviceAuthMessage { }
    internal enum CastMessage_PayloadType { }
    internal enum CastMessage_ProtocolVersion { }
    internal enum SignatureAlgorithm { }
}

namespace ATL
{
    internal struct CAtlBaseModule { }
    internal struct CAtlComModule { }
    internal struct CAtlModuleHelper { }
    internal struct CAtlReleaseManagedClassFactories { }
    internal struct CAtlStringMgr { }
    internal struct IAtlStringMgr { }
    internal struct CComBSTR { }
    internal struct CComCriticalSection { }
    internal struct CComVariant { }
    internal struct CFileTimeSpan { }
    internal struct CHandle { }
    internal struct CNilStringData { }
    internal struct CRegKey { }
    internal struct CWin32Heap { }
    internal struct _ATL_WIN_MODULE70 { }
    internal struct gv { }
    internal struct ig { }
    internal struct ii { }
    internal struct ik { }
    internal struct im { }
    internal struct iq { }
    internal struct it { }
    internal struct iw { }
    internal struct iy { }
    internal struct ja { }
    internal struct jc { }
    internal struct je { }
    internal struct jg { }
    internal struct ji { }
    internal struct jk { }
    internal struct jm { }
    internal struct jo { }
    internal struct jq { }
    internal struct js { }
    internal struct ju { }
    internal struct jw { }
    internal struct jy { }
    internal struct ka { }
    internal struct kc { }
}

namespace Gdiplus
{
    internal struct GpPath { }
    internal struct GpStringFormat { }
    internal struct GraphicsPath { }
    internal struct StringFormat { }
    internal struct Point { }
    internal struct PointF { }
    internal struct Size { }
    internal struct SizeF { }
    /// <summary>
    /// Ok is the only member and, being first, equals 0. GdipCloneStringFormat and GdipClonePath in
    /// Module1 return this type. Any other numeric result is a failure that has no named member
    /// here.
    /// </summary>
    internal enum Status { Ok }
}

namespace msclr.interop.details
{
    internal struct bq { }
}

namespace a
{
    internal struct xj { }
}

namespace CrtStartup
{
    internal struct Progress { internal enum State { } }
}

namespace Zaltefen
{
    /// <summary>
    /// Four signed 32-bit fields in x, y, width, height order. All of them are blittable, so the
    /// struct can be passed to native code by pointer without conversion.
    /// </summary>
    internal struct APRect
    {
        internal int x, y, width, height;

        /// <summary>
        /// Assigns from right to left: height becomes 0 first, and that 0 then flows to width, y
        /// and x. Afterwards every field is 0, whatever it held before.
        /// </summary>
        internal void SetZeroRect() => x = y = width = height = 0;
    }
}

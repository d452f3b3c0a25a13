/*
 * Declares Module1's process-wide startup fields and the native functions its other parts call.
 * These cover Win32 window, GDI, display, registry, heap, process and socket calls, C runtime
 * routines, OpenSSL, DNS-SD and protocol-buffer helpers. They also include the ZaltefenEngine
 * functions for strings, lists, pixel buffers, pairing, RTP streams and the sender controller.
 * Almost every parameter is a raw pointer to an opaque struct from Module1.Types, so data crosses
 * unconverted apart from bool values marshalled as one byte and the callback delegates. A few
 * overloads take an int or uint address and cast it to the pointer type before forwarding.
 * Anything obtained from one library has to go back through that same library's release call.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;

#pragma warning disable 1591

internal partial class Module1
{
    #region Declarations

    /// <summary>
    /// FixedAddressValueType keeps each static field it marks at one address for the field's
    /// lifetime, so native code may hold a pointer to it. The fields typed
    /// CrtStartup.Progress.State use an enum with no members, so their states exist only as raw
    /// numbers.
    /// </summary>
    [FixedAddressValueType]
    internal static int initialized;
    [FixedAddressValueType]
    internal static CrtStartup.Progress.State vtablesState;
    [FixedAddressValueType]
    internal static bool isDefaultDomain;
    [FixedAddressValueType]
    internal static CrtStartup.Progress.State nativeState;
    [FixedAddressValueType]
    internal static int uninitialized;
    [FixedAddressValueType]
    internal static CrtStartup.Progress.State perProcessState;
    [FixedAddressValueType]
    internal static CrtStartup.Progress.State perAppDomainState;

    //__onexit & atexit Table
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;
    /// <summary>
    /// Each of these points at a slot holding a delegate*&lt;void&gt;, a managed function pointer
    /// to a static method with no arguments and no result. As static fields they start out null, so
    /// any read through them needs a null check first.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Another pointer and int with fixed addresses, so a pointer taken to either stays valid while
    /// the field exists.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* nativeStartupLock;
    [FixedAddressValueType]
    internal static int nativeStartupState;

    /// <summary>
    /// Calls ProtobufGetEmptyString on every access instead of caching. Each read is therefore a
    /// native call and returns whatever pointer the library hands back at that moment.
    /// </summary>
    internal static unsafe std.st* EmptyString => ProtobufGetEmptyString();
    /// <summary>
    /// Static pointers to native message objects. They start as null and hold nothing until
    /// assigned, so code reading them has to check first.
    /// </summary>
    internal static unsafe extensions.core_api.cast_channel.AuthError* AuthErrorDefaultInstance;
    internal static unsafe extensions.core_api.cast_channel.AuthResponse* AuthResponseDefaultInstance;
    internal static unsafe extensions.core_api.cast_channel.AuthChallenge* AuthChallengeDefaultInstance;
    internal static unsafe extensions.core_api.cast_channel.DeviceAuthMessage* DeviceAuthMessageDefaultInstance;
    internal static bool startupInitialized;
    /// <summary>
    /// Untyped, like the handles CreateEventW returns and that SetEvent, ResetEvent,
    /// WaitForSingleObject and CloseHandle take.
    /// </summary>
    internal static unsafe void* mDNSServerStartedEvent;
    internal static unsafe void* phoneHomeJSON;
    internal static int responseStatus;
    internal static unsafe void* selectedApp;

    #endregion
    #region ProcDcls and others

    //ProcDecls

    /// <summary><para>Decodes the specified pointer, which had previously been encoded with the <b>EncodePointer</b> function.</para></summary>
    /// <param name="Ptr"><para>The encoded pointer.</para></param>
    /// <returns><para>The decoded pointer.</para></returns>
    /// <remarks>
    /// 	<para><b>Windows Server 2003</b> and <b>Windows XP/2000:</b>  It is not necessary to encode or decode code pointers, so these functions just return the pointer that is passed in.</para>
    /// </remarks>
    /// <unmanaged>PVOID DecodePointer([In] void* Ptr)</unmanaged>
    /// <unmanaged-short>DecodePointer</unmanaged-short>
    [DllImport(@"KERNEL32.dll", EntryPoint = "DecodePointer", 
CallingConvention = CallingConvention.Winapi, 
SetLastError = false, 
PreserveSig = true)]
    [SuppressUnmanagedCodeSecurity, SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public static extern unsafe void* DecodePointer(void* Ptr);

    /// <summary><para>Encodes the specified pointer.</para></summary>
    /// <param name="Ptr"><para>The pointer to encode.</para></param>
    /// <returns><para>The encoded pointer. The encoded pointer cannot be successfully decoded by any process but the one that encoded it.</para></returns>
    /// <remarks>
    /// 	<para><b>Windows Server 2003</b> and <b>Windows XP/2000:</b>  It is not necessary to encode or decode code pointers, so these functions just return the pointer that is passed in.</para>
    /// 	<para>Pointers should not be encoded more than once, either by the same process or by different processes. Decode a pointer only once. Here is an example:</para>
    /// 
    /// <code>int * intPointer;
    /// int value = 5;
    /// intPointer = EncodePointer(&amp;value);
    /// intPointer = DecodePointer(intPointer);
    /// assert(*intPointer == 5);</code>
    /// </remarks>
    /// <unmanaged>PVOID EncodePointer([In] void* Ptr)</unmanaged>
    /// <unmanaged-short>EncodePointer</unmanaged-short>
    [DllImport(@"KERNEL32.dll", EntryPoint = "EncodePointer", 
CallingConvention = CallingConvention.Winapi, 
SetLastError = false, 
PreserveSig = true)]
    [SuppressUnmanagedCodeSecurity, SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public static extern unsafe void* EncodePointer(void* Ptr);

    /// <summary>
    /// Allocates from the msvcrt heap and returns null when the request cannot be met. A block from
    /// here goes back through free below, not through HeapFree, delete or DeleteArray. SetLastError
    /// = true makes the runtime capture the thread's error code right after the call.
    /// </summary>
    [DllImport(@"msvcrt.dll", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* malloc(uint p0);
    /// <summary>
    /// Converts the int unchecked, so a negative count wraps to a huge size. For example, -1
    /// becomes 4294967295, which the allocator will normally refuse by returning null.
    /// </summary>
    internal static unsafe void* malloc(int p0) => malloc((uint)p0);

    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQString* SQStringWithCString(sbyte* p0, uint p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SQPixelBufferSetHeight(_SQPixelBuffer* p0, uint p1);

    /// <summary>
    /// Returns an HRESULT: 0 is success and a negative value an error. An argument of 0 disables
    /// composition and 1 enables it.
    /// </summary>
    [DllImport(@"dwmapi.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern int DwmEnableComposition(uint p0);

    /// <summary>
    /// Writes the window's bounds in screen coordinates and returns nonzero on success. tagRECT is
    /// opaque here, so p1 must point at native memory for four 32-bit values, 16 bytes in all.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetWindowRect(HWND__* p0, tagRECT* p1);

    /// <summary>
    /// Applies display paths and modes, typically the arrays read through QueryDisplayConfig. p0
    /// and p2 are the element counts of those arrays and p4 holds the flags. A return of 0 means
    /// success; any other value is a Win32 error code.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SetDisplayConfig(uint p0, DISPLAYCONFIG_PATH_INFO* p1, uint p2, DISPLAYCONFIG_MODE_INFO* p3, uint p4);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint SQPixelBufferGetWidth(_SQPixelBuffer* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQPixelBuffer* SQPixelBufferRetain(_SQPixelBuffer* p0);

    /// <summary>
    /// Returns the square root of p0 squared plus p1 squared without overflowing in the
    /// intermediate squares. For 3 and 4 it gives 5.
    /// </summary>
    [DllImport(@"msvcrt.dll", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern double _hypot(double p0, double p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQPixelBuffer* SQPixelBufferCreate(SQPixelBufferType p0, uint p1, uint p2);

    /// <summary>
    /// Returns nonzero only if the system let the window come to the front. Windows can refuse when
    /// the calling process may not take focus, so zero is an ordinary outcome and not a crash
    /// condition.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SetForegroundWindow(HWND__* p0);

/// <summary>
/// Like IsWindows7OrGreater, IsWindows8OrGreater and IsWindows8Point1OrGreater below, returns an
/// int used as a C truth value. It is nonzero when the running system is at least that version and
/// zero otherwise.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern int IsWindowsVistaOrGreater();

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint SQPixelBufferRetainCount(_SQPixelBuffer* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _APCaptureMethod* APCaptureMethodCreate();

/// <summary>
/// The U1 marshalling reads the native result as a single byte, where zero is false and any other
/// value true. Without it the runtime would expect a four-byte Win32 BOOL and could read stray
/// bytes.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool SQPixelBufferGetPreservePlanes(_SQPixelBuffer* p0);

/// <summary>
/// The bool argument is sent as one byte, 1 for true and 0 for false, matching the other parameters
/// with the same attribute.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SQPixelBufferSetIsLocked(_SQPixelBuffer* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SQPixelBufferSetStride(_SQPixelBuffer* p0, uint p1, uint p2);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SQPixelBufferSetContext(_SQPixelBuffer* p0, void* p1);

    [DllImport(@"msvcrt.dll", EntryPoint = "??_V@YAXPAX@Z", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteArray(void* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SQPixelBufferSetNumberOfPlanes(_SQPixelBuffer* p0, uint p1);

    /// <summary>
    /// Call GetDisplayConfigBufferSizes with the same flags first to learn the array sizes. p1 and
    /// p3 go in as the capacities of p2 and p4 and come back as the counts filled. If the display
    /// layout changes between the two calls, the result is ERROR_INSUFFICIENT_BUFFER, and the sizes
    /// have to be fetched and the query repeated.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int QueryDisplayConfig(uint p0, uint* p1, DISPLAYCONFIG_PATH_INFO* p2, uint* p3, DISPLAYCONFIG_MODE_INFO* p4, DISPLAYCONFIG_TOPOLOGY_ID* p5);

    /// <summary>
    /// Can return null, for example while focus is moving between windows, so the result needs a
    /// check before use.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HWND__* GetForegroundWindow();

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SQPixelBufferSetWidth(_SQPixelBuffer* p0, uint p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQPixelBuffer* SQPixelBufferCreateRetained(SQPixelBufferType p0, uint p1, uint p2);

    /// <summary>
    /// Returns the 32-bit value stored at the given index, such as the window styles. A zero result
    /// is ambiguous: it is either the stored value or a failure, which only the thread's last-error
    /// value tells apart.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetWindowLongW(HWND__* p0, int p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint SQPixelBufferGetHeight(_SQPixelBuffer* p0);

    /// <summary>
    /// Blocks the calling thread for at least p0 milliseconds. 0 gives up the rest of the time
    /// slice, and 0xFFFFFFFF blocks indefinitely.
    /// </summary>
    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);

    /// <summary>
    /// With p5 = 0, it returns the byte count the converted text needs and writes nothing. A second
    /// call with a buffer of that size does the conversion. p3 = -1 treats p2 as null-terminated
    /// and counts the terminator, so L"abc" needs 4 bytes in a single-byte code page.
    /// </summary>
    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SQPixelBufferRelease(_SQPixelBuffer* p0);

    /// <summary>
    /// GetDC or GetWindowDC on this handle gives a device context covering the whole screen. That
    /// context has to be returned through ReleaseDC like any other.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HWND__* GetDesktopWindow();

    /// <summary>
    /// Returns whether the window was visible before the call, not whether the call succeeded, so
    /// zero is not an error.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ShowWindow(HWND__* p0, int p1);

    /// <summary>
    /// A handle can be reused after its window is destroyed, so a nonzero result only means some
    /// window owns that handle right now.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int IsWindow(HWND__* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* SQPixelBufferGetContext(_SQPixelBuffer* p0);

    /// <summary>
    /// Writes a BOOL into *p0 and returns an HRESULT. The flag means something only when the
    /// returned value is 0 or another success code.
    /// </summary>
    [DllImport(@"dwmapi.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DwmIsCompositionEnabled(int* p0);

    /// <summary>
    /// Takes pointers from malloc above; a null pointer is accepted and does nothing.
    /// </summary>
    [DllImport(@"msvcrt.dll", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void free(void* p0);
    /// <summary>
    /// The uint is zero-extended to pointer width, so this overload can only carry addresses that
    /// fit in 32 bits.
    /// </summary>
    internal static unsafe void free(uint p0) => free((void*)p0);

    /// <summary>
    /// Writes the element counts QueryDisplayConfig needs for its path and mode arrays. The flags
    /// in p0 must match the ones later given to QueryDisplayConfig, or the counts may not fit.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetDisplayConfigBufferSizes(uint p0, uint* p1, uint* p2);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SQPixelBufferSetPreservePlanes(_SQPixelBuffer* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    /// <summary>
    /// Returns a block whose pointer goes back through DeleteArray, not free or delete.
    /// </summary>
    [DllImport(@"msvcrt.dll", EntryPoint = "??_U@YAPAXI@Z", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* NewArray(uint p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe byte* SQPixelBufferGetPlane(_SQPixelBuffer* p0, uint p1);

    [DllImport(@"ZaltefenEngine", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrCopy(void* p0, void* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern int IsWindows8OrGreater();

    /// <summary>
    /// The native MONITORINFO must have its cbSize field set before the call, or the call fails.
    /// tagMONITORINFO has no fields here, so p1 has to point at a native buffer of the right size
    /// with that field filled.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetMonitorInfoW(HMONITOR__* p0, tagMONITORINFO* p1);

    /// <summary>
    /// Returns the id of the thread that created the window. When p1 is not null, it also writes
    /// the owning process id there. A zero return means the handle was not a window.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetWindowThreadProcessId(HWND__* p0, uint* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SQPixelBufferSetPlane(_SQPixelBuffer* p0, byte* p1, uint p2);

    /// <summary>
    /// p0 must be the SDK version constant from the Direct3D 9 headers. A null return means
    /// Direct3D 9 is unavailable. A non-null result is a COM object released through its own
    /// Release method, not free or delete.
    /// </summary>
    [DllImport(@"d3d9.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IDirect3D9* Direct3DCreate9(uint p0);

    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DrawIconEx(HDC__* p0, int p1, int p2, HICON__* p3, int p4, int p5, uint p6, HBRUSH__* p7, uint p8);

    /// <summary>
    /// Only for device contexts from CreateCompatibleDC; contexts from GetDC or GetWindowDC go back
    /// through ReleaseDC instead.
    /// </summary>
    [DllImport(@"gdi32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DeleteDC(HDC__* p0);
    /// <summary>
    /// Casts the uint to a device context pointer by zero-extension, the same way the other uint
    /// overloads here do.
    /// </summary>
    internal static unsafe int DeleteDC(uint p0) => DeleteDC((HDC__*)p0);

    /// <summary>
    /// The bitmap in p1 must not be selected into any device context during the call. With p4 null,
    /// only the header in p5 is filled, which gives the size to allocate before a second call with
    /// a real buffer. The return is the number of scan lines copied, or 0 on failure.
    /// </summary>
    [DllImport(@"gdi32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetDIBits(HDC__* p0, HBITMAP__* p1, uint p2, uint p3, void* p4, tagBITMAPINFO* p5, uint p6);

    /// <summary>
    /// Fails while the object is still selected into a device context. A drawing sequence must
    /// first select the previous object back with SelectObject, then delete.
    /// </summary>
    [DllImport(@"gdi32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DeleteObject(void* p0);
    internal static unsafe int DeleteObject(uint p0) => DeleteObject((void*)p0);

    /// <summary>
    /// Returns the object that was selected before. That object has to be selected back before the
    /// context is deleted or released, and before the new object is passed to DeleteObject.
    /// </summary>
    [DllImport(@"gdi32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* SelectObject(HDC__* p0, void* p1);

    /// <summary>
    /// Creates copies of the icon's mask and colour bitmaps inside the ICONINFO. The caller owns
    /// them and must pass both to DeleteObject, or each call leaks two GDI objects. The colour
    /// bitmap is null for monochrome icons and cursors.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetIconInfo(HICON__* p0, _ICONINFO* p1);

    /// <summary>
    /// p0 null gives a context for the whole screen. Every successful call needs a matching
    /// ReleaseDC with the same window handle.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HDC__* GetDC(HWND__* p0);

    /// <summary>
    /// The new memory context starts with a one-pixel monochrome bitmap. A bitmap from
    /// CreateCompatibleBitmap has to be selected into it before drawing gives colour output.
    /// </summary>
    [DllImport(@"gdi32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HDC__* CreateCompatibleDC(HDC__* p0);

    /// <summary>
    /// The native CURSORINFO cbSize field must be set before the call. The cursor handle it returns
    /// belongs to the system and is not destroyed by the caller.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetCursorInfo(tagCURSORINFO* p0);

    /// <summary>
    /// Pass the screen or window context here, not the fresh memory one; against a memory context
    /// the bitmap takes its one-pixel monochrome format. A width or height of 0 yields a 1x1
    /// monochrome bitmap.
    /// </summary>
    [DllImport(@"gdi32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HBITMAP__* CreateCompatibleBitmap(HDC__* p0, int p1, int p2);

    /// <summary>
    /// Writes the position in screen coordinates, which can be negative on multi-monitor layouts.
    /// For example, a monitor placed left of a 1920-pixel-wide primary one starts at x = -1920.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetCursorPos(tagPOINT* p0);

    /// <summary>
    /// Returns 0 for an unknown index without setting an error code, so a failure cannot be told
    /// apart from a metric that really is 0.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern int GetSystemMetrics(int p0);

    /// <summary>
    /// Copies a p3 by p4 rectangle from p5 at (p6, p7) to p0 at (p1, p2). p8 is the raster
    /// operation; adding CAPTUREBLT to it is what makes layered windows appear in a screen copy.
    /// </summary>
    [DllImport(@"gdi32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int BitBlt(HDC__* p0, int p1, int p2, int p3, int p4, HDC__* p5, int p6, int p7, uint p8);

    /// <summary>
    /// Covers the whole window, including title bar and borders, unlike GetDC. The context must be
    /// returned through ReleaseDC.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HDC__* GetWindowDC(HWND__* p0);

    /// <summary>
    /// Called through P/Invoke, this reads the thread's last-error value after whatever native work
    /// the runtime did since the previous call, which can overwrite it. For declarations marked
    /// SetLastError = true, Marshal.GetLastWin32Error returns the value captured immediately after
    /// that call.
    /// </summary>
    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern uint GetLastError();

    /// <summary>
    /// Returns 1 when the context was released and 0 otherwise. p0 must be the same window handle
    /// that was passed to GetDC or GetWindowDC.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ReleaseDC(HWND__* p0, HDC__* p1);
    /// <summary>
    /// Only the context is an integer here; it is zero-extended to a pointer before forwarding.
    /// </summary>
    internal static unsafe int ReleaseDC(HWND__* p0, uint p1) => ReleaseDC(p0, (HDC__*)p1);

    /// <summary>
    /// With p2 null, returns the buffer size the object's description needs. Otherwise it copies up
    /// to p1 bytes; for a bitmap that is the BITMAP structure with width, height and bit depth.
    /// </summary>
    [DllImport(@"gdi32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetObjectW(void* p0, int p1, void* p2);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SQBlitHelperBlit(_SQBlitBuffer* p0, _SQBlitBuffer* p1, int p2, int p3);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ffd(_RTL_CRITICAL_SECTION* p0, uint p1, uint p2);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.CAtlComModule* ConstructComModule(ATL.CAtlComModule* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestructComModule(ATL.CAtlComModule* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void TermComModule(ATL.CAtlComModule* p0);

    /// <summary>
    /// ThisCall passes p0 as the object pointer, so it has to address storage of the native
    /// object's full size. The one-byte C# struct is no guide to how much to allocate.
    /// ConstructLocaleId, CopyException, DestroyException and SwapContainers use the same
    /// convention.
    /// </summary>
    [DllImport(@"ZaltefenEngine", 
CallingConvention = CallingConvention.ThisCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.CAtlModuleHelper* ConstructModuleHelper(ATL.CAtlModuleHelper* p0);

    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern uint GetCurrentProcessId();

    /// <summary>
    /// For kernel handles such as those from CreateEventW, OpenProcess, CreateFileW and
    /// CreateToolhelp32Snapshot. Closing the same value twice can close an unrelated handle that
    /// has since reused it.
    /// </summary>
    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CloseHandle(void* p0);

    /// <summary>
    /// Allowed only once no thread owns or waits on the section. The section must have come from
    /// InitializeCriticalSection, and it is unusable afterwards until initialized again.
    /// </summary>
    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// Blocks until a message arrives for the calling thread. It returns 0 for WM_QUIT, -1 on error
    /// and a positive value otherwise, so a message loop should continue only while the result is
    /// greater than 0. Each message then goes through TranslateMessage and DispatchMessageW.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetMessageW(tagMSG* p0, HWND__* p1, uint p2, uint p3);

    /// <summary>
    /// Returns the byte length stored in the BSTR header, not counting the terminator, and 0 for a
    /// null pointer. A string made by SysAllocStringByteLen with length 10 reports 10.
    /// </summary>
    [DllImport(@"oleaut32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint SysStringByteLen(char* p0);
    internal static unsafe uint SysStringByteLen(uint p0) => SysStringByteLen((char*)p0);

    /// <summary>
    /// Fails while any window of the class still exists, so those windows have to be destroyed
    /// first. p1 must be the module that registered the class.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int UnregisterClassW(char* p0, HINSTANCE__* p1);

    /// <summary>
    /// A nonzero p1 makes a manual-reset event that stays signaled until ResetEvent; zero makes an
    /// auto-reset event that releases one waiter. p2 sets the starting state. A null return is
    /// failure, and a name that already exists opens that event instead of creating a new one.
    /// </summary>
    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* CreateEventW(_SECURITY_ATTRIBUTES* p0, int p1, int p2, char* p3);

    [DllImport(@"ZaltefenEngine", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowOleException(int p0);

    /// <summary>
    /// System cursors load with a null module and a resource number passed in place of p1. The
    /// handle is shared and must not be destroyed.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HICON__* LoadCursorW(HINSTANCE__* p0, char* p1);

    /// <summary>
    /// The thread that already owns the section can enter it again. Each entry then needs its own
    /// LeaveCriticalSection before any other thread gets in.
    /// </summary>
    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);
    /// <summary>
    /// The int is sign-extended when cast to a pointer in a 64-bit process, so -16 becomes
    /// 0xFFFFFFFFFFFFFFF0. The uint overloads elsewhere zero-extend instead.
    /// </summary>
    internal static unsafe void EnterCriticalSection(int p0) => EnterCriticalSection((_RTL_CRITICAL_SECTION*)p0);

    [DllImport(@"msvcrt.dll", EntryPoint = "??3@YAXPAX@Z", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0);

    /// <summary>
    /// Returns the usable size of a block from HeapAlloc or HeapReAlloc on the same heap. On
    /// failure it returns 4294967295, the all-ones value.
    /// </summary>
    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint HeapSize(void* p0, uint p1, void* p2);

    /// <summary>
    /// Returns nonzero when the class named by p1 is already registered for module p0. A caller can
    /// use that to decide whether RegisterClassExW is still needed.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetClassInfoExW(HINSTANCE__* p0, char* p1, tagWNDCLASSEXW* p2);

    /// <summary>
    /// Raises a structured exception with code p0 and flags p1. It carries p2 arguments read from
    /// p3, and p2 may not exceed 15.
    /// </summary>
    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void RaiseException(uint p0, uint p1, uint p2, uint* p3);

    /// <summary>
    /// Posts character messages generated from key messages. The original message is left for
    /// DispatchMessageW to deliver to the window procedure.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int TranslateMessage(tagMSG* p0);

    /// <summary>
    /// Returns the class atom, or 0 on failure. Registering a name that is already registered in
    /// the same module fails rather than replacing the first class.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ushort RegisterClassExW(tagWNDCLASSEXW* p0);

    /// <summary>
    /// Must be called by the owning thread, once for each EnterCriticalSection it made.
    /// </summary>
    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);
    internal static unsafe void LeaveCriticalSection(int p0) => LeaveCriticalSection((_RTL_CRITICAL_SECTION*)p0);

    /// <summary>
    /// For private heaps only: the handle from GetProcessHeap must never be destroyed. Every block
    /// of a destroyed heap becomes invalid at once.
    /// </summary>
    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int HeapDestroy(void* p0);

    /// <summary>
    /// Each successful load adds a reference to the module. GetModuleHandleW below adds none, so
    /// only handles from this call count toward unloading.
    /// </summary>
    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HINSTANCE__* LoadLibraryW(char* p0);

    [DllImport(@"ZaltefenEngine", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowMemoryException();

    /// <summary>
    /// Must run once before any Enter or Leave on the section, and not again while the section is
    /// in use. DeleteCriticalSection undoes it.
    /// </summary>
    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void InitializeCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// p1 sets the z-order place, with special handle values for topmost and bottom. Flags in p6
    /// can make it ignore position, size or z-order, so the same call can move, resize or restack a
    /// window.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SetWindowPos(HWND__* p0, HWND__* p1, int p2, int p3, int p4, int p5, uint p6);

    /// <summary>
    /// Copies p1 bytes from p0 into a new BSTR and adds a terminator. With p0 null, it allocates p1
    /// uninitialized bytes instead. The byte length goes into the header that SysStringByteLen
    /// reads back.
    /// </summary>
    [DllImport(@"oleaut32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* SysAllocStringByteLen(sbyte* p0, uint p1);

    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* GetProcessHeap();

    /// <summary>
    /// Works only on windows with the layered extended style. p1 is a colour key, p2 an alpha from
    /// 0 (fully transparent) to 255 (opaque), and p3 says which of the two apply.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SetLayeredWindowAttributes(HWND__* p0, uint p1, byte p2, uint p3);

    /// <summary>
    /// With p0 null, returns the handle of the executable. A named module must already be loaded,
    /// and no reference is added.
    /// </summary>
    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HINSTANCE__* GetModuleHandleW(char* p0);

    /// <summary>
    /// Clears the destination p0 first, releasing what it held, then deep-copies p1 into it. p0
    /// must therefore hold an initialized variant, even an empty one.
    /// </summary>
    [DllImport(@"oleaut32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SetEvent(void* p0);

    /// <summary>
    /// Returns 0 when the object became signaled, 258 when p1 milliseconds passed first, and
    /// 0xFFFFFFFF on failure. p1 = 0xFFFFFFFF waits without limit. For an auto-reset event, a
    /// successful wait also resets it.
    /// </summary>
    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint WaitForSingleObject(void* p0, uint p1);

    /// <summary>
    /// The class named in p1 has to be registered first through RegisterClassExW. p11 reaches the
    /// window procedure with the creation messages, and a null return is failure.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HWND__* CreateWindowExW(uint p0, char* p1, char* p2, uint p3, int p4, int p5, int p6, int p7, HWND__* p8, HMENU__* p9, HINSTANCE__* p10, void* p11);

    /// <summary>
    /// p2 must come from HeapAlloc or HeapReAlloc on the same heap p0. The call returns nonzero on
    /// success.
    /// </summary>
    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int HeapFree(void* p0, uint p1, void* p2);

    /// <summary>
    /// Fails if the target thread has no message queue yet. A thread gets one on its first call to
    /// a message function such as GetMessageW.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern int PostThreadMessageW(uint p0, uint p1, uint p2, int p3);

    /// <summary>
    /// p2 is the size in bytes, and a null result means failure unless the heap was created to
    /// raise exceptions. The block is freed with HeapFree on the same heap.
    /// </summary>
    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* HeapAlloc(void* p0, uint p1, uint p2);

    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int UpdateWindow(HWND__* p0);

    /// <summary>
    /// Gives default handling for messages the window procedure does not process. Its result has to
    /// be returned to the system unchanged.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DefWindowProcW(HWND__* p0, uint p1, uint p2, int p3);

    /// <summary>
    /// May move the block. On failure it returns null and the old block stays valid, so the old
    /// pointer must not be overwritten before the result is checked.
    /// </summary>
    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* HeapReAlloc(void* p0, uint p1, void* p2, uint p3);

    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DispatchMessageW(tagMSG* p0);

    /// <summary>
    /// Copies up to and including the terminator with no length limit, so the destination must hold
    /// the whole source. lstrcatW below appends the same way and needs room for both strings plus
    /// one terminator.
    /// </summary>
    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* lstrcpyW(char* p0, char* p1);

    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* SQStringCString(_SQString* p0);
    /// <summary>
    /// These overloads cast an integer address to _SQString*. The int form sign-extends and the
    /// uint form zero-extends in a 64-bit process. The same bit pattern 0xFFFFFFF0 therefore
    /// reaches different addresses: 0xFFFFFFFFFFFFFFF0 through int and 0x00000000FFFFFFF0 through
    /// uint.
    /// </summary>
    internal static unsafe sbyte* SQStringCString(int p0) => SQStringCString((_SQString*)p0);
    internal static unsafe sbyte* SQStringCString(uint p0) => SQStringCString((_SQString*)p0);

    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SQObjectRelease(void* p0);
    /// <summary>
    /// Same int and uint forwarding as SQStringCString above, with the same sign- and
    /// zero-extension difference.
    /// </summary>
    internal static unsafe void SQObjectRelease(int p0) => SQObjectRelease((void*)p0);
    internal static unsafe void SQObjectRelease(uint p0) => SQObjectRelease((void*)p0);

    /// <summary>
    /// Returns INVALID_HANDLE_VALUE, not null, on failure. Iterate with Process32FirstW and then
    /// Process32NextW until one returns 0, and close the snapshot with CloseHandle.
    /// </summary>
    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* CreateToolhelp32Snapshot(uint p0, uint p1);

    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* lstrcatW(char* p0, char* p1);

    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int Process32NextW(void* p0, tagPROCESSENTRY32W* p1);

    /// <summary>
    /// Returns the buffer size GetFileVersionInfoW needs, or 0 when the file has no version
    /// resource. The order is: allocate that many bytes, fill them with GetFileVersionInfoW, then
    /// read values out with VerQueryValueW.
    /// </summary>
    [DllImport(@"version.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetFileVersionInfoSizeW(char* p0, uint* p1);

    /// <summary>
    /// Writes the class name as single-byte text into p1, cut to fit p2 characters including the
    /// terminator. It returns the number of characters copied.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint RealGetWindowClassA(HWND__* p0, sbyte* p1, uint p2);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CStringEqualToCString(sbyte* p0, sbyte* p1);

    /// <summary>
    /// The native PROCESSENTRY32W dwSize field must hold the structure's size before this first
    /// call, or it fails.
    /// </summary>
    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int Process32FirstW(void* p0, tagPROCESSENTRY32W* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* SQObjectCopy(void* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQString* SQStringLastPathComponent(sbyte* p0);

    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetClassLongW(HWND__* p0, int p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQString* SQStringWithWStringStrippingMultiByteChars(char* p0);

    /// <summary>
    /// Writes at most p1 wide characters. When the output does not fit, it returns a negative value
    /// and may leave the buffer unterminated, so the caller has to zero the last slot.
    /// </summary>
    [DllImport(@"msvcrt.dll", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _vsnwprintf(char* p0, uint p1, char* p2, sbyte* p3);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQString* SQStringWithWString(char* p0);

    /// <summary>
    /// Copies at most p2 - 1 characters plus a terminator into p1. It returns the count copied,
    /// which is 0 for an empty title or on failure.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetWindowTextA(HWND__* p0, sbyte* p1, int p2);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQData* SQDataWithCapacity(uint p0);

    /// <summary>
    /// Writes the overlap of p1 and p2 into p0. When the two do not overlap, it writes an empty
    /// rect and returns 0.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int IntersectRect(tagRECT* p0, tagRECT* p1, tagRECT* p2);

    /// <summary>
    /// The pointer written to p2 points into the version block given as p0, not into a copy. It is
    /// valid only while that buffer lives, and p3 receives the value's length.
    /// </summary>
    [DllImport(@"version.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int VerQueryValueW(void* p0, char* p1, void** p2, uint* p3);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQString* SQStringByReplacingOccurrancesOfString(sbyte* p0, sbyte* p1, sbyte* p2);

    /// <summary>
    /// p1 chooses what comes back when the window lies on no monitor: null, the primary monitor, or
    /// the nearest one. MonitorFromRect below takes the same choice.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HMONITOR__* MonitorFromWindow(HWND__* p0, uint p1);

    /// <summary>
    /// With a moveable flag, the result is a handle that GlobalLock turns into an address. With the
    /// fixed flag, the handle already is the address.
    /// </summary>
    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* GlobalAlloc(uint p0, uint p1);

    /// <summary>
    /// Returns null on failure, most often for lack of access rights, rather than
    /// INVALID_HANDLE_VALUE. A successful handle must be closed with CloseHandle.
    /// </summary>
    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* OpenProcess(uint p0, int p1, uint p2);

    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint K32GetModuleFileNameExW(void* p0, HINSTANCE__* p1, char* p2, uint p3);

    /// <summary>
    /// p2 is the size of the p1 array in bytes, and *p3 receives the bytes needed for every module.
    /// If *p3 exceeds p2, the list was cut and the call must be repeated with a larger array. For
    /// 40 modules in a 64-bit process, *p3 is 320.
    /// </summary>
    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int K32EnumProcessModules(void* p0, HINSTANCE__** p1, uint p2, uint* p3);

    /// <summary>
    /// Each lock raises the block's lock count. The returned address stays fixed only while the
    /// block is locked.
    /// </summary>
    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* GlobalLock(void* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQRange SQStringRangeOfString(_SQString* p0, _SQString* p1);

    /// <summary>
    /// Reflects the visible style of the window and its parents. A window that other windows cover,
    /// or that sits off screen, still counts as visible.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int IsWindowVisible(HWND__* p0);

    /// <summary>
    /// Compares at most p2 bytes and stops at the first terminator. For "abcd" and "abce" with p2 =
    /// 3, it returns 0.
    /// </summary>
    [DllImport(@"msvcrt.dll", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int strncmp(sbyte* p0, sbyte* p1, uint p2);

    /// <summary>
    /// Waits until the target window's thread has handled the message. Sending to a window whose
    /// thread is not pumping messages blocks the caller.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SendMessageW(HWND__* p0, uint p1, uint p2, int p3);

    [DllImport(@"version.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetFileVersionInfoW(char* p0, uint p1, uint p2, void* p3);

    /// <summary>
    /// Returns null when no window stands in the requested relation. Walking siblings this way sees
    /// windows as they are created and destroyed, so the chain can change during the walk.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HWND__* GetWindow(HWND__* p0, uint p1);

    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HMONITOR__* MonitorFromRect(tagRECT* p0, uint p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern int IsWindows8Point1OrGreater();

    /// <summary>
    /// Returns nonzero when the right edge is not past the left or the bottom is not past the top.
    /// A rect from (10,10) to (10,50) is therefore empty.
    /// </summary>
    [DllImport(@"user32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int IsRectEmpty(tagRECT* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* SQLogFormatMAC(sbyte* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* SQLogFormatIP(sbyte* p0);

    /// <summary>
    /// Call first with a size in *p1 that is too small. It then returns 111 (buffer overflow) and
    /// writes the needed size there, after which a buffer of that size receives the linked list of
    /// adapters. Only IPv4 data is reported.
    /// </summary>
    [DllImport(@"iphlpapi.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetAdaptersInfo(_IP_ADAPTER_INFO* p0, uint* p1);

    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void GetSystemInfo(_SYSTEM_INFO* p0);

    /// <summary>
    /// Returns a pseudo-handle with the all-ones value. It needs no CloseHandle and means "the
    /// current process" only inside this process.
    /// </summary>
    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* GetCurrentProcess();

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern int IsWindows7OrGreater();

    /// <summary>
    /// p5 is the data size in bytes, and for string types it has to include the terminator. L"abc"
    /// is therefore (3 + 1) * 2 = 8 bytes; the single-byte RegSetValueExA below needs 4 bytes for
    /// "abc".
    /// </summary>
    [DllImport(@"advapi32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RegSetValueExW(HKEY__* p0, char* p1, uint p2, uint p3, byte* p4, uint p5);

    /// <summary>
    /// Every key from RegOpenKeyExW, RegOpenKeyExA or RegCreateKeyW needs exactly one of these; the
    /// predefined root keys need none.
    /// </summary>
    [DllImport(@"advapi32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RegCloseKey(HKEY__* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SQStringIntValue(_SQString* p0);

    /// <summary>
    /// Returns a Win32 error code directly, 0 for success, instead of setting last-error. p3 holds
    /// the requested access rights, and *p4 receives the opened key.
    /// </summary>
    [DllImport(@"advapi32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RegOpenKeyExW(HKEY__* p0, char* p1, uint p2, uint p3, HKEY__** p4);

    /// <summary>
    /// p2 is the capacity of p1 in wide characters. *p0 receives the converted count including the
    /// terminator, so "abc" gives 4. The call returns 0 on success or an errno value.
    /// </summary>
    [DllImport(@"msvcrt.dll", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int mbstowcs_s(uint* p0, char* p1, uint p2, sbyte* p3, uint p4);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQArray* SQStringComponentsSeperatedByString(_SQString* p0, sbyte* p1);

    /// <summary>
    /// Call with p1 counting up from 0 until it returns 259 (no more items). *p3 and *p7 go in as
    /// buffer sizes and come back as the lengths written, so both must be reset before every call.
    /// </summary>
    [DllImport(@"advapi32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RegEnumValueA(HKEY__* p0, uint p1, sbyte* p2, uint* p3, uint* p4, uint* p5, byte* p6, uint* p7);

    /// <summary>
    /// p3 limits which value types are accepted. With p5 null, the call writes only the needed size
    /// to *p6 and reads no data.
    /// </summary>
    [DllImport(@"advapi32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RegGetValueA(HKEY__* p0, sbyte* p1, sbyte* p2, uint p3, uint* p4, void* p5, uint* p6);

    [DllImport(@"advapi32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RegOpenKeyExA(HKEY__* p0, sbyte* p1, uint p2, uint p3, HKEY__** p4);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQArray* SQArrayWithCapacity(uint p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* SQObjectRetain(void* p0);

    /// <summary>
    /// Any output pointer may be null to skip that item. The longest name and data lengths it
    /// reports are the buffer sizes that later enumeration calls need.
    /// </summary>
    [DllImport(@"advapi32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RegQueryInfoKeyW(HKEY__* p0, char* p1, uint* p2, uint* p3, uint* p4, uint* p5, uint* p6, uint* p7, uint* p8, uint* p9, uint* p10, _FILETIME* p11);

    /// <summary>
    /// With p4 null, it writes only the size to *p5. A string value can lack a terminator if it was
    /// stored without one, so the buffer should leave room and be terminated by hand.
    /// </summary>
    [DllImport(@"advapi32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RegQueryValueExW(HKEY__* p0, char* p1, uint* p2, uint* p3, byte* p4, uint* p5);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQDictionary* SQDictionaryWithCapacity(uint p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQString* SQStringCreate(uint p0);

    [DllImport(@"advapi32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RegQueryValueExA(HKEY__* p0, sbyte* p1, uint* p2, uint* p3, byte* p4, uint* p5);

    [DllImport(@"advapi32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RegSetValueExA(HKEY__* p0, sbyte* p1, uint p2, uint p3, byte* p4, uint p5);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SQDictionarySetObjectForKey(_SQDictionary* p0, void* p1, void* p2);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SQArrayAddObject(_SQArray* p0, void* p1);

    /// <summary>
    /// Opens the key if it already exists instead of failing, so the result does not tell creating
    /// apart from opening.
    /// </summary>
    [DllImport(@"advapi32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RegCreateKeyW(HKEY__* p0, char* p1, HKEY__** p2);

    /// <summary>
    /// Bound to the C runtime's strstr. It returns a pointer to the first occurrence of p1 inside
    /// p0, or null, and an empty p1 returns p0 itself.
    /// </summary>
    [DllImport(@"msvcrt.dll", EntryPoint = "strstr", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* fho(sbyte* p0, sbyte* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* SQArrayObjectAtIndex(_SQArray* p0, uint p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint SQArrayCount(_SQArray* p0);

    [DllImport(@"ZaltefenEngine", 
CallingConvention = CallingConvention.ThisCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.locale.id* ConstructLocaleId(std.locale.id* p0, uint p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* SQDictionaryObjectForCKey(_SQDictionary* p0, sbyte* p1);

    /// <summary>
    /// The @ prefix lets the C# keyword new serve as a method name. Blocks from it are released
    /// with delete.
    /// </summary>
    [DllImport(@"msvcrt.dll", EntryPoint = "??2@YAPAXI@Z", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* @new(uint p0);

/// <summary>
/// Reads at most p2 - 1 bytes, stopping after a newline, and terminates the buffer. It returns the
/// count read; zero or less means nothing was available.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int BIO_gets(bio_st* p0, sbyte* p1, int p2);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQNumber* SQNumberWithUInt32Value(uint p0);

    [DllImport(@"msvcrt.dll", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    [DllImport(@"msvcrt.dll", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxDetectRethrow(void* p0);

/// <summary>
/// Returns the read BIO without adding a reference, so it must not be freed on its own. SSL_free
/// releases it together with the connection.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bio_st* SSL_get_rbio(ssl_st* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void disableSendBufferForTag(_SQSocketSet* p0, int p1);

/// <summary>
/// Passed to BIO_new to make a memory BIO, which grows as data is written into it and is released
/// with BIO_free_all.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bio_method_st* BIO_s_mem();

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int gettimeofday(timeval* p0, timezone* p1);

/// <summary>
/// Resets the connection object so it can run a new handshake without being recreated.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SSL_clear(ssl_st* p0);
    /// <summary>
    /// Casts the uint to ssl_st* by zero-extension before forwarding.
    /// </summary>
    internal static unsafe int SSL_clear(uint p0) => SSL_clear((ssl_st*)p0);

    [DllImport(@"msvcrt.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    /// <summary>
    /// Converts from network to host byte order. On little-endian x86 and x64 it reverses the
    /// bytes, turning 0x0A000001 into 0x0100000A, and applying it twice restores the value.
    /// </summary>
    [DllImport(@"ws2_32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern uint ntohl(uint p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int BIO_ctrl(bio_st* p0, int p1, int p2, void* p3);

    /// <summary>
    /// The inverse of ntohl: host to network order, with the same byte reversal on little-endian
    /// machines.
    /// </summary>
    [DllImport(@"ws2_32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern uint htonl(uint p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SQTimerStop(_SQTimer* p0);

/// <summary>
/// Wraps the socket in a socket BIO that is set not to close it. After SSL_free the socket stays
/// open and still needs closesocket. The call returns 1 on success and 0 on failure.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SSL_set_fd(ssl_st* p0, int p1);

/// <summary>
/// Returns null when allocation fails. A non-null BIO is released with BIO_free_all or, once
/// attached to a connection, by SSL_free.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bio_st* BIO_new(bio_method_st* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* SQPlistEncode(void* p0, SQPlistType p1);

    /// <summary>
    /// Returns the SQObjectType tag of any engine object. Compare it with OT_STRING before treating
    /// an untyped pointer as _SQString*.
    /// </summary>
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SQObjectType SQObjectGetType(void* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQSocketSet* createSocketSet();

/// <summary>
/// Writes every queued OpenSSL error of the calling thread to the BIO and empties the queue, so a
/// second call straight after prints nothing.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ERR_print_errors(bio_st* p0);

    [DllImport(@"msvcrt.dll", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern void APRFInitOpenSSL();

    [DllImport(@"msvcrt.dll", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool SocketSetClose(_SQSocketSet* p0);
    internal static unsafe bool SocketSetClose(uint p0) => SocketSetClose((_SQSocketSet*)p0);

/// <summary>
/// Returns 1 only when all p1 bytes came from a properly seeded generator, and 0 or -1 otherwise.
/// On failure the buffer must not be used as key material.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RAND_bytes(byte* p0, int p1);

/// <summary>
/// Also frees the BIOs attached to the connection; a null argument does nothing.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SSL_free(ssl_st* p0);
    /// <summary>
    /// The int is sign-extended to pointer width before the cast, as in the other int overloads.
    /// </summary>
    internal static unsafe void SSL_free(int p0) => SSL_free((ssl_st*)p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SocketSetSetIdentifier(_SQSocketSet* p0, sbyte* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool SocketSetAddExistingConnectedSSLTCPSocketToSet(_SQSocketSet* p0, int p1, int p2, [MarshalAs(UnmanagedType.U1)] bool p3, void* p4, void* p5);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool SocketSetSendDataToSocketWithTag(_SQSocketSet* p0, byte* p1, uint p2, int p3);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint SQNumberUInt32Value(_SQNumber* p0);

    /// <summary>
    /// Searches exactly p2 bytes for the low byte of p1, ignoring terminators, and returns null
    /// when that byte is absent.
    /// </summary>
    [DllImport(@"msvcrt.dll", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memchr(void* p0, int p1, uint p2);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void BIO_free_all(bio_st* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void enableLargeSendBufferForTag(_SQSocketSet* p0, int p1);

    /// <summary>
    /// Returns 0 on success and -1 on failure. The same socket number may be handed out again right
    /// away, so any stored copy has to be cleared.
    /// </summary>
    [DllImport(@"ws2_32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern int closesocket(uint p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SQComparisonResult SQStringCompare(void* p0, void* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* SQPlistDecode(void* p0);

    [DllImport(@"msvcrt.dll", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ssl_st* SSL_new(ssl_ctx_st* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQString* __SQStringMakeConstantString(sbyte* p0);

    /// <summary>
    /// Handles overlapping source and destination ranges correctly, unlike memcpy, and returns p0.
    /// </summary>
    [DllImport(@"msvcrt.dll", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memmove(void* p0, void* p1, uint p2);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool SocketSetAddSSLSocketToSetWithFlags(_SQSocketSet* p0, sbyte* p1, ushort p2, ushort p3, APRFSocketType p4, int p5, [MarshalAs(UnmanagedType.U1)] bool p6, [MarshalAs(UnmanagedType.U1)] bool p7, sbyte* p8, uint p9);

/// <summary>
/// Returns 1 when the server handshake completed and 0 when the peer shut it down. A negative
/// result means an error, or a non-blocking socket that needs more data; SSL_get_error tells those
/// apart.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SSL_accept(ssl_st* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SQTimerStart(_SQTimer* p0);

    [DllImport(@"ZaltefenEngine", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ThrowLengthError(sbyte* p0);

    [DllImport(@"ZaltefenEngine", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ThrowOutOfRange(sbyte* p0);

    [DllImport(@"ZaltefenEngine", 
CallingConvention = CallingConvention.ThisCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.exception* CopyException(std.exception* p0, std.exception* p1);

    [DllImport(@"ZaltefenEngine", EntryPoint = "DestroyException", 
CallingConvention = CallingConvention.ThisCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyException(std.exception* p0);

    [DllImport(@"ZaltefenEngine", EntryPoint = "ThrowBadAlloc", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern void ThrowBadAlloc();

    [DllImport(@"ZaltefenEngine", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* SysErrorMap(int p0);

    [DllImport(@"ZaltefenEngine", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* WinErrorMap(int p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SSL_get_fd(ssl_st* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SocketSetSetKeepalive(_SQSocketSet* p0, [MarshalAs(UnmanagedType.U1)] bool p1, int p2, int p3, int p4);

/// <summary>
/// Returns false when the p2 bytes at p1 are not a valid encoding of the message or lack required
/// fields. p2 is a signed int, so the length cannot exceed 2147483647.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool ProtobufParseFromArray(google.protobuf.MessageLite* p0, void* p1, int p2);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool ProtobufSerializeToString(google.protobuf.MessageLite* p0, std.st* p1);

    [DllImport(@"ZaltefenEngine", EntryPoint = "SwapContainers", 
CallingConvention = CallingConvention.ThisCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SwapContainers(std._Container_base0* p0, std._Container_base0* p1);

/// <summary>
/// When a coded stream is built over a StringOutputStream, the coded stream must be destroyed
/// first. That hands back its unused buffer so the string ends at the last written byte; the string
/// stream is destroyed after it.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe google.protobuf.io.CodedOutputStream* ProtobufConstructCodedOutputStream(google.protobuf.io.CodedOutputStream* p0, google.protobuf.io.ZeroCopyOutputStream* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ProtobufDestroyCodedOutputStream(google.protobuf.io.CodedOutputStream* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ffw(google.protobuf.io.CodedOutputStream* p0, void* p1, int p2);

/// <summary>
/// Writes 7 bits per byte, with the top bit marking that more bytes follow. 300 goes out as 0xAC
/// 0x02, and ProtobufVarintSize32 below gives the byte count in advance.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ProtobufWriteVarint32(google.protobuf.io.CodedOutputStream* p0, uint p1);

/// <summary>
/// Returns 1 for values up to 127, 2 up to 16383, and at most 5 for any 32-bit value.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern int ProtobufVarintSize32(uint p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe google.protobuf.io.StringOutputStream* ProtobufConstructStringOutputStream(google.protobuf.io.StringOutputStream* p0, std.st* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ProtobufDestroyStringOutputStream(google.protobuf.io.StringOutputStream* p0);

/// <summary>
/// Returns the previous limit, which must be handed to ProtobufPopLimit once the nested data has
/// been read. Otherwise the outer message would stop where the inner one ended.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ProtobufPushLimit(google.protobuf.io.CodedInputStream* p0, int p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ProtobufPopLimit(google.protobuf.io.CodedInputStream* p0, int p1);

/// <summary>
/// Returns false at end of input or on a malformed varint, and *p1 is then not to be relied on.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool ProtobufReadVarint32(google.protobuf.io.CodedInputStream* p0, uint* p1);

/// <summary>
/// Returns 0 at end of input or at the current limit. Otherwise the result is field number times 8
/// plus wire type, so field 2 with length-delimited data (type 2) reads as 18.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint ProtobufReadTag(google.protobuf.io.CodedInputStream* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ProtobufDestroyMessage(google.protobuf.MessageLite* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ProtobufDestroyClosure(google.protobuf.Closure* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ProtobufFinishLog(google.protobuf.@internal.LogFinisher* p0, google.protobuf.@internal.LogMessage* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ProtobufDestroyFunctionClosure(google.protobuf.@internal.FunctionClosure0* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ProtobufReserveRepeatedField(google.protobuf.@internal.RepeatedPtrFieldBase* p0, int p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void fgk(google.protobuf.@internal.RepeatedPtrFieldBase* p0, google.protobuf.@internal.RepeatedPtrFieldBase* p1);

/// <summary>
/// Skips the field whose tag is p1. When p2 is not null, the skipped bytes are written there, which
/// keeps unknown fields for later output.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool ProtobufSkipField(google.protobuf.io.CodedInputStream* p0, uint p1, google.protobuf.io.CodedOutputStream* p2);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool ProtobufReadString(google.protobuf.io.CodedInputStream* p0, std.st* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool ProtobufReadBytes(google.protobuf.io.CodedInputStream* p0, std.st* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void fgp(int p0, int p1, google.protobuf.io.CodedOutputStream* p2);

/// <summary>
/// p0 is the field number. The call writes the tag, then the length as a varint, then the bytes;
/// WriteBytes and WriteStringMaybeAliased below take the same arguments.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ProtobufWriteString(int p0, std.st* p1, google.protobuf.io.CodedOutputStream* p2);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ProtobufWriteBytes(int p0, std.st* p1, google.protobuf.io.CodedOutputStream* p2);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ProtobufWriteStringMaybeAliased(int p0, std.st* p1, google.protobuf.io.CodedOutputStream* p2);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void fgt(int p0, google.protobuf.MessageLite* p1, google.protobuf.io.CodedOutputStream* p2);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ProtobufVerifyVersion(int p0, int p1, sbyte* p2);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.st* ProtobufGetEmptyString();

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ProtobufDeleteString(std.st* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe google.protobuf.@internal.LogMessage* ProtobufConstructLogMessage(google.protobuf.@internal.LogMessage* p0, google.protobuf.LogLevel p1, sbyte* p2, int p3);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ProtobufDestroyLogMessage(google.protobuf.@internal.LogMessage* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe google.protobuf.@internal.LogMessage* ProtobufAppendToLogMessage(google.protobuf.@internal.LogMessage* p0, sbyte* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ProtobufOnceInit(int* p0, google.protobuf.Closure* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void disablePasswordForTag(_SQSocketSet* p0, int p1);

    /// <summary>
    /// Returns seconds since the Unix epoch and, when p0 is not null, stores the same value there.
    /// The 64-bit count does not overflow where a signed 32-bit count would.
    /// </summary>
    [DllImport(@"msvcrt.dll", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long _time64(long* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AirPlayPinPairingContextSetPassword(_AirPlayPinPairingCtx* p0, sbyte* p1);

    /// <summary>
    /// Skips leading white space and stops at the first character that cannot continue a number. It
    /// returns 0.0 when nothing parses, so an input of "0" cannot be told apart from text that is
    /// not a number.
    /// </summary>
    [DllImport(@"msvcrt.dll", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe double atof(sbyte* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AirPlayPairingContextCopyContext(_AirPlayPairingCtx* p0, _AirPlayPairingCtx* p1);

    /// <summary>
    /// Returns a pointer into a buffer Winsock keeps for the calling thread. The text stays valid
    /// only until the next Winsock call on that thread, so copy it first.
    /// </summary>
    [DllImport(@"ws2_32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* inet_ntoa(in_addr p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AirPlayPinPairingContextDestroy(_AirPlayPinPairingCtx* p0);
    /// <summary>
    /// The uint is zero-extended to a pointer, as in the other uint overloads.
    /// </summary>
    internal static unsafe void AirPlayPinPairingContextDestroy(uint p0) => AirPlayPinPairingContextDestroy((_AirPlayPinPairingCtx*)p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SQTimerDestroy(_SQTimer* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQData* SQDataWithBytes(byte* p0, uint p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _AirPlayPairingCtx* AirPlayPairingContextCreate(AirPlayPairingType p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* APRFHTTPResponseGetHeader(APRFHTTPResponse* p0, sbyte* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    /// <summary>
    /// Returns 0 on success and a Winsock error code otherwise. The list written to *p3 is linked
    /// through each node's next field and must be released once with freeaddrinfo.
    /// </summary>
    [DllImport(@"ws2_32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int getaddrinfo(sbyte* p0, sbyte* p1, addrinfo* p2, addrinfo** p3);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AirPlayPinPairingContextSetUsername(_AirPlayPinPairingCtx* p0, sbyte* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AirPlayPinPairingGetPairState(_AirPlayPinPairingCtx* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int airplay_client_initialize_sap(FairPlayHWInfo_* p0, FSAPContextOpaque_** p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe byte SQNumberBoolValue(_SQNumber* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQNumber* SQNumberWithBoolValue(byte p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _AirPlayPinPairingCtx* AirPlayPinPairingContextCreate(AirPlayPairingType p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQRange CStringRangeOfString(sbyte* p0, sbyte* p1);

    /// <summary>
    /// Seeds rand below. The C runtime DLL keeps the seed per thread, so seeding on one thread
    /// leaves another thread's sequence unchanged.
    /// </summary>
    [DllImport(@"msvcrt.dll", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern void srand(uint p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AirPlayPinPairingProcessPinSetup(_AirPlayPinPairingCtx* p0, sbyte* p1, int p2, sbyte** p3, int* p4);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AirPlayPairingContextProcessPairVerify(_AirPlayPairingCtx* p0, byte* p1, uint p2, byte* p3, uint p4, uint* p5, byte* p6);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SocketSetSetPassword(_SQSocketSet* p0, sbyte* p1);
    internal static unsafe void SocketSetSetPassword(int p0, sbyte* p1) => SocketSetSetPassword((_SQSocketSet*)p0, p1);

    /// <summary>
    /// Returns a value from 0 to 32767. With rand() % 6, the 32768 possible values leave a
    /// remainder of 2, so results 0 and 1 come up slightly more often. RAND_bytes is the generator
    /// meant for keys.
    /// </summary>
    [DllImport(@"msvcrt.dll", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern int rand();

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SocketSetSetEnableGCMTransportWithInfoForTag(_SQSocketSet* p0, sbyte* p1, uint p2, sbyte* p3, uint p4, sbyte* p5, uint p6, sbyte* p7, uint p8, int p9);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AirPlayPairingContextDestroy(_AirPlayPairingCtx* p0);
    internal static unsafe void AirPlayPairingContextDestroy(uint p0) => AirPlayPairingContextDestroy((_AirPlayPairingCtx*)p0);

/// <summary>
/// Writes the new set through the pointer-to-pointer, so the caller passes the address of its own
/// variable. createSocketSet above returns one directly instead.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SocketSetCreate(_SQSocketSet** p0);

    /// <summary>
    /// Writes terminators into p0 and keeps its position for the next call made with p0 null. The
    /// position is stored per thread, so nested tokenizing loops on one thread overwrite each
    /// other's state.
    /// </summary>
    [DllImport(@"msvcrt.dll", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* strtok(sbyte* p0, sbyte* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void HTTPSocketSetSendResponseWithProtocol(_SQSocketSet* p0, sbyte* p1, int p2, sbyte* p3, APRFHTTPHeaders* p4, sbyte* p5, uint p6, int p7);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AirPlayPairingContextProcessPairSetup(_AirPlayPairingCtx* p0, byte* p1, uint p2, byte* p3, uint p4, uint* p5, byte* p6);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* APRFHTTPHeadersGetValue(APRFHTTPHeaders* p0, sbyte* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint SQDataGetLength(_SQData* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AirPlayPairingContexSetPeerIdentifier(_AirPlayPairingCtx* p0, _SQString* p1);

    [DllImport(@"ws2_32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void freeaddrinfo(addrinfo* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AirPlayPinPairingContextSetPairingContext(_AirPlayPinPairingCtx* p0, _AirPlayPairingCtx* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AirPlayPairingContextDeriveKey(_AirPlayPairingCtx* p0, sbyte* p1, uint p2, sbyte* p3, uint p4, byte* p5, byte* p6);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool HTTPSocketSetAddSocketToSet(_SQSocketSet* p0, sbyte* p1, ushort p2, ushort p3, APRFSocketType p4, int p5);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SQStringReplace(_SQString* p0, _SQRange p1, sbyte* p2, uint p3);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SQObjectPrint(void* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int airplay_client_process_fpsetup_message(sbyte p0, FairPlayHWInfo_* p1, FSAPContextOpaque_* p2, byte* p3, uint p4, byte** p5, uint* p6, sbyte* p7);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int airplay_package_encryption_key(FSAPContextOpaque_* p0, byte* p1, uint p2, byte** p3, uint* p4);

    /// <summary>
    /// Returns a structure Winsock owns for the calling thread, valid until the next Winsock call
    /// there. Null means failure.
    /// </summary>
    [DllImport(@"ws2_32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe hostent* gethostbyname(sbyte* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* SocketSetGetLocalHostForTag(_SQSocketSet* p0, int p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CStringEqualToCStringInsensitive(sbyte* p0, sbyte* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQNumber* SQNumberWithDoubleValue(double p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQNumber* __SQNumberMakeConstant(SQNumberType p0, ulong p1, int p2, double p3);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe byte* SQDataGetBytes(_SQData* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int airplay_load_hwinfo(FairPlayHWInfo_* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void HTTPSocketSetSendRequestWithMethod(_SQSocketSet* p0, sbyte* p1, sbyte* p2, sbyte* p3, APRFHTTPHeaders* p4, sbyte* p5, uint p6, int p7);

    /// <summary>
    /// p1 is the size of the address at p0. On success it returns 0 and writes host and service
    /// names into p2 and p4, limited to p3 and p5 characters.
    /// </summary>
    [DllImport(@"ws2_32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int getnameinfo(sockaddr* p0, int p1, sbyte* p2, uint p3, sbyte* p4, uint p5, int p6);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe double SQNumberDoubleValue(_SQNumber* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe byte SQObjectEquals(void* p0, void* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ushort SQUDPServerLaunch(_SQUDPServer* p0, int p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RAND_pseudo_bytes(byte* p0, int p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _SQConditionWaitTimeout(_SQCondition* p0, _RTL_CRITICAL_SECTION* p1, timeval* p2);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _SQConditionDestroy(_SQCondition* p0);

    /// <summary>
    /// Returns 0xFFFFFFFF for text it cannot parse. That is the same value as the valid all-ones
    /// broadcast address, so the result alone cannot tell the two apart.
    /// </summary>
    [DllImport(@"ws2_32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint inet_addr(sbyte* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _SQConditionSignal(_SQCondition* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SQUDPServerSendTo(_SQUDPServer* p0, byte* p1, uint p2, sockaddr* p3, int p4);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CastRTCPSegmentAckNack* CastRTCPSegmentAckNackFromBytes(byte* p0, uint p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _CastMissingFramePacket** CastRTPSourceStreamFindSpotForMissing(_CastRTPSourceStream* p0, uint p1, ushort p2);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CastRTPSourceStreamDestroy(_CastRTPSourceStream* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQData* SQDataWithBase16String(_SQString* p0);

    /// <summary>
    /// Swaps the two bytes on little-endian machines, so port 80 becomes 0x5000 (20480), the form
    /// sockaddr structures hold.
    /// </summary>
    [DllImport(@"ws2_32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern ushort htons(ushort p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _SQConditionWait(_SQCondition* p0, _RTL_CRITICAL_SECTION* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CastRTCPSegmentAckNackGetAllMissing(CastRTCPSegmentAckNack* p0, _CastRTPSourceStream* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _CastMissingFramePacket* CastMissingFramePacketCreate();

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CastRTPSourceAddFrameToQueue(_CastRTPSourceStream* p0, byte* p1, uint p2, timeval* p3, int p4);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _SQConditionInit(_SQCondition* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe double CastRTPSourceStreamGetOutputBufferFill(_CastRTPSourceStream* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SQThreadSetName(sbyte* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CastRTPSourceStreamSendNextFromMissingQueue(_CastRTPSourceStream* p0, timeval* p1, timeval* p2);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint CastRTPSourceStreamUnsentPacketCount(_CastRTPSourceStream* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CastRTPOutboundPacketDestroy(_CastRTPOutboundPacket* p0, int p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SQUDPServerSetOutputBufferSize(_SQUDPServer* p0, uint p1, uint p2);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CastRTCPSegmentAckNackDestroy(CastRTCPSegmentAckNack* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CastRTPSourceStreamSendNextFromQueue(_CastRTPSourceStream* p0, timeval* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern uint CastRTPSourceStream8BitFrameIDTo32(uint p0, byte p1);

/// <summary>
/// Takes the address of the caller's server pointer rather than the pointer itself, so the callee
/// can change that variable. Pass the address of the stored field, not of a copy.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SQUDPServerShutdown(_SQUDPServer** p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SQUDPServerIsReady(_SQUDPServer* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SQUDPServerWaitForUnblock(_SQUDPServer* p0, timeval* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern int CastRTPIsCastFrameIDBigger(uint p0, uint p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CastMissingFramePacketDestroy(_CastMissingFramePacket* p0, int p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SQUDPServerOutputBufferState SQUDPServerWasLastSendBlocked(_SQUDPServer* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint RTCPGetLength(byte* p0, uint p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SQUDPServerSetBindIPV4Only(_SQUDPServer* p0, uint p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CastRTPSourceStreamSendSenderReportIfNeeded(_CastRTPSourceStream* p0, timeval* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern void SQLogUpdateLevel(_SQLogLevel p0);

/// <summary>
/// Like SQListAppend, SQListRemove and APDeviceRemoveFromList, this takes a list pointer and
/// returns one, with no pointer-to-pointer parameter. The returned pointer is therefore the only
/// way such a call can report a changed list head.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQList* APDeviceAppend(_SQList* p0, __APDevice* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQList* APDeviceRemoveFromList(_SQList* p0, __APDevice* p1, byte p2);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQList* SQListAppend(_SQList* p0, void* p1, uint p2);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQArray* CStringComponentsSeperatedByString(sbyte* p0, sbyte* p1);

    /// <summary>
    /// Returns the bytes read or -1. For UDP, a datagram larger than p2 is cut, and the call fails
    /// with a message-size error. *p5 goes in as the size of p4 and comes back as the sender
    /// address length.
    /// </summary>
    [DllImport(@"ws2_32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int recvfrom(uint p0, sbyte* p1, int p2, int p3, sockaddr* p4, int* p5);

    /// <summary>
    /// Reads one reply from the connection and runs the matching callbacks on the calling thread.
    /// It blocks while no data is waiting, so it belongs after select reports the socket from
    /// DNSServiceRefSockFD as readable.
    /// </summary>
    [DllImport(@"dnssd.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DNSServiceProcessResult(_DNSServiceRef_t* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe __APDevice* APDeviceRetain(__APDevice* p0);

    /// <summary>
    /// p0 is ignored by Winsock. The fd_set arguments are both input and output, so they must be
    /// rebuilt before each call, and a null p4 waits indefinitely.
    /// </summary>
    [DllImport(@"ws2_32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int select(int p0, fd_set* p1, fd_set* p2, fd_set* p3, timeval* p4);

    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ResetEvent(void* p0);

    [DllImport(@"dnssd.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DNSServiceRefSockFD(_DNSServiceRef_t* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe __APDevice* SQListGetAPDeviceForName(_SQList* p0, sbyte* p1);

    [DllImport(@"ws2_32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern ushort ntohs(ushort p0);

    /// <summary>
    /// Writes a shared connection reference into *p0. DNSServiceRefDeallocate later ends it and
    /// every operation made on it.
    /// </summary>
    [DllImport(@"dnssd.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DNSServiceCreateConnection(_DNSServiceRef_t** p0);

    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint SQStringGetLength(_SQString* p0);

    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe __APDevice* APDeviceCreate();

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQList* SQListRemove(_SQList* p0, void* p1);

    /// <summary>
    /// Takes the record length, the record bytes and a null-terminated key. It returns 1 when the
    /// key is present and 0 when it is not.
    /// </summary>
    [DllImport(@"dnssd.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int TXTRecordContainsKey(ushort p0, void* p1, sbyte* p2);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void APDeviceDestroy(__APDevice* p0);

    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void APDeviceSetName(__APDevice* p0, _SQString* p1);

    /// <summary>
    /// p3 points at the option value and p4 is its size in bytes, 4 for an int option. The call
    /// returns 0 or -1.
    /// </summary>
    [DllImport(@"ws2_32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int setsockopt(uint p0, int p1, int p2, sbyte* p3, int p4);

    /// <summary>
    /// Returns the bytes sent or -1. For a UDP socket, the datagram goes out whole or not at all.
    /// </summary>
    [DllImport(@"ws2_32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int sendto(uint p0, sbyte* p1, int p2, int p3, sockaddr* p4, int p5);

    [DllImport(@"ws2_32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int bind(uint p0, sockaddr* p1, int p2);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe __APDevice* SQListGetMatchingDevice(_SQList* p0, __APDevice* p1);

    /// <summary>
    /// Returns INVALID_SOCKET on failure, which shows up in this uint as 4294967295. WSAStartup
    /// must have succeeded before this call.
    /// </summary>
    [DllImport(@"ws2_32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern uint socket(int p0, int p1, int p2);

    /// <summary>
    /// Ends the operation and closes its socket, so the value from DNSServiceRefSockFD must not
    /// reach select again.
    /// </summary>
    [DllImport(@"dnssd.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DNSServiceRefDeallocate(_DNSServiceRef_t* p0);

    /// <summary>
    /// Returns int here because a C long is 32 bits on Windows. Input out of range clamps to
    /// 2147483647 or -2147483648. *p1 gets the first unparsed character, so a value equal to the
    /// start means nothing was read.
    /// </summary>
    [DllImport(@"msvcrt.dll", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int strtol(sbyte* p0, sbyte** p1, int p2);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe double SQTimerGetDurationSinceStart(_SQTimer* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void APDeviceSetIPAddress(__APDevice* p0, _SQString* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* aprf_base64_decode(sbyte* p0, uint p1, uint* p2);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe __APDevice* APDeviceCopy(__APDevice* p0);

    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void APDeviceSetDeviceId(__APDevice* p0, _SQString* p1);

    /// <summary>
    /// The function behind the FD_ISSET macro: it returns nonzero when socket p0 is in the set that
    /// select returned.
    /// </summary>
    [DllImport(@"ws2_32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __WSAFDIsSet(uint p0, fd_set* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void APDeviceSetMirroringTxtRecord(__APDevice* p0, _SQData* p1);

    /// <summary>
    /// With p2 nonzero, the wait also ends when a queued APC runs on this thread, and it then
    /// returns 192.
    /// </summary>
    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint WaitForSingleObjectEx(void* p0, uint p1, int p2);

    /// <summary>
    /// Returns a pointer into the record bytes, not a copy, and writes the value length to *p3. The
    /// value is not null-terminated and stays valid only while the record buffer lives. Null comes
    /// back when the key is absent.
    /// </summary>
    [DllImport(@"dnssd.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* TXTRecordGetValuePtr(ushort p0, void* p1, sbyte* p2, byte* p3);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void APDeviceSetAudioTxtRecord(__APDevice* p0, _SQData* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SQTimerRestart(_SQTimer* p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe __APDevice* SQListGetAPDeviceForAddress(_SQList* p0, sbyte* p1);

    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void APDeviceSetAddress(__APDevice* p0, _SQString* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void APDeviceUpdateIfIneeded(__APDevice* p0, __APDevice* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void APDeviceListUpdateMatchingDevices(_SQList* p0, __APDevice* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CStringLowercaseString(sbyte* p0, sbyte* p1);

    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe byte APDeviceIsConnecting(__APDevice* p0);

    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void APDeviceSetRoomName(__APDevice* p0, _SQString* p1);

    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void APDeviceSetDisplayName(__APDevice* p0, _SQString* p1);

    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void APDeviceSetSavedPassword(__APDevice* p0, _SQString* p1);

    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQString* APDeviceGetIdentifier(__APDevice* p0);

    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe byte APDeviceIsConnected(__APDevice* p0);

    [DllImport(@"ZaltefenEngine", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern void ServiceStop();

    [DllImport(@"ZaltefenEngine", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void sqServiceRun(int p0, void** p1);

    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SQStringToWChar(_SQString* p0, char* p1, int p2);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQString* SQStringByStrippingWhiteSpaceAndNewlineCharacters(_SQString* p0);

    /// <summary>
    /// p1 is the control code. p6 receives the bytes written to the output buffer, and it may be
    /// null only when p7 points at an OVERLAPPED structure.
    /// </summary>
    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int DeviceIoControl(void* p0, uint p1, void* p2, uint p3, void* p4, uint p5, uint* p6, _OVERLAPPED* p7);

/// <summary>
/// Writes the 32-byte digest of p1 bytes at p0 into p2 and returns p2, so p2 must have room for all
/// 32 bytes.
/// </summary>
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe byte* SHA256(byte* p0, uint p1, byte* p2);

    /// <summary>
    /// Returns INVALID_HANDLE_VALUE (-1) on failure, not null. A valid handle is closed with
    /// CloseHandle.
    /// </summary>
    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* CreateFileW(char* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

    /// <summary>
    /// When the path does not fit, it is cut to p2 characters and the return equals p2. A result
    /// equal to the buffer size therefore signals truncation.
    /// </summary>
    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetModuleFileNameW(HINSTANCE__* p0, char* p1, uint p2);

    /// <summary>
    /// Like isspace and tolower below, this takes a value in the unsigned char range or -1. A
    /// character above 127 read as sbyte is negative, for example -23, and has to go through byte,
    /// giving 233, before the call.
    /// </summary>
    [DllImport(@"msvcrt.dll", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern int isprint(int p0);

    [DllImport(@"msvcrt.dll", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern int tolower(int p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool SocketSetAddSSLSocketToSet(_SQSocketSet* p0, sbyte* p1, ushort p2, ushort p3, APRFSocketType p4, int p5, [MarshalAs(UnmanagedType.U1)] bool p6, [MarshalAs(UnmanagedType.U1)] bool p7, sbyte* p8);

    [DllImport(@"msvcrt.dll", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern int isspace(int p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQString* SQDataBase64EncodedString(_SQData* p0);

    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe byte APDeviceEquals(__APDevice* p0, __APDevice* p1);

    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQString* DTSenderControllerGetHelpContact(_DTSenderController* p0);

    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _DTSenderController* DTSenderControllerCreate(_APCaptureMethod* p0, _APAudioCaptureMethod* p1, uint p2, sbyte* p3);

    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool DTSenderControllerGetConfigWithRoomCode(_DTSenderController* p0, _SQString* p1);

    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DTSenderControllerEnableFullAPILogging(_DTSenderController* p0);

    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DTSenderControllerSetVolumeLevel(_DTSenderController* p0, float p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern void SQLogStart(_SQLogLevel p0);

    /// <summary>
    /// Must succeed before any other Winsock call. p0 is the requested version with the major
    /// number in the low byte, so 2.2 is 0x0202. The call returns 0 or an error code directly, not
    /// through last-error.
    /// </summary>
    [DllImport(@"ws2_32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int WSAStartup(ushort p0, WSAData* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DTSenderControllerSetServerProtocol(_DTSenderController* p0, _SQString* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _APAudioWinCapture* APAudioWinCaptureCreate();

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SQKVStoreSetWindowsRegistryPath(sbyte* p0);

    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DTSenderControllerConnectToDevice(_DTSenderController* p0, __APDevice* p1);

    /// <summary>
    /// Returns a pointer to a _DTBranding whose fields are engine strings, readable through
    /// SQStringCString.
    /// </summary>
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _DTBranding* DTSenderControllerGetBranding(_DTSenderController* p0);

    /// <summary>
    /// The bool arguments of this and the other key-value calls below are sent as one byte. Values
    /// come back as engine string pointers, read through SQStringCString.
    /// </summary>
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DTSenderControllerClearValueInKVStore(_DTSenderController* p0, _SQString* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DTSenderControllerSetApiHostAndPort(_DTSenderController* p0, _SQString* p1, int p2);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern void SQH264X264EncoderRegister();

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern void SQLogEnableConsoleOutput();

    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DTSenderControllerSetPasswordForDevice(_DTSenderController* p0, _SQString* p1, __APDevice* p2);

    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DTSenderControllerDisconnectFromDevice(_DTSenderController* p0, __APDevice* p1);

    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQString* DTSenderControllerGetValueFromKVStoreAsString(_DTSenderController* p0, _SQString* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SQLogEnableFileOutput(sbyte* p0, sbyte* p1);

    /// <summary>
    /// Returns a pointer to _SQList nodes; the entries are reached by following next and reading
    /// device at each node.
    /// </summary>
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQList* DTConfigControllerGetDevices(_DTConfigController* p0);

    // Callbacks that the engine calls on the calling thread, with the context it was given
    internal unsafe delegate void DTSenderDeviceCallback(_DTSenderController* controller, __APDevice* device, void* context);
    /// <summary>
    /// These delegates are marshalled to native function pointers when passed to the extern methods
    /// below. The runtime does not keep them alive on its own, so each one must stay referenced
    /// from a field for as long as the engine may call it.
    /// </summary>
    internal unsafe delegate void DTSenderDisconnectCallback(_DTSenderController* controller, __APDevice* device, DTSenderErrorType error, void* context);
    internal unsafe delegate void SQContextCallback(void* context);
    internal unsafe delegate void SQStatusCallback(int status, void* context);
    internal unsafe delegate void SQLicenseKeyCallback(_SQString* key, int isBlackListed, void* context);

    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _DTConfigController* DTSenderControllerGetConfigController(_DTSenderController* p0);
    /// <summary>
    /// The three DTSenderDeviceCallback slots share one type, so swapping them still compiles;
    /// arguments bind only by position.
    /// </summary>
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DTSenderControllerSetCallbacks(_DTSenderController* p0, DTSenderDeviceCallback p1, DTSenderDisconnectCallback p2, DTSenderDeviceCallback p3, DTSenderDeviceCallback p4, SQContextCallback p5, SQStatusCallback p6, void* p7);
    /// <summary>
    /// Takes four delegates, two of them the same SQContextCallback type, so their order matters as
    /// it does for the controller callbacks. p1 is the untyped pointer passed alongside them.
    /// </summary>
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SQLicenseValidationStart(_SQString* p0, void* p1, SQContextCallback p2, SQStatusCallback p3, SQLicenseKeyCallback p4, SQContextCallback p5);

    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DTSenderControllerSetMirrorCaptureInfo(_DTSenderController* p0, void* p1);

    /// <summary>
    /// Writes the clone to *p1 only when the result is Status.Ok. The clone is a separate GDI+
    /// object with its own lifetime; GdipClonePath below behaves the same way.
    /// </summary>
    [DllImport(@"gdiplus.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Gdiplus.Status GdipCloneStringFormat(Gdiplus.GpStringFormat* p0, Gdiplus.GpStringFormat** p1);

    [DllImport(@"gdiplus.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Gdiplus.Status GdipClonePath(Gdiplus.GpPath* p0, Gdiplus.GpPath** p1);

    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl)]
[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DTSenderControllerStoreValueInKVStore(_DTSenderController* p0, _SQString* p1, _SQString* p2, [MarshalAs(UnmanagedType.U1)] bool p3, [MarshalAs(UnmanagedType.U1)] bool p4);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
[return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool DTSenderControllerParseConfiguration(_DTSenderController* p0, _SQString* p1);

    /// <summary>
    /// *p1 goes in as the buffer size in characters and comes back as the name length without the
    /// terminator. When the buffer is too small, it holds the size needed.
    /// </summary>
    [DllImport(@"kernel32.dll", 
CallingConvention = CallingConvention.StdCall, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetComputerNameA(sbyte* p0, uint* p1);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _getFiberPtrId();

    [DllImport(@"msvcrt.dll", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern void _amsg_exit(int p0);

[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
[SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    /// <summary>
    /// Runs the registered exit functions and flushes streams without ending the process.
    /// </summary>
    [DllImport(@"msvcrt.dll", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    [DllImport(@"msvcrt.dll", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [DllImport(@"msvcrt.dll", EntryPoint = "?terminate@@YAXXZ", 
CallingConvention = CallingConvention.Cdecl, 
SetLastError = true)]
[MethodImpl(MethodImplOptions.Unmanaged)]
[SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();

    // Engine functions that the bodies call and no declaration above covers
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void eic();
    /// <summary>
    /// The C# name is local, and the binding uses EntryPoint. Renaming the method changes nothing,
    /// but the export name string has to stay as it is.
    /// </summary>
    [DllImport("ZaltefenEngine", EntryPoint = "esy", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void InitDefaultInstances();
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void ehu();
    /// <summary>
    /// Takes a managed function pointer such as &amp;SomeStaticMethod; the target must be static,
    /// take no arguments and return nothing.
    /// </summary>
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _atexit_m(delegate*<void> p0);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern int Is64BitOS();
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern int Is64BitApp();
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern int eeo();
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQPixelBuffer* eeh(int p0);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ap_size eei(_APVideoWindowsCapture* p0);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern int eej(int p0);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _GDICapture* GDICaptureCreate();
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void GDICaptureSetupCapture(int p0, int p1, int p2, int p3, int p4);
    /// <summary>
    /// Create hands back a pointer, while MagCaptureDestroy and MagCaptureRefreshMagnification take
    /// a uint. The caller therefore converts the address to uint to pass it back.
    /// DirectX9CaptureCreate and DirectX9CaptureDestroy follow the same pattern.
    /// </summary>
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* MagCaptureCreate();
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void MagCaptureDestroy(uint p0);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void MagCaptureStart(void* p0, int p1, int p2, float p3);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void MagCaptureRefreshMagnification(uint p0, int p1, int p2, float p3);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* DirectX9CaptureCreate();
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void DirectX9CaptureDestroy(uint p0);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern int DirectX9CaptureIsCompatible();
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ffh(fh* p0);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void enq(std.st* p0, [MarshalAs(UnmanagedType.U1)] bool p1, uint p2);
    /// <summary>
    /// Two overloads share the export name. C# picks one by the type of the second argument,
    /// std.st* or sbyte*, and both bind to the same native symbol.
    /// </summary>
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.st* eng(std.st* p0, std.st* p1, uint p2, uint p3);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.st* eng(std.st* p0, sbyte* p1, uint p2);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint enk(std.st* p0, sbyte* p1, uint p2, uint p3);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int enl(std.st* p0, uint p1, uint p2, sbyte* p3, uint p4);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.st* ewx(std.st* p0, std.st* p1, uint p2, uint p3);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void exb(std.st* p0, std.st* p1);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern int ffy(uint p0);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int euj(extensions.core_api.cast_channel.AuthChallenge* p0);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int evc(extensions.core_api.cast_channel.AuthResponse* p0);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe extensions.core_api.cast_channel.AuthError* evk(extensions.core_api.cast_channel.AuthError* p0);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void evy(extensions.core_api.cast_channel.AuthError* p0, extensions.core_api.cast_channel.AuthError* p1);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe extensions.core_api.cast_channel.DeviceAuthMessage* ewd(extensions.core_api.cast_channel.DeviceAuthMessage* p0);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ewr(extensions.core_api.cast_channel.DeviceAuthMessage* p0, extensions.core_api.cast_channel.DeviceAuthMessage* p1);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void eyt(google.protobuf.@internal.RepeatedPtrFieldBase* p0);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.st* eyu(google.protobuf.@internal.RepeatedPtrFieldBase* p0, int p1);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.st* eyv(google.protobuf.@internal.RepeatedPtrFieldBase* p0);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void eyw(google.protobuf.@internal.RepeatedPtrFieldBase* p0);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void eyx(google.protobuf.@internal.RepeatedPtrFieldBase* p0, google.protobuf.@internal.RepeatedPtrFieldBase* p1);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void APOAirPlayMediaConnectionSetConnectionState(_APOAirPlayMediaConnection* p0, APNCMediaState p1);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void APOAirPlayMediaConnectionSetConnectionV2State(_APOAirPlayMediaConnection* p0, APNCMediaV2State p1, int p2);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void APOAirPlayMediaConnectionStop(_APOAirPlayMediaConnection* p0);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern uint APOAirplayMediaConnectionGenerateSessionID();
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _APOAirPlayMediaConnectionDisplayPhoto(_APOAirPlayMediaConnection* p0);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void APOMediaConnectionProcessPinPairSetup(_APOAirPlayMediaConnection* p0, int p1, uint p2, int p3);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _SQString* APOMediaConnectionResolveServerAddress(_SQString* p0);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void APOCastMediaConnectionLoadMedia(_APOCastMediaConnection* p0, int p1, double p2);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void APOCastMediaConnectionSetError(_APOCastMediaConnection* p0);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void APOCastMediaConnectionStop(_APOCastMediaConnection* p0);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void APOCastMirroringConnectionSetConnectionState(_APOCastMirroringConnection* p0, APNCCastMirroringState p1);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void APOCastMirroringConnectionStop(_APOCastMirroringConnection* p0);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern void CastStopAndDisconnect(uint p0, int p1, int p2);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SQMDNSEnumerateStopInternal(_SQMDNSEnumerate* p0, int p1);
    /// <summary>
    /// The U1 attribute reads the result as one byte, where zero is false and any other value true.
    /// </summary>
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool _SQMDNSParseMirroringMDNSRecord(__APDevice* p0, byte* p1, uint p2);
    [DllImport("ZaltefenEngine", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void fbl(_DNSServiceRef_t* p0, uint p1, uint p2, int p3, sbyte* p4, sbyte* p5, sbyte* p6, _SQMDNSEnumerate* p7, int p8);

    #endregion

    }
#pragma warning restore

/*
 * Native Windows capture and runtime helpers that work on structs through fixed byte offsets, with
 * pointers held in 32-bit ints. A window capture object keeps its chosen type at +8 and up to
 * three capturers: GDI at +92, DirectX 9 at +96 and magnifier at +100. GetPreferredCaptureType
 * picks a type from the OS and object fields, and APVideoWindowsCaptureGetSize stores that choice.
 * SetupCaptureForType builds the chosen capturer and removes the competing one, and
 * APVideoWindowsCaptureDestroy releases them all. The rest are checked integer arithmetic,
 * ownership moves and copies for handle, BSTR, VARIANT and registry-key wrappers, bounded
 * printing, icon lookup, error-code helpers and CastMessage field setters.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using ATL;
using std;
using msclr.interop.details;
using extensions.core_api.cast_channel;

internal unsafe partial class Module1
{
    internal static double hypot(double x, double y) => _hypot(x, y);

    [SpecialName]
internal static unsafe exception_ptr* ExceptionPtrAssign(exception_ptr* self, exception_ptr* _Rhs)
{
__ExceptionPtrCopy(self, _Rhs);
return self;
}

/// <summary>
/// A null parent leaves the iterator untouched; otherwise the parent's first int is copied into it.
/// </summary>
internal static unsafe void IteratorAdopt(_Iterator_base12* self, _Container_base12* _Parent)
{
if (_Parent != null)
{
*((int*)self) = *((int*)_Parent);
}
}

[SpecialName]
internal static unsafe bj* EmptyAssign(bj* self, bj* other) => self;

[SpecialName]
internal static unsafe D3DXFLOAT16* Float16Assign(D3DXFLOAT16* self, D3DXFLOAT16* other)
{
*((ushort*)self) = *((ushort*)other);
return self;
}

/// <summary>
/// GDICaptureDestroy ignores a null slot, so it is called without a check, while the DirectX 9 and
/// magnifier slots are destroyed only when set. The struct is freed last, after its slots have been
/// read.
/// </summary>
internal static unsafe void APVideoWindowsCaptureDestroy(_APVideoWindowsCapture* self)
{
GDICaptureDestroy((_GDICapture*)*((int*)((sbyte*)self + 92)));
if (*((int*)((sbyte*)self + 96)) != 0)
{
DirectX9CaptureDestroy((uint)*((int*)((sbyte*)self + 96)));
}

if (*((int*)((sbyte*)self + 100)) != 0)
{
MagCaptureDestroy((uint)*((int*)((sbyte*)self + 100)));
}

free(self);
}

/// <summary>
/// IsWindowLost and CaptureImage pass the capture object stored at +76 to eej and eeh. The display,
/// window, size-setting and pause entries below are fixed stubs returning null, 0 or false.
/// </summary>
internal static unsafe byte APVideoWindowsCaptureIsWindowLost(_APCaptureMethod* method) => (byte)eej(*((int*)((sbyte*)method + 76)));

internal static unsafe _SQPixelBuffer* APVideoWindowsCaptureCaptureImage(_APCaptureMethod* method) => eeh(*((int*)((sbyte*)method + 76)));

internal static unsafe _SQArray* APVideoWindowsCaptureGetDisplays(_APCaptureMethod* method) => null;

internal static unsafe _SQArray* APVideoWindowsCaptureGetWindows(_APCaptureMethod* method) => null;

internal static unsafe uint APVideoWindowsCaptureSetSize(_APCaptureMethod* self, ap_size size) => 0u;

/// <summary>
/// Recomputes the preferred type on each call and stores it at +8 before eei runs.
/// SetupCaptureForType reads +8, so it builds whatever type the latest call chose.
/// </summary>
internal static unsafe ap_size APVideoWindowsCaptureGetSize(_APCaptureMethod* method)
{
_APVideoWindowsCapture* self = (_APVideoWindowsCapture*)*((int*)((sbyte*)method + 76));
*((int*)((sbyte*)self + 8)) = (int)GetPreferredCaptureType(self);
return eei(self);
}

internal static unsafe byte APVideoWindowsCaptureIsPaused(_APCaptureMethod* self) => 0;

/// <summary>
/// A window counts as gone when its GWL_STYLE (-16) has the WS_MINIMIZE bit 0x20000000, when the
/// style reads 0, or when IsWindow rejects it. A null hwnd is reported as not gone.
/// </summary>
internal static unsafe int IsWindowGone(HWND__* hwnd)
{
if (hwnd != null)
{
int style = GetWindowLongW(hwnd, -16);
if ((style & 536870912) > 0 || style is 0 || IsWindow(hwnd) is 0)
{
return 1;
}
}

return 0;
}

/// <summary>
/// Keeps at most one of the magnifier and DirectX 9 capturers alive. Choosing GDI or DirectX 9
/// destroys the magnifier at +100, and choosing the magnifier destroys DirectX 9 at +96. The GDI
/// capturer is never destroyed here, so it can coexist with DirectX 9. Missing capturers are
/// created lazily, and any other type value does nothing.
/// </summary>
internal static unsafe void SetupCaptureForType(_APVideoWindowsCapture* self)
{
APVideoWindowsCaptureType tempCaptureType = (APVideoWindowsCaptureType)(*((int*)((sbyte*)self + 8)));
uint mCSwapCaptureMethod;
void* mCSwapCaptureMethod2;
uint mCSwapCaptureMethod3;
uint mCSwapCaptureMethod4;

if (tempCaptureType == APVideoWindowsCaptureType.PW_GDI)
{
mCSwapCaptureMethod4 = (uint)(*((int*)((sbyte*)self + 100)));
if (mCSwapCaptureMethod4 != 0)
{
{
MagCaptureDestroy(mCSwapCaptureMethod4);
*((int*)((sbyte*)self + 100)) = 0;
}
}

// The GDI capturer is reused when present but reconfigured on every call from the ints at +12,
// +16, +28 and +32.
if (*((int*)((sbyte*)self + 92)) is 0)
{
*((int*)((sbyte*)self + 92)) = (int)GDICaptureCreate();
}

GDICaptureSetupCapture(*((int*)((sbyte*)self + 92)), *((int*)((sbyte*)self + 12)), *((int*)((sbyte*)self + 16)), *((int*)((sbyte*)self + 28)), *((int*)((sbyte*)self + 32)));
}
else if (tempCaptureType == APVideoWindowsCaptureType.PW_MAGNIF)
{
mCSwapCaptureMethod3 = (uint)(*((int*)((sbyte*)self + 96)));
if (mCSwapCaptureMethod3 != 0)
{
{
DirectX9CaptureDestroy(mCSwapCaptureMethod3);
*((int*)((sbyte*)self + 96)) = 0;
}
}

mCSwapCaptureMethod2 = (void*)(*((int*)((sbyte*)self + 100)));
// A new magnifier is fully configured (application from +12, cursor hiding, then MagCaptureStart
// with the +28/+32 pair). An existing one only gets MagCaptureRefreshMagnification with the same
// pair.
if (mCSwapCaptureMethod2 == null)
{
mCSwapCaptureMethod2 = MagCaptureCreate();
*((int*)((sbyte*)self + 100)) = (int)mCSwapCaptureMethod2;
MagCaptureSetApplication(mCSwapCaptureMethod2, *((void**)((sbyte*)self + 12)));
int hideCursor;
// Cursor hiding is the inverse of the int at +64: 0 there hides the cursor, and any other value
// leaves it shown.
if (*((int*)((sbyte*)self + 64)) is 0)
{
hideCursor = 1;
}
else
{
hideCursor = 0;
}

MagCaptureSetHidesMouseCursor((void*)(*((int*)((sbyte*)self + 100))), (uint)hideCursor);
MagCaptureStart((void*)(*((int*)((sbyte*)self + 100))), *((int*)((sbyte*)self + 28)), *((int*)((sbyte*)self + 32)), 0F);
}
else
{
MagCaptureRefreshMagnification((uint)mCSwapCaptureMethod2, *((int*)((sbyte*)self + 28)), *((int*)((sbyte*)self + 32)), 0F);
}
}
else if (tempCaptureType == APVideoWindowsCaptureType.PW_DIRECTX9)
{
mCSwapCaptureMethod = (uint)(*((int*)((sbyte*)self + 100)));
if (mCSwapCaptureMethod != 0)
{
{
MagCaptureDestroy(mCSwapCaptureMethod);
*((int*)((sbyte*)self + 100)) = 0;
}
}

// A DirectX 9 capturer gets no further setup here once created.
if (*((int*)((sbyte*)self + 96)) is 0)
{
*((int*)((sbyte*)self + 96)) = (int)DirectX9CaptureCreate();
}
}
}

/// <summary>
/// Returns GDI before Vista. On Windows 8 and later, a nonzero byte at +80 forces GDI. Otherwise
/// the magnifier is chosen when bitness is native, the int at +60 is set and the +28/+32 pair is
/// within 1480 by 920, and DirectX 9 is chosen in every other case. For example, 1280 by 720 picks
/// the magnifier and 1920 by 1080 picks DirectX 9.
/// </summary>
internal static unsafe APVideoWindowsCaptureType GetPreferredCaptureType(_APVideoWindowsCapture* self)
{
APVideoWindowsCaptureType preferredCaptureType = APVideoWindowsCaptureType.PW_GDI;
if (IsWindowsVistaOrGreater() is not 0)
{
if (IsWindows8OrGreater() is not 0)
{
if (*((sbyte*)self + 80) is not 0)
{
preferredCaptureType = APVideoWindowsCaptureType.PW_GDI;
}
else
{
if (IsNativeBitness() is not 0 && *((int*)((sbyte*)self + 60)) is not 0 && *((int*)((sbyte*)self + 28)) <= 1480 && *((int*)((sbyte*)self + 32)) <= 920)
{
preferredCaptureType = APVideoWindowsCaptureType.PW_MAGNIF;
}
else
{
preferredCaptureType = APVideoWindowsCaptureType.PW_DIRECTX9;
}
}
}
else
{
// On Vista and 7, DirectX 9 needs a zero byte at +80 and a compatible system. The GDI fallback
// also saves eeo's result at +56.
if (*((sbyte*)self + 80) is 0 && DirectX9CaptureIsCompatible() is not 0)
{
preferredCaptureType = APVideoWindowsCaptureType.PW_DIRECTX9;
}
else
{
*((int*)((sbyte*)self + 56)) = eeo();
preferredCaptureType = APVideoWindowsCaptureType.PW_GDI;
}
}
}

return preferredCaptureType;
}

/// <summary>
/// Returns 1 only when app and OS bitness agree, so a 32-bit app on a 64-bit OS gets 0.
/// </summary>
internal static int IsNativeBitness()
{
int result = 0;
if (Is64BitOS() is not 0 && Is64BitApp() is not 0 || Is64BitOS() is 0 && Is64BitApp() is 0)
{
result = 1;
}

return result;
}

/// <summary>
/// The bq holds one pointer at offset 0. BufferRelease hands that pointer to the caller and zeroes
/// the slot, so a later BufferFree no longer reaches the released memory.
/// </summary>
internal static unsafe bq* BufferInit(bq* self, uint _size)
{
*((int*)self) = (int)NewArray(_size);
return self;
}

internal static unsafe void BufferFree(bq* self) => DeleteArray((sbyte*)(*((int*)self)));

internal static unsafe sbyte* BufferGet(bq* self) => (sbyte*)(*((int*)self));

internal static unsafe sbyte* BufferRelease(bq* self)
{
sbyte* tmp2;
tmp2 = (sbyte*)(*((int*)self));
*((int*)self) = 0;
return tmp2;
}

/// <summary>
/// These wrappers forward to the wide-character Win32 functions unchanged.
/// </summary>
internal static unsafe int GetObject(void* h, int c, void* pv) => GetObjectW(h, c, pv);

/// <summary>
/// Releases each GDI resource of a setup: the DC at 0 via ReleaseDC against the desktop window, the
/// DC at +4 via DeleteDC, the object at +8 via DeleteObject, and the blocks at +56 and +128 via
/// free. Every slot is zeroed, so a second call finds only zeros and does nothing.
/// </summary>
internal static unsafe void GDICaptureResetCaptureItems(_GDICapture* self)
{
uint mCSwapCaptureMethod;
uint mCSwapCaptureMethod3;
uint mCSwapCaptureMethod4;
uint mCSwapCaptureMethod5;

mCSwapCaptureMethod5 = (uint)(*((int*)self));
if (mCSwapCaptureMethod5 != 0)
{
{
ReleaseDC(GetDesktopWindow(), mCSwapCaptureMethod5);
*((int*)self) = 0;
}
}

mCSwapCaptureMethod4 = (uint)(*((int*)((sbyte*)self + 4)));
if (mCSwapCaptureMethod4 != 0)
{
{
DeleteDC(mCSwapCaptureMethod4);
*((int*)((sbyte*)self + 4)) = 0;
}
}

mCSwapCaptureMethod3 = (uint)(*((int*)((sbyte*)self + 8)));
if (mCSwapCaptureMethod3 != 0)
{
{
DeleteObject(mCSwapCaptureMethod3);
*((int*)((sbyte*)self + 8)) = 0;
}
}

mCSwapCaptureMethod = (uint)(*((int*)((sbyte*)self + 56)));
if (mCSwapCaptureMethod != 0)
{
{
free(mCSwapCaptureMethod);
*((int*)((sbyte*)self + 56)) = 0;
}
}

mCSwapCaptureMethod = (uint)(*((int*)((sbyte*)self + 128)));
if (mCSwapCaptureMethod != 0)
{
{
free(mCSwapCaptureMethod);
*((int*)((sbyte*)self + 128)) = 0;
}
}
}

/// <summary>
/// Null is ignored. Besides the reset items, it frees the block at +120, which the reset keeps
/// between setups, and then the struct.
/// </summary>
internal static unsafe void GDICaptureDestroy(_GDICapture* self)
{
if (self != null)
{
GDICaptureResetCaptureItems(self);
uint mCSwapCaptureMethod = (uint)(*((int*)((sbyte*)self + 120)));
if (mCSwapCaptureMethod != 0)
{
{
free(mCSwapCaptureMethod);
*((int*)((sbyte*)self + 120)) = 0;
}
}

free(self);
}
}

/// <summary>
/// True when the stored width at +84, height at +88 or window at +92 differs from the request. For
/// example, resizing from 800 to 1024 wide needs a new setup.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool GDICaptureNeedsResetup(_GDICapture* self, HWND__* appWindow, int displayIndex, int width, int height)
{
bool result = false;
if (*((int*)((sbyte*)self + 84)) != width || *((int*)((sbyte*)self + 88)) != height || *((int*)((sbyte*)self + 92)) != (int)appWindow)
{
result = true;
}

return result;
}

/// <summary>
/// Values that are 0 or negative as a signed int pass through unchanged. Other values keep their
/// low 16 bits and gain facility 7 and the failure bit, so 5 becomes 0x80070005, which is
/// -2147024891.
/// </summary>
internal static int HRESULT_FROM_WIN32(uint x)
{
uint result;
if ((int)x <= 0U)
{
result = x;
}
else
{
result = (((x & 65535U) | 7U << 16 | 2147483648U));
}

return (int)result;
}

internal static unsafe int GetMessage(tagMSG* lpMsg, HWND__* hWnd, uint wMsgFilterMin, uint wMsgFilterMax) => GetMessageW(lpMsg, hWnd, wMsgFilterMin, wMsgFilterMax);

internal static unsafe int DispatchMessage(tagMSG* lpMsg) => DispatchMessageW(lpMsg);

/// <summary>
/// Multiplies in 64 bits so that overflow is seen before truncation. For example, 65536 times 65536
/// is 4294967296, above uint.MaxValue, so -2147024362 is returned and *piResult is not written.
/// SizeTMult applies the same rule.
/// </summary>
internal static unsafe int UIntMult(uint* piResult, uint iLeft, uint iRight)
{
ulong ullTemp = (ulong)iLeft * (ulong)iRight;
if (ullTemp > 4294967295U)
{
return -2147024362;
}

*piResult = (uint)ullTemp;
return 0;
}

internal static unsafe int SizeTMult(uint* piResult, uint iLeft, uint iRight)
{
ulong ullTemp = (ulong)iLeft * (ulong)iRight;
if (ullTemp > 4294967295U)
{
return -2147024362;
}

*piResult = (uint)ullTemp;
return 0;
}

internal static unsafe void RaiseExceptionNoArgs(uint dwExceptionCode, uint dwExceptionFlags)
=> RaiseException(dwExceptionCode, dwExceptionFlags, 0, null);

/// <summary>
/// The code -2147024882 is routed to AfxThrowMemoryException, and every other code goes to
/// AfxThrowOleException.
/// </summary>
internal static void ThrowHResult(int hr)
{
if (hr is -2147024882)
{
AfxThrowMemoryException();
}

AfxThrowOleException(hr);
}

internal static unsafe void CriticalSectionConstruct(CComCriticalSection* self)
{
}

/// <summary>
/// Returns 0 when ffd succeeds. On a 0 result, the last error is converted by the
/// HRESULT_FROM_WIN32 rule so that callers get a failure HRESULT.
/// </summary>
internal static unsafe int CriticalSectionInit(CComCriticalSection* self)
{
uint success;
int tmp = 0;if (ffd((_RTL_CRITICAL_SECTION*)self, 0U, 0U) is 0)
{
success = GetLastError();
uint result;
if ((int)success <= 0)
{
result = success;
}
else
{
result = (((success & 65535U) | 7U << 16 | 2147483648U));
}

tmp = (int)result;
}

return tmp;
}

internal static unsafe int CriticalSectionTerm(CComCriticalSection* self)
{
DeleteCriticalSection((_RTL_CRITICAL_SECTION*)self);
return 0;
}

internal static unsafe HINSTANCE__* GetModuleInstance(CAtlBaseModule* self) => (HINSTANCE__*)(*((int*)((sbyte*)self + 4)));

/// <summary>
/// Every heap call uses the handle stored at +4, and HeapRelease skips a null pointer.
/// </summary>
internal static unsafe void* HeapAllocate(CWin32Heap* self, uint nBytes)
=> HeapAlloc((void*)(*((int*)((sbyte*)self + 4))), 0, nBytes);

internal static unsafe void HeapRelease(CWin32Heap* self, void* p)
{
if (p != null) {
HeapFree((void*)(*((int*)((sbyte*)self + 4))), 0, p);
}
}

internal static unsafe uint HeapGetSize(CWin32Heap* self, void* p) => HeapSize((void*)(*((int*)((sbyte*)self + 4))), 0, p);

[SpecialName]
internal static unsafe CComBSTR* BstrCopyConstruct(CComBSTR* self, CComBSTR* src)
{
char* tmp;
tmp = BstrCopy(src);
*((int*)self) = (int)tmp;
if (*((int*)src) is not 0 && (tmp == null))
{
ThrowHResult(-2147024882);
}

return self;
}

/// <summary>
/// A null source gives null. Otherwise SysAllocStringByteLen copies exactly SysStringByteLen bytes,
/// keeping even an odd byte length.
/// </summary>
internal static unsafe char* BstrCopy(CComBSTR* self)
{
uint temp = (uint)(*((int*)self));
if (temp is 0U)
{
return default;
}

if (temp != 0)
{
{
return SysAllocStringByteLen((sbyte*)(*((int*)self)), SysStringByteLen(temp));
}
}

return SysAllocStringByteLen(default, 0U);
}

[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool BstrIsEmpty(CComBSTR* self) => *((int*)self) is 0;

[SpecialName]
internal static unsafe CComVariant* VariantCopyConstruct(CComVariant* self, CComVariant* varSrc)
{
int hRes;
*((short*)self) = (short)VarEnum.VT_EMPTY;
hRes = VariantCopy((tagVARIANT*)self, (tagVARIANT*)varSrc);
if (hRes < 0)
{
*((short*)self) = (short)VarEnum.VT_ERROR;
*((int*)((sbyte*)self + 8)) = hRes;
ThrowHResult(hRes);
}

return self;
}

internal static unsafe int VariantCopyFrom(CComVariant* self, tagVARIANT* pSrc) => VariantCopy((tagVARIANT*)self, pSrc);

/// <summary>
/// Unlike the copy constructor, vt is not reset here, so self must already hold a valid variant.
/// </summary>
internal static unsafe void VariantAssign(CComVariant* self, tagVARIANT* pSrc)
{
int hRes = VariantCopy((tagVARIANT*)self, pSrc);
if (hRes < 0)
{
*((short*)self) = (short)VarEnum.VT_ERROR;
*((int*)((sbyte*)self + 8)) = hRes;
ThrowHResult(hRes);
}
}

/// <summary>
/// Sets the manager pointer and the ints at +4 and +8 to zero, the int at +12 to 2, and two 16-bit
/// zeros at +16 and +18.
/// </summary>
internal static unsafe CNilStringData* NilStringDataInit(CNilStringData* self)
{
*((int*)self) = 0;
*((int*)((sbyte*)self + 12)) = 2;
*((int*)((sbyte*)self + 4)) = 0;
*((int*)((sbyte*)self + 8)) = 0;
*((short*)((sbyte*)self + 16)) = 0;
*((short*)((sbyte*)self + 18)) = 0;
return self;
}

internal static unsafe void NilStringDataSetManager(CNilStringData* self, IAtlStringMgr* pMgr) => *((int*)self) = (int)pMgr;

[SpecialName]
internal static unsafe CFileTimeSpan* FileTimeSpanAssign(CFileTimeSpan* self, CFileTimeSpan* span)
{
*((long*)self) = *((long*)span);
return self;
}

internal static int _AfxInitManaged() => 0;

[SpecialName]
internal static unsafe CArchive* ArchiveAssign(CArchive* self, CArchive* arSrc)
{
ffh((fh*)((sbyte*)self + 20));
return self;
}

[SpecialName]
internal static unsafe CDumpContext* DumpContextAssign(CDumpContext* self, CDumpContext* dcSrc) => self;

[SpecialName]
internal static unsafe CHandle* HandleMoveConstruct(CHandle* self, CHandle* h)
{
void* tmp2;
tmp2 = (void*)(*((int*)h));
*((int*)h) = 0;
*((int*)self) = (int)tmp2;
return self;
}

internal static unsafe void HandleAttach(CHandle* self, void* h) => *((int*)self) = (int)h;

internal static unsafe void* HandleDetach(CHandle* self)
{
void* tmp;
tmp = (void*)(*((int*)self));
*((int*)self) = 0;
return tmp;
}

internal static unsafe CAtlReleaseManagedClassFactories* ReleaseManagedClassFactoriesInit(CAtlReleaseManagedClassFactories* self) => self;

/// <summary>
/// Registers ehu to run at process exit through _atexit_m.
/// </summary>
internal static unsafe void RegisterExitHandler()
{
unchecked
{
_atexit_m(&ehu);
}
}

[SpecialName]
internal static unsafe CRegKey* RegKeyMoveConstruct(CRegKey* self, CRegKey* key)
{
HKEY__* tmp2;
CAtlTransactionManager* tmp3;
uint tmp4;
tmp4 = (uint)(*((int*)((sbyte*)key + 4)));
tmp3 = (CAtlTransactionManager*)(*((int*)((sbyte*)key + 8)));
tmp2 = (HKEY__*)(*((int*)key));
*((int*)key) = 0;
*((int*)((sbyte*)key + 4)) = 0;
*((int*)((sbyte*)key + 8)) = 0;
*((int*)self) = (int)tmp2;
*((int*)((sbyte*)self + 4)) = (int)tmp4;
*((int*)((sbyte*)self + 8)) = (int)tmp3;
return self;
}

internal static unsafe HKEY__* RegKeyDetach(CRegKey* self)
{
HKEY__* tmp;
tmp = (HKEY__*)(*((int*)self));
*((int*)self) = 0;
*((int*)((sbyte*)self + 4)) = 0;
*((int*)((sbyte*)self + 8)) = 0;
return tmp;
}

/// <summary>
/// Stores the key and resets the +4 and +8 parts to zero.
/// </summary>
internal static unsafe void RegKeyAttach(CRegKey* self, HKEY__* hKey)
{
*((int*)self) = (int)(hKey);
*((int*)((sbyte*)self + 4)) = 0;
*((int*)((sbyte*)self + 8)) = 0;
}

/// <summary>
/// A null module, or one whose first int is not 44, gets -2147024809. Otherwise the int at +28 is
/// zeroed and the result of initializing the critical section at +4 is returned.
/// </summary>
internal static unsafe int WinModuleInit(_ATL_WIN_MODULE70* pWinModule)
{
if (pWinModule == null)
{
return -2147024809;
}

if (*((int*)pWinModule) is not 44)
{
return -2147024809;
}

*((int*)((sbyte*)pWinModule + 28)) = 0;
return CriticalSectionInit((CComCriticalSection*)((sbyte*)pWinModule + 4));
}

internal static unsafe IAtlStringMgr* GetStringManager(CAtlStringMgr* self) => (IAtlStringMgr*)self;

[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool StartupCheck()
{
eic();
return true;
}

/// <summary>
/// Both startup routines call eic. Only StartupInit sets startupInitialized.
/// </summary>
internal static unsafe void StartupInit()
{
eic();
startupInitialized = true;
}

internal static unsafe void MagCaptureSetHidesMouseCursor(void* mg, uint hide) => *((int*)((sbyte*)mg + 24)) = (int)hide;

/// <summary>
/// Only exactly 1 turns hiding on; any other value, such as 2, stores 0.
/// </summary>
internal static unsafe void MagCaptureSetHidesHostApplication(void* mg, uint hide)
{
int hostHideInt;

if (hide is 1)
{
hostHideInt = 1;
}
else
{
hostHideInt = 0;
}

*((int*)((sbyte*)mg + 28)) = hostHideInt;
}

/// <summary>
/// The application is also written to the static selectedApp, which therefore holds the most recent
/// call across all magnifiers.
/// </summary>
internal static unsafe void MagCaptureSetApplication(void* mg, void* application)
{
*((int*)((sbyte*)mg + 40)) = (int)application;
selectedApp = application;
}

/// <summary>
/// The element pointer at 0 and the ints at +4 and +8 all start at zero; WordArrayGetAt uses +4 as
/// its bound.
/// </summary>
internal static unsafe gv* WordArrayInit(gv* self)
{
*((int*)self) = 0;
*((int*)((sbyte*)self + 4)) = 0;
*((int*)((sbyte*)self + 8)) = 0;
return self;
}

internal static unsafe int WordArrayGetCount(gv* self) => *((int*)((sbyte*)self + 4));

/// <summary>
/// Frees the elements and zeroes all three ints, so any later WordArrayGetAt raises.
/// </summary>
internal static unsafe void WordArrayRemoveAll(gv* self)
{
uint tmp;

tmp = (uint)(*((int*)self));
if (tmp != 0)
{
{
free(tmp);
*((int*)self) = 0;
}
}

*((int*)((sbyte*)self + 4)) = 0;
*((int*)((sbyte*)self + 8)) = 0;
}

/// <summary>
/// The unsigned comparison also rejects negative indexes, since -1 becomes 4294967295. An index in
/// range yields base plus nIndex times 2; one out of range raises with flags 1.
/// </summary>
internal static unsafe ushort* WordArrayGetAt(gv* self, int nIndex)
{
if ((((uint)nIndex) < ((uint)(*((int*)((sbyte*)self + 4))))))
{
return (ushort*)((nIndex * 2 + *((int*)self)));
}

RaiseException(3221225612U, 1U, 0U, null);
return default;
}

/// <summary>
/// Checks before adding: with tLeft 4294967290 and tRight 10, uint.MaxValue minus tLeft is 5, which
/// is below 10, so the overflow code is returned and nothing is written. SizeTAdd is identical.
/// </summary>
internal static unsafe int UIntAdd(uint* ptResult, uint tLeft, uint tRight)
{
if ((uint.MaxValue - tLeft < tRight))
{
return -2147024362;
}

*((int*)ptResult) = (int)(tLeft + tRight);
return 0;
}

/// <summary>
/// Each overload returns self unchanged and ignores the category name.
/// </summary>
internal static unsafe ig* InitTraceCategory(ig* self, char* pszCategoryName) => self;

internal static unsafe ii* InitTraceCategory(ii* self, char* pszCategoryName) => self;

internal static unsafe ik* InitTraceCategory(ik* self, char* pszCategoryName) => self;

internal static unsafe im* InitTraceCategory(im* self, char* pszCategoryName) => self;

internal static unsafe iq* InitTraceCategory(iq* self, char* pszCategoryName) => self;

internal static unsafe it* InitTraceCategory(it* self, char* pszCategoryName) => self;

internal static unsafe iw* InitTraceCategory(iw* self, char* pszCategoryName) => self;

internal static unsafe iy* InitTraceCategory(iy* self, char* pszCategoryName) => self;

internal static unsafe ja* InitTraceCategory(ja* self, char* pszCategoryName) => self;

internal static unsafe jc* InitTraceCategory(jc* self, char* pszCategoryName) => self;

internal static unsafe je* InitTraceCategory(je* self, char* pszCategoryName) => self;

internal static unsafe jg* InitTraceCategory(jg* self, char* pszCategoryName) => self;

internal static unsafe ji* InitTraceCategory(ji* self, char* pszCategoryName) => self;

internal static unsafe jk* InitTraceCategory(jk* self, char* pszCategoryName) => self;

internal static unsafe jm* InitTraceCategory(jm* self, char* pszCategoryName) => self;

internal static unsafe jo* InitTraceCategory(jo* self, char* pszCategoryName) => self;

internal static unsafe jq* InitTraceCategory(jq* self, char* pszCategoryName) => self;

internal static unsafe js* InitTraceCategory(js* self, char* pszCategoryName) => self;

internal static unsafe ju* InitTraceCategory(ju* self, char* pszCategoryName) => self;

internal static unsafe jw* InitTraceCategory(jw* self, char* pszCategoryName) => self;

internal static unsafe jy* InitTraceCategory(jy* self, char* pszCategoryName) => self;

internal static unsafe ka* InitTraceCategory(ka* self, char* pszCategoryName) => self;

internal static unsafe kc* InitTraceCategory(kc* self, char* pszCategoryName) => self;

internal static unsafe int SizeTAdd(uint* ptResult, uint tLeft, uint tRight)
{
if ((uint.MaxValue - tLeft < tRight))
{
return -2147024362;
}

*((int*)ptResult) = (int)(tLeft + tRight);
return 0;
}

/// <summary>
/// Only a tRight that pushes away from zero can overflow, so each sign is tested against its own
/// limit. For example, 2147483600 plus 100 exceeds int.MaxValue minus 100, which is 2147483547, and
/// fails.
/// </summary>
internal static unsafe int IntAdd(int* ptResult, int tLeft, int tRight)
{
if ((tRight > 0 && tLeft > int.MaxValue - tRight) || (tRight < 0 && tLeft < int.MinValue - tRight))
{
return -2147024362;
}

*(ptResult) = (tLeft + tRight);
return 0;
}

internal static unsafe void WordArrayDestroy(gv* self) => WordArrayRemoveAll(self);

/// <summary>
/// nAlign must be a power of two for the mask to work. For example, n 10 with nAlign 8 gives (8 +
/// 10 - 1) &amp; ~7 = 16, and 16 stays 16.
/// </summary>
internal static int AlignUp(int n, uint nAlign) => (int)(nAlign + n - 1 & ~(nAlign - 1));

internal static unsafe int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam) => SendMessageW(hWnd, Msg, wParam, lParam);

/// <summary>
/// Accepts destination sizes from 1 to cchMax; 0 or a larger size yields -2147024809.
/// </summary>
internal static unsafe int StringValidateDest(char* pszDest, uint cchDest, uint cchMax)
{
int hr = 0;
if (cchDest is 0 || cchDest > cchMax)
{
hr = -2147024809;
}

return hr;
}

/// <summary>
/// Writes at most cchDest - 1 characters and always leaves a terminator, so cchDest must be at
/// least 1. With cchDest 10, 7 characters give 0 and length 7. Exactly 9 characters get a
/// terminator written at index 9. Longer output is cut to 9 characters, terminated, and returns
/// -2147024774. The length is reported only through a non-null pointer.
/// </summary>
internal static unsafe int StringVPrintfWorker(char* pszDest, uint cchDest, uint* pcchNewDestLength, char* pszFormat, sbyte* argList)
{
uint iBufferSize;
int iResult;
uint cchNewDestLength;
int hr = 0;
iBufferSize = cchDest - 1U;
iResult = _vsnwprintf(pszDest, iBufferSize, pszFormat, argList);
if (iResult >= 0 && ((uint)iResult <= iBufferSize))
{
if (iResult == iBufferSize)
{
*((short*)((char*)pszDest + iBufferSize)) = 0;
cchNewDestLength = iBufferSize;
}
else
{
cchNewDestLength = (uint)iResult;
}
}
else
{
*((short*)((char*)pszDest + iBufferSize)) = 0;
cchNewDestLength = iBufferSize;
hr = -2147024774;
}

if (pcchNewDestLength != null)
{
*((int*)pcchNewDestLength) = (int)cchNewDestLength;
}

return hr;
}

/// <summary>
/// Tries WM_GETICON with ICON_SMALL2, ICON_SMALL and ICON_BIG, then the class icons GCL_HICON and
/// GCL_HICONSM, and returns the first non-null handle or null. GetLargeAppIcon runs the same chain
/// starting from ICON_BIG.
/// </summary>
internal static unsafe void* GetAppIcon(HWND__* hwnd)
{
void* icon;
icon = (void*)SendMessageW(hwnd, WM_GETICON, ICON_SMALL2, 0);
if (icon == null)
{
icon = (void*)SendMessageW(hwnd, WM_GETICON, ICON_SMALL, 0);
if (icon == null)
{
icon = (void*)SendMessageW(hwnd, WM_GETICON, ICON_BIG, 0);
if (icon == null)
{
icon = (void*)GetClassLongW(hwnd, GCL_HICON);
if (icon == null)
{
icon = (void*)GetClassLongW(hwnd, GCL_HICONSM);
}
}
}
}

return icon;
}

internal static unsafe void* GetLargeAppIcon(HWND__* hwnd)
{
void* icon;
icon = (void*)SendMessageW(hwnd, WM_GETICON, ICON_BIG, 0);
if (icon == null)
{
icon = (void*)SendMessageW(hwnd, WM_GETICON, ICON_SMALL, 0);
if (icon == null)
{
icon = (void*)SendMessageW(hwnd, WM_GETICON, ICON_SMALL2, 0);
if (icon == null)
{
icon = (void*)GetClassLongW(hwnd, GCL_HICON);
if (icon == null)
{
icon = (void*)GetClassLongW(hwnd, GCL_HICONSM);
}
}
}
}

return icon;
}

internal static unsafe sbyte* strstr(sbyte* _Str, sbyte* _SubStr) => fho(_Str, _SubStr);

/// <summary>
/// The placement form returns _Where without allocating, and the matching delete does nothing.
/// </summary>
internal static unsafe void* @new(uint size, void* _Where) => _Where;

internal static unsafe void delete(void* A_0, void* A_1)
{
}

/// <summary>
/// Compares bytes as unsigned, so 0x80 sorts above 0x7F. Returns -1 or 1 at the first difference,
/// and 0 for equal or zero-length input.
/// </summary>
internal static unsafe int CompareBytes(sbyte* _First1, sbyte* _First2, uint _Count)
{
for (uint index = 0; index < _Count; ++index)
{
byte _U1 = *((byte*)_First1 + index);
byte _U2 = *((byte*)_First2 + index);
if (_U1 != _U2)
{
return _U1 < _U2 ? -1 : 1;
}
}

return 0;
}

/// <summary>
/// Counts bytes before the first zero; an empty string returns 0 without entering the loop.
/// </summary>
internal static unsafe uint StringLength(sbyte* _First)
{
sbyte* _Count_0;
uint _Ans;
if (*_First is 0)
{
_Ans = 0;
}
else
{
_Count_0 = _First;
do
{
++_Count_0;
}while (*_Count_0 is not 0);
_Ans = (uint)((int)(_Count_0 - _First));
}

return _Ans;
}

/// <summary>
/// A zero count returns _First1 without calling memmove.
/// </summary>
internal static unsafe sbyte* MoveBytes(sbyte* _First1, sbyte* _First2, uint _Count)
{
sbyte* _Ans;
if (_Count is 0)
{
_Ans = _First1;
}
else
{
_Ans = (sbyte*)(memmove(_First1, _First2, _Count));
}

return _Ans;
}

internal static unsafe void AssignByte(sbyte* _Left, sbyte* _Right) => *_Left = *_Right;

internal static unsafe void RuntimeErrorDestroy(runtime_error* self) => DestroyException((exception*)self);

[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool CategoryEquals(error_category* self, error_category* _Right) => (self == _Right);

internal static unsafe int ErrorCodeValue(error_code* self) => *((int*)self);

internal static unsafe error_category* ErrorCodeCategory(error_code* self) => (error_category*)(*((int*)((sbyte*)self + 4)));

internal static unsafe error_condition* ErrorConditionInit(error_condition* self, int _Val, error_category* _Cat)
{
*((int*)self) = _Val;
*((int*)((sbyte*)self + 4)) = (int)_Cat;
return self;
}

internal static unsafe int ErrorConditionValue(error_condition* self) => *((int*)self);

internal static unsafe error_category* ErrorConditionCategory(error_condition* self) => (error_category*)(*((int*)((sbyte*)self + 4)));

[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool ErrorConditionEquals(error_condition* self, error_condition* _Right)
{
int tmp;
if ((*((int*)((sbyte*)self + 4)) == *((int*)((sbyte*)_Right + 4))) && (*((int*)self) == *((int*)_Right)))
{
tmp = 1;
}
else
{
tmp = 0;
}

return tmp != 0;
}

internal static unsafe error_condition* DefaultErrorCondition(error_category* self, error_condition* f, int _Errval)
{
*((int*)f) = _Errval;
*((int*)((sbyte*)f + 4)) = (int)self;
return f;
}

/// <summary>
/// True only when the code belongs to this very category and carries _Errval.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool CategoryEquivalent(error_category* self, error_code* _Code, int _Errval)
{
int tmp;
if (((int)self == *((int*)((sbyte*)_Code + 4))) && (*((int*)_Code) == _Errval))
{
tmp = 1;
}
else
{
tmp = 0;
}

return tmp != 0;
}

internal static unsafe void SystemErrorBaseDestroy(_System_error* self) => DestroyException((exception*)self);

internal static unsafe void SystemErrorDestroy(system_error* self) => DestroyException((exception*)self);

internal static unsafe void IosFailureDestroy(ios_base.failure* self) => DestroyException((exception*)self);

internal static unsafe st* GetEmptyString() => EmptyString;

internal static unsafe _Ignore* IgnoreInit(_Ignore* self) => self;

[SpecialName]
internal static unsafe tf* PlaceholderAssign(tf* self, tf* other) => self;

/// <summary>
/// CastMessage presence bits live in the int at +28: 1 for the protocol version at +44, 2 for the
/// source id at +36, 4 for the destination id at +40 and 8 for the namespace at +52. Each setter
/// marks its bit before writing.
/// </summary>
internal static unsafe void CastMessageSetHasProtocolVersion(CastMessage* self) => *((int*)((sbyte*)self + 28)) = *((int*)((sbyte*)self + 28)) | 1;

internal static unsafe void CastMessageSetProtocolVersion(CastMessage* self, CastMessage_ProtocolVersion value)
{
*((int*)((sbyte*)self + 28)) = *((int*)((sbyte*)self + 28)) | 1;
*((int*)((sbyte*)self + 44)) = (int)value;
}

internal static unsafe void CastMessageSetHasSourceId(CastMessage* self) => *((int*)((sbyte*)self + 28)) = *((int*)((sbyte*)self + 28)) | 2;

internal static unsafe st* CastMessageSourceId(CastMessage* self) => (st*)(*((int*)((sbyte*)self + 36)));

internal static unsafe void CastMessageSetSourceId(CastMessage* self, st* value)
{
*((int*)((sbyte*)self + 28)) = *((int*)((sbyte*)self + 28)) | 2;
// While the field still points at the shared EmptyString, a fresh 24-byte st is allocated and
// prepared with enq, so eng is never given the shared instance. If enq throws, runDestructors
// stays false and the finally block deletes the allocation.
if (*((int*)((sbyte*)self + 36)) == (int)EmptyString)
{
st* new_allocator = (st*)@new(24U);
bool runDestructors = false;
st* tmp3;
try
{
if (new_allocator != null)
{
*((int*)((sbyte*)new_allocator + 16)) = 0;
*((int*)((sbyte*)new_allocator + 20)) = 0;
enq(new_allocator, false, 0);
tmp3 = new_allocator;
}
else
{
tmp3 = null;
}

runDestructors = true;
}
finally
{
if (!runDestructors)
{
delete(new_allocator);
}
}

*((int*)((sbyte*)self + 36)) = (int)tmp3;
}

eng((st*)(*((int*)((sbyte*)self + 36))), value, 0, 4294967295U);
}

/// <summary>
/// Deletes the memory only when bit 0 of flags is set, which allows destruction in place.
/// </summary>
internal static unsafe void* StringDestroy(st* self, uint flags)
{
enq(self, true, 0);
if ((flags & 1) is not 0)
{
delete(self);
}

return self;
}

internal static unsafe void CastMessageSetHasDestinationId(CastMessage* self) => *((int*)((sbyte*)self + 28)) = *((int*)((sbyte*)self + 28)) | 4;

internal static unsafe st* CastMessageDestinationId(CastMessage* self) => (st*)(*((int*)((sbyte*)self + 40)));

/// <summary>
/// Same scheme as CastMessageSetSourceId, for the destination id at +40 and bit 4.
/// </summary>
internal static unsafe void CastMessageSetDestinationId(CastMessage* self, st* value)
{
*((int*)((sbyte*)self + 28)) = *((int*)((sbyte*)self + 28)) | 4;
if (*((int*)((sbyte*)self + 40)) == (int)EmptyString)
{
st* new_allocator = (st*)(@new(24U));
bool runDestructors = false;
st* tmp3;
try
{
if (new_allocator != null)
{
*((int*)((sbyte*)new_allocator + 16)) = 0;
*((int*)((sbyte*)new_allocator + 20)) = 0;
enq(new_allocator, false, 0);
tmp3 = new_allocator;
}
else
{
tmp3 = null;
}

runDestructors = true;
}
finally
{
if (!runDestructors)
{
delete(new_allocator);
}
}

*((int*)((sbyte*)self + 40)) = (int)tmp3;
}

eng((st*)(*((int*)((sbyte*)self + 40))), value, 0, 4294967295U);
}

internal static unsafe void CastMessageSetHasNamespace(CastMessage* self) => (*((int*)((sbyte*)self+ 28))) |= 8;

internal static unsafe st* CastMessageNamespace(CastMessage* self) => (st*)(*((int*)((sbyte*)self + 52)));

/// <summary>
/// Win32 values for WM_GETICON, its icon selectors and the GetClassLongW indexes used by the icon
/// lookups.
/// </summary>
private const uint WM_GETICON = 127U;
private const uint ICON_SMALL = 0U;
private const uint ICON_BIG = 1U;
private const uint ICON_SMALL2 = 2U;
private const int GCL_HICON = -14;
private const int GCL_HICONSM = -34;
}

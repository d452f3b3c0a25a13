using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using ATL;
using std;
using msclr.interop.details;
using extensions.core_api.cast_channel;

internal unsafe partial class Module1
{
    internal static double hypot(double __unnamed000, double __unnamed001) => _hypot(__unnamed000, __unnamed001);

    [SpecialName]
internal static unsafe exception_ptr* ExceptionPtrAssign(exception_ptr* c, exception_ptr* _Rhs)
{
__ExceptionPtrCopy(c, _Rhs);
return c;
}

internal static unsafe void IteratorAdopt(_Iterator_base12* c, _Container_base12* _Parent)
{
if (_Parent != null)
{
*((int*)c) = *((int*)_Parent);
}
}

[SpecialName]
internal static unsafe bj* EmptyAssign(bj* c, bj* A_0) => c;

[SpecialName]
internal static unsafe D3DXFLOAT16* Float16Assign(D3DXFLOAT16* c, D3DXFLOAT16* A_0)
{
*((ushort*)c) = (ushort)*((ushort*)A_0);
return c;
}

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

internal static unsafe byte APVideoWindowsCaptureIsWindowLost(_APCaptureMethod* method) => (byte)eej(*((int*)((sbyte*)method + 76)));

internal static unsafe _SQPixelBuffer* APVideoWindowsCaptureCaptureImage(_APCaptureMethod* method) => eeh(*((int*)((sbyte*)method + 76)));

internal static unsafe _SQArray* APVideoWindowsCaptureGetDisplays(_APCaptureMethod* method) => null;

internal static unsafe _SQArray* APVideoWindowsCaptureGetWindows(_APCaptureMethod* method) => null;

internal static unsafe uint APVideoWindowsCaptureSetSize(_APCaptureMethod* self, ap_size size) => 0u;

internal static unsafe ap_size APVideoWindowsCaptureGetSize(_APCaptureMethod* method)
{
_APVideoWindowsCapture* c = (_APVideoWindowsCapture*)*((int*)((sbyte*)method + 76));
*((int*)((sbyte*)c + 8)) = (int)GetPreferredCaptureType(c);
return eei(c);
}

internal static unsafe byte APVideoWindowsCaptureIsPaused(_APCaptureMethod* self) => 0;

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
if (mCSwapCaptureMethod2 == null)
{
mCSwapCaptureMethod2 = MagCaptureCreate();
*((int*)((sbyte*)self + 100)) = (int)mCSwapCaptureMethod2;
MagCaptureSetApplication(mCSwapCaptureMethod2, *((void**)((sbyte*)self + 12)));
int hideCursor;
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

if (*((int*)((sbyte*)self + 96)) is 0)
{
*((int*)((sbyte*)self + 96)) = (int)DirectX9CaptureCreate();
}
}
}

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

internal static int IsNativeBitness()
{
int result = 0;
if (Is64BitOS() is not 0 && Is64BitApp() is not 0 || Is64BitOS() is 0 && Is64BitApp() is 0)
{
result = 1;
}

return result;
}

internal static unsafe bq* BufferInit(bq* c, uint _size)
{
*((int*)c) = (int)NewArray(_size);
return c;
}

internal static unsafe void BufferFree(bq* c) => DeleteArray((sbyte*)(*((int*)c)));

internal static unsafe sbyte* BufferGet(bq* c) => (sbyte*)(*((int*)c));

internal static unsafe sbyte* BufferRelease(bq* c)
{
sbyte* tmp2;
tmp2 = (sbyte*)(*((int*)c));
*((int*)c) = 0;
return tmp2;
}

internal static unsafe int GetObject(void* h, int c, void* pv) => GetObjectW(h, c, pv);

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

internal static void ThrowHResult(int hr)
{
if (hr is -2147024882)
{
AfxThrowMemoryException();
}

AfxThrowOleException(hr);
}

internal static unsafe void CriticalSectionConstruct(CComCriticalSection* c)
{
}

internal static unsafe int CriticalSectionInit(CComCriticalSection* c)
{
uint success;
int tmp = 0;if (ffd((_RTL_CRITICAL_SECTION*)c, 0U, 0U) is 0)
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

internal static unsafe int CriticalSectionTerm(CComCriticalSection* c)
{
DeleteCriticalSection((_RTL_CRITICAL_SECTION*)c);
return 0;
}

internal static unsafe HINSTANCE__* GetModuleInstance(CAtlBaseModule* c) => (HINSTANCE__*)(*((int*)((sbyte*)c + 4)));

internal static unsafe void* HeapAllocate(CWin32Heap* c, uint nBytes)
=> HeapAlloc((void*)(*((int*)((sbyte*)c + 4))), 0, nBytes);

internal static unsafe void HeapRelease(CWin32Heap* c, void* p)
{
if (p != null) {
HeapFree((void*)(*((int*)((sbyte*)c + 4))), 0, p);
}
}

internal static unsafe uint HeapGetSize(CWin32Heap* c, void* p) => HeapSize((void*)(*((int*)((sbyte*)c + 4))), 0, p);

[SpecialName]
internal static unsafe CComBSTR* BstrCopyConstruct(CComBSTR* c, CComBSTR* src)
{
char* tmp;
tmp = BstrCopy(src);
*((int*)c) = (int)tmp;
if (*((int*)src) is not 0 && (tmp == null))
{
ThrowHResult(-2147024882);
}

return c;
}

internal static unsafe char* BstrCopy(CComBSTR* c)
{
uint temp = (uint)(*((int*)c));
if (temp is 0U)
{
return default;
}

if (temp != 0)
{
{
return SysAllocStringByteLen((sbyte*)(*((int*)c)), SysStringByteLen(temp));
}
}

return SysAllocStringByteLen(default, 0U);
}

[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool BstrIsEmpty(CComBSTR* c) => *((int*)c) is 0;

[SpecialName]
internal static unsafe CComVariant* VariantCopyConstruct(CComVariant* c, CComVariant* varSrc)
{
int hRes;
*((short*)c) = (short)VarEnum.VT_EMPTY;
hRes = VariantCopy((tagVARIANT*)c, (tagVARIANT*)varSrc);
if (hRes < 0)
{
*((short*)c) = (short)VarEnum.VT_ERROR;
*((int*)((sbyte*)c + 8)) = hRes;
ThrowHResult(hRes);
}

return c;
}

internal static unsafe int VariantCopyFrom(CComVariant* c, tagVARIANT* pSrc) => VariantCopy((tagVARIANT*)c, pSrc);

internal static unsafe void VariantAssign(CComVariant* c, tagVARIANT* pSrc)
{
int hRes = VariantCopy((tagVARIANT*)c, pSrc);
if (hRes < 0)
{
*((short*)c) = (short)VarEnum.VT_ERROR;
*((int*)((sbyte*)c + 8)) = hRes;
ThrowHResult(hRes);
}
}

internal static unsafe CNilStringData* NilStringDataInit(CNilStringData* c)
{
*((int*)c) = 0;
*((int*)((sbyte*)c + 12)) = 2;
*((int*)((sbyte*)c + 4)) = 0;
*((int*)((sbyte*)c + 8)) = 0;
*((short*)((sbyte*)c + 16)) = 0;
*((short*)((sbyte*)c + 18)) = 0;
return c;
}

internal static unsafe void NilStringDataSetManager(CNilStringData* c, IAtlStringMgr* pMgr) => *((int*)c) = (int)pMgr;

[SpecialName]
internal static unsafe CFileTimeSpan* FileTimeSpanAssign(CFileTimeSpan* c, CFileTimeSpan* span)
{
*((long*)c) = *((long*)span);
return c;
}

internal static int _AfxInitManaged() => 0;

[SpecialName]
internal static unsafe CArchive* ArchiveAssign(CArchive* c, CArchive* arSrc)
{
ffh((fh*)((sbyte*)c + 20));
return c;
}

[SpecialName]
internal static unsafe CDumpContext* DumpContextAssign(CDumpContext* c, CDumpContext* dcSrc) => c;

[SpecialName]
internal static unsafe CHandle* HandleMoveConstruct(CHandle* c, CHandle* h)
{
void* tmp2;
tmp2 = (void*)(*((int*)h));
*((int*)h) = 0;
*((int*)c) = (int)tmp2;
return c;
}

internal static unsafe void HandleAttach(CHandle* c, void* h) => *((int*)c) = (int)h;

internal static unsafe void* HandleDetach(CHandle* c)
{
void* tmp;
tmp = (void*)(*((int*)c));
*((int*)c) = 0;
return tmp;
}

internal static unsafe CAtlReleaseManagedClassFactories* ReleaseManagedClassFactoriesInit(CAtlReleaseManagedClassFactories* c) => c;

internal static unsafe void RegisterExitHandler()
{
unchecked
{
_atexit_m(&ehu);
}
}

[SpecialName]
internal static unsafe CRegKey* RegKeyMoveConstruct(CRegKey* c, CRegKey* key)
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
*((int*)c) = (int)tmp2;
*((int*)((sbyte*)c + 4)) = (int)tmp4;
*((int*)((sbyte*)c + 8)) = (int)tmp3;
return c;
}

internal static unsafe HKEY__* RegKeyDetach(CRegKey* c)
{
HKEY__* tmp;
tmp = (HKEY__*)(*((int*)c));
*((int*)c) = 0;
*((int*)((sbyte*)c + 4)) = 0;
*((int*)((sbyte*)c + 8)) = 0;
return tmp;
}

internal static unsafe void RegKeyAttach(CRegKey* c, HKEY__* hKey)
{
*((int*)c) = (int)(hKey);
*((int*)((sbyte*)c + 4)) = 0;
*((int*)((sbyte*)c + 8)) = 0;
}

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

internal static unsafe IAtlStringMgr* GetStringManager(CAtlStringMgr* c) => (IAtlStringMgr*)c;

[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool StartupCheck()
{
eic();
return true;
}

internal static unsafe void StartupInit()
{
eic();
ana = true;
}

internal static unsafe void MagCaptureSetHidesMouseCursor(void* mg, uint hide) => *((int*)((sbyte*)mg + 24)) = (int)hide;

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

internal static unsafe void MagCaptureSetApplication(void* mg, void* application)
{
*((int*)((sbyte*)mg + 40)) = (int)application;
selectedApp = application;
}

internal static unsafe gv* WordArrayInit(gv* c)
{
*((int*)c) = 0;
*((int*)((sbyte*)c + 4)) = 0;
*((int*)((sbyte*)c + 8)) = 0;
return c;
}

internal static unsafe int WordArrayGetCount(gv* c) => *((int*)((sbyte*)c + 4));

internal static unsafe void WordArrayRemoveAll(gv* c)
{
uint tmp;

tmp = (uint)(*((int*)c));
if (tmp != 0)
{
{
free(tmp);
*((int*)c) = 0;
}
}

*((int*)((sbyte*)c + 4)) = 0;
*((int*)((sbyte*)c + 8)) = 0;
}

internal static unsafe ushort* WordArrayGetAt(gv* c, int nIndex)
{
if ((((uint)nIndex) < ((uint)(*((int*)((sbyte*)c + 4))))))
{
return (ushort*)((nIndex * 2 + *((int*)c)));
}

RaiseException(3221225612U, 1U, 0U, null);
return default;
}

internal static unsafe int UIntAdd(uint* ptResult, uint tLeft, uint tRight)
{
if ((uint.MaxValue - tLeft < tRight))
{
return -2147024362;
}

*((int*)ptResult) = (int)(tLeft + tRight);
return 0;
}

internal static unsafe ig* InitTraceCategory(ig* c, char* pszCategoryName) => c;

internal static unsafe ii* InitTraceCategory(ii* c, char* pszCategoryName) => c;

internal static unsafe ik* InitTraceCategory(ik* c, char* pszCategoryName) => c;

internal static unsafe im* InitTraceCategory(im* c, char* pszCategoryName) => c;

internal static unsafe iq* InitTraceCategory(iq* c, char* pszCategoryName) => c;

internal static unsafe it* InitTraceCategory(it* c, char* pszCategoryName) => c;

internal static unsafe iw* InitTraceCategory(iw* c, char* pszCategoryName) => c;

internal static unsafe iy* InitTraceCategory(iy* c, char* pszCategoryName) => c;

internal static unsafe ja* InitTraceCategory(ja* c, char* pszCategoryName) => c;

internal static unsafe jc* InitTraceCategory(jc* c, char* pszCategoryName) => c;

internal static unsafe je* InitTraceCategory(je* c, char* pszCategoryName) => c;

internal static unsafe jg* InitTraceCategory(jg* c, char* pszCategoryName) => c;

internal static unsafe ji* InitTraceCategory(ji* c, char* pszCategoryName) => c;

internal static unsafe jk* InitTraceCategory(jk* c, char* pszCategoryName) => c;

internal static unsafe jm* InitTraceCategory(jm* c, char* pszCategoryName) => c;

internal static unsafe jo* InitTraceCategory(jo* c, char* pszCategoryName) => c;

internal static unsafe jq* InitTraceCategory(jq* c, char* pszCategoryName) => c;

internal static unsafe js* InitTraceCategory(js* c, char* pszCategoryName) => c;

internal static unsafe ju* InitTraceCategory(ju* c, char* pszCategoryName) => c;

internal static unsafe jw* InitTraceCategory(jw* c, char* pszCategoryName) => c;

internal static unsafe jy* InitTraceCategory(jy* c, char* pszCategoryName) => c;

internal static unsafe ka* InitTraceCategory(ka* c, char* pszCategoryName) => c;

internal static unsafe kc* InitTraceCategory(kc* c, char* pszCategoryName) => c;

internal static unsafe int SizeTAdd(uint* ptResult, uint tLeft, uint tRight)
{
if ((uint.MaxValue - tLeft < tRight))
{
return -2147024362;
}

*((int*)ptResult) = (int)(tLeft + tRight);
return 0;
}

internal static unsafe int IntAdd(int* ptResult, int tLeft, int tRight)
{
if ((tRight > 0 && tLeft > int.MaxValue - tRight) || (tRight < 0 && tLeft < int.MinValue - tRight))
{
return -2147024362;
}

*(ptResult) = (tLeft + tRight);
return 0;
}

internal static unsafe void WordArrayDestroy(gv* c) => WordArrayRemoveAll(c);

internal static int AlignUp(int n, uint nAlign) => (int)(nAlign + n - 1 & ~(nAlign - 1));

internal static unsafe int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam) => SendMessageW(hWnd, Msg, wParam, lParam);

internal static unsafe int StringValidateDest(char* pszDest, uint cchDest, uint cchMax)
{
int hr = 0;
if (cchDest is 0 || cchDest > cchMax)
{
hr = -2147024809;
}

return hr;
}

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

internal static unsafe void* @new(uint __unnamed000, void* _Where) => _Where;

internal static unsafe void delete(void* A_0, void* A_1)
{
}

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

internal static unsafe void RuntimeErrorDestroy(runtime_error* c) => DestroyException((exception*)c);

[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool CategoryEquals(error_category* c, error_category* _Right) => (c == _Right);

internal static unsafe int ErrorCodeValue(error_code* c) => *((int*)c);

internal static unsafe error_category* ErrorCodeCategory(error_code* c) => (error_category*)(*((int*)((sbyte*)c + 4)));

internal static unsafe error_condition* ErrorConditionInit(error_condition* c, int _Val, error_category* _Cat)
{
*((int*)c) = _Val;
*((int*)((sbyte*)c + 4)) = (int)_Cat;
return c;
}

internal static unsafe int ErrorConditionValue(error_condition* c) => *((int*)c);

internal static unsafe error_category* ErrorConditionCategory(error_condition* c) => (error_category*)(*((int*)((sbyte*)c + 4)));

[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool ErrorConditionEquals(error_condition* c, error_condition* _Right)
{
int tmp;
if ((*((int*)((sbyte*)c + 4)) == *((int*)((sbyte*)_Right + 4))) && (*((int*)c) == *((int*)_Right)))
{
tmp = 1;
}
else
{
tmp = 0;
}

return tmp != 0;
}

internal static unsafe error_condition* DefaultErrorCondition(error_category* c, error_condition* f, int _Errval)
{
*((int*)f) = _Errval;
*((int*)((sbyte*)f + 4)) = (int)c;
return f;
}

[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool CategoryEquivalent(error_category* c, error_code* _Code, int _Errval)
{
int tmp;
if (((int)c == *((int*)((sbyte*)_Code + 4))) && (*((int*)_Code) == _Errval))
{
tmp = 1;
}
else
{
tmp = 0;
}

return tmp != 0;
}

internal static unsafe void SystemErrorBaseDestroy(_System_error* c) => DestroyException((exception*)c);

internal static unsafe void SystemErrorDestroy(system_error* c) => DestroyException((exception*)c);

internal static unsafe void IosFailureDestroy(ios_base.failure* c) => DestroyException((exception*)c);

internal static unsafe st* GetEmptyString() => EmptyString;

internal static unsafe _Ignore* IgnoreInit(_Ignore* c) => c;

[SpecialName]
internal static unsafe tf* PlaceholderAssign(tf* c, tf* A_0) => c;

internal static unsafe void CastMessageSetHasProtocolVersion(CastMessage* c) => *((int*)((sbyte*)c + 28)) = *((int*)((sbyte*)c + 28)) | 1;

internal static unsafe void CastMessageSetProtocolVersion(CastMessage* c, CastMessage_ProtocolVersion value)
{
*((int*)((sbyte*)c + 28)) = *((int*)((sbyte*)c + 28)) | 1;
*((int*)((sbyte*)c + 44)) = (int)value;
}

internal static unsafe void CastMessageSetHasSourceId(CastMessage* c) => *((int*)((sbyte*)c + 28)) = *((int*)((sbyte*)c + 28)) | 2;

internal static unsafe st* CastMessageSourceId(CastMessage* c) => (st*)(*((int*)((sbyte*)c + 36)));

internal static unsafe void CastMessageSetSourceId(CastMessage* c, st* value)
{
*((int*)((sbyte*)c + 28)) = *((int*)((sbyte*)c + 28)) | 2;
if (*((int*)((sbyte*)c + 36)) == (int)EmptyString)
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

*((int*)((sbyte*)c + 36)) = (int)tmp3;
}

eng((st*)(*((int*)((sbyte*)c + 36))), value, 0, 4294967295U);
}

internal static unsafe void* StringDestroy(st* c, uint A_0)
{
enq(c, true, 0);
if ((A_0 & 1) is not 0)
{
delete(c);
}

return c;
}

internal static unsafe void CastMessageSetHasDestinationId(CastMessage* c) => *((int*)((sbyte*)c + 28)) = *((int*)((sbyte*)c + 28)) | 4;

internal static unsafe st* CastMessageDestinationId(CastMessage* c) => (st*)(*((int*)((sbyte*)c + 40)));

internal static unsafe void CastMessageSetDestinationId(CastMessage* c, st* value)
{
*((int*)((sbyte*)c + 28)) = *((int*)((sbyte*)c + 28)) | 4;
if (*((int*)((sbyte*)c + 40)) == (int)EmptyString)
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

*((int*)((sbyte*)c + 40)) = (int)tmp3;
}

eng((st*)(*((int*)((sbyte*)c + 40))), value, 0, 4294967295U);
}

internal static unsafe void CastMessageSetHasNamespace(CastMessage* c) => (*((int*)((sbyte*)c+ 28))) |= 8;

internal static unsafe st* CastMessageNamespace(CastMessage* c) => (st*)(*((int*)((sbyte*)c + 52)));

private const uint WM_GETICON = 127U;
private const uint ICON_SMALL = 0U;
private const uint ICON_BIG = 1U;
private const uint ICON_SMALL2 = 2U;
private const int GCL_HICON = -14;
private const int GCL_HICONSM = -34;
}

using System;
using System.Runtime.InteropServices;

namespace Zaltefen
{
    unsafe public class SQLicenseValidation
    {
        private ISQLicenseValidationCallback callback;
        private void* selfContext;
        private GCHandle voidContextHandle;

        public SQLicenseValidation(ISQLicenseValidationCallback callback)
        {
            this.callback = callback;
            voidContextHandle = GCHandle.Alloc(this);
            IntPtr voidContextPtr = GCHandle.ToIntPtr(voidContextHandle);
            selfContext = voidContextPtr.ToPointer();

        }

        unsafe public ISQLicenseValidationCallback GetNativeCallback()
        {
            return callback;
        }
    }
}

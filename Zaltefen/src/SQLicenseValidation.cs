/*
 * Starts native license validation for a key and holds the callback meant to receive the outcome.
 * The constructor allocates a GCHandle to the instance and keeps its pointer as selfContext. Start
 * passes that pointer to the native call together with four Module1 handler functions, and the
 * handle keeps the instance alive while native code holds the pointer.
 */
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

        // Phones home and validates the key; the outcome reaches the callback through Module1's trampolines.
        unsafe public void Start(string key)
        {
            _SQString* sqKey = Module1.fbt(key);
            Module1.SQLicenseValidationStart(sqKey, selfContext, Module1.SQLicensePhoneHomeDidSucceed, Module1.SQLicensePhoneHomeDidFail, Module1.SQLicenseValidateDidSucceed, Module1.SQLicenseValidateDidFail);
            Module1.SQObjectRelease(sqKey);
        }
    }
}

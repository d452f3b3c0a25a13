/*
 * Protobuf support for the AuthError and DeviceAuthMessage messages, plus an AirPlay media
 * connection, all addressed by fixed byte offsets with pointers in 32-bit ints. Both messages
 * share one layout: unknown-field bytes in an st at +4, presence bits at +28, a cached size at +32
 * and fields from +36. The size routines evw and ewp fill the cached size. The writers evv and ewo
 * emit present fields in field-number order and then the unknown bytes, using the default instance
 * for a null submessage. The AirPlay routines retain what they store and release it on replacement
 * or in APOAirPlayMediaConnectionDestroy.
 */
using System;
using System.Runtime.InteropServices;
using extensions.core_api.cast_channel;
using google.protobuf.io;

internal partial class Module1
{
    /// <summary>
    /// Does nothing; exc and exd are likewise empty.
    /// </summary>
    internal static unsafe void evp(AuthError* self)
    {
    }

    /// <summary>
    /// Stores the cached size at +32, the slot evw writes. ewj does the same for DeviceAuthMessage.
    /// </summary>
    internal static unsafe void evq(AuthError* self, int size)
    {
        *(int*)((nint)self + 32) = size;
    }

    /// <summary>
    /// InitDefaultInstances runs only while the pointer is null, so later calls return the existing
    /// instance.
    /// </summary>
    internal static unsafe AuthError* GetAuthErrorDefaultInstance()
    {
        if (AuthErrorDefaultInstance == null)
        {
            InitDefaultInstances();
        }
        return AuthErrorDefaultInstance;
    }

    /// <summary>
    /// Allocates 40 bytes and constructs with evk. If evk throws, constructed stays false and the
    /// finally block frees the memory. A failed allocation returns null. ewl follows the same
    /// pattern with 48 bytes and ewd.
    /// </summary>
    internal static unsafe AuthError* evs(AuthError* self)
    {
        AuthError* memory = (AuthError*)@new(40u);
        bool constructed = false; AuthError* result;
        try
        {
            if (memory != null)
            {
                result = evk(memory);
                constructed = true;
            }
            else
            {
                result = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                delete(memory);
            }
        }
        return result;
    }

    /// <summary>
    /// Field 1 from +36 is written only when presence bit 1 is set.
    /// </summary>
    internal static unsafe void evv(AuthError* self, CodedOutputStream* output)
    {
        if ((*(int*)((nint)self + 28) & 1) != 0)
        {
            fgp(1, *(int*)((nint)self + 36), output);
        }
        // The unknown-byte count is at +20 of the message, which is +16 of the st. When the st's
        // int at +20 is 16 or more, the bytes are behind the pointer at its start; below 16 they
        // lie inline in the st.
        std.st* unknownFields = (std.st*)((nint)self + 4); uint length = (uint)(*(int*)((nint)self + 20)); sbyte* data;
        if (16u <= (uint)(*(int*)((nint)unknownFields + 20)))
        {
            data = (sbyte*)*(int*)unknownFields;
        }
        else
        {
            data = (sbyte*)unknownFields;
        }
        ffw(output, data, (int)length);
    }

    /// <summary>
    /// Field 1 costs one tag byte plus its value. A negative value counts as 10 bytes, as protobuf
    /// sign-extends negative ints to 64 bits; values below 128 count as 1, and larger ones as ffy
    /// gives. For example, 5 with no unknown bytes gives 2, and -1 gives 11.
    /// </summary>
    internal static unsafe int evw(AuthError* self)
    {
        int size = 0; int fieldSize; uint hasBits = (uint)(*(int*)((nint)self + 28));
        if ((hasBits & 255u) != 0u && (hasBits & 1u) != 0)
        {
            int errorType = *(int*)((nint)self + 36);
            if (errorType < 0)
            {
                fieldSize = 10;
            }
            else
            {
                fieldSize = (uint)errorType < 128u ? 1 : ffy((uint)errorType);
            }
            size = fieldSize + 1;
        }
        size = *(int*)((nint)self + 20) + size;
        *(int*)((nint)self + 32) = size;
        return size;
    }

    /// <summary>
    /// Casts the MessageLite to AuthError and merges through evy; ewq does the same with ewr.
    /// </summary>
    internal static unsafe void evx(AuthError* self, google.protobuf.MessageLite* from)
    {
        evy(self, (AuthError*)from);
    }

    /// <summary>
    /// Reports presence bit 1, the bit evv and evw test.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ewa(AuthError* self)
    {
        return (*(int*)((nint)self + 28) & 1) != 0;
    }

    /// <summary>
    /// Self-swap is skipped. Otherwise the value, presence bits, unknown bytes (through exa) and
    /// cached size are exchanged.
    /// </summary>
    internal static unsafe void ewb(AuthError* self, AuthError* other)
    {
        if ((nint)other != (nint)self)
        {
            int cachedSize;
            int errorType = *(int*)((nint)self + 36);
            *(int*)((nint)self + 36) = *(int*)((nint)other + 36);
            *(int*)((nint)other + 36) = errorType;
            uint hasBits = (uint)(*(int*)((nint)self + 28));
            *(int*)((nint)self + 28) = *(int*)((nint)other + 28);
            *(int*)((nint)other + 28) = (int)hasBits;
            exa((std.st*)((nint)self + 4), (std.st*)((nint)other + 4));
            cachedSize = *(int*)((nint)self + 32);
            *(int*)((nint)self + 32) = *(int*)((nint)other + 32);
            *(int*)((nint)other + 32) = cachedSize;
        }
    }

    /// <summary>
    /// Points the challenge, response and error slots at +36, +40 and +44 to their default
    /// instances, creating those on first use.
    /// </summary>
    internal static unsafe void ewf(DeviceAuthMessage* self)
    {
        if (AuthChallengeDefaultInstance == null)
        {
            InitDefaultInstances();
        }
        *(int*)((nint)self + 36) = (int)AuthChallengeDefaultInstance;
        if (AuthResponseDefaultInstance == null)
        {
            InitDefaultInstances();
        }
        *(int*)((nint)self + 40) = (int)AuthResponseDefaultInstance;
        if (AuthErrorDefaultInstance == null)
        {
            InitDefaultInstances();
        }
        *(int*)((nint)self + 44) = (int)AuthErrorDefaultInstance;
    }

    internal static unsafe void ewj(DeviceAuthMessage* self, int size)
    {
        *(int*)((nint)self + 32) = size;
    }

    /// <summary>
    /// Same lazy default-instance scheme as GetAuthErrorDefaultInstance.
    /// </summary>
    internal static unsafe DeviceAuthMessage* GetDeviceAuthMessageDefaultInstance()
    {
        if (DeviceAuthMessageDefaultInstance == null)
        {
            InitDefaultInstances();
        }
        return DeviceAuthMessageDefaultInstance;
    }

    internal static unsafe DeviceAuthMessage* ewl(DeviceAuthMessage* self)
    {
        DeviceAuthMessage* memory = (DeviceAuthMessage*)@new(48u);
        bool constructed = false; DeviceAuthMessage* result;
        try
        {
            if (memory != null)
            {
                result = ewd(memory);
                constructed = true;
            }
            else
            {
                result = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                delete(memory);
            }
        }
        return result;
    }

    /// <summary>
    /// Fields 1, 2 and 3 are written for presence bits 1, 2 and 4, in that order. A set bit with a
    /// null pointer is written from the same slot of DeviceAuthMessageDefaultInstance, so a set bit
    /// always produces output.
    /// </summary>
    internal static unsafe void ewo(DeviceAuthMessage* self, CodedOutputStream* output)
    {
        if ((*(int*)((nint)self + 28) & 1) != 0)
        {
            uint challengePtr = (uint)(*(int*)((nint)self + 36)); AuthChallenge* challenge;
            if (challengePtr != 0u)
            {
                challenge = (AuthChallenge*)challengePtr;
            }
            else
            {
                challenge = (AuthChallenge*)*(int*)((nint)DeviceAuthMessageDefaultInstance + 36);
            }
            fgt(1, (google.protobuf.MessageLite*)challenge, output);
        }
        if (((uint)*(int*)((nint)self + 28) >> 1 & 1) != 0)
        {
            uint responsePtr = (uint)(*(int*)((nint)self + 40)); AuthResponse* response;
            if (responsePtr != 0u)
            {
                response = (AuthResponse*)responsePtr;
            }
            else
            {
                response = (AuthResponse*)*(int*)((nint)DeviceAuthMessageDefaultInstance + 40);
            }
            fgt(2, (google.protobuf.MessageLite*)response, output);
        }
        if (((uint)*(int*)((nint)self + 28) >> 2 & 1) != 0)
        {
            uint errorPtr = (uint)(*(int*)((nint)self + 44)); AuthError* error;
            if (errorPtr != 0u)
            {
                error = (AuthError*)errorPtr;
            }
            else
            {
                error = (AuthError*)*(int*)((nint)DeviceAuthMessageDefaultInstance + 44);
            }
            fgt(3, (google.protobuf.MessageLite*)error, output);
        }
        uint length = (uint)(*(int*)((nint)self + 20)); std.st* unknownFields = (std.st*)((nint)self + 4); sbyte* data;
        if (16u <= (uint)(*(int*)((nint)unknownFields + 20)))
        {
            data = (sbyte*)*(int*)unknownFields;
        }
        else
        {
            data = (sbyte*)unknownFields;
        }
        ffw(output, data, (int)length);
    }

    /// <summary>
    /// Each present submessage adds its size, its length prefix (1 below 128, otherwise ffy) and
    /// one tag byte. For example, a 3-byte challenge alone, with no unknown bytes, caches 5. Null
    /// pointers are measured through the default instance, matching ewo.
    /// </summary>
    internal static unsafe int ewp(DeviceAuthMessage* self)
    {
        int size = 0;
        uint hasBits = (uint)(*(int*)((nint)self + 28));
        if ((hasBits & 255u) != 0u)
        {
            if ((hasBits & 1u) != 0)
            {
                uint challengePtr = (uint)(*(int*)((nint)self + 36)); int challengeSize;
                if (challengePtr != 0u)
                {
                    challengeSize = euj((AuthChallenge*)challengePtr);
                }
                else
                {
                    challengeSize = euj((AuthChallenge*)*(int*)((nint)DeviceAuthMessageDefaultInstance + 36));
                }
                int challengeLengthSize = (uint)challengeSize < 128u ? 1 : ffy((uint)challengeSize);
                size = challengeSize + challengeLengthSize + 1;
            }
            if (((uint)*(int*)((nint)self + 28) >> 1 & 1) != 0)
            {
                uint responsePtr = (uint)(*(int*)((nint)self + 40)); int responseSize;
                if (responsePtr != 0u)
                {
                    responseSize = evc((AuthResponse*)responsePtr);
                }
                else
                {
                    responseSize = evc((AuthResponse*)*(int*)((nint)DeviceAuthMessageDefaultInstance + 40));
                }
                int responseLengthSize = (uint)responseSize < 128u ? 1 : ffy((uint)responseSize);
                size = responseLengthSize + responseSize + size + 1;
            }
            if (((uint)*(int*)((nint)self + 28) >> 2 & 1) != 0)
            {
                uint errorPtr = (uint)(*(int*)((nint)self + 44)); int errorSize;
                if (errorPtr != 0u)
                {
                    errorSize = evw((AuthError*)errorPtr);
                }
                else
                {
                    errorSize = evw((AuthError*)*(int*)((nint)DeviceAuthMessageDefaultInstance + 44));
                }
                int errorLengthSize = (uint)errorSize < 128u ? 1 : ffy((uint)errorSize);
                size = errorLengthSize + errorSize + size + 1;
            }
        }
        size = *(int*)((nint)self + 20) + size;
        *(int*)((nint)self + 32) = size;
        return size;
    }

    internal static unsafe void ewq(DeviceAuthMessage* self, google.protobuf.MessageLite* from)
    {
        ewr(self, (DeviceAuthMessage*)from);
    }

    /// <summary>
    /// Submessage pointers are exchanged rather than copied, followed by presence bits, unknown
    /// bytes and cached size; self-swap is skipped.
    /// </summary>
    internal static unsafe void ewu(DeviceAuthMessage* self, DeviceAuthMessage* other)
    {
        if ((nint)other != (nint)self)
        {
            int cachedSize;
            AuthChallenge* challenge = (AuthChallenge*)*(int*)((nint)self + 36);
            *(int*)((nint)self + 36) = *(int*)((nint)other + 36);
            *(int*)((nint)other + 36) = (int)challenge;
            AuthResponse* response = (AuthResponse*)*(int*)((nint)self + 40);
            *(int*)((nint)self + 40) = *(int*)((nint)other + 40);
            *(int*)((nint)other + 40) = (int)response;
            AuthError* error = (AuthError*)*(int*)((nint)self + 44);
            *(int*)((nint)self + 44) = *(int*)((nint)other + 44);
            *(int*)((nint)other + 44) = (int)error;
            uint hasBits = (uint)(*(int*)((nint)self + 28));
            *(int*)((nint)self + 28) = *(int*)((nint)other + 28);
            *(int*)((nint)other + 28) = (int)hasBits;
            exa((std.st*)((nint)self + 4), (std.st*)((nint)other + 4));
            cachedSize = *(int*)((nint)self + 32);
            *(int*)((nint)self + 32) = *(int*)((nint)other + 32);
            *(int*)((nint)other + 32) = cachedSize;
        }
    }

    /// <summary>
    /// Self-assignment is skipped. Otherwise eng receives _Right with 0 and 0xFFFFFFFF, the same
    /// pair ewx passes to its four-argument overload.
    /// </summary>
    internal static unsafe std.st* eww(std.st* self, std.st* _Right)
    {
        if ((nint)self != (nint)_Right)
        {
            eng(self, _Right, 0u, 0xFFFFFFFFu);
        }
        return self;
    }

    internal static unsafe std.st* ewx(std.st* self, std.st* _Right)
    {
        return ewx(self, _Right, 0u, 0xFFFFFFFFu);
    }

    /// <summary>
    /// After SwapContainers and exb, the ints at +16 and +20 are exchanged too. These are the byte
    /// count and the value compared with 16 that evv and ewo read.
    /// </summary>
    internal static unsafe void exa(std.st* self, std.st* _Right)
    {
        if ((nint)self != (nint)_Right)
        {
            SwapContainers((std._Container_base0*)self, (std._Container_base0*)_Right);
            exb(self, _Right);
            uint size = (uint)(*(int*)((nint)self + 16));
            *(int*)((nint)self + 16) = *(int*)((nint)_Right + 16);
            *(int*)((nint)_Right + 16) = (int)size;
            uint capacity = (uint)(*(int*)((nint)self + 20));
            *(int*)((nint)self + 20) = *(int*)((nint)_Right + 20);
            *(int*)((nint)_Right + 20) = (int)capacity;
        }
    }

    internal static unsafe void exc(std.uo* self, std.up* A_0)
    {
    }

    internal static unsafe void exd(std.uo* self, std.uo* A_0)
    {
    }

    /// <summary>
    /// exh, ext, exu, eyf, eyg, eyh, eyl, ezp, ezq and ezt each exchange two values through a
    /// temporary.
    /// </summary>
    internal static unsafe void exh(int* _Left, int* _Right)
    {
        int temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    /// <summary>
    /// Zeroes all four ints. The following helpers forward to the RepeatedPtrFieldBase routines,
    /// except exk, which reads +4 directly.
    /// </summary>
    internal static unsafe google.protobuf.tq* exi(google.protobuf.tq* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
        return self;
    }

    internal static unsafe void exj(google.protobuf.tq* self)
    {
        eyt((google.protobuf.@internal.RepeatedPtrFieldBase*)self);
    }

    internal static unsafe int exk(google.protobuf.tq* self)
    {
        return *(int*)((nint)self + 4);
    }

    internal static unsafe std.st* exl(google.protobuf.tq* self, int index)
    {
        return eyu((google.protobuf.@internal.RepeatedPtrFieldBase*)self, index);
    }

    internal static unsafe std.st* exm(google.protobuf.tq* self)
    {
        return eyv((google.protobuf.@internal.RepeatedPtrFieldBase*)self);
    }

    internal static unsafe void exn(google.protobuf.tq* self)
    {
        eyw((google.protobuf.@internal.RepeatedPtrFieldBase*)self);
    }

    internal static unsafe void exo(google.protobuf.tq* self, google.protobuf.tq* other)
    {
        eyx((google.protobuf.@internal.RepeatedPtrFieldBase*)self, (google.protobuf.@internal.RepeatedPtrFieldBase*)other);
    }

    internal static unsafe void exp(google.protobuf.tq* self, google.protobuf.tq* other)
    {
        fgk((google.protobuf.@internal.RepeatedPtrFieldBase*)self, (google.protobuf.@internal.RepeatedPtrFieldBase*)other);
    }

    /// <summary>
    /// exq, exr, eza and ezc are identical: the uint goes to 0 and the bool's byte to +4.
    /// </summary>
    internal static unsafe std.xi* exq(std.xi* self, uint* _Val1, bool* _Val2)
    {
        *(int*)self = *(int*)_Val1;
        *(byte*)((nint)self + 4) = *(byte*)_Val2;
        return self;
    }

    internal static unsafe std.xi* exr(std.xi* self, uint* _Val1, bool* _Val2)
    {
        *(int*)self = *(int*)_Val1;
        *(byte*)((nint)self + 4) = *(byte*)_Val2;
        return self;
    }

    /// <summary>
    /// The cast has no kind check, so the caller must pass the right message. exv, exw, exx and eye
    /// follow the same rule.
    /// </summary>
    internal static unsafe CastMessage* exs(google.protobuf.MessageLite* f)
    {
        return (CastMessage*)f;
    }

    internal static unsafe void ext(std.st** _Left, std.st** _Right)
    {
        std.st* temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    internal static unsafe void exu(uint* _Left, uint* _Right)
    {
        uint temp = (uint)(*(int*)_Left);
        *(int*)_Left = *(int*)_Right;
        *(int*)_Right = (int)temp;
    }

    internal static unsafe AuthChallenge* exv(google.protobuf.MessageLite* f)
    {
        return (AuthChallenge*)f;
    }

    internal static unsafe AuthResponse* exw(google.protobuf.MessageLite* f)
    {
        return (AuthResponse*)f;
    }

    internal static unsafe AuthError* exx(google.protobuf.MessageLite* f)
    {
        return (AuthError*)f;
    }

    /// <summary>
    /// The size includes the length prefix: 1 byte below 128, otherwise ffy's count. For example,
    /// 100 gives 101. eyc and eyd do the same for their messages.
    /// </summary>
    internal static unsafe int eyb(AuthChallenge* value)
    {
        int size = euj(value);
        return ((uint)size < 128u ? 1 : ffy((uint)size)) + size;
    }

    internal static unsafe int eyc(AuthResponse* value)
    {
        int size = evc(value);
        return ((uint)size < 128u ? 1 : ffy((uint)size)) + size;
    }

    internal static unsafe int eyd(AuthError* value)
    {
        int size = evw(value);
        return ((uint)size < 128u ? 1 : ffy((uint)size)) + size;
    }

    internal static unsafe DeviceAuthMessage* eye(google.protobuf.MessageLite* f)
    {
        return (DeviceAuthMessage*)f;
    }

    internal static unsafe void eyf(AuthChallenge** _Left, AuthChallenge** _Right)
    {
        AuthChallenge* temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    internal static unsafe void eyg(AuthResponse** _Left, AuthResponse** _Right)
    {
        AuthResponse* temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    internal static unsafe void eyh(AuthError** _Left, AuthError** _Right)
    {
        AuthError* temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    /// <summary>
    /// eyi returns false and eyj true whatever they are given; ezn also returns true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool eyi(std.up* _Left, std.up* _Right)
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool eyj(std.up* _Left, std.up* _Right)
    {
        return true;
    }

    internal static unsafe void eyl(sbyte** _Left, sbyte** _Right)
    {
        sbyte* temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    /// <summary>
    /// Swaps 16 bytes one at a time, reaching each right-hand byte by the fixed distance between
    /// the pointers. The same object on both sides is left alone.
    /// </summary>
    internal static unsafe void eym(a.xj* _Left, a.xj* _Right)
    {
        if ((nint)_Left != (nint)_Right)
        {
            sbyte* current = (sbyte*)_Left; int offset;
            sbyte* end = (sbyte*)((nint)_Left + 16);
            if ((nint)_Left != (nint)end)
            {
                offset = (int)((nint)_Right - (nint)_Left);
                do
                {
                    sbyte temp = *current;
                    *current = *(sbyte*)((nint)current + offset);
                    *(sbyte*)((nint)current + offset) = temp;
                    current += 1;
                }
                while ((nint)current != (nint)end);
            }
        }
    }

    /// <summary>
    /// eyq, eyy, eyz, ezb, eze, ezf, ezk to ezm, ezo, ezs and ezu return their argument unchanged.
    /// </summary>
    internal static unsafe int* eyq(int* _Arg)
    {
        return _Arg;
    }

    internal static unsafe uint* eyy(uint* _Arg)
    {
        return _Arg;
    }

    internal static unsafe bool* eyz(bool* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.xi* eza(std.xi* self, uint* _Val1, bool* _Val2)
    {
        *(int*)self = *(int*)_Val1;
        *(byte*)((nint)self + 4) = *(byte*)_Val2;
        return self;
    }

    internal static unsafe bool* ezb(bool* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.xi* ezc(std.xi* self, uint* _Val1, bool* _Val2)
    {
        *(int*)self = *(int*)_Val1;
        *(byte*)((nint)self + 4) = *(byte*)_Val2;
        return self;
    }

    /// <summary>
    /// Reads the pointer stored at f and returns it as a MessageLite; ezg to ezj do the same for
    /// their messages.
    /// </summary>
    internal static unsafe google.protobuf.MessageLite* ezd(CastMessage** f)
    {
        return (google.protobuf.MessageLite*)*(int*)f;
    }

    internal static unsafe std.st** eze(std.st** _Arg)
    {
        return _Arg;
    }

    internal static unsafe uint* ezf(uint* _Arg)
    {
        return _Arg;
    }

    internal static unsafe google.protobuf.MessageLite* ezg(AuthChallenge** f)
    {
        return (google.protobuf.MessageLite*)*(int*)f;
    }

    internal static unsafe google.protobuf.MessageLite* ezh(AuthResponse** f)
    {
        return (google.protobuf.MessageLite*)*(int*)f;
    }

    internal static unsafe google.protobuf.MessageLite* ezi(AuthError** f)
    {
        return (google.protobuf.MessageLite*)*(int*)f;
    }

    internal static unsafe google.protobuf.MessageLite* ezj(DeviceAuthMessage** f)
    {
        return (google.protobuf.MessageLite*)*(int*)f;
    }

    internal static unsafe AuthChallenge** ezk(AuthChallenge** _Arg)
    {
        return _Arg;
    }

    internal static unsafe AuthResponse** ezl(AuthResponse** _Arg)
    {
        return _Arg;
    }

    internal static unsafe AuthError** ezm(AuthError** _Arg)
    {
        return _Arg;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ezn(std.un* A_0, std.un* A_1)
    {
        return true;
    }

    internal static unsafe std.us._Bxty* ezo(std.us._Bxty* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ezp(sbyte** _Left, sbyte** _Right)
    {
        sbyte* temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    internal static unsafe void ezq(sbyte* _Left, sbyte* _Right)
    {
        sbyte temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    /// <summary>
    /// Casts the untyped element to st without checking it.
    /// </summary>
    internal static unsafe std.st* ezr(void* element)
    {
        return (std.st*)element;
    }

    internal static unsafe sbyte** ezs(sbyte** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ezt(sbyte* _Left, sbyte* _Right)
    {
        sbyte temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    internal static unsafe sbyte* ezu(sbyte* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// _time64 returns the current calendar time and also stores it at _Time when _Time is not
    /// null.
    /// </summary>
    internal static unsafe long ezv(long* _Time)
    {
        return _time64(_Time);
    }

    /// <summary>
    /// Tag 26 selects the state at +172, and any other tag reads +176. The V2 setter calls in this
    /// class all pass 26.
    /// </summary>
    internal static unsafe APNCMediaV2State APOAirPlayMediaconnectionGetStateForTag(_APOAirPlayMediaConnection* self, int tag)
    {
        return (APNCMediaV2State)(tag == 26 ? *(int*)((nint)self + 172) : *(int*)((nint)self + 176));
    }

    /// <summary>
    /// Releases the previous server address, retains a non-null new one, stores it and stores the
    /// port at +8. The resolved address reaches +4 only when one is returned. Its retain and
    /// release cancel out, so the field keeps the count it was returned with.
    /// </summary>
    internal static unsafe void APOAirPlayMediaConnectionSetAddressAndPort(_APOAirPlayMediaConnection* self, _SQString* serverAddress, ushort port)
    {
        uint previousAddress = (uint)(*(int*)self);
        if (previousAddress != 0u)
        {
            SQObjectRelease(previousAddress);
            *(int*)self = 0;
        }
        if (serverAddress != null)
        {
            SQObjectRetain(serverAddress);
        }
        *(int*)self = (int)serverAddress;
        *(ushort*)((nint)self + 8) = port;
        _SQString* resolvedAddress = APOMediaConnectionResolveServerAddress(serverAddress);
        if (resolvedAddress != null)
        {
            *(int*)((nint)self + 4) = (int)SQObjectRetain(resolvedAddress);
            SQObjectRelease(resolvedAddress);
        }
    }

    /// <summary>
    /// The byte at +184 makes state changes use the V2 setter with tag 26 rather than the plain
    /// one. Turning pair setup off clears it; turning it on leaves it unchanged.
    /// </summary>
    internal static unsafe void APOAirPlayMediaConnectionSetDoPairSetup(_APOAirPlayMediaConnection* self, [MarshalAs(UnmanagedType.U1)] bool doPairSetup)
    {
        *(bool*)((nint)self + 185) = doPairSetup;
        if (!doPairSetup)
        {
            *(sbyte*)((nint)self + 184) = 0;
        }
    }

    /// <summary>
    /// Plain field writes: the pin flag at +186 here, the timeout at +36 and the reconnect flag at
    /// +257 below.
    /// </summary>
    internal static unsafe void APOAirPlayMediaConnectionSetHasPin(_APOAirPlayMediaConnection* self, [MarshalAs(UnmanagedType.U1)] bool hasPin)
    {
        *(bool*)((nint)self + 186) = hasPin;
    }

    /// <summary>
    /// States 0 and 192 cause no change. Any other state stores 3 at +156, moves to state 192
    /// through the setter that +184 selects, and stops the connection.
    /// </summary>
    internal static unsafe void APOAirPlayMediaConnectionSetError(_APOAirPlayMediaConnection* self)
    {
        switch (*(int*)((nint)self + 160))
        {
        case 0:
            break;
        case 192:
            break;
        default:
            *(int*)((nint)self + 156) = 3;
            if (*(sbyte*)((nint)self + 184) != 0)
            {
                APOAirPlayMediaConnectionSetConnectionV2State(self, (APNCMediaV2State)192, 26);
            }
            else
            {
                APOAirPlayMediaConnectionSetConnectionState(self, (APNCMediaState)192);
            }
            APOAirPlayMediaConnectionStop(self);
            break;
        }
    }

    /// <summary>
    /// Null is ignored. The connection is stopped first. Then the socket is closed, every retained
    /// object, buffer and pairing context is released with its slot zeroed, and the struct is freed
    /// after the server address.
    /// </summary>
    internal static unsafe void APOAirPlayMediaConnectionDestroy(_APOAirPlayMediaConnection* self)
    {
        if (self != null)
        {
            APOAirPlayMediaConnectionStop(self);
            uint socket = (uint)(*(int*)((nint)self + 32));
            if (socket != 0u)
            {
                SocketSetClose(socket);
                *(int*)((nint)self + 32) = 0;
            }
            uint sessionId = (uint)(*(int*)((nint)self + 24));
            if (sessionId != 0u)
            {
                SQObjectRelease(sessionId);
                *(int*)((nint)self + 24) = 0;
            }
            uint photoData = (uint)(*(int*)((nint)self + 220));
            if (photoData != 0u)
            {
                SQObjectRelease(photoData);
                *(int*)((nint)self + 220) = 0;
            }
            uint photoMimeType = (uint)(*(int*)((nint)self + 224));
            if (photoMimeType != 0u)
            {
                SQObjectRelease(photoMimeType);
                *(int*)((nint)self + 224) = 0;
            }
            uint retainedObject = (uint)(*(int*)((nint)self + 28));
            if (retainedObject != 0u)
            {
                SQObjectRelease(retainedObject);
                *(int*)((nint)self + 28) = 0;
            }
            // Two passes four bytes apart release +124, +132, +140 and +148, then +128, +136, +144
            // and +152.
            _APOAirPlayMediaConnection* slot = (_APOAirPlayMediaConnection*)((nint)self + 124);
            uint remaining = 2u;
            do
            {
                int second = *(int*)((nint)slot + 8);
                if (second != 0)
                {
                    SQObjectRelease(second);
                    *(int*)((nint)slot + 8) = 0;
                }
                uint first = (uint)(*(int*)slot);
                if (first != 0u)
                {
                    SQObjectRelease(first);
                    *(int*)slot = 0;
                }
                int fourth = *(int*)((nint)slot + 24);
                if (fourth != 0)
                {
                    SQObjectRelease(fourth);
                    *(int*)((nint)slot + 24) = 0;
                }
                int third = *(int*)((nint)slot + 16);
                if (third != 0)
                {
                    SQObjectRelease(third);
                    *(int*)((nint)slot + 16) = 0;
                }
                slot = (_APOAirPlayMediaConnection*)((nint)slot + 4);
                remaining -= 1u;
            }
            while (remaining > 0u);
            uint secondBuffer = (uint)(*(int*)((nint)self + 64));
            if (secondBuffer != 0u)
            {
                free(secondBuffer);
                *(int*)((nint)self + 64) = 0;
            }
            uint firstBuffer = (uint)(*(int*)((nint)self + 60));
            if (firstBuffer != 0u)
            {
                free(firstBuffer);
                *(int*)((nint)self + 60) = 0;
            }
            uint pairingContext = (uint)(*(int*)((nint)self + 52));
            if (pairingContext != 0u)
            {
                AirPlayPairingContextDestroy(pairingContext);
                *(int*)((nint)self + 52) = 0;
            }
            uint secondPairingContext = (uint)(*(int*)((nint)self + 56));
            if (secondPairingContext != 0u)
            {
                AirPlayPairingContextDestroy(secondPairingContext);
                *(int*)((nint)self + 56) = 0;
            }
            uint pinPairingContext = (uint)(*(int*)((nint)self + 120));
            if (pinPairingContext != 0u)
            {
                AirPlayPinPairingContextDestroy(pinPairingContext);
                *(int*)((nint)self + 120) = 0;
            }
            uint secondPinPairingContext = (uint)(*(int*)((nint)self + 116));
            if (secondPinPairingContext != 0u)
            {
                AirPlayPinPairingContextDestroy(secondPinPairingContext);
                *(int*)((nint)self + 116) = 0;
            }
            uint resolvedAddress = (uint)(*(int*)((nint)self + 4));
            if (resolvedAddress != 0u)
            {
                SQObjectRelease(resolvedAddress);
                *(int*)((nint)self + 4) = 0;
            }
            uint serverAddress = (uint)(*(int*)self);
            if (serverAddress != 0u)
            {
                SQObjectRelease(serverAddress);
                *(int*)self = 0;
            }
            free(self);
        }
    }

    internal static unsafe void APOAirPlayMediaConnectionSetLoops(_APOAirPlayMediaConnection* self, [MarshalAs(UnmanagedType.U1)] bool loops)
    {
        // Writes only on a change; the stored value is the same either way.
        if (*(sbyte*)((nint)self + 216) != (loops ? 1 : 0))
        {
            *(bool*)((nint)self + 216) = loops;
        }
    }

    /// <summary>
    /// Null clears the stored password without touching the socket. With a socket at +32 in V2
    /// mode, states 69 and 70 rerun pin pair setup with tag 26. A state of 128 at +160 or +164
    /// moves to 96, and then the socket gets the password.
    /// </summary>
    internal static unsafe void APOAirPlayMediaConnectionSetSavedPassword(_APOAirPlayMediaConnection* self, _SQString* password)
    {
        uint previousPassword = (uint)(*(int*)((nint)self + 16));
        if (previousPassword != 0u)
        {
            SQObjectRelease(previousPassword);
            *(int*)((nint)self + 16) = 0;
        }
        if (password != null)
        {
            SQObjectRetain(password);
            *(int*)((nint)self + 16) = (int)password;
            uint socket = (uint)(*(int*)((nint)self + 32));
            if (socket != 0u)
            {
                if (*(sbyte*)((nint)self + 184) != 0)
                {
                    int v2State = *(int*)((nint)self + 164);
                    if (v2State == 69 || v2State == 70)
                    {
                        APOMediaConnectionProcessPinPairSetup(self, 0, socket, 26);
                    }
                }
                if (*(int*)((nint)self + 160) == 128 || *(int*)((nint)self + 164) == 128)
                {
                    if (*(sbyte*)((nint)self + 184) != 0)
                    {
                        APOAirPlayMediaConnectionSetConnectionV2State(self, (APNCMediaV2State)96, 26);
                    }
                    else
                    {
                        APOAirPlayMediaConnectionSetConnectionState(self, (APNCMediaState)96);
                    }
                }
                SocketSetSetPassword(*(int*)((nint)self + 32), SQStringCString(*(int*)((nint)self + 16)));
            }
        }
    }

    internal static unsafe void APOAirPlayMediaConnectionSetConnectionTimeout(_APOAirPlayMediaConnection* self, int interval)
    {
        *(int*)((nint)self + 36) = interval;
    }

    internal static unsafe float APOAirPlayMediaConnectionGetVolumeLevel(_APOAirPlayMediaConnection* self)
    {
        return *(float*)((nint)self + 260);
    }

    /// <summary>
    /// Replaces the retained photo and MIME type before calling
    /// _APOAirPlayMediaConnectionDisplayPhoto. A session id at +24 is generated only when missing,
    /// so later photos reuse it until APOAirPlayMediaConnectionDestroy.
    /// </summary>
    internal static unsafe void APOAirPlayMediaConnectionDisplayPhoto(_APOAirPlayMediaConnection* self, _SQData* photoData, _SQString* mimeType)
    {
        uint previousPhoto = (uint)(*(int*)((nint)self + 220));
        if (previousPhoto != 0u)
        {
            SQObjectRelease(previousPhoto);
            *(int*)((nint)self + 220) = 0;
        }
        uint previousMimeType = (uint)(*(int*)((nint)self + 224));
        if (previousMimeType != 0u)
        {
            SQObjectRelease(previousMimeType);
            *(int*)((nint)self + 224) = 0;
        }
        *(int*)((nint)self + 220) = (int)SQObjectRetain(photoData);
        *(int*)((nint)self + 224) = (int)SQObjectRetain(mimeType);
        if (*(int*)((nint)self + 24) == 0)
        {
            *(int*)((nint)self + 24) = (int)APOAirplayMediaConnectionGenerateSessionID();
        }
        _APOAirPlayMediaConnectionDisplayPhoto(self);
    }

    /// <summary>
    /// Getters read fixed slots: state at +160, media state at +248, volume as a float at +260,
    /// rate as a double at +272.
    /// </summary>
    internal static unsafe APNCMediaState APOAirPlayMediaConnectionGetState(_APOAirPlayMediaConnection* self)
    {
        return (APNCMediaState)(*(int*)((nint)self + 160));
    }

    internal static unsafe APOMediaPlayState APOAirPlayMediaConnectionGetMediaState(_APOAirPlayMediaConnection* self)
    {
        return (APOMediaPlayState)(*(int*)((nint)self + 248));
    }

    /// <summary>
    /// Both addresses are returned without a retain.
    /// </summary>
    internal static unsafe _SQString* APOAirPlayMediaConnectionGetServerAddress(_APOAirPlayMediaConnection* self)
    {
        return (_SQString*)*(int*)self;
    }

    internal static unsafe _SQString* APOAirPlayMediaConnectionGetResolvedAddress(_APOAirPlayMediaConnection* self)
    {
        return (_SQString*)*(int*)((nint)self + 4);
    }

    internal static unsafe void APOAirPlayMediaConnectionSetEnableReConnect(_APOAirPlayMediaConnection* self, [MarshalAs(UnmanagedType.U1)] bool enable)
    {
        *(bool*)((nint)self + 257) = enable;
    }

    /// <summary>
    /// The reflector flag at +200 and the playback-error flag at +201 are single bytes; any nonzero
    /// byte is true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool APOAirPlayMediaConnectionIsReflectorEndpoint(_APOAirPlayMediaConnection* self)
    {
        return *(sbyte*)((nint)self + 200) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool APOAirPlayMediaConnectionHasAirPlayPlaybackError(_APOAirPlayMediaConnection* self)
    {
        return *(sbyte*)((nint)self + 201) != 0;
    }

    internal static unsafe double APOAirPlayMediaConnectionGetRate(_APOAirPlayMediaConnection* self)
    {
        return *(double*)((nint)self + 272);
    }
}

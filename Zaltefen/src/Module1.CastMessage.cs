internal partial class Module1
{
    internal static unsafe void emu(extensions.core_api.cast_channel.CastMessage* self, std.st* value)
    {
        *(int*)((nint)self + 28) = *(int*)((nint)self + 28) | 8;
        // The pointer at +52 is replaced only while it equals EmptyString; any other pointer is reused and
        // written over in place. Repeated calls therefore allocate at most once per message.
        if ((nint)(nuint)(uint)(*(int*)((nint)self + 52)) != (nint)EmptyString)
        {
        }
        else
        {
            // The 24 bytes come from @new. Words +16 and +20 are zeroed and enq is called with
            // false before the object is stored, the same sequence the parameterless ene overload
            // uses.
            std.st* ptr = (std.st*)@new(24u);
            // The flag is set only after the construction block finishes, so the finally clause
            // deletes the fresh object only when an exception escapes. On success the object is
            // kept and stored in the message.
            bool constructed = false;
            try
            {
                if (ptr != null)
                {
                    *(int*)((nint)ptr + 16) = 0;
                    *(int*)((nint)ptr + 20) = 0;
                    enq(ptr, false, 0u);
                }

                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(ptr);
                }
            }
            *(int*)((nint)self + 52) = (int)ptr;
        }
        // The pointer is read back from the field instead of using ptr, so the same call serves a
        // newly allocated object and one already present.
        eng((std.st*)*(int*)((nint)self + 52), value, 0u, uint.MaxValue);
    }

    /// <summary>
    /// Sets only bit 16, the bit emx sets and eqp tests, and leaves the value at +48 unchanged.
    /// </summary>
    internal static unsafe void emv(extensions.core_api.cast_channel.CastMessage* self)
    {
        *(int*)((nint)self + 28) = *(int*)((nint)self + 28) | 16;
    }

    /// <summary>
    /// Returns the raw word at +48 without checking bit 16, so a message whose bit is clear still
    /// yields whatever that word holds.
    /// </summary>
    internal static unsafe extensions.core_api.cast_channel.CastMessage_PayloadType emw(extensions.core_api.cast_channel.CastMessage* self)
    {
        return (extensions.core_api.cast_channel.CastMessage_PayloadType)(*(int*)((nint)self + 48));
    }

    /// <summary>
    /// The presence bit is set first and the value stored after it. The enum value is not
    /// range-checked.
    /// </summary>
    internal static unsafe void emx(extensions.core_api.cast_channel.CastMessage* self, extensions.core_api.cast_channel.CastMessage_PayloadType value)
    {
        *(int*)((nint)self + 28) = *(int*)((nint)self + 28) | 16;
        *(int*)((nint)self + 48) = (int)value;
    }

    /// <summary>
    /// Sets bit 32, the bit that ena and eqr set for the field at +56 and that eqq tests.
    /// </summary>
    internal static unsafe void emy(extensions.core_api.cast_channel.CastMessage* self)
    {
        *(int*)((nint)self + 28) = *(int*)((nint)self + 28) | 32;
    }

    /// <summary>
    /// Returns the stored pointer as is. Unlike eqr, it never allocates, so it may return EmptyString
    /// itself when nothing has been written.
    /// </summary>
    internal static unsafe std.st* emz(extensions.core_api.cast_channel.CastMessage* self)
    {
        return (std.st*)*(int*)((nint)self + 56);
    }

    /// <summary>
    /// Works like emu but on the field at +56 with bit 32. Compare to EmptyString, allocate and store once,
    /// then hand the stored object to eng with offset 0 and count uint.MaxValue.
    /// </summary>
    internal static unsafe void ena(extensions.core_api.cast_channel.CastMessage* self, std.st* value)
    {
        *(int*)((nint)self + 28) = *(int*)((nint)self + 28) | 32;
        if ((nint)(nuint)(uint)(*(int*)((nint)self + 56)) != (nint)EmptyString)
        {
        }
        else
        {
            std.st* ptr = (std.st*)@new(24u);
            bool constructed = false;
            try
            {
                if (ptr != null)
                {
                    *(int*)((nint)ptr + 16) = 0;
                    *(int*)((nint)ptr + 20) = 0;
                    enq(ptr, false, 0u);
                }

                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(ptr);
                }
            }
            *(int*)((nint)self + 56) = (int)ptr;
        }
        eng((std.st*)*(int*)((nint)self + 56), value, 0u, uint.MaxValue);
    }

    /// <summary>
    /// Sets bit 64, which end and eqt also set for the field at +60 and which eqs tests.
    /// </summary>
    internal static unsafe void enb(extensions.core_api.cast_channel.CastMessage* self)
    {
        *(int*)((nint)self + 28) = *(int*)((nint)self + 28) | 64;
    }

    /// <summary>
    /// Raw read of the pointer at +60, with no allocation; eqt is the variant that replaces EmptyString
    /// first.
    /// </summary>
    internal static unsafe std.st* enc(extensions.core_api.cast_channel.CastMessage* self)
    {
        return (std.st*)*(int*)((nint)self + 60);
    }

    /// <summary>
    /// Same pattern as emu for the field at +60 and bit 64.
    /// </summary>
    internal static unsafe void end(extensions.core_api.cast_channel.CastMessage* self, std.st* value)
    {
        *(int*)((nint)self + 28) = *(int*)((nint)self + 28) | 64;
        if ((nint)(nuint)(uint)(*(int*)((nint)self + 60)) != (nint)EmptyString)
        {
        }
        else
        {
            std.st* ptr = (std.st*)@new(24u);
            bool constructed = false;
            try
            {
                if (ptr != null)
                {
                    *(int*)((nint)ptr + 16) = 0;
                    *(int*)((nint)ptr + 20) = 0;
                    enq(ptr, false, 0u);
                }

                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(ptr);
                }
            }
            *(int*)((nint)self + 60) = (int)ptr;
        }
        eng((std.st*)*(int*)((nint)self + 60), value, 0u, uint.MaxValue);
    }

    /// <summary>
    /// The word at +65688 is passed to EnterCriticalSection. Every acquire must be matched by
    /// CastChannelContextReleaseLock on the same thread.
    /// </summary>
    internal static unsafe void CastChannelContextAquireLock(CastChannelContext* castChannelContext)
    {
        EnterCriticalSection(*(int*)((nint)castChannelContext + 65688));
    }

    internal static unsafe void CastChannelContextReleaseLock(CastChannelContext* castChannelContext)
    {
        LeaveCriticalSection(*(int*)((nint)castChannelContext + 65688));
    }

    /// <summary>
    /// Increments the counter at +65720 under the lock and returns the same pointer, so a caller
    /// can retain and store in one expression. Example: a count of 1 becomes 2.
    /// </summary>
    internal static unsafe CastChannelContext* CastChannelContextRetain(CastChannelContext* castChannelContext)
    {
        EnterCriticalSection(*(int*)((nint)castChannelContext + 65688));
        *(int*)((nint)castChannelContext + 65720) = *(int*)((nint)castChannelContext + 65720) + 1;
        LeaveCriticalSection(*(int*)((nint)castChannelContext + 65688));
        return castChannelContext;
    }

    /// <summary>
    /// Decrements under the lock and records whether the count reached zero before leaving. Only
    /// the caller whose decrement produced zero sees flag set. Example: 2 becomes 1 and nothing
    /// else happens; 1 becomes 0 and the context is destroyed.
    /// </summary>
    internal static unsafe void CastChannelContextRelease(CastChannelContext* castChannelContext)
    {
        EnterCriticalSection(*(int*)((nint)castChannelContext + 65688));
        *(int*)((nint)castChannelContext + 65720) = *(int*)((nint)castChannelContext + 65720) + -1;
        bool flag = *(int*)((nint)castChannelContext + 65720) == 0;
        LeaveCriticalSection(*(int*)((nint)castChannelContext + 65688));
        if (flag)
        {
            // Destruction runs after LeaveCriticalSection because it frees the memory that holds
            // the lock word. Leaving afterwards would read +65688 from freed memory.
            _CastDestroyCastChannelContext(castChannelContext);
        }
    }

    /// <summary>
    /// Walks a singly linked list whose head is at +65568. Each node's first word points to an
    /// owned object, and the word at +12 of the node points to the next node.
    /// </summary>
    internal static unsafe void _CastDestroyCastChannelContext(CastChannelContext* castChannelContext)
    {
        CastMessageHandlerCallbackRegistration* ptr = (CastMessageHandlerCallbackRegistration*)*(int*)((nint)castChannelContext + 65568);
        if (ptr != null)
        {
            std.st* ptr2;
            CastMessageHandlerCallbackRegistration* ptr3;
            do
            {
                // The next pointer is read before free(ptr), because the node's memory is gone
                // once it is freed.
                ptr3 = (CastMessageHandlerCallbackRegistration*)*(int*)((nint)ptr + 12);
                ptr2 = (std.st*)*(int*)ptr;
                if (ptr2 != null)
                {
                    // The owned object gets enq with true before delete. This is the same call enf
                    // makes.
                    enq(ptr2, true, 0u);
                    delete(ptr2);
                }

                free(ptr);
                ptr = ptr3;
            }
            while (ptr3 != null);
        }

        // The SSL handle at +65576 is cleared and freed only when non-zero, and the field is
        // zeroed so a second pass would skip it.
        uint num = (uint)(*(int*)((nint)castChannelContext + 65576));
        if (num != 0)
        {
            SSL_clear(num);
            SSL_free(*(int*)((nint)castChannelContext + 65576));
            *(int*)((nint)castChannelContext + 65576) = 0;
        }

        // The context itself is freed last, after every member reached through it has been
        // released. No pointer to it may be used afterwards.
        free(castChannelContext);
    }

    internal static unsafe void _CastSocketSendCallback(_SQSocketSet* socketSet, int tag, int sendTag, uint bytesSent, void* context)
    {
    }

    /// <summary>
    /// The status word at +65716 is written under the same lock that guards the counter, so it
    /// never changes while another thread holds CastChannelContextAquireLock.
    /// </summary>
    internal static unsafe void CastChannelSetStatus(CastChannelContext* castChannelContext, CastChannelStatus status)
    {
        EnterCriticalSection(*(int*)((nint)castChannelContext + 65688));
        *(int*)((nint)castChannelContext + 65716) = (int)status;
        LeaveCriticalSection(*(int*)((nint)castChannelContext + 65688));
    }

    internal static unsafe CastChannelStatus CastChannelGetStatus(CastChannelContext* castChannelContext)
    {
        EnterCriticalSection(*(int*)((nint)castChannelContext + 65688));
        // The value is copied to a local while the lock is held, so the returned status is the one
        // read under the lock.
        int result = *(int*)((nint)castChannelContext + 65716);
        LeaveCriticalSection(*(int*)((nint)castChannelContext + 65688));
        return (CastChannelStatus)result;
    }

    /// <summary>
    /// Zeroes +16 and +20 and calls enq with false to set up self, then calls eng with _Right, offset
    /// 0 and count uint.MaxValue. self is returned so the call can be chained.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.st* ene(std.st* self, std.st* _Right)
    {
        *(int*)((nint)self + 16) = 0;
        *(int*)((nint)self + 20) = 0;
        enq(self, false, 0u);
        eng(self, _Right, 0u, uint.MaxValue);
        return self;
    }

    /// <summary>
    /// Runs only the set-up steps the copy overload starts with, without any source.
    /// </summary>
    internal static unsafe std.st* ene(std.st* self)
    {
        *(int*)((nint)self + 16) = 0;
        *(int*)((nint)self + 20) = 0;
        enq(self, false, 0u);
        return self;
    }

    /// <summary>
    /// Sets self up as the other overloads do, then measures _Ptr up to its first NUL byte and passes
    /// that length to eng.
    /// </summary>
    internal static unsafe std.st* ene(std.st* self, sbyte* _Ptr)
    {
        *(int*)((nint)self + 16) = 0;
        *(int*)((nint)self + 20) = 0;
        enq(self, false, 0u);
        uint count = 0u;
        // The scan below pre-increments, so it starts at index 1. The first byte is therefore
        // tested here, and a leading NUL leaves count at 0.
        if (*_Ptr != 0)
        {
            sbyte* ptr = _Ptr;
            while (*++ptr != 0)
            {
            }

            // Example: for the bytes a, b, c followed by NUL, ptr stops at index 3 and count is 3.
            // The terminator is never counted.
            count = (uint)(nint)(ptr - _Ptr);
        }

        eng(self, _Ptr, count);
        return self;
    }

    /// <summary>
    /// Calls enq with true, the same call _CastDestroyCastChannelContext makes before delete.
    /// </summary>
    internal static unsafe void enf(std.st* self)
    {
        enq(self, true, 0u);
    }

    /// <summary>
    /// Forwards with offset 0 and count uint.MaxValue, the arguments the message setters also use.
    /// </summary>
    internal static unsafe std.st* eng(std.st* self, std.st* _Right)
    {
        return eng(self, _Right, 0u, uint.MaxValue);
    }

    /// <summary>
    /// Same NUL scan as the C-string ene overload, but self is not set up first, so it must already be
    /// set up.
    /// </summary>
    internal static unsafe std.st* eng(std.st* self, sbyte* _Ptr)
    {
        uint count = 0u;
        if (*_Ptr != 0)
        {
            sbyte* ptr = _Ptr;
            while (*++ptr != 0)
            {
            }

            count = (uint)(nint)(ptr - _Ptr);
        }

        return eng(self, _Ptr, count);
    }

    /// <summary>
    /// Returns the word at +16 as unsigned. enm below is identical.
    /// </summary>
    internal static unsafe uint eni(std.st* self)
    {
        return (uint)(*(int*)((nint)self + 16));
    }

    /// <summary>
    /// Measures _Ptr to its first NUL and forwards _Off and the length to the four-argument enk.
    /// </summary>
    internal static unsafe uint enk(std.st* self, sbyte* _Ptr, uint _Off)
    {
        uint count = 0u;
        if (*_Ptr != 0)
        {
            sbyte* ptr = _Ptr;
            while (*++ptr != 0)
            {
            }

            count = (uint)(nint)(ptr - _Ptr);
        }

        return enk(self, _Ptr, _Off, count);
    }

    /// <summary>
    /// Picks the data address of _Right from the word at +20. At 16 or more the first word is taken
    /// as a pointer; below 16 the object's own address is used. Example: 15 selects the inline
    /// bytes and 16 selects the pointer.
    /// </summary>
    internal static unsafe int enl(std.st* self, std.st* _Right)
    {
        uint num = (uint)(*(int*)((nint)_Right + 16));
        sbyte* ptr;
        if (16u <= (uint)(*(int*)((nint)_Right + 20)))
        {
            ptr = (sbyte*)*(int*)_Right;
        }
        else
        {
            ptr = (sbyte*)_Right;
        }

        // Passes position 0 and the word at +16 of self as the range on self's side, and _Right's data
        // address and +16 word on the other side.
        return enl(self, 0u, (uint)(*(int*)((nint)self + 16)), ptr, num);
    }

    internal static unsafe int enl(std.st* self, sbyte* _Ptr)
    {
        uint num = 0u;
        if (*_Ptr != 0)
        {
            sbyte* ptr = _Ptr;
            while (*++ptr != 0)
            {
            }

            num = (uint)(nint)(ptr - _Ptr);
        }

        // Same as the overload above, but the length comes from a NUL scan of _Ptr.
        return enl(self, 0u, (uint)(*(int*)((nint)self + 16)), _Ptr, num);
    }

    internal static unsafe uint enm(std.st* self)
    {
        return (uint)(*(int*)((nint)self + 16));
    }

    /// <summary>
    /// Returns true only when _Ptr lies in the half-open range from self's data address to that
    /// address plus the word at +16. A null _Ptr gives false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool enp(std.st* self, sbyte* _Ptr)
    {
        if (_Ptr != null)
        {
            uint num = (uint)(*(int*)((nint)self + 20));
            sbyte* ptr;
            // Uses the same threshold of 16 on +20 as enl to choose between the stored pointer and
            // the inline bytes.
            if (16u <= num)
            {
                ptr = (sbyte*)*(int*)self;
            }
            else
            {
                ptr = (sbyte*)self;
            }

            if ((nuint)_Ptr >= (nuint)(nint)ptr)
            {
                nint num2;
                if (16u <= num)
                {
                    num2 = *(int*)self;
                }
                else
                {
                    num2 = (nint)self;
                }

                // Example: data at address 1000 with +16 equal to 5 accepts 1000 through 1004 and
                // rejects 1005.
                if ((nuint)(*(int*)((nint)self + 16) + num2) > (nuint)(nint)_Ptr)
                {
                    return true;
                }
            }
        }

        return false;
    }

    internal static unsafe std.un* ens(std.un* self)
    {
        return self;
    }

    /// <summary>
    /// Zeroes the words at +16 and +20 of self. A_0 is not read.
    /// </summary>
    internal static unsafe std.uo* ent(std.uo* self, std.un* A_0)
    {
        *(int*)((nint)self + 16) = 0;
        *(int*)((nint)self + 20) = 0;
        return self;
    }

    internal static unsafe std.up* enu(std.uo* self, std.up* _Al)
    {
        return _Al;
    }

    internal static unsafe std.up* env(std.up* self, std.up* _Al)
    {
        return _Al;
    }

    /// <summary>
    /// Returns a fixed value no matter what self holds.
    /// </summary>
    internal static unsafe uint eny(std.st* self)
    {
        return 4294967294u;
    }

    internal static unsafe std.up* eob(std.up* self)
    {
        return self;
    }

    internal static unsafe std.up* eob(std.up* self, std.un* _Right)
    {
        return self;
    }

    /// <summary>
    /// Deletes _Ptr. _Count is not used.
    /// </summary>
    internal static unsafe void eoc(std.up* self, sbyte* _Ptr, uint _Count)
    {
        delete(_Ptr);
    }

    internal static unsafe std.un* eod(std.un* self, std.un* _Al)
    {
        return self;
    }

    /// <summary>
    /// Zeroes +16 and +20 and nothing else.
    /// </summary>
    internal static unsafe std.us* eoe(std.us* self)
    {
        *(int*)((nint)self + 16) = 0;
        *(int*)((nint)self + 20) = 0;
        return self;
    }

    internal static unsafe std.un* eof(std.un* self, std.un* _Al)
    {
        return _Al;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.un* ens(std.un* self, std.un* A_0)
    {
        return self;
    }

    internal static unsafe void eog(std.un* self, sbyte* _Ptr, uint __unnamed001)
    {
        delete(_Ptr);
    }

    internal static unsafe sbyte* eoh(std.up* self, uint _Count)
    {
        void* result = null;
        if (_Count != 0)
        {
            if (4294967295u < _Count)
            {
                ThrowBadAlloc();
                return null;
            }

            result = @new(_Count);
            if (result == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }

        return (sbyte*)result;
    }

    /// <summary>
    /// Returns uint.MaxValue without reading self.
    /// </summary>
    internal static unsafe uint eoi(std.up* self)
    {
        return uint.MaxValue;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.uv* eoj(std.uv* self, std.uv* A_0)
    {
        return self;
    }

    /// <summary>
    /// Same allocation steps as eoh, but takes a std.un receiver that it does not read.
    /// </summary>
    internal static unsafe sbyte* eok(std.un* self, uint _Count)
    {
        void* result = null;
        if (_Count != 0)
        {
            if (4294967295u < _Count)
            {
                ThrowBadAlloc();
                return null;
            }

            result = @new(_Count);
            if (result == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }

        return (sbyte*)result;
    }

    internal static unsafe uint eol(std.un* self)
    {
        return uint.MaxValue;
    }

    internal static unsafe uint eom(std.un* self)
    {
        return uint.MaxValue;
    }

    /// <summary>
    /// When _Ptr is non-null, copies one 32-bit word from _Val into _Ptr. A null _Ptr is skipped
    /// and the flag is still set.
    /// </summary>
    internal static unsafe void eoq(std.up* self, sbyte** _Ptr, sbyte** _Val)
    {
        sbyte** ptr = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *(int*)_Ptr = *(int*)_Val;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(ptr, _Ptr);
            }
        }
    }

    internal static unsafe void eor(std.up* self, sbyte** _Ptr)
    {
    }

    internal static unsafe sbyte* eos(sbyte* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Same allocation steps as eoh. The second parameter is ignored.
    /// </summary>
    internal static unsafe sbyte* eot(uint _Count, sbyte* __unnamed001)
    {
        void* result = null;
        if (_Count != 0)
        {
            if (4294967295u < _Count)
            {
                ThrowBadAlloc();
                return null;
            }

            result = @new(_Count);
            if (result == null)
            {
                ThrowBadAlloc();
                return null;
            }
        }

        return (sbyte*)result;
    }

    internal static unsafe sbyte** eoz(sbyte** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same word copy as eoq. Only the first parameter's type differs.
    /// </summary>
    internal static unsafe void epa(std.un* _Al, sbyte** _Ptr, sbyte** _Val)
    {
        sbyte** ptr = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *(int*)_Ptr = *(int*)_Val;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(ptr, _Ptr);
            }
        }
    }

    internal static unsafe void epb(std.un* _Al, sbyte** _Ptr)
    {
    }

    /// <summary>
    /// Same word copy as eoq and epa.
    /// </summary>
    internal static unsafe void epc(std.un* self, sbyte** _Ptr, sbyte** _Val)
    {
        sbyte** ptr = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *(int*)_Ptr = *(int*)_Val;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(ptr, _Ptr);
            }
        }
    }

    internal static unsafe void epd(std.un* self, sbyte** _Ptr)
    {
    }

    /// <summary>
    /// Calls eww with the arguments in reverse order, destination first and source second.
    /// </summary>
    internal static unsafe void epp(std.st* from, std.st* to)
    {
        eww(to, from);
    }

    /// <summary>
    /// Zeroes the first four words of the repeated-field base and returns it.
    /// </summary>
    internal static unsafe google.protobuf.@internal.RepeatedPtrFieldBase* epq(google.protobuf.@internal.RepeatedPtrFieldBase* self)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
        return self;
    }

    /// <summary>
    /// Returns the second word, which epq sets to zero. eri reads the same word for the base at +44
    /// of an AuthResponse.
    /// </summary>
    internal static unsafe int epr(google.protobuf.@internal.RepeatedPtrFieldBase* self)
    {
        return *(int*)((nint)self + 4);
    }

    /// <summary>
    /// Returns the address self+4 itself, not a pointer stored there. eps and ept are identical.
    /// </summary>
    internal static unsafe std.st* eps(extensions.core_api.cast_channel.CastMessage* self)
    {
        return (std.st*)((nint)self + 4);
    }

    internal static unsafe std.st* ept(extensions.core_api.cast_channel.CastMessage* self)
    {
        return (std.st*)((nint)self + 4);
    }

    /// <summary>
    /// Returns the word at +32 as is, with no locking or computation.
    /// </summary>
    internal static unsafe int epu(extensions.core_api.cast_channel.CastMessage* self)
    {
        return *(int*)((nint)self + 32);
    }

    /// <summary>
    /// Same self+4 address arithmetic as eps, applied to AuthChallenge. The AuthResponse, AuthError
    /// and DeviceAuthMessage accessors below repeat it.
    /// </summary>
    internal static unsafe std.st* epv(extensions.core_api.cast_channel.AuthChallenge* self)
    {
        return (std.st*)((nint)self + 4);
    }

    internal static unsafe std.st* epw(extensions.core_api.cast_channel.AuthChallenge* self)
    {
        return (std.st*)((nint)self + 4);
    }

    internal static unsafe int epx(extensions.core_api.cast_channel.AuthChallenge* self)
    {
        return *(int*)((nint)self + 32);
    }

    internal static unsafe std.st* epy(extensions.core_api.cast_channel.AuthResponse* self)
    {
        return (std.st*)((nint)self + 4);
    }

    internal static unsafe std.st* epz(extensions.core_api.cast_channel.AuthResponse* self)
    {
        return (std.st*)((nint)self + 4);
    }

    internal static unsafe int eqa(extensions.core_api.cast_channel.AuthResponse* self)
    {
        return *(int*)((nint)self + 32);
    }

    internal static unsafe std.st* eqb(extensions.core_api.cast_channel.AuthError* self)
    {
        return (std.st*)((nint)self + 4);
    }

    internal static unsafe std.st* eqc(extensions.core_api.cast_channel.AuthError* self)
    {
        return (std.st*)((nint)self + 4);
    }

    internal static unsafe int eqd(extensions.core_api.cast_channel.AuthError* self)
    {
        return *(int*)((nint)self + 32);
    }

    internal static unsafe std.st* eqe(extensions.core_api.cast_channel.DeviceAuthMessage* self)
    {
        return (std.st*)((nint)self + 4);
    }

    internal static unsafe std.st* eqf(extensions.core_api.cast_channel.DeviceAuthMessage* self)
    {
        return (std.st*)((nint)self + 4);
    }

    internal static unsafe int eqg(extensions.core_api.cast_channel.DeviceAuthMessage* self)
    {
        return *(int*)((nint)self + 32);
    }

    /// <summary>
    /// Bit 1 of the word at +28 belongs to the protocol-version value at +44 that eqi reads.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool eqh(extensions.core_api.cast_channel.CastMessage* self)
    {
        return (byte)((uint)(*(int*)((nint)self + 28)) & 1u) != 0;
    }

    internal static unsafe extensions.core_api.cast_channel.CastMessage_ProtocolVersion eqi(extensions.core_api.cast_channel.CastMessage* self)
    {
        return (extensions.core_api.cast_channel.CastMessage_ProtocolVersion)(*(int*)((nint)self + 44));
    }

    /// <summary>
    /// Example for this and the tests below: a word of 0x0A at +28 makes eqj and eqn true and eqh
    /// and eql false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool eqj(extensions.core_api.cast_channel.CastMessage* self)
    {
        return (byte)((uint)(*(int*)((nint)self + 28)) >> 1 & 1u) != 0;
    }

    /// <summary>
    /// Mutable getter for the field at +36: sets bit 2, replaces an EmptyString pointer with a newly
    /// allocated object, and returns the stored pointer, which is never EmptyString afterwards.
    /// </summary>
    internal static unsafe std.st* eqk(extensions.core_api.cast_channel.CastMessage* self)
    {
        *(int*)((nint)self + 28) = *(int*)((nint)self + 28) | 2;
        if ((nint)(nuint)(uint)(*(int*)((nint)self + 36)) != (nint)EmptyString)
        {
        }
        else
        {
            std.st* ptr = (std.st*)@new(24u);
            bool constructed = false;
            try
            {
                if (ptr != null)
                {
                    *(int*)((nint)ptr + 16) = 0;
                    *(int*)((nint)ptr + 20) = 0;
                    enq(ptr, false, 0u);
                }

                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(ptr);
                }
            }
            *(int*)((nint)self + 36) = (int)ptr;
        }

        return (std.st*)*(int*)((nint)self + 36);
    }

    /// <summary>
    /// Tests bit 4, which eqm sets for the field at +40.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool eql(extensions.core_api.cast_channel.CastMessage* self)
    {
        return (byte)((uint)(*(int*)((nint)self + 28)) >> 2 & 1u) != 0;
    }

    /// <summary>
    /// Same replace-once pattern as eqk, for the field at +40 with bit 4.
    /// </summary>
    internal static unsafe std.st* eqm(extensions.core_api.cast_channel.CastMessage* self)
    {
        *(int*)((nint)self + 28) = *(int*)((nint)self + 28) | 4;
        if ((nint)(nuint)(uint)(*(int*)((nint)self + 40)) != (nint)EmptyString)
        {
        }
        else
        {
            std.st* ptr = (std.st*)@new(24u);
            bool constructed = false;
            try
            {
                if (ptr != null)
                {
                    *(int*)((nint)ptr + 16) = 0;
                    *(int*)((nint)ptr + 20) = 0;
                    enq(ptr, false, 0u);
                }

                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(ptr);
                }
            }
            *(int*)((nint)self + 40) = (int)ptr;
        }

        return (std.st*)*(int*)((nint)self + 40);
    }

    /// <summary>
    /// Tests bit 8, which emu and eqo set for the field at +52.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool eqn(extensions.core_api.cast_channel.CastMessage* self)
    {
        return (byte)((uint)(*(int*)((nint)self + 28)) >> 3 & 1u) != 0;
    }

    /// <summary>
    /// Mutable counterpart of emu. It sets bit 8, allocates over EmptyString if needed, and returns the
    /// object so a caller can fill it in place.
    /// </summary>
    internal static unsafe std.st* eqo(extensions.core_api.cast_channel.CastMessage* self)
    {
        *(int*)((nint)self + 28) = *(int*)((nint)self + 28) | 8;
        if ((nint)(nuint)(uint)(*(int*)((nint)self + 52)) != (nint)EmptyString)
        {
        }
        else
        {
            std.st* ptr = (std.st*)@new(24u);
            bool constructed = false;
            try
            {
                if (ptr != null)
                {
                    *(int*)((nint)ptr + 16) = 0;
                    *(int*)((nint)ptr + 20) = 0;
                    enq(ptr, false, 0u);
                }

                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(ptr);
                }
            }
            *(int*)((nint)self + 52) = (int)ptr;
        }

        return (std.st*)*(int*)((nint)self + 52);
    }

    /// <summary>
    /// Tests bit 16, set by emv and emx for the value at +48.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool eqp(extensions.core_api.cast_channel.CastMessage* self)
    {
        return (byte)((uint)(*(int*)((nint)self + 28)) >> 4 & 1u) != 0;
    }

    /// <summary>
    /// Tests bit 32 for the field at +56.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool eqq(extensions.core_api.cast_channel.CastMessage* self)
    {
        return (byte)((uint)(*(int*)((nint)self + 28)) >> 5 & 1u) != 0;
    }

    /// <summary>
    /// Mutable getter for +56. After it returns, emz also yields the new pointer instead of EmptyString.
    /// </summary>
    internal static unsafe std.st* eqr(extensions.core_api.cast_channel.CastMessage* self)
    {
        *(int*)((nint)self + 28) = *(int*)((nint)self + 28) | 32;
        if ((nint)(nuint)(uint)(*(int*)((nint)self + 56)) != (nint)EmptyString)
        {
        }
        else
        {
            std.st* ptr = (std.st*)@new(24u);
            bool constructed = false;
            try
            {
                if (ptr != null)
                {
                    *(int*)((nint)ptr + 16) = 0;
                    *(int*)((nint)ptr + 20) = 0;
                    enq(ptr, false, 0u);
                }

                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(ptr);
                }
            }
            *(int*)((nint)self + 56) = (int)ptr;
        }

        return (std.st*)*(int*)((nint)self + 56);
    }

    /// <summary>
    /// Tests bit 64 for the field at +60.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool eqs(extensions.core_api.cast_channel.CastMessage* self)
    {
        return (byte)((uint)(*(int*)((nint)self + 28)) >> 6 & 1u) != 0;
    }

    /// <summary>
    /// Mutable getter for +60 with bit 64, following the same steps as eqr.
    /// </summary>
    internal static unsafe std.st* eqt(extensions.core_api.cast_channel.CastMessage* self)
    {
        *(int*)((nint)self + 28) = *(int*)((nint)self + 28) | 64;
        if ((nint)(nuint)(uint)(*(int*)((nint)self + 60)) != (nint)EmptyString)
        {
        }
        else
        {
            std.st* ptr = (std.st*)@new(24u);
            bool constructed = false;
            try
            {
                if (ptr != null)
                {
                    *(int*)((nint)ptr + 16) = 0;
                    *(int*)((nint)ptr + 20) = 0;
                    enq(ptr, false, 0u);
                }

                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(ptr);
                }
            }
            *(int*)((nint)self + 60) = (int)ptr;
        }

        return (std.st*)*(int*)((nint)self + 60);
    }

    /// <summary>
    /// AuthChallenge keeps its presence word at +28 like CastMessage. Bit 1 covers the algorithm
    /// value at +36.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool equ(extensions.core_api.cast_channel.AuthChallenge* self)
    {
        return (byte)((uint)(*(int*)((nint)self + 28)) & 1u) != 0;
    }

    internal static unsafe void eqv(extensions.core_api.cast_channel.AuthChallenge* self)
    {
        *(int*)((nint)self + 28) = *(int*)((nint)self + 28) | 1;
    }

    /// <summary>
    /// Returns the raw word at +36 whether or not bit 1 is set.
    /// </summary>
    internal static unsafe extensions.core_api.cast_channel.SignatureAlgorithm eqw(extensions.core_api.cast_channel.AuthChallenge* self)
    {
        return (extensions.core_api.cast_channel.SignatureAlgorithm)(*(int*)((nint)self + 36));
    }

    /// <summary>
    /// Sets bit 1, then stores the value unchecked.
    /// </summary>
    internal static unsafe void eqx(extensions.core_api.cast_channel.AuthChallenge* self, extensions.core_api.cast_channel.SignatureAlgorithm value)
    {
        *(int*)((nint)self + 28) = *(int*)((nint)self + 28) | 1;
        *(int*)((nint)self + 36) = (int)value;
    }

    /// <summary>
    /// AuthResponse bit 1 covers the pointer field at +36.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool eqy(extensions.core_api.cast_channel.AuthResponse* self)
    {
        return (byte)((uint)(*(int*)((nint)self + 28)) & 1u) != 0;
    }

    internal static unsafe void eqz(extensions.core_api.cast_channel.AuthResponse* self)
    {
        *(int*)((nint)self + 28) = *(int*)((nint)self + 28) | 1;
    }

    /// <summary>
    /// Raw read of +36 without allocation, so the result can be EmptyString. erc is the allocating form.
    /// </summary>
    internal static unsafe std.st* era(extensions.core_api.cast_channel.AuthResponse* self)
    {
        return (std.st*)*(int*)((nint)self + 36);
    }

    /// <summary>
    /// Sets bit 1, allocates over EmptyString once, then gives the stored object to eng with offset 0 and
    /// count uint.MaxValue.
    /// </summary>
    internal static unsafe void erb(extensions.core_api.cast_channel.AuthResponse* self, std.st* value)
    {
        *(int*)((nint)self + 28) = *(int*)((nint)self + 28) | 1;
        if ((nint)(nuint)(uint)(*(int*)((nint)self + 36)) != (nint)EmptyString)
        {
        }
        else
        {
            std.st* ptr = (std.st*)@new(24u);
            bool constructed = false;
            try
            {
                if (ptr != null)
                {
                    *(int*)((nint)ptr + 16) = 0;
                    *(int*)((nint)ptr + 20) = 0;
                    enq(ptr, false, 0u);
                }

                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(ptr);
                }
            }
            *(int*)((nint)self + 36) = (int)ptr;
        }

        eng((std.st*)*(int*)((nint)self + 36), value, 0u, uint.MaxValue);
    }

    /// <summary>
    /// Returns the field at +36 after the same replace-once steps, for callers that write into it
    /// directly.
    /// </summary>
    internal static unsafe std.st* erc(extensions.core_api.cast_channel.AuthResponse* self)
    {
        *(int*)((nint)self + 28) = *(int*)((nint)self + 28) | 1;
        if ((nint)(nuint)(uint)(*(int*)((nint)self + 36)) != (nint)EmptyString)
        {
        }
        else
        {
            std.st* ptr = (std.st*)@new(24u);
            bool constructed = false;
            try
            {
                if (ptr != null)
                {
                    *(int*)((nint)ptr + 16) = 0;
                    *(int*)((nint)ptr + 20) = 0;
                    enq(ptr, false, 0u);
                }

                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(ptr);
                }
            }
            *(int*)((nint)self + 36) = (int)ptr;
        }

        return (std.st*)*(int*)((nint)self + 36);
    }

    /// <summary>
    /// Tests bit 2, which ere, erg and erh set for the field at +40.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool erd(extensions.core_api.cast_channel.AuthResponse* self)
    {
        return (byte)((uint)(*(int*)((nint)self + 28)) >> 1 & 1u) != 0;
    }

    internal static unsafe void ere(extensions.core_api.cast_channel.AuthResponse* self)
    {
        *(int*)((nint)self + 28) = *(int*)((nint)self + 28) | 2;
    }

    /// <summary>
    /// Raw read of the pointer at +40, which may still be EmptyString.
    /// </summary>
    internal static unsafe std.st* erf(extensions.core_api.cast_channel.AuthResponse* self)
    {
        return (std.st*)*(int*)((nint)self + 40);
    }

    /// <summary>
    /// Same setter pattern as erb, for +40 and bit 2.
    /// </summary>
    internal static unsafe void erg(extensions.core_api.cast_channel.AuthResponse* self, std.st* value)
    {
        *(int*)((nint)self + 28) = *(int*)((nint)self + 28) | 2;
        if ((nint)(nuint)(uint)(*(int*)((nint)self + 40)) != (nint)EmptyString)
        {
        }
        else
        {
            std.st* ptr = (std.st*)@new(24u);
            bool constructed = false;
            try
            {
                if (ptr != null)
                {
                    *(int*)((nint)ptr + 16) = 0;
                    *(int*)((nint)ptr + 20) = 0;
                    enq(ptr, false, 0u);
                }

                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(ptr);
                }
            }
            *(int*)((nint)self + 40) = (int)ptr;
        }

        eng((std.st*)*(int*)((nint)self + 40), value, 0u, uint.MaxValue);
    }

    /// <summary>
    /// Mutable getter for +40. Once it has run, erf returns the allocated object.
    /// </summary>
    internal static unsafe std.st* erh(extensions.core_api.cast_channel.AuthResponse* self)
    {
        *(int*)((nint)self + 28) = *(int*)((nint)self + 28) | 2;
        if ((nint)(nuint)(uint)(*(int*)((nint)self + 40)) != (nint)EmptyString)
        {
        }
        else
        {
            std.st* ptr = (std.st*)@new(24u);
            bool constructed = false;
            try
            {
                if (ptr != null)
                {
                    *(int*)((nint)ptr + 16) = 0;
                    *(int*)((nint)ptr + 20) = 0;
                    enq(ptr, false, 0u);
                }

                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete(ptr);
                }
            }
            *(int*)((nint)self + 40) = (int)ptr;
        }

        return (std.st*)*(int*)((nint)self + 40);
    }

    /// <summary>
    /// Reads +48, which is the second word of the repeated-field base at +44, the word epr returns
    /// for a base.
    /// </summary>
    internal static unsafe int eri(extensions.core_api.cast_channel.AuthResponse* self)
    {
        return *(int*)((nint)self + 48);
    }

    /// <summary>
    /// Passes the base at self+44 and index unchanged to eyu, so any bounds rule is eyu's.
    /// </summary>
    internal static unsafe std.st* erj(extensions.core_api.cast_channel.AuthResponse* self, int index)
    {
        return eyu((google.protobuf.@internal.RepeatedPtrFieldBase*)((nint)self + 44), index);
    }

    /// <summary>
    /// Hands the base at self+44 to eyv.
    /// </summary>
    internal static unsafe std.st* erk(extensions.core_api.cast_channel.AuthResponse* self)
    {
        return eyv((google.protobuf.@internal.RepeatedPtrFieldBase*)((nint)self + 44));
    }

    /// <summary>
    /// Tests bit 8, the bit erm sets.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool erl(extensions.core_api.cast_channel.AuthResponse* self)
    {
        return (byte)((uint)(*(int*)((nint)self + 28)) >> 3 & 1u) != 0;
    }

    internal static unsafe void erm(extensions.core_api.cast_channel.AuthResponse* self)
    {
        *(int*)((nint)self + 28) = *(int*)((nint)self + 28) | 8;
    }

    /// <summary>
    /// Reads the word at +60 without checking bit 8.
    /// </summary>
    internal static unsafe extensions.core_api.cast_channel.SignatureAlgorithm ern(extensions.core_api.cast_channel.AuthResponse* self)
    {
        return (extensions.core_api.cast_channel.SignatureAlgorithm)(*(int*)((nint)self + 60));
    }
}

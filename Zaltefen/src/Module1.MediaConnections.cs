/*
 * Reads and writes fixed-layout native structs for AirPlay and Cast media connections, Cast screen
 * mirroring and mDNS device enumeration, and routes native callbacks to managed objects. Each
 * connection is a raw pointer, and each field is read or written at a byte offset. Retained string
 * objects are held as 32-bit values: setters release the old one before storing a new one, and
 * destroy routines release them before `free`. Mirroring frames are queued under a shared critical
 * section, then a condition is signaled to wake the sending side. Timeouts and errors move a
 * mirroring connection into the error state and stop it. Licensing and sender-engine callbacks
 * receive a GCHandle as context and recover the managed object from it.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

internal partial class Module1
{
    /// <summary>
    /// Returns the double stored 232 bytes into the AirPlay connection struct, with no null check
    /// on `self`.
    /// </summary>
    internal static unsafe double APOAirPlayMediaConnectionGetDuration(_APOAirPlayMediaConnection* self)
    {
        return *(double*)((byte*)self + 232);
    }

    /// <summary>
    /// Returns the double 240 bytes into the AirPlay struct, the slot right after the one the
    /// duration getter reads.
    /// </summary>
    internal static unsafe double APOAirPlayMediaConnectionGetPosition(_APOAirPlayMediaConnection* self)
    {
        return *(double*)((byte*)self + 240);
    }

    /// <summary>
    /// Fills two 16-byte buffers from 32 bytes drawn from the platform cryptographic random
    /// generator. Bytes are interleaved: even-indexed random bytes go to the key and odd-indexed
    /// ones to the IV. For example, pass 0 writes key[0]=random[0] and iv[0]=random[1], and pass 15
    /// writes key[15]=random[30] and iv[15]=random[31]. Both buffers must hold at least 16 bytes.
    /// </summary>
    internal static unsafe void APOAirPlayMediaConnectionGenerateKeyIV(byte* key, byte* iv)
    {
        byte* source = iv;
        uint remaining;
        // The distance between the two buffers lets one walking pointer reach both:
        // `source[keyOffset]` lands on key[i] while `*source` is iv[i].
        int keyOffset = (int)(key - iv);
        byte[] randomBytes = new byte[32];
        // The generator is disposed as soon as the 32 bytes are drawn, before the copy loop runs.
        using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
        {
            rng.GetBytes(randomBytes);
        }
        int index = 0;
        // Sixteen passes consume two random bytes each, so all 32 are used exactly once.
        remaining = 16;
        do
        {
            source[keyOffset] = randomBytes[index++];
            *(source) = randomBytes[index++];
            source += 1;
            remaining -= 1;
        }
        while (remaining > 0);
    }

    /// <summary>
    /// Returns without acting on any argument; it exists only to fit the accept-callback signature.
    /// </summary>
    internal static unsafe void SocketDidAcceptCallback(_SQSocketSet* socketSet, int parentTag, int newFd, sockaddr* remoteaddr, void* context)
    {
        return;
    }

    /// <summary>
    /// Returns without acting on any argument; it exists only to fit the send-callback signature.
    /// </summary>
    internal static unsafe void SocketDidSendCallback(_SQSocketSet* socketSet, int tag, int sendTag, uint bytesSent, void* context)
    {
        return;
    }

    /// <summary>
    /// Replaces the server address held in the first slot of the Cast connection and stores the
    /// port as a 16-bit value 4 bytes in. The old address is released and the new one retained, so
    /// the struct owns one reference to whatever it holds. Passing null clears the address without
    /// retaining anything.
    /// </summary>
    internal static unsafe void APOCastMediaConnectionSetAddressAndPort(_APOCastMediaConnection* self, _SQString* serverAddress, ushort port)
    {
        // The address slot holds a pointer-sized value read as `uint`, and zero means no address
        // is held.
        uint previousAddress = *(uint*)self;
        if (previousAddress != 0)
        {
            // The slot is zeroed after release so it never points at a released object, even if
            // the new value is null.
            SQObjectRelease((void*)previousAddress);
            *(int*)self = 0;
        }
        if (serverAddress != null)
        {
            SQObjectRetain(serverAddress);
        }
        *(_SQString**)self = serverAddress;
        *(ushort*)((byte*)self + 4) = port;
    }

    /// <summary>
    /// Error hook for the Cast channel: the context passed at registration is the media connection,
    /// which is put into its error state.
    /// </summary>
    internal static unsafe void _APOCastMediaApplicationError(CastChannelContext* castChannelContext, void* context)
    {
        APOCastMediaConnectionSetError((_APOCastMediaConnection*)context);
    }

    /// <summary>
    /// Tears down a Cast media connection. It stops the connection, releases the subtitle language,
    /// MIME type and server address, then frees the struct. A null pointer is ignored.
    /// </summary>
    internal static unsafe void APOCastMediaConnectionDestroy(_APOCastMediaConnection* self)
    {
        if (self != null)
        {
            // The byte 24 bytes in is set before `Stop` runs, so any nested call to this routine
            // made while stopping finds it nonzero and returns without releasing or freeing a
            // second time.
            if (*(byte*)((byte*)self + 24) == 0)
            {
                *(sbyte*)((byte*)self + 24) = (sbyte)1;
                APOCastMediaConnectionStop(self);
                uint subtitleLanguage = *(uint*)((byte*)self + 108);
                if (subtitleLanguage != 0)
                {
                    SQObjectRelease((void*)subtitleLanguage);
                }
                *(int*)((byte*)self + 108) = (int)(0);
                // Unlike the subtitle slot, this slot is zeroed only when it held a value, since
                // it is already zero otherwise.
                uint mimeType = *(uint*)((byte*)self + 16);
                if (mimeType != 0)
                {
                    SQObjectRelease((void*)mimeType);
                    *(int*)((byte*)self + 16) = (int)(0);
                }
                uint serverAddress = *(uint*)self;
                if (serverAddress != 0)
                {
                    SQObjectRelease((void*)serverAddress);
                    *(int*)self = 0;
                }
                // After this call `self` is invalid, and callers must not touch the connection
                // again.
                free(self);
            }
        }
    }

    /// <summary>
    /// Accepts a password but stores nothing and returns.
    /// </summary>
    internal static unsafe void APOCastMediaConnectionSetSavedPassword(_APOCastMediaConnection* self, _SQString* password)
    {
        return;
    }

    /// <summary>
    /// Stores the subtitle mode 104 bytes in and replaces the language string 108 bytes in with a
    /// new string built from the C string `lang`.
    /// </summary>
    internal static unsafe void APOCastMediaConnectionSetSubtitleSettings(_APOCastMediaConnection* self, APOCastMediaSubtitleMode subtitleMode, sbyte* lang)
    {
        *(int*)((byte*)self + 104) = (int)(subtitleMode);
        // The old language is read before the new one is stored and is released only afterwards,
        // so the slot always holds either the old or the new string.
        _SQString* previousLanguage = *(_SQString**)((byte*)self + 108);
        *(_SQString**)((byte*)self + 108) = SQStringWithCString(lang, 0);
        if (previousLanguage != null)
        {
            SQObjectRelease(previousLanguage);
        }
    }

    /// <summary>
    /// The write happens only when the value differs, which leaves the same result as an
    /// unconditional store.
    /// </summary>
    internal static unsafe void APOCastMediaConnectionSetMediaType(_APOCastMediaConnection* self, APOMediaType type)
    {
        if (*(int*)((byte*)self + 12) != ((int)(type)))
        {
            *(int*)((byte*)self + 12) = (int)(type);
        }
    }

    /// <summary>
    /// Sets the MIME type held 16 bytes in, retaining the new string and releasing the old one. If
    /// the new value equals the current one by `SQObjectEquals`, it returns early and reference
    /// counts are left untouched. Passing null releases the current type and leaves the slot at
    /// zero.
    /// </summary>
    internal static unsafe void APOCastMediaConnectionSetMediaMimeType(_APOCastMediaConnection* self, _SQString* mimeType)
    {
        if (mimeType != null)
        {
            uint currentMimeType = *(uint*)((byte*)self + 16);
            // Equality is checked only when both sides are present, so a null argument always
            // falls through to clearing.
            if (currentMimeType != 0 && SQObjectEquals((void*)currentMimeType, mimeType) != 0)
            {
                return;
            }
        }
        uint previousMimeType = *(uint*)((byte*)self + 16);
        if (previousMimeType != 0)
        {
            SQObjectRelease((void*)previousMimeType);
            *(int*)((byte*)self + 16) = (int)(0);
        }
        if (mimeType != null)
        {
            *(void**)((byte*)self + 16) = SQObjectRetain(mimeType);
        }
    }

    /// <summary>
    /// Returns the connection state as an int stored 28 bytes in, cast to the state enum.
    /// </summary>
    internal static unsafe APNCMediaState APOCastMediaConnectionGetState(_APOCastMediaConnection* self)
    {
        return (APNCMediaState)(*(int*)((byte*)self + 28));
    }

    /// <summary>
    /// The play state lives 96 bytes in, separate from the connection state read by the previous
    /// getter.
    /// </summary>
    internal static unsafe APOMediaPlayState APOCastMediaConnectionGetMediaState(_APOCastMediaConnection* self)
    {
        return (APOMediaPlayState)(*(int*)((byte*)self + 96));
    }

    /// <summary>
    /// The server address is the first field of the struct, the same slot `SetAddressAndPort`
    /// manages. No retain is taken, so the caller does not own the result.
    /// </summary>
    internal static unsafe _SQString* APOCastMediaConnectionGetServerAddress(_APOCastMediaConnection* self)
    {
        return *(_SQString**)self;
    }

    /// <summary>
    /// Returns the media URL pointer 44 bytes in without retaining it.
    /// </summary>
    internal static unsafe _SQString* APOCastMediaConnectionGetMediaURL(_APOCastMediaConnection* self)
    {
        return *(_SQString**)((byte*)self + 44);
    }

    /// <summary>
    /// Starts playback by loading the current media with a flag value of 1 and the double held 48
    /// bytes in.
    /// </summary>
    internal static unsafe void APOCastMediaConnectionStartPlaying(_APOCastMediaConnection* self)
    {
        APOCastMediaConnectionLoadMedia(self, 1, *(double*)((byte*)self + 48));
    }

    /// <summary>
    /// Compares the stored byte against 1 or 0 so the stored flag stays normalized. The result is
    /// the same as always writing.
    /// </summary>
    internal static unsafe void APOCastMediaConnectionSetLoops(_APOCastMediaConnection* self, bool loops)
    {
        if (*(byte*)((byte*)self + 100) != (loops ? 1 : 0))
        {
            *(bool*)((byte*)self + 100) = loops;
        }
    }

    /// <summary>
    /// Returns the double 88 bytes in. Duration and position sit at 72 and 80, so the three
    /// playback doubles are consecutive.
    /// </summary>
    internal static unsafe double APOCastMediaConnectionGetRate(_APOCastMediaConnection* self)
    {
        return *(double*)((byte*)self + 88);
    }

    internal static unsafe double APOCastMediaConnectionGetDuration(_APOCastMediaConnection* self)
    {
        return *(double*)((byte*)self + 72);
    }

    internal static unsafe double APOCastMediaConnectionGetPosition(_APOCastMediaConnection* self)
    {
        return *(double*)((byte*)self + 80);
    }

    /// <summary>
    /// Puts a mirroring connection into the error state unless its state at offset 296 is 0 or 192,
    /// in which case nothing changes. In every other state, reason code 3 is written 292 bytes in
    /// before the state change and stop, so observers of the error state can read why it failed.
    /// </summary>
    internal static unsafe void APOCastMirroringConnectionSetError(_APOCastMirroringConnection* self)
    {
        int state = *(int*)((byte*)self + 296);
        switch (((state)))
        {
            case 0:
                break;
            case 192:
                break;
            default:
                {
                    *(int*)((byte*)self + 292) = (int)(3);
                    APOCastMirroringConnectionSetConnectionState(self, APNCCastMirroringState.APNC_CAST_MIRRORING_STATE_ERROR);
                    APOCastMirroringConnectionStop(self);
                    break;
                }
        }
    }

    /// <summary>
    /// Stops the mirroring connection, disconnects its Cast channel, releases the server address
    /// and frees the struct. A null pointer is ignored. Each slot is zeroed after release, though
    /// the struct itself is freed at the end.
    /// </summary>
    internal static unsafe void APOCastMirroringConnectionDestroy(_APOCastMirroringConnection* self)
    {
        if (self != null)
        {
            APOCastMirroringConnectionStop(self);
            uint castChannel = *(uint*)((byte*)self + 220);
            if (castChannel != 0)
            {
                // The channel slot is cleared after disconnect so the freed channel is not
                // referenced by any later read during teardown.
                CastStopAndDisconnect(castChannel, 0, (0));
                *(int*)((byte*)self + 220) = (int)(0);
            }
            uint serverAddress = *(uint*)self;
            if (serverAddress != 0)
            {
                SQObjectRelease((void*)serverAddress);
                *(int*)self = 0;
            }
            free(self);
        }
    }

    /// <summary>
    /// Accepts a password but stores nothing and returns.
    /// </summary>
    internal static unsafe void APOCastMirroringConnectionSetSavedPassword(_APOCastMirroringConnection* self, _SQString* password)
    {
        return;
    }

    /// <summary>
    /// Sends a packet through the UDP server stored 200 bytes into the context. The destination is
    /// the socket address embedded inline 204 bytes in, with a fixed length of 16. The send call's
    /// result is returned unchanged.
    /// </summary>
    internal static unsafe int CastMirroringSendPacketCallback(void* context, byte* bytes, uint length)
    {
        return (SQUDPServerSendTo(*(_SQUDPServer**)((byte*)context + 200), bytes, length, ((sockaddr*)((byte*)context + 204)), 16));
    }

    /// <summary>
    /// Runs on the UDP server's timer. It takes the connection's lock at offset 172, resets the int
    /// at offset 196 from 3 to 0 (any other value is left as is), and signals the condition at
    /// offset 132 so a waiting thread re-checks state.
    /// </summary>
    internal static unsafe void CastMirroringOutputBufferTickler(_SQUDPServer* udpServer, void* context)
    {
        void* criticalSection = (byte*)context + 172;
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)criticalSection);
        if (*(int*)((byte*)context + 196) == 3)
        {
            *(int*)((byte*)context + 196) = (int)(0);
        }
        _SQConditionSignal((_SQCondition*)((byte*)context + 132));
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)criticalSection);
    }

    /// <summary>
    /// Queues a video frame on the RTP source at offset 240 only when video is enabled (the int
    /// `GetVideoEnabled` reads) or the caller sets `ignoreDisabled`. Queueing and signaling the
    /// condition at offset 92 both happen under the lock at offset 172. That lock is shared with
    /// the audio path and the tickler, so queue updates are serialized.
    /// </summary>
    internal static unsafe void APOCastMirroringConnectionSendFrame(_APOCastMirroringConnection* self, byte* bitstream, uint bitstreamLength, timeval* captureTime, int isKeyFrame, int ignoreDisabled)
    {
        if (*(int*)((byte*)self + 16) != 0 || ignoreDisabled != 0)
        {
            EnterCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)self + 172));
            CastRTPSourceAddFrameToQueue(*(_CastRTPSource**)((byte*)self + 240), bitstream, bitstreamLength, captureTime, isKeyFrame);
            _SQConditionSignal((_SQCondition*)((byte*)self + 92));
            LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)self + 172));
        }
    }

    /// <summary>
    /// Queues audio on the RTP source at offset 236 under the same lock and condition as video, and
    /// marks every audio frame as a key frame by passing 1.
    /// </summary>
    internal static unsafe void APOCastMirroringConnectionSendAudioFrame(_APOCastMirroringConnection* self, byte* bitstream, uint bitstreamLength, timeval* captureTime)
    {
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)self + 172));
        CastRTPSourceAddFrameToQueue(*(_CastRTPSource**)((byte*)self + 236), bitstream, bitstreamLength, captureTime, 1);
        _SQConditionSignal((_SQCondition*)((byte*)self + 92));
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)self + 172));
    }

    /// <summary>
    /// Returns the audio-enabled int 12 bytes in; the setter below writes the same slot.
    /// </summary>
    internal static unsafe int APOCastMirroringConnectionGetAudioEnabled(_APOCastMirroringConnection* self)
    {
        return *(int*)((byte*)self + 12);
    }

    internal static unsafe void APOCastMirroringConnectionSetAudioEnabled(_APOCastMirroringConnection* self, int enabled)
    {
        *(int*)((byte*)self + 12) = (int)(enabled);
    }

    /// <summary>
    /// Returns the int 16 bytes in, the same value `SendFrame` tests before queueing video.
    /// </summary>
    internal static unsafe int APOCastMirroringConnectionGetVideoEnabled(_APOCastMirroringConnection* self)
    {
        return *(int*)((byte*)self + 16);
    }

    /// <summary>
    /// The audio-only flag is a single byte 20 bytes in, and the getter treats any nonzero byte as
    /// true.
    /// </summary>
    internal static unsafe void APOCastMirroringConnectionSetIsAudioOnly(_APOCastMirroringConnection* self, bool isAudioOnly)
    {
        *(bool*)((byte*)self + 20) = isAudioOnly;
    }

    internal static unsafe bool APOCastMirroringConnectionGetIsAudioOnly(_APOCastMirroringConnection* self)
    {
        return *(byte*)((byte*)self + 20) != 0;
    }

    /// <summary>
    /// A null connection reports STOPPED instead of being dereferenced, so callers can query state
    /// after the connection pointer has been cleared.
    /// </summary>
    internal static unsafe APNCCastMirroringState APOCastMirroringConnectionGetState(_APOCastMirroringConnection* self)
    {
        if (self == null)
        {
            return APNCCastMirroringState.APNC_CAST_MIRRORING_STATE_STOPPED;
        }
        return (APNCCastMirroringState)(*(int*)((byte*)self + 296));
    }

    internal static unsafe _SQString* APOCastMirroringConnectionGetServerAddress(_APOCastMirroringConnection* self)
    {
        return *(_SQString**)self;
    }

    /// <summary>
    /// Returns the raw byte 280 bytes in without normalizing it to 0 or 1.
    /// </summary>
    internal static unsafe byte APOCastMirroringConnectionGetIsOverscanned(_APOCastMirroringConnection* self)
    {
        return *(byte*)((byte*)self + 280);
    }

    /// <summary>
    /// Stores the timeout interval 256 bytes in and does nothing else; the interval is only held
    /// for later use.
    /// </summary>
    internal static unsafe void APOCastMirroringConnectionSetConnectionTimeout(_APOCastMirroringConnection* self, int interval)
    {
        *(int*)((byte*)self + 256) = (int)(interval);
        return;
    }

    /// <summary>
    /// Returns without sending anything.
    /// </summary>
    internal static unsafe void APOCastMirroringConnectionSendKeepAlive(_APOCastMirroringConnection* self)
    {
        return;
    }

    /// <summary>
    /// Returns the video RTP source's output buffer fill, or 0 when no video source exists yet.
    /// </summary>
    internal static unsafe double APOCastMirroringConnectionGetVideoOutputBufferFill(_APOCastMirroringConnection* self)
    {
        _CastRTPSource* videoSource = *(_CastRTPSource**)((byte*)self + 240);
        if (videoSource != null)
        {
            return CastRTPSourceStreamGetOutputBufferFill(videoSource);
        }
        return 0;
    }

    /// <summary>
    /// Fires when the mirroring connection timer expires. Unless the state is 96, 0 or 192, it
    /// records reason code 1 (the error path records 3), moves to the error state and stops. In
    /// every case it then destroys the timer and zeroes its slot, so the timeout acts once.
    /// </summary>
    internal static unsafe void CastMirroringConnectionTimeoutCallback(_SQTimer* timer, void* context)
    {
        _APOCastMirroringConnection* connection = (_APOCastMirroringConnection*)(context);
        int state = *(int*)((byte*)connection + 296);
        switch (((state)))
        {
            case 96:
                break;
            case 0:
                break;
            case 192:
                break;
            default:
                {
                    *(int*)((byte*)connection + 292) = (int)(1);
                    APOCastMirroringConnectionSetConnectionState(connection, APNCCastMirroringState.APNC_CAST_MIRRORING_STATE_ERROR);
                    APOCastMirroringConnectionStop(connection);
                    break;
                }
        }
        // The timer is re-read after stopping, and the slot is cleared so no later code destroys
        // the same timer again.
        _SQTimer* connectionTimer = *(_SQTimer**)((byte*)connection + 260);
        if (connectionTimer != null)
        {
            SQTimerDestroy(connectionTimer);
            *(int*)((byte*)connection + 260) = (int)(0);
        }
    }

    /// <summary>
    /// Maps a mirroring state onto the audio state enum. STOPPED maps to stopped, the four setup
    /// states map to connecting, and MIRRORING maps to playing. Any other value, including an
    /// undefined one, maps to ERROR.
    /// </summary>
    internal static _audio_state APNCCastMirroringState2APNCAudioState(APNCCastMirroringState mirroringState)
    {
        switch (mirroringState)
        {
            case APNCCastMirroringState.APNC_CAST_MIRRORING_STATE_STOPPED:
                return _audio_state.APNC_AUDIO_STATE_STOPPED;

            case APNCCastMirroringState.APNC_CAST_MIRRORING_STATE_CONNECTING:
            case APNCCastMirroringState.APNC_CAST_MIRRORING_STATE_CONNECTED:
            case APNCCastMirroringState.APNC_CAST_MIRRORING_STATE_AUTHENTICATING:
            case APNCCastMirroringState.APNC_CAST_MIRRORING_STATE_STARTING:
                return _audio_state.APNC_AUDIO_STATE_CONNECTING;

            case APNCCastMirroringState.APNC_CAST_MIRRORING_STATE_MIRRORING:
                return _audio_state.APNC_AUDIO_STATE_PLAYING;
        }
        return _audio_state.APNC_AUDIO_STATE_ERROR;
    }

    /// <summary>
    /// Frees the enumerator struct only; lists and services it holds are not released here. A null
    /// pointer is ignored.
    /// </summary>
    internal static unsafe void SQMDNSEnumerateDestroy(_SQMDNSEnumerate* self)
    {
        if (self != null)
        {
            free(self);
        }
    }

    /// <summary>
    /// Writes the visibility flag 8 bytes in only when it differs from the current normalized byte.
    /// </summary>
    internal static unsafe void SQMDNSEnumerateSetIsListVisible(_SQMDNSEnumerate* self, bool isVisible)
    {
        if (*(byte*)((byte*)self + 8) != (isVisible ? 1 : 0))
        {
            *(bool*)((byte*)self + 8) = isVisible;
        }
    }

    /// <summary>
    /// Reports whether the first byte of the enumerator is nonzero.
    /// </summary>
    internal static unsafe bool SQMDNSEnumerateIsRunning(_SQMDNSEnumerate* self)
    {
        byte running;
        if (*(byte*)self == 0)
        {
            running = 0;
        }
        else
        {
            running = 1;
        }
        return running != 0;
    }

    /// <summary>
    /// Reads the byte 6 bytes in as a boolean.
    /// </summary>
    internal static unsafe bool SQMDNSEnumerateGetIsMdnsResponderServiceRunning(_SQMDNSEnumerate* self)
    {
        return *(byte*)((byte*)self + 6) != 0;
    }

    /// <summary>
    /// The three byte flags at offsets 144, 145 and 146 are adjacent and are set directly by this
    /// and the next two setters.
    /// </summary>
    internal static unsafe void SQMDNSEnumerateSetSaveMDNSRecordInAPDevice(_SQMDNSEnumerate* self, bool save)
    {
        *(bool*)((byte*)self + 144) = save;
        return;
    }

    internal static unsafe void SQMDNSEnumerateSetResolveIPAddressInBrowse(_SQMDNSEnumerate* self, bool resolveIp)
    {
        *(bool*)((byte*)self + 145) = resolveIp;
    }

    /// <summary>
    /// Zero or negative intervals are ignored and the previous value is kept. For example, 0 and -1
    /// leave the stored value unchanged, while 2.5 is stored. A NaN interval passes the test
    /// because the comparison is written as a negation, so it is stored.
    /// </summary>
    internal static unsafe void SQMDNSEnumerateSetBrowseTimeInterval(_SQMDNSEnumerate* self, double timeInterval)
    {
        if (!(timeInterval <= 0))
        {
            *(double*)((byte*)self + 104) = timeInterval;
        }
    }

    /// <summary>
    /// Returns seconds since the browse timer at offset 112 started, or -1 when no timer exists.
    /// The timer is read under the lock at offset 68 so it cannot be swapped between the null check
    /// and the query.
    /// </summary>
    internal static unsafe double SQMDNSEnumerateGetBrowseProgressDuration(_SQMDNSEnumerate* self)
    {
        _RTL_CRITICAL_SECTION* critSec;
        _SQTimer* timer;
        double duration = -1;
        critSec = (_RTL_CRITICAL_SECTION*)((byte*)self + 68);
        EnterCriticalSection(critSec);
        timer = *(_SQTimer**)((byte*)self + 112);
        if (timer != null)
        {
            duration = SQTimerGetDurationSinceStart(timer);
        }
        LeaveCriticalSection(critSec);
        return duration;
    }

    internal static unsafe void SQMDNSEnumerateDisableDeviceIDNormalization(_SQMDNSEnumerate* self, bool disable)
    {
        *(bool*)((byte*)self + 146) = disable;
    }

    /// <summary>
    /// Delegates to the internal stop routine with a flag value of 1.
    /// </summary>
    internal static unsafe void SQMDNSEnumerateStop(_SQMDNSEnumerate* self)
    {
        SQMDNSEnumerateStopInternal(self, 1);
    }

    /// <summary>
    /// Parses a mirroring TXT record from the data object's bytes and length. It returns false when
    /// either the device or the data is null.
    /// </summary>
    internal static unsafe bool SQMDNSParseMirroringMDNSRecordData(__APDevice* device, _SQData* txt)
    {
        if (txt != null && device != null)
        {
            return _SQMDNSParseMirroringMDNSRecord(device, SQDataGetBytes(txt), SQDataGetLength(txt));
        }
        return false;
    }

    /// <summary>
    /// Marks the device with byte 157 set to 1 and a back pointer to this enumerator at offset 148,
    /// then appends the device to the list at offset 140 with a size value of 224. The list head
    /// may change on append, so the returned head is stored back.
    /// </summary>
    internal static unsafe void SQMDNSResolveDeviceTxtRecord(_SQMDNSEnumerate* self, __APDevice* device)
    {
        *(sbyte*)((byte*)device + 157) = (sbyte)(1);
        *(_SQMDNSEnumerate**)((byte*)device + 148) = (self);
        *(_SQList**)((byte*)self + 140) = SQListAppend(*(_SQList**)((byte*)self + 140), ((void*)(device)), 224u);
    }

    /// <summary>
    /// Empties the four device lists at offsets 124, 132, 128 and 120 in that order, all under the
    /// lock at offset 44. Each pass removes the head device, stores the new head back into the
    /// enumerator and then destroys the device, so the stored head never refers to a removed node.
    /// Empty lists are skipped.
    /// </summary>
    internal static unsafe void _SQMDNSEnumerateRemoveAllServices(_SQMDNSEnumerate* self)
    {
        _SQList* list;
        __APDevice* device;
        _RTL_CRITICAL_SECTION* critSec;

        critSec = (_RTL_CRITICAL_SECTION*)((byte*)self + 44);
        EnterCriticalSection(critSec);
        list = *(_SQList**)((byte*)self + 124);
        if (list != null)
        {
            do
            {
                device = *(__APDevice**)list;
                list = SQListRemove(list, device);
                *(_SQList**)((byte*)self + 124) = list;
                APDeviceDestroy(device);
            }
            while (list != null);
        }
        list = *(_SQList**)((byte*)self + 132);
        if (list != null)
        {
            do
            {
                device = *(__APDevice**)list;
                list = SQListRemove(list, device);
                *(_SQList**)((byte*)self + 132) = list;
                APDeviceDestroy(device);
            }
            while (list != null);
        }
        list = *(_SQList**)((byte*)self + 128);
        if (list != null)
        {
            do
            {
                device = *(__APDevice**)list;
                list = SQListRemove(list, device);
                *(_SQList**)((byte*)self + 128) = list;
                APDeviceDestroy(device);
            }
            while (list != null);
        }
        list = *(_SQList**)((byte*)self + 120);
        if (list != null)
        {
            do
            {
                device = *(__APDevice**)list;
                list = SQListRemove(list, device);
                *(_SQList**)((byte*)self + 120) = list;
                APDeviceDestroy(device);
            }
            while (list != null);
        }
        LeaveCriticalSection(critSec);
    }

    /// <summary>
    /// Forwards every browse-reply argument to `fbl`, casting the context to the enumerator and
    /// adding a trailing 0.
    /// </summary>
    internal static unsafe void SQMDNSBrowseReplyCallback(_DNSServiceRef_t* inServiceRef, uint inFlags, uint inIFI, int inError, sbyte* inName, sbyte* inType, sbyte* inDomain, void* inContext)
    {
        fbl(inServiceRef, inFlags, inIFI, inError, inName, inType, inDomain, (_SQMDNSEnumerate*)(inContext), 0);
        return;
    }

    /// <summary>
    /// Accepts a device but performs no work.
    /// </summary>
    internal static unsafe void SQMDNSEnumerateCheckoutSuspectedLostDevice(_SQMDNSEnumerate* self, __APDevice* device)
    {
    }

    /// <summary>
    /// Lazily creates a Win32 event with manual reset and an initially non-signaled state, then
    /// returns the same handle on every later call. The handle is kept in a static field and never
    /// closed here.
    /// </summary>
    internal static unsafe void* SQMDNSServerGetEventHandle()
    {
        if (mDNSServerStartedEvent == null)
        {
            mDNSServerStartedEvent = CreateEventW(null, 1, 0, null);
        }
        return mDNSServerStartedEvent;
    }

    /// <summary>
    /// Converts a native string to a managed one. It returns null for a null pointer, an empty
    /// string, or an object whose type is OT_FREE_NODE. A temporary buffer of four bytes per
    /// character is allocated, filled by `SQStringToWChar`, read by the `string(char*)` constructor
    /// up to the first zero char, and freed. For example, a 5-character string gets a 20-byte
    /// buffer.
    /// </summary>
    internal static unsafe string SQStringToString(_SQString* sqString)
    {
        string str = null;
        if (sqString != null && 0 < SQStringGetLength(sqString) && SQObjectGetType(sqString) != SQObjectType.OT_FREE_NODE)
        {
            uint length = (SQStringGetLength(sqString) << 2);
            char* chars = (char*)malloc(length);
            SQStringToWChar(sqString, chars, (int)length);
            str = new string(chars);
            free(((void*)(chars)));
        }
        return str;
    }

    /// <summary>
    /// Treats the int as a 32-bit pointer to a native string and converts it with the pointer
    /// overload.
    /// </summary>
    internal static unsafe string SQStringToString(int sqString) => SQStringToString((_SQString*)sqString);

    /// <summary>
    /// Returns an ANSI copy allocated on the unmanaged heap; the caller owns it and must release it
    /// with `Marshal.FreeHGlobal`. A null string yields a null pointer.
    /// </summary>
    internal static unsafe sbyte* ManagedStringToCString(string str)
    {
        IntPtr p = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(str);
        return (sbyte*)p.ToPointer();
    }

    /// <summary>
    /// Builds a native string from a managed one through a temporary ANSI buffer, which is freed
    /// right after `SQStringWithCString` returns. A null input gives null.
    /// </summary>
    internal static unsafe _SQString* fbt(string str)
    {
        if (str == null)
        {
            return null;
        }
        IntPtr p = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(str);
        _SQString* sqString = SQStringWithCString((sbyte*)p.ToPointer(), 0);
        System.Runtime.InteropServices.Marshal.FreeHGlobal(p);
        return sqString;
    }

    /// <summary>
    /// Always returns null.
    /// </summary>
    internal static unsafe _SQString* _urlB()
    {
        return null;
    }

    /// <summary>
    /// Drops the cached phone-home JSON object, if any, and records the int 32 bytes into the
    /// response as the shared response status.
    /// </summary>
    internal static unsafe void PhoneHomeResponseCallback(_SQSocketSet* socketSet, int tag, APRFHTTPResponse* response, void* context)
    {
        if (phoneHomeJSON != null)
        {
            SQObjectRelease(phoneHomeJSON);
            phoneHomeJSON = null;
        }
        responseStatus = *(int*)((byte*)response + 32);
    }

    /**
     * Called when the asynchronous phone home call succeeds.
     */
    internal static unsafe void SQLicensePhoneHomeDidSucceed(void* callbackContext)
    {
        // The context is a GCHandle to the validation object, so `Target` recovers it; the handle
        // itself is not freed here.
        IntPtr ptrcallbackContext = new IntPtr(callbackContext);
        GCHandle gch = GCHandle.FromIntPtr(ptrcallbackContext);
        Zaltefen.SQLicenseValidation validation =  (Zaltefen.SQLicenseValidation)gch.Target;
        validation.GetNativeCallback().SQLicensePhoneHomeDidSucceedCallback();
    }

    /**
     * Called when the asynchronous phone home call fails.
     */
    internal static unsafe void SQLicensePhoneHomeDidFail(int errorCode, void* callbackContext)
    {
        IntPtr ptrcallbackContext = new IntPtr(callbackContext);
        GCHandle gch = GCHandle.FromIntPtr(ptrcallbackContext);
        Zaltefen.SQLicenseValidation validation = (Zaltefen.SQLicenseValidation)gch.Target;
        validation.GetNativeCallback().SQLicensePhoneHomeDidFailCallback();
    }

    /**
     * Called when the asynchronous license key blacklist check has completed.
     *
     * @param key The key that was checked.
     * @param isBlackListed Nonzero if the key was found to be blacklisted.
     */
    internal static unsafe void SQLicenseValidateDidSucceed(_SQString* key, int isBlackListed, void* callbackContext)
    {
        // The returned C string is copied into a managed string before the callback runs, so the
        // callback does not depend on the native key staying alive.
        IntPtr ptrcallbackContext = new IntPtr(callbackContext);
        GCHandle gch = GCHandle.FromIntPtr(ptrcallbackContext);
        Zaltefen.ISQLicenseValidationCallback callback = ((Zaltefen.SQLicenseValidation)gch.Target).GetNativeCallback();
        callback.SQLicenseValidateDidSucceedCallback(new string(SQStringCString(key)), isBlackListed != 0);
    }

    /**
     * Called when the asynchronous license key blacklist check has not completed successfully.
     */
    internal static unsafe void SQLicenseValidateDidFail(void* callbackContext)
    {
        IntPtr ptrcallbackContext = new IntPtr(callbackContext);
        GCHandle gch = GCHandle.FromIntPtr(ptrcallbackContext);
        Zaltefen.SQLicenseValidation validation = (Zaltefen.SQLicenseValidation)gch.Target;
        validation.GetNativeCallback().SQLicenseValidateDidFailCallback();
    }

    /// <summary>
    /// Copies the struct over `self` and returns `self` so calls can be chained; the GDI+ copy
    /// helpers below follow the same pattern.
    /// </summary>
    internal static unsafe Gdiplus.SizeF* SizeFCopy(Gdiplus.SizeF* self, Gdiplus.SizeF* size)
    {
        *self = *size;
        return self;
    }

    internal static unsafe Gdiplus.Size* SizeCopy(Gdiplus.Size* self, Gdiplus.Size* size)
    {
        *self = *size;
        return self;
    }

    internal static unsafe Gdiplus.PointF* PointFCopy(Gdiplus.PointF* self, Gdiplus.PointF* point)
    {
        *self = *point;
        return self;
    }

    internal static unsafe Gdiplus.Point* PointCopy(Gdiplus.Point* self, Gdiplus.Point* point)
    {
        *self = *point;
        return self;
    }

    /// <summary>
    /// Zeroes the native handle slot before cloning, so if the clone fails the slot holds null
    /// instead of stale data. The clone's status is kept 4 bytes in.
    /// </summary>
    internal static unsafe Gdiplus.StringFormat* StringFormatCopy(Gdiplus.StringFormat* self, Gdiplus.StringFormat* source)
    {
        *(int*)self = 0;
        *(Gdiplus.Status*)((byte*)self + 4) = (Gdiplus.Status)GdipCloneStringFormat(*(Gdiplus.GpStringFormat**)source, (Gdiplus.GpStringFormat**)self);
        return self;
    }

    /// <summary>
    /// Stores the native path pointer as the wrapper's first field without cloning it.
    /// </summary>
    internal static unsafe void GraphicsPathFromNative(Gdiplus.GraphicsPath* self, Gdiplus.GpPath* nativePath)
    {
        *(Gdiplus.GpPath**)self = (nativePath);
        return;
    }

    /// <summary>
    /// Records only failures, so a later Ok never overwrites an earlier error status; Ok is
    /// returned without touching the struct.
    /// </summary>
    internal static unsafe Gdiplus.Status GraphicsPathSetStatus(Gdiplus.GraphicsPath* self, Gdiplus.Status status)
    {
        if (status != Gdiplus.Status.Ok)
        {
            *(Gdiplus.Status*)((byte*)self + 4) = (status);
            return status;
        }
        return Gdiplus.Status.Ok;
    }

    /// <summary>
    /// Resolves the GCHandle context to the native bridge and returns its config callback, which
    /// may be null. Callers use `?.` to skip the call in that case.
    /// </summary>
    internal static unsafe DittoNative.IDittoNativeConfigCallback GetConfigCallback(void* context)
    {
        IntPtr ptrcontext = new IntPtr(context);
        GCHandle gch = GCHandle.FromIntPtr(ptrcontext);
        return ((DittoNative.DittoNative)gch.Target).GetNativeConfigCallback();
    }

    /// <summary>
    /// Reuses the managed wrapper already known for this device and refreshes its native pointer,
    /// or creates one, before reporting the connection.
    /// </summary>
    internal static unsafe void DTSenderDidConnectCallback(_DTSenderController* controller, __APDevice* device, void* context)
    {
        IntPtr ptrcontext = new IntPtr(context);
        GCHandle gch = GCHandle.FromIntPtr(ptrcontext);
        DittoNative.DittoNative ditto = (DittoNative.DittoNative)gch.Target;
        DittoNative.IDittoNativeBroadcasterCallback callback = ditto.GetNativeBroadcasterCallback();
        Zaltefen.SQMDNSService serv = ditto.GetDeviceWithNativeDevice(device);
        if (serv == null)
        {
            serv = new Zaltefen.SQMDNSService(device);
        }
        else
        {
            serv.nativeDevice = device;
        }
        callback.DTNativeDidConnectCallback(serv);
    }

    internal static unsafe void DTSenderDidDisconnectCallback(_DTSenderController* controller, __APDevice* device, DTSenderErrorType error, void* context)
    {
        IntPtr ptrcontext = new IntPtr(context);
        GCHandle gch = GCHandle.FromIntPtr(ptrcontext);
        DittoNative.DittoNative ditto = (DittoNative.DittoNative)gch.Target;
        DittoNative.IDittoNativeBroadcasterCallback callback = ditto.GetNativeBroadcasterCallback();
        Zaltefen.SQMDNSService serv = ditto.GetDeviceWithNativeDevice(device);
        // Disconnect may arrive with no device. In that case the lookup result is passed on
        // unchanged and no wrapper is created.
        if (device != null)
        {
            if (serv == null)
            {
                serv = new Zaltefen.SQMDNSService(device);
            }
            else
            {
                serv.nativeDevice = device;
            }
        }
        callback.DTNativeDidDisconnectCallback(serv);
    }

    /// <summary>
    /// Writes a trace line to the console, then resolves or creates the device wrapper the same way
    /// as the connect path.
    /// </summary>
    internal static unsafe void DTSenderWantsPasswordCallback(_DTSenderController* _controller, __APDevice* device, void* context)
    {
        System.Console.WriteLine("DTControllerDeviceWantsPasswordCallback");
        IntPtr ptrcontext = new IntPtr(context);
        GCHandle gch = GCHandle.FromIntPtr(ptrcontext);
        DittoNative.DittoNative ditto = (DittoNative.DittoNative)gch.Target;
        DittoNative.IDittoNativeBroadcasterCallback callback = ditto.GetNativeBroadcasterCallback();
        Zaltefen.SQMDNSService serv = ditto.GetDeviceWithNativeDevice(device);
        if (serv == null)
        {
            serv = new Zaltefen.SQMDNSService(device);
        }
        else
        {
            serv.nativeDevice = device;
        }
        callback.DTNativeWantsPasswordCallback(serv);
    }

    internal static unsafe void DTConfigHasVerifiedDeviceCallback(_DTSenderController* controller, __APDevice* device, void* context)
    {
        // Always wraps the device in a new service object instead of looking up an existing one.
        GetConfigCallback(context)?.DTNativeHasVerifiedDevice(new Zaltefen.SQMDNSService(device));
    }

    internal static unsafe void DTConfigDidSucceedCallback(void* context)
    {
        GetConfigCallback(context)?.DTNativeConfigRetrievalSucceeded();
    }

    internal static unsafe void DTConfigDidFailCallback(int statusCode, void* context)
    {
        GetConfigCallback(context)?.DTNativeConfigRetrievalFailed(statusCode);
    }

    // The engine keeps these, so they live as long as the process.
    internal static readonly unsafe DTSenderDeviceCallback didConnect = DTSenderDidConnectCallback, wantsPassword = DTSenderWantsPasswordCallback, hasVerifiedDevice = DTConfigHasVerifiedDeviceCallback;
    /// <summary>
    /// The disconnect and config delegates have other signatures, so they are held in separate
    /// static fields that live just as long.
    /// </summary>
    internal static readonly unsafe DTSenderDisconnectCallback didDisconnect = DTSenderDidDisconnectCallback;
    internal static readonly unsafe SQContextCallback configDidSucceed = DTConfigDidSucceedCallback;
    internal static readonly unsafe SQStatusCallback configDidFail = DTConfigDidFailCallback;
}

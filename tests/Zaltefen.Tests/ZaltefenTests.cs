/*
 * Exercises the DittoNative wrapper, its SQMDNSService receivers and SQLicenseValidation against
 * an engine located through two environment variables. One variable names a room file written once
 * in a temp directory, and the other names a log file the tests read back. The constructor
 * registers each test's Events list as both broadcaster and config callback, so every callback
 * appends a readable string in call order and assertions compare those sequences. The helper
 * Receiver loads room 1234 and picks a receiver by name, and Connected then supplies the password
 * Big TV needs. Because the static constructor runs before the first instance is built, the files
 * and variables exist before any Ditto call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DittoNative;
using Xunit;
using Zaltefen;
using Ditto = DittoNative.DittoNative;

namespace Zaltefen.Tests
{
    // What the wrapper's callbacks report, in order.
    public class Events : List<string>, IDittoNativeBroadcasterCallback, IDittoNativeConfigCallback, ISQLicenseValidationCallback
    {
        /// <summary>
        /// Each callback appends one string that starts with a fixed word and ends with the device
        /// Name, so whole sequences can be compared with Assert.Equal.
        /// </summary>
        public void DTNativeDisplayErrorCallback(DTNativeErrorType errorType, SQMDNSService device) => Add("error " + device.Name);
        public void DTNativeDidConnectCallback(SQMDNSService device) => Add("connected " + device.Name);
        public void DTNativeDidDisconnectCallback(SQMDNSService device) => Add("disconnected " + device.Name);
        public void DTNativeLostContentCallback(string msg) => Add("lost " + msg);
        public void DTNativeWantsPasswordCallback(SQMDNSService device) => Add("password? " + device.Name);
        public void DTNativeConfigRetrievalFailed(int statusCode) => Add("config failed " + statusCode);
        public void DTNativeConfigRetrievalSucceeded() => Add("config ok");
        /// <summary>
        /// The Id is recorded as well, so tests can match each verified receiver to its receiver
        /// line in the room file.
        /// </summary>
        public void DTNativeHasVerifiedDevice(SQMDNSService device) => Add("verified " + device.Name + " " + device.Id);
        public void SQLicensePhoneHomeDidSucceedCallback() => Add("phoned home");
        public void SQLicensePhoneHomeDidFailCallback() => Add("phone home failed");
        /// <summary>
        /// isBlacklisted is ignored and only the key is recorded.
        /// </summary>
        public void SQLicenseValidateDidSucceedCallback(string key, bool isBlacklisted) => Add("valid " + key);
        public void SQLicenseValidateDidFailCallback() => Add("validate failed");
    }

    // The jobs of DittoNative, SQMDNSService and SQLicenseValidation on the stand-in engine (stubs/native).
    public class ZaltefenTests
    {
        /// <summary>
        /// The Guid in "N" format makes the directory unique per run, and the field is static so
        /// every test in the class shares one room file and one log.
        /// </summary>
        static readonly string dir = Path.Combine(Path.GetTempPath(), "zaltefen-tests-" + Guid.NewGuid().ToString("N"));
        static readonly string log = Path.Combine(dir, "engine.log");
        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts with an empty Events
        /// list and its own Ditto.
        /// </summary>
        readonly Events events = new Events();
        readonly Ditto ditto = new Ditto();

        static ZaltefenTests()
        {
            // Room 1234 has two receivers written as name|IP|Id with an optional password, plus
            // branding and help lines. Room 99 follows with a single receiver.
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "rooms.txt"), "# test rooms\nroom 1234\nname Boardroom\n"
                + "receiver Big TV|127.0.0.1|tv-1|secret\nreceiver Side TV|127.0.0.1|tv-2\n"
                + "brand Acme\ncolor #FF8800\nlogo bG9nbw==\nbanner YmFubmVy\nhelp help@acme.test, ext. 42\n"
                + "room 99\nreceiver Lab|127.0.0.1|lab-1\n");
            // Environment variables are process-wide, so every Ditto created in the process sees
            // the same files.
            Environment.SetEnvironmentVariable("ZALTEFEN_ROOMS_FILE", Path.Combine(dir, "rooms.txt"));
            Environment.SetEnvironmentVariable("ZALTEFEN_LOG_FILE", log);
        }

        public ZaltefenTests()
        {
            ditto.SetNativeBroadcasterCallback(events);
            ditto.SetNativeConfigCallback(events);
            ditto.SetAPIHostAndPort("127.0.0.1", 8080);
        }

        SQMDNSService Receiver(string name)
        {
            // Config is reloaded on each call, which adds "verified" and "config ok" entries to
            // events. Tests that compare exact sequences clear events afterwards. Find returns
            // null for an unknown name.
            ditto.GetConfigWithRoomCode("1234");
            return ditto.GetDeviceList().Find(d => d.Name == name);
        }

        SQMDNSService Connected(string name)
        {
            SQMDNSService device = Receiver(name);
            // Only Big TV has a password in the room file, so other receivers get null.
            device.SavedPassword = name == "Big TV" ? "secret" : null;
            ditto.ConnectToDevice(device);
            Assert.True(device.isConnected);
            return device;
        }

        [Fact]
        public void EachDittoNativeHasItsOwnControllerAndCallbacks()
        {
            // No callbacks are registered on other, so the final "config ok" entry can only come
            // from ditto loading room 1234.
            Ditto other = new Ditto();
            other.SetAPIHostAndPort("127.0.0.1", 8080);
            other.GetConfigWithRoomCode("99");
            ditto.GetConfigWithRoomCode("1234");
            Assert.Equal("Lab", Assert.Single(other.GetDeviceList()).Name);
            Assert.Equal(2, ditto.GetDeviceList().Count);
            Assert.Equal("config ok", events[events.Count - 1]);
        }

        [Fact]
        public void ConfigByRoomCodeReportsEachReceiverThenSuccess()
        {
            ditto.GetConfigWithRoomCode("1234");
            Assert.Equal(new[] { "verified Big TV tv-1", "verified Side TV tv-2", "config ok" }, events);
        }

        [Fact]
        public void DeviceListHoldsTheConfiguredReceivers()
        {
            ditto.GetConfigWithRoomCode("1234");
            List<SQMDNSService> list = ditto.GetDeviceList();
            Assert.Equal(new[] { "Big TV 127.0.0.1 tv-1 True Boardroom", "Side TV 127.0.0.1 tv-2 False Boardroom" },
                list.ConvertAll(d => $"{d.Name} {d.IPAddress} {d.Id} {d.HasPassword} {d.RoomName}"));
            // Neither these ports nor the device type appear in the room file, so they are
            // defaults given to every configured receiver.
            Assert.Equal((7000, 7100, SQMDNSServiceDeviceType.SQMDNSServiceDeviceTypeAppleTV), (list[0].AudioPort, list[0].MirroringPort, list[0].DeviceType));
            Assert.False(list[0].isConnected || list[0].hasError);
            // nativeDevice is a pointer, hence unsafe; Assert.Same requires the lookup to return
            // the very same managed object.
            unsafe
            {
                Assert.Same(list[1], ditto.GetDeviceWithNativeDevice(list[1].nativeDevice));
            }
        }

        [Fact]
        public void HandMadeReceiverRoundTripsThroughTheNativeDevice()
        {
            SQMDNSService device = new SQMDNSService { Name = "Kitchen", DisplayName = "Kitchen TV", IPAddress = "127.0.0.1", RoomName = "Kitchen",
                SavedPassword = "pw", AudioPort = 5000, MirroringPort = 7001, HasPassword = true, isRecentDevice = true };
            // Before an Id is set, Identifier equals IPAddress.
            Assert.Equal("Kitchen Kitchen TV 127.0.0.1 Kitchen pw 5000 7001 True True 127.0.0.1", $"{device.Name} {device.DisplayName} {device.IPAddress} "
                + $"{device.RoomName} {device.SavedPassword} {device.AudioPort} {device.MirroringPort} {device.HasPassword} {device.isRecentDevice} {device.Identifier}");
            device.Id = "kitchen-1";
            device.IPAddress = "::1";
            // Once Id is set, Identifier follows Id and no longer the address.
            Assert.Equal("kitchen-1 ::1", device.Identifier + " " + device.IPAddress);
        }

        [Fact]
        public void ConnectAsksForThePasswordThenConnectsAndDisconnects()
        {
            SQMDNSService tv = Receiver("Big TV");
            events.Clear();
            ditto.ConnectToDevice(tv);
            // Big TV has no SavedPassword here, so connecting stops halfway, raises the password
            // callback, and waits for SetPasswordForDevice to finish.
            Assert.True(tv.isConnecting);
            ditto.SetPasswordForDevice("secret", tv);
            Assert.True(tv.isConnected);
            ditto.DisconnectFromDevice(tv);
            Assert.False(tv.isConnected);
            Assert.Equal(new[] { "password? Big TV", "connected Big TV", "disconnected Big TV" }, events);
        }

        [Fact]
        public void SelectedDisplayAndApplicationAreMirroredToTheConnectedReceiver()
        {
            // Full logging is switched on before connecting, and the mirroring lines for both
            // display and window are then found in the shared log.
            ditto.EnableFullDittoAPILogging();
            SQMDNSService tv = Connected("Side TV");
            Assert.False(tv.isMirroringConnected);
            ditto.SetSelectedDisplay(1, true);
            Assert.True(tv.isMirroringConnected);
            ditto.SetSelectedApplication(4660, false);
            Assert.Contains("mirroring display 1 to Side TV", File.ReadAllText(log));
            Assert.Contains("mirroring window 4660 to Side TV", File.ReadAllText(log));
        }

        [Fact]
        public void VolumeGoesToTheConnectedReceiverAndFullLoggingReportsIt()
        {
            SQMDNSService tv = Connected("Big TV");
            // Logging enabled after the connection still records the volume change.
            ditto.EnableFullDittoAPILogging();
            ditto.SetVolumeLevel(0.25f);
            Assert.Equal(0.25f, tv.volumeLevel);
            Assert.Contains("volume 0.25", File.ReadAllText(log));
        }

        [Fact]
        public void KeyValueStoreKeepsPlainAndSecureValuesApart()
        {
            // Plain and secure entries under the same key are kept apart. A later plain write
            // replaces the earlier one without touching the secure value.
            ditto.SetValueInKVStore("user", "ann", false, false);
            ditto.SetValueInKVStore("user", "token-1", true, true);
            ditto.SetValueInKVStore("user", "bob", false, false);
            Assert.Equal("bob token-1", ditto.GetValueFromSQKVStore("user", false) + " " + ditto.GetValueFromSQKVStore("user", true));
            // Clearing the plain entry leaves the secure one readable.
            ditto.ClearValueInKVStore("user", false);
            Assert.Null(ditto.GetValueFromSQKVStore("user", false));
            Assert.Equal("token-1", ditto.GetValueFromSQKVStore("user", true));
        }

        [Fact]
        public void BrandingAndHelpDeskContactComeFromTheRoomConfig()
        {
            ditto.GetConfigWithRoomCode("1234");
            DTWinBranding branding = ditto.GetBranding();
            // Each branding value comes back exactly as written on its line in the room file.
            Assert.Equal("Acme #FF8800 bG9nbw== YmFubmVy", $"{branding.BrandName} {branding.Color} {branding.LogoData} {branding.BannerData}");
            Assert.Equal("help@acme.test, ext. 42", ditto.GetHelpDeskContact());
        }

        [Theory]
        [InlineData("ABCD-1234")]
        [InlineData(null)]
        public void LicenceServerRefusesAnyKey(string key)
        {
            // A null key ends the same way as a real key: a phone-home failure first, then a
            // validation failure.
            new SQLicenseValidation(events).Start(key);
            Assert.Equal(new[] { "phone home failed", "validate failed" }, events);
        }

        [Fact]
        public void UnknownRoomCodeFailsAndKeepsNoReceivers()
        {
            ditto.GetConfigWithRoomCode("0000");
            // An unknown room code reports status 404, and afterwards there are neither receivers
            // nor a help-desk contact.
            Assert.Equal(new[] { "config failed 404" }, events);
            Assert.Empty(ditto.GetDeviceList());
            Assert.Null(ditto.GetHelpDeskContact());
        }

        [Fact]
        public void WrongPasswordAsksAgain()
        {
            SQMDNSService tv = Receiver("Big TV");
            events.Clear();
            // A wrong password raises the password callback again and leaves the receiver
            // unconnected.
            ditto.SetPasswordForDevice("guess", tv);
            Assert.Equal(new[] { "password? Big TV" }, events);
            Assert.False(tv.isConnected);
        }

        [Fact]
        public void ReceiverNotInTheConfigGetsAnErrorAndIsDisconnected()
        {
            Receiver("Side TV");
            SQMDNSService stranger = new SQMDNSService { Name = "Stranger", Id = "tv-9", IPAddress = "127.0.0.1" };
            events.Clear();
            // A receiver absent from the loaded config is flagged with hasError and reported only
            // as disconnected, without an error callback.
            ditto.ConnectToDevice(stranger);
            Assert.True(stranger.hasError);
            Assert.False(stranger.isConnected);
            Assert.Equal(new[] { "disconnected Stranger" }, events);
        }

        [Fact]
        public void MissingKeyReadsAsNull()
        {
            // A key that was never stored reads back as null rather than throwing.
            Assert.Null(ditto.GetValueFromSQKVStore("never-stored", true));
        }
    }
}

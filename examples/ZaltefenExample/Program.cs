/*
 * Drives DittoNative from the command line as a sender for one room. It points DittoNative at a
 * rooms file through an environment variable and at a local API host, asks for the room's
 * configuration, and lists the receivers. It connects to the first receiver, sending a password
 * only while that connection is still pending, then sets display and volume, prints branding and
 * exercises the key-value store. Last, it starts licence validation and disconnects. Program is
 * itself the callback object for broadcaster, configuration and licence events, each of which
 * prints one line. Exit codes are 2 for bad usage, 1 for no receiver, 0 otherwise.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DittoNative;
using Zaltefen;

namespace ZaltefenExample
{
    // Runs the sender's flow for one room: ZaltefenExample.exe ROOMFILE ROOMCODE [PASSWORD] [LICENCEKEY]
    class Program : IDittoNativeBroadcasterCallback, IDittoNativeConfigCallback, ISQLicenseValidationCallback
    {
        static int Main(string[] args)
        {
            // ROOMFILE and ROOMCODE are required. PASSWORD falls back to an empty string and
            // LICENCEKEY to "DEMO-0000" below.
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: mono ZaltefenExample.exe ROOMFILE ROOMCODE [PASSWORD] [LICENCEKEY]");
                return 2;
            }
            // Made absolute so the variable names the same file whatever the current directory is
            // when it is read.
            Environment.SetEnvironmentVariable("ZALTEFEN_ROOMS_FILE", Path.GetFullPath(args[0]));
            Program program = new Program();
            DittoNative.DittoNative ditto = new DittoNative.DittoNative();
            // Both callbacks are registered before the configuration request and the connection,
            // so events from those steps reach the printing methods below.
            ditto.SetNativeBroadcasterCallback(program);
            ditto.SetNativeConfigCallback(program);
            ditto.SetAPIHostAndPort("127.0.0.1", 8080);
            ditto.GetConfigWithRoomCode(args[1]);
            List<SQMDNSService> receivers = ditto.GetDeviceList();
            receivers.ForEach(r => Console.WriteLine($"receiver: {r.Name} at {r.IPAddress}, id {r.Id}, room {r.RoomName}, password {r.HasPassword}"));
            // With no receiver there is nothing to connect to, so the program exits with 1 before
            // any connection step.
            if (receivers.Count == 0)
            {
                return 1;
            }

            // Only the first receiver listed is used; any others are just printed.
            SQMDNSService receiver = receivers[0];
            ditto.ConnectToDevice(receiver);
            // A password is sent only while the connection is still pending. A receiver that is
            // already connected gets none.
            if (receiver.isConnecting)
            {
                ditto.SetPasswordForDevice(args.Length > 2 ? args[2] : "", receiver);
            }
            ditto.SetSelectedDisplay(0, true);
            ditto.SetVolumeLevel(0.5f);
            Console.WriteLine($"{receiver.Name}: connected {receiver.isConnected}, mirroring {receiver.isMirroringConnected}, volume {receiver.volumeLevel}");

            DTWinBranding branding = ditto.GetBranding();
            Console.WriteLine($"branding: {branding.BrandName}, color {branding.Color}, logo {branding.LogoData}, banner {branding.BannerData}");
            Console.WriteLine("help desk: " + ditto.GetHelpDeskContact());

            // The password entry is written with the secure flag set. Each entry is read back with
            // the same flag it was written with.
            ditto.SetValueInKVStore("lastRoom", args[1], false, false);
            ditto.SetValueInKVStore("lastPassword", args.Length > 2 ? args[2] : "", true, false);
            // Only whether the secure value reads as non-null is printed, never the value itself.
            Console.WriteLine($"store: lastRoom = {ditto.GetValueFromSQKVStore("lastRoom", false)}, secure lastPassword set {ditto.GetValueFromSQKVStore("lastPassword", true) != null}");
            ditto.ClearValueInKVStore("lastRoom", false);
            // A cleared key reads as null, which ?? shows as "(missing)".
            Console.WriteLine($"store: lastRoom after clear = {ditto.GetValueFromSQKVStore("lastRoom", false) ?? "(missing)"}");

            // Results of the validation arrive through the four SQLicense methods below, since
            // program is passed in as the callback.
            new SQLicenseValidation(program).Start(args.Length > 3 ? args[3] : "DEMO-0000");
            ditto.DisconnectFromDevice(receiver);
            return 0;
        }

        /// <summary>
        /// These members implement the three callback interfaces. Each only prints a line, so the
        /// output shows the order in which events arrive.
        /// </summary>
        public void DTNativeConfigRetrievalFailed(int statusCode) => Console.WriteLine("config: failed with status " + statusCode);
        public void DTNativeConfigRetrievalSucceeded() => Console.WriteLine("config: retrieved");
        public void DTNativeHasVerifiedDevice(SQMDNSService device) => Console.WriteLine("config: verified " + device.Name);
        public void DTNativeDisplayErrorCallback(DTNativeErrorType errorType, SQMDNSService device) => Console.WriteLine($"error {errorType} on {device.Name}");
        public void DTNativeDidConnectCallback(SQMDNSService device) => Console.WriteLine("connected to " + device.Name);
        /// <summary>
        /// errorType is read from the device at the moment of the disconnect event.
        /// </summary>
        public void DTNativeDidDisconnectCallback(SQMDNSService device) => Console.WriteLine($"disconnected from {device.Name} (error {device.errorType})");
        public void DTNativeLostContentCallback(string msg) => Console.WriteLine("lost content: " + msg);
        public void DTNativeWantsPasswordCallback(SQMDNSService device) => Console.WriteLine(device.Name + " wants a password");
        public void SQLicensePhoneHomeDidSucceedCallback() => Console.WriteLine("licence: phoned home");
        public void SQLicensePhoneHomeDidFailCallback() => Console.WriteLine("licence: phone home failed");
        public void SQLicenseValidateDidSucceedCallback(string key, bool isBlacklisted) => Console.WriteLine($"licence: key {key} valid, blacklisted {isBlacklisted}");
        public void SQLicenseValidateDidFailCallback() => Console.WriteLine("licence: key refused");
    }
}

using System.IO;
using System.IO.Pipes;
using ElriBex;

namespace Zaltefen.Global
{
    public static class ZaltefenSettings
    {
        /// <summary>
        /// Hands the arguments of a second launch to the instance that is already running, one per line,
        /// through the named pipe that carries the app's guid (and user guid) in its name.
        /// </summary>
        public static void PassCommandLineArgsToSingleInstance(string[] args)
        {
            string pipeName = ZaltefenWindowsEnvironment.AppGuid;
            if (!string.IsNullOrEmpty(ZaltefenWindowsEnvironment.UserGuid))
            {
                pipeName += "-" + ZaltefenWindowsEnvironment.UserGuid;
            }

            try
            {
                using (NamedPipeClientStream pipe = new NamedPipeClientStream(".", pipeName, PipeDirection.Out))
                {
                    pipe.Connect(1000);
                    using (StreamWriter writer = new StreamWriter(pipe))
                    {
                        foreach (string arg in args)
                        {
                            writer.WriteLine(arg);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                ZaltefenCommonLogger.WriteLine("[SQWPF] [WinEnv] ERROR: Unable to pass command line args to running instance. Exception: " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
            }
        }
    }
}

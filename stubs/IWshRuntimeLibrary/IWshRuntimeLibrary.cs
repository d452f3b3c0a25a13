// Stand-in for the Windows Script Host COM type library (IWshRuntimeLibrary), which no package registry serves.
// Only what ElriBex calls: WshShell.CreateShortcut(path) and IWshShortcut.TargetPath, read from the .lnk file itself
// (Shell Link binary format: header, optional target ID list, then the LinkInfo's local base path and common path suffix).
using System;
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string FullName { get; }
        /// <summary>
        /// Read-only in this stub. The Windows Script Host shortcut also lets TargetPath be set and
        /// written back with Save, which this stub lacks.
        /// </summary>
        string TargetPath { get; }
    }

    public class WshShell
    {
        public object CreateShortcut(string pathLink)
        {
            // No check of the extension here, while the Windows Script Host CreateShortcut refuses
            // paths not ending in .lnk or .url.
            return new WshShortcut(pathLink);
        }
    }

    internal class WshShortcut : IWshShortcut
    {
        private const int HeaderSize = 0x4C;
        private const uint HasLinkTargetIDList = 0x01;
        private const uint HasLinkInfo = 0x02;
        private const uint VolumeIDAndLocalBasePath = 0x01;

        public WshShortcut(string pathLink)
        {
            FullName = pathLink;
            if (File.Exists(pathLink))
            {
                TargetPath = ReadTargetPath(File.ReadAllBytes(pathLink));
            }
        }

        public string FullName { get; }

        public string TargetPath { get; }

        private static string ReadTargetPath(byte[] data)
        {
            if (data.Length < HeaderSize || BitConverter.ToUInt32(data, 0) != HeaderSize)
            {
                throw new InvalidDataException("Not a shell link file.");
            }

            uint linkFlags = BitConverter.ToUInt32(data, 0x14);
            int offset = HeaderSize;
            if ((linkFlags & HasLinkTargetIDList) != 0)
            {
                offset += 2 + BitConverter.ToUInt16(data, offset);
            }
            if ((linkFlags & HasLinkInfo) == 0)
            {
                return string.Empty;
            }

            int headerSize = BitConverter.ToInt32(data, offset + 4);
            uint linkInfoFlags = BitConverter.ToUInt32(data, offset + 8);
            if ((linkInfoFlags & VolumeIDAndLocalBasePath) == 0)
            {
                return string.Empty;
            }

            if (headerSize >= 0x24)
            {
                return ReadUnicode(data, offset + BitConverter.ToInt32(data, offset + 0x1C)) + ReadUnicode(data, offset + BitConverter.ToInt32(data, offset + 0x20));
            }
            return ReadAnsi(data, offset + BitConverter.ToInt32(data, offset + 0x10)) + ReadAnsi(data, offset + BitConverter.ToInt32(data, offset + 0x18));
        }

        private static string ReadAnsi(byte[] data, int start)
        {
            int end = Array.IndexOf(data, (byte)0, start);
            return Encoding.Default.GetString(data, start, end - start);
        }

        private static string ReadUnicode(byte[] data, int start)
        {
            int end = start;
            while (data[end] != 0 || data[end + 1] != 0)
            {
                end += 2;
            }
            return Encoding.Unicode.GetString(data, start, end - start);
        }
    }
}

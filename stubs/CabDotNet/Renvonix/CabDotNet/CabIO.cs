// Stand-in for the CAB library (Renvonix.CabDotNet) written for this project.
using System;
using System.Collections.Generic;
using System.IO;

namespace Renvonix.CabDotNet
{
    /// <summary>Output files of a decompression, known to the handlers by an integer handle.</summary>
    public static class CabIO
    {
        private static readonly Dictionary<int, Stream> streams = new Dictionary<int, Stream>();
        private static int lastHandle;

        /// <summary>Opens a file and returns its handle, or -1 with the error code in err.</summary>
        public static IntPtr FileOpen(string fileName, FileAccess access, FileShare share, FileMode mode, ref int err)
        {
            try
            {
                Stream stream = new FileStream(fileName, mode, access, share);
                lock (streams)
                {
                    streams[++lastHandle] = stream;
                    return new IntPtr(lastHandle);
                }
            }
            catch (Exception x)
            {
                err = x.HResult;
                return new IntPtr(-1);
            }
        }

        /// <summary>Closes a handle; returns 0, or -1 with the error code in err.</summary>
        public static int FileClose(IntPtr handle, ref int err, object userData)
        {
            Stream stream = Take(handle, true);
            if (stream == null)
            {
                err = 6;
                return -1;
            }
            stream.Close();
            return 0;
        }

        internal static void FileWrite(IntPtr handle, byte[] data, int offset, int count)
        {
            Take(handle, false).Write(data, offset, count);
        }

        private static Stream Take(IntPtr handle, bool remove)
        {
            lock (streams)
            {
                Stream stream;
                if (!streams.TryGetValue(handle.ToInt32(), out stream))
                    return null;
                if (remove)
                    streams.Remove(handle.ToInt32());
                return stream;
            }
        }
    }
}

// Stand-in for the CAB library (Renvonix.CabDotNet) written for this project.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Renvonix.CabDotNet
{
    /// <summary>
    /// Reads a single cabinet file (MS-CAB format) with stored or MSZIP folders and hands every entry
    /// to the NotifyCopyFile handler, which decides where it goes; Quantum and LZX folders and
    /// cabinet sets spanning several files are not read.
    /// </summary>
    public class CabDecompressor
    {
        public event NotifyEventHandler NotifyCabinetInfo;
        public event NotifyEventHandler NotifyCopyFile;
        public event NotifyEventHandler NotifyCloseFile;
        public event NotifyEventHandler NotifyPartialFile;
        public event NotifyEventHandler NotifyNextCabinet;
        public event NotifyEventHandler NotifyEnumerate;

        public readonly CabError ErrorInfo = new CabError();

        private class Folder
        {
            internal int dataOffset;
            internal int blockCount;
            internal int compression;
        }

        private class Entry
        {
            internal int size;
            internal int folderOffset;
            internal int folder;
            internal short date;
            internal short time;
            internal string name;
        }

        private int dataReserve;
        private Folder[] folders;
        private Entry[] entries;

        /// <summary>True when the stream holds a cabinet header; its facts go into info.</summary>
        public bool IsCabinetFile(Stream stream, FdiCabinetInfo info)
        {
            try
            {
                BinaryReader reader = new BinaryReader(stream);
                if (Encoding.ASCII.GetString(reader.ReadBytes(4)) != "MSCF")
                    return Fail(2);
                reader.ReadInt32();
                info.CabinetSize = reader.ReadInt32();
                reader.ReadBytes(10);
                info.FolderCount = reader.ReadUInt16();
                info.FileCount = reader.ReadUInt16();
                return true;
            }
            catch (EndOfStreamException)
            {
                return Fail(2);
            }
        }

        /// <summary>Extracts the cabinet's entries through the handlers; false when it failed or a handler stopped it.</summary>
        public bool ExtractFiles(string cabinetPath)
        {
            ErrorInfo.FciErrorCode = 0;
            byte[] cab = null;
            try
            {
                cab = File.ReadAllBytes(cabinetPath);
                if (!ReadDirectory(cab))
                    return Fail(2);
            }
            catch (Exception)
            {
                return Fail(cab == null ? 6 : 4);
            }
            Raise(NotifyCabinetInfo, new NotifyEventArgs());
            int loaded = -1;
            byte[] data = null;
            foreach (Entry entry in entries)
            {
                NotifyEventArgs copy = new NotifyEventArgs();
                copy.args.str1 = entry.name;
                copy.args.FileDate = entry.date;
                copy.args.FileTime = entry.time;
                if (entry.folder >= folders.Length)
                {
                    // Continued from or into another cabinet of a set.
                    if (Raise(NotifyPartialFile, copy) == -1)
                        return Fail(5);
                    continue;
                }
                int handle = Raise(NotifyCopyFile, copy);
                if (handle == -1)
                    return Fail(5);
                if (handle == 0)
                    continue;
                try
                {
                    if (loaded != entry.folder)
                    {
                        data = ReadFolder(cab, folders[entry.folder]);
                        loaded = entry.folder;
                    }
                    if (data == null || entry.folderOffset + entry.size > data.Length)
                        return Fail(data == null ? 3 : 4);
                    CabIO.FileWrite(new IntPtr(handle), data, entry.folderOffset, entry.size);
                }
                catch (IOException)
                {
                    return Fail(6);
                }
                catch (InvalidDataException)
                {
                    return Fail(4);
                }
                NotifyEventArgs close = new NotifyEventArgs();
                close.args.str1 = entry.name;
                close.args.FileHandle = new IntPtr(handle);
                close.args.FileDate = entry.date;
                close.args.FileTime = entry.time;
                if (Raise(NotifyCloseFile, close) != 1)
                    return Fail(5);
            }
            return true;
        }

        private bool ReadDirectory(byte[] cab)
        {
            if (cab.Length < 36 || Encoding.ASCII.GetString(cab, 0, 4) != "MSCF")
                return false;
            int filesOffset = BitConverter.ToInt32(cab, 16);
            int folderCount = BitConverter.ToUInt16(cab, 26);
            int fileCount = BitConverter.ToUInt16(cab, 28);
            int flags = BitConverter.ToUInt16(cab, 30);
            int pos = 36, folderReserve = 0;
            dataReserve = 0;
            if ((flags & 4) != 0)
            {
                int headerReserve = BitConverter.ToUInt16(cab, 36);
                folderReserve = cab[38];
                dataReserve = cab[39];
                pos = 40 + headerReserve;
            }
            // Names of the previous and next cabinets (with their disks) of a set.
            for (int i = ((flags & 1) != 0 ? 2 : 0) + ((flags & 2) != 0 ? 2 : 0); i > 0; i--)
                ReadName(cab, ref pos, false);
            folders = new Folder[folderCount];
            for (int i = 0; i < folderCount; i++)
            {
                folders[i] = new Folder();
                folders[i].dataOffset = BitConverter.ToInt32(cab, pos);
                folders[i].blockCount = BitConverter.ToUInt16(cab, pos + 4);
                folders[i].compression = BitConverter.ToUInt16(cab, pos + 6) & 15;
                pos += 8 + folderReserve;
            }
            entries = new Entry[fileCount];
            pos = filesOffset;
            for (int i = 0; i < fileCount; i++)
            {
                Entry entry = entries[i] = new Entry();
                entry.size = BitConverter.ToInt32(cab, pos);
                entry.folderOffset = BitConverter.ToInt32(cab, pos + 4);
                entry.folder = BitConverter.ToUInt16(cab, pos + 8);
                entry.date = BitConverter.ToInt16(cab, pos + 10);
                entry.time = BitConverter.ToInt16(cab, pos + 12);
                bool utf8 = (BitConverter.ToUInt16(cab, pos + 14) & 0x80) != 0;
                pos += 16;
                entry.name = ReadName(cab, ref pos, utf8);
            }
            return true;
        }

        private static string ReadName(byte[] cab, ref int pos, bool utf8)
        {
            int end = Array.IndexOf(cab, (byte)0, pos);
            string name = (utf8 ? Encoding.UTF8 : Encoding.Default).GetString(cab, pos, end - pos);
            pos = end + 1;
            return name;
        }

        /// <summary>The uncompressed bytes of a folder, or null for a compression this reader lacks.</summary>
        private byte[] ReadFolder(byte[] cab, Folder folder)
        {
            if (folder.compression > 1)
                return null;
            MemoryStream output = new MemoryStream();
            int pos = folder.dataOffset;
            for (int i = 0; i < folder.blockCount; i++)
            {
                int packed = BitConverter.ToUInt16(cab, pos + 4);
                int unpacked = BitConverter.ToUInt16(cab, pos + 6);
                int start = pos + 8 + dataReserve;
                if (folder.compression == 0)
                    output.Write(cab, start, packed);
                else
                    Inflate(cab, start, packed, unpacked, output);
                pos = start + packed;
            }
            return output.ToArray();
        }

        /// <summary>
        /// An MSZIP block is "CK" and a deflate stream that may refer back up to 32 KB into the
        /// folder's earlier output: that history goes in front as a stored deflate block, and the
        /// block's own bytes are what follows it.
        /// </summary>
        private static void Inflate(byte[] cab, int start, int packed, int unpacked, MemoryStream output)
        {
            if (cab[start] != 'C' || cab[start + 1] != 'K')
                throw new InvalidDataException("MSZIP block without its signature");
            int history = (int)Math.Min(output.Length, 32768);
            MemoryStream input = new MemoryStream();
            input.Write(new byte[] { 0, (byte)history, (byte)(history >> 8), (byte)~history, (byte)(~history >> 8) }, 0, 5);
            input.Write(output.GetBuffer(), (int)output.Length - history, history);
            input.Write(cab, start + 2, packed - 2);
            input.Position = 0;
            byte[] result = new byte[history + unpacked];
            using (DeflateStream inflater = new DeflateStream(input, CompressionMode.Decompress))
            {
                int read = 0, n;
                while (read < result.Length && (n = inflater.Read(result, read, result.Length - read)) > 0)
                    read += n;
                if (read != result.Length)
                    throw new InvalidDataException("MSZIP block shorter than its size");
            }
            output.Write(result, history, unpacked);
        }

        private int Raise(NotifyEventHandler handler, NotifyEventArgs e)
        {
            if (handler != null)
                handler(this, e);
            return e.Result;
        }

        private bool Fail(int code)
        {
            ErrorInfo.FciErrorCode = code;
            return false;
        }
    }
}

// Stand-in for WFC (com.ms.wfc.io) written for this project: a file stream over System.IO.FileStream,
// and the static file helpers.
namespace com.ms.wfc.io
{
    public class File : DataStream
    {
        private readonly System.IO.FileStream stream;

        /// <summary>Opens the file in one of the FileMode ways.</summary>
        public File(string name, int mode)
        {
            stream = open(() => new System.IO.FileStream(localPath(name), (System.IO.FileMode)mode));
        }

        /// <summary>Opens the stream; an open that fails throws WinIOException, as a failed Win32 open does in WFC.</summary>
        private static System.IO.FileStream open(System.Func<System.IO.FileStream> opening)
        {
            try
            {
                return opening();
            }
            catch (System.Exception e)
            {
                throw new WinIOException(e.Message);
            }
        }

        /// <summary>The path with either separator turned into this system's one, as Windows takes both.</summary>
        private static string localPath(string path)
        {
            return path.Replace(System.IO.Path.DirectorySeparatorChar == '/' ? '\\' : '/', System.IO.Path.DirectorySeparatorChar);
        }

        public override void close()
        {
            stream.Close();
        }

        /// <summary>Opens the file with a FileMode and a FileAccess value, sharing it for reading.</summary>
        public File(string name, int mode, int access) : this(name, mode, access, (int)System.IO.FileShare.Read)
        {
        }

        /// <summary>Opens the file with a FileMode, a FileAccess and a FileShare value (those of System.IO; int.MinValue asks to read).</summary>
        public File(string name, int mode, int access, int share)
        {
            System.IO.FileAccess fileAccess = access == int.MinValue ? System.IO.FileAccess.Read : access == 0x40000000 ? System.IO.FileAccess.Write : access == unchecked((int)0xC0000000) ? System.IO.FileAccess.ReadWrite : (System.IO.FileAccess)access;
            stream = open(() => new System.IO.FileStream(localPath(name), (System.IO.FileMode)mode, fileAccess, (System.IO.FileShare)share));
        }

        /// <summary>Opens an existing file for reading.</summary>
        public static File openRead(string name)
        {
            return new File(name, FileMode.OPEN, FileAccess.READ);
        }

        public virtual bool canRead()
        {
            return stream.CanRead;
        }

        public override void flush()
        {
            stream.Flush();
        }

        public override long getLength()
        {
            return stream.Length;
        }

        public override long getPosition()
        {
            return stream.Position;
        }

        public override void setPosition(long position)
        {
            stream.Position = position;
        }

        public override int readBytes(sbyte[] buffer, int offset, int count)
        {
            byte[] bytes = new byte[count];
            int n = stream.Read(bytes, 0, count);
            System.Buffer.BlockCopy(bytes, 0, buffer, offset, n);
            return n;
        }

        public override void writeBytes(sbyte[] buffer)
        {
            writeBytes(buffer, 0, buffer.Length);
        }

        public override void writeBytes(sbyte[] buffer, int offset, int count)
        {
            byte[] bytes = new byte[count];
            System.Buffer.BlockCopy(buffer, offset, bytes, 0, count);
            stream.Write(bytes, 0, count);
        }

        public static bool exists(string path)
        {
            return System.IO.File.Exists(localPath(path)) || System.IO.Directory.Exists(localPath(path));
        }

        /// <summary>True when the path names an existing file (not a folder).</summary>
        public static bool isFile(string path)
        {
            return System.IO.File.Exists(localPath(path));
        }

        public static bool isDirectory(string path)
        {
            return System.IO.Directory.Exists(path);
        }

        /// <summary>The file name of a path, without its directory.</summary>
        public static string getName(string path)
        {
            return System.IO.Path.GetFileName(path);
        }

        /// <summary>The extension of a path with its dot, or "" when it has none.</summary>
        public static string getExtension(string path)
        {
            return System.IO.Path.GetExtension(path);
        }

        public static bool hasExtension(string path)
        {
            return System.IO.Path.HasExtension(path);
        }

        /// <summary>True when the path starts at a root (a drive or a separator).</summary>
        public static bool isRooted(string path)
        {
            // A Windows drive ("C:\x") or backslash ("\\server\x") root counts here as well.
            return System.IO.Path.IsPathRooted(path) || path.StartsWith("\\") || (path.Length > 1 && path[1] == ':');
        }

        /// <summary>A file's attribute bits, those of System.IO.FileAttributes (0x20 is the archive bit).</summary>
        public static int getAttributes(string path)
        {
            return (int)System.IO.File.GetAttributes(path);
        }

        /// <summary>Sets a file's attribute bits (those of System.IO.FileAttributes); 0 clears them all.</summary>
        public static void setAttributes(string path, int attributes)
        {
            System.IO.File.SetAttributes(path, attributes == 0 ? System.IO.FileAttributes.Normal : (System.IO.FileAttributes)attributes);
        }

        /// <summary>Copies a file, replacing the target if it exists.</summary>
        public static void copyOver(string source, string target)
        {
            System.IO.File.Copy(source, target, true);
        }

        /// <summary>Joins a folder and a name with the path separator.</summary>
        public static string combine(string path, string name)
        {
            return System.IO.Path.Combine(path, name);
        }

        /// <summary>The names (without folder) of the files and folders that the path's last part matches, e.g. "dir\*.*".</summary>
        public static string[] getFiles(string pattern)
        {
            string dir = System.IO.Path.GetDirectoryName(pattern);
            string mask = System.IO.Path.GetFileName(pattern);
            string[] entries = System.IO.Directory.GetFileSystemEntries(string.IsNullOrEmpty(dir) ? "." : dir, mask == "*.*" ? "*" : mask);
            for (int i = 0; i < entries.Length; i++)
            {
                entries[i] = System.IO.Path.GetFileName(entries[i]);
            }
            return entries;
        }

        /// <summary>The drive roots ("C:\\"): here a drive is a folder named after its letter ("C:" or "c:") in
        /// the working directory, as a drive path such as C:\\parts names the folder C:/parts there.</summary>
        public static string[] getLogicalDrives()
        {
            System.Collections.Generic.List<string> drives = new System.Collections.Generic.List<string>();
            foreach (string folder in System.IO.Directory.GetDirectories("."))
            {
                string name = System.IO.Path.GetFileName(folder);
                if (name.Length == 2 && name[1] == ':' && char.IsLetter(name[0]))
                    drives.Add(name + "\\");
            }
            drives.Sort(System.StringComparer.Ordinal);
            return drives.ToArray();
        }

        /// <summary>Makes the folder and any missing folders above it.</summary>
        public static void createDirectories(string path)
        {
            try
            {
                System.IO.Directory.CreateDirectory(path);
            }
            catch (System.Exception e)
            {
                throw new WinIOException(e.Message);
            }
        }

        /// <summary>Copies a file; an existing target is an error.</summary>
        public static void copy(string source, string target)
        {
            try
            {
                System.IO.File.Copy(source, target, false);
            }
            catch (System.Exception e)
            {
                throw new WinIOException(e.Message);
            }
        }

        public static void delete(string path)
        {
            try
            {
                if (!System.IO.File.Exists(path))
                {
                    throw new System.IO.FileNotFoundException(path);
                }
                System.IO.File.Delete(path);
            }
            catch (System.Exception e)
            {
                throw new WinIOException(e.Message);
            }
        }

        /// <summary>Removes an empty folder.</summary>
        public static void removeDirectory(string path)
        {
            try
            {
                System.IO.Directory.Delete(path, false);
            }
            catch (System.Exception e)
            {
                throw new WinIOException(e.Message);
            }
        }
    
        /// <summary>When the file was made, from the open file's path.</summary>
        public virtual global::com.ms.wfc.app.Time getCreationTime()
        {
            return new global::com.ms.wfc.app.Time(System.IO.File.GetCreationTime(stream.Name));
        }

        public virtual void setCreationTime(global::com.ms.wfc.app.Time time)
        {
            System.IO.File.SetCreationTime(stream.Name, time.toDateTime());
        }

        public virtual global::com.ms.wfc.app.Time getLastWriteTime()
        {
            stream.Flush();
            return new global::com.ms.wfc.app.Time(System.IO.File.GetLastWriteTime(stream.Name));
        }

        /// <summary>Moves a file to a new name.</summary>
        public static void rename(string source, string target)
        {
            System.IO.File.Move(source, target);
        }

        /// <summary>The folder part of a path.</summary>
        public static string getDirectory(string path)
        {
            return System.IO.Path.GetDirectoryName(path);
        }
}
}

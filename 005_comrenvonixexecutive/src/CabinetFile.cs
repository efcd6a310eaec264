/*
 * Unpacks a cabinet file to disk with a CabDecompressor, either every entry or one entry under a
 * new name, and holds progress handlers for CabCompressor. extractCab first checks that the file
 * is a cabinet. It then stores the destination, wanted name and new name in static fields before
 * ExtractFiles runs. The static notify handlers read those fields to choose which entries to open
 * and where to write them. NotifyCopyFile returns each output handle as its Result, and
 * NotifyCloseFile closes that handle and stamps the entry's date on the file.
 */
using System;
using System.IO;
using Renvonix.CabDotNet;

public class CabinetFile
{
    public class ClientState
    {
        /// <summary>
        /// Running totals passed as ProgressEventArgs.UserData and increased by cabComp_FileAdded
        /// for each added block.
        /// </summary>
        public int totalCompressedSize;
        public int totalUncompressedSize;
        CabinetFile file;

        public ClientState(CabinetFile file)
        {
            this.file = file;
        }
    }

    /// <summary>
    /// Static, so they hold the values of the most recent extractCab call and are shared by all
    /// instances and by the static handlers.
    /// </summary>
    static string destinationDirectory;
    static string singleFileName;
    static string newFileName;
    static FciCompression CompressionType = FciCompression.msZip;

    public CabinetFile()
    {
    }

    public static void setCabParameters(CabCompressor cabComp, string dest)
    {
        // For example, C:\cabs\out.cab gives CabPath C:\cabs\ and CabName out.cab.
        cabComp.CabInfo.CabPath = Path.GetDirectoryName(dest) + "\\";
        cabComp.CabInfo.CabName = Path.GetFileName(dest);
    }

    public static void cabComp_FileAdded(object sender, ProgressEventArgs e)
    {
        ClientState state = (ClientState)(e.UserData);
        
        state.totalCompressedSize = state.totalCompressedSize + e.CompressedBlockSize;
        state.totalUncompressedSize = state.totalUncompressedSize + e.UncompressedBlockSize;
        e.Result = 0;
    }

    public static void cabComp_FolderComplete(object sender, ProgressEventArgs e)
    {
        int percent = GetPercentage(e.FolderBytesCopied, e.FolderSize);
        e.Result = 0;
    }

    private static int GetPercentage(int value, int total)
    {
        // Integer percentage rounded down, and 0 for an empty total: 50 of 200 gives 25. value *
        // 100 is int arithmetic, so it overflows once value passes about 21.4 million.
        return (total == 0) ? 0 : (value * 100) / total;
    }

    //returns true on success and false on failure
    public virtual bool extractCab(string cabinetFullPath, string destination, string FileName, string newName)
    {
        CabDecompressor decomp = new CabDecompressor();
        decomp.NotifyCabinetInfo += new NotifyEventHandler(decomp_NotifyCabinetInfo);
        decomp.NotifyCloseFile += new NotifyEventHandler(decomp_NotifyCloseFile);
        decomp.NotifyCopyFile += new NotifyEventHandler(decomp_NotifyCopyFile);
        decomp.NotifyEnumerate += new NotifyEventHandler(decomp_NotifyEnumerate);
        decomp.NotifyNextCabinet += new NotifyEventHandler(decomp_NotifyNextCabinet);
        decomp.NotifyPartialFile += new NotifyEventHandler(decomp_NotifyPartialFile);

        FdiCabinetInfo cabinetInfo = new FdiCabinetInfo();

        // Opened only to test the header, and closed on both paths before ExtractFiles reopens the
        // file by path.
        Stream cabStream = new FileStream(cabinetFullPath, FileMode.Open, FileAccess.Read);

        if (!decomp.IsCabinetFile(cabStream, cabinetInfo))
        {
            cabStream.Close();
            System.Console.WriteLine("File is not a cabinet.");
            return false;
        }

        cabStream.Close();

        string directoryPath;

        directoryPath = Path.GetDirectoryName(cabinetFullPath);
        // These must be set before ExtractFiles, because the notify handlers read them while it
        // runs.
        destinationDirectory = destination;
        singleFileName = FileName;
        newFileName = newName;
        if (directoryPath != string.Empty)
            directoryPath = directoryPath + Path.DirectorySeparatorChar;

        if (!decomp.ExtractFiles(cabinetFullPath))
        {
            System.Console.WriteLine("FdiCopy failed.  Error code {0}", decomp.ErrorInfo.FciErrorCode);
            return false;
        }
        return true;
    }


    // Opens the output file to decompress into and returns its handle.
    public static void decomp_NotifyCopyFile(object sender, NotifyEventArgs e)
    {
        string outputFilename = "";

        // is a cabinet with multiple files - copy all
        if (singleFileName == "")
        {
            // Entries whose names would resolve outside the destination are skipped.
            if (!IsRelativeEntryName(e.args.str1))
            {
                System.Diagnostics.Trace.WriteLine("FileSkip " + e.args.str1);
                // A Result of 0 makes the decompressor skip this entry instead of writing it.
                e.Result = 0;
                return;
            }
            // Call CreateFile or equivalent.
            outputFilename = destinationDirectory + e.args.str1;
            if (File.Exists(outputFilename))
            {
                FileInfo fi = new FileInfo(outputFilename);
                if (fi.IsReadOnly)
                    fi.IsReadOnly = false;
            }

            int ok = 0;
            // Note: converting IntPtr to an integer will not work on 64-bit
            // machines because IntPtr is 64-bits on those machines.
            e.Result = (int)CabIO.FileOpen(outputFilename, FileAccess.Write, FileShare.ReadWrite, FileMode.Create, ref ok);
        } 
        // only want to copy the single file
        else if (String.Compare(singleFileName, e.args.str1, true) == 0)
        {
            // Call CreateFile or equivalent.
            outputFilename = destinationDirectory + newFileName;
            if (File.Exists(outputFilename))
            {
                FileInfo fi = new FileInfo(outputFilename);
                if (fi.IsReadOnly)
                    fi.IsReadOnly = false;
            }

            int ok = 0;
            // Note: converting IntPtr to an integer will not work on 64-bit
            // machines because IntPtr is 64-bits on those machines.
            e.Result = (int)CabIO.FileOpen(outputFilename, FileAccess.Write, FileShare.ReadWrite, FileMode.Create, ref ok);
        }
        System.Diagnostics.Trace.WriteLine("FileCopy " + outputFilename);
    }

    private static bool IsRelativeEntryName(string name)
    {
        if (name == null || name.Length == 0 || name.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
            return false;
        if (Path.IsPathRooted(name))
            return false;
        // Both separator kinds are split on and trailing spaces are trimmed, so a\..\b or a/.. /b
        // counts as a parent step and is refused.
        foreach (string part in name.Split('\\', '/'))
        {
            if (part.TrimEnd(' ') == "..")
                return false;
        }
        return true;
    }

    public static void decomp_NotifyCabinetInfo(object sender, NotifyEventArgs e)
    {
        e.Result = 0;
    }

    public static void decomp_NotifyPartialFile(object sender, NotifyEventArgs e)
    {
        e.Result = 0;
    }

    public static void decomp_NotifyCloseFile(object sender, NotifyEventArgs e)
    {
        // Rebuilds the same path that NotifyCopyFile opened, so the timestamps land on the file
        // just written.
        string outputFilename = destinationDirectory + e.args.str1;
        if(singleFileName != "")
        {
            outputFilename = destinationDirectory + newFileName;
        }
        int ok = 0;
        CabIO.FileClose(e.args.FileHandle, ref ok, null);

        // Set the output file's date and time.
        DateTime fileTime = FCntl.DateTimeFromDosDateTime(e.args.FileDate, e.args.FileTime);
        // The entry's stored DOS date and time become both the creation time and the last-write
        // time.
        File.SetCreationTime(outputFilename, fileTime);
        File.SetLastWriteTime(outputFilename, fileTime);

        System.Diagnostics.Trace.WriteLine("FileClose " + outputFilename);
        e.Result = 1;
    }

    public static void decomp_NotifyNextCabinet(object sender, NotifyEventArgs e)
    {
        e.Result = 0;
    }

    public static void decomp_NotifyEnumerate(object sender, NotifyEventArgs e)
    {
        e.Result = 0;
    }
}

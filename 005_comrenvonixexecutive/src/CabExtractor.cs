/*
 * Exposes static helpers that unpack cabinet files through CabinetFile and compute a file's
 * Adler-32 checksum, plus the exceptions they report with. extractAll copies every entry and turns
 * any failure into a CabExtractorException. extractFile pulls out one entry under a new name.
 * getCabChecksum streams the whole file through a checksum.
 */
using System;

namespace com.renvonix.executive
{
    public class CabExtractor
    {
        public class CabExtractorException : java.lang.Exception
        {
            public CabExtractorException(string message)
                : base(message)
            {
            }
        }

        /// <summary>
        /// Carries a throwable raised inside a callback: its text goes into the message, and the
        /// object itself is kept in targetException.
        /// </summary>
        public class CabExtractorCallbackException : CabExtractorException
        {
            public readonly java.lang.Throwable targetException;

            public CabExtractorCallbackException(java.lang.Throwable targetException)
                : base("An exception was thrown by a method of ICabExtractorCallback: " + targetException)
            {
                this.targetException = targetException;
            }
        }

        /// <summary>
        /// Takes its message from the localized EXECUTIVE_EXTRACTION_CANCELED string and is also an
        /// IUserCancelled, so it can be told apart from other failures.
        /// </summary>
        public class CabExtractorCancelledException : CabExtractorException, IUserCancelled
        {
            public CabExtractorCancelledException()
                : base(ExecutiveStrings.getLocalizedString("EXECUTIVE_EXTRACTION_CANCELED"))
            {
            }
        }

        /// <summary>
        /// Carries a CabExtractorException as an unchecked RuntimeException, with the wrapped
        /// exception kept in targetException.
        /// </summary>
        private class RuntimeTunnelingException : java.lang.RuntimeException
        {
            public readonly CabExtractorException targetException;

            public RuntimeTunnelingException(CabExtractorException targetException)
            {
                this.targetException = targetException;
            }
        }

        /// <summary>
        /// Passing empty strings for file name and new name makes CabinetFile copy every entry. A
        /// false return (not a cabinet, or a failed copy) is reported as a CabExtractorException.
        /// </summary>
        public static void extractAll(string cabFile, string destination, IUserInterface ui)
        {
            try
            {
                CabinetFile cab = new CabinetFile();
                if (!cab.extractCab(cabFile, destination, "", ""))
                    throw new CabExtractorException("Extraction of " + cabFile + " failed");
            }
            catch (Exception x)
            {
                // Failures leave as a CabExtractorException holding only the message text, without
                // the original type or stack trace.
                throw new CabExtractorException(x.Message);
            }
        }

        /// <summary>
        /// Runs CabinetFile in single-file mode: the entry matching fileName, ignoring case, is
        /// written as dest + newName, so dest needs its trailing separator.
        /// </summary>
        public static void extractFile(string cabFile, string dest, string fileName, string newName, IUserInterface ui)
        {
            CabinetFile cab = new CabinetFile();
            cab.extractCab(cabFile, dest, fileName, newName);
        }

        /// <summary>
        /// Gets a CAB file's Adler-32 checksum.
        /// </summary>
        /// <param name="cabFile">The CAB file whose checksum is required.</param>
        /// <returns>The file's checksum.</returns>
        public static long getCabChecksum(java.io.File cabFile)
        {
            long                                result              = 0;
            java.io.FileInputStream             fis                 = null;
            java.util.zip.CheckedInputStream    cis                 = null;
            try {
                fis             = new java.io.FileInputStream(cabFile);
                cis             = new java.util.zip.CheckedInputStream(fis, new java.util.zip.Adler32());
                sbyte[] buffer  = new sbyte[1024];
                int read;
                // The loop only pulls bytes through CheckedInputStream so that each byte reaches
                // the Adler32 digest. For an empty file no byte is fed, and the result is
                // Adler-32's starting value, 1.
                do {
                    read = cis.read(buffer);
                }
                while (read != -1);
                result      = cis.getChecksum().getValue();
            }
            finally {
                // Runs even when reading throws. closeStream skips nulls, which covers a failure
                // to open the file before either stream exists.
                closeStream(cis);
                closeStream(fis);
            }
            return result;
        }

        private static void closeStream(java.io.InputStream stream)
        {
            try
            {
                if (stream != null)
                    stream.close();
            }
            catch (Exception)
            {
            }
        }
    }
}

/*
 * Keeps the catalogue of tapped threads read from a thread file, filed in two maps (internal and
 * external), each keyed by series code with a list of threads per series. The constructor reads
 * the file at once: a copy in the system files directory if it exists and can be read, otherwise
 * the embedded resource. If reading or parsing fails, the problem is reported and the embedded
 * resource is read instead. getInstance hands out one lazily made manager, and two static length
 * lists supply combo box choices for English and metric series.
 */
using System;
using bratenia.Properties;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.engineering
{
    [Serializable()]
    public partial class TappedThreadManager
    {
        public static readonly string HOLE_DEPTH;
        public static readonly string CUSTOM;
        private const string THREAD_FILE_NAME = "renvonix_unicode.thd";
        private static readonly string DEFAULT_THREAD_FILE;
        /// <summary>
        /// Maps a series code, boxed as java.lang.Integer, to the list of internal threads in that
        /// series; the external map below has the same shape.
        /// </summary>
        private HashMap internalThreadsBySeries;
        private HashMap externalThreadsBySeries;
        private const double inchToCm = 2.54;
        private const double mmToCm = 0.1;
        /// <summary>
        /// Shared static lists that getThreadLengthsBySeries returns as they are, so every caller
        /// sees the same instances.
        /// </summary>
        private static readonly Sequence englishThreadLengths;
        private static readonly Sequence metricThreadLengths;
        private static TappedThreadManager instance;

        /// <summary>
        /// The length lists start with the hole's depth (-1, the whole hole, as HoleOperation reads
        /// it) and custom (0, a length the user types); then a few lengths, in centimetres.
        /// </summary>
        static TappedThreadManager()
        {
            HOLE_DEPTH = "Hole Depth";
            CUSTOM = "Custom";
            englishThreadLengths = newThreadLengths(" in", inchToCm, 0.25, 0.5, 0.75, 1.0);
            metricThreadLengths = newThreadLengths(" mm", mmToCm, 5, 10, 15, 20, 25);
        }

        /// <summary>
        /// Each extra length gets a label made of the number plus the unit and a value in
        /// centimetres. For example, 0.25 with " in" gives "0.25 in" worth 0.635, and 5 with " mm"
        /// gives "5 mm" worth 0.5.
        /// </summary>
        private static Sequence newThreadLengths(string unit, double toCm, params double[] lengths)
        {
            Sequence list = new Array();
            list.add(new ComboBoxHelper(HOLE_DEPTH, new java.lang.Double(-1.0)));
            list.add(new ComboBoxHelper(CUSTOM, new java.lang.Double(0.0)));
            foreach (double length in lengths)
            {
                list.add(new ComboBoxHelper(length + unit, new java.lang.Double(length * toCm)));
            }
            return list;
        }

        /// <summary>The manager shared by all callers, made (and its thread table read) on first use.</summary>
        public static TappedThreadManager getInstance()
        {
            // Locking on the type means concurrent first calls build the manager, and read the
            // file, just once.
            lock (typeof(TappedThreadManager))
            {
                if (instance == null)
                {
                    instance = new TappedThreadManager();
                }
                return instance;
            }
        }

        public TappedThreadManager()
        {
            TappedThreadManager t = this;
            this.internalThreadsBySeries = new HashMap();
            this.externalThreadsBySeries = new HashMap();
            // Both maps must exist before the file is read, because each parsed thread is added
            // into them.
            t.readThreadFile();
        }
        public virtual void addTappedThread(TappedThread tappedThread)
        {
            // Threads that are null or have no name are ignored.
            if (tappedThread != null && tappedThread.getName() != null)
            {
                int family = tappedThread.getThreadType();
                HashMap internalOrExternalMap = (!tappedThread.isInternal()) ? this.externalThreadsBySeries : this.internalThreadsBySeries;
                // A series list is created when the first thread of that series arrives, and the
                // contains check keeps a thread from being listed twice.
                Sequence famThreads = (Sequence)internalOrExternalMap.get(new java.lang.Integer(family));
                if (famThreads == null)
                {
                    famThreads = new Array();
                    internalOrExternalMap.add(new java.lang.Integer(family), famThreads);
                }
                if (!famThreads.contains(tappedThread))
                {
                    famThreads.add(tappedThread);
                }
            }
        }
        public virtual Sequence getExternalThreadsBySeries(int series)
        {
            // A series with no entry gives a new empty list rather than null. Otherwise the stored
            // list itself is returned, so changing it changes the catalogue.
            Sequence s = (Sequence)this.externalThreadsBySeries.get(new java.lang.Integer(series));
            return (s != null) ? s : new Array();
        }
        public virtual Sequence getInternalThreadsBySeries(int series)
        {
            Sequence s = (Sequence)this.internalThreadsBySeries.get(new java.lang.Integer(series));
            return (s != null) ? s : new Array();
        }
        public virtual Sequence getThreadLengthsBySeries(int series)
        {
            // English series get the inch lengths; every other code, including metric series, 0
            // and unknown codes, gets the metric list.
            switch (series)
            {
                case TappedThread.UNC: 
                case TappedThread.UNF: 
                case TappedThread.UNEF: 
                case TappedThread.UNS: 
                case TappedThread.GENERIC_ENGLISH: 
                case TappedThread.NPT: 
                    return TappedThreadManager.englishThreadLengths;
                default: 
                    return TappedThreadManager.metricThreadLengths;
            }
        }
        public virtual bool isInternalThreadAvailble(TappedThread targetThread)
        {
            Sequence s = this.getInternalThreadsBySeries(targetThread.getThreadType());
            bool RNTRNTRNT_174;
            // getInternalThreadsBySeries never returns null, so the result depends only on the
            // contains check against that series' list.
            if (s != null && s.contains(targetThread))
            {
                RNTRNTRNT_174 = true;
            }
            else
            {
                RNTRNTRNT_174 = false;
            }
            return RNTRNTRNT_174;
        }
        public virtual void removeTappedThread(TappedThread tappedThread)
        {
            // Removes the thread from the map matching its internal flag and series; a thread that
            // is not listed leaves everything unchanged.
            if (tappedThread != null && tappedThread.getName() != null)
            {
                int family = tappedThread.getThreadType();
                HashMap internalOrExternalMap = (!tappedThread.isInternal()) ? this.externalThreadsBySeries : this.internalThreadsBySeries;
                Sequence famThreads = (Sequence)internalOrExternalMap.get(new java.lang.Integer(family));
                if (famThreads != null && famThreads.contains(tappedThread))
                {
                    famThreads.remove(tappedThread);
                }
            }
        }
        /// <summary>
        /// Adds the threads of the thread file, one per line: "name, pitch, tap drill, major
        /// diameter, minor diameter, pitch diameter, thread type, class, I or E" (internal or
        /// external), lengths in inches for English threads and in millimetres for metric ones.
        /// Lines starting with ';' are comments.
        /// </summary>
        private void retrieveTappedThreads(string fileString)
        {
            foreach (string rawLine in fileString.Split('\n'))
            {
                string line = rawLine.Trim();
                if (line.Length == 0 || line.StartsWith(";"))
                    continue;
                // Each line needs at least nine comma-separated fields. A missing field, or a
                // number that does not parse, throws out of this method, and threads from earlier
                // lines stay in place.
                string[] f = line.Split(',');
                // The invariant culture makes "." the decimal separator whatever the system
                // locale.
                System.Globalization.CultureInfo c = System.Globalization.CultureInfo.InvariantCulture;
                // Only a last field of exactly "I" marks an internal thread, so "i" or any other
                // text gives an external one. Thread length is not read from the file and stays 0.
                addTappedThread(new TappedThread(f[0].Trim(), double.Parse(f[1], c), double.Parse(f[2], c), double.Parse(f[3], c), double.Parse(f[4], c), double.Parse(f[5], c), int.Parse(f[6].Trim()), f[7].Trim(), f[8].Trim() == "I"));
            }
        }
        private void readThreadFile()
        {
            TappedThreadManager t = this;
            t.readThreadFile(false);
        }
        private byte[] getThreadInputStreamAsBytes(bool forceDefault)
        {
            string s = null;
			byte[] RNTRNTRNT_175;
            // forceDefault skips the disk copy and goes straight to the embedded resource.
            if (!forceDefault)
            {
                s = String.Concat(ApplicationContext.getSystemFilesDirectoryPath(), @"\", THREAD_FILE_NAME);
                if (System.IO.File.Exists(s))
                {
                    try
                    {
                        // A file that exists but cannot be read falls through to the embedded
                        // resource.
                        RNTRNTRNT_175 = FileHelper.fileToUByteArray(s);
						return RNTRNTRNT_175;
                    }
                    catch (System.IO.FileNotFoundException)
                    {
                    }
                    catch (System.IO.IOException)
                    {
                    }
                }
            }
            RNTRNTRNT_175 = Resources.renvonix_unicode_thd;
            return RNTRNTRNT_175;
        }
        private void readThreadFile(bool forceDefault)
        {
            TappedThreadManager t = this;
            System.IO.BinaryReader input = null;
            System.IO.MemoryStream fis = null;
            byte[] sb;
            sbyte[] buffer;
            System.Text.Encoding ce;
            string fileString;
            char[] charBuffer;
            try
            {
                sb = t.getThreadInputStreamAsBytes(forceDefault);
                buffer = new sbyte[3];
                // Needs at least three bytes; shorter data throws here and is handled by the outer
                // catch.
                System.Buffer.BlockCopy(sb, 0, buffer, 0, 3);
                ce = null;
                // Byte order marks: FF FE selects little-endian UTF-16, FE FF big-endian UTF-16,
                // and EF BB BF UTF-8. Seen as sbyte, these bytes are the negative numbers tested
                // here.
                if (buffer[0] == -1 && buffer[1] == -2)
                {
                    ce = System.Text.Encoding.Unicode;
                }
                else if (buffer[0] == -2 && buffer[1] == -1)
                {
                    ce = System.Text.Encoding.BigEndianUnicode;
                }
                else if (buffer[0] == -17 && buffer[1] == -69 && buffer[2] == -65)
                {
                    ce = System.Text.Encoding.UTF8;
                }
                fis = new System.IO.MemoryStream(sb);
                if (ce != null)
                {
                    input = new System.IO.BinaryReader(fis, ce);
                }
                else
                {
                    // With no mark, the reader uses its default encoding, UTF-8.
                    input = new System.IO.BinaryReader(fis);
                }
                fileString = null;
                charBuffer = null;
                // Reads from the start in chunks of up to 64000 characters, appending each chunk
                // until an empty one marks the end.
                fis.Position = 0;
                try
                {
                    do
                    {
                        charBuffer = input.ReadChars(64000);
                        if (charBuffer != null && !(charBuffer.Length <= 0))
                        {
                            if (fileString == null)
                            {
                                fileString = new string(charBuffer);
                            }
                            else
                            {
                                fileString = String.Concat(fileString, new string(charBuffer));
                            }
                        }
                    }
                    while (charBuffer != null && !(charBuffer.Length <= 0));
                }
                catch (System.IO.EndOfStreamException)
                {
                }
                // If no characters were read, fileString stays null and parsing throws; the catch
                // handles that like any other failure.
                t.retrieveTappedThreads(fileString);
            }
            catch (System.Exception e)
            {
                // After reporting, a failed read of the disk file is retried once from the
                // embedded resource; passing forceDefault as true stops further retries. Threads
                // added before the failure stay in the maps.
                ApplicationContext.getSingleton().getProblemReporter().report(e);
                if (!forceDefault)
                {
                    t.readThreadFile(true);
                }
            }
            finally
            {
                // Errors while closing are only logged, so they do not replace the outcome of the
                // read.
                try
                {
                    if (input != null)
                    {
                        input.Close();
                    }
                    if (fis != null)
                    {
                        fis.Close();
                    }
                }
                catch (System.Exception e)
                {
                    ApplicationContext.logException(e);
                }
            }
        }
        [JavaFlags(0x408005)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
			return base.MemberwiseClone();
        }
        [JavaFlags(0x408001)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}

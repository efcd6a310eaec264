#region

using System;
using System.IO;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.utils;
using com.fenvovio.jgl;
using java.lang;
using java.util;

#endregion

namespace com.renvonix.engineering
{
    public partial class LineManager
    {
        /// <summary>
        /// Looked for in the system files directory; if it is absent or unreadable, the embedded
        /// resource is used instead.
        /// </summary>
        private const String LINE_FILE_NAME = "renvonix_unicode.lin";
        private static readonly string DEFAULT_LINE_FILE;
        /// <summary>
        /// Static, so every LineManager shares a single pattern list and it is loaded only once per
        /// process.
        /// </summary>
        private static Sequence linePatterns;

        #region >>>constructors<<<

        public LineManager()
        {
            // Loads only when the list is empty, so adding a pattern to the shared list stops a
            // later reload.
            if (linePatterns == null || linePatterns.isEmpty())
            {
                //Don't need to reload if already loaded
                readLinePatternFile();
            }
        }

        #endregion >>>constructors<<<

        #region >>>operations<<<

        public virtual void addPattern(LinePattern linePattern)
        {
            linePatterns.add(linePattern);
        }

        public virtual Sequence getLinePatterns()
        {
            return linePatterns;
        }

        /// <summary> Get the line pattern specified by the input name.</summary>
        /// <param name="patternName">- The name of the line pattern.</param>
        /// <returns> The line pattern with the specified descriptive name.</returns>
        public virtual LinePattern getPatternByName(String patternName)
        {
            Enumeration e = linePatterns.elements();
            LinePattern linePattern;
            while (e.hasMoreElements())
            {
                linePattern = (LinePattern)e.nextElement();
                // Names are compared without case; the first match in list order is returned and
                // null when none matches.
                if (linePattern.getName().Equals(patternName, StringComparison.OrdinalIgnoreCase))
                {
                    return linePattern;
                }
            }
            return null;
        }

        /// <summary> Get the line pattern specified by the input ID.</summary>
        /// <param name="patternId">- The ID of the line pattern.</param>
        /// <returns> The line pattern with the specified ID.</returns>
        public virtual LinePattern getPatternById(String patternId)
        {
            Enumeration e = linePatterns.elements();
            LinePattern linePattern;
            while (e.hasMoreElements())
            {
                linePattern = (LinePattern)e.nextElement();
                if (linePattern.getID().Equals(patternId, StringComparison.OrdinalIgnoreCase))
                {
                    return linePattern;
                }
            }
            return null;
        }

        #region Retreive byte[] from renvonix_unicode.lin

        /// <summary>
        /// reads the byte[] from renvonix_unicode.lin and return it
        /// </summary>
        /// <returns>byte[]</returns>
        private byte[] getLinePatternInputStreamAsBytes(bool forceDefault)
        {
            String fileName = null;

            // Read errors on the user file are swallowed so the built-in resource can stand in.
            if (!forceDefault)
            {
                fileName = ApplicationContext.getSystemFilesDirectoryPath() + "\\" + LINE_FILE_NAME;
                if (File.Exists(fileName))
                {
                    try
                    {
                        return FileHelper.fileToUByteArray(fileName);
                    }
                    catch (FileNotFoundException ex)
                    {
                    }
                    catch (IOException ex)
                    {
                    }
                }
            }
            return bratenia.Properties.Resources.renvonix_unicode_lin;
        }

        #endregion Retreive byte[] from renvonix_unicode.lin

        /// <summary>
        /// Read the line pattern file.
        /// </summary>
        public virtual void readLinePatternFile()
        {
            // The user file is read first; any default pattern IDs it lacks are then filled from
            // the built-in resource, so the defaults are always present afterwards.
            readLinePatternFile(false, null);

            Sequence missingDefaults = getMissingDefaultLinePatterns();
            if (missingDefaults != null && missingDefaults.size() > 0)
            {
                readLinePatternFile(true, missingDefaults);
            }
        }

        /// <summary>
        /// Reads the line pattern file: "*ID,name" starts a pattern and an "A,on,off,..." line
        /// gives its dash lengths; lines starting with ';' are comments. With forceDefault the
        /// copy built into the program is read, and when onlyPatternIDs is given only the
        /// patterns it names are added.
        /// </summary>
        public virtual void readLinePatternFile(bool forceDefault, Sequence onlyPatternIDs)
        {
            if (linePatterns == null)
                linePatterns = new com.fenvovio.jgl.Array();
            StreamReader reader = new StreamReader(new MemoryStream(getLinePatternInputStreamAsBytes(forceDefault)), System.Text.Encoding.UTF8, true);
            LinePattern linePattern = null;
            String line;
            while ((line = reader.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.StartsWith("*"))
                {
                    int comma = line.IndexOf(',');
                    linePattern = LinePattern.newLinePattern();
                    linePattern.setID((comma < 0 ? line.Substring(1) : line.Substring(1, comma - 1)).Trim());
                    linePattern.setName((comma < 0 ? line.Substring(1) : line.Substring(comma + 1)).Trim());
                    if (onlyPatternIDs == null || isLinePatternMissing(linePattern, onlyPatternIDs))
                        linePatterns.add(linePattern);
                }
                else if (linePattern != null && line.Length > 0 && !line.StartsWith(";"))
                {
                    String[] fields = line.Split(',');
                    for (int i = 0; i < fields.Length; i++)
                    {
                        if (isNumber(fields[i].Trim()))
                            linePattern.addLengthSegment(new LengthSegment(System.Double.Parse(fields[i].Trim(), System.Globalization.CultureInfo.InvariantCulture)));
                    }
                }
            }
        }

        private bool isNumber(String @string)
        {
            if (@string == null)
                return false;
            try
            {
                // A string counts as a number when java.lang.Double accepts it; any exception
                // means false.
                new java.lang.Double(@string);
                return true;
            }
            catch (System.Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// Get the default line patterns that are missing from the current line
        /// file.
        /// </summary>
        /// <returns>The Sequence of default line pattern IDs that have not been
        /// found. If there are none missing then the Sequence is empty.</returns>
        private Sequence getMissingDefaultLinePatterns()
        {
            // Returns an empty sequence, not null, when no defaults are missing.
            Sequence missingDefaults = new com.fenvovio.jgl.Array();

            Sequence defaultPatternIDs = LinePattern.getDefaultLinePatterns();
            Enumeration eDefaults = defaultPatternIDs.elements();
            while (eDefaults.hasMoreElements())
            {
                String defaultPatternID = (String)eDefaults.nextElement();
                if (getPatternById(defaultPatternID) == null)
                {
                    missingDefaults.add(defaultPatternID);
                }
            }

            return missingDefaults;
        }

        /// <summary>Determines if the given line pattern is in the list of missing
        /// default line patterns.</summary>
        /// <param name="missingLinePatterns">The list of missing line patterns.</param>
        private bool isLinePatternMissing(LinePattern linePattern, Sequence missingLinePatterns)
        {
            const bool TRUE = true;

            bool isMissing = false;
            Enumeration e = missingLinePatterns.elements();
            String mpID;
            while (e.hasMoreElements())
            {
                mpID = (String)e.nextElement();
                // IDs are compared without case, the same way as getPatternById.
                if (linePattern.getID().Equals(mpID, StringComparison.OrdinalIgnoreCase) == TRUE)
                {
                    isMissing = true;
                    break;
                }
            }

            return isMissing;
        }

        #endregion >>>operations<<<
    }
}

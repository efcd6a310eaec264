/*
 * Lets the user pick a file and load its translations into both the string editor and its dialog
 * editor as destination resources. execute shows an open-file dialog, chooses a loader by the
 * selected filter, and hands the resulting map to both editors; an exception from the loaders or
 * the reloads is reported rather than thrown. Three loaders pass straight to ResourceFileHandler.
 * The Eurocity loader instead matches each record's source string against the file's entries,
 * first whole after stripping ampersands, then part by part for "~"-separated values.
 * EurocityValueFunction converts raw Eurocity text, turning the "\vb" sequence into "|" and
 * normalizing backslashes through checkString.
 */
using System;
using System.Windows.Forms;

using com.fenvovio.jgl;

using com.renvonix.ui;
using com.renvonix.utils;

namespace com.renvonix.resources.editor
{
    public class ImportCommand : MenuCommand
    {
        /// <summary>
        /// The four filter constants are the 1-based positions of the filter pairs set in execute;
        /// FILTER_STRING_TXT (1) is served by the switch's default branch.
        /// </summary>
        private const int FILTER_STRING_TXT = 1;
        private const int FILTER_DIALOG_TXT = 2;
        private const int FILTER_RESOURCES = 3;
        private const int FILTER_EUROCITY = 4;
        /// <summary>
        /// Separates the parts of a composite value, which runSubstitutions splits and matches one
        /// part at a time.
        /// </summary>
        private const String MENU_DELIMITER = "~";
        private const String ELLIPSIS = "...";
        private const String EUROCITY_VB_STRING = "\\vb";
        private readonly StringEditor stringEditor;
        private readonly DialogEditor dialogEditor;

        public ImportCommand(StringEditor stringEditor)
        {
            this.stringEditor = stringEditor;
            // The dialog editor is taken from the string editor, so a single import updates both.
            this.dialogEditor = stringEditor.getDialogEditor();
        }

        /// <summary>
        /// Reads the chosen file (by the filter picked: string text, dialog text, resources or
        /// Eurocity) as destination resources of the editor.
        /// </summary>
        public override void execute()
        {
            com.ms.wfc.ui.OpenFileDialog dialog = new com.ms.wfc.ui.OpenFileDialog();
            dialog.setFilter("String files (*.txt)|*.txt|Dialog files (*.txt)|*.txt|Resource files (*.resources)|*.resources|Eurocity files (*.txt)|*.txt");
            dialog.setInitialDir(stringEditor.getExportDirectory());
            // Cancel or any result other than OK leaves both editors untouched.
            if (dialog.showDialog() != com.ms.wfc.ui.DialogResult.OK)
            {
                return;
            }
            try
            {
                java.io.File file = new java.io.File(dialog.getFileName());
                HashMap map;
                switch (dialog.getFilterIndex())
                {
                    case FILTER_DIALOG_TXT:
                        map = importDialogTextFile(file);
                        break;
                    case FILTER_RESOURCES:
                        map = importResourcesFile(file);
                        break;
                    case FILTER_EUROCITY:
                        // The Eurocity import starts from the editor's current records: each
                        // record's source string, keyed by its resource ID, is what gets looked up
                        // in the file.
                        HashMap sourceMap = new HashMap();
                        java.util.Enumeration records = stringEditor.getTable().getRecords().elements();
                        while (records.hasMoreElements())
                        {
                            StringRecord record = (StringRecord)records.nextElement();
                            sourceMap.put(record.resourceID, record.sourceString);
                        }
                        map = importEurocityFile(file, sourceMap);
                        break;
                    default:
                        map = importStringTextFile(file);
                        break;
                }
                // The same map goes to the dialog editor first and then the string editor; a
                // loader failure reaches the catch before either reload.
                dialogEditor.reloadDestinationResources(map);
                stringEditor.reloadDestinationResources(map);
            }
            catch (Exception e)
            {
                // Exceptions are wrapped and handed to the application's reporter, so they do not
                // leave execute.
                com.renvonix.utils.ApplicationContext.report(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
            }
        }

        /// <summary>
        /// Maps one part of a composite value to its translation. The part is stripped of mnemonic
        /// ampersands and looked up, taking the first value the map yields. On a miss, if the part
        /// contains "...", the text before the first "..." is looked up and "..." is put back on
        /// the match. For example "&amp;Save As..." becomes "Save As...", misses, then "Save As" is
        /// tried and a hit "X" gives "X...". With no match the part comes back as passed in,
        /// ampersands included; null comes back as null.
        /// </summary>
        private String checkMatch(String candidate, HashMap eurocityMap)
        {
            if (candidate != null)
            {
                String formattedCandidate = formatValue(candidate);
                java.util.Enumeration en = eurocityMap.values(formattedCandidate);
                if (en.hasMoreElements())
                {
                    candidate = (String)en.nextElement();
                }
                else
                {
                    int index = formattedCandidate.IndexOf(ELLIPSIS);
                    if (index != -1)
                    {
                        String subCandidate = formattedCandidate.Substring(0, index);
                        en = eurocityMap.values(subCandidate);
                        if (en.hasMoreElements())
                        {
                            candidate = ((String)en.nextElement()) + ELLIPSIS;
                        }
                    }
                }
            }
            return candidate;
        }

        /// <summary>
        /// Escapes stray backslashes. A backslash followed by \, n, t or r is copied as a pair, and
        /// any other backslash is doubled, so "a\b" becomes "a\\b" while "a\n" stays. A single
        /// trailing backslash first gets a second one, so the loop sees an escaped pair; a string
        /// already ending in two is left alone.
        /// </summary>
        private String checkString(String candidate)
        {
            if (candidate.EndsWith(@"\") && !(candidate.EndsWith(@"\\")))
            {
                candidate += @"\";
            }
            Char[] chars = candidate.ToCharArray();

            int sourceLength = chars.Length;
            Char[] newChars = new Char[sourceLength + 100];

            int index = 0, newCharsIndex = 0;
            for (; index < sourceLength; ++index)
            {
                if (chars[index] == '\\' && index + 1 < sourceLength)
                {
                    Char nextChar = chars[index + 1];
                    switch (nextChar)
                    {
                        case '\\':
                        case 'n':
                        case 't':
                        case 'r':
                            {
                                newChars[newCharsIndex] = chars[index];
                                newChars[++newCharsIndex] = chars[++index];
                                break;
                            }
                        default:
                            {
                                newChars[newCharsIndex] = chars[index];
                                // The added backslash follows the original one while index is not
                                // advanced, so the next character is copied on the following pass.
                                newChars[++newCharsIndex] = '\\';
                                break;
                            }
                    }
                }
                else
                {
                    newChars[newCharsIndex] = chars[index];
                }
                ++newCharsIndex;
            }
            newChars[newCharsIndex] = '\x0';
            return new String(newChars, 0, newCharsIndex);
        }

        /// <summary>
        /// Removes mnemonic ampersands. An '&amp;' is dropped unless whitespace follows it, and an
        /// '&amp;' at the very end is kept, so "&amp;File" gives "File" and "A &amp; B" stays
        /// unchanged. Strings without '&amp;' and null are returned as given.
        /// </summary>
        private String formatValue(String candidate)
        {
            if (candidate == null)
            {
                return null;
            }

            int index = candidate.IndexOf("&");
            if (index == -1)
            {
                return candidate;
            }

            Char[] chars = candidate.ToCharArray();

            int sourceLength = chars.Length;
            Char[] newChars = new Char[sourceLength + 100];

            int readIndex = 0, storeIndex = 0;
            for (; readIndex < sourceLength; ++readIndex)
            {
                if (chars[readIndex] == '&' && readIndex + 1 < sourceLength)
                {
                    Char nextChar = chars[readIndex + 1];
                    if (Char.IsWhiteSpace(nextChar))
                    {
                        newChars[storeIndex] = chars[readIndex];
                        ++storeIndex;
                    }
                }
                else
                {
                    newChars[storeIndex] = chars[readIndex];
                    ++storeIndex;
                }
            }
            newChars[storeIndex] = '\x0';
            return new String(newChars, 0, storeIndex);
        }

        /// <exception cref="java.lang.Exception"></exception>
        private HashMap importDialogTextFile(java.io.File file)
        {
            HashMap map = new HashMap();
            ResourceFileHandler.loadDialogResources(file, map);
            return map;
        }

        /// <exception cref="java.lang.Exception"></exception>
        private HashMap importEurocityFile(java.io.File file, HashMap sourceMap)
        {
            // Source values without "~" lose their ampersands and are matched whole; a hit stores
            // the file's entry under the record's key. Misses go to noExactMatchesMap, but
            // runSubstitutions only handles "~"-separated values, so a plain value with no exact
            // match gets no entry in the result.
            HashMap resourceMap = new HashMap();
            HashMap eurocityMap = new HashMap();
            HashMap noExactMatchesMap = new HashMap();
            {
                // The loader fills eurocityMap, applying the conversion function; the lookups
                // below use source text as its keys.
                ResourceFileHandler.loadEurocityResources(file, eurocityMap, new EurocityValueFunction(this));
            }
            {
                for (java.util.Enumeration en1 = sourceMap.keys(); en1.hasMoreElements(); )
                {
                    String key = ((String)en1.nextElement());
                    String value = ((String)sourceMap.get(key));
                    // Composite values are looked up unformatted, so the whole string must match
                    // exactly; their parts are formatted later in checkMatch.
                    if (value.IndexOf(MENU_DELIMITER) == -1)
                    {
                        value = formatValue(value);
                    }
                    Object matchObject = eurocityMap.get(value);
                    if (matchObject != null)
                    {
                        resourceMap.add(key, matchObject);
                    }
                    else
                    {
                        noExactMatchesMap.add(key, value);
                    }
                }
            }
            runSubstitutions(resourceMap, eurocityMap, noExactMatchesMap);
            return resourceMap;
        }

        /// <exception cref="java.lang.Exception"></exception>
        private HashMap importResourcesFile(java.io.File file)
        {
            return ResourceFileHandler.readResources(file);
        }

        /// <exception cref="java.lang.Exception"></exception>
        private HashMap importStringTextFile(java.io.File file)
        {
            return ResourceFileHandler.importFromTextFile(file);
        }

        /// <summary>
        /// Rebuilds each "~"-separated value from translated parts. With one delimiter, "A~B" gives
        /// parts A and B; with three, "A~B~C~D" gives A, B, C and D, and any further delimiters
        /// stay inside the fourth part. Each part goes through checkMatch and the parts are joined
        /// again, and an empty second part drops its delimiter. put replaces any entry already
        /// stored for the key.
        /// </summary>
        private void runSubstitutions(HashMap resourceMap, HashMap eurocityMap, HashMap noExactMatchesMap)
        {
            for (java.util.Enumeration en1 = noExactMatchesMap.keys(); en1.hasMoreElements(); )
            {
                String key = ((String)en1.nextElement());
                String newValue = ((String)noExactMatchesMap.get(key));
                if (newValue.IndexOf(MENU_DELIMITER) == -1)
                {
                    continue;
                }
                String first = "";
                String second = "";
                String third = "";
                String fourth = "";
                String value;
                int index;
                first = newValue.Substring(0, newValue.IndexOf(MENU_DELIMITER));
                value = newValue.Substring((newValue.IndexOf(MENU_DELIMITER) + 1));
                index = value.IndexOf(MENU_DELIMITER);
                second = index != -1 ? value.Substring(0, index) : value;
                value = value.Substring((index + 1));
                index = value.IndexOf(MENU_DELIMITER);
                bool hasExtraParts = false;
                if (index != -1)
                {
                    hasExtraParts = true;
                    third = value.Substring(0, index);
                    fourth = value.Substring((index + 1));
                }
                // Without extra parts, third and fourth stay empty and are not appended, since
                // that depends on hasExtraParts.
                first = checkMatch(first, eurocityMap);
                second = checkMatch(second, eurocityMap);
                third = checkMatch(third, eurocityMap);
                fourth = checkMatch(fourth, eurocityMap);
                newValue = first;
                if (second.Length > 0)
                {
                    newValue += MENU_DELIMITER + second;
                }
                if (hasExtraParts == true)
                {
                    newValue += MENU_DELIMITER + third + MENU_DELIMITER + fourth;
                }
                resourceMap.put(key, newValue);
            }
        }

        /// <summary>
        /// Converts one raw Eurocity value. Every "\vb" becomes "|", and if any backslash remains
        /// the text goes through the owning command's checkString; for example "a\vbb\x" becomes
        /// "a|b\\x".
        /// </summary>
        public class EurocityValueFunction : UnaryFunction
        {
            /// <summary>
            /// Held so the nested function can reach the command's private checkString.
            /// </summary>
            private ImportCommand command;

            public EurocityValueFunction(ImportCommand command)
            {
                this.command = command;
            }

            public virtual Object execute(Object value)
            {
                String converted = StringUtil.replace((String)value, EUROCITY_VB_STRING, "|");
                if (converted.IndexOf("\\") != -1)
                {
                    converted = command.checkString(converted);
                }
                return converted;
            }
        }
      }
}

/*
 * Holds one translatable string resource: its ID, the source text and its translation, plus
 * escaped copies shown in a two-column grid where column 0 is the source and column 1 the
 * translation. The constructor and setValue keep the raw and escaped forms in step through
 * formatString and unFormatString, then call checkIfTranslated to recompute the status flags.
 * checkIfTranslated compares up to four "~"-separated parts of source and translation to set
 * isSemiTranslated, and from that and isSourceChanged derives isTranslated. Records compare equal
 * and hash by resourceID alone, so two records with the same ID but different text are equal.
 */
namespace com.renvonix.resources.editor {
    using System;
    [com.ms.vjsharp.cor.JavaInterfaces("1;System/ICloneable;")]
    public class StringRecord : System.ICloneable {
        /// <summary>
        /// checkIfTranslated splits on the literal "~" rather than on this constant, so changing
        /// only the constant would not change how texts are split.
        /// </summary>
        private const string MENU_DELIMITER = "~";
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public string resourceID;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public string sourceString;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public string destinationString;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public string formattedSourceString;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public string formattedDestinationString;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public bool isTranslated;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public bool isSemiTranslated;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public bool wasSourceChanged;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public bool isSourceChanged;
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public StringRecord(string resourceID, string sourceString, string destinationString) {
            StringRecord record = this;
            this.resourceID = resourceID;
            // Nulls become empty strings, so the escaping and "~" splitting below never work on
            // null text.
            this.sourceString = sourceString != null?sourceString:"";
            this.destinationString = destinationString != null?destinationString:"";
            formattedSourceString = record.formatString(this.sourceString);
            formattedDestinationString = record.formatString(this.destinationString);
            // Runs last, after both texts and their escaped forms are set; isSourceChanged is
            // still false here, so a new record's status depends on the texts alone.
            record.checkIfTranslated();
        }
        public virtual object MemberwiseClone() {
            // Builds a fresh record through the constructor from the three strings, so the status
            // flags are recomputed, and isSourceChanged and wasSourceChanged start false in the
            // copy whatever they are here.
            return new StringRecord(com.ms.vjsharp.lang.StringImpl.createString(resourceID), com.ms.vjsharp.lang.StringImpl.createString(sourceString), com.ms.vjsharp.lang.StringImpl.createString(destinationString));
        }
        public virtual object Clone() {
            return MemberwiseClone();
        }
        public override bool Equals(object that) {
            bool result;
            // Anything that is not a StringRecord, including null, gives false; otherwise only
            // resourceID is compared, so differing texts or flags do not matter.
            if (!(that is StringRecord)) {
                result = false;
            }
            else {
                result = com.ms.vjsharp.lang.StringImpl.equals(((StringRecord)that).resourceID, resourceID);
            }
            return result;
        }
        public virtual string getFormattedValue(int columnIndex) {
            string value = "";
            int column = columnIndex;
            // Column 0 gives the escaped source, column 1 the escaped translation; any other index
            // returns the empty string.
            switch (column) {
            case 0:  {
                    value = formattedSourceString;
                    break;
                }
            
            case 1:  {
                    value = formattedDestinationString;
                    break;
                }
            
            }
            return value;
        }
        public virtual string getValue(int columnIndex) {
            string value = "";
            int column = columnIndex;
            // Same column mapping as getFormattedValue but returns the unescaped text; other
            // indexes give the empty string.
            switch (column) {
            case 0:  {
                    value = sourceString;
                    break;
                }
            
            case 1:  {
                    value = destinationString;
                    break;
                }
            
            }
            return value;
        }
        /// <summary>
        /// Sets the translation (column 1) from the escaped text the grid shows; the record is then
        /// checked again, and a new translation ends a changed-source state. Other columns are
        /// left as they are.
        /// </summary>
        public virtual void setValue(int columnIndex, string value) {
            if (columnIndex == 1) {
                // Example: grid text containing a backslash followed by n becomes a real newline
                // in destinationString, and formatString turns it back into the two-character
                // form, so both fields stay in step.
                destinationString = unFormatString(value);
                formattedDestinationString = formatString(destinationString);
                // Cleared before checkIfTranslated runs, because a set isSourceChanged would keep
                // isTranslated false.
                isSourceChanged = false;
                checkIfTranslated();
            }
        }
        public override int GetHashCode() {
            // Hashes resourceID only, matching Equals, so records stay consistent as keys in
            // hashed collections.
            return com.ms.vjsharp.lang.StringImpl.hashCode(resourceID);
        }
        public virtual void setSourceChanged(bool sourceChanged) {
            isSourceChanged = sourceChanged;
            wasSourceChanged = sourceChanged;
            // Setting true forces isTranslated false at once; setting false does not recompute it,
            // which happens only on the next setValue.
            if (isSourceChanged) {
                isTranslated = false;
            }
        }
        private void checkIfTranslated() {
            // The part comparison runs only when both texts contain "~"; otherwise
            // isSemiTranslated keeps the value it already had, false for a new record.
            int sourceIndex = com.ms.vjsharp.lang.StringImpl.indexOf(sourceString, "~");
            int destIndex = com.ms.vjsharp.lang.StringImpl.indexOf(destinationString, "~");
            string sourceFirst = "";
            string sourceSecond = "";
            string sourceThird = "";
            string sourceFourth = "";
            string destFirst = "";
            string destSecond = "";
            string destThird = "";
            string destFourth = "";
            bool hasSourceThird = false;
            bool hasSourceFourth = false;
            bool hasDestThird = false;
            bool hasDestFourth = false;
            if (sourceIndex != -1 && destIndex != -1) {
                // Splits the source into up to four parts at its first three "~" marks; any
                // further "~" stays inside the fourth part, so "a~b~c~d~e" gives a, b, c and
                // "d~e".
                sourceFirst = com.ms.vjsharp.lang.StringImpl.substring(sourceString, 0, sourceIndex);
                string rest = com.ms.vjsharp.lang.StringImpl.substring(sourceString, sourceIndex + 1);
                sourceIndex = com.ms.vjsharp.lang.StringImpl.indexOf(rest, "~");
                sourceSecond = sourceIndex != -1?com.ms.vjsharp.lang.StringImpl.substring(rest, 0, sourceIndex):rest;
                if (sourceIndex != -1) {
                    rest = com.ms.vjsharp.lang.StringImpl.substring(rest, sourceIndex + 1);
                    sourceIndex = com.ms.vjsharp.lang.StringImpl.indexOf(rest, "~");
                    if (sourceIndex != -1) {
                        sourceThird = com.ms.vjsharp.lang.StringImpl.substring(rest, 0, sourceIndex);
                        sourceFourth = com.ms.vjsharp.lang.StringImpl.substring(rest, sourceIndex + 1);
                        // The has flags mark only non-empty parts, so "a~b~~" has neither a third
                        // nor a fourth part.
                        if (com.ms.vjsharp.lang.StringImpl.length(sourceThird) > 0) {
                            hasSourceThird = true;
                        }
                        if (com.ms.vjsharp.lang.StringImpl.length(sourceFourth) > 0) {
                            hasSourceFourth = true;
                        }
                    }
                    else {
                        sourceThird = rest;
                        if (com.ms.vjsharp.lang.StringImpl.length(sourceThird) > 0) {
                            hasSourceThird = true;
                        }
                    }
                }
                // Same four-way split for the translation.
                destFirst = com.ms.vjsharp.lang.StringImpl.substring(destinationString, 0, destIndex);
                rest = com.ms.vjsharp.lang.StringImpl.substring(destinationString, destIndex + 1);
                destIndex = com.ms.vjsharp.lang.StringImpl.indexOf(rest, "~");
                destSecond = destIndex != -1?com.ms.vjsharp.lang.StringImpl.substring(rest, 0, destIndex):rest;
                if (destIndex != -1) {
                    rest = com.ms.vjsharp.lang.StringImpl.substring(rest, destIndex + 1);
                    destIndex = com.ms.vjsharp.lang.StringImpl.indexOf(rest, "~");
                    if (destIndex != -1) {
                        destThird = com.ms.vjsharp.lang.StringImpl.substring(rest, 0, destIndex);
                        destFourth = com.ms.vjsharp.lang.StringImpl.substring(rest, destIndex + 1);
                        if (com.ms.vjsharp.lang.StringImpl.length(destThird) > 0) {
                            hasDestThird = true;
                        }
                        if (com.ms.vjsharp.lang.StringImpl.length(destFourth) > 0) {
                            hasDestFourth = true;
                        }
                    }
                    else {
                        destThird = rest;
                        if (com.ms.vjsharp.lang.StringImpl.length(destThird) > 0) {
                            hasDestThird = true;
                        }
                    }
                }
                int firstFlag;
                // A part counts as differing when the two sides are unequal or when both are
                // empty; only a non-empty match counts as the same.
                if ((com.ms.vjsharp.lang.StringImpl.length(sourceFirst) != 0 || com.ms.vjsharp.lang.StringImpl.length(destFirst) != 0) && com.ms.vjsharp.lang.StringImpl.equals(sourceFirst, destFirst))  {
                    firstFlag = 0;
                }
                else  {
                    firstFlag = 1;
                }
                bool firstDiffers = firstFlag != 0;
                int secondFlag;
                if ((com.ms.vjsharp.lang.StringImpl.length(sourceSecond) != 0 || com.ms.vjsharp.lang.StringImpl.length(destSecond) != 0) && com.ms.vjsharp.lang.StringImpl.equals(sourceSecond, destSecond))  {
                    secondFlag = 0;
                }
                else  {
                    secondFlag = 1;
                }
                bool secondDiffers = secondFlag != 0;
                int thirdFlag;
                if ((com.ms.vjsharp.lang.StringImpl.length(sourceThird) != 0 || com.ms.vjsharp.lang.StringImpl.length(destThird) != 0) && com.ms.vjsharp.lang.StringImpl.equals(sourceThird, destThird))  {
                    thirdFlag = 0;
                }
                else  {
                    thirdFlag = 1;
                }
                bool thirdDiffers = thirdFlag != 0;
                int fourthFlag;
                if ((com.ms.vjsharp.lang.StringImpl.length(sourceFourth) != 0 || com.ms.vjsharp.lang.StringImpl.length(destFourth) != 0) && com.ms.vjsharp.lang.StringImpl.equals(sourceFourth, destFourth))  {
                    fourthFlag = 0;
                }
                else  {
                    fourthFlag = 1;
                }
                bool fourthDiffers = fourthFlag != 0;
                StringRecord current = this;
                int semiFlag;
                // True when every part that differs is joined by all others differing, that is,
                // when no part differs or all four differ, so isSemiTranslated becomes true for a
                // mix. Example "File~Open" against "File~Ouvrir": the first part matches, the
                // second differs, and the third and fourth are empty on both sides and so differ,
                // giving a mix and true.
                if ((!firstDiffers || secondDiffers && thirdDiffers != false && fourthDiffers != false) && (!secondDiffers || firstDiffers && thirdDiffers != false && fourthDiffers != false) && (!thirdDiffers || firstDiffers && secondDiffers != false && fourthDiffers != false) && (!fourthDiffers || firstDiffers && secondDiffers != false && thirdDiffers != false))  {
                    semiFlag = 0;
                }
                else  {
                    semiFlag = 1;
                }
                current.isSemiTranslated = semiFlag != 0;
                // When the first two parts match, the mix is undone if neither side has a third
                // part, or if both have equal non-empty third parts and no fourth part. "A~B"
                // against "A~B" is a mix only because of its empty parts, and is cleared here.
                if (!firstDiffers && !secondDiffers) {
                    if (!hasSourceThird && !hasDestThird) {
                        isSemiTranslated = false;
                    }
                    else {
                        if (hasSourceThird && hasDestThird != false && !hasSourceFourth && !hasDestFourth && com.ms.vjsharp.lang.StringImpl.equals(sourceThird, destThird)) {
                            isSemiTranslated = false;
                        }
                        else {
                            if (!hasSourceThird && !hasDestThird) {
                                if (hasSourceFourth) {
                                    if (hasDestFourth && com.ms.vjsharp.lang.StringImpl.equals(sourceFourth, destFourth)) {
                                        isSemiTranslated = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            StringRecord self = this;
            int translatedFlag;
            // Example: "A~B" against "A~B" ends with isSemiTranslated false but still fails here
            // because the two texts are equal.
            if (destinationString == null || com.ms.vjsharp.lang.StringImpl.length(destinationString) <= 0 || com.ms.vjsharp.lang.StringImpl.equals(sourceString, destinationString) || isSemiTranslated || isSourceChanged) {
                translatedFlag = 0;
            }
            else {
                translatedFlag = 1;
            }
            self.isTranslated = translatedFlag != 0;
        }
        private string formatString(string candidate) {
            // Escapes tab, newline, carriage return and backslash as two-character sequences and
            // copies every other character, so multi-line text shows on one grid line; a path
            // C:\dir followed by a tab becomes C:\\dir\t.
            java.lang.StringBuffer buffer = new java.lang.StringBuffer();
            char[] chars;
            int i;
            char c;
            int length = com.ms.vjsharp.lang.StringImpl.length(candidate);
            if (length >= 0) {
            }
            else {
                throw new java.lang.NegativeArraySizeException();
            }
            chars = new char[length];
            com.ms.vjsharp.lang.StringImpl.getChars(candidate, 0, chars.Length, chars, 0);
            char current;
            for (i = 0; i < chars.Length; i++) {
                c = chars[i];
                current = c;
                switch (current) {
                case '\t':  {
                        buffer.append("\\t");
                        continue;
                    }
                
                case '\n':  {
                        buffer.append("\\n");
                        continue;
                    }
                
                case '\r':  {
                        buffer.append("\\r");
                        continue;
                    }
                
                // The backslash itself is doubled so unFormatString can tell a literal backslash
                // from the start of an escape.
                case '\\':  {
                        buffer.append("\\\\");
                        continue;
                    }
                
                }
                buffer.append(c);
            }
            return buffer.ToString();
        }
        private string unFormatString(string candidate) {
            int i, count;
            char[] chars;
            int length;
            char[] output;
            string result;
            // Null input yields the empty string.
            if (candidate == null) {
                result = "";
            }
            else {
                chars = com.ms.vjsharp.lang.StringImpl.toCharArray(candidate);
                length = chars.Length;
                // Each recognised escape pair shrinks to one character, so the output never
                // exceeds the input length and the extra slots leave room for the '\0' written
                // after the loop.
                int size = length + 100;
                if (size >= 0) {
                }
                else {
                    throw new java.lang.NegativeArraySizeException();
                }
                output = new char[size];
                i = 0;
                count = 0;
                for (; i < length; i++) {
                    // A backslash starts an escape only if another character follows; a lone
                    // backslash at the very end is copied as is. The pairs \\, \n, \t and \r each
                    // consume two input characters, through i++, for one output character.
                    if (chars[i] == '\\' && i + 1 < length) {
                        char next = chars[i + 1];
                        switch (next) {
                        case '\\':  {
                                output[count] = '\\';
                                i++;
                                break;
                            }
                        
                        case 'n':  {
                                output[count] = '\n';
                                i++;
                                break;
                            }
                        
                        case 't':  {
                                output[count] = '\t';
                                i++;
                                break;
                            }
                        
                        default:  {
                                if (next != 'r') {
                                }
                                else {
                                    output[count] = '\r';
                                    i++;
                                }
                                break;
                            }
                        
                        }
                    }
                    else {
                        output[count] = chars[i];
                    }
                    count++;
                }
                output[count] = '\0';
                // Only the first count characters form the result, so the '\0' marker is not part
                // of the returned string.
                result = com.ms.vjsharp.lang.StringImpl.createString(output, 0, count);
            }
            return result;
        }
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString() {
            // Builds no text from the record's fields itself; the result comes wholly from
            // ObjectImpl.jloToString.
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}

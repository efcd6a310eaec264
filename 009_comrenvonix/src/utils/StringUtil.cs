/*
 * Static string helpers: first-letter case changes, char and substring counting and lookup, and
 * removal and replacement of chars, substrings and ranges. It also has a locale-aware comparison
 * through the Win32 CompareString call, a blank test and a random name generator built from the
 * vowel and consonant tables. Each method works only on its arguments, except remove on a
 * StringBuffer, which edits the buffer in place.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.wfc.app;
using com.ms.win32;
using java.lang;
namespace com.renvonix.utils
{
    public class StringUtil
    {
        /// <summary>
        /// randomName indexes these tables with a random value scaled by their lengths, 5 and 21.
        /// </summary>
        public static readonly char[] vowel = { 'a', 'e', 'i', 'o', 'u' };
        public static readonly char[] consonant = { 'b', 'c', 'd', 'f', 'g', 'h', 'j', 'k', 'l', 'm', 'n', 'p', 'q', 'r', 's', 't', 'v', 'w', 'x', 'y', 'z' };
        /// <summary>
        /// Null and empty strings come back unchanged.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static string capitalize(string s)
        {
            string result;
            if (s != null && StringImpl.length(s) != 0)
            {
                result = new java.lang.StringBuffer().append(java.lang.Character.toUpperCase(StringImpl.charAt(s, 0))).append(StringImpl.substring(s, 1)).ToString();
            }
            else
            {
                result = s;
            }
            return result;
        }
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static bool charIn(char a, string b)
        {
            int result;
            if (StringImpl.indexOf(b, a) == -1)
            {
                result = 0;
            }
            else
            {
                result = 1;
            }
            return (result != 0);
        }
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static bool charIn(char a, java.lang.StringBuffer b)
        {
            for (int i = 0; i < b.length(); i++)
            {
                if (a == b.charAt(i))
                {
                    return true;
                }
            }
            return false;
        }
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static int charCount(char a, string b)
        {
            int count = 0;
            int position = 0;
            int result;
            for (; ; )
            {
                // indexOf returns -1 when nothing is left, which turns position into 0 and ends
                // the loop; each hit resumes the search one char after it. Example: l in hello
                // hits at 2 and 3, giving 2.
                position = StringImpl.indexOf(b, a, position) + 1;
                if (position == 0)
                {
                    break;
                }
                count++;
            }
            result = count;
            return result;
        }
        public static int compare(string first, string second)
        {
            // CompareString returns 1, 2 or 3 for less, equal and greater, so subtracting 2 gives
            // -1, 0 or 1 in the user's default locale; a failed call returns 0, which gives -2.
            return Kernel32.CompareString(Locale.getUserDefaultLocale().getLCID(), 0, first, StringImpl.length(first), second, StringImpl.length(second)) - 2;
        }
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static string decapitalize(string s)
        {
            string result;
            if (s != null && StringImpl.length(s) != 0)
            {
                result = new java.lang.StringBuffer().append(java.lang.Character.toLowerCase(StringImpl.charAt(s, 0))).append(StringImpl.substring(s, 1)).ToString();
            }
            else
            {
                result = s;
            }
            return result;
        }
        public static bool isEmpty(string s)
        {
            int result;
            // Null, or a string made only of chars that trim strips, counts as empty.
            if (s == null || StringImpl.length(StringImpl.trim(s)) == 0)
            {
                result = 1;
            }
            else
            {
                result = 0;
            }
            return (result != 0);
        }
        public static string randomName(int length, bool vowelStart)
        {
            bool toggle = true;
            string generatedName = "";
            for (int i = 0; i < length; i++)
            {
                if (vowelStart)
                {
                    // Math.random() is below 1, so the scaled value stays below 5 here and below
                    // 21 in the consonant branch, inside each table.
                    generatedName = new java.lang.StringBuffer().append(generatedName).append(vowel[Utilities.doubleToInt(java.lang.Math.random() * 5.0)]).ToString();
                }
                else
                {
                    generatedName = new java.lang.StringBuffer().append(generatedName).append(consonant[Utilities.doubleToInt(java.lang.Math.random() * 21.0)]).ToString();
                }
                // XOR with true flips the flag each pass, so letters alternate: randomName(4,
                // false) gives consonant, vowel, consonant, vowel.
                vowelStart ^= toggle;
            }
            return generatedName;
        }
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static java.lang.StringBuffer remove(string body, string removeString)
        {
            java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer(StringImpl.length(body));
            for (int i = 0; i < StringImpl.length(body); i++)
            {
                bool isRemoved = false;
                for (int j = 0; j < StringImpl.length(removeString); j++)
                {
                    if (StringImpl.charAt(body, i) == StringImpl.charAt(removeString, j))
                    {
                        isRemoved = true;
                    }
                }
                if (!isRemoved)
                {
                    stringBuffer.append(StringImpl.charAt(body, i));
                }
            }
            return stringBuffer;
        }
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static void remove(java.lang.StringBuffer s, char removeChar)
        {
            // Compacts in place: each kept char moves left by the number removed before it, then
            // the tail is cut. Example: removing . from a.b.c writes a, b and c to slots 0 to 2
            // and sets length 3.
            int removedCount = 0;
            for (int i = 0; i < s.length(); i++)
            {
                if (s.charAt(i) != removeChar)
                {
                    s.setCharAt(i - removedCount, s.charAt(i));
                }
                else
                {
                    removedCount++;
                }
            }
            s.setLength(s.length() - removedCount);
        }
        public static string remove(string s, int startPos, int endPos)
        {
            int newLength;
            // Deletes the chars from startPos up to but not including endPos: ("abcdef", 1, 3)
            // gives adef. A range longer than the string makes newLength negative, which throws.
            if ((newLength = StringImpl.length(s) - (endPos - startPos)) < 0)
            {
                throw new java.lang.NegativeArraySizeException();
            }
            char[] remainingChars = new char[newLength];
            StringImpl.getChars(s, 0, startPos, remainingChars, 0);
            StringImpl.getChars(s, endPos, StringImpl.length(s), remainingChars, startPos);
            return StringImpl.createString(remainingChars);
        }
        public static string replace(string body, string findString, string replaceString)
        {
            // Scans left to right and resumes after each match, so matches do not overlap and
            // inserted text is not rescanned: ("a.b.c", ".", "--") gives a--b--c. The initial
            // capacity is only a starting size.
            java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer(StringImpl.length(findString) * 2);
            char[] value = StringImpl.toCharArray(body);
            int position = 0;
            int found;
            for (; ; )
            {
                found = StringImpl.indexOf(body, findString, position);
                if (found == -1)
                {
                    break;
                }
                stringBuffer.append(value, position, found - position);
                stringBuffer.append(replaceString);
                position = found + StringImpl.length(findString);
            }
            stringBuffer.append(value, position, value.Length - position);
            return stringBuffer.ToString();
        }
        [com.ms.vjsharp.cor.JavaFlags(25)]
        public static int substringCount(string a, string b)
        {
            int result;
            if (a == null || b == null)
            {
                result = 0;
            }
            else
            {
                int count = 0;
                int position = 0;
                for (; ; )
                {
                    position = StringImpl.indexOf(b, a, position) + 1;
                    if (position == 0)
                    {
                        break;
                    }
                    count++;
                }
                result = count;
            }
            return result;
        }
        public StringUtil()
        {
        }
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}

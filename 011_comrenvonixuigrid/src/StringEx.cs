using System;
using java.lang;

namespace com.renvonix.ui.grid
{	
	public class StringEx
	{
		
		/// <summary>
		/// randomName picks a vowel with MathEx.random(5), so this array must keep at least five
		/// entries.
		/// </summary>
		public static readonly char[] vowel = new char[]{'a', 'e', 'i', 'o', 'u'};
		public static readonly char[] consonant = new char[]{'b', 'c', 'd', 'f', 'g', 'h', 'j', 'k', 'l', 'm', 'n', 'p', 'q', 'r', 's', 't', 'v', 'w', 'x', 'y', 'z'};
		
		/// <summary> Returns true if the string is null or an empty string. </summary>
		public static bool  isEmpty(System.String s)
		{
			return (s == null || s.Equals(""));
		}
		
		/// <summary> Returns true if a character is a member of a string. </summary>
		public static bool  charIn(char a, System.String b)
		{
			return (b.IndexOf(a) != - 1);
		}
		
		/// <summary> Returns true if a character is a member of a StringBuffer. </summary>
		public static bool  charIn(char a, StringBuffer b)
		{
			for (int i = 0; i < b.length(); ++i)
				if (a == b.charAt(i))
					return true;

			return false;
		}
		
		/// <summary> Returns the number of times a character appears in a string. </summary>
		public static int charCount(char a, System.String b)
		{
			int count = 0;
			int idx = 0;
			// Adding 1 to IndexOf turns "not found" (-1) into 0, which ends the loop, and moves
			// the next search one past the match. Overlapping matches therefore count; "aa" occurs
			// twice in "aaa".
			while ((idx = b.IndexOf(a, idx) + 1) != 0)
				++count;
			return count;
		}
		
		/// <summary> Returns the number of times a substring appears in a string.</summary>
		public static int substringCount(System.String a, System.String b)
		{
			if (a == null || b == null)
				return 0;
			int count = 0;
			int idx = 0;
			// Advances one character past each match, so overlapping occurrences are counted.
			while ((idx = b.IndexOf(a, idx, StringComparison.Ordinal) + 1) != 0)
				++count;
			return count;
		}
		
		/// <summary> Returns a string with all instances of "removeString"
		/// removed.
		/// </summary>
		public static StringBuffer remove(System.String body, System.String removeString)
		{
			bool inRemove;
			StringBuffer result = new StringBuffer(body.Length);
			
			for (int i = 0; i < body.Length; i++)
			{
				inRemove = false;
				for (int j = 0; j < removeString.Length; j++)
				{
					if (body[i] == removeString[j])
						inRemove = true;
				}
				if (!inRemove)
					result.append(body[i]);
			}
			
			return result;
		}
		
		/// <summary> Removes all instances of a character from a StringBuffer. </summary>
		public static void  remove(StringBuffer s, char removeChar)
		{
			int offset = 0;
			
			// Compacts in place: each kept character shifts left by the number of removed
			// characters seen so far, and the tail is truncated afterwards.
			for (int index = 0; index < s.length(); index++)
			{
				if (s.charAt(index) != removeChar)
					s.setCharAt(index - offset, s.charAt(index));
				else
					offset++;
			}
			s.setLength(s.length()-offset);
		}
		
		/// <summary> Removes a substring from a string. </summary>
		public static System.String remove(System.String s, int startPos, int endPos)
		{
			char[] result = new char[s.Length - (endPos - startPos)];
            s.CopyTo(0, result, 0, startPos); // Copy first part of string into the array.
            s.CopyTo(endPos, result, startPos, s.Length - endPos); // Copy rest over

			return new System.String(result);
		}
		
		/// <summary> Returns a random name of a specified length.  If vowelStart is
		/// set to true, the name will begin with a vowel.
		/// </summary>
		public static System.String randomName(int length, bool vowelStart)
		{
			System.String result = "";
			for (int i = 0; i < length; ++i)
			{
				if (vowelStart)
					result = result + vowel[MathEx.random(5)];
				else
					result = result + consonant[MathEx.random(consonant.Length)];
				// Alternates between vowels and consonants after every character.
				vowelStart ^= true;
			}
			return result;
		}

		/// <summary> 
		/// Returns a string with the first letter capitalized.
		/// </summary>
		public static System.String capitalize(System.String s)
		{
			if (s == null)
				return null;
			if (s.Length == 0)
				return "";
			return "" + java.lang.Character.toUpperCase(s[0]) + s.Substring(1);
		}
		
		/// <summary> 
		/// Returns a string with the first letter decapitalized. 
		/// </summary>
		public static System.String decapitalize(System.String s)
		{
			if (s == null)
				return null;
			if (0 == s.Length)
				return "";
			return "" + java.lang.Character.toLowerCase(s[0]) + s.Substring(1);
		}
		
		/// <summary> Returns true if a character is in the printable ASCII range. </summary>
		public static bool isPrintable(char c)
		{
			return (c >= ' ' && c <= '~');
		}
		
        /// <summary>
        /// Replaces all instances of the specified string within the variable body and returns the result as a new string.
        /// </summary>
		public static System.String replace(System.String body, System.String findString, System.String replaceString)
		{
			// An empty findString matches nowhere, so body comes back unchanged.
			if (findString.Length == 0)
				return body;
			// Only the starting capacity; the buffer grows as text is appended.
			StringBuffer result = new StringBuffer(findString.Length * 2);
			char[] bodyChars = body.ToCharArray();
			
			int idx;
			int prevIdx = 0;
			while ((idx = body.IndexOf(findString, prevIdx, StringComparison.Ordinal)) != - 1)
			{
				result.append(bodyChars, prevIdx, idx - prevIdx);
				result.append(replaceString);
				prevIdx = idx + findString.Length;
			}
			result.append(bodyChars, prevIdx, bodyChars.Length - prevIdx);
			return result.ToString();
		}
	}
}

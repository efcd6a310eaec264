using System;
using com.ms.vjsharp;

namespace com.renvonix.tools
{
	public class ProfilePrinter
	{
		
		/// <summary> gets a string representation of the path to the given file.  For instance,
		/// for the file /test/testfile, it will return the string /test
		/// </summary>
		private static System.String getFilePath(System.String filename)
		{
			// Stays null when the name is null or has no '/', so a bare "test.pro" has no path;
			// "/test.pro" gives an empty string.
			System.String path = null;
			if (filename != null)
			{
				int indexOfPath = filename.LastIndexOf('/');
				if (indexOfPath != -1)
				{
					path = filename.Substring(0, indexOfPath);
				}
			}
			return path;
		}
		
		/// <summary> Gets the core part of the given filename, without the path.  For instance,
		/// given the file "/tutorial/database/test.pro", this will return
		/// just test.pro.
		/// </summary>
		private static System.String getFileName(System.String fullName)
		{
			System.String filename = null;
			if (fullName != null)
			{
				// With no '/' LastIndexOf returns -1, so the index becomes 0 and the whole name is
				// kept.
				int indexWithoutPath = fullName.LastIndexOf('/') + 1;
				// A name ending in '/' has no file part, so null is returned instead of an empty
				// string.
				if (indexWithoutPath != fullName.Length)
				{
					filename = fullName.Substring(indexWithoutPath);
				}
			}
			return filename;
		} // end getFileName   
	} // end ProfilePrinter
}

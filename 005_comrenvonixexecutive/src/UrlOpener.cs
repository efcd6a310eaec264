/*
 * Opens a URL in the browser registered for .html files. open ignores a null or blank URL.
 * Otherwise it gets the browser's executable, plus any arguments before the registry command's
 * "%1", from locateBrowserFile, then starts it through ShellExecuteEx with the quoted URL
 * appended. If no executable is found, nothing is launched and no error is raised.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.win32;
using com.ms.wfc.app;

namespace com.renvonix.executive
{
	public sealed class UrlOpener
	{
		public static void  open(String/*!!Ljava/lang/String;!!*/ url)
		{
			if (url != null && StringImpl.length(StringImpl.trim(url)) > 0)
			{
				String/*!![Ljava/lang/String;!!*/[] exeParameters;
				String/*!!Ljava/lang/String;!!*/ path;
				SHELLEXECUTEINFO info;

				// A one-element array used as an in/out value: it starts as "-new " and
				// locateBrowserFile appends the registry command's leading arguments to it.
				exeParameters = new String[1] ; exeParameters[0] = "-new ";
				path = locateBrowserFile(exeParameters);
				if (path != null)
				{
					info = new SHELLEXECUTEINFO();
					info.cbSize = com.ms.dll.DllLib.sizeOf(info);
					// Win32 flags SEE_MASK_FLAG_NO_UI (0x400) and SEE_MASK_NOCLOSEPROCESS (0x40).
					info.fMask = 0x00000400 | 0x00000040;
					info.hwnd = 0;
					info.lpVerb = "open";
					info.lpFile = path;
					// Embedded double quotes become %22 so the URL stays one quoted argument, e.g.
					// a"b is passed as "a%22b" after the prefix.
					info.lpParameters = exeParameters [0] + "\u0022" + url.Replace("\u0022", "%22") + "\u0022";
					info.lpDirectory = null;
					info.nShow = 1; // SW_SHOWNORMAL
					info.hInstApp = 0;
					info.lpIDList = 0;
					info.lpClass = null;
					info.hkeyClass = 0;
					info.dwHotKey = 0;
					info.hIcon = 0;
					info.hProcess = 0;
					Shell32.ShellExecuteEx(info);
				}
			}
		} //open

		/**
		 * Return null if I can't find the file.
		 */
		
		private static String locateBrowserFile(String[] parameterOut)
		{
			// Load the file for ".html".
			
			String/*!!Ljava/lang/String;!!*/ extension = "\u002Ehtml";
			RegistryKey rootKey;
			// The default value under HKEY_CLASSES_ROOT\.html names the class whose
			// shell\open\command key holds the browser command line; any missing key or value
			// gives null.
			rootKey = com.ms.wfc.app.Registry.CLASSES_ROOT.getSubKey(extension, true);
			if (rootKey != null)
			{
				// User's default browser is used
				String/*!!Ljava/lang/String;!!*/ extensionFile = (String/*!!Ljava/lang/String;!!*/) rootKey.getValue(null);
				if (extensionFile != null)
				{
					String/*!!Ljava/lang/String;!!*/ command;

					rootKey.close();
					command = extensionFile;
					// See if it's in the shell open/command key.
					command += "\u005Cshell\u005Copen\u005Ccommand";
					rootKey = com.ms.wfc.app.Registry.CLASSES_ROOT.getSubKey(command, true);
					if (rootKey != null)
					{
						Object/*!!Ljava/lang/Object;!!*/ value;

						value = rootKey.getValue(null);
						if (value is String && value != null)
						{
							String/*!!Ljava/lang/String;!!*/ s;
							int/*!!I!!*/ i;

							rootKey.close();
							s = (String/*!!Ljava/lang/String;!!*/) value;
							// make lower case for easy look-up
							s = StringImpl.toLowerCase(s);
							i = StringImpl.indexOf(s, "\u002Eexe");
							
							if ((i) != -1 && StringImpl.indexOf(s, "\u002Eexe" ) + 4 <= StringImpl.length(s))
							{
								String/*!!Ljava/lang/String;!!*/ exeName;
								String/*!!Ljava/lang/String;!!*/ exeName2;
								String/*!!Ljava/lang/String;!!*/ exeParameters;
								bool/*!!Z!!*/ quoted;

								// For a command "c:\b\b.exe" -x "%1", exeName keeps the leading
								// quote, exeName2 drops it, and exeParameters is " -x "%1"
								// beginning with the closing quote.
								exeName = StringImpl.substring(s, 0, i + 4);
								quoted = StringImpl.startsWith(exeName, "\u0022");
								exeName2 = StringImpl.substring(exeName, !quoted?0:1, StringImpl.length(exeName));
								exeParameters = StringImpl.substring(s, StringImpl.length(exeName));
								if (StringImpl.length(exeParameters) > 0)
								{
									int/*!!I!!*/ j;

									j = StringImpl.indexOf(exeParameters, "\u0022\u0025\u0031\u0022");
									if (j != -1)								
									{
										quoted = StringImpl.startsWith(exeParameters, "\u0022");
										// In that example j is 5 and the leading quote is skipped,
										// so " -x " is appended; with no "%1" nothing is appended.
										parameterOut[0] = parameterOut[0] + StringImpl.substring(exeParameters, !quoted?0:1, j);
									}
								}
								// The path comes back lowercased, as s was lowercased before the
								// search.
								return exeName2;
							}
						}
						rootKey.close();
					}
				}
			}
			return null;
		}


		public UrlOpener()
		{
		} //UrlOpener

		/// <summary>
		/// ObjectImpl.clone's result is discarded; the copy returned comes from
		/// base.MemberwiseClone.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public Object/*!!Ljava/lang/Object;!!*/ MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		} //MemberwiseClone

		[JavaFlags(4227073)]
		public override String/*!!Ljava/lang/String;!!*/ ToString()
		{
			return ObjectImpl.jloToString(this);
		} //ToString
	} //UrlOpener
}

/*
 * Extends java.io.File so that every path is first redirected to a variant for the preferred
 * locale from Localizer. A name counts as localized when it ends in an underscore and a
 * three-letter code that LocaleCode knows, ignoring any extension. Directories get the suffix
 * appended. Files have any known suffix replaced and fall back to the unsuffixed name, then to the
 * given path.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using File = com.ms.wfc.io.File;

namespace com.renvonix.executive.locale
{
	public class LocalizableFile : java.io.File
	{
		public LocalizableFile(java.io.File dir, String fileName)
			: base(processPath(new java.io.File(dir, fileName).getAbsolutePath()))
		{
		}

		public LocalizableFile(String filePath)
			: base(processPath(filePath))
		{
		}

		public LocalizableFile(String dirPath, String fileName)
			: base(processPath(new java.io.File(dirPath, fileName).getAbsolutePath()))
		{
		}

		public static bool isLocalizableFile(String filePath)
		{
			bool result;

			if (filePath == null)
			{
				result = false;
			}
			else
			{
				String fileName = extractFileName(filePath);

				// the tla, if any, would be on the end ie: fileName + "_" + tla, must be a 3 letter tla also
				int suffixIndex = StringImpl.lastIndexOf(fileName, "_");
				result = (suffixIndex != -1
					&& LocaleCode.lookupThreeLetterCode(StringImpl.substring(fileName, suffixIndex + 1)) != null);
			}

			return result;
		}

		private static String extractFileName(String filePath)
		{
			bool fileHasExtension = File.hasExtension(filePath);
			String fullFileName = File.getName(filePath);

			// the file name ignoring any extension that might be there
			int fileNameIndex = !fileHasExtension ? StringImpl.length(fullFileName) : StringImpl.lastIndexOf(fullFileName, ".");
			String fileName = StringImpl.substring(fullFileName, 0, fileNameIndex);

			return fileName;
		}

		private static String processPath(String filePath)
		{
			String preferredLocale = new java.lang.StringBuffer().append("_").append(Localizer.getPreferredLocale()).ToString();

			String localPath;
			if (File.isDirectory(filePath))
			{
				bool dirNameHasLocale = new java.io.File(filePath + preferredLocale).exists();
				// Unlike files, a directory keeps any suffix it already has, so the preferred
				// suffix is appended to the whole path.
				localPath = dirNameHasLocale ? (filePath + preferredLocale) : filePath;
			}
			else
			{
				bool fileHasExtension = File.hasExtension(filePath);
				String extension = fileHasExtension ? File.getExtension(filePath) : "";

				String fileName = extractFileName(filePath);
				// With preferred locale fra, notes_deu becomes notes and the candidates are
				// notes_fra then notes; notes_fra keeps its suffix, so the candidates are
				// notes_fra_fra then notes_fra itself.
				if (!StringImpl.endsWith(fileName, preferredLocale))
				{
					// rem off the tla, if any, to build the local file name
					int suffixIndex = StringImpl.lastIndexOf(fileName, "_");
					if (suffixIndex != -1 && LocaleCode.lookupThreeLetterCode(StringImpl.substring(fileName, suffixIndex + 1)) != null)
					{
						fileName = StringImpl.substring(fileName, 0, suffixIndex);
					}
				}

				String dir = new java.io.File(filePath).getParent();

				java.io.File locale_file = new java.io.File(dir, fileName + preferredLocale + extension);
				java.io.File non_locale_file = new java.io.File(dir, fileName + extension);

				if (locale_file.exists())
				{
					localPath = locale_file.getAbsolutePath();
				}
				else if (non_locale_file.exists())
				{
					localPath = non_locale_file.getAbsolutePath();
				}
				else
				{
					localPath = filePath;
				}
			}
			return localPath;
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}

/*
 * Loads hatch patterns from a text pattern file into one static list shared by every instance and
 * answers lookups by name. The first instance created while the list is null or empty triggers the
 * load. The bytes come from the system files directory when the file exists there and can be read,
 * and otherwise from the copy built into the program, which is also used when the file yields no
 * pattern. getDefaultPattern picks a name by the metric setting and falls back to the first
 * pattern loaded.
 */
namespace com.renvonix.engineering
{
	using System;
	using com.renvonix.executive.locale;
	using com.renvonix.geometry;
	using com.renvonix.utils;
	using com.ms.vjsharp;
	using com.ms.vjsharp.lang;
	using com.fenvovio.jgl;
	public partial class HatchPatternManager
	{
		/// <summary>
		/// In metric mode getDefaultPattern looks this up, and getPattern needs an exact match with
		/// a pattern's getName().
		/// </summary>
		private const System.String ISO_STEEL_PATTERN = "ISO (Steel), ISO Steel";
		static HatchPatternManager()
		{
			DEFAULT_PATTERN_FILE = "renvonix_unicode.pat";
		}
		private const System.String PATTERN_FILE_NAME = "renvonix_unicode.pat";
		
		private static readonly System.String DEFAULT_PATTERN_FILE;
		private const int NEW_HATCHPATTERN = 0;
		private const int VALID_HATCHSEGMENT = 1;
		private const int INVALID_HATCHSEGMENT = 2;
		
		/// <summary>
		/// Each readHatchFile call replaces the list as a whole, and patterns that addPattern
		/// appends are seen by all instances.
		/// </summary>
		private static Sequence hatchPatterns;
		
		public HatchPatternManager()
		{
			if (HatchPatternManager.hatchPatterns == null || HatchPatternManager.hatchPatterns.isEmpty())
			{
				readHatchFile(false);
			}
		}
		
		public virtual void  addPattern(HatchPattern hatchPattern)
		{
			HatchPatternManager.hatchPatterns.add(hatchPattern);
		}
		
		public virtual Sequence getHatchPatterns()
		{
			return HatchPatternManager.hatchPatterns;
		}
		/// <summary>
		/// Searches in load order: with duplicate names the first match wins, and null means no
		/// match.
		/// </summary>
		public virtual HatchPattern getPattern(System.String patternName)
		{
			java.util.Enumeration patterns = HatchPatternManager.hatchPatterns.elements();
			while (patterns.hasMoreElements())
			{
				HatchPattern pattern = (HatchPattern) patterns.nextElement();
				if (com.ms.vjsharp.lang.StringImpl.equals(pattern.getName(), patternName))
				{
					return pattern;
				}
			}
			
			return null;
		}
		
		
		public virtual HatchPattern getDefaultPattern()
		{
			HatchPattern defaultPattern;
			bool isMetric = Localizer.useMetric();
			if (isMetric)
			{
				defaultPattern = getPattern(ISO_STEEL_PATTERN);
			}
			else
			{
				defaultPattern = getPattern(LString.getLocalizedString("DOM_ANSI31_IRON_BRICKSTONE"));
			}
			
			// If the preferred name is missing, the first loaded pattern is used, so null comes
			// back only when the list is empty.
			if (defaultPattern == null && HatchPatternManager.hatchPatterns != null && HatchPatternManager.hatchPatterns.size() > 0)
			{
				defaultPattern = (HatchPattern) HatchPatternManager.hatchPatterns.at(0);
			}
			
			return defaultPattern;
		}
		
		private byte[] getHatchInputStreamAsBytes(bool forceDefault)
		{
			System.String systemDirectory = null;
			if (!forceDefault)
			{
				// The path is built with a backslash separator. Open and read errors are
				// swallowed, so the built-in resource is used instead.
				systemDirectory = new System.Text.StringBuilder().Append(ApplicationContext.getSystemFilesDirectoryPath()).Append("\\").Append(HatchPatternManager.PATTERN_FILE_NAME).ToString();

				if (System.IO.File.Exists(systemDirectory))
				{
					try
					{
						return FileHelper.fileToUByteArray(systemDirectory);
					}
					catch (System.IO.FileNotFoundException e)
					{
					}
					catch (System.IO.IOException e)
					{
					}
				}
			}

			return bratenia.Properties.Resources.renvonix_unicode_pat;
		}
		
		
		/// <summary>
		/// Reads the hatch pattern file into the shared list: "*name" starts a pattern (its ID is
		/// the text up to the first comma) and each "angle, x, y, delta-x, delta-y [, dashes]"
		/// line adds a segment; lines starting with ';' are comments and other lines are
		/// skipped. A file that gives no pattern is replaced by the copy built into the program.
		/// </summary>
		private void readHatchFile(bool forceDefault)
		{
			HatchPatternManager.hatchPatterns = new com.fenvovio.jgl.Array();
			// The reader follows a byte order mark when there is one and otherwise decodes as
			// UTF-8.
			System.IO.StreamReader reader = new System.IO.StreamReader(new System.IO.MemoryStream(getHatchInputStreamAsBytes(forceDefault)), System.Text.Encoding.UTF8, true);
			HatchPattern hatchPattern = null;
			System.String line;
			while ((line = reader.ReadLine()) != null)
			{
				line = line.Trim();
				double[] values = null;
				// A "*" line always wins. A segment line seen before any header is skipped,
				// because hatchPattern is still null and parsing is not tried.
				int lineType = line.StartsWith("*") ? NEW_HATCHPATTERN : hatchPattern != null && (values = parseHatchSegment(line)) != null ? VALID_HATCHSEGMENT : INVALID_HATCHSEGMENT;
				if (lineType == NEW_HATCHPATTERN)
				{
					System.String name = line.Substring(1).Trim();
					int comma = name.IndexOf(',');
					hatchPattern = new HatchPattern(name, comma < 0 ? name : name.Substring(0, comma).Trim(), new com.fenvovio.jgl.Array());
					HatchPatternManager.hatchPatterns.add(hatchPattern);
				}
				else if (lineType == VALID_HATCHSEGMENT)
				{
					LinePattern dashes = LinePattern.newLinePattern();
					// Numbers after the fifth are dash lengths. For example, "45, 0, 0, 0, 3.175,
					// 1, -1" gives angle 45 degrees, base point (0, 0), deltas 0 and 3.175, and
					// dashes 1 and -1.
					for (int i = 5; i < values.Length; i++)
						dashes.addLengthSegment(new LengthSegment(values[i]));
					hatchPattern.addHatchSegment(new HatchSegment(AngleUV.fromDegrees(values[0]), new PointUV(values[1], values[2]), values[3], values[4], dashes));
				}
			}
			// The retry passes true, so it reads the built-in bytes and cannot recurse again.
			if (HatchPatternManager.hatchPatterns.isEmpty() && !forceDefault)
				readHatchFile(true);
		}

		/// <summary>
		/// The numbers of a segment line, or null when it is a comment or has fewer than five.
		/// </summary>
		private static double[] parseHatchSegment(System.String line)
		{
			if (line.Length == 0 || line.StartsWith(";"))
				return null;
			// Any field that is not a number rejects the whole line, and the invariant culture
			// keeps "3.175" readable whatever the system locale.
			System.String[] fields = line.Split(',');
			if (fields.Length < 5)
				return null;
			double[] values = new double[fields.Length];
			for (int i = 0; i < fields.Length; i++)
			{
				if (!System.Double.TryParse(fields[i].Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out values[i]))
					return null;
			}
			return values;
		}

		/// <summary>
		/// Makes a field-by-field copy; the pattern list is static and so is not part of the
		/// instance.
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}

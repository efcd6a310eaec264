// Stand-in for WFC (com.ms.wfc.app) written for this project: a locale over System.Globalization.CultureInfo.
namespace com.ms.wfc.app
{
	public class Locale
	{
		private readonly System.Globalization.CultureInfo culture;

		public Locale(System.Globalization.CultureInfo culture)
		{
			this.culture = culture;
		}

		public static Locale getUserDefaultLocale()
		{
			return new Locale(System.Globalization.CultureInfo.CurrentCulture);
		}

		/// <summary>The System.Globalization culture of this locale.</summary>
		public virtual System.Globalization.CultureInfo toCulture()
		{
			return culture;
		}

		/// <summary>The ANSI code page of the locale (1252 for English).</summary>
		public virtual int getDefaultAnsiCodePage()
		{
			return culture.TextInfo.ANSICodePage;
		}

		public virtual string getListSeparator()
		{
			return culture.TextInfo.ListSeparator;
		}

		/// <summary>The locale of a Windows locale id (LCID).</summary>
		public Locale(int localeID) : this(System.Globalization.CultureInfo.GetCultureInfo(localeID))
		{
		}

		/// <summary>The Windows language id: the low 16 bits of the locale id.</summary>
		public virtual int getLanguageId()
		{
			return culture.LCID & 0xFFFF;
		}

		/// <summary>The locale one step more general (de-DE gives de), or null for a neutral one.</summary>
		public virtual Locale getParentLocale()
		{
			System.Globalization.CultureInfo parent = culture.Parent;
			return parent == null || parent.Equals(System.Globalization.CultureInfo.InvariantCulture) ? null : new Locale(parent);
		}

		public virtual string getDecimalSeparator()
		{
			return culture.NumberFormat.NumberDecimalSeparator;
		}

		/// <summary>One of MeasurementSystem's values.</summary>
		public virtual int getMeasurementSystem()
		{
			// The invariant culture has no region of its own; its measures are metric.
			if (culture.Name.Length == 0)
			{
				return MeasurementSystem.METRIC;
			}
			return new System.Globalization.RegionInfo(culture.IsNeutralCulture ? System.Globalization.CultureInfo.CreateSpecificCulture(culture.Name).Name : culture.Name).IsMetric ? MeasurementSystem.METRIC : MeasurementSystem.US;
		}

		public override bool Equals(object obj)
		{
			Locale other = obj as Locale;
			return other != null && other.culture.Equals(culture);
		}

		/// <summary>The Windows locale id (LCID).</summary>
		public override int GetHashCode()
		{
			return culture.LCID;
		}

		/// <summary>The systems of measurement that getMeasurementSystem tells.</summary>
		public sealed class MeasurementSystem
		{
			public const int METRIC = 0;
			public const int US = 1;

			private MeasurementSystem()
			{
			}
		}
	
		/// <summary>The Windows locale id of the culture.</summary>
		public virtual int getLCID()
		{
			return culture.LCID;
		}

		/// <summary>The culture's long time pattern.</summary>
		public virtual string getTimeFormatString()
		{
			return culture.DateTimeFormat.LongTimePattern;
		}

		/// <summary>The count of digits after the decimal separator.</summary>
		public virtual int getFractionalDigits()
		{
			return culture.NumberFormat.NumberDecimalDigits;
		}

		/// <summary>Whether a number below one shows its zero (.NET cultures always do).</summary>
		public virtual bool getLeadingZero()
		{
			return true;
		}

		public virtual string getThousandSeparator()
		{
			return culture.NumberFormat.NumberGroupSeparator;
		}

		/// <summary>The negative number form, 0–4 as Windows numbers them: (1.1), -1.1, - 1.1, 1.1-, 1.1 -.</summary>
		public virtual int getNegativeNumberMode()
		{
			return culture.NumberFormat.NumberNegativePattern;
		}

		/// <summary>The digit grouping as Windows writes it: "3;0" for 1,234,567, "3;2;0" for 12,34,567, "3" for 1234,567.</summary>
		public virtual string getDecimalGrouping()
		{
			int[] sizes = culture.NumberFormat.NumberGroupSizes;
			bool repeat = sizes.Length > 0 && sizes[sizes.Length - 1] != 0;
			string grouping = string.Join(";", System.Array.ConvertAll(sizes, size => size.ToString()));
			return repeat ? grouping + ";0" : (grouping.Length > 2 ? grouping.Substring(0, grouping.Length - 2) : "0");
		}
}
}

// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.util
{
	/// <summary>java.util.Locale over a CultureInfo name.</summary>
	[global::System.Serializable]
	public sealed class Locale : java.lang.Cloneable, java.io.Serializable
	{
		public static readonly Locale US = new Locale("en", "US");

		public static readonly Locale UK = new Locale("en", "GB");

		private static Locale defaultLocale;

		private readonly string language;

		private readonly string country;

		private readonly string variant;

		public Locale(string language, string country) : this(language, country, "") { }

		public Locale(string language, string country, string variant)
		{
			this.language = language.ToLowerInvariant();
			this.country = country.ToUpperInvariant();
			this.variant = variant;
		}

		public static Locale getDefault()
		{
			if (defaultLocale == null)
			{
				global::System.Globalization.CultureInfo c = global::System.Globalization.CultureInfo.CurrentCulture;
				string[] parts = c.Name.Split('-');
				defaultLocale = new Locale(parts.Length > 0 && parts[0].Length > 0 ? parts[0] : "en", parts.Length > 1 ? parts[parts.Length - 1] : "");
			}
			return defaultLocale;
		}

		public string getLanguage() => language;

		public global::System.Globalization.CultureInfo ToCultureInfo()
		{
			try
			{
				return global::System.Globalization.CultureInfo.GetCultureInfo(country.Length > 0 ? language + "-" + country : language);
			}
			catch (global::System.Exception)
			{
				return global::System.Globalization.CultureInfo.InvariantCulture;
			}
		}

		public string getDisplayName() => ToCultureInfo().DisplayName;

		public override bool Equals(object obj) => obj is Locale && ToString() == obj.ToString();

		public override int GetHashCode() => ToString().GetHashCode();

		public override string ToString() => language + (country.Length > 0 || variant.Length > 0 ? "_" + country : "") + (variant.Length > 0 ? "_" + variant : "");
	}
}

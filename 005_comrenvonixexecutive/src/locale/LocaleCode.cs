/*
 * Maps between locale ids, three-letter codes and language names using the fixed table below. The
 * first call to any static lookup builds all three caches at once: an array in table order, plus
 * hashtables keyed by three-letter code and by Integer locale id. Lookups return null for a null
 * argument, a code that is not three characters long, or a key that is absent. Localized display
 * names are not stored here but fetched from LString under a key built from the code.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.wfc.app;
using com.ms.wfc.util;

namespace com.renvonix.executive.locale
{
	public class LocaleCode
	{
		/// <summary>
		/// Both constants are separate instances from the table rows, so no lookup returns them;
		/// DEFAULT_LOCALE still equals the table row with id 1033 because Equals compares ids only,
		/// even though the names differ.
		/// </summary>
		public static readonly LocaleCode UNKNOWN_LOCALE_CODE = new LocaleCode("UNKNOWN", "", 0);
		public static readonly LocaleCode DEFAULT_LOCALE = new LocaleCode("English (US)", "enu", 1033);

		public const String DEFAULT_LOCALE_TLA = "enu";
		/// <summary>
		/// Prefix of the string-resource key for a language's localized name; see
		/// toLocalizedLanguage.
		/// </summary>
		public const String LANGUAGE_TAG = "lang_name_";

		/// <summary>
		/// All three stay null until setupTables fills them together, so testing any one of them
		/// tells whether the tables exist.
		/// </summary>
		private static java.util.Hashtable threeLetterLookup;
		private static java.util.Hashtable localeLookup;
		private static LocaleCode[] languageTable;

		/// <summary>
		/// Each row is a name, a three-letter code and a locale id written as decimal text;
		/// setupTables parses the id and keeps row order in languageTable.
		/// </summary>
		private static readonly String[][] countryCodes = new String[][] {
			new String[] {"Afrikaans", "afk", "1078"},
			new String[] {"Albanian", "sqi", "1052"},
			new String[] {"Arabic (Saudi Arabia)", "ara", "1025"},
			new String[] {"Arabic (Iraq)", "ari", "2049"},
			new String[] {"Arabic (Egypt)", "are", "3073"},
			new String[] {"Arabic (Libya)", "arl", "4097"},
			new String[] {"Arabic (Algeria)", "arg", "5121"},
			new String[] {"Arabic (Morocco)", "arm", "6145"},
			new String[] {"Arabic (Tunisia)", "art", "7169"},
			new String[] {"Arabic (Oman)", "aro", "8193"},
			new String[] {"Arabic (Yemen)", "ary", "9217"},
			new String[] {"Arabic (Syria)", "ars", "10241"},
			new String[] {"Arabic (Jordan)", "arj", "11265"},
			new String[] {"Arabic (Lebanon)", "arb", "12289"},
			new String[] {"Arabic (Kuwait)", "ark", "13313"},
			new String[] {"Arabic (U.A.E.)", "aru", "14337"},
			new String[] {"Arabic (Bahrain)", "arh", "15361"},
			new String[] {"Arabic (Qatar)", "arq", "16385"},
			new String[] {"Basque", "eus", "1069"},
			new String[] {"Bu'lgarian", "bgr", "1026"},
			new String[] {"Byelorussian", "bel", "1059"},
			new String[] {"Catala`", "cat", "1027"},
			new String[] {"Chinese (People's Republic of China)", "chs", "2052"},
			new String[] {"Chinese (Taiwan)", "cht", "1028"},
			new String[] {"Chinese (Hong Kong)", "zho", "3076"},
			new String[] {"Chinese (Singapore)", "chi", "4100"},
			new String[] {"Croatian", "hrv", "1050"},
			new String[] {"Czech", "csy", "1029"},
			new String[] {"Danish", "dan", "1030"},
			new String[] {"Dutch (Standard)", "nla", "1043"},
			new String[] {"Dutch (Belgium)", "nlb", "2067"},
			new String[] {"English (United States)", "enu", "1033"},
			new String[] {"English (United Kingdom)", "eng", "2057"},
			new String[] {"English (Australia)", "ena", "3081"},
			new String[] {"English (Canada)", "enc", "4105"},
			new String[] {"English (New Zealand)", "enz", "5129"},
			new String[] {"English (Ireland)", "eni", "6153"},
			new String[] {"English (South Africa)", "ens", "7177"},
			new String[] {"English (Jamaica)", "enj", "8201"},
			new String[] {"English (Caribbean)", "eny", "9225"},
			new String[] {"English (Belize)", "enl", "10249"},
			new String[] {"English (Trinidad)", "ent", "11273"},
			new String[] {"English (Zimbabwe)", "enw", "12297"},
			new String[] {"English (Philippines)", "enp", "13321"},
			new String[] {"Esperanto", "eso", "4191"},
			new String[] {"Estonian", "eti", "1061"},
			new String[] {"Faeroese", "fos", "1080"},
			new String[] {"Farsi", "far", "1065"},
			new String[] {"Finnish", "fin", "1035"},
			new String[] {"French (Standard)", "fra", "1036"},
			new String[] {"French (Belgium)", "fsb", "2060"},
			new String[] {"French (Canada)", "frc", "3084"},
			new String[] {"French (Switzerland)", "frs", "4108"},
			new String[] {"French (Luxembourg)", "frl", "5132"},
			new String[] {"French (Monaco)", "frm", "6156"},
			new String[] {"German (Standard)", "deu", "1031"},
			new String[] {"German (Switzerland)", "des", "2055"},
			new String[] {"German (Austria)", "dea", "3079"},
			new String[] {"German (Luxembourg)", "del", "4103"},
			new String[] {"German (Liechtenstein)", "dec", "5127"},
			new String[] {"Greek", "ell", "1032"},
			new String[] {"Hebrew", "heb", "1037"},
			new String[] {"Hindi", "hin", "1081"},
			new String[] {"Hungarian", "hun", "1038"},
			new String[] {"Icelandic", "isl", "1039"},
			new String[] {"Indonesian", "ind", "1057"},
			new String[] {"Italian (Standard)", "ita", "1040"},
			new String[] {"Italian (Switzerland)", "its", "2064"},
			new String[] {"Japanese", "jpn", "1041"},
			new String[] {"Korean", "kor", "1042"},
			new String[] {"Korean (Johab)", "kok", "2066"},
			new String[] {"Latvian", "lvi", "1062"},
			new String[] {"Lithuanian", "lth", "1063"},
			new String[] {"Norwegian (Norwegian BokmŒl)", "non", "1044"},
			new String[] {"Norwegian (Norwegian Nynorsk)", "noo", "2068"},
			new String[] {"Polish", "plk", "1045"},
			new String[] {"Portuguese (Brazil)", "ptb", "1046"},
			new String[] {"Portuguese (Portugal)", "ptg", "2070"},
			new String[] {"Rhaeto-Romanic", "rms", "1047"},
			new String[] {"Romanian", "rom", "1048"},
			new String[] {"Russian", "rus", "1049"},
			new String[] {"Serbian (Cyrillic)", "scy", "3098"},
			new String[] {"Serbian (Latin)", "scr", "2074"},
			new String[] {"Slovak", "sky", "1051"},
			new String[] {"Slovenian", "slv", "1060"},
			new String[] {"Spanish (Spain)", "esp", "1034"},
			new String[] {"Spanish (Argentina)", "esn", "11274"},
			new String[] {"Spanish (Bolivia)", "esb", "16394"},
			new String[] {"Spanish (Chile)", "esl", "13322"},
			new String[] {"Spanish (Colombia)", "eso", "9226"},
			new String[] {"Spanish (Costa Rica)", "esc", "5130"},
			new String[] {"Spanish (Dominican Republic)", "esd", "7178"},
			new String[] {"Spanish (Ecuador)", "esf", "12298"},
			new String[] {"Spanish (El Salvador)", "esa", "17418"},
			new String[] {"Spanish (Guatemala)", "esg", "4106"},
			new String[] {"Spanish (Honduras)", "esh", "18442"},
			new String[] {"Spanish (Mexico)", "esm", "2058"},
			new String[] {"Spanish (Nicaragua)", "esi", "19466"},
			new String[] {"Spanish (Panama)", "esa", "6154"},
			new String[] {"Spanish (Paraguay)", "esz", "15370"},
			new String[] {"Spanish (Peru)", "esl", "10250"},
			new String[] {"Spanish (Puerto Rico)", "esu", "20490"},
			new String[] {"Spanish (Modern)", "esn", "3082"},
			new String[] {"Spanish (Uruguay)", "esy", "14346"},
			new String[] {"Spanish (Venezuela)", "esv", "8202"},
			new String[] {"Sutu", "sxu", "1072"},
			new String[] {"Swedish", "sve", "1053"},
			new String[] {"Thai", "tha", "1054"},
			new String[] {"Turkish", "trk", "1055"},
			new String[] {"Ukrainian", "ukr", "1058"},
			new String[] {"Urdu", "urd", "1056"},
			new String[] {"Vietnamese", "vit", "1066"},
		};

		private readonly String language;
		private readonly String threeLetterCode;
		/// <summary>
		/// The only field Equals looks at.
		/// </summary>
		private readonly int localeID;

		/// <summary>
		/// Private, so instances come only from the two constants and the table rows.
		/// </summary>
		private LocaleCode(String language, String threeLetterCode, int localeID)
		{
			this.language = language;
			this.threeLetterCode = threeLetterCode;
			this.localeID = localeID;
		}

		[JavaFlags(25)]
		public static LocaleCode[] getLocaleCodes()
		{
			if (languageTable == null)
				setupTables();
			// Returns the cached array itself, not a copy, so writes into it are seen by every
			// later caller.
			return languageTable;
		}

		[JavaFlags(25)]
		public static LocaleCode lookupLocale(Locale locale)
		{
			LocaleCode localeCode;
			if (locale == null)
			{
				localeCode = null;
			}
			else
			{
				if (localeLookup == null)
					setupTables();

				// Tries the language id first; Integer keys compare by value, so a new Integer
				// finds the entry stored during setup.
				LocaleCode lc = (LocaleCode)localeLookup.get(new java.lang.Integer(locale.getLanguageId()));
				// Only when that misses is the locale's hash code tried as a second id key; if
				// both miss the result is null.
				localeCode = lc == null ? (LocaleCode)localeLookup.get(new java.lang.Integer(locale.GetHashCode())) : lc;
			}
			return localeCode;
		}

		[JavaFlags(25)]
		public static LocaleCode lookupThreeLetterCode(String threeLetterCode)
		{
			LocaleCode localeCode;
			// Any length other than three is rejected before the tables are touched, so such input
			// never triggers setupTables.
			if (threeLetterCode == null || StringImpl.length(threeLetterCode) != 3)
			{
				localeCode = null;
			}
			else
			{
				if (threeLetterLookup == null)
					setupTables();
				// Lowercasing makes the match case-insensitive, since every code in the table is
				// lowercase; for example ENU finds the enu row.
				localeCode = (LocaleCode)threeLetterLookup.get(StringImpl.toLowerCase(threeLetterCode));
			}
			return localeCode;
		}

		public static String toLocalizedLanguage(String threeLetterCode)
		{
			String language;
			if (threeLetterCode == null)
			{
				language = null;
			}
			else
			{
				// For code ENU the key becomes lang_name_enu.
				language = LString.getLocalizedString(
					new java.lang.StringBuffer().append(LANGUAGE_TAG).append(StringImpl.toLowerCase(threeLetterCode)).ToString());
			}
			return language;
		}

		public override bool Equals(Object that)
		{
			bool isEqual;
			if (!(that is LocaleCode))
			{
				isEqual = false;
			}
			else
			{
				LocaleCode that_locale = (LocaleCode)that;
				// Only the id is compared, so two codes with different names or letters but the
				// same id are equal.
				isEqual = that_locale.localeID == localeID;
			}
			return isEqual;
		}

		public virtual String getLanguage()
		{
			return this.language;
		}

		public virtual int getLocaleID()
		{
			return this.localeID;
		}

		/// <summary>
		/// Resolves the name for the passed code, which need not be this instance's own code.
		/// </summary>
		public virtual String getLocalizedLanguage(String threeLetterCode)
		{
			return toLocalizedLanguage(threeLetterCode);
		}

		public virtual String getThreeLetterCode()
		{
			return this.threeLetterCode;
		}

		public override String ToString()
		{
			// Gives the same name as getLanguage, for example Japanese for the jpn row.
			return this.language;
		}

		[JavaFlags(26)]
		private static void setupTables()
		{
			int length = countryCodes.Length;
			if (length >= 0)
			{
				languageTable = new LocaleCode[length];
				threeLetterLookup = new java.util.Hashtable();
				localeLookup = new java.util.Hashtable();
				for (int i = 0; i < countryCodes.Length; i++)
				{
					String language = countryCodes[i][0];
					String threeLetterCode = countryCodes[i][1];
					String localeID = countryCodes[i][2];
					// The id text is parsed here for the instance and again below for the
					// hashtable key; both yield the same value.
					LocaleCode localeCode = new LocaleCode(language, threeLetterCode, new java.lang.Integer(localeID).intValue());
					languageTable[i] = localeCode;
					// When several rows share a three-letter code or an id, put replaces the
					// earlier entry, so the hashtables keep the last such row while languageTable
					// keeps every row.
					threeLetterLookup.put(threeLetterCode, localeCode);
					localeLookup.put(new java.lang.Integer(localeID), localeCode);
				}
			}
			else
			{
				throw new java.lang.NegativeArraySizeException();
			}
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

	}
}

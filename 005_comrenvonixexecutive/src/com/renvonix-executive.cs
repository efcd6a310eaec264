/*
 * Represents a product license key: its fields are checked when it is built, its expiration is
 * stored as Time units and it reports an effective expiration that trial-window and
 * network-shutdown settings can shorten. Keys parsed from bytes or strings go through LicenseDll
 * into a LICENSE_KEY struct and then through the same validating constructor as hand-built keys.
 * LicenseKeyV1 and LicenseKeyV2 fix the version number and rebuild themselves from a parsed key.
 * LICENSE_KEY holds public fields plus a helper object with sequential layout for native
 * marshaling, and the two are kept in step by getUrtStruct and copyToJavaStruct.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace com
{
	namespace renvonix
	{
		namespace executive
		{
			namespace license
			{
				/// <summary>
				/// Serializable, but keyString is excluded, so a deserialized key has a null
				/// keyString and ToString computes it again.
				/// </summary>
				[Serializable()]
				public class LicenseKey
				{
					/// <summary>
					/// Fields are assigned before validation, but any failed check throws, so no
					/// invalid key is ever returned. Version 1 keys skip the app-field checks, and
					/// only network keys (type 5) have licenseTypeData range-checked here.
					/// </summary>
					public LicenseKey(int version, int productID, int licenseType, int licenseTypeData, int licenseID, com.ms.wfc.app.Time expirationDate, int appMajorVersion, int appMinorVersion, int appDataSchema, long appData)
					{
						// An empty string means the key string has not been computed yet; ToString
						// fills it on first use.
						this.keyString = "";
						this.version = version;
						this.productID = productID;
						this.licenseType = licenseType;
						this.licenseTypeData = licenseTypeData;
						this.licenseID = licenseID;
						this.appMajorVersion = appMajorVersion;
						this.appMinorVersion = appMinorVersion;
						this.appDataSchema = appDataSchema;
						this.appData = appData;
						if ((version != 1 && version != 2 && version != 3))
						{
							com.renvonix.executive.license.InvalidLicenseKeyException ex = new com.renvonix.executive.license.InvalidLicenseKeyException();
							throw ex;
						}
						// isProductIDValid accepts exactly the values 1 through 7.
						if (!isProductIDValid(productID))
						{
							com.renvonix.executive.license.InvalidLicenseKeyException ex2 = new com.renvonix.executive.license.InvalidLicenseKeyException();
							throw ex2;
						}
						// Same bounds as TYPE_MIN and TYPE_MAX.
						if ((licenseType < 1 || licenseType > 31))
						{
							com.renvonix.executive.license.InvalidLicenseKeyException ex3 = new com.renvonix.executive.license.InvalidLicenseKeyException();
							throw ex3;
						}
						// LicenseKeyV1 passes zeros for all app fields, which this branch never
						// looks at.
						if (version > 1)
						{
							if ((appMajorVersion < 0 || appMajorVersion > 31))
							{
								com.renvonix.executive.license.InvalidLicenseKeyException ex4 = new com.renvonix.executive.license.InvalidLicenseKeyException();
								throw ex4;
							}
							if ((appMinorVersion < 0 || appMinorVersion > 7))
							{
								com.renvonix.executive.license.InvalidLicenseKeyException ex5 = new com.renvonix.executive.license.InvalidLicenseKeyException();
								throw ex5;
							}
							if ((appDataSchema < 0 || appDataSchema > 255))
							{
								com.renvonix.executive.license.InvalidLicenseKeyException ex6 = new com.renvonix.executive.license.InvalidLicenseKeyException();
								throw ex6;
							}
							// 1099511627775 is 2^40 - 1, so appData must fit in 40 unsigned bits.
							if ((appData < (long)0 || appData > 1099511627775L))
							{
								com.renvonix.executive.license.InvalidLicenseKeyException ex7 = new com.renvonix.executive.license.InvalidLicenseKeyException();
								throw ex7;
							}
						}
						// Days are counted from getBaseTime (2000-01-01), so an earlier year would
						// give a negative day count in toStruct.
						if (expirationDate.getYear() < 2000)
						{
							com.renvonix.executive.license.InvalidLicenseKeyException ex8 = new com.renvonix.executive.license.InvalidLicenseKeyException();
							throw ex8;
						}
						// Only the calendar day of expirationDate is kept: 2012-03-04 08:15
						// becomes 2012-03-04 23:59:59, so the key stays valid through its whole
						// last day.
						com.ms.wfc.app.Time time = new com.ms.wfc.app.Time(expirationDate.getYear(), expirationDate.getMonth(), expirationDate.getDay(), 23, 59, 59);
						// For a network key, licenseTypeData 0..23 moves the cutoff to that hour
						// on the same day (data 17 gives 17:00:00), while 24
						// (NETWORK_TYPE_DATA_SERVER) keeps 23:59:59.
						if (licenseType == 5 && licenseTypeData != 24)
						{
							if ((licenseTypeData < 0 || licenseTypeData > 23))
							{
								com.renvonix.executive.license.InvalidLicenseKeyException ex9 = new com.renvonix.executive.license.InvalidLicenseKeyException();
								throw ex9;
							}
							time = new com.ms.wfc.app.Time(expirationDate.getYear(), expirationDate.getMonth(), expirationDate.getDay(), licenseTypeData, 0, 0);
						}
						this.expirationDateUnits = time.toLong();
					}

					/// <summary>
					/// Rebuilds a key from the struct filled by the native parser, so parsed data
					/// is validated exactly like hand-built data.
					/// </summary>
					public LicenseKey(LICENSE_KEY licenseKey)
						: this(licenseKey.structVersion, licenseKey.productID, licenseKey.licenseType, licenseKey.licenseTypeData, licenseKey.licenseID, com.renvonix.executive.license.LicenseKey.daysToTime(licenseKey.expirationDays), licenseKey.appMajorVersion, licenseKey.appMinorVersion, licenseKey.appDataSchema, licenseKey.appData)
					{
					}

					public static com.renvonix.executive.license.LicenseKey fromByteArray(sbyte[] data)
					{
						com.renvonix.executive.license.LICENSE_KEY licenseKey = new com.renvonix.executive.license.LICENSE_KEY();
						// A false result from the parser becomes InvalidLicenseKeyException; the
						// struct's contents are not used in that case.
						bool flag = com.renvonix.executive.license.LicenseKey.parseKeyData(data, licenseKey);
						if (!flag)
						{
							com.renvonix.executive.license.InvalidLicenseKeyException ex = new com.renvonix.executive.license.InvalidLicenseKeyException();
							throw ex;
						}
						com.renvonix.executive.license.LicenseKey licenseKey2 = new com.renvonix.executive.license.LicenseKey(licenseKey);
						return licenseKey2;
					}

					public static com.renvonix.executive.license.LicenseKey fromKeyString(string licenseKeyString)
					{
						com.renvonix.executive.license.LICENSE_KEY licenseKey = new com.renvonix.executive.license.LICENSE_KEY();
						bool flag = com.renvonix.executive.license.LicenseKey.parseKeyString(licenseKeyString, licenseKey);
						if (!flag)
						{
							com.renvonix.executive.license.InvalidLicenseKeyException ex = new com.renvonix.executive.license.InvalidLicenseKeyException();
							throw ex;
						}
						com.renvonix.executive.license.LicenseKey licenseKey2 = new com.renvonix.executive.license.LicenseKey(licenseKey);
						return licenseKey2;
					}

					/// <summary>
					/// Counts whole days from 2000-01-01 00:00, using 864000000000 Time units per
					/// day; daysToTime(2) gives 2000-01-03 00:00:00.
					/// </summary>
					public static com.ms.wfc.app.Time daysToTime(int days)
					{
						long unitsToAdd = (long)days * 864000000000L;
						long @long = com.renvonix.executive.license.LicenseKey.getBaseTime().toLong();
						long num = @long + unitsToAdd;
						com.ms.wfc.app.Time result = new com.ms.wfc.app.Time(num);
						return result;
					}

					public static com.ms.wfc.app.Time getBaseTime()
					{
						com.ms.wfc.app.Time result = new com.ms.wfc.app.Time(2000, 1, 1);
						return result;
					}

					/// <summary>
					/// Inverse of daysToTime; the division truncates, so 2000-01-03 23:59:59 gives
					/// 2, and the constructor's end-of-day normalization makes a toStruct round
					/// trip keep the same day.
					/// </summary>
					public static int timeToDays(long timeUnits)
					{
						long @long = com.renvonix.executive.license.LicenseKey.getBaseTime().toLong();
						long num = (timeUnits - @long) / 864000000000L;
						int result = (int)num;
						return result;
					}

				/// <summary>
				/// Compares only the ten fields set by the constructor; trialWindowEndDateUnits,
				/// networkKeyShutdownTimeUnits and keyString are ignored, so two keys with
				/// different trial windows still count as equal.
				/// </summary>
				public override bool Equals(object that)
				{
						if (!(that is com.renvonix.executive.license.LicenseKey))
						{
							return false;
						}
						com.renvonix.executive.license.LicenseKey licenseKey = (com.renvonix.executive.license.LicenseKey)that;

					return (licenseKey.version != version || licenseKey.productID != productID || licenseKey.licenseType != licenseType || licenseKey.licenseTypeData != licenseTypeData || licenseKey.licenseID != licenseID || licenseKey.expirationDateUnits != expirationDateUnits || licenseKey.appMajorVersion != appMajorVersion || licenseKey.appMinorVersion != appMinorVersion || licenseKey.appDataSchema != appDataSchema || licenseKey.appData != appData) ? false : true;
					}

					/// <summary>
					/// The stored expiration, before any trial-window, network-shutdown or
					/// pre-version-3 cap that getExpirationDate applies.
					/// </summary>
					public virtual com.ms.wfc.app.Time getAbsoluteExpirationDate()
					{
						com.ms.wfc.app.Time result = new com.ms.wfc.app.Time(this.expirationDateUnits);
						return result;
					}

					public virtual long getAppData()
					{
						long result = this.appData;
						return result;
					}

					public virtual int getAppDataSchema()
					{
						int result = this.appDataSchema;
						return result;
					}

					public virtual int getAppMajorVersion()
					{
						int result = this.appMajorVersion;
						return result;
					}

					public virtual int getAppMinorVersion()
					{
						int result = this.appMinorVersion;
						return result;
					}

					/// <summary>
					/// Major 5 and minor 0 give "5.0".
					/// </summary>
					public virtual string getAppVersionString()
					{
						string result = new global::java.lang.StringBuffer().append(global::com.ms.vjsharp.lang.StringImpl.valueOf(this.getAppMajorVersion())).append('.').append(this.getAppMinorVersion()).ToString();
						return result;
					}

					public virtual long getDaysRemaining()
					{
						// Uses the effective expiration, and integer division truncates toward
						// zero: 1.5 days left gives 1, and half a day past expiration gives 0
						// rather than -1.
						long result = (this.getExpirationDate().toLong() - new global::com.ms.wfc.app.Time().toLong()) / 864000000000L;
						return result;
					}

					/// <summary>
					/// Version 1 and 2 keys never outlast PRE_V3_EXPIRATION_UNITS. For version 3, a
					/// nonzero trial-window end caps the date and takes precedence; otherwise a
					/// nonzero network shutdown time replaces the date outright, even if it is
					/// later.
					/// </summary>
					public virtual com.ms.wfc.app.Time getExpirationDate()
					{
						long num = this.expirationDateUnits;
						if ((this.version == 1 || this.version == 2))
						{
							num = global::java.lang.Math.min(com.renvonix.executive.license.LicenseKey.PRE_V3_EXPIRATION_UNITS, num);
						}
						else if (this.trialWindowEndDateUnits != (long)0)
						{
							num = global::java.lang.Math.min(this.trialWindowEndDateUnits, num);
						}
						else if (this.networkKeyShutdownTimeUnits != (long)0)
						{
							num = this.networkKeyShutdownTimeUnits;
						}
						com.ms.wfc.app.Time result = new com.ms.wfc.app.Time(num);
						return result;
					}

					public virtual int getLicenseID()
					{
						int result = this.licenseID;
						return result;
					}

					public virtual int getLicenseType()
					{
						int result = this.licenseType;
						return result;
					}

					public virtual int getLicenseTypeData()
					{
						int result = this.licenseTypeData;
						return result;
					}

					public virtual int getProductID()
					{
						int result = this.productID;
						return result;
					}

					public virtual int getVersion()
					{
						int result = this.version;
						return result;
					}

				/// <summary>
				/// Equal keys always share licenseID, so hashing on it alone is consistent with
				/// Equals.
				/// </summary>
				public override int GetHashCode()
				{
						int result = this.licenseID;
						return result;
					}

					public virtual bool isLicenseValidNow()
					{
						// The comparison is inclusive: the key is still valid at the exact
						// expiration instant.
						bool result = new global::com.ms.wfc.app.Time().compareTo(this.getExpirationDate()) <= 0;
						return result;
					}

					public virtual bool isNetworkKey()
					{
						bool result = (this.licenseType == 5);
						return result;
					}

					public virtual bool isRestrictedToVersion()
					{
						// Version 5.0 is the default that LicenseKeyV2 gives converted version 1
						// keys, so only that pair counts as unrestricted.
						bool result = (this.appMajorVersion != 5 || this.appMinorVersion != 0);
						return result;
					}

					/// <summary>
					/// Types 2, 5 and 6: subscription, network and restricted-assembly.
					/// </summary>
					public virtual bool isSubscriptionKey()
					{
						int num = this.licenseType;
						bool result;
						switch (num)
						{
						case 2:
						case 5:
						case 6:
							result = true;
							break;
						default:
							result = false;
							break;
						}
						return result;
					}

					/// <summary>
					/// Types 1, 3 and 4 count as trial keys; 3 and 4 only have a window when
					/// isTrialWindowedKey also holds.
					/// </summary>
					public virtual bool isTrialKey()
					{
						int num = this.licenseType;
						bool result;
						switch (num)
						{
						case 1:
						case 3:
						case 4:
							result = true;
							break;
						default:
							result = false;
							break;
						}
						return result;
					}

					public virtual bool isTrialWindowedKey()
					{
						// A windowed trial type with licenseTypeData 0 counts as having no window.
						bool result = ((this.licenseType == 3 || this.licenseType == 4) && this.licenseTypeData > 0);
						return result;
					}

				public override string ToString()
				{
						// The null check covers deserialized keys, whose keyString is not
						// restored; the first result is cached and reused for the object's
						// lifetime.
						if (this.keyString == null || string.Compare(this.keyString, string.Empty) == 0)
						{
							this.keyString = com.renvonix.executive.license.LicenseDll.getSingleton().callIbguvtkoi(this);
						}
						string result = this.keyString;
						return result;
					}

					/// <summary>
					/// Writes the absolute expiration, not the capped one, and leaves out the
					/// trial-window and network-shutdown settings, so a key rebuilt from this
					/// struct has neither set.
					/// </summary>
					public virtual com.renvonix.executive.license.LICENSE_KEY toStruct()
					{
						com.renvonix.executive.license.LICENSE_KEY licenseKey = new com.renvonix.executive.license.LICENSE_KEY();
						licenseKey.structVersion = this.getVersion();
						licenseKey.productID = this.getProductID();
						licenseKey.licenseType = this.getLicenseType();
						licenseKey.licenseTypeData = this.getLicenseTypeData();
						licenseKey.licenseID = this.getLicenseID();
						licenseKey.expirationDays = com.renvonix.executive.license.LicenseKey.timeToDays(this.getAbsoluteExpirationDate().toLong());
						licenseKey.appMajorVersion = this.getAppMajorVersion();
						licenseKey.appMinorVersion = this.getAppMinorVersion();
						licenseKey.appDataSchema = this.getAppDataSchema();
						licenseKey.appData = this.getAppData();
						com.renvonix.executive.license.LICENSE_KEY result = licenseKey;
						return result;
					}

					/// <summary>
					/// A nonzero value makes getExpirationDate report this time for a version 3 key
					/// without a trial window.
					/// </summary>
					public virtual void setNetworkKeyShutdownTime(com.ms.wfc.app.Time networkKeyShutdownTime)
					{
						this.networkKeyShutdownTimeUnits = networkKeyShutdownTime.toLong();
					}

					public virtual void setTrialWindowEndDays(int windowEndDays)
					{
						// Takes a day count from 2000-01-01 and stores the last second of that
						// day, matching the constructor's normalization.
						com.ms.wfc.app.Time time = com.renvonix.executive.license.LicenseKey.daysToTime(windowEndDays);
						com.ms.wfc.app.Time time2 = new com.ms.wfc.app.Time(time.getYear(), time.getMonth(), time.getDay(), 23, 59, 59);
						this.trialWindowEndDateUnits = time2.toLong();
					}

					/// <summary>
					/// Returns the native parser's success flag; the struct is filled in place.
					/// </summary>
					private static bool parseKeyData(sbyte[] data, com.renvonix.executive.license.LICENSE_KEY licenseKey)
					{
						bool result = com.renvonix.executive.license.LicenseDll.getSingleton().callGbzvtcebvb(data, licenseKey);
						return result;
					}

					private static bool parseKeyString(string data, com.renvonix.executive.license.LICENSE_KEY licenseKey)
					{
						bool result = com.renvonix.executive.license.LicenseDll.getSingleton().callGbzvtcebvs(data, licenseKey);
						return result;
					}

					private static int getLicenseKeyPointer(com.renvonix.executive.license.LICENSE_KEY keyStruct)
					{
						// Allocates unmanaged memory the size of LICENSE_KEY and copies the struct
						// into it; the returned address is not freed here.
						int size = global::com.ms.dll.DllLib.sizeOf(global::java.lang.Class.FromType(typeof(LICENSE_KEY)));
						int num = global::com.ms.dll.DllLib.allocHGlobal(size);
						global::com.ms.dll.DllLib.copy((object)keyStruct, 0, num, global::com.ms.dll.DllLib.sizeOf(global::java.lang.Class.FromType(typeof(LICENSE_KEY))));
						int result = num;
						return result;
					}

					private static bool isProductIDValid(int candidateID)
					{
						bool result = (candidateID == 1 || candidateID == 2 || candidateID == 4 || candidateID == 3 || candidateID == 5 || candidateID == 7 || candidateID == 6);
						return result;
					}

					public const int PRODUCT_RENVONIX_DESIGN = 1;

					public const int TYPE_TRIAL = 1;

					/// <summary>
					/// Same value as TYPE_TRIAL, so the two names are interchangeable.
					/// </summary>
					public const int TYPE_TRIAL_WINDOWLESS = 1;
			
					public const int TYPE_SUBSCRIPTION = 2;

					public const int TYPE_TRIAL_WINDOW_DAYS = 3;

					public const int TYPE_TRIAL_WINDOW_WEEKS = 4;

					public const int TYPE_NETWORK = 5;

					public const int TYPE_RESTRICTED_ASSEMBLY = 6;

					public const int TYPE_FREE_EDUCATIONAL = 7;

					public const int TYPE_PAID_EDUCATIONAL = 8;

					public const int TYPE_MIN = 1;

					public const int TYPE_MAX = 31;

					public const int TYPE_DATA_MIN = 0;

					public const int TYPE_DATA_MAX = 63;

					public const int PRODUCT_RENVONIX_DESIGN_STANDARD = 1;

					public const int PRODUCT_RENVONIX_DESIGN_PROFESSIONAL = 2;

					public const int PRODUCT_RENVONIX_DESIGN_BASIC = 3;

					public const int PRODUCT_RENVONIX_DESIGN_CLASSIC = 4;

					public const int PRODUCT_RENVONIX_DESIGN_EXPERT = 5;

					public const int PRODUCT_RENVONIX_DESIGN_XPRESS = 6;

					public const int PRODUCT_RENVONIX_DESIGN_XPRESSPLUS = 7;

					public const char SEPARATOR_CHAR = '-';

					public const int DAYS_PER_WEEK = 7;

					public const int LANGUAGE_BITS_OFFSET = 13;

					/// <summary>
					/// 516096 is 63 &lt;&lt; 13, a six-bit mask starting at LANGUAGE_BITS_OFFSET.
					/// </summary>
					public const int LANGUAGE_MASK = 516096;

					public const int EXPIRATION_WARNING_WITHIN = 14;

					public const int LICENSE_STATUS = 0;

					public const int LICENSE_CONFIRMATION = 1;

					public const int LICENSE_REMINDER = 2;

					public const int MIN_APP_MAJOR_VERSION = 5;

					public const int MAX_APP_MAJOR_VERSION = 36;

					public const int MIN_APP_MINOR_VERSION = 0;

					public const int MAX_APP_MINOR_VERSION = 7;

					public const int MIN_MILITARY_TIME_HOUR = 0;

					public const int MAX_MILITARY_TIME_HOUR = 23;

					public const int NETWORK_TYPE_DATA_SERVER = 24;

					public const int V1 = 1;

					public const int V2 = 2;

					public const int V3 = 3;

					public const int SCHEMA_V0 = 0;

					public const int SCHEMA_V1 = 1;

					public const int SCHEMA_V2 = 2;

					public const int SCHEMA_V3 = 3;

					// The names the licence feature adapter (part 007) reads the same values by.
					public const int VERSION_1 = V1, VERSION_2 = V2, VERSION_3 = V3;

					public const int APPDATA_SCHEMA_V0 = SCHEMA_V0, APPDATA_SCHEMA_V1 = SCHEMA_V1, APPDATA_SCHEMA_V2 = SCHEMA_V2;

					/// <summary>
					/// Must stay declared before PRE_V3_EXPIRATION_UNITS, because static readonly
					/// fields are initialized in textual order and the next line reads this one.
					/// </summary>
					public static readonly com.ms.wfc.app.Time PRE_V3_EXPIRATION_TIME = new com.ms.wfc.app.Time(2010, 11, 30, 23, 59, 59);

					public static readonly long PRE_V3_EXPIRATION_UNITS = com.renvonix.executive.license.LicenseKey.PRE_V3_EXPIRATION_TIME.toLong();

					/// <summary>
					/// A const is static, so it is not part of the serialized field state.
					/// </summary>
					private const long serialVersionUID = -2707008496311594595L;

					private readonly int version;

					private readonly int productID;

					private readonly int licenseType;

					private readonly int licenseTypeData;

					private readonly int licenseID;

					/// <summary>
					/// Already normalized by the constructor to 23:59:59 or to the network-key
					/// hour.
					/// </summary>
					private readonly long expirationDateUnits;

					private readonly int appMajorVersion;

					private readonly int appMinorVersion;

					private readonly int appDataSchema;

					private readonly long appData;

					/// <summary>
					/// Zero means no trial window; set only by setTrialWindowEndDays and left out
					/// of Equals.
					/// </summary>
					private long trialWindowEndDateUnits;

					/// <summary>
					/// Zero means no shutdown time; set only by setNetworkKeyShutdownTime.
					/// </summary>
					private long networkKeyShutdownTimeUnits;

					[NonSerialized()]
					private string keyString;
				}
			}
		}
	}
}

namespace com
{
	namespace renvonix
	{
		namespace executive
		{
			namespace license
			{
				/// <summary>
				/// A version 1 key: licenseTypeData and all app fields are zero, and the public
				/// constructor fixes product 1.
				/// </summary>
				public sealed class LicenseKeyV1 : com.renvonix.executive.license.LicenseKey
				{
					public LicenseKeyV1(int licenseType, int licenseID, com.ms.wfc.app.Time expirationDate)
						: this(1, 1, licenseType, licenseID, expirationDate)
					{
					}

					private LicenseKeyV1(int version, int productID, int licenseType, int licenseID, com.ms.wfc.app.Time expirationDate)
						: base(version, productID, licenseType, 0, licenseID, expirationDate, 0, 0, 0, (long)0)
					{
					}

					/// <summary>
					/// Copies through getAbsoluteExpirationDate and drops licenseTypeData to 0, so
					/// a network key copied here has its cutoff moved to 00:00:00 of its expiration
					/// day.
					/// </summary>
					private LicenseKeyV1(com.renvonix.executive.license.LicenseKey key)
						: this(1, key.getProductID(), key.getLicenseType(), key.getLicenseID(), key.getAbsoluteExpirationDate())
					{
					}

					/// <summary>
					/// Parses with the shared validation, then rejects any version other than 1
					/// before copying.
					/// </summary>
					public static com.renvonix.executive.license.LicenseKeyV1 fromString(string licenseKeyString)
					{
						com.renvonix.executive.license.LicenseKey licenseKey = com.renvonix.executive.license.LicenseKey.fromKeyString(licenseKeyString);
						if (licenseKey.getVersion() != 1)
						{
							com.renvonix.executive.license.InvalidLicenseKeyException ex = new com.renvonix.executive.license.InvalidLicenseKeyException();
							throw ex;
						}
						com.renvonix.executive.license.LicenseKeyV1 result = new com.renvonix.executive.license.LicenseKeyV1(licenseKey);
						return result;
					}

					private const long serialVersionUID = 5L;
				}
			}
		}
	}
}

namespace com
{
	namespace renvonix
	{
		namespace executive
		{
			namespace license
			{
				/// <summary>
				/// A version 2 key: licenseTypeData is always 0, and the app fields are
				/// range-checked by the base constructor.
				/// </summary>
				public sealed class LicenseKeyV2 : com.renvonix.executive.license.LicenseKey
				{
					public LicenseKeyV2(int productID, int licenseType, int licenseID, com.ms.wfc.app.Time expirationDate, int appMajorVersion, int appMinorVersion, int appDataSchema, long appData)
						: this(2, productID, licenseType, licenseID, expirationDate, appMajorVersion, appMinorVersion, appDataSchema, appData)
					{
					}

					/// <summary>
					/// Upgrades a version 1 key with app version 5.0, schema 0 and data 0, so
					/// isRestrictedToVersion is false for the result.
					/// </summary>
					public LicenseKeyV2(com.renvonix.executive.license.LicenseKeyV1 v1Key)
						: this(2, v1Key.getProductID(), v1Key.getLicenseType(), v1Key.getLicenseID(), v1Key.getAbsoluteExpirationDate(), 5, 0, 0, (long)0)
					{
					}

					private LicenseKeyV2(int version, int productID, int licenseType, int licenseID, com.ms.wfc.app.Time expirationDate, int appMajorVersion, int appMinorVersion, int appDataSchema, long appData)
						: base(version, productID, licenseType, 0, licenseID, expirationDate, appMajorVersion, appMinorVersion, appDataSchema, appData)
					{
					}

					/// <summary>
					/// Like the version 1 copy, licenseTypeData is dropped to 0, so a parsed
					/// network key's expiration moves to the start of its day.
					/// </summary>
					private LicenseKeyV2(com.renvonix.executive.license.LicenseKey key)
						: this(key.getProductID(), key.getLicenseType(), key.getLicenseID(), key.getAbsoluteExpirationDate(), key.getAppMajorVersion(), key.getAppMinorVersion(), key.getAppDataSchema(), key.getAppData())
					{
					}

					/// <summary>
					/// Parses with the shared validation, then rejects any version other than 2
					/// before copying.
					/// </summary>
					public static com.renvonix.executive.license.LicenseKeyV2 fromString(string licenseKeyString)
					{
						com.renvonix.executive.license.LicenseKey licenseKey = com.renvonix.executive.license.LicenseKey.fromKeyString(licenseKeyString);
						if (licenseKey.getVersion() != 2)
						{
							com.renvonix.executive.license.InvalidLicenseKeyException ex = new com.renvonix.executive.license.InvalidLicenseKeyException();
							throw ex;
						}
						com.renvonix.executive.license.LicenseKeyV2 result = new com.renvonix.executive.license.LicenseKeyV2(licenseKey);
						return result;
					}

					private const long serialVersionUID = 5L;
				}
			}
		}
	}
}

namespace com
{
	namespace renvonix
	{
		namespace executive
		{
			namespace license
			{
				/// <summary>
				/// Managed view of the native license struct: callers read and write the public
				/// fields, and the helper object holds the same values in marshalable layout.
				/// </summary>
				[global::com.ms.vjsharp.cor.JavaStruct("com.renvonix.executive.license.LICENSE_KEY+LICENSE_KEYHelper")]
				[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
				public class LICENSE_KEY : global::com.ms.vjsharp.@struct.IJavaStruct
				{
					/// <summary>
					/// These public fields are the copy that managed code uses; the native side
					/// only sees them after getUrtStruct copies them into the helper.
					/// </summary>
					public int structVersion;

					public int productID;

					public int licenseType;

					public int licenseTypeData;

					public int licenseID;

					public int expirationDays;

					public int appMajorVersion;

					public int appMinorVersion;

					public int appDataSchema;

					public long appData;

					[NonSerialized()]
					[EditorBrowsable(EditorBrowsableState.Never)]
					private LICENSE_KEY.LICENSE_KEYHelper _helper_struct;

					/// <summary>
					/// Reentrancy guard: 1 while a copy between the public fields and the helper is
					/// running, 0 otherwise.
					/// </summary>
					[NonSerialized()]
					[EditorBrowsable(EditorBrowsableState.Never)]
					private int _status_field;

					/// <summary>
					/// Cached address of the pinned helper; IntPtr.Zero until getAddr first runs.
					/// </summary>
					[NonSerialized()]
					[EditorBrowsable(EditorBrowsableState.Never)]
					private IntPtr _addr_of_struct_fld;

					/// <summary>
					/// Pins the helper once, so its address stays fixed; nothing in this class
					/// frees the handle.
					/// </summary>
					[NonSerialized()]
					[EditorBrowsable(EditorBrowsableState.Never)]
					private GCHandle _gc_handle_fld;

					/// <summary>
					/// Starts with a fresh helper so getUrtStruct and getAddr have an object to
					/// fill.
					/// </summary>
					public LICENSE_KEY()
					{
						this._helper_struct = new LICENSE_KEY.LICENSE_KEYHelper();
						this._status_field = 0;
						this.initStructHelper(this._helper_struct);
					}

					[EditorBrowsable(EditorBrowsableState.Never)]
					public LICENSE_KEY(LICENSE_KEY.LICENSE_KEYHelper _obj)
					{
						this._helper_struct = _obj;
					}

					[EditorBrowsable(EditorBrowsableState.Never)]
					public virtual void copyToJavaStruct(object _new_data)
					{
						// Any object that is not a helper is rejected with
						// IllegalArgumentException.
						if (!(_new_data is LICENSE_KEY.LICENSE_KEYHelper))
						{
							throw new global::java.lang.IllegalArgumentException("_new_data doesn't match with com.renvonix.executive.license.LICENSE_KEY+LICENSE_KEYHelper");
						}
						// If a copy is already running, the call returns and changes nothing.
						if (this._status_field != 0)
						{
							return;
						}
						this._status_field = 1;
						// Copies the source into the helper and then from the helper into the
						// public fields; when the source is the helper itself, as in toJavaStruct,
						// the first half changes nothing.
						LICENSE_KEY.LICENSE_KEYHelper source = (LICENSE_KEY.LICENSE_KEYHelper)_new_data;
						this._helper_struct.appData = source.appData;
						this._helper_struct.appDataSchema = source.appDataSchema;
						this._helper_struct.appMajorVersion = source.appMajorVersion;
						this._helper_struct.appMinorVersion = source.appMinorVersion;
						this._helper_struct.expirationDays = source.expirationDays;
						this._helper_struct.licenseID = source.licenseID;
						this._helper_struct.licenseType = source.licenseType;
						this._helper_struct.licenseTypeData = source.licenseTypeData;
						this._helper_struct.productID = source.productID;
						this._helper_struct.structVersion = source.structVersion;
						this.appData = this._helper_struct.appData;
						this.appDataSchema = this._helper_struct.appDataSchema;
						this.appMajorVersion = this._helper_struct.appMajorVersion;
						this.appMinorVersion = this._helper_struct.appMinorVersion;
						this.expirationDays = this._helper_struct.expirationDays;
						this.licenseID = this._helper_struct.licenseID;
						this.licenseType = this._helper_struct.licenseType;
						this.licenseTypeData = this._helper_struct.licenseTypeData;
						this.productID = this._helper_struct.productID;
						this.structVersion = this._helper_struct.structVersion;
						this._status_field = 0;
					}

					/// <summary>
					/// Pins the helper on first use and marshals its current values into that
					/// address on each call. It does not read the public fields, so getUrtStruct
					/// must run first for recent changes to reach native code.
					/// </summary>
					[EditorBrowsable(EditorBrowsableState.Never)]
					public virtual IntPtr getAddr()
					{
						if (this._addr_of_struct_fld == IntPtr.Zero)
						{
							this._gc_handle_fld = GCHandle.Alloc(this._helper_struct, GCHandleType.Pinned);
							this._addr_of_struct_fld = this._gc_handle_fld.AddrOfPinnedObject();
						}
						Marshal.StructureToPtr(this._helper_struct, this._addr_of_struct_fld, false);
						IntPtr result = this._addr_of_struct_fld;
						return result;
					}

					/// <summary>
					/// Pushes the public fields into the helper and returns it; during a copy
					/// already in progress the helper is returned as is.
					/// </summary>
					[EditorBrowsable(EditorBrowsableState.Never)]
					public virtual object getUrtStruct()
					{
						if (this._status_field != 0)
						{
							return this._helper_struct;
						}
						this._status_field = 1;
						this._helper_struct.appData = this.appData;
						this._helper_struct.appDataSchema = this.appDataSchema;
						this._helper_struct.appMajorVersion = this.appMajorVersion;
						this._helper_struct.appMinorVersion = this.appMinorVersion;
						this._helper_struct.expirationDays = this.expirationDays;
						this._helper_struct.licenseID = this.licenseID;
						this._helper_struct.licenseType = this.licenseType;
						this._helper_struct.licenseTypeData = this.licenseTypeData;
						this._helper_struct.productID = this.productID;
						this._helper_struct.structVersion = this.structVersion;
						LICENSE_KEY.LICENSE_KEYHelper result = this._helper_struct;
						this._status_field = 0;
						return result;
					}

					[EditorBrowsable(EditorBrowsableState.Never)]
					public virtual void initStructHelper(object _struct_helper)
					{
						this._helper_struct = (LICENSE_KEY.LICENSE_KEYHelper)_struct_helper;
					}

					/// <summary>
					/// Null gives null; an IntPtr is read into a new helper; any other object is
					/// cast to a helper, so a wrong type throws InvalidCastException.
					/// </summary>
					[EditorBrowsable(EditorBrowsableState.Never)]
					public static object toJavaStruct(object _obj)
					{
						if (_obj == null)
						{
							return null;
						}
						object helper = _obj;
						if (_obj is IntPtr)
						{
							helper = global::com.ms.vjsharp.@struct.JavaStructMarshalHelper.ptrToStruct(global::java.lang.Class.FromType(typeof(LICENSE_KEY)), (IntPtr)_obj);
						}
						LICENSE_KEY result = new LICENSE_KEY((LICENSE_KEY.LICENSE_KEYHelper)helper);
						result.copyToJavaStruct(result._helper_struct);
						return result;
					}

					/// <summary>
					/// Sequential layout with Pack 8: nine 4-byte ints fill offsets 0 to 35,
					/// appData is aligned to offset 40, and the struct is 48 bytes.
					/// </summary>
					[StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Unicode)]
					[EditorBrowsable(EditorBrowsableState.Never)]
					public class LICENSE_KEYHelper
					{
						[MarshalAs(UnmanagedType.I4)]
						[EditorBrowsable(EditorBrowsableState.Never)]
						public int structVersion;

						[MarshalAs(UnmanagedType.I4)]
						[EditorBrowsable(EditorBrowsableState.Never)]
						public int productID;

						[MarshalAs(UnmanagedType.I4)]
						[EditorBrowsable(EditorBrowsableState.Never)]
						public int licenseType;

						[MarshalAs(UnmanagedType.I4)]
						[EditorBrowsable(EditorBrowsableState.Never)]
						public int licenseTypeData;

						[MarshalAs(UnmanagedType.I4)]
						[EditorBrowsable(EditorBrowsableState.Never)]
						public int licenseID;

						[MarshalAs(UnmanagedType.I4)]
						[EditorBrowsable(EditorBrowsableState.Never)]
						public int expirationDays;

						[MarshalAs(UnmanagedType.I4)]
						[EditorBrowsable(EditorBrowsableState.Never)]
						public int appMajorVersion;

						[MarshalAs(UnmanagedType.I4)]
						[EditorBrowsable(EditorBrowsableState.Never)]
						public int appMinorVersion;

						[MarshalAs(UnmanagedType.I4)]
						[EditorBrowsable(EditorBrowsableState.Never)]
						public int appDataSchema;

						/// <summary>
						/// The only 8-byte member, which is why the layout pads before it.
						/// </summary>
						[MarshalAs(UnmanagedType.I8)]
						[EditorBrowsable(EditorBrowsableState.Never)]
						public long appData;
					}
				}
			}
		}
	}
}

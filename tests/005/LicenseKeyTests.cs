using System;
using com.ms.wfc.app;
using com.renvonix.executive.license;
using Xunit;

namespace tests.p005
{
	/// <summary>The rules of LicenseKey (renvonix-executive.cs): which fields a key may hold, and when it expires.</summary>
	public class LicenseKeyTests
	{
		private static readonly Time NextYear = new Time(DateTime.Now.Year + 1, 6, 1);

		private static LicenseKey Key(int version, int productID, int licenseType, int typeData, Time expires, int major = 5, int minor = 0, int schema = 0, long appData = 0)
		{
			return new LicenseKey(version, productID, licenseType, typeData, 42, expires, major, minor, schema, appData);
		}

		[Fact]
		public void FieldsOutsideTheirRangesMakeTheKeyInvalid()
		{
			Assert.Throws<InvalidLicenseKeyException>(() => { Key(4, 1, 2, 0, NextYear); });
			Assert.Throws<InvalidLicenseKeyException>(() => { Key(3, 8, 2, 0, NextYear); });
			Assert.Throws<InvalidLicenseKeyException>(() => { Key(3, 1, 32, 0, NextYear); });
			Assert.Throws<InvalidLicenseKeyException>(() => { Key(3, 1, 2, 0, NextYear, minor: 8); });
			Assert.Throws<InvalidLicenseKeyException>(() => { Key(3, 1, 2, 0, NextYear, appData: 1L << 40); });
			Assert.Throws<InvalidLicenseKeyException>(() => { Key(3, 1, 2, 0, new Time(1999, 12, 31)); });
			Assert.Throws<InvalidLicenseKeyException>(() => { Key(3, 1, 5, 25, NextYear); });
			// Version 1 keys do not carry the application fields, so they are not checked.
			Assert.Equal(1, Key(1, 7, 31, 0, NextYear, minor: 99, appData: -1).getVersion());
		}

		[Fact]
		public void AKeyExpiresAtTheEndOfItsLastDayOrAtItsNetworkHour()
		{
			Time yesterday = new Time(DateTime.Now.AddDays(-1));
			Assert.False(Key(3, 1, 2, 0, yesterday).isLicenseValidNow());
			Assert.True(Key(3, 1, 2, 0, new Time(DateTime.Now)).isLicenseValidNow());
			Assert.Equal(new DateTime(NextYear.getYear(), 6, 1, 23, 59, 59), Key(3, 1, 2, 0, NextYear).getExpirationDate().toDateTime());
			Assert.Equal(new DateTime(NextYear.getYear(), 6, 1, 5, 0, 0), Key(3, 1, 5, 5, NextYear).getExpirationDate().toDateTime());
			// Keys before version 3 end at the pre-v3 cutoff whatever date they carry.
			Assert.False(new LicenseKeyV2(1, 2, 42, NextYear, 5, 0, 0, 0).isLicenseValidNow());
			Assert.Equal(LicenseKey.PRE_V3_EXPIRATION_UNITS, new LicenseKeyV1(2, 42, NextYear).getExpirationDate().toLong());
		}

		[Fact]
		public void ATrialWindowEndsTheKeyEarlierThanItsDate()
		{
			LicenseKey trial = Key(3, 1, 3, 14, NextYear);
			Assert.True(trial.isTrialWindowedKey());
			trial.setTrialWindowEndDays(LicenseKey.timeToDays(new Time(DateTime.Now.AddDays(-2)).toLong()));
			Assert.False(trial.isLicenseValidNow());
			Assert.Equal(new Time(2000, 1, 11).toLong(), LicenseKey.daysToTime(10).toLong());
			Assert.Equal(10, LicenseKey.timeToDays(LicenseKey.daysToTime(10).toLong()));
		}
	}
}

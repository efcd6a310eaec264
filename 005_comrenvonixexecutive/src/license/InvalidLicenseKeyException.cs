/*
 * Exception raised for an invalid license key, carrying a localized message.
 */
using System;

namespace com.renvonix.executive.license
{
	public class InvalidLicenseKeyException:java.lang.Exception
	{
		/// <summary>
		/// The message is looked up when the exception is constructed.
		/// </summary>
		public InvalidLicenseKeyException():base(ExecutiveStrings.getLocalizedString("EXECUTIVE_INVALID_LICENSE_KEY"))
		{
		}
	}
}

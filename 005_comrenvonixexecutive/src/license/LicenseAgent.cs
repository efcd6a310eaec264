using System;
using System.ComponentModel;
using com.ms.wfc.app;
using com.renvonix.executive;

namespace com.renvonix.executive.license
{
	/// <summary>
    /// 	<para>Provides methods to manage the Executive's product license.</para>
    ///	</summary>
	public sealed class LicenseAgent
	{
		private static Time shutdownTime;
		
		// The license ID valueName
		public const System.String LICENSE_ID_VALUE = "LicenseID";
		
		/// <summary>
		/// Returns the current <see cref="LicenseKey" /> associated with the Executive.
		/// If there is no key available, it will return <b>null</b>.
		/// </summary>
		/// <returns>The final initialized Key</returns>
		public static LicenseKey getLicenseKey()
		{
			LicenseKey lic = null;
			try
			{
				// The native call fills these 16 bytes, and the key is built from them only when
				// the call reports success.
				sbyte[] b = new sbyte[16];
				if (LicenseDll.getSingleton().callQdvckpdavgu(b))
				{
					lic = LicenseKey.fromByteArray(b);

					if (lic.isTrialWindowedKey())
					{
						// A result of zero or less leaves the trial end unset on the key.
						int nDays = LicenseDll.getSingleton().callKpuvcnngfcv();
						if (nDays > 0)
						{
							int licenseType = lic.getLicenseType();
							int licenseTypeData = lic.getLicenseTypeData();
							// A type-3 key holds its trial window in days and any other trial type
							// holds it in weeks. For example, licenseTypeData 2 gives 2 days for
							// type 3 and 14 days otherwise.
							int trialWindowDays = (licenseType == 3) ? licenseTypeData : (7 * licenseTypeData);

							lic.setTrialWindowEndDays(nDays + trialWindowDays);
						}
					}
					else if (lic.isNetworkKey()) 
					{
						// The shutdown time is only applied once setKeyShutdownTime has stored
						// one.
						if (shutdownTime != null) 
						{
							lic.setNetworkKeyShutdownTime(shutdownTime);
						}
					}
					return lic;
				}
			}
			catch (System.Exception e)
			{
			}
			return null;
		}

		/// <summary>
		/// Gets the network license server URL.
		/// </summary>
		/// <returns></returns>
		public static String getNetworkLicenseServerUrl()
		{
			String serverUrl = null;
			try
			{
				RegistryKey licenseSubKey = Executive.RENVONIX_REGISTRY_ROOT_KEY.getSubKey("Software\\Renvonix, Inc.\\Renvonix Design", true);
				if (licenseSubKey != null) 
				{
					Object url = licenseSubKey.getValue("LicenseServerUrl");
					// A value that is not a string, or is blank after trimming, is treated as no
					// server, so the method returns null.
					if (url is String && ((String)url).Trim().Length > 0) 
					{
						serverUrl = ((String)url).Trim();
					}
				}
			}
			catch (System.Exception e)
			{
			}
			return serverUrl;
		}
		
		/// <summary>
		/// Returns the preloaded license key; there is none, so this is always <b>null</b>.
		/// </summary>
		/// <returns>The preloaded <see cref="LicenseKey" />.</returns>
		public static LicenseKey getPreloadedLicenseKey()
		{			
			LicenseKey lic = null;
			return lic;
		}

		/// <summary>
		/// Returns false if the passed license key is not registered. (A key that is not registered will have a Key ID
		///	of zero.)
		/// </summary>
		/// <param name="licenseKey">The <see cref="LicenseKey" /> to evaluate.</param>
		/// <returns>Indication of whether or not the passed <b>LicenseKey</b> is registered.</returns>
		public static bool isKeyRegistered(LicenseKey licenseKey)
		{
			// A null key counts as registered. Only a non-null key whose license ID is zero counts
			// as unregistered.
			return (licenseKey != null && licenseKey.getLicenseID() == 0) ? false : true;
		}
		
		/// <summary>
		/// Returns true if the given Executive is running a Network License. 
		/// </summary>
		/// <returns>true if the Executive has this capability</returns>
		public static bool isRunningNetworkLicense() 
		{
			// Only the presence of a non-blank server URL in the registry decides this. The stored
			// key is never consulted.
			return (getNetworkLicenseServerUrl() == null) ? false : true;
		}

		/// <summary>
		/// Set the Executive's shutdown time, usually based on information from the Registration or Network
		/// Licensing server.
		/// </summary>
		/// <param name="newShutdownTime">the shutdown time</param>
		public static void setKeyShutdownTime(Time newShutdownTime)
		{
			shutdownTime = newShutdownTime;
		}
		
		/// <summary>
		///	Sets the license storage access through the licensing dll.
		///	</summary>
		public static void setLicenseFileAccess() 
		{
			LicenseDll.getSingleton().callUgvhkngcvvtkdwvgu(null);
		}
		
		/// <summary>
		/// Store the Licnese key in the local registry.
		/// </summary>
		/// <param name="key">the Key</param>
		public static void storeLicenseKey(LicenseKey key)
		{
			// The native store must succeed before anything else is written, so a rejected key
			// never reaches the registry or the context item.
			if (LicenseDll.getSingleton().callUvntrgbmga(key) == false)
			{
				throw new java.lang.Exception("Could not save License Key.");
			}
			// A failure to write the license ID is ignored, and the context item is still updated.
			try
			{
				RegistryKey rootKey = Registry.CURRENT_USER.createSubKey("Software\\Renvonix, Inc.\\Renvonix Design");
				rootKey.setValue(LICENSE_ID_VALUE, Convert.ToString(key.getLicenseID()));
			}
			catch (System.Exception e)
			{
			}

			Disco.getSingleton().setStandardContextItem("LicenseKey", key.ToString());
		}
	}
}

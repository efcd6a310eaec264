using System;
using com.ms.dll;
using com.ms.win32;
using System.Text;
using System.Runtime.InteropServices;

namespace com.renvonix.executive.license
{
	/// <summary>
	/// A wrapper around calls to the native methods implemented Licensing.dll using the Microsoft wrapper classes.
	/// [WFC Utilities and Internationalization] <see cref="Dll" />
	/// </summary>
	public sealed partial class LicenseDll
	{
		/// <summary>
		/// The native licensing library.
		/// </summary>
		private const System.String LICENSING_DLL = "Executive.dll";

		//	The singleton for this class.
		private static LicenseDll singleton = null;
		
		//	The handle assigned by Win32 to the licensing dll.
		private System.Int32 moduleHandle;
		
		/// <summary>
		/// Singleton constructor, loads the non-cpp DLL.
		/// </summary>
		private LicenseDll()
		{
			this.doLoad();
		}

		/// <summary>
		/// Returns an instance of this <b>singleton</b> class -- note: all methods are synchronized. 
		/// </summary>
		/// <returns>An instance of the LicenseDll singleton class.</returns>
		public static LicenseDll getSingleton()
		{
			// Locking on the type makes creation happen only once, even when several threads call
			// this at the same time.
			lock (typeof(LicenseDll))
			{
				if (singleton == null) 
				{
					singleton = new com.renvonix.executive.license.LicenseDll();
				}
				return singleton;
			}
		} //get_LicenseDll
		
		// ------------------------ Native Methods Below --------------------------
		[DllImport(LICENSING_DLL, CharSet=CharSet.Auto)]
		private static extern void Gbzvtcebvb(sbyte[] data, System.Int32 pLicenseKey, Byte[] success);
		[DllImport(LICENSING_DLL, CharSet=CharSet.Auto)]
		private static extern void Gbzvtcebvs(IntPtr data, System.Int32 pLicenseKey, Byte[] success);
		[DllImport(LICENSING_DLL, CharSet=CharSet.Auto)]
		private static extern void Ibgvukbvgeqfg(IntPtr result);
		[DllImport(LICENSING_DLL, CharSet=CharSet.Auto)]
		private static extern void Ruqfwekftgcf(Byte[] result);
		[DllImport(LICENSING_DLL, CharSet=CharSet.Auto)]
		private static extern void Igvuvkpi(IntPtr result);
		[DllImport(LICENSING_DLL, CharSet=CharSet.Auto)]
		private static extern void Xmbrgykm(System.String password, char[] result);
		[DllImport(LICENSING_DLL, CharSet=CharSet.Auto)]		
		private static extern void Tplyexkyai(System.String password, char[] result);
		[DllImport(LICENSING_DLL, CharSet=CharSet.Auto)]		
		private static extern void Tplyexkyai(System.String password, java.lang.StringBuffer result);
		[DllImport(LICENSING_DLL, CharSet=CharSet.Auto)]		
		private static extern void Ibguvtkoi(IntPtr result, System.Int32 pLicenseKey);
		[DllImport(LICENSING_DLL, CharSet=CharSet.Auto)]		
		private static extern void Qdvckpdavgu(sbyte[] data, Byte[] success);
		[DllImport(LICENSING_DLL, CharSet=CharSet.Auto)]		
		private static extern void Ugvhkngcvvtkdwvgu(System.String filePath, Byte[] success);
		[DllImport(LICENSING_DLL, CharSet=CharSet.Auto)]		
		private static extern void UvntgrBmga(System.Int32 pLicenseKey, Byte[] success);
		[DllImport(LICENSING_DLL, CharSet=CharSet.Auto)]		
		private static extern void Kpuvcnngfcv(System.Int32[] result);
		[DllImport(LICENSING_DLL, CharSet=CharSet.Auto)]		
		private static extern void Kbpxcnkfcvg(Byte[] success);
		
		// ------------------------ Native Methods Above --------------------------
		
		/// <summary>
		/// JAVA Method: char* Ibgvukbvgeqfg(  );
		/// </summary>
		/// <returns>The activation key.</returns>
		public System.String callIbgvukbvgeqfg()
		{
			IntPtr result_IntPtr = System.IntPtr.Zero;
			char[] tempChar_Array1;
			System.String result_String1 = "";

			// The native function writes into this buffer. Because it is an ANSI copy of 250
			// characters plus a terminator, the result must fit in that space.
			tempChar_Array1 = new char[250];
			result_String1 = new System.String(tempChar_Array1);
			result_IntPtr = Marshal.StringToHGlobalAnsi(result_String1);
			Ibgvukbvgeqfg(result_IntPtr);
			
			result_String1 = Marshal.PtrToStringAnsi(result_IntPtr);

			Marshal.FreeHGlobal(result_IntPtr);
			return result_String1;
		} //Ibgvukbvgeqfg
		
		/// <summary>
		/// JAVA Method: char* Igvuvkpi(  );
		/// </summary>
		/// <returns>The Registry root key.</returns>
		public System.String callIgvuvkpi()
		{
			IntPtr result_IntPtr = System.IntPtr.Zero;
			char[] tempChar_Array1;
			System.String result_String1 = "";
			// The buffer is 260 characters plus a terminator. PtrToStringAnsi then reads up to the
			// first null.
			tempChar_Array1 = new char[260];
            result_String1 = new System.String(tempChar_Array1);
            result_IntPtr = Marshal.StringToHGlobalAnsi(result_String1);
            Igvuvkpi(result_IntPtr);

			result_String1 = Marshal.PtrToStringAnsi(result_IntPtr);

            Marshal.FreeHGlobal(result_IntPtr);
			return result_String1;
		} //Igvuvkpi
		
		/// <summary>
		/// JAVA Method: jboolean Kbpxcnkfcvg();
		/// </summary>
		/// <returns>True if (most likely) this computer is a VMWare machine.</returns>
		public System.Boolean callKbpxcnkfcvg()
		{
			Byte[] result_Byte_Array;
			result_Byte_Array = new Byte[1];
			// The flag starts as false, so if the native call leaves it untouched the answer is
			// false.
			result_Byte_Array[0] = Convert.ToByte(false);
			Kbpxcnkfcvg(result_Byte_Array);
			return Convert.ToBoolean(result_Byte_Array[0]);
		} //Kbpxcnkfcvg

        public System.String callRuqfwekftgcf()
        {
            System.String result_String1 = "";
            Byte[] result_Byte_Array;
            ASCIIEncoding enc = new ASCIIEncoding();
            char[] splitChars;

            // The native function fills this 260-byte buffer. Only the text before the first null
            // byte is returned, and an untouched buffer gives an empty string.
            result_Byte_Array = new Byte[260];
            splitChars = new char[1];
            splitChars[0] = '\0';          

			Ruqfwekftgcf(result_Byte_Array);

			result_String1 = enc.GetString(result_Byte_Array);

			System.String[] macAddressArray = new System.String[5];
            macAddressArray = result_String1.Split(splitChars);
            return macAddressArray[0];
        } //Ruqfwekftgcf
        
        /// <summary>
		/// JAVA Method: char* Tplyexkyai( char* password );
		/// </summary>
		/// <param name="password">A String.</param>
		/// <returns>The encrypted string of <b>password</b></returns>
		public System.String callTplyexkyai(System.String password)
		{
			char[] result_Char_Array;
			char[] splitChars;

			// A null, empty or all-blank password is returned unchanged, without calling into the
			// library.
			if (password == null || password.Trim().Length == 0)
			{
				return password;
			}

			// The result buffer holds 1024 characters. Anything after the first null character is
			// dropped by the split below.
			result_Char_Array = new char[1024];
			splitChars = new char[1];
			splitChars[0] = '\0';

			Tplyexkyai(password, result_Char_Array);
			String result_In = new String(result_Char_Array);
			
			System.String[] passwordArray = new System.String[5];
			passwordArray = result_In.Split(splitChars);
			return passwordArray[0];
		} //Tplyexkyai

		/// <summary>
		/// JAVA Method: char* Xmbrgykm( char* password );
		/// </summary>
		/// <param name="password">A String.</param>
		/// <returns>The encrypted string of <b>password</b></returns>
		public System.String callXmbrgykm(System.String password)
		{
			char[] result_Char_Array;
			char[] splitChars;

			if (password == null || password.Trim().Length == 0)
			{
				return password;
			}

			// The result buffer holds 1024 characters. Anything after the first null character is
			// dropped by the split below.
			result_Char_Array = new char[1024];
			splitChars = new char[1];
			splitChars[0] = '\0';

			Xmbrgykm(password, result_Char_Array);
			String result_In = new String(result_Char_Array);
			
			System.String[] passwordArray = new System.String[5];
			passwordArray = result_In.Split(splitChars);
			return passwordArray[0];
		} //Xmbrgykm
        
        /// <summary>
		/// Synchronized method to free the library, and thus enable it to be loaded again.
		/// </summary>
		public void doUnload()
		{
			lock (this)
			{
				if (this.moduleHandle != 0)
				{
					Kernel32.FreeLibrary(this.moduleHandle);
					this.moduleHandle = 0;
					// Clearing the singleton makes the next getSingleton call build a new
					// instance, which loads the library again.
					LicenseDll.singleton = null;
				}
			}
		} //doUnload

		/// <summary>
		///	Returns a pointer to a memory structure representing a LICENSE_KEY struct, given a pointer
		///	to a LicenseKey object.
		/// </summary>
		/// <returns>The pointer to the allocated structure.</returns>
		public System.Int32 getLicenseKeyPointer(LicenseKey licenseKey)
		{
			return getLicenseKeyPointer(licenseKey.toStruct());
		}

		public System.Int32 getLicenseKeyPointer(LICENSE_KEY keyStruct)
		{
			// The caller owns this unmanaged block and must release it with DllLib.freeHGlobal.
			// Every call site in this class does so in a finally block.
			System.Int32 pToKey = DllLib.allocHGlobal(DllLib.sizeOf(java.lang.Class.FromType(typeof(LICENSE_KEY))));
			DllLib.copy((Object) keyStruct, 0, pToKey, DllLib.sizeOf(java.lang.Class.FromType(typeof(LICENSE_KEY))));
			System.Int32 result = pToKey;
			return result;
		} //getLicenseKeyPointer

		/// <summary>
		///	JAVA Method: jboolean Gbzvtcebvb(sbyte[] data, LICENSE_KEY key);
		/// </summary>
		/// <returns><b>true</b> if successful</returns>
		public System.Boolean callGbzvtcebvb(sbyte[] data, LICENSE_KEY licenseKey)
		{
			System.Int32 pTolicenseKeyStruct = 0;
			try
			{
				Byte[] result_Byte_Array = new Byte[1];

				// Unlike the other wrappers, the success flag starts as true here. If the native
				// side never writes it, the call reports success.
				result_Byte_Array[0] = Convert.ToByte(true);
				pTolicenseKeyStruct = this.getLicenseKeyPointer(licenseKey);
				Gbzvtcebvb(data, pTolicenseKeyStruct, result_Byte_Array);
				// The native side may change the struct in place, so it is read back and copied
				// into the caller's object before the memory is freed.
				LICENSE_KEY outKey = (LICENSE_KEY) DllLib.ptrToStruct(java.lang.Class.FromType(typeof(LICENSE_KEY)), pTolicenseKeyStruct);
				this.copy(outKey, licenseKey);
				return Convert.ToBoolean(result_Byte_Array[0]);
			}
			finally
			{
				if (pTolicenseKeyStruct != 0)
				{
					DllLib.freeHGlobal(pTolicenseKeyStruct);
				}
			}
		} //Gbzvtcebvb
		
		/// <summary>
		///	JAVA Method: jboolean Gbzvtcebvs(jstring data, LICENSE_KEY license);
		/// </summary>
		/// <returns><b>true</b> if successful</returns>
		public System.Boolean callGbzvtcebvs(System.String data, LICENSE_KEY licenseKey)
		{
			System.Int32 pTolicenseKeyStruct = 0;
			IntPtr pDataString = System.IntPtr.Zero;

			try
			{
				pDataString = Marshal.StringToHGlobalAnsi(data);

				Byte[] result_Byte_Array = new Byte[1];
				result_Byte_Array[0] = Convert.ToByte(false);
				pTolicenseKeyStruct = this.getLicenseKeyPointer(licenseKey);

				Gbzvtcebvs(pDataString, pTolicenseKeyStruct, result_Byte_Array);
				// The native side may change the struct in place, so it is read back and copied
				// into the caller's object before the memory is freed.
				LICENSE_KEY outKey = (LICENSE_KEY) DllLib.ptrToStruct(java.lang.Class.FromType(typeof(LICENSE_KEY)), pTolicenseKeyStruct);
				this.copy(outKey, licenseKey);

				Boolean success = Convert.ToBoolean(result_Byte_Array[0]);

				return success;
			}
			finally
			{
				// The string is freed whenever the method exits, together with the struct block
				// allocated for the key.
				Marshal.FreeHGlobal(pDataString);
				if (pTolicenseKeyStruct != 0)
				{
					DllLib.freeHGlobal(pTolicenseKeyStruct);
				}
			}
		} //Gbzvtcebvs
		
		/// <summary>
		///	JAVA Method: char* Ibguvtkoi(LICENSE_KEY license);
		/// </summary>
		/// <returns>Key's string form.</returns>
		public System.String callIbguvtkoi(LicenseKey licenseKey)
		{
			System.Int32 pTolicenseKeyStruct = 0;
			IntPtr pNewString = System.IntPtr.Zero;
			try
			{
				pTolicenseKeyStruct = this.getLicenseKeyPointer(licenseKey);
				char[] emptyString;
				System.String tempCharString;

				// This buffer of 260 characters plus a terminator receives the key's string form
				// from the native side.
				emptyString = new char[260];
				tempCharString = new System.String(emptyString);
				pNewString = Marshal.StringToHGlobalAnsi(tempCharString);

				Ibguvtkoi(pNewString, pTolicenseKeyStruct);

				tempCharString = Marshal.PtrToStringAnsi(pNewString);

                return tempCharString;
            }
			finally
			{
				Marshal.FreeHGlobal(pNewString);
				if (pTolicenseKeyStruct != 0)
				{
					DllLib.freeHGlobal(pTolicenseKeyStruct);
				}
			}
		} //Ibguvtkoi

		/// <summary> 
		///	JAVA Method: jint Kpuvcnngfcv();
		/// </summary>
		/// <returns>A number of days.</returns>
		public System.Int32 callKpuvcnngfcv()
		{
			System.Int32[] result_Int_Array;
			result_Int_Array = new System.Int32[1];
			// The day count stays zero if the native call does not write it.
			result_Int_Array[0] = 0;

			Kpuvcnngfcv(result_Int_Array);

			return result_Int_Array[0];
		}

		/// <summary>
		///	JAVA Method: jboolean Qdvckpdavgu(sbyte[] data);
		/// </summary>
		/// <returns><b>true</b> if successful</returns>
		public System.Boolean callQdvckpdavgu(sbyte[] data)
		{
			Byte[] success;
			success = new Byte[1];
			// Each wrapper starts its success flag as false, so the call is only treated as
			// successful if the native side writes a nonzero value.
			success[0] = Convert.ToByte(false);

			Qdvckpdavgu(data, success);
            
			return Convert.ToBoolean(success[0]);
		}

		/// <summary>
		///	JAVA Method: jboolean Ugvhkngcvvtkdwvgu(jstring filePath);
		/// </summary>
		/// <returns><b>true</b> if successful</returns>
		public System.Boolean callUgvhkngcvvtkdwvgu(System.String filePath)
		{
			Byte[] success;
			success = new Byte[1];
			success[0] = Convert.ToByte(false);

			Ugvhkngcvvtkdwvgu(filePath, success);

			return Convert.ToBoolean(success[0]);
		}

		/// <summary>
		///	JAVA Method: jboolean UvntgrBmga( LICENSE_KEY license );
		/// </summary>
		/// <param name="licenseKey">The Initialized instance of LicenseKey.</param>
		/// <returns><b>true</b> if the license key was valid.</returns>
		public System.Boolean callUvntrgbmga(LicenseKey licenseKey)
		{
			// A null key is reported as invalid without calling into the library.
			if (licenseKey == null)
			{
				return false;
			}
			
			System.Int32 pTolicenseKeyStruct = 0;
			try 
			{
				Byte[] success;
				success = new Byte[1];
				success[0] = Convert.ToByte(false);
				
				pTolicenseKeyStruct = this.getLicenseKeyPointer(licenseKey);
				UvntgrBmga(pTolicenseKeyStruct, success);
				return Convert.ToBoolean(success[0]);
			}
			finally 
			{
				if (pTolicenseKeyStruct != 0) 
				{
					DllLib.freeHGlobal(pTolicenseKeyStruct);
				}
			}
		}
		
		/// <summary>
		///	Copies the data from one license key structure to another.
		/// </summary>
		/// <param name="source">the source structure</param>
		/// <param name="destination">the destination structure</param>
		private void copy(LICENSE_KEY source, LICENSE_KEY destination)
		{
			destination.structVersion = source.structVersion;
			destination.productID = source.productID;
			destination.licenseType = source.licenseType;
			destination.licenseTypeData = source.licenseTypeData;
			destination.licenseID = source.licenseID;
			destination.expirationDays = source.expirationDays;
			destination.appMajorVersion = source.appMajorVersion;
			destination.appMinorVersion = source.appMinorVersion;
			destination.appDataSchema = source.appDataSchema;
			destination.appData = source.appData;
		}
	}
}

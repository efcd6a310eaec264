/*
 * Gathers Windows CryptoAPI constants, P/Invoke declarations for crypt32 and Advapi32, and managed
 * mirrors of the native certificate and key structures that carry data across that boundary. Some
 * native imports are private and are called through public static methods that forward their
 * arguments unchanged; others are public extern declarations called directly. Handles and native
 * addresses are held as 32-bit int values throughout. Each nested struct class pairs public fields
 * that callers edit with a sequential-layout helper object that the marshaller reads and writes.
 * toJavaStruct builds a wrapper from a helper or a native address and fills the public fields,
 * getUrtStruct copies the public fields back into the helper, and getAddr pins that helper and
 * writes it to a fixed address. Nested structures go through the same calls recursively, and a
 * per-instance status flag makes a reentrant copy return early.
 */
using System;
using System.Runtime.InteropServices;
using com.ms.vjsharp.cor;

namespace com.renvonix.crypt
{
	/// <summary>
	/// CryptoAPI
	/// </summary>
	public class CryptoAPI
	{
		//************************************************
		// Provider types

		public const	int			PROV_RSA_FULL = 1;

		/// <summary>
		/// Provider-type codes in this group are enumerated values for the dwProvType parameter of
		/// CryptAcquireContext below, not bit flags.
		/// </summary>
		public const	int			PROV_DSS = 3;
		
		public const	int			PROV_SSL = 6;
		
		public const	int			PROV_DSS_DH = 13;

		//************************************************
		// Simple CryptAcquireContext defintions

		public const	int			CRYPT_VERIFYCONTEXT = unchecked((int)0xF0000000);
		
		/// <summary>
		/// The unchecked cast just above is needed because 0xF0000000 (4026531840) is larger than
		/// int.MaxValue; the constant keeps the same 32 bits and reads as -268435456.
		/// </summary>
		public const	int			CRYPT_NEWKEYSET = 8;
		
		/// <summary>
		/// CRYPT_NEWKEYSET, CRYPT_DELETEKEYSET and CRYPT_MACHINE_KEYSET are single bits (0x8, 0x10,
		/// 0x20) for dwFlags, so they combine with OR; for example, CRYPT_NEWKEYSET |
		/// CRYPT_MACHINE_KEYSET is 0x28, which is 40.
		/// </summary>
		public const	int			CRYPT_DELETEKEYSET = 0x10;

		/// <summary>
		/// CRYPT_MACHINE_KEYSET
		/// </summary>
		public const	int			CRYPT_MACHINE_KEYSET = 0x20;
		
		//************************************************
		// Well-Known Provider Names

		/// <summary>
		/// CryptoAPI.MS_DEF_PROV
		/// </summary>
		public const	string		MS_DEF_PROV = "Microsoft Base Cryptographic Provider v1.0";
		
		/// <summary>
		/// CryptoAPI.MS_ENHANCED_PROV
		/// </summary>
		public const	string		MS_ENHANCED_PROV = "Microsoft Enhanced Cryptographic Provider v1.0";
		
		/// <summary>
		/// CryptoAPI.MS_STRONG_PROV
		/// </summary>
		public const	string		MS_STRONG_PROV = "Microsoft Strong Cryptographic Provider";
		
		/// <summary>
		/// CryptoAPI.MS_DEF_RSA_SIG_PROV
		/// </summary>
		public const	string		MS_DEF_RSA_SIG_PROV = "Microsoft RSA Signature Cryptographic Provider";
		
		/// <summary>
		/// CryptoAPI.MS_DEF_RSA_SCHANNEL_PROV
		/// </summary>
		public const	string		MS_DEF_RSA_SCHANNEL_PROV = "Microsoft RSA SChannel Cryptographic Provider";
		
		/// <summary>
		/// CryptoAPI.MS_DEF_DSS_PROV
		/// </summary>
		public const	string		MS_DEF_DSS_PROV = "Microsoft Base DSS Cryptographic Provider";
		
		/// <summary>
		/// CryptoAPI.MS_DEF_DSS_DH_PROV
		/// </summary>
		public const	string		MS_DEF_DSS_DH_PROV = "Microsoft Base DSS and Diffie-Hellman Cryptographic Provider";
		
		/// <summary>
		/// CryptoAPI.MS_ENH_DSS_DH_PROV
		/// </summary>
		public const	string		MS_ENH_DSS_DH_PROV = "Microsoft Enhanced DSS and Diffie-Hellman Cryptographic Provider";
		
		/// <summary>
		/// CryptoAPI.MS_DEF_DH_SCHANNEL_PROV
		/// </summary>
		public const	string		MS_DEF_DH_SCHANNEL_PROV = "Microsoft DH SChannel Cryptographic Provider";
		
		/// <summary>
		/// CryptoAPI.MS_SCARD_PROV
		/// </summary>
		public const	string		MS_SCARD_PROV = "Microsoft Base Smart Card Cryptographic Provider";

		///  Certificate-related stuff
		
		/// <summary>
		/// CryptoAPI.CERT_KEY_PROV_HANDLE_PROP_ID
		/// </summary>
		public const	int			CERT_KEY_PROV_HANDLE_PROP_ID = 1;

		/// <summary>
		/// CryptoAPI.CERT_KEY_PROV_INFO_PROP_ID
		/// </summary>
		public const	int			CERT_KEY_PROV_INFO_PROP_ID = 2;
	
		/// <summary>
		/// CryptoAPI.CERT_SHA1_HASH_PROP_ID
		/// </summary>
		public const	int			CERT_SHA1_HASH_PROP_ID = 3;
	
		/// <summary>
		/// CryptoAPI.CERT_MD5_HASH_PROP_ID
		/// </summary>
		public const	int			CERT_MD5_HASH_PROP_ID = 4;
	
		/// <summary>
		/// CryptoAPI.CERT_HASH_PROP_ID
		/// </summary>
		public const	int			CERT_HASH_PROP_ID = CryptoAPI.CERT_SHA1_HASH_PROP_ID;
	
		/// <summary>
		/// CryptoAPI.CERT_KEY_CONTEXT_PROP_ID
		/// </summary>
		public const	int			CERT_KEY_CONTEXT_PROP_ID = 5;
	
		/// <summary>
		/// CryptoAPI.CERT_KEY_SPEC_PROP_ID
		/// </summary>
		public const	int			CERT_KEY_SPEC_PROP_ID = 6;
	
		/// <summary>
		/// CryptoAPI.CERT_IE30_RESERVED_PROP_ID
		/// </summary>
		public const	int			CERT_IE30_RESERVED_PROP_ID = 7;
	
		/// <summary>
		/// CryptoAPI.CERT_PUBKEY_HASH_RESERVED_PROP_ID
		/// </summary>
		public const	int			CERT_PUBKEY_HASH_RESERVED_PROP_ID = 8;
	
		/// <summary>
		/// CryptoAPI.CERT_ENHKEY_USAGE_PROP_ID
		/// </summary>
		public const	int			CERT_ENHKEY_USAGE_PROP_ID = 9;
	
		/// <summary>
		/// CryptoAPI.CERT_CTL_USAGE_PROP_ID
		/// </summary>
		public const	int			CERT_CTL_USAGE_PROP_ID = CryptoAPI.CERT_ENHKEY_USAGE_PROP_ID;
	
		/// <summary>
		/// CryptoAPI.CERT_NEXT_UPDATE_LOCATION_PROP_ID
		/// </summary>
		public const	int			CERT_NEXT_UPDATE_LOCATION_PROP_ID = 10;
	
		/// <summary>
		/// CryptoAPI.CERT_FRIENDLY_NAME_PROP_ID
		/// </summary>
		public const	int			CERT_FRIENDLY_NAME_PROP_ID = 11;
	
		/// <summary>
		/// CryptoAPI.CERT_PVK_FILE_PROP_ID
		/// </summary>
		public const	int			CERT_PVK_FILE_PROP_ID = 12;

		/// <summary>
		/// CryptoAPI.X509_ASN_ENCODING
		/// </summary>
		public const	int			X509_ASN_ENCODING = 0x00000001;
		
		/// <summary>
		/// CryptoAPI.PKCS_7_ASN_ENCODING
		/// </summary>
		public const	int			PKCS_7_ASN_ENCODING = 0x00010000;
		
		/// <summary>
		/// CryptoAPI.ENCODING_TYPES
		/// </summary>
		public const	int			ENCODING_TYPES = CryptoAPI.PKCS_7_ASN_ENCODING | CryptoAPI.X509_ASN_ENCODING;

		/// <summary>
		/// CryptoAPI.AT_KEYEXCHANGE
		/// </summary>
		public const	int			AT_KEYEXCHANGE = 0x00000001;
		
		/// <summary>
		/// CryptoAPI.AT_SIGNATURE
		/// </summary>
		public const	int			AT_SIGNATURE = 0x00000002;

		/// <summary>
		/// CryptoAPI.RENVONIX_KEYSET_NAME
		/// </summary>
		private const	string
									RENVONIX_KEYSET_NAME = "Renvonix Server KeySet";

		/// <summary>
		/// Provider handle stored as a 32-bit int, the same width the native wrappers in this class
		/// use for every handle.
		/// </summary>
		private			int			RSAProviderHandle;

		//************************************************

		/// <summary>
		/// DLL-import for "crypt32" namespace, entry "CertEnumSystemStore"
		/// </summary>
		[DllImport("crypt32", EntryPoint = "CertEnumSystemStore", CharSet = CharSet.Ansi, SetLastError = true)]
		[com.ms.vjsharp.cor.JavaFlags(265)]
		public static extern bool CertEnumSystemStore ( int dwFlags, int pvSystemStoreLocationParam, int pvArg, int pfnEnum);

		/// <summary>
		/// Callback for CertEnumSystemStore; always returns 0.
		/// </summary>
		public static int CertEnumSystemStoreCallback ( int pvSystemStore, int 	dwFlags, int pStoreInfo, int pvReserved, int pvArg)
		{
			// None of the five arguments is read, so the values the enumeration passes in
			// pvSystemStore, pStoreInfo and pvArg are dropped.
			int			aResult = 0;

			return aResult;
		}

		/// <summary>
		/// Private import wrapped by the public CertOpenSystemStore below. CharSet.Ansi marshals
		/// storeName as a null-terminated single-byte string, and because ExactSpelling is left
		/// false, the runtime may bind an A-suffixed export when the plain name is missing.
		/// SetLastError lets a caller read the native error code with Marshal.GetLastWin32Error
		/// after a zero handle comes back.
		/// </summary>
		[DllImport("crypt32", EntryPoint = "CertOpenSystemStore", CharSet = CharSet.Ansi, SetLastError = true)]
		[com.ms.vjsharp.cor.JavaFlags(33034)]
		private static extern int CertOpenSystemStoreNative(int providerHandle, string storeName);

		/// <summary>
		/// DLL-import for "crypt32" namespace, entry "CertOpenSystemStore"
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(265)]
		public static int CertOpenSystemStore(int providerHandle, string storeName) 
		{
			// Forwards both arguments unchanged and returns the native store handle as an int; a
			// zero handle is passed straight back and is not checked or turned into an exception.
			return CryptoAPI.CertOpenSystemStoreNative(providerHandle, storeName); 
		}

		/// <summary>
		/// DLL-import for "crypt32" namespace, entry "CertCloseStore"
		/// </summary>
		[DllImport("crypt32", EntryPoint = "CertCloseStore", CharSet = CharSet.Ansi, SetLastError = true)]
		[com.ms.vjsharp.cor.JavaFlags(265)]
		public static extern bool CertCloseStore ( int storeHandle, int flags);

		/// <summary>
		/// DLL-import for "crypt32" namespace, entry "CertEnumCertificatesInStore"
		/// </summary>
		[DllImport("crypt32", EntryPoint = "CertEnumCertificatesInStore", CharSet = CharSet.Ansi, SetLastError = true)]
		[com.ms.vjsharp.cor.JavaFlags(265)]
		public static extern int CertEnumCertificatesInStore ( int hCertStore, int pPrevCertContext);

		/// <summary>
		/// DLL-import for "crypt32" namespace, entry "CertGetIntendedKeyUsage"
		/// </summary>
		[DllImport("crypt32", EntryPoint = "CertGetIntendedKeyUsage", CharSet = CharSet.Ansi, SetLastError = true)]
		[com.ms.vjsharp.cor.JavaFlags(265)]
		public static extern bool CertGetIntendedKeyUsage ( int dwCertEncodingType, int		pCertInfo, int		pbKeyUsage, int		cbKeyUsage);

		/// <summary>
		/// Not bound to the native "CertGetPublicKeyLength"; always throws.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(265)]
		public static int CertGetPublicKeyLength ( int dwCertEncodingType, int pPublicKey) 
		{
			// Neither argument is read before the throw; java.lang.UnsatisfiedLinkError sits under
			// Error rather than Exception in the Java hierarchy.
			throw new java.lang.UnsatisfiedLinkError(" @dll.import required for native method");
		}

		/// <summary>
		/// phProv is an in/out array whose first element receives the acquired provider handle, so
		/// a caller passes an array with at least one slot and reads phProv[0] after a true return.
		/// pszContainer and pszProvider are marshalled as ANSI strings; the provider names and flag
		/// constants above match pszProvider and dwFlags.
		/// </summary>
		[DllImport("Advapi32", EntryPoint = "CryptAcquireContext", CharSet = CharSet.Ansi, SetLastError = true)]
		[com.ms.vjsharp.cor.JavaFlags(33034)]
		private static extern bool CryptAcquireContextNative([In, Out] int[] phProv, string pszContainer, string pszProvider, int dwProvType, int dwFlags);

		/// <summary>
		/// DLL-import for "Advapi32" namespace, entry "CryptAcquireContext"
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(265)]
		public static bool CryptAcquireContext([In, Out] int[] phProv, string pszContainer, string pszProvider, int dwProvType, int dwFlags) 
		{
			// Passes all five arguments straight through, so the handle is written into the same
			// array instance the caller supplied.
			return CryptoAPI.CryptAcquireContextNative(phProv,pszContainer, pszProvider, dwProvType, dwFlags);
		}

		/// <summary>
		/// DLL-import for "Advapi32" namespace, entry "CryptReleaseContext"
		/// </summary>
		[DllImport("Advapi32", EntryPoint = "CryptReleaseContext", CharSet = CharSet.Ansi, SetLastError = true)]
		[com.ms.vjsharp.cor.JavaFlags(33034)]
		private static extern bool CryptReleaseContextNative ( int hProv, int dwFlags);

		/// <summary>
		/// Takes the handle as a long, while every other handle in this class is an int, and
		/// narrows it before the native call.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(265)]
		public static bool CryptReleaseContext ( long hProv, int dwFlags)
		{
			// In the default unchecked context the cast keeps only the low 32 bits; for example,
			// 0x100000005 reaches the native side as 5 and 0xFFFFFFFF as -1.
			return CryptoAPI.CryptReleaseContextNative((int)hProv, dwFlags);
		}

		/// <summary>
		/// pdwProvType and pcbProvName are declared as int and passed by value, and pszProvName is
		/// marshalled as an input ANSI string, so any address meant for those parameters must be
		/// supplied by the caller as a number.
		/// </summary>
		[DllImport("Advapi32", EntryPoint = "CryptEnumProviders", CharSet = CharSet.Ansi, SetLastError = true)]
		[com.ms.vjsharp.cor.JavaFlags(33034)]
		private static extern bool CryptEnumProvidersNative ( int dwIndex, int pdwReserved, int dwFlags, int pdwProvType, string pszProvName, int pcbProvName);

		/// <summary>
		/// DLL-import for "Advapi32" namespace, entry "CryptEnumProviders"
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(265)]
		public static bool CryptEnumProviders ( int dwIndex, int pdwReserved, int dwFlags, int pdwProvType, string pszProvName, int pcbProvName) 
		{
			// Forwards all six arguments unchanged and returns the native success flag; the error
			// code is left for the caller to read through SetLastError.
			return CryptoAPI.CryptEnumProvidersNative(dwIndex, pdwReserved, dwFlags, pdwProvType, pszProvName, pcbProvName);
		}

		/// <summary>
		/// DLL-import for "Advapi32" namespace, entry "CryptGenRandom"
		/// </summary>
		[DllImport("Advapi32", EntryPoint = "CryptGenRandom", CharSet = CharSet.Ansi, SetLastError = true)]
		[com.ms.vjsharp.cor.JavaFlags(265)]
		public static extern bool CryptGenRandom ( int hProv, int dwLen, int pbBuffer);

		/// <summary>
		/// DLL-import for "Crypt32" namespace, entry "CertEnumCertificateContextProperties"
		/// </summary>
		[DllImport("Crypt32", EntryPoint = "CertEnumCertificateContextProperties", CharSet = CharSet.Ansi, SetLastError = true)]
		[com.ms.vjsharp.cor.JavaFlags(265)]
		public static extern int CertEnumCertificateContextProperties ( int pCertContext, int dwPropId);

		/// <summary>
		/// DLL-import for "Crypt32" namespace, entry "CertGetCertificateContextProperty"
		/// </summary>
		[DllImport("Crypt32", EntryPoint = "CertGetCertificateContextProperty", CharSet = CharSet.Ansi, SetLastError = true)]
		[com.ms.vjsharp.cor.JavaFlags(265)]
		public static extern bool CertGetCertificateContextProperty ( int pCertContext, int dwPropId, int pvData, [In, Out] int[] pcbData);

		/// <summary>
		/// DLL-import for "Advapi32" namespace, entry "CryptGetUserKey"
		/// </summary>
		[DllImport("Advapi32", EntryPoint = "CryptGetUserKey", CharSet = CharSet.Ansi, SetLastError = true)]
		[com.ms.vjsharp.cor.JavaFlags(265)]
		public static extern bool CryptGetUserKey ( int hProv, int dwKeySpec, [In, Out] int[] phUserKey);

		/// <summary>
		/// DLL-import for "Advapi32" namespace, entry "CryptAcquireCertificatePrivateKey"
		/// </summary>
		[DllImport("crypt32", EntryPoint = "CryptAcquireCertificatePrivateKey", CharSet = CharSet.Ansi, SetLastError = true)]
		[com.ms.vjsharp.cor.JavaFlags(265)]
		public static extern bool CryptAcquireCertificatePrivateKey ( int pCert, int dwFlags, int pvReserved, [In, Out] int[] phCryptProv, [In, Out] int[] pdwKeySpec, [In, Out] int[] pfCallerFreeProv);

		/// <summary>
		/// new
		/// </summary>
		/// <returns></returns>
		private CryptoAPI()
		{
		}

		//************************************************
		//************************************************

		[JavaFlags(41)]
		[JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
		[JavaStruct("com.renvonix.crypt.CryptoAPI+CERT_CONTEXT+CERT_CONTEXTHelper")]
		[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
		public class CERT_CONTEXT : com.ms.vjsharp.@struct.IJavaStruct
		{
			/// <summary>
			/// Sequential layout lays the five int fields out in declaration order, 4 bytes each,
			/// so the native view is 20 bytes with no padding. This helper, not the outer class, is
			/// the object getUrtStruct returns and getAddr writes to memory.
			/// </summary>
			[StructLayout(LayoutKind.Sequential, Pack = 8)]
			[JavaFlags(32809)]
			public class CERT_CONTEXTHelper
			{
				/// <summary>
				/// Each helper field is forced to a 4-byte integer, so address fields such as
				/// pbCertEncoded and pCertInfo travel as 32-bit values.
				/// </summary>
				[MarshalAs(UnmanagedType.I4)]
				[JavaFlags(32769)]
				public int dwCertEncodingType;
				[MarshalAs(UnmanagedType.I4)]
				[JavaFlags(32769)]
				public int pbCertEncoded;
				/// <summary>
				/// cbCertEncoded is the byte count paired with pbCertEncoded; both are copied
				/// verbatim and never checked against each other.
				/// </summary>
				[MarshalAs(UnmanagedType.I4)]
				[JavaFlags(32769)]
				public int cbCertEncoded;
				[MarshalAs(UnmanagedType.I4)]
				[JavaFlags(32769)]
				public int pCertInfo;
				[MarshalAs(UnmanagedType.I4)]
				[JavaFlags(32769)]
				public int hCertStore;
			}
			
			/// <summary>
			/// Public mirror of the helper fields. Edits here reach the helper through
			/// getUrtStruct, and values come back from it through copyToJavaStruct.
			/// </summary>
			[JavaFlags(0)]
			public int dwCertEncodingType;
			
			[JavaFlags(0)]
			public int pbCertEncoded;
			
			[JavaFlags(0)]
			public int cbCertEncoded;
			
			[JavaFlags(0)]
			public int pCertInfo;
			
			[JavaFlags(0)]
			public int hCertStore;

			/// <summary>
			/// The helper that holds the marshalled layout; every copy in either direction passes
			/// through it, and getAddr pins exactly this object.
			/// </summary>
			[NonSerialized]
			[JavaFlags(32898)]
			CERT_CONTEXTHelper _helper_struct;

			/// <summary>
			/// Reentrancy guard: 1 while a copy in either direction is running on this instance, 0
			/// otherwise. A nested call that sees 1 does not copy again.
			/// </summary>
			[NonSerialized]
			[JavaFlags(32898)]
			int _status_field;

			/// <summary>
			/// Cached address of the pinned helper; it stays IntPtr.Zero until the first getAddr
			/// call, which is how getAddr tells whether pinning has already happened.
			/// </summary>
			[NonSerialized]
			[JavaFlags(32898)]
			IntPtr _addr_of_struct_fld;

			/// <summary>
			/// Pinned GCHandle for the helper, kept alongside its address once getAddr has
			/// allocated it.
			/// </summary>
			[NonSerialized]
			[JavaFlags(32898)]
			GCHandle _gc_handle_fld;
			

			/// <summary>
			/// Starts with a fresh helper and a clear flag. initStructHelper then stores that same
			/// helper again; because the method is virtual, a subclass override runs during
			/// construction.
			/// </summary>
			public CERT_CONTEXT()
			{
				_helper_struct = new CERT_CONTEXTHelper();
				_status_field = 0;
				initStructHelper(_helper_struct);
			}
			

			/// <summary>
			/// Wraps an existing helper without copying it, so the caller and the wrapper share one
			/// helper object. The public fields keep their defaults until copyToJavaStruct runs,
			/// which toJavaStruct does right after construction.
			/// </summary>
			[JavaFlags(32772)]
			public CERT_CONTEXT(CERT_CONTEXTHelper _obj)
			{
				_helper_struct = _obj;
			}
			

			/// <summary>
			/// Pulls values in two steps: from the argument into the internal helper, then from the
			/// internal helper into the public fields. When the argument is this wrapper's own
			/// helper, as in toJavaStruct, the first step copies each field onto itself and the
			/// second step refreshes the public fields.
			/// </summary>
			[JavaFlags(32769)]
			public virtual void copyToJavaStruct(object _new_data)
			{
				// Any other type fails this test. So does null, because a null reference is never
				// of a type, and both cases go to the IllegalArgumentException below.
				if (_new_data is CERT_CONTEXTHelper)
				{
					// A call made while a copy is already running on this instance returns here
					// and leaves every field as it was.
					if (_status_field != 0)
					{
						return;
					}
					// Set before the first assignment and cleared after the last, so the guard
					// spans the whole copy.
					_status_field = 1;
					CERT_CONTEXTHelper _local_helper = (CERT_CONTEXTHelper)_new_data;
					_helper_struct.cbCertEncoded = _local_helper.cbCertEncoded;
					_helper_struct.dwCertEncodingType = _local_helper.dwCertEncodingType;
					_helper_struct.hCertStore = _local_helper.hCertStore;
					_helper_struct.pCertInfo = _local_helper.pCertInfo;
					_helper_struct.pbCertEncoded = _local_helper.pbCertEncoded;
					// The public fields are read from the internal helper after it has been
					// updated, so both views hold the same values when the flag drops back to 0.
					cbCertEncoded = _helper_struct.cbCertEncoded;
					dwCertEncodingType = _helper_struct.dwCertEncodingType;
					hCertStore = _helper_struct.hCertStore;
					pCertInfo = _helper_struct.pCertInfo;
					pbCertEncoded = _helper_struct.pbCertEncoded;
					_status_field = 0;
				}
				else
				{
					throw new java.lang.IllegalArgumentException("_new_data doesn't match with " + "com.renvonix.crypt.CryptoAPI+CERT_CONTEXT+CERT_CONTEXTHelper");
				}
			}
			

			/// <summary>
			/// Replaces the helper reference outright. An argument of another type fails the cast
			/// with InvalidCastException, and an address already cached by getAddr still refers to
			/// the helper that was pinned before.
			/// </summary>
			[JavaFlags(32772)]
			public virtual void initStructHelper(object _struct_helper)
			{
				_helper_struct = (CERT_CONTEXTHelper)_struct_helper;
			}
			

			/// <summary>
			/// Factory that the enclosing wrappers use for nested parts. Null gives null. An IntPtr
			/// is read from native memory into a new helper. Anything else must already be a
			/// CERT_CONTEXTHelper, or the cast throws InvalidCastException.
			/// </summary>
			[JavaFlags(32777)]
			public static object toJavaStruct(object _obj)
			{
				object _result;
				// A null source gives a null wrapper rather than an exception, which leaves a
				// nested public field null in the enclosing wrapper.
				if (_obj == null)
				{
					_result = null;
				}
				else
				{
					// ptrToStruct is given the outer wrapper's class and its result is cast to the
					// helper type, so an IntPtr argument must point at a native CERT_CONTEXT
					// layout.
					_result = new CERT_CONTEXT(!(_obj is IntPtr) ? 
						(com.renvonix.crypt.CryptoAPI.CERT_CONTEXT.CERT_CONTEXTHelper)(_obj) : 
						(com.renvonix.crypt.CryptoAPI.CERT_CONTEXT.CERT_CONTEXTHelper)(com.ms.vjsharp.@struct.JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(com.renvonix.crypt.CryptoAPI.CERT_CONTEXT)), (IntPtr)(_obj)))
						);
					((com.renvonix.crypt.CryptoAPI.CERT_CONTEXT)_result).copyToJavaStruct(((com.renvonix.crypt.CryptoAPI.CERT_CONTEXT)_result)._helper_struct);
				}
				return _result;
			}
			

			/// <summary>
			/// Pushes the public fields into the helper and returns that helper itself, not a copy,
			/// so later edits to the returned object change this wrapper's helper as well.
			/// </summary>
			[JavaFlags(32769)]
			public virtual object getUrtStruct()
			{
				object _result;
				// On a reentrant call, the helper is handed back as it stands and no second copy
				// starts.
				if (_status_field != 0)
				{
					_result = _helper_struct;
				}
				else
				{
					_status_field = 1;
					_helper_struct.cbCertEncoded = cbCertEncoded;
					_helper_struct.dwCertEncodingType = dwCertEncodingType;
					_helper_struct.hCertStore = hCertStore;
					_helper_struct.pCertInfo = pCertInfo;
					_helper_struct.pbCertEncoded = pbCertEncoded;
					_result = _helper_struct;
					_status_field = 0;
				}
				return _result;
			}
			

			/// <summary>
			/// Pins the helper on the first call and reuses that address afterwards. Each call then
			/// writes the helper's current fields to the address with Marshal.StructureToPtr,
			/// passing false so old contents are not freed first. getAddr does not read the public
			/// fields, so getUrtStruct must run first for public edits to reach native memory.
			/// </summary>
			[JavaFlags(32769)]
			public virtual IntPtr getAddr()
			{
				// IntPtr.Zero marks the not-yet-pinned state; once the helper is pinned, this
				// branch is skipped on every later call.
				if (_addr_of_struct_fld.Equals(IntPtr.Zero))
				{
					_gc_handle_fld = GCHandle.Alloc(_helper_struct, GCHandleType.Pinned);
					_addr_of_struct_fld = _gc_handle_fld.AddrOfPinnedObject();
				}
				Marshal.StructureToPtr(_helper_struct, _addr_of_struct_fld, false);
				return _addr_of_struct_fld;
			}
		}

		/// <summary>
		/// Wraps the certificate-information structure, whose helper embeds other helpers. The
		/// wrapper classes below keep each nested part in step, so a copy here recurses into BLOB,
		/// CRYPT_ALGORITHM_IDENTIFIER, CERT_PUBLIC_KEY_INFO and CRYPT_BIT_BLOB.
		/// </summary>
		[JavaFlags(41)]
		[JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
		[JavaStruct("com.renvonix.crypt.CryptoAPI+CERT_INFO+CERT_INFOHelper")]
		[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
		public class CERT_INFO : com.ms.vjsharp.@struct.IJavaStruct
		{
			/// <summary>
			/// Nested helpers marked UnmanagedType.Struct are laid out inline, so the native view
			/// is one contiguous block in declaration order: dwVersion, then the serial-number
			/// blob, the algorithm identifier and so on. Reordering fields here changes the native
			/// offsets.
			/// </summary>
			[StructLayout(LayoutKind.Sequential, Pack = 8)]
			[JavaFlags(32809)]
			public class CERT_INFOHelper
			{
				[MarshalAs(UnmanagedType.I4)]
				[JavaFlags(32769)]
				public int dwVersion;
				[MarshalAs(UnmanagedType.Struct)]
				[JavaFlags(32769)]
				public CryptoAPI.BLOB.BLOBHelper SerialNumber;
				[MarshalAs(UnmanagedType.Struct)]
				[JavaFlags(32769)]
				public CryptoAPI.CRYPT_ALGORITHM_IDENTIFIER.CRYPT_ALGORITHM_IDENTIFIERHelper SignatureAlgorithm;
				[MarshalAs(UnmanagedType.Struct)]
				[JavaFlags(32769)]
				public CryptoAPI.BLOB.BLOBHelper Issuer;
				/// <summary>
				/// NotBefore and NotAfter are 8-byte integers; with Pack = 8 they can be aligned on
				/// an 8-byte boundary, which can add padding before NotBefore.
				/// </summary>
				[MarshalAs(UnmanagedType.I8)]
				[JavaFlags(32769)]
				public long NotBefore;
				[MarshalAs(UnmanagedType.I8)]
				[JavaFlags(32769)]
				public long NotAfter;
				[MarshalAs(UnmanagedType.Struct)]
				[JavaFlags(32769)]
				public CryptoAPI.BLOB.BLOBHelper Subject;
				[MarshalAs(UnmanagedType.Struct)]
				[JavaFlags(32769)]
				public CryptoAPI.CERT_PUBLIC_KEY_INFO.CERT_PUBLIC_KEY_INFOHelper SubjectPublicKeyInfo;
				[MarshalAs(UnmanagedType.Struct)]
				[JavaFlags(32769)]
				public CryptoAPI.CRYPT_BIT_BLOB.CRYPT_BIT_BLOBHelper IssuerUniqueId;
				[MarshalAs(UnmanagedType.Struct)]
				[JavaFlags(32769)]
				public CryptoAPI.CRYPT_BIT_BLOB.CRYPT_BIT_BLOBHelper SubjectUniqueId;
				/// <summary>
				/// cExtension and rgExtension are a count and an int-held address. They are copied
				/// as numbers, and the entries at rgExtension are never read here; building
				/// CERT_EXTENSION wrappers for them is up to the caller.
				/// </summary>
				[MarshalAs(UnmanagedType.I4)]
				[JavaFlags(32769)]
				public int cExtension;
				[MarshalAs(UnmanagedType.I4)]
				[JavaFlags(32769)]
				public int rgExtension;
			}
			
			[JavaFlags(0)]
			public int dwVersion;
			
			/// <summary>
			/// A nested public wrapper may be null: copyToJavaStruct creates it on demand, and
			/// getUrtStruct skips a null one.
			/// </summary>
			[JavaFlags(0)]
			public CryptoAPI.BLOB SerialNumber;
			
			[JavaFlags(0)]
			public CryptoAPI.CRYPT_ALGORITHM_IDENTIFIER SignatureAlgorithm;
			
			[JavaFlags(0)]
			public CryptoAPI.BLOB Issuer;
			
			[JavaFlags(0)]
			public long NotBefore;
			
			[JavaFlags(0)]
			public long NotAfter;
			
			[JavaFlags(0)]
			public CryptoAPI.BLOB Subject;
			
			[JavaFlags(0)]
			public CryptoAPI.CERT_PUBLIC_KEY_INFO SubjectPublicKeyInfo;
			
			[JavaFlags(0)]
			public CryptoAPI.CRYPT_BIT_BLOB IssuerUniqueId;
			
			[JavaFlags(0)]
			public CryptoAPI.CRYPT_BIT_BLOB SubjectUniqueId;
			
			[JavaFlags(0)]
			public int cExtension;
			
			[JavaFlags(0)]
			public int rgExtension;

			[NonSerialized]
			[JavaFlags(32898)]
			CERT_INFOHelper _helper_struct;

			/// <summary>
			/// This flag guards only this instance; each nested wrapper checks its own flag during
			/// the recursive calls.
			/// </summary>
			[NonSerialized]
			[JavaFlags(32898)]
			int _status_field;

			[NonSerialized]
			[JavaFlags(32898)]
			IntPtr _addr_of_struct_fld;

			[NonSerialized]
			[JavaFlags(32898)]
			GCHandle _gc_handle_fld;
			

			/// <summary>
			/// Only the outer helper is created here. Its nested helper fields are class
			/// references, so they start null until a copy assigns them.
			/// </summary>
			public CERT_INFO()
			{
				_helper_struct = new CERT_INFOHelper();
				_status_field = 0;
				initStructHelper(_helper_struct);
			}
			

			/// <summary>
			/// Shares the given helper, including every nested helper it refers to, without
			/// copying.
			/// </summary>
			[JavaFlags(32772)]
			public CERT_INFO(CERT_INFOHelper _obj)
			{
				_helper_struct = _obj;
			}
			

			/// <summary>
			/// Copies the outer fields first and then refreshes or creates one nested wrapper per
			/// nested part, finishing with the scalar fields.
			/// </summary>
			[JavaFlags(32769)]
			public virtual void copyToJavaStruct(object _new_data)
			{
				if (_new_data is CERT_INFOHelper)
				{
					if (_status_field != 0)
					{
						return;
					}
					_status_field = 1;
					CERT_INFOHelper _local_helper = (CERT_INFOHelper)_new_data;
					// These assignments copy references to the nested helper objects, so after
					// this block _helper_struct and _new_data refer to the same nested instances.
					_helper_struct.Issuer = _local_helper.Issuer;
					_helper_struct.IssuerUniqueId = _local_helper.IssuerUniqueId;
					_helper_struct.NotAfter = _local_helper.NotAfter;
					_helper_struct.NotBefore = _local_helper.NotBefore;
					_helper_struct.SerialNumber = _local_helper.SerialNumber;
					_helper_struct.SignatureAlgorithm = _local_helper.SignatureAlgorithm;
					_helper_struct.Subject = _local_helper.Subject;
					_helper_struct.SubjectPublicKeyInfo = _local_helper.SubjectPublicKeyInfo;
					_helper_struct.SubjectUniqueId = _local_helper.SubjectUniqueId;
					_helper_struct.cExtension = _local_helper.cExtension;
					_helper_struct.dwVersion = _local_helper.dwVersion;
					_helper_struct.rgExtension = _local_helper.rgExtension;
					CryptoAPI.BLOB _local_2 = Issuer;
					// An existing nested wrapper has its values refreshed in place. A missing one
					// is built by toJavaStruct around the nested helper just assigned, so that
					// wrapper and this helper then share it. If the nested helper is null,
					// toJavaStruct returns null and the public field stays null.
					if (_local_2 != null)
					{
						_local_2.copyToJavaStruct(_helper_struct.Issuer);
					}
					else
					{
						Issuer = (CryptoAPI.BLOB)CryptoAPI.BLOB.toJavaStruct(_helper_struct.Issuer);
					}
					CryptoAPI.CRYPT_BIT_BLOB _local_3 = IssuerUniqueId;
					if (_local_3 != null)
					{
						_local_3.copyToJavaStruct(_helper_struct.IssuerUniqueId);
					}
					else
					{
						IssuerUniqueId = (CryptoAPI.CRYPT_BIT_BLOB)CryptoAPI.CRYPT_BIT_BLOB.toJavaStruct(_helper_struct.IssuerUniqueId);
					}
					// Scalar fields are copied directly in the same pass as the nested parts.
					NotAfter = _helper_struct.NotAfter;
					NotBefore = _helper_struct.NotBefore;
					CryptoAPI.BLOB _local_4 = SerialNumber;
					if (_local_4 != null)
					{
						_local_4.copyToJavaStruct(_helper_struct.SerialNumber);
					}
					else
					{
						SerialNumber = (CryptoAPI.BLOB)CryptoAPI.BLOB.toJavaStruct(_helper_struct.SerialNumber);
					}
					CryptoAPI.CRYPT_ALGORITHM_IDENTIFIER _local_5 = SignatureAlgorithm;
					if (_local_5 != null)
					{
						_local_5.copyToJavaStruct(_helper_struct.SignatureAlgorithm);
					}
					else
					{
						SignatureAlgorithm = (CryptoAPI.CRYPT_ALGORITHM_IDENTIFIER)CryptoAPI.CRYPT_ALGORITHM_IDENTIFIER.toJavaStruct(_helper_struct.SignatureAlgorithm);
					}
					CryptoAPI.BLOB _local_6 = Subject;
					if (_local_6 != null)
					{
						_local_6.copyToJavaStruct(_helper_struct.Subject);
					}
					else
					{
						Subject = (CryptoAPI.BLOB)CryptoAPI.BLOB.toJavaStruct(_helper_struct.Subject);
					}
					CryptoAPI.CERT_PUBLIC_KEY_INFO _local_7 = SubjectPublicKeyInfo;
					if (_local_7 != null)
					{
						_local_7.copyToJavaStruct(_helper_struct.SubjectPublicKeyInfo);
					}
					else
					{
						SubjectPublicKeyInfo = (CryptoAPI.CERT_PUBLIC_KEY_INFO)CryptoAPI.CERT_PUBLIC_KEY_INFO.toJavaStruct(_helper_struct.SubjectPublicKeyInfo);
					}
					CryptoAPI.CRYPT_BIT_BLOB _local_8 = SubjectUniqueId;
					if (_local_8 != null)
					{
						_local_8.copyToJavaStruct(_helper_struct.SubjectUniqueId);
					}
					else
					{
						SubjectUniqueId = (CryptoAPI.CRYPT_BIT_BLOB)CryptoAPI.CRYPT_BIT_BLOB.toJavaStruct(_helper_struct.SubjectUniqueId);
					}
					cExtension = _helper_struct.cExtension;
					dwVersion = _helper_struct.dwVersion;
					rgExtension = _helper_struct.rgExtension;
					// The flag is cleared only after every nested wrapper has been updated.
					_status_field = 0;
				}
				else
				{
					throw new java.lang.IllegalArgumentException("_new_data doesn't match with " + "com.renvonix.crypt.CryptoAPI+CERT_INFO+CERT_INFOHelper");
				}
			}
			

			[JavaFlags(32772)]
			public virtual void initStructHelper(object _struct_helper)
			{
				_helper_struct = (CERT_INFOHelper)_struct_helper;
			}
			

			/// <summary>
			/// Built the same way as CERT_CONTEXT.toJavaStruct. The self-copy that follows is what
			/// creates the nested public wrappers, because a new CERT_INFO starts with all of them
			/// null.
			/// </summary>
			[JavaFlags(32777)]
			public static object toJavaStruct(object _obj)
			{
				object _result;
				if (_obj == null)
				{
					_result = null;
				}
				else
				{
					_result = new CryptoAPI.CERT_INFO(!(_obj is IntPtr) ? 
						((CryptoAPI.CERT_INFO.CERT_INFOHelper)(_obj)) : 
						((CryptoAPI.CERT_INFO.CERT_INFOHelper)(com.ms.vjsharp.@struct.JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(com.renvonix.crypt.CryptoAPI.CERT_INFO)), (IntPtr)(_obj))))
						);
					((CryptoAPI.CERT_INFO)_result).copyToJavaStruct(((CryptoAPI.CERT_INFO)_result)._helper_struct);
				}
				return _result;
			}
			

			/// <summary>
			/// Rebuilds the helper from the public side. Each non-null nested wrapper supplies the
			/// helper its own getUrtStruct returns. A null wrapper leaves the existing nested
			/// helper in place rather than clearing it.
			/// </summary>
			[JavaFlags(32769)]
			public virtual object getUrtStruct()
			{
				object _result;
				if (_status_field != 0)
				{
					_result = _helper_struct;
				}
				else
				{
					_status_field = 1;
					// _local_helper and the later _local_N helper aliases all refer to
					// _helper_struct, so every write in this branch lands in the same object.
					CryptoAPI.CERT_INFO.CERT_INFOHelper _local_helper = _helper_struct;
					CryptoAPI.BLOB _local_1 = Issuer;
					if (_local_1 != null)
					{
						// The nested helper reference is replaced by the Issuer wrapper's helper,
						// so from here on the outer helper and that wrapper share one object.
						_local_helper.Issuer = (CryptoAPI.BLOB.BLOBHelper)_local_1.getUrtStruct();
					}
					CryptoAPI.CERT_INFO.CERT_INFOHelper _local_3 = _helper_struct;
					CryptoAPI.CRYPT_BIT_BLOB _local_4 = IssuerUniqueId;
					if (_local_4 != null)
					{
						_local_3.IssuerUniqueId = (CryptoAPI.CRYPT_BIT_BLOB.CRYPT_BIT_BLOBHelper)_local_4.getUrtStruct();
					}
					_helper_struct.NotAfter = NotAfter;
					_helper_struct.NotBefore = NotBefore;
					CryptoAPI.CERT_INFO.CERT_INFOHelper _local_6 = _helper_struct;
					CryptoAPI.BLOB _local_7 = SerialNumber;
					if (_local_7 != null)
					{
						_local_6.SerialNumber = (CryptoAPI.BLOB.BLOBHelper)_local_7.getUrtStruct();
					}
					CryptoAPI.CERT_INFO.CERT_INFOHelper _local_9 = _helper_struct;
					CryptoAPI.CRYPT_ALGORITHM_IDENTIFIER _local_10 = SignatureAlgorithm;
					if (_local_10 != null)
					{
						_local_9.SignatureAlgorithm = (CryptoAPI.CRYPT_ALGORITHM_IDENTIFIER.CRYPT_ALGORITHM_IDENTIFIERHelper)_local_10.getUrtStruct();
					}
					CryptoAPI.CERT_INFO.CERT_INFOHelper _local_12 = _helper_struct;
					CryptoAPI.BLOB _local_13 = Subject;
					if (_local_13 != null)
					{
						_local_12.Subject = (CryptoAPI.BLOB.BLOBHelper)_local_13.getUrtStruct();
					}
					CryptoAPI.CERT_INFO.CERT_INFOHelper _local_15 = _helper_struct;
					CryptoAPI.CERT_PUBLIC_KEY_INFO _local_16 = SubjectPublicKeyInfo;
					if (_local_16 != null)
					{
						_local_15.SubjectPublicKeyInfo = (CryptoAPI.CERT_PUBLIC_KEY_INFO.CERT_PUBLIC_KEY_INFOHelper)_local_16.getUrtStruct();
					}
					CryptoAPI.CERT_INFO.CERT_INFOHelper _local_18 = _helper_struct;
					CryptoAPI.CRYPT_BIT_BLOB _local_19 = SubjectUniqueId;
					if (_local_19 != null)
					{
						_local_18.SubjectUniqueId = (CryptoAPI.CRYPT_BIT_BLOB.CRYPT_BIT_BLOBHelper)_local_19.getUrtStruct();
					}
					_helper_struct.cExtension = cExtension;
					_helper_struct.dwVersion = dwVersion;
					_helper_struct.rgExtension = rgExtension;
					_result = _helper_struct;
					_status_field = 0;
				}
				return _result;
			}
			

			[JavaFlags(32769)]
			public virtual IntPtr getAddr()
			{
				if (_addr_of_struct_fld.Equals(IntPtr.Zero))
				{
					_gc_handle_fld = GCHandle.Alloc(_helper_struct, GCHandleType.Pinned);
					_addr_of_struct_fld = _gc_handle_fld.AddrOfPinnedObject();
				}
				Marshal.StructureToPtr(_helper_struct, _addr_of_struct_fld, false);
				return _addr_of_struct_fld;
			}
		}

		/// <summary>
		/// Wraps a public-key record made of an algorithm identifier followed by a bit blob. Both
		/// parts are nested wrappers handled by the same recursive copy as in CERT_INFO.
		/// </summary>
		[JavaFlags(41)]
		[JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
		[JavaStruct("com.renvonix.crypt.CryptoAPI+CERT_PUBLIC_KEY_INFO+CERT_PUBLIC_KEY_INFOHelper")]
		[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
		public class CERT_PUBLIC_KEY_INFO : com.ms.vjsharp.@struct.IJavaStruct
		{
			/// <summary>
			/// Two inline nested helpers and no scalar fields, so the native size is the algorithm
			/// identifier's layout plus the bit blob's, with any alignment Pack = 8 adds between
			/// them.
			/// </summary>
			[StructLayout(LayoutKind.Sequential, Pack = 8)]
			[JavaFlags(32809)]
			public class CERT_PUBLIC_KEY_INFOHelper
			{
				[MarshalAs(UnmanagedType.Struct)]
				[JavaFlags(32769)]
				public CryptoAPI.CRYPT_ALGORITHM_IDENTIFIER.CRYPT_ALGORITHM_IDENTIFIERHelper Algorithm;
				[MarshalAs(UnmanagedType.Struct)]
				[JavaFlags(32769)]
				public CryptoAPI.CRYPT_BIT_BLOB.CRYPT_BIT_BLOBHelper PublicKey;
			}
			
			[JavaFlags(0)]
			public CryptoAPI.CRYPT_ALGORITHM_IDENTIFIER Algorithm;
			
			[JavaFlags(0)]
			public CryptoAPI.CRYPT_BIT_BLOB PublicKey;
			
			[NonSerialized]
			[JavaFlags(32898)]
			CERT_PUBLIC_KEY_INFOHelper _helper_struct;

			[NonSerialized]
			[JavaFlags(32898)]
			int _status_field;

			[NonSerialized]
			[JavaFlags(32898)]
			IntPtr _addr_of_struct_fld;

			[NonSerialized]
			[JavaFlags(32898)]
			GCHandle _gc_handle_fld;
			

			/// <summary>
			/// The nested helper fields inside the new helper start null.
			/// </summary>
			public CERT_PUBLIC_KEY_INFO()
			{
				_helper_struct = new CERT_PUBLIC_KEY_INFOHelper();
				_status_field = 0;
				initStructHelper(_helper_struct);
			}
			

			[JavaFlags(32772)]
			public CERT_PUBLIC_KEY_INFO(CERT_PUBLIC_KEY_INFOHelper _obj)
			{
				_helper_struct = _obj;
			}
			

			/// <summary>
			/// With no scalar fields, a copy is two reference assignments and two nested refreshes.
			/// If _new_data has a null nested helper, a missing public wrapper stays null, but an
			/// existing one receives copyToJavaStruct(null), which throws IllegalArgumentException.
			/// </summary>
			[JavaFlags(32769)]
			public virtual void copyToJavaStruct(object _new_data)
			{
				if (_new_data is CERT_PUBLIC_KEY_INFOHelper)
				{
					if (_status_field != 0)
					{
						return;
					}
					_status_field = 1;
					CERT_PUBLIC_KEY_INFOHelper _local_helper = (CERT_PUBLIC_KEY_INFOHelper)_new_data;
					_helper_struct.Algorithm = _local_helper.Algorithm;
					_helper_struct.PublicKey = _local_helper.PublicKey;
					CryptoAPI.CRYPT_ALGORITHM_IDENTIFIER _local_2 = Algorithm;
					if (_local_2 != null)
					{
						_local_2.copyToJavaStruct(_helper_struct.Algorithm);
					}
					else
					{
						Algorithm = (CryptoAPI.CRYPT_ALGORITHM_IDENTIFIER)CryptoAPI.CRYPT_ALGORITHM_IDENTIFIER.toJavaStruct(_helper_struct.Algorithm);
					}
					CryptoAPI.CRYPT_BIT_BLOB _local_3 = PublicKey;
					if (_local_3 != null)
					{
						_local_3.copyToJavaStruct(_helper_struct.PublicKey);
					}
					else
					{
						PublicKey = (CryptoAPI.CRYPT_BIT_BLOB)CryptoAPI.CRYPT_BIT_BLOB.toJavaStruct(_helper_struct.PublicKey);
					}
					_status_field = 0;
				}
				else
				{
					throw new java.lang.IllegalArgumentException("_new_data doesn't match with " + "com.renvonix.crypt.CryptoAPI+CERT_PUBLIC_KEY_INFO+CERT_PUBLIC_KEY_INFOHelper");
				}
			}
			

			[JavaFlags(32772)]
			public virtual void initStructHelper(object _struct_helper)
			{
				_helper_struct = (CERT_PUBLIC_KEY_INFOHelper)_struct_helper;
			}
			

			/// <summary>
			/// Wraps either a helper or a native address; the self-copy afterwards fills Algorithm
			/// and PublicKey, creating both wrappers because they start null.
			/// </summary>
			[JavaFlags(32777)]
			public static object toJavaStruct(object _obj)
			{
				object _result;
				if (_obj == null)
				{
					_result = null;
				}
				else
				{
					_result = new CryptoAPI.CERT_PUBLIC_KEY_INFO(!(_obj is IntPtr) ? 
						((CryptoAPI.CERT_PUBLIC_KEY_INFO.CERT_PUBLIC_KEY_INFOHelper)(_obj)) : 
						((CryptoAPI.CERT_PUBLIC_KEY_INFO.CERT_PUBLIC_KEY_INFOHelper)(com.ms.vjsharp.@struct.JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(com.renvonix.crypt.CryptoAPI.CERT_PUBLIC_KEY_INFO)), (IntPtr)(_obj))))
						);
					((CERT_PUBLIC_KEY_INFO)_result).copyToJavaStruct(((CryptoAPI.CERT_PUBLIC_KEY_INFO)_result)._helper_struct);
				}
				return _result;
			}
			

			/// <summary>
			/// Algorithm and PublicKey go to separate helper fields, and each nested getUrtStruct
			/// refreshes its own helper before returning it, so the order of the two steps does not
			/// change the result.
			/// </summary>
			[JavaFlags(32769)]
			public virtual object getUrtStruct()
			{
				object _result;
				if (_status_field != 0)
				{
					_result = _helper_struct;
				}
				else
				{
					_status_field = 1;
					CryptoAPI.CERT_PUBLIC_KEY_INFO.CERT_PUBLIC_KEY_INFOHelper _local_helper = _helper_struct;
					CryptoAPI.CRYPT_ALGORITHM_IDENTIFIER _local_1 = Algorithm;
					if (_local_1 != null)
					{
						_local_helper.Algorithm = (CryptoAPI.CRYPT_ALGORITHM_IDENTIFIER.CRYPT_ALGORITHM_IDENTIFIERHelper)_local_1.getUrtStruct();
					}
					CryptoAPI.CERT_PUBLIC_KEY_INFO.CERT_PUBLIC_KEY_INFOHelper _local_3 = _helper_struct;
					CryptoAPI.CRYPT_BIT_BLOB _local_4 = PublicKey;
					if (_local_4 != null)
					{
						_local_3.PublicKey = (CryptoAPI.CRYPT_BIT_BLOB.CRYPT_BIT_BLOBHelper)_local_4.getUrtStruct();
					}
					_result = _helper_struct;
					_status_field = 0;
				}
				return _result;
			}
			

			[JavaFlags(32769)]
			public virtual IntPtr getAddr()
			{
				if (_addr_of_struct_fld.Equals(IntPtr.Zero))
				{
					_gc_handle_fld = GCHandle.Alloc(_helper_struct, GCHandleType.Pinned);
					_addr_of_struct_fld = _gc_handle_fld.AddrOfPinnedObject();
				}
				Marshal.StructureToPtr(_helper_struct, _addr_of_struct_fld, false);
				return _addr_of_struct_fld;
			}
		}

		/// <summary>
		/// Wraps an algorithm identifier: an object-identifier string plus a BLOB of parameters.
		/// CERT_INFO and CERT_PUBLIC_KEY_INFO both embed it, so this copy logic runs inside both of
		/// their recursions.
		/// </summary>
		[JavaFlags(41)]
		[JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
		[JavaStruct("com.renvonix.crypt.CryptoAPI+CRYPT_ALGORITHM_IDENTIFIER+CRYPT_ALGORITHM_IDENTIFIERHelper")]
		[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
		public class CRYPT_ALGORITHM_IDENTIFIER : com.ms.vjsharp.@struct.IJavaStruct
		{
			/// <summary>
			/// pszObjId is marshalled as LPStr, a pointer to a null-terminated ANSI string, so the
			/// native layout is a pointer followed by the inline parameters blob; the characters
			/// live outside the structure.
			/// </summary>
			[StructLayout(LayoutKind.Sequential, Pack = 8)]
			[JavaFlags(32809)]
			public class CRYPT_ALGORITHM_IDENTIFIERHelper
			{
				[MarshalAs(UnmanagedType.LPStr)]
				[JavaFlags(32769)]
				public string pszObjId;
				[MarshalAs(UnmanagedType.Struct)]
				[JavaFlags(32769)]
				public CryptoAPI.BLOB.BLOBHelper Parameters;
			}
			
			[JavaFlags(0)]
			public string pszObjId;
			
			[JavaFlags(0)]
			public CryptoAPI.BLOB Parameters;
			
			[NonSerialized]
			[JavaFlags(32898)]
			CRYPT_ALGORITHM_IDENTIFIERHelper _helper_struct;

			[NonSerialized]
			[JavaFlags(32898)]
			int _status_field;

			[NonSerialized]
			[JavaFlags(32898)]
			IntPtr _addr_of_struct_fld;

			[NonSerialized]
			[JavaFlags(32898)]
			GCHandle _gc_handle_fld;
			

			public CRYPT_ALGORITHM_IDENTIFIER()
			{
				_helper_struct = new CRYPT_ALGORITHM_IDENTIFIERHelper();
				_status_field = 0;
				initStructHelper(_helper_struct);
			}
			

			[JavaFlags(32772)]
			public CRYPT_ALGORITHM_IDENTIFIER(CRYPT_ALGORITHM_IDENTIFIERHelper _obj)
			{
				_helper_struct = _obj;
			}
			

			[JavaFlags(32769)]
			public virtual void copyToJavaStruct(object _new_data)
			{
				// The fully qualified name here refers to the same helper type that the other
				// wrappers test by its short name.
				if (_new_data is CryptoAPI.CRYPT_ALGORITHM_IDENTIFIER.CRYPT_ALGORITHM_IDENTIFIERHelper)
				{
					if (_status_field != 0)
					{
						return;
					}
					_status_field = 1;
					CryptoAPI.CRYPT_ALGORITHM_IDENTIFIER.CRYPT_ALGORITHM_IDENTIFIERHelper _local_helper = (CryptoAPI.CRYPT_ALGORITHM_IDENTIFIER.CRYPT_ALGORITHM_IDENTIFIERHelper)_new_data;
					// Parameters is shared by reference with _new_data, as in the other nested
					// copies.
					_helper_struct.Parameters = _local_helper.Parameters;
					_helper_struct.pszObjId = _local_helper.pszObjId;
					CryptoAPI.BLOB _local_2 = Parameters;
					if (_local_2 != null)
					{
						_local_2.copyToJavaStruct(_helper_struct.Parameters);
					}
					else
					{
						Parameters = (CryptoAPI.BLOB)CryptoAPI.BLOB.toJavaStruct(_helper_struct.Parameters);
					}
					// The identifier text goes through JavaStructMarshalHelper.marshalToJavaString
					// instead of a direct assignment, and it is converted after Parameters has
					// been synced.
					pszObjId = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToJavaString(_helper_struct.pszObjId);
					_status_field = 0;
				}
				else
				{
					throw new java.lang.IllegalArgumentException("_new_data doesn't match with " + "com.renvonix.crypt.CryptoAPI+CRYPT_ALGORITHM_IDENTIFIER+CRYPT_ALGORITHM_IDENTIFIERHelper");
				}
			}
			

			[JavaFlags(32772)]
			public virtual void initStructHelper(object _struct_helper)
			{
				_helper_struct = (CRYPT_ALGORITHM_IDENTIFIERHelper)_struct_helper;
			}
			

			/// <summary>
			/// A structure read from an address whose Parameters helper is null leaves the new
			/// wrapper's Parameters null, because toJavaStruct(null) returns null.
			/// </summary>
			[JavaFlags(32777)]
			public static object toJavaStruct(object _obj)
			{
				object _result;
				if (_obj == null)
				{
					_result = null;
				}
				else
				{
					_result = new CryptoAPI.CRYPT_ALGORITHM_IDENTIFIER(!(_obj is IntPtr) ? 
						((CryptoAPI.CRYPT_ALGORITHM_IDENTIFIER.CRYPT_ALGORITHM_IDENTIFIERHelper)(_obj)) : 
						((CryptoAPI.CRYPT_ALGORITHM_IDENTIFIER.CRYPT_ALGORITHM_IDENTIFIERHelper)(com.ms.vjsharp.@struct.JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(com.renvonix.crypt.CryptoAPI.CRYPT_ALGORITHM_IDENTIFIER)), (IntPtr)(_obj))))
						);
					((CRYPT_ALGORITHM_IDENTIFIER)_result).copyToJavaStruct(((CRYPT_ALGORITHM_IDENTIFIER)_result)._helper_struct);
				}
				return _result;
			}
			

			/// <summary>
			/// pszObjId is converted back through marshalToSystemString on every non-reentrant
			/// call, so the helper carries the text currently held in the public field.
			/// </summary>
			[JavaFlags(32769)]
			public virtual object getUrtStruct()
			{
				object _result;
				if (_status_field != 0)
				{
					_result = _helper_struct;
				}
				else
				{
					_status_field = 1;
					CryptoAPI.CRYPT_ALGORITHM_IDENTIFIER.CRYPT_ALGORITHM_IDENTIFIERHelper _local_helper = _helper_struct;
					CryptoAPI.BLOB _local_1 = Parameters;
					if (_local_1 != null)
					{
						_local_helper.Parameters = (CryptoAPI.BLOB.BLOBHelper)_local_1.getUrtStruct();
					}
					_helper_struct.pszObjId = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(pszObjId);
					_result = _helper_struct;
					_status_field = 0;
				}
				return _result;
			}
			

			[JavaFlags(32769)]
			public virtual IntPtr getAddr()
			{
				if (_addr_of_struct_fld.Equals(IntPtr.Zero))
				{
					_gc_handle_fld = GCHandle.Alloc(_helper_struct, GCHandleType.Pinned);
					_addr_of_struct_fld = _gc_handle_fld.AddrOfPinnedObject();
				}
				Marshal.StructureToPtr(_helper_struct, _addr_of_struct_fld, false);
				return _addr_of_struct_fld;
			}
		}

		/// <summary>
		/// Wraps the count-and-address pair used for encoded data throughout the structures above:
		/// cbData is a byte count and pbData an int-held address. It has no nested parts, so every
		/// recursive copy ends at this class.
		/// </summary>
		[JavaFlags(41)]
		[JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
		[JavaStruct("com.renvonix.crypt.CryptoAPI+BLOB+BLOBHelper")]
		[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
		public class BLOB : com.ms.vjsharp.@struct.IJavaStruct
		{
			/// <summary>
			/// Two 4-byte fields make an 8-byte native layout, and that layout is embedded inline
			/// wherever another helper declares a BLOBHelper field.
			/// </summary>
			[StructLayout(LayoutKind.Sequential, Pack = 8)]
			[JavaFlags(32809)]
			public class BLOBHelper
			{
				[MarshalAs(UnmanagedType.I4)]
				[JavaFlags(32769)]
				public int cbData;
				[MarshalAs(UnmanagedType.I4)]
				[JavaFlags(32769)]
				public int pbData;
			}
			
			/// <summary>
			/// cbData is copied as a number only; nothing here checks it against the memory at
			/// pbData.
			/// </summary>
			[JavaFlags(0)]
			public int cbData;
			
			[JavaFlags(0)]
			public int pbData;

			[NonSerialized]
			[JavaFlags(32898)]
			BLOBHelper _helper_struct;

			[NonSerialized]
			[JavaFlags(32898)]
			int _status_field;

			[NonSerialized]
			[JavaFlags(32898)]
			IntPtr _addr_of_struct_fld;

			[NonSerialized]
			[JavaFlags(32898)]
			GCHandle _gc_handle_fld;
			

			public BLOB()
			{
				_helper_struct = new BLOBHelper();
				_status_field = 0;
				initStructHelper(_helper_struct);
			}
			

			[JavaFlags(32772)]
			public BLOB(BLOBHelper _obj)
			{
				_helper_struct = _obj;
			}
			

			/// <summary>
			/// Called by the enclosing wrappers with their nested BLOBHelper. A null argument, as
			/// when the outer helper has no nested helper yet, fails the type test and throws
			/// IllegalArgumentException.
			/// </summary>
			[JavaFlags(32769)]
			public virtual void copyToJavaStruct(object _new_data)
			{
				if (_new_data is BLOBHelper)
				{
					if (_status_field != 0)
					{
						return;
					}
					_status_field = 1;
					BLOBHelper _local_helper = (BLOBHelper)_new_data;
					_helper_struct.cbData = _local_helper.cbData;
					_helper_struct.pbData = _local_helper.pbData;
					cbData = _helper_struct.cbData;
					pbData = _helper_struct.pbData;
					_status_field = 0;
				}
				else
				{
					throw new java.lang.IllegalArgumentException("_new_data doesn't match with " + "com.renvonix.crypt.CryptoAPI+BLOB+BLOBHelper");
				}
			}
			

			[JavaFlags(32772)]
			public virtual void initStructHelper(object _struct_helper)
			{
				_helper_struct = (BLOBHelper)_struct_helper;
			}
			

			/// <summary>
			/// For example, toJavaStruct(h) with h.cbData = 16 returns a wrapper that shares h and
			/// whose public cbData is 16 after the self-copy.
			/// </summary>
			[JavaFlags(32777)]
			public static object toJavaStruct(object _obj)
			{
				object _result;
				if (_obj == null)
				{
					_result = null;
				}
				else
				{
					_result = new CryptoAPI.BLOB(!(_obj is IntPtr) ? 
						((CryptoAPI.BLOB.BLOBHelper)(_obj)) : 
						((CryptoAPI.BLOB.BLOBHelper)(com.ms.vjsharp.@struct.JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(com.renvonix.crypt.CryptoAPI.BLOB)), (IntPtr)(_obj))))
						);
					((CryptoAPI.BLOB)_result).copyToJavaStruct(((CryptoAPI.BLOB)_result)._helper_struct);
				}
				return _result;
			}
			

			/// <summary>
			/// Copies the two ints and returns the helper object, which the enclosing wrapper then
			/// stores in its own nested field.
			/// </summary>
			[JavaFlags(32769)]
			public virtual object getUrtStruct()
			{
				object _result;
				if (_status_field != 0)
				{
					_result = _helper_struct;
				}
				else
				{
					_status_field = 1;
					_helper_struct.cbData = cbData;
					_helper_struct.pbData = pbData;
					_result = _helper_struct;
					_status_field = 0;
				}
				return _result;
			}
			

			[JavaFlags(32769)]
			public virtual IntPtr getAddr()
			{
				if (_addr_of_struct_fld.Equals(IntPtr.Zero))
				{
					_gc_handle_fld = GCHandle.Alloc(_helper_struct, GCHandleType.Pinned);
					_addr_of_struct_fld = _gc_handle_fld.AddrOfPinnedObject();
				}
				Marshal.StructureToPtr(_helper_struct, _addr_of_struct_fld, false);
				return _addr_of_struct_fld;
			}
		}

		/// <summary>
		/// Bit-string form of BLOB: the same count and address plus cUnusedBits. In the CryptoAPI
		/// structure this mirrors, cUnusedBits counts the trailing bits of the last byte that are
		/// not part of the value, so cbData = 3 with cUnusedBits = 4 describes 20 bits.
		/// </summary>
		[JavaFlags(41)]
		[JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
		[JavaStruct("com.renvonix.crypt.CryptoAPI+CRYPT_BIT_BLOB+CRYPT_BIT_BLOBHelper")]
		[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
		public class CRYPT_BIT_BLOB : com.ms.vjsharp.@struct.IJavaStruct
		{
			/// <summary>
			/// Three 4-byte fields, 12 bytes in sequence; CERT_INFO and CERT_PUBLIC_KEY_INFO embed
			/// this layout inline.
			/// </summary>
			[StructLayout(LayoutKind.Sequential, Pack = 8)]
			[JavaFlags(32809)]
			public class CRYPT_BIT_BLOBHelper
			{
				[MarshalAs(UnmanagedType.I4)]
				[JavaFlags(32769)]
				public int cbData;
				[MarshalAs(UnmanagedType.I4)]
				[JavaFlags(32769)]
				public int pbData;
				[MarshalAs(UnmanagedType.I4)]
				[JavaFlags(32769)]
				public int cUnusedBits;
			}
			
			[JavaFlags(0)]
			public int cbData;
			
			[JavaFlags(0)]
			public int pbData;
			
			[JavaFlags(0)]
			public int cUnusedBits;

			[NonSerialized]
			[JavaFlags(32898)]
			CRYPT_BIT_BLOBHelper _helper_struct;

			[NonSerialized]
			[JavaFlags(32898)]
			int _status_field;

			[NonSerialized]
			[JavaFlags(32898)]
			IntPtr _addr_of_struct_fld;

			[NonSerialized]
			[JavaFlags(32898)]
			GCHandle _gc_handle_fld;
			

			public CRYPT_BIT_BLOB()
			{
				_helper_struct = new CRYPT_BIT_BLOBHelper();
				_status_field = 0;
				initStructHelper(_helper_struct);
			}
			

			[JavaFlags(32772)]
			public CRYPT_BIT_BLOB(CRYPT_BIT_BLOBHelper _obj)
			{
				_helper_struct = _obj;
			}
			

			[JavaFlags(32769)]
			public virtual void copyToJavaStruct(object _new_data)
			{
				// The same null rule as in BLOB applies: a missing nested helper passed from an
				// enclosing copy is rejected and throws.
				if (_new_data is CRYPT_BIT_BLOBHelper)
				{
					if (_status_field != 0)
					{
						return;
					}
					_status_field = 1;
					CRYPT_BIT_BLOBHelper _local_helper = (CRYPT_BIT_BLOBHelper)_new_data;
					_helper_struct.cUnusedBits = _local_helper.cUnusedBits;
					_helper_struct.cbData = _local_helper.cbData;
					_helper_struct.pbData = _local_helper.pbData;
					cUnusedBits = _helper_struct.cUnusedBits;
					cbData = _helper_struct.cbData;
					pbData = _helper_struct.pbData;
					_status_field = 0;
				}
				else
				{
					throw new java.lang.IllegalArgumentException("_new_data doesn't match with " + "com.renvonix.crypt.CryptoAPI+CRYPT_BIT_BLOB+CRYPT_BIT_BLOBHelper");
				}
			}
			

			[JavaFlags(32772)]
			public virtual void initStructHelper(object _struct_helper)
			{
				_helper_struct = (CRYPT_BIT_BLOBHelper)_struct_helper;
			}
			

			[JavaFlags(32777)]
			public static object toJavaStruct(object _obj)
			{
				object _result;
				if (_obj == null)
				{
					_result = null;
				}
				else
				{
					_result = new CryptoAPI.CRYPT_BIT_BLOB(!(_obj is IntPtr) ? 
						((CryptoAPI.CRYPT_BIT_BLOB.CRYPT_BIT_BLOBHelper)(_obj)) : 
						((CryptoAPI.CRYPT_BIT_BLOB.CRYPT_BIT_BLOBHelper)(com.ms.vjsharp.@struct.JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(com.renvonix.crypt.CryptoAPI.CRYPT_BIT_BLOB)), (IntPtr)(_obj))))
						);
					((CRYPT_BIT_BLOB)_result).copyToJavaStruct(((CRYPT_BIT_BLOB)_result)._helper_struct);
				}
				return _result;
			}
			

			/// <summary>
			/// Copies all three ints; cUnusedBits is carried through unchanged and is not checked
			/// against cbData.
			/// </summary>
			[JavaFlags(32769)]
			public virtual object getUrtStruct()
			{
				object _result;
				if (_status_field != 0)
				{
					_result = _helper_struct;
				}
				else
				{
					_status_field = 1;
					_helper_struct.cUnusedBits = cUnusedBits;
					_helper_struct.cbData = cbData;
					_helper_struct.pbData = pbData;
					_result = _helper_struct;
					_status_field = 0;
				}
				return _result;
			}
			

			/// <summary>
			/// Pins this wrapper's own helper on first use. After an enclosing getUrtStruct, the
			/// outer helper refers to this same helper object through its nested field.
			/// </summary>
			[JavaFlags(32769)]
			public virtual IntPtr getAddr()
			{
				if (_addr_of_struct_fld.Equals(IntPtr.Zero))
				{
					_gc_handle_fld = GCHandle.Alloc(_helper_struct, GCHandleType.Pinned);
					_addr_of_struct_fld = _gc_handle_fld.AddrOfPinnedObject();
				}

				Marshal.StructureToPtr(_helper_struct, _addr_of_struct_fld, false);
				return _addr_of_struct_fld;
			}
		}

		/// <summary>
		/// Wraps one certificate extension: an object-identifier string, an int critical flag and a
		/// BLOB value. CERT_INFO keeps only the count and address of its extensions, so instances
		/// of this class are built separately, for example by toJavaStruct with an IntPtr to one
		/// entry.
		/// </summary>
		[JavaFlags(41)]
		[JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
		[JavaStruct("com.renvonix.crypt.CryptoAPI+CERT_EXTENSION+CERT_EXTENSIONHelper")]
		[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
		public class CERT_EXTENSION : com.ms.vjsharp.@struct.IJavaStruct
		{
			/// <summary>
			/// The native layout is a string pointer, a 4-byte flag and an inline 8-byte blob, in
			/// that order.
			/// </summary>
			[StructLayout(LayoutKind.Sequential, Pack = 8)]
			[JavaFlags(32809)]
			public class CERT_EXTENSIONHelper
			{
				[MarshalAs(UnmanagedType.LPStr)]
				[JavaFlags(32769)]
				public string pszObjId;
				[MarshalAs(UnmanagedType.I4)]
				[JavaFlags(32769)]
				public int fCritical;
				[MarshalAs(UnmanagedType.Struct)]
				[JavaFlags(32769)]
				public CryptoAPI.BLOB.BLOBHelper Value;
			}
			
			[JavaFlags(0)]
			public string pszObjId;
			
			/// <summary>
			/// fCritical stays an int; any nonzero value is copied as is and not reduced to 1 or 0.
			/// </summary>
			[JavaFlags(0)]
			public int fCritical;
			
			[JavaFlags(0)]
			public CryptoAPI.BLOB Value;

			[NonSerialized]
			[JavaFlags(32898)]
			CERT_EXTENSIONHelper _helper_struct;

			[NonSerialized]
			[JavaFlags(32898)]
			int _status_field;

			[NonSerialized]
			[JavaFlags(32898)]
			IntPtr _addr_of_struct_fld;

			[NonSerialized]
			[JavaFlags(32898)]
			GCHandle _gc_handle_fld;
			

			public CERT_EXTENSION()
			{
				_helper_struct = new CERT_EXTENSIONHelper();
				_status_field = 0;
				initStructHelper(_helper_struct);
			}
			

			[JavaFlags(32772)]
			public CERT_EXTENSION(CERT_EXTENSIONHelper _obj)
			{
				_helper_struct = _obj;
			}
			

			[JavaFlags(32769)]
			public virtual void copyToJavaStruct(object _new_data)
			{
				if (_new_data is CERT_EXTENSIONHelper)
				{
					if (_status_field != 0)
					{
						return;
					}
					_status_field = 1;
					CERT_EXTENSIONHelper _local_helper = (CERT_EXTENSIONHelper)_new_data;
					_helper_struct.Value = _local_helper.Value;
					_helper_struct.fCritical = _local_helper.fCritical;
					_helper_struct.pszObjId = _local_helper.pszObjId;
					// Value has just been shared by reference, and it is now mirrored into the
					// public BLOB wrapper, which is created on first use.
					CryptoAPI.BLOB _local_2 = Value;
					if (_local_2 != null)
					{
						_local_2.copyToJavaStruct(_helper_struct.Value);
					}
					else
					{
						Value = (CryptoAPI.BLOB)CryptoAPI.BLOB.toJavaStruct(_helper_struct.Value);
					}
					fCritical = _helper_struct.fCritical;
					// The identifier text is converted last, after the integer flag.
					pszObjId = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToJavaString(_helper_struct.pszObjId);
					_status_field = 0;
				}
				else
				{
					throw new java.lang.IllegalArgumentException("_new_data doesn't match with " + "com.renvonix.crypt.CryptoAPI+CERT_EXTENSION+CERT_EXTENSIONHelper");
				}
			}
			

			[JavaFlags(32772)]
			public virtual void initStructHelper(object _struct_helper)
			{
				_helper_struct = (CERT_EXTENSIONHelper)_struct_helper;
			}
			

			[JavaFlags(32777)]
			public static object toJavaStruct(object _obj)
			{
				object _result;
				if (_obj == null)
				{
					_result = null;
				}
				else
				{
					_result = new CryptoAPI.CERT_EXTENSION(!(_obj is IntPtr) ? 
						((CryptoAPI.CERT_EXTENSION.CERT_EXTENSIONHelper)(_obj)) : 
						((CryptoAPI.CERT_EXTENSION.CERT_EXTENSIONHelper)(com.ms.vjsharp.@struct.JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(com.renvonix.crypt.CryptoAPI.CERT_EXTENSION)), (IntPtr)(_obj))))
						);
					((CERT_EXTENSION)_result).copyToJavaStruct(((CERT_EXTENSION)_result)._helper_struct);
				}
				return _result;
			}
			

			/// <summary>
			/// Public side to helper: the Value wrapper's helper replaces the nested one only when
			/// Value is non-null, while fCritical and pszObjId are rewritten on every non-reentrant
			/// call.
			/// </summary>
			[JavaFlags(32769)]
			public virtual object getUrtStruct()
			{
				object _result;
				if (_status_field != 0)
				{
					_result = _helper_struct;
				}
				else
				{
					_status_field = 1;
					CryptoAPI.CERT_EXTENSION.CERT_EXTENSIONHelper _local_helper = _helper_struct;
					CryptoAPI.BLOB _local_1 = Value;
					if (_local_1 != null)
					{
						_local_helper.Value = (CryptoAPI.BLOB.BLOBHelper)_local_1.getUrtStruct();
					}
					_helper_struct.fCritical = fCritical;
					_helper_struct.pszObjId = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(pszObjId);
					_result = _helper_struct;
					_status_field = 0;
				}
				return _result;
			}
			

			[JavaFlags(32769)]
			public virtual IntPtr getAddr()
			{
				if (_addr_of_struct_fld.Equals(IntPtr.Zero))
				{
					_gc_handle_fld = GCHandle.Alloc(_helper_struct, GCHandleType.Pinned);
					_addr_of_struct_fld = _gc_handle_fld.AddrOfPinnedObject();
				}
				Marshal.StructureToPtr(_helper_struct, _addr_of_struct_fld, false);
				return _addr_of_struct_fld;
			}
		}

		/// <summary>
		/// Wraps a key context of three ints: cbSize, a provider handle and a key spec. cbSize is
		/// copied like any other field and is not filled in automatically.
		/// </summary>
		[JavaFlags(41)]
		[JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
		[JavaStruct("com.renvonix.crypt.CryptoAPI+CERT_KEY_CONTEXT+CERT_KEY_CONTEXTHelper")]
		[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
		public class CERT_KEY_CONTEXT : com.ms.vjsharp.@struct.IJavaStruct
		{
			/// <summary>
			/// Three 4-byte fields in order, 12 bytes with no padding.
			/// </summary>
			[StructLayout(LayoutKind.Sequential, Pack = 8)]
			[JavaFlags(32809)]
			public class CERT_KEY_CONTEXTHelper
			{
				[MarshalAs(UnmanagedType.I4)]
				[JavaFlags(32769)]
				public int cbSize;
				[MarshalAs(UnmanagedType.I4)]
				[JavaFlags(32769)]
				public int hCryptProv;
				[MarshalAs(UnmanagedType.I4)]
				[JavaFlags(32769)]
				public int dwKeySpec;
			}
			
			[JavaFlags(0)]
			public int cbSize;
			
			/// <summary>
			/// hCryptProv holds the provider handle as an int, the width CryptAcquireContext writes
			/// into its array. dwKeySpec matches the AT_KEYEXCHANGE (1) and AT_SIGNATURE (2)
			/// constants above.
			/// </summary>
			[JavaFlags(0)]
			public int hCryptProv;
			
			[JavaFlags(0)]
			public int dwKeySpec;

			[NonSerialized]
			[JavaFlags(32898)]
			CERT_KEY_CONTEXTHelper _helper_struct;

			[NonSerialized]
			[JavaFlags(32898)]
			int _status_field;

			[NonSerialized]
			[JavaFlags(32898)]
			IntPtr _addr_of_struct_fld;

			[NonSerialized]
			[JavaFlags(32898)]
			GCHandle _gc_handle_fld;
			

			public CERT_KEY_CONTEXT()
			{
				_helper_struct = new CERT_KEY_CONTEXTHelper();
				_status_field = 0;
				initStructHelper(_helper_struct);
			}
			

			[JavaFlags(32772)]
			public CERT_KEY_CONTEXT(CERT_KEY_CONTEXTHelper _obj)
			{
				_helper_struct = _obj;
			}
			

			/// <summary>
			/// Flat copy: three ints go from the argument to the helper and then to the public
			/// fields.
			/// </summary>
			[JavaFlags(32769)]
			public virtual void copyToJavaStruct(object _new_data)
			{
				if (_new_data is CERT_KEY_CONTEXTHelper)
				{
					if (_status_field != 0)
					{
						return;
					}
					_status_field = 1;
					CERT_KEY_CONTEXTHelper _local_helper = (CERT_KEY_CONTEXTHelper)_new_data;
					_helper_struct.cbSize = _local_helper.cbSize;
					_helper_struct.dwKeySpec = _local_helper.dwKeySpec;
					_helper_struct.hCryptProv = _local_helper.hCryptProv;
					cbSize = _helper_struct.cbSize;
					dwKeySpec = _helper_struct.dwKeySpec;
					hCryptProv = _helper_struct.hCryptProv;
					_status_field = 0;
				}
				else
				{
					throw new java.lang.IllegalArgumentException("_new_data doesn't match with " + "com.renvonix.crypt.CryptoAPI+CERT_KEY_CONTEXT+CERT_KEY_CONTEXTHelper");
				}
			}
			

			[JavaFlags(32772)]
			public virtual void initStructHelper(object _struct_helper)
			{
				_helper_struct = (CERT_KEY_CONTEXTHelper)_struct_helper;
			}
			

			[JavaFlags(32777)]
			public static object toJavaStruct(object _obj)
			{
				object _result;
				if (_obj == null)
				{
					_result = null;
				}
				else
				{
					_result = new CryptoAPI.CERT_KEY_CONTEXT(!(_obj is IntPtr) ? 
						((CryptoAPI.CERT_KEY_CONTEXT.CERT_KEY_CONTEXTHelper)(_obj)) : 
						((CryptoAPI.CERT_KEY_CONTEXT.CERT_KEY_CONTEXTHelper)(com.ms.vjsharp.@struct.JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(com.renvonix.crypt.CryptoAPI.CERT_KEY_CONTEXT)), (IntPtr)(_obj))))
						);
					((CERT_KEY_CONTEXT)_result).copyToJavaStruct(((CERT_KEY_CONTEXT)_result)._helper_struct);
				}
				return _result;
			}
			

			[JavaFlags(32769)]
			public virtual object getUrtStruct()
			{
				object _result;
				if (_status_field != 0)
				{
					_result = _helper_struct;
				}
				else
				{
					_status_field = 1;
					_helper_struct.cbSize = cbSize;
					_helper_struct.dwKeySpec = dwKeySpec;
					_helper_struct.hCryptProv = hCryptProv;
					_result = _helper_struct;
					_status_field = 0;
				}
				return _result;
			}
			

			/// <summary>
			/// The helper holds only ints, so this is the same pin-then-write sequence as
			/// CERT_CONTEXT.getAddr.
			/// </summary>
			[JavaFlags(32769)]
			public virtual IntPtr getAddr()
			{
				if (_addr_of_struct_fld.Equals(IntPtr.Zero))
				{
					_gc_handle_fld = GCHandle.Alloc(_helper_struct, GCHandleType.Pinned);
					_addr_of_struct_fld = _gc_handle_fld.AddrOfPinnedObject();
				}
				Marshal.StructureToPtr(_helper_struct, _addr_of_struct_fld, false);
				return _addr_of_struct_fld;
			}
		}

		/// <summary>
		/// Wraps the key-provider record: container and provider names, provider type, flags, a
		/// parameter count with its int-held address, and a key spec. dwProvType matches the PROV_
		/// constants and dwKeySpec the AT_ constants above, but neither is checked.
		/// </summary>
		[JavaFlags(41)]
		[JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
		[JavaStruct("com.renvonix.crypt.CryptoAPI+CRYPT_KEY_PROV_INFO+CRYPT_KEY_PROV_INFOHelper")]
		[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
		public class CRYPT_KEY_PROV_INFO : com.ms.vjsharp.@struct.IJavaStruct
		{
			/// <summary>
			/// Names are marshalled as wide-character string pointers here. cProvParam counts the entries at
			/// rgProvParam, which is kept as a raw integer address and never walked by this
			/// wrapper.
			/// </summary>
			[StructLayout(LayoutKind.Sequential, Pack = 8)]
			[JavaFlags(32809)]
			public class CRYPT_KEY_PROV_INFOHelper
			{
				/// <summary>
				/// The container name comes first, so the native layout begins with two string
				/// pointers followed by five ints.
				/// </summary>
				[MarshalAs(UnmanagedType.LPWStr)]
				[JavaFlags(32769)]
				public string pwszContainerName;
				[MarshalAs(UnmanagedType.LPWStr)]
				[JavaFlags(32769)]
				public string pwszProvName;
				[MarshalAs(UnmanagedType.I4)]
				[JavaFlags(32769)]
				public int dwProvType;
				[MarshalAs(UnmanagedType.I4)]
				[JavaFlags(32769)]
				public int dwFlags;
				[MarshalAs(UnmanagedType.I4)]
				[JavaFlags(32769)]
				public int cProvParam;
				[MarshalAs(UnmanagedType.I4)]
				[JavaFlags(32769)]
				public int rgProvParam;
				[MarshalAs(UnmanagedType.I4)]
				[JavaFlags(32769)]
				public int dwKeySpec;
			}
			
			[JavaFlags(0)]
			public string pwszContainerName;
			
			[JavaFlags(0)]
			public string pwszProvName;
			
			[JavaFlags(0)]
			public int dwProvType;
			
			[JavaFlags(0)]
			public int dwFlags;
			
			/// <summary>
			/// cProvParam is copied as a number and not tied to any array here;
			/// CRYPT_KEY_PROV_PARAM below describes one entry, but nothing in this class links the
			/// two.
			/// </summary>
			[JavaFlags(0)]
			public int cProvParam;
			
			[JavaFlags(0)]
			public int rgProvParam;
			
			[JavaFlags(0)]
			public int dwKeySpec;

			[NonSerialized]
			[JavaFlags(32898)]
			CRYPT_KEY_PROV_INFOHelper _helper_struct;

			[NonSerialized]
			[JavaFlags(32898)]
			int _status_field;

			[NonSerialized]
			[JavaFlags(32898)]
			IntPtr _addr_of_struct_fld;

			[NonSerialized]
			[JavaFlags(32898)]
			GCHandle _gc_handle_fld;
			

			public CRYPT_KEY_PROV_INFO()
			{
				_helper_struct = new CRYPT_KEY_PROV_INFOHelper();
				_status_field = 0;
				initStructHelper(_helper_struct);
			}
			

			[JavaFlags(32772)]
			public CRYPT_KEY_PROV_INFO(CRYPT_KEY_PROV_INFOHelper _obj)
			{
				_helper_struct = _obj;
			}
			

			/// <summary>
			/// The five ints are copied first and the two names are converted through
			/// marshalToJavaString afterwards; the helper keeps the marshaller's strings and the
			/// public fields keep the converted ones.
			/// </summary>
			[JavaFlags(32769)]
			public virtual void copyToJavaStruct(object _new_data)
			{
				if (_new_data is CRYPT_KEY_PROV_INFOHelper)
				{
					if (_status_field != 0)
					{
						return;
					}
					_status_field = 1;
					CRYPT_KEY_PROV_INFOHelper _local_helper = (CRYPT_KEY_PROV_INFOHelper)_new_data;
					_helper_struct.cProvParam = _local_helper.cProvParam;
					_helper_struct.dwFlags = _local_helper.dwFlags;
					_helper_struct.dwKeySpec = _local_helper.dwKeySpec;
					_helper_struct.dwProvType = _local_helper.dwProvType;
					_helper_struct.pwszContainerName = _local_helper.pwszContainerName;
					_helper_struct.pwszProvName = _local_helper.pwszProvName;
					_helper_struct.rgProvParam = _local_helper.rgProvParam;
					cProvParam = _helper_struct.cProvParam;
					dwFlags = _helper_struct.dwFlags;
					dwKeySpec = _helper_struct.dwKeySpec;
					dwProvType = _helper_struct.dwProvType;
					pwszContainerName = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToJavaString(_helper_struct.pwszContainerName);
					pwszProvName = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToJavaString(_helper_struct.pwszProvName);
					rgProvParam = _helper_struct.rgProvParam;
					_status_field = 0;
				}
				else
				{
					throw new java.lang.IllegalArgumentException("_new_data doesn't match with " + "com.renvonix.crypt.CryptoAPI+CRYPT_KEY_PROV_INFO+CRYPT_KEY_PROV_INFOHelper");
				}
			}
			

			[JavaFlags(32772)]
			public virtual void initStructHelper(object _struct_helper)
			{
				_helper_struct = (CRYPT_KEY_PROV_INFOHelper)_struct_helper;
			}
			

			[JavaFlags(32777)]
			public static object toJavaStruct(object _obj)
			{
				object _result;
				if (_obj == null)
				{
					_result = null;
				}
				else
				{
					_result = new CryptoAPI.CRYPT_KEY_PROV_INFO(!(_obj is IntPtr) ? 
						((CryptoAPI.CRYPT_KEY_PROV_INFO.CRYPT_KEY_PROV_INFOHelper)(_obj)) : 
						((CryptoAPI.CRYPT_KEY_PROV_INFO.CRYPT_KEY_PROV_INFOHelper)(com.ms.vjsharp.@struct.JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(com.renvonix.crypt.CryptoAPI.CRYPT_KEY_PROV_INFO)), (IntPtr)(_obj))))
						);
					((CRYPT_KEY_PROV_INFO)_result).copyToJavaStruct(((CRYPT_KEY_PROV_INFO)_result)._helper_struct);
				}
				return _result;
			}
			

			/// <summary>
			/// For example, a wrapper with dwProvType = 1 (PROV_RSA_FULL) and dwKeySpec = 1
			/// (AT_KEYEXCHANGE) yields a helper carrying those same two ints, with both names
			/// passed through marshalToSystemString.
			/// </summary>
			[JavaFlags(32769)]
			public virtual object getUrtStruct()
			{
				object _result;
				if (_status_field != 0)
				{
					_result = _helper_struct;
				}
				else
				{
					_status_field = 1;
					_helper_struct.cProvParam = cProvParam;
					_helper_struct.dwFlags = dwFlags;
					_helper_struct.dwKeySpec = dwKeySpec;
					_helper_struct.dwProvType = dwProvType;
					_helper_struct.pwszContainerName = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(pwszContainerName);
					_helper_struct.pwszProvName = com.ms.vjsharp.@struct.JavaStructMarshalHelper.marshalToSystemString(pwszProvName);
					_helper_struct.rgProvParam = rgProvParam;
					_result = _helper_struct;
					_status_field = 0;
				}
				return _result;
			}
			

			[JavaFlags(32769)]
			public virtual IntPtr getAddr()
			{
				if (_addr_of_struct_fld.Equals(IntPtr.Zero))
				{
					_gc_handle_fld = GCHandle.Alloc(_helper_struct, GCHandleType.Pinned);
					_addr_of_struct_fld = _gc_handle_fld.AddrOfPinnedObject();
				}
				Marshal.StructureToPtr(_helper_struct, _addr_of_struct_fld, false);
				return _addr_of_struct_fld;
			}
		}

		/// <summary>
		/// Wraps one provider parameter: an id, a byte array, its count and flags. Unlike the other
		/// wrappers, the data is held as a managed sbyte[] rather than an int address.
		/// </summary>
		[JavaFlags(41)]
		[JavaInterfaces("1;com/ms/vjsharp/struct/IJavaStruct;")]
		[JavaStruct("com.renvonix.crypt.CryptoAPI+CRYPT_KEY_PROV_PARAM+CRYPT_KEY_PROV_PARAMHelper")]
		[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
		public class CRYPT_KEY_PROV_PARAM : com.ms.vjsharp.@struct.IJavaStruct
		{
			[StructLayout(LayoutKind.Sequential, Pack = 8)]
			[JavaFlags(32809)]
			public class CRYPT_KEY_PROV_PARAMHelper
			{
				[MarshalAs(UnmanagedType.I4)]
				[JavaFlags(32769)]
				public int dwParam;
				/// <summary>
				/// LPArray marshals the array as a pointer to its elements. cbData is a separate
				/// field and is not derived from pbData.Length, so whoever sets one must keep the
				/// other in step.
				/// </summary>
				[MarshalAs(UnmanagedType.LPArray)]
				[JavaFlags(32769)]
				public sbyte[] pbData;
				[MarshalAs(UnmanagedType.I4)]
				[JavaFlags(32769)]
				public int cbData;
				[MarshalAs(UnmanagedType.I4)]
				[JavaFlags(32769)]
				public int dwFlags;
			}
			
			[JavaFlags(0)]
			public int dwParam;
			
			/// <summary>
			/// Assignments below copy the array reference, so the source helper, this wrapper's
			/// helper and this public field share one array.
			/// </summary>
			[JavaFlags(0)]
			public sbyte[] pbData;
			
			[JavaFlags(0)]
			public int cbData;
			
			[JavaFlags(0)]
			public int dwFlags;

			[NonSerialized]
			[JavaFlags(32898)]
			CRYPT_KEY_PROV_PARAMHelper _helper_struct;

			[NonSerialized]
			[JavaFlags(32898)]
			int _status_field;

			[NonSerialized]
			[JavaFlags(32898)]
			IntPtr _addr_of_struct_fld;

			[NonSerialized]
			[JavaFlags(32898)]
			GCHandle _gc_handle_fld;
			

			public CRYPT_KEY_PROV_PARAM()
			{
				_helper_struct = new CRYPT_KEY_PROV_PARAMHelper();
				_status_field = 0;
				initStructHelper(_helper_struct);
			}
			

			[JavaFlags(32772)]
			public CRYPT_KEY_PROV_PARAM(CRYPT_KEY_PROV_PARAMHelper _obj)
			{
				_helper_struct = _obj;
			}
			

			[JavaFlags(32769)]
			public virtual void copyToJavaStruct(object _new_data)
			{
				if (_new_data is CRYPT_KEY_PROV_PARAMHelper)
				{
					if (_status_field != 0)
					{
						return;
					}
					_status_field = 1;
					CRYPT_KEY_PROV_PARAMHelper _local_helper = (CRYPT_KEY_PROV_PARAMHelper)_new_data;
					_helper_struct.cbData = _local_helper.cbData;
					_helper_struct.dwFlags = _local_helper.dwFlags;
					_helper_struct.dwParam = _local_helper.dwParam;
					// Reference, not contents: later changes to the bytes show through every
					// holder of this array.
					_helper_struct.pbData = _local_helper.pbData;
					cbData = _helper_struct.cbData;
					dwFlags = _helper_struct.dwFlags;
					dwParam = _helper_struct.dwParam;
					pbData = _helper_struct.pbData;
					_status_field = 0;
				}
				else
				{
					throw new java.lang.IllegalArgumentException("_new_data doesn't match with " + "com.renvonix.crypt.CryptoAPI+CRYPT_KEY_PROV_PARAM+CRYPT_KEY_PROV_PARAMHelper");
				}
			}
			

			[JavaFlags(32772)]
			public virtual void initStructHelper(object _struct_helper)
			{
				_helper_struct = (CRYPT_KEY_PROV_PARAMHelper)_struct_helper;
			}
			

			[JavaFlags(32777)]
			public static object toJavaStruct(object _obj)
			{
				object _result;
				if (_obj == null)
				{
					_result = null;
				}
				else
				{
					_result = new CryptoAPI.CRYPT_KEY_PROV_PARAM(!(_obj is IntPtr) ? 
						((CryptoAPI.CRYPT_KEY_PROV_PARAM.CRYPT_KEY_PROV_PARAMHelper)(_obj)) : 
						((CryptoAPI.CRYPT_KEY_PROV_PARAM.CRYPT_KEY_PROV_PARAMHelper)(com.ms.vjsharp.@struct.JavaStructMarshalHelper.ptrToStruct(java.lang.Class.FromType(typeof(com.renvonix.crypt.CryptoAPI.CRYPT_KEY_PROV_PARAM)), (IntPtr)(_obj))))
						);
					((CRYPT_KEY_PROV_PARAM)_result).copyToJavaStruct(((CRYPT_KEY_PROV_PARAM)_result)._helper_struct);
				}
				return _result;
			}
			

			/// <summary>
			/// For example, a 4-element pbData with cbData = 4 passes through as that same array
			/// and count, while setting cbData = 2 would still leave the 4-element array in the
			/// helper.
			/// </summary>
			[JavaFlags(32769)]
			public virtual object getUrtStruct()
			{
				object _result;
				if (_status_field != 0)
				{
					_result = _helper_struct;
				}
				else
				{
					_status_field = 1;
					_helper_struct.cbData = cbData;
					_helper_struct.dwFlags = dwFlags;
					_helper_struct.dwParam = dwParam;
					_helper_struct.pbData = pbData;
					_result = _helper_struct;
					_status_field = 0;
				}
				return _result;
			}
			

			[JavaFlags(32769)]
			public virtual IntPtr getAddr()
			{
				if (_addr_of_struct_fld.Equals(IntPtr.Zero))
				{
					_gc_handle_fld = GCHandle.Alloc(_helper_struct, GCHandleType.Pinned);
					_addr_of_struct_fld = _gc_handle_fld.AddrOfPinnedObject();
				}
				Marshal.StructureToPtr(_helper_struct, _addr_of_struct_fld, false);
				return _addr_of_struct_fld;
			}
		}
	}
}

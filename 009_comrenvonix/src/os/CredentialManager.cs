namespace com.renvonix.os
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using com.ms.com;
	using com.ms.dll;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.util;
	using com.ms.win32;

	/// <summary>
	/// Wraps the Advapi32 credential functions and doubles as a command-line tool that lists or
	/// removes stored credentials by target-name filter.
	/// </summary>
	public class CredentialManager : Object
	{
		/// <summary>
		/// None of these public static fields is assigned here, so each holds its default of zero
		/// or null unless it is set elsewhere.
		/// </summary>
		public static int CRED_MAX_STRING_LENGTH;
		public static int CRED_MAX_USERNAME_LENGTH;
		public static int CRED_MAX_GENERIC_TARGET_NAME_LENGTH;
		public static int CRED_MAX_DOMAIN_TARGET_NAME_LENGTH;
		public static int CRED_MAX_VALUE_SIZE;
		public static int CRED_MAX_ATTRIBUTES;
		public static String CRED_SESSION_WILDCARD_NAME;
		public static int CRED_SESSION_WILDCARD_NAME_LENGTH;
		public static String CRED_PASSPORT_WILDCARD;
		public static int CRED_FLAGS_PROMPT_NOW;
		public static int CRED_FLAGS_USERNAME_TARGET;
		public static int CRED_FLAGS_PERSIST_CRED_BLOB;
		public static int CRED_FLAGS_VALID_FLAGS;
		public static int CRED_TYPE_GENERIC;
		public static int CRED_TYPE_DOMAIN_PASSWORD;
		public static int CRED_TYPE_DOMAIN_CERTIFICATE;
		public static int CRED_TYPE_DOMAIN_VISIBLE_PASSWORD;
		public static int CRED_TYPE_MAXIMUM;
		public static int CRED_MAX_CREDENTIAL_BLOB_SIZE;
		public static int CRED_PERSIST_NONE;
		public static int CRED_PERSIST_SESSION;
		public static int CRED_PERSIST_LOCAL_MACHINE;
		public static int CRED_PERSIST_ENTERPRISE;
		public static int CRED_TI_SERVER_FORMAT_UNKNOWN;
		public static int CRED_TI_DOMAIN_FORMAT_UNKNOWN;
		public static int CRED_TI_ONLY_PASSWORD_REQUIRED;
		public static int CRED_TI_USERNAME_TARGET;
		public static int CRED_TI_CREATE_EXPLICIT_CRED;
		public static int CRED_TI_WORKGROUP_MEMBER;
		public static int CRED_TI_VALID_FLAGS;
		public static int CERT_HASH_LENGTH;
		public static int NNLEN;
		public static int CREDUI_MAX_MESSAGE_LENGTH;
		public static int CREDUI_MAX_CAPTION_LENGTH;
		public static int CREDUI_MAX_GENERIC_TARGET_LENGTH;
		public static int CREDUI_MAX_DOMAIN_TARGET_LENGTH;
		public static int CREDUI_MAX_USERNAME_LENGTH;
		public static int CREDUI_MAX_PASSWORD_LENGTH;
		public static int CREDUI_FLAGS_INCORRECT_PASSWORD;
		public static int CREDUI_FLAGS_DO_NOT_PERSIST;
		public static int CREDUI_FLAGS_REQUEST_ADMINISTRATOR;
		public static int CREDUI_FLAGS_EXCLUDE_CERTIFICATES;
		public static int CREDUI_FLAGS_REQUIRE_CERTIFICATE;
		public static int CREDUI_FLAGS_SHOW_SAVE_CHECK_BOX;
		public static int CREDUI_FLAGS_ALWAYS_SHOW_UI;
		public static int CREDUI_FLAGS_REQUIRE_SMARTCARD;
		public static int CREDUI_FLAGS_PASSWORD_ONLY_OK;
		public static int CREDUI_FLAGS_VALIDATE_USERNAME;
		public static int CREDUI_FLAGS_COMPLETE_USERNAME;
		public static int CREDUI_FLAGS_PERSIST;
		public static int CREDUI_FLAGS_SERVER_CREDENTIAL;
		public static int CREDUI_FLAGS_EXPECT_CONFIRMATION;
		public static int CREDUI_FLAGS_GENERIC_CREDENTIALS;
		public static int CREDUI_FLAGS_USERNAME_TARGET_CREDENTIALS;
		public static int CREDUI_FLAGS_KEEP_USERNAME;
		public static int STATUS_LOGON_FAILURE;
		public static int STATUS_WRONG_PASSWORD;
		public static int STATUS_PASSWORD_EXPIRED;
		public static int STATUS_PASSWORD_MUST_CHANGE;
		public static int STATUS_ACCESS_DENIED;
		public static int STATUS_DOWNGRADE_DETECTED;
		public static int NERR_BASE;
		public static int NERR_PasswordExpired;
		/// <summary>
		/// getCredentials compares the last Win32 error against this field, so an empty enumeration
		/// is only told apart from a real failure when it holds the platform's not-found code.
		/// </summary>
		public static int ERROR_NOT_FOUND = 1168;
		[DllImport("Advapi32", EntryPoint="CredFree", CharSet=CharSet.Unicode, SetLastError=true), com.ms.vjsharp.cor.JavaFlags(265)]
		public extern static void CredFree(int Buffer);
		[DllImport("Advapi32", EntryPoint="CredGetSessionTypes", CharSet=CharSet.Unicode, SetLastError=true), com.ms.vjsharp.cor.JavaFlags(265)]
		public extern static bool CredGetSessionTypes([In, Out] int[] MaximumPersistCount, [In, Out] int[] MaximumPersist);
		[DllImport("Advapi32", EntryPoint="CredMarshalCredential", CharSet=CharSet.Unicode, SetLastError=true), com.ms.vjsharp.cor.JavaFlags(265)]
		public extern static bool CredMarshalCredential(int CredType, int Credential, int MarshaledCredential);
		[DllImport("Advapi32", EntryPoint="CredDelete", CharSet=CharSet.Unicode, SetLastError=true), EditorBrowsable(EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(33034)]
		extern static bool CredDeleteNative(String name, int type, int flags);
		[DllImport("Advapi32", EntryPoint="CredEnumerate", CharSet=CharSet.Unicode, SetLastError=true), EditorBrowsable(EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(33034)]
		extern static bool CredEnumerateNative(String Filter, int Flags, [In, Out] int[] Count, [In, Out] int[] Credentials);
		[DllImport("Advapi32", EntryPoint="CredGetTargetInfo", CharSet=CharSet.Unicode, SetLastError=true), EditorBrowsable(EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(33034)]
		extern static bool CredGetTargetInfoNative(String TargetName, int Flags, int TargetInfo);
		[DllImport("Advapi32", EntryPoint="CredRead", CharSet=CharSet.Unicode, SetLastError=true), EditorBrowsable(EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(33034)]
		extern static bool CredReadNative(String TargetName, int Type, int Flags, [In, Out] int[] Credential);
		[DllImport("Advapi32", EntryPoint="CredReadDomainCredentials", CharSet=CharSet.Unicode, SetLastError=true), EditorBrowsable(EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(33034)]
		extern static bool CredReadDomainCredentialsNative([In, Out] _CREDENTIAL_TARGET_INFORMATION._CREDENTIAL_TARGET_INFORMATIONHelper TargetInfo, int Flags, [In, Out] int[] Count, int Credentials);
		[DllImport("Advapi32", EntryPoint="CredRename", CharSet=CharSet.Unicode, SetLastError=true), EditorBrowsable(EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(33034)]
		extern static bool CredRenameNative(String OldTargetName, String NewTargetName, int Type, int Flags);
		[DllImport("Advapi32", EntryPoint="CredUIConfirmCredentials", CharSet=CharSet.Unicode, SetLastError=true), EditorBrowsable(EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(33034)]
		extern static int CredUIConfirmCredentialsNative(String pszTargetName, bool bConfirm);
		[DllImport("Advapi32", EntryPoint="CredUnMarshalCredential", CharSet=CharSet.Unicode, SetLastError=true), EditorBrowsable(EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(33034)]
		extern static bool CredUnMarshalCredentialNative(String MarshaledCredential, [In, Out] int[] CredType, [In, Out] int[] Credential);
		[DllImport("Advapi32", EntryPoint="CredWrite", CharSet=CharSet.Unicode, SetLastError=true), EditorBrowsable(EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(33034)]
		extern static bool CredWriteNative([In, Out] _CREDENTIAL._CREDENTIALHelper Credential, int Flags);
		[DllImport("Advapi32", EntryPoint="CredWriteDomainCredentials", CharSet=CharSet.Unicode, SetLastError=true), EditorBrowsable(EditorBrowsableState.Never), com.ms.vjsharp.cor.JavaFlags(33034)]
		extern static bool CredWriteDomainCredentialsNative([In, Out] _CREDENTIAL_TARGET_INFORMATION._CREDENTIAL_TARGET_INFORMATIONHelper TargetInfo, [In, Out] _CREDENTIAL._CREDENTIALHelper Credential, int Flags);

		public CredentialManager()
		{
		}

		[JavaThrownExceptions("1;com/ms/dll/Win32Exception;")]
		public virtual Credential[] getCredentials()
		{
			return this.getCredentials(null);
		}

		public virtual Credential[] getCredentials(String filter)
		{
			int[] count = new int[1];
			int[] credentialsPtr = new int[1];
			Credential[] credentialArray = new Credential[0];
			try
			{
				int enumerateFlags = 0;
				// Flags are always passed as zero. On success the OS writes the entry count into
				// count[0] and a pointer to an array of credential pointers into
				// credentialsPtr[0].
				if (CredEnumerate(filter, enumerateFlags, count, credentialsPtr))
				{
					// The result array is sized from the OS count, so a count of zero gives an
					// empty array, not null.
					credentialArray = new Credential[count[0]];
					for (int i = 0; i < count[0]; i++)
					{
						// Entries are read as 4-byte pointers at offset i * 4, so this layout only
						// holds for a 32-bit process. For example, entry 3 is read at byte offset
						// 12.
						int entryPtr = DllLib.read4(credentialsPtr[0], i * 4);
						// Each entry is copied into a managed structure before the native buffer
						// is freed in the finally block, so no Credential refers to freed memory.
						_CREDENTIAL cREDENTIAL = (_CREDENTIAL)DllLib.ptrToStruct(java.lang.Class.FromType(typeof(_CREDENTIAL)), entryPtr);
						credentialArray[i] = new Credential(cREDENTIAL);
					}
				}
				else
				{
					// The error is read straight after the failed call, before any other native
					// call can overwrite it.
					enumerateFlags = DllLib.getLastWin32Error();
					if (enumerateFlags == CredentialManager.ERROR_NOT_FOUND)
					{
						// A not-found error means nothing matched the filter. It is reported as an
						// empty array, which lets callers loop without special-casing.
						return credentialArray;
					}
					else
					{
						// The last error is read a second time here, and no native call comes
						// between the two reads.
						throw new com.ms.dll.Win32Exception(DllLib.getLastWin32Error());
					}
				}
			}
			finally
			{
				// The buffer is freed only when the OS set a non-zero pointer. Because this runs
				// in finally, it is also freed when structure conversion throws.
				if (credentialsPtr[0] != 0)
				{
					CredentialManager.CredFree(credentialsPtr[0]);
				}
			}
			return credentialArray;
		}

		[JavaThrownExceptions("1;com/ms/dll/Win32Exception;")]
		public virtual void removeCredential(Credential credential)
		{
			// Deletion is keyed by both target name and type, so an entry with the same name but a
			// different type is not removed. Flags must stay zero.
			if (!CredentialManager.CredDelete(credential.getTargetName(), credential.getType(), 0))
			{
				int lastWin32Error = DllLib.getLastWin32Error();
				throw new com.ms.dll.Win32Exception(lastWin32Error);
			}
		}

		private void listCredentials(String filter)
		{
			Credential[] credentials = this.getCredentials(filter);
			// A null filter prints as the text "null" in this header.
			String stringBuffer = new java.lang.StringBuffer().append("Credentials matching filter ").append(filter).append(" (").append(credentials.Length).append("):").ToString();
			java.lang.System.@out.println(stringBuffer);
			for (int i = 0; i < credentials.Length; i++)
			{
				java.lang.System.@out.println();
				java.lang.System.@out.println(credentials[i]);
			}
		}

		[DebuggerHidden, PInvokeHelperName("CredDelete<PInvokeHelper>Advapi32"), JavaFlags(265)]
		public static bool CredDelete(String name, int type, int flags)
		{
			bool succeeded;
			succeeded = CredentialManager.CredDeleteNative(name, type, flags);
			return succeeded;
		}

		[DebuggerHidden, PInvokeHelperName("CredEnumerate<PInvokeHelper>Advapi32"), JavaFlags(265)]
		public static bool CredEnumerate(String Filter, int Flags, [In, Out] int[] Count, [In, Out] int[] Credentials)
		{
			bool succeeded;
			succeeded = CredentialManager.CredEnumerateNative(Filter, Flags, Count, Credentials);
			return succeeded;
		}

		[DebuggerHidden, PInvokeHelperName("CredGetTargetInfo<PInvokeHelper>Advapi32"), JavaFlags(265)]
		public static bool CredGetTargetInfo(String TargetName, int Flags, int TargetInfo)
		{
			bool succeeded;
			succeeded = CredentialManager.CredGetTargetInfoNative(TargetName, Flags, TargetInfo);
			return succeeded;
		}

		[DebuggerHidden, PInvokeHelperName("CredRead<PInvokeHelper>Advapi32"), JavaFlags(265)]
		public static bool CredRead(String TargetName, int Type, int Flags, [In, Out] int[] Credential)
		{
			bool succeeded;
			succeeded = CredentialManager.CredReadNative(TargetName, Type, Flags, Credential);
			return succeeded;
		}

		[DebuggerHidden, PInvokeHelperName("CredReadDomainCredentials<PInvokeHelper>Advapi32"), JavaFlags(265)]
		public static bool CredReadDomainCredentials(_CREDENTIAL_TARGET_INFORMATION TargetInfo, int Flags, [In, Out] int[] Count, int Credentials)
		{
			_CREDENTIAL_TARGET_INFORMATION tARGETINFORMATION = TargetInfo;
			_CREDENTIAL_TARGET_INFORMATION._CREDENTIAL_TARGET_INFORMATIONHelper helper;
			if (TargetInfo == null)
			{
				helper = null;
			}
			else
			{
				helper = (_CREDENTIAL_TARGET_INFORMATION._CREDENTIAL_TARGET_INFORMATIONHelper)tARGETINFORMATION.getUrtStruct();
			}
			_CREDENTIAL_TARGET_INFORMATION._CREDENTIAL_TARGET_INFORMATIONHelper helper1 = helper;
			bool succeeded = CredentialManager.CredReadDomainCredentialsNative(helper1, Flags, Count, Credentials);
			if (TargetInfo != null)
			{
				TargetInfo.copyToJavaStruct(helper1);
			}
			return succeeded;
		}

		[DebuggerHidden, PInvokeHelperName("CredRename<PInvokeHelper>Advapi32"), JavaFlags(265)]
		public static bool CredRename(String OldTargetName, String NewTargetName, int Type, int Flags)
		{
			bool succeeded;
			succeeded = CredentialManager.CredRenameNative(OldTargetName, NewTargetName, Type, Flags);
			return succeeded;
		}

		[DebuggerHidden, PInvokeHelperName("CredUnMarshalCredential<PInvokeHelper>Advapi32"), JavaFlags(265)]
		public static bool CredUnMarshalCredential(String MarshaledCredential, [In, Out] int[] CredType, [In, Out] int[] Credential)
		{
			bool succeeded;
			succeeded = CredentialManager.CredUnMarshalCredentialNative(MarshaledCredential, CredType, Credential);
			return succeeded;
		}

		[DebuggerHidden, PInvokeHelperName("CredWrite<PInvokeHelper>Advapi32"), JavaFlags(265)]
		public static bool CredWrite(_CREDENTIAL Credential, int Flags)
		{
			_CREDENTIAL cREDENTIAL = Credential;
			_CREDENTIAL._CREDENTIALHelper helper;
			if (Credential == null)
			{
				helper = null;
			}
			else
			{
				helper = (_CREDENTIAL._CREDENTIALHelper)cREDENTIAL.getUrtStruct();
			}
			_CREDENTIAL._CREDENTIALHelper helper1 = helper;
			bool succeeded = CredentialManager.CredWriteNative(helper1, Flags);
			if (Credential != null)
			{
				Credential.copyToJavaStruct(helper1);
			}
			return succeeded;
		}

		[DebuggerHidden, PInvokeHelperName("CredWriteDomainCredentials<PInvokeHelper>Advapi32"), JavaFlags(265)]
		public static bool CredWriteDomainCredentials(_CREDENTIAL_TARGET_INFORMATION TargetInfo, _CREDENTIAL Credential, int Flags)
		{
			_CREDENTIAL_TARGET_INFORMATION tARGETINFORMATION = TargetInfo;
			_CREDENTIAL_TARGET_INFORMATION._CREDENTIAL_TARGET_INFORMATIONHelper helper;
			if (TargetInfo == null)
			{
				helper = null;
			}
			else
			{
				helper = (_CREDENTIAL_TARGET_INFORMATION._CREDENTIAL_TARGET_INFORMATIONHelper)tARGETINFORMATION.getUrtStruct();
			}
			_CREDENTIAL_TARGET_INFORMATION._CREDENTIAL_TARGET_INFORMATIONHelper helper1 = helper;
			_CREDENTIAL_TARGET_INFORMATION._CREDENTIAL_TARGET_INFORMATIONHelper helper2 = helper1;
			_CREDENTIAL cREDENTIAL = Credential;
			_CREDENTIAL._CREDENTIALHelper credentialHelper;
			if (Credential == null)
			{
				credentialHelper = null;
			}
			else
			{
				credentialHelper = (_CREDENTIAL._CREDENTIALHelper)cREDENTIAL.getUrtStruct();
			}
			_CREDENTIAL._CREDENTIALHelper helper3 = credentialHelper;
			bool succeeded = CredentialManager.CredWriteDomainCredentialsNative(helper2, helper3, Flags);
			if (TargetInfo != null)
			{
				TargetInfo.copyToJavaStruct(helper1);
			}
			if (Credential != null)
			{
				Credential.copyToJavaStruct(helper3);
			}
			return succeeded;
		}

		[JavaFlags(265)]
		public static int CredUIPromptForCredentials(_CREDUI_INFO pUiInfo, String pszTargetName, int Reserved, int dwAuthError, String[] pszUserName, int ulUserNameMaxChars, String[] pszPassword, int ulPasswordMaxChars, bool[] pfSave, int dwFlags)
		{
			throw new ComError(" @dll.import() method has unsupported parameters");
		}

		[JavaFlags(265)]
		public static int CredUIParseUserName(String pszUserName, String[] pszUser, int ulUserMaxChars, String[] pszDomain, int ulDomainMaxChars)
		{
			throw new ComError(" @dll.import() method has unsupported parameters");
		}

		[JavaFlags(265)]
		public static int CredUICmdLinePromptForCredentials(String pszTargetName, int Reserved, int dwAuthError, String[] pszUserName, int ulUserMaxChars, String[] pszPassword, int ulPasswordMaxChars, bool[] pfSave, int dwFlags)
		{
			throw new ComError(" @dll.import() method has unsupported parameters");
		}

		[DebuggerHidden, PInvokeHelperName("CredUIConfirmCredentials<PInvokeHelper>Advapi32"), JavaFlags(265)]
		public static int CredUIConfirmCredentials(String pszTargetName, bool bConfirm)
		{
			int returnCode;
			returnCode = CredentialManager.CredUIConfirmCredentialsNative(pszTargetName, bConfirm);
			return returnCode;
		}

		public static void main(String[] args)
		{
			// Runs the runtime's object support class constructor before any Java-style string or
			// stream call below uses it.
			RuntimeHelpers.RunClassConstructor(typeof(ObjectImpl).TypeHandle);
			if (args.Length <= 0)
			{
				// printUsageAndExit ends the process, so args[0] is never read when there are no
				// arguments.
				CredentialManager.printUsageAndExit();
			}
			CredentialManager credentialManager = new CredentialManager();
			String str = args[0];
			// With "-l" alone every credential is listed, through a null filter. Otherwise each
			// argument is listed as its own filter, and each failure is reported without halting
			// the tool.
			if (StringImpl.equals(str, "-l"))
			{
				try
				{
					if (args.Length != 1)
					{
						for (int i = 1; i < args.Length; i++)
						{
							String str1 = args[i];
							credentialManager.listCredentials(str1);
							java.lang.System.@out.println();
						}
					}
					else
					{
						credentialManager.listCredentials(null);
					}
				}
				catch (System.Exception exception)
				{
					java.lang.Throwable throwable = ThrowableWrapper.wrapThrowable(exception);
					java.lang.System.err.println("Error retrieving credentials:");
					throwable.printStackTrace();
				}
			}
			else if (StringImpl.equals(str, "-r") && args.Length > 1)
			{
				for (int j = 1; j < args.Length; j++)
				{
					String str2 = args[j];
					try
					{
						// The catch sits inside the loop over filters, so a failure on one filter
						// does not stop the rest. A failed delete, however, ends the remaining
						// removals for that same filter.
						Credential[] credentialArray = credentialManager.getCredentials(str2);
						for (int k = 0; k < credentialArray.Length; k++)
						{
							Credential credential = credentialArray[k];
							String stringBuffer = new java.lang.StringBuffer().append("Removing ").append(credential.getTargetName()).append("...").ToString();
							java.lang.System.@out.println(stringBuffer);
							credentialManager.removeCredential(credential);
						}
					}
					catch (System.Exception exception1)
					{
						java.lang.Throwable throwable1 = ThrowableWrapper.wrapThrowable(exception1);
						java.lang.System.err.println("Error retrieving Passport credentials:");
						throwable1.printStackTrace();
					}
				}
			}
			else
			{
				CredentialManager.printUsageAndExit();
			}
			Utilities.cleanupAfterMainReturns();
		}

		public static void printUsageAndExit()
		{
			java.lang.System.@out.println("Usage: jview com.renvonix.os.CredentialManager (-l [credential1 [credential2...]] | -r credential1 [credential2...])");
			java.lang.System.@out.println("   -l                               List all credentials");
			java.lang.System.@out.println("   -l filter1 [filter2...]          List the credentials matching the given filters");
			java.lang.System.@out.println("   -r credential1 [credential2...]  Remove the given credentials");
			// The exit code is zero even when usage is shown because of bad arguments.
			java.lang.System.exit(0);
		}

		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public new virtual Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}

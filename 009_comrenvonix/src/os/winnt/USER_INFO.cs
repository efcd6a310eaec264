/*
 * Integer constants for Windows NT user accounts: UF account flags, AF operator flags, PARMNUM
 * field selectors, -1 sentinels, time units and privilege levels.
 */
namespace com.renvonix.os.winnt
{
	[ComExtensions.JavaInterface]
	public interface USER_INFO
	{
		/// <summary>
		/// Each UF flag is a single bit, so flags combine with OR and are tested with AND; for
		/// example, 512 | 65536 = 66048 marks a normal account whose password does not expire. The
		/// bits 4, 1024, 16384 and 32768 have no name here.
		/// </summary>
		public const int UF_SCRIPT = 1;

		public const int UF_ACCOUNTDISABLE = 2;

		public const int UF_HOMEDIR_REQUIRED = 8;

		public const int UF_LOCKOUT = 16;

		public const int UF_PASSWD_NOTREQD = 32;

		public const int UF_PASSWD_CANT_CHANGE = 64;

		public const int UF_ENCRYPTED_TEXT_PASSWORD_ALLOWED = 128;

		public const int UF_TEMP_DUPLICATE_ACCOUNT = 256;

		public const int UF_NORMAL_ACCOUNT = 512;

		public const int UF_INTERDOMAIN_TRUST_ACCOUNT = 2048;

		public const int UF_WORKSTATION_TRUST_ACCOUNT = 4096;

		public const int UF_SERVER_TRUST_ACCOUNT = 8192;

		public const int UF_DONT_EXPIRE_PASSWD = 65536;

		public const int UF_MNS_LOGON_ACCOUNT = 131072;

		public const int UF_SMARTCARD_REQUIRED = 262144;

		public const int UF_TRUSTED_FOR_DELEGATION = 524288;

		public const int UF_NOT_DELEGATED = 1048576;

		public const int UF_USE_DES_KEY_ONLY = 2097152;

		public const int UF_DONT_REQUIRE_PREAUTH = 4194304;

		public const int UF_PASSWORD_EXPIRED = 8388608;

		public const int UF_TRUSTED_TO_AUTHENTICATE_FOR_DELEGATION = 16777216;

		/// <summary>
		/// The AF flags are also single bits, so all four together make 1 | 2 | 4 | 8 = 15.
		/// </summary>
		public const int AF_OP_PRINT = 1;

		public const int AF_OP_COMM = 2;

		public const int AF_OP_SERVER = 4;

		public const int AF_OP_ACCOUNTS = 8;

		/// <summary>
		/// PARMNUM values are plain field numbers, not bits: they run 1 and 3 to 25, then 51 to 53,
		/// and 2 is unused.
		/// </summary>
		public const int USER_NAME_PARMNUM = 1;

		public const int USER_PASSWORD_PARMNUM = 3;

		public const int USER_PASSWORD_AGE_PARMNUM = 4;

		public const int USER_PRIV_PARMNUM = 5;

		public const int USER_HOME_DIR_PARMNUM = 6;

		public const int USER_COMMENT_PARMNUM = 7;

		public const int USER_FLAGS_PARMNUM = 8;

		public const int USER_SCRIPT_PATH_PARMNUM = 9;

		public const int USER_AUTH_FLAGS_PARMNUM = 10;

		public const int USER_FULL_NAME_PARMNUM = 11;

		public const int USER_USR_COMMENT_PARMNUM = 12;

		public const int USER_PARMS_PARMNUM = 13;

		public const int USER_WORKSTATIONS_PARMNUM = 14;

		public const int USER_LAST_LOGON_PARMNUM = 15;

		public const int USER_LAST_LOGOFF_PARMNUM = 16;

		public const int USER_ACCT_EXPIRES_PARMNUM = 17;

		public const int USER_MAX_STORAGE_PARMNUM = 18;

		public const int USER_UNITS_PER_WEEK_PARMNUM = 19;

		public const int USER_LOGON_HOURS_PARMNUM = 20;

		public const int USER_PAD_PW_COUNT_PARMNUM = 21;

		public const int USER_NUM_LOGONS_PARMNUM = 22;

		public const int USER_LOGON_SERVER_PARMNUM = 23;

		public const int USER_COUNTRY_CODE_PARMNUM = 24;

		public const int USER_CODE_PAGE_PARMNUM = 25;

		public const int USER_PRIMARY_GROUP_PARMNUM = 51;

		/// <summary>
		/// USER_PROFILE and USER_PROFILE_PARMNUM share the value 52, so either name selects the
		/// same field.
		/// </summary>
		public const int USER_PROFILE = 52;

		public const int USER_PROFILE_PARMNUM = 52;

		public const int USER_HOME_DIR_DRIVE_PARMNUM = 53;

		public const int TIMEQ_FOREVER = -1;

		public const int USER_MAXSTORAGE_UNLIMITED = -1;

		public const int USER_NO_LOGOFF = -1;

		/// <summary>
		/// UNITS_PER_WEEK is a compile-time constant: 24 * 7 = 168.
		/// </summary>
		public const int UNITS_PER_DAY = 24;

		public const int UNITS_PER_WEEK = UNITS_PER_DAY * 7;

		public const int USER_PRIV_GUEST = 0;

		public const int USER_PRIV_USER = 1;

		public const int USER_PRIV_ADMIN = 2;
	}
}

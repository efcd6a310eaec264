/*
 * Integer codes for license checking: STATUS values 0 through 9 describe the state a check found,
 * and RESULT values describe the outcome.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.executive
{
	[JavaInterface]public interface ILicenseCheck
	{
		// License Status
		public const int STATUS_OK = 0;
		public const int STATUS_MISSING = 1;
		public const int STATUS_INVALID = 2;
		public const int STATUS_EXPIRED = 3;
		public const int STATUS_RESTRICTION = 4;
		public const int STATUS_REMINDER = 5;
		public const int STATUS_CONFIRMATION = 6;
		public const int STATUS_GRANT_LIMIT_V3 = 7;				// User limit of v3
		public const int STATUS_GRANT_LIMIT_PRE_V3 = 8;			// User limit of pre-v3 licensing
		public const int STATUS_PRE_V3_KEY = 9;

		// License Results
		public const int RESULT_OK = 1;
		/// <summary>
		/// With RESULT_OK above, the results use the distinct bits 1, 2 and 4 rather than
		/// consecutive numbers like the STATUS codes.
		/// </summary>
		public const int RESULT_USE_PREVIOUS = 2;
		public const int RESULT_EXIT = 4;
	}
}

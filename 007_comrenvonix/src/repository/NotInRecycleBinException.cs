using System;

namespace com.renvonix.repository
{

	/// <summary>
	/// This should be used for any LNFs or FNFs requested in the recyle bin.
	/// </summary>
	public class NotInRecycleBinException : RepositoryUserException
	{

		/// <summary>
		/// Carries a resource constant plus data for the message, passed through unchanged.
		/// </summary>
		public NotInRecycleBinException(String resourceConstant, Object variableData) : base(resourceConstant, variableData)
		{
		}
	}
}

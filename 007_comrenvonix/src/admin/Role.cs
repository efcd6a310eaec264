/*
 * Names a role within a team, built either from the two parts or from a single delimited string,
 * and compares roles case-insensitively on both parts. ToString rebuilds the same team/role form
 * that the string constructor parses.
 */
namespace com.renvonix.admin
{
	using StringBuffer						= java.lang.StringBuffer;
	using StringImpl						= com.ms.vjsharp.lang.StringImpl;

	using Serializable						= java.io.Serializable;

	[System.Serializable()]
	public sealed class Role
	{
		/*=====================================================================*/
		public const char ROLE_DELIMITER		= '/';

		/*=====================================================================*/
		public readonly string teamName;
		public readonly string roleName;

		/*=====================================================================*/
		public Role(string teamName, string roleName)
		{
			this.teamName = teamName;
			this.roleName = roleName;
		}

		public Role(string role)
		{
			// The string is split at the first delimiter. "Eng/Lead" gives offset 3, team "Eng"
			// and role "Lead", while "a/b/c" gives team "a" and role "b/c".
			var offset = StringImpl.indexOf(role, ROLE_DELIMITER);
			// This rejects a missing delimiter (-1), a delimiter at the start (0) and a delimiter
			// as the last character, so both parts are non-empty.
			if (offset <= 0 || offset == StringImpl.length(role) - 1)
			{
				throw new java.lang.Exception("Invalid role format");
			}
			this.teamName = StringImpl.substring(role, 0, offset);
			this.roleName = StringImpl.substring(role, offset + 1);
		}

		/*=====================================================================*/
		public static bool isValidRoleName(string roleName)
		{
			try
			{
				// A name is valid exactly when the string constructor accepts it; the parsed role
				// is discarded and any exception maps to false.
				var role = new Role(roleName);
				return true;
			}
			catch (System.Exception exception)
			{
				var cause = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
				return false;
			}
		}

		/*=====================================================================*/
		public override bool Equals(object that)
		{
			return that is Role ? StringImpl.equalsIgnoreCase(((Role) that).teamName, this.teamName) && StringImpl.equalsIgnoreCase(((Role) that).roleName, this.roleName) : false;
		}

		public override int GetHashCode()
		{
			// The hash uses only the lower-cased role name, so roles that Equals treats as equal
			// get the same hash. "Eng/Lead" and "QA/LEAD" share a hash without being equal.
			return StringImpl.hashCode(StringImpl.toLowerCase(roleName));
		}

		public override string ToString()
		{
			var result						= new StringBuffer();
			result.append(teamName);
			result.append(ROLE_DELIMITER);
			result.append(roleName);
			return result.ToString();
		}
	}

}

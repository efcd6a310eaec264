/*
 * Pairs a user with a password and converts the pair to and from one registry string of the form
 * name;encrypted-password. Equality and hashing use only the user, so two entries for the same
 * user with different passwords count as equal.
 */
using System;
using com.renvonix.admin;
using com.renvonix.os;

namespace com.renvonix.client
{
	public sealed class UserAndPassword
	{
		private const char SEPARATOR = ';';
		
		public readonly BoundUser user;
		
		public readonly String password;
		
		public UserAndPassword(BoundUser user, String password)
		{
			this.user = user;
			this.password = (password == null)?"":password;
		}
		
		public static UserAndPassword fromRegistryString(String @string)
		{
			@string = @string.Trim();
			
			String username = @string;
			String password = "";
			// Splits at the first ';'. For example, " user1;abc " trims to user1, with abc passed
			// to decryptPassword. Without a separator, the whole string is the name and the
			// password stays empty, as it also does when decryption throws.
			int separatorIndex = @string.IndexOf(';');
			
			if (separatorIndex != -1)
			{
				username = @string.Substring(0, separatorIndex);
				try
				{
                    String encryptedPassword = @string.Substring(separatorIndex + 1);
					password = PasswordHelper.decryptPassword(encryptedPassword);
				}
				catch (System.Exception)
				{
				}
			}

			return new UserAndPassword(new BoundUser(username), password);
		}

		public override bool Equals(System.Object that)
		{
			bool result;
			if (!(that is UserAndPassword))
			{
				result = false;
			}
			else
			{
				UserAndPassword userAndPassword = (UserAndPassword) that;
				result = userAndPassword.user.Equals(user);
			}
			return result;
		}
		
		public override int GetHashCode()
		{
			return user.GetHashCode();
		}
		
		public String toRegistryString()
		{
			String encryptedPasswordSubstr = "";
			try
			{
				// If encryption throws, the separator is dropped as well, so the result is just
				// the user name and it reads back with an empty password.
				encryptedPasswordSubstr = SEPARATOR.ToString() + PasswordHelper.encryptPassword(password);
			}
			catch (System.Exception)
			{
			}
			
			return user.ToString() + encryptedPasswordSubstr;
		}
		
		public override String ToString()
		{
			return user.ToString();
		}

		public  Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}

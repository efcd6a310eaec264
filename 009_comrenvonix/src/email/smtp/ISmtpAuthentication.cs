/*
 * SASL mechanism names that an SMTP client can request with AUTH.
 */
namespace com.renvonix.email.smtp
{
	public interface ISmtpAuthentication
	{
		const System.String GSSAPI = "GSSAPI";

		const System.String LOGIN = "LOGIN";

		const System.String NTLM = "NTLM";
	}
}

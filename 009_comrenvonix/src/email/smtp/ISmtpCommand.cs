/*
 * SMTP command verbs sent by a client. MAIL FROM: and RCPT TO: already end in a colon, so the path
 * in angle brackets follows with no space. The others are bare verbs, followed by a space and an
 * argument when one is needed.
 */
namespace com.renvonix.email.smtp
{
	public interface ISmtpCommand
	{
		const System.String COMMAND_HELLO = "HELO";

    const System.String COMMAND_EXTENDED_HELLO = "EHLO";

		const System.String COMMAND_MAIL = "MAIL FROM:";

    const System.String COMMAND_RECIPIENT = "RCPT TO:";

		const System.String COMMAND_DATA = "DATA";

		const System.String COMMAND_RESET = "RSET";

		const System.String COMMAND_VERIFY = "VRFY";

		const System.String COMMAND_EXPAND = "EXPN";

    const System.String COMMAND_HELP = "HELP";

    const System.String COMMAND_NOOP = "NOOP";

    const System.String COMMAND_QUIT = "QUIT";

    const System.String COMMAND_START_TLS = "STARTTLS";

    const System.String COMMAND_AUTH = "AUTH";
  }
}

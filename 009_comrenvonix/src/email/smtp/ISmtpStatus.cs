/*
 * SMTP reply codes, grouped by the standard first-digit classes: 2xx means done; 3xx means send
 * more, such as message data after DATA or the next AUTH step; 4xx is a temporary failure worth
 * retrying; 5xx is a permanent failure. STATUS_CONTINUATION is the character right after the code
 * on every line of a multi-line reply except the last, e.g. "250-SIZE" continues the reply and
 * "250 HELP" ends it.
 */
namespace com.renvonix.email.smtp
{
	public interface ISmtpStatus
	{
    const int STATUS_STATUS = 211;

		const int STATUS_HELP_MESSAGE = 214;

		const int STATUS_READY = 220;

		const int STATUS_CLOSING_CHANNEL = 221;

    const int STATUS_AUTHENTICATION_SUCCESSFUL = 235;

		const int STATUS_ACTION_SUCCESSFUL = 250;

    const int STATUS_USER_NOT_LOCAL_FORWARD = 251;
    
		const int STATUS_VERIFY_FAILED_DELIVERY_ATTEMPTED = 252;  // per RFC 2821

    const int STATUS_CONTINUE_AUTHENTICATION = 334;
    
		const int STATUS_START_MAIL_INPUT = 354;

		const int ERROR_SERVICE_NOT_AVAILABLE = 421;

		const int ERROR_MAILBOX_BUSY = 450;

		const int ERROR_ABORTED = 451;

		const int ERROR_INSUFFICIENT_STORAGE = 452;
    
		const int ERROR_TLS_TEMPORARILY_UNAVAILABLE = 454;
    
		const int ERROR_COMMAND_UNKNOWN = 500;

		const int ERROR_PARAMETER_INVALID = 501;

		const int ERROR_COMMAND_NOT_IMPLEMENTED = 502;

		const int ERROR_COMMAND_SEQUENCE = 503;

    const int 	ERROR_PARAMETER_NOT_IMPLEMENTED = 504;

		const int ERROR_AUTHENTICATION_FAILED = 535;

    const int ERROR_MAILBOX_UNAVAILABLE = 550;

    const int ERROR_USER_NOT_LOCAL = 551;

    const int ERROR_STORAGE_LIMIT_EXCEEDED = 552;

    const int ERROR_MAILBOX_NAME_INVALID = 553;

    const int ERROR_TRANSACTION_FAILED = 554;

    const char STATUS_CONTINUATION = '-';

  }
}

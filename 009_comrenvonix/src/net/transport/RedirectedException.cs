/*
 * Signals that an HTTP request was redirected. It stores the new URL and includes it in the
 * exception's message text.
 */
namespace com.renvonix.net.transport
{
	using System;
	using StringBuffer = java.lang.StringBuffer;

	public class RedirectedException : NetException
	{
		private readonly System.String newUrl;

		public RedirectedException(System.String newUrl) : base((new StringBuffer()).append("The Http request was redirected to ").append(newUrl).ToString(), false)
		{
			this.newUrl = newUrl;
		}
	}
}

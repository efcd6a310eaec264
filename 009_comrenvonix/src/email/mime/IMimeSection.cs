/*
 * A MIME body part that reports its type and writes itself to an SmtpPipe.
 */
using System;
using com.renvonix.email.smtp;

namespace com.renvonix.email.mime
{
	public interface IMimeSection
	{
		System.String getMimeType();

		///<throws excbase="IOException"/>
		void write( SmtpPipe smtpPipe );
	}
}

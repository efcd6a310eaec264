/*
 * Internet mail header field names, each stored with its trailing colon so a value can be appended
 * to form a line, e.g. SUBJECT plus " Hello". Field names are case-insensitive in the mail format,
 * so the mixed casing of cc:, Return-path: and Content-type: names the same fields, and matching
 * received headers should ignore case. ADDRESS_SEPARATOR joins several addresses in one field.
 */
using System;

namespace com.renvonix.email.mime
{
	public interface IEmailHeader
	{
    const String FROM = "From:";

    const String SENDER = "Sender:";

		const String TO = "To:";

		const String RESENT_TO = "Resent-To:";

		const String CC = "cc:";

		const String RESENT_CC = "Resent-cc:";

    const String MESSAGE_ID = "Message-ID:";

    const String RESENT_MESSAGE_ID = "Resent-Message-ID:";

    const String IN_REPLY_TO = "In-Reply-To:";
    
		const String REFERENCES = "References:";

    const String KEYWORDS = "Keywords:";

    const String SUBJECT = "Subject:";

    const String COMMENTS = "Comments:";

    const String ENCRYPTED = "Encrypted:";

    const String DATE = "Date:";

    const String REPLY_TO = "Reply-To:";

    const String RECEIVED = "Received:";

    const String RESENT_REPLY_TO = "Resent-Reply-To:";

    const String RESENT_FROM = "Resent-From:";

    const String RESENT_SENDER = "Resent-Sender:";

    const String RESENT_DATE = "Resent-Date:";

    const String RETURN_PATH = "Return-path:";

    const String CONTENT_TYPE = "Content-type:";

    const String ADDRESS_SEPARATOR = ", ";

	}
}

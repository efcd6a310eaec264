/*
 * Turns a messaging Message into a MimeEmail whose subject and body come from the message's
 * subject, text, voice flag, recipients and repository reference. convert is the entry point:
 * getEmailSubject chooses the subject, and getEmailMessageBody writes a header block, the text and
 * a footer into one buffer. When the text begins with an RTF header, it is wrapped in
 * MESSAGE_BODY_TOKEN markers. convertMessage later finds those markers and decodes just that span,
 * once to plain text and once to HTML, giving a two-part multipart body. Otherwise the body is one
 * plain-text section.
 */
using System;
using com.renvonix.email.mime;
using com.renvonix.messaging;
using com.renvonix.repository;
using com.renvonix.utils;

using System.Text;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.renvonix.admin.server{
	public class MessageToEmailConverter
	{
		/*package*/public MessageToEmailConverter()
		{
		}
		
		public virtual MimeEmail convert(Message message)
		{
			MessageToEmailConverter messageToEmailConverter = this;
			MimeEmail email = new MimeEmail();
            email.setSubject(messageToEmailConverter.getEmailSubject(message));
			email.setBody(messageToEmailConverter.getEmailMessageBody(message));
			return email;
		}
		
		private void  addVoiceMessage(Message message, System.Text.StringBuilder buffer)
		{
			// This runs only after the text has been appended, so the voice note follows the text;
			// when there is no text, getEmailMessageBody writes its own wording instead.
			if (message.hasVoiceMessage())
			{
				buffer.Append(CRLF);
				buffer.Append(CRLF);
				buffer.Append(message.getSender().getUserName()).Append(" also sent you a voice message which you can hear when you sign in to Renvonix.");
			}
		}

		private IMimeSection getEmailMessageBody(Message message)
		{
			MessageToEmailConverter messageToEmailConverter = this;
			bool richTextMessage = false;
			// Rich text is detected only by the leading {\rtf prefix, and hasTextMessage is
			// checked first so getTextMessage is never read when there is no text.
			if (message.hasTextMessage() && message.getTextMessage().StartsWith("{\\rtf"))
			{
				richTextMessage = true;
			}

			// Build the message content
			System.Text.StringBuilder buffer = new System.Text.StringBuilder();
			// The send time uses medium date and time style in the server's default locale and
			// time zone.
			java.text.DateFormat dateFormat = java.text.DateFormat.getDateTimeInstance(java.text.DateFormat.MEDIUM, java.text.DateFormat.MEDIUM, java.util.Locale.getDefault());
			dateFormat.setTimeZone(java.util.TimeZone.getDefault());

			buffer.Append("Time:      ");
			buffer.Append(dateFormat.format(message.getSendTime()));
			buffer.Append(CRLF);
			buffer.Append("From:      ");
			buffer.Append(message.getSender().getUserName());
			buffer.Append(CRLF);
			buffer.Append("To:        ");
			// comma starts true, meaning the next name is the first one, so no separator goes
			// before it. Both loops share it, so team and user recipients form one list, e.g.
			// "TeamA, bob, carol".
			bool comma = true;

			java.util.Enumeration teamRecipients = message.getTeamRecipients().elements();
			while (teamRecipients.hasMoreElements())
			{
				if (comma)
				{
					comma = false;
				}
				else
				{
					buffer.Append(", ");
				}
				buffer.Append(teamRecipients.nextElement().ToString());
			}

			java.util.Enumeration userRecipients = message.getUserRecipients().elements();
			while (userRecipients.hasMoreElements())
			{
				if (comma)
				{
					comma = false;
				}
				else
				{
					buffer.Append(", ");
				}
				buffer.Append(userRecipients.nextElement().ToString());
			}


			buffer.Append(CRLF);
			// The Regarding line is written only when both the reference and its item reference
			// are non-null; a null reference also changes the footer further down.
			RepositoryReference repositoryReference = message.getRepositoryReference();
			System.String repositoryReferenceString;
			if (repositoryReference != null)
			{
				repositoryReferenceString = repositoryReference.getItemReference();
				if (repositoryReferenceString != null)
				{
					buffer.Append("Regarding: ");
					buffer.Append(repositoryReferenceString);
					buffer.Append(CRLF);
				}
			}

			IMimeSection body = null;
			if (message.hasTextMessage())
			{
				buffer.Append(CRLF);
				buffer.Append("Message:");
				buffer.Append(CRLF);
				buffer.Append(CRLF);

				// Let's add a token to the message body
				if (richTextMessage)
				{
					// The token pair marks exactly where the RTF text sits in the buffer, so
					// convertMessage can decode only that span and leave the header and footer as
					// written.
					buffer.Append(MESSAGE_BODY_TOKEN);
				}

				// Actual message
				System.String rawMessageText = message.getTextMessage();
				buffer.Append(rawMessageText);

				// Add token to message body (RTF)
				if (richTextMessage)
				{
					buffer.Append(MESSAGE_BODY_TOKEN);
				}

				// Voice Message
				messageToEmailConverter.addVoiceMessage(message, buffer);
			}
			else if (message.hasVoiceMessage())
			{
				buffer.Append(CRLF);
					buffer.Append(message.getSender().getUserName()).Append(" sent you a voice message that you can hear when you sign in to Renvonix.");
			}

			// Standard Renvonix footer
			buffer.Append(CRLF);
			buffer.Append(CRLF);
			buffer.Append("Note: Do not reply to this message.");
			// Without a repository reference, the footer adds instructions for replying from the
			// client.
			if (repositoryReference == null)
			{
				buffer.Append("  To respond, launch Renvonix Design and reply to the message from the Message Center.");
			}

			MultiPartMimeSection richDocumentBody;
			PlainTextMimeSection plainTextBody;
			RtfMimeSection richTextBody;
			// Both sections are built from the same buffer. The plain-text one decodes the token
			// span with RtfToPlainText and is added first; the RTF-typed one runs the span through
			// RtfToHTML.
			if (richTextMessage)
			{
				richDocumentBody = new MultiPartMimeSection();
				plainTextBody = new PlainTextMimeSection(messageToEmailConverter.convertMessage(buffer.ToString(), false));
				richDocumentBody.addSection(plainTextBody);
				richTextBody = new RtfMimeSection(messageToEmailConverter.convertMessage(buffer.ToString(), true));
				richDocumentBody.addSection(richTextBody);
				body = richDocumentBody;
			}
			else
			{
				// Plain messages carry no tokens, so the buffer is used as it is.
				body = new PlainTextMimeSection(buffer.ToString());
			}

			return body;
		}
		
		private System.String getEmailSubject(Message message)
		{
			System.String unencoded = message.getSubject();
			System.String subject, content;
			// Subject order of choice: the explicit subject, then the text, then a voice-message
			// line naming the sender.
			if (unencoded != null)
			{
				subject = unencoded;
			}
			else if (message.hasTextMessage())
			{
				content = message.getTextMessage();
				// RTF is decoded first so that the length cut below counts readable characters,
				// not markup.
				if (content.StartsWith("{\\rtf"))
				{
					content = RtfToPlainText.decode(content);
				}
				// Text under 50 characters is used whole; otherwise the first 50 characters plus
				// "..." are used, so an 80-character text gives a 53-character subject.
				if (content.Length < 50)
				{
					subject = content;
				}
				else
				{
					subject = content.Substring(0, (50) - (0)) + "...";
				}
			}
			else
			{
				subject = "You have a voice message from " + message.getSender().getUserName();
			}
			return subject;
		}

		private System.String convertMessage(System.String content, bool toHTML)
		{
			MessageToEmailConverter messageToEmailConverter = this;
			StringBuilder converted = new StringBuilder();
			
			// Taking the first and the last occurrence means everything between the outermost pair
			// is converted, even if the text itself contains the token.
			int beginTagPosition = content.IndexOf(MESSAGE_BODY_TOKEN);
			int endTagPosition = content.LastIndexOf(MESSAGE_BODY_TOKEN);

			// Content without markers, such as a buffer with no rich text, is returned unchanged.
			if (beginTagPosition == - 1 || endTagPosition == - 1)
			{
				return content;
			}

			System.String rtfText, beginPart, endPart;
			if (!toHTML)
			{
				// The span starts right after the first token and ends where the last token
				// begins, so neither token reaches the output.
				rtfText = RtfToPlainText.decode(content.Substring(beginTagPosition + MESSAGE_BODY_TOKEN.Length, endTagPosition - (beginTagPosition + MESSAGE_BODY_TOKEN.Length)));
			}
			else
			{
				rtfText = new RtfToHTML().encode(content.Substring(beginTagPosition + MESSAGE_BODY_TOKEN.Length, endTagPosition - (beginTagPosition + MESSAGE_BODY_TOKEN.Length)));
			}
			beginPart = content.Substring((0)-(0), (beginTagPosition)-(0));
			endPart = content.Substring(endTagPosition + MESSAGE_BODY_TOKEN.Length);
			
			// In HTML mode only the text outside the span gets <BR> markers; the converted span
			// stays exactly as RtfToHTML produced it.
			if (toHTML)
			{
				converted.Append(messageToEmailConverter.processBreaks(beginPart));
				converted.Append(rtfText);
				converted.Append(messageToEmailConverter.processBreaks(endPart));
			}
			else
			{
				converted.Append(beginPart);
				converted.Append(rtfText);
				converted.Append(endPart);
			}

			return converted.ToString();
		}
		
		/// <summary>
		/// Each CRLF is kept and followed by &lt;BR&gt;, so "a\r\nb" becomes "a\r\n&lt;BR&gt;b";
		/// text with no CRLF comes back unchanged.
		/// </summary>
		private System.String processBreaks(System.String text)
		{
			int indexOf = text.IndexOf(CRLF);
			System.String convertedText;
			System.Text.StringBuilder buffer;
			System.String result;
			if (indexOf == - 1)
			{
				result = text;
			}
			else
			{
				convertedText = text;
				buffer = new System.Text.StringBuilder();
				while (indexOf != - 1)
				{
					buffer.Append(convertedText.Substring((0)-(0), (indexOf)-(0)));
					buffer.Append(CRLF + BREAK);
					// Skipping the two CRLF characters makes the next search begin after the break
					// just handled.
					convertedText = convertedText.Substring(indexOf + 2);
					indexOf = convertedText.IndexOf(CRLF);
				}
				buffer.Append(convertedText);
				result = buffer.ToString();
			}
			return result;
		}
		private const System.String CRLF = "\r\n";
		private const System.String BREAK = "<BR>";
		/// <summary>
		/// Marker placed around RTF text in the body buffer and removed again by convertMessage.
		/// </summary>
		private const System.String MESSAGE_BODY_TOKEN = "<<§>>";
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}

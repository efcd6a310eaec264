using System.Collections.Generic;
using System.Text.RegularExpressions;
using com.renvonix.email;
using com.renvonix.email.mime;
using com.renvonix.email.smtp;
using Xunit;

namespace tests.p009
{
	/// <summary>
	/// MIME building: a multipart email sent through SmtpPipe to a listener on this machine
	/// arrives with its envelope, its headers and each part between matching boundaries.
	/// </summary>
	public class MimeTests
	{
		[Fact]
		public void AMultipartEmailArrivesWithHeadersAndMatchingBoundaries()
		{
			MimeEmail email = new MimeEmail();
			email.setSender(new Entity("ann@example.com"));
			email.setAuthor(new Entity(new EmailAddress("ann@example.com"), "Ann"));
			email.addRecipient("bob@example.com");
			email.addCopyRecipient("cy@example.com");
			email.setSubject("Parts");
			MultiPartMimeSection body = new MultiPartMimeSection();
			body.addSection(new PlainTextMimeSection("plain words"));
			body.addSection(new RtfMimeSection("<b>rich words</b>"));
			email.setBody(body);
			List<string> lines;
			using (SmtpTests.Listener listener = new SmtpTests.Listener())
			{
				SmtpPipe pipe = new SmtpPipe("localhost", listener.Port);
				pipe.send(email);
				pipe.close();
				lines = listener.Received();
			}
			int dataAt = lines.IndexOf("DATA");
			List<string> commands = lines.GetRange(0, dataAt + 1);
			commands.AddRange(lines.GetRange(lines.IndexOf(".") + 1, lines.Count - lines.IndexOf(".") - 1));
			string data = string.Join("\n", lines.GetRange(dataAt + 1, lines.IndexOf(".") - dataAt - 1)) + "\n";

			Assert.Equal(new[] { "MAIL FROM:<ann@example.com>", "RCPT TO:<bob@example.com>", "RCPT TO:<cy@example.com>", "DATA", "QUIT" }, commands.GetRange(1, 5).ToArray());
			Match boundary = Regex.Match(data, "Content-type: multipart/alternative; boundary=(\\S+)\n");
			Assert.True(boundary.Success, data);
			string b = "--" + boundary.Groups[1].Value;
			Assert.StartsWith("From: Ann <ann@example.com>\nTo: bob@example.com\ncc: cy@example.com\nSubject: Parts\nMIME-Version: 1.0\n" + boundary.Value, data);
			Assert.EndsWith(b + "\nContent-type: text/plain\n\nplain words\n" + b + "\nContent-type: text/html\n\n<b>rich words</b>\n" + b + "--", data.TrimEnd('\n'));
		}
	}
}

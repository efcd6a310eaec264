using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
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
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			List<string> commands = new List<string>();
			string data = null;
			Thread server = new Thread(() =>
			{
				using (TcpClient client = listener.AcceptTcpClient())
				{
					StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII);
					StreamWriter writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
					writer.WriteLine("220 ready");
					string line;
					while ((line = reader.ReadLine()) != null)
					{
						commands.Add(line);
						if (line == "DATA")
						{
							writer.WriteLine("354 go ahead");
							StringBuilder received = new StringBuilder();
							while ((line = reader.ReadLine()) != ".")
							{
								received.Append(line).Append('\n');
							}
							data = received.ToString();
							writer.WriteLine("250 queued");
						}
						else
						{
							writer.WriteLine(line == "QUIT" ? "221 bye" : "250 ok");
						}
					}
				}
			});
			server.Start();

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
			SmtpPipe pipe = new SmtpPipe("localhost", ((IPEndPoint)listener.LocalEndpoint).Port);
			pipe.send(email);
			pipe.close();
			Assert.True(server.Join(10000));
			listener.Stop();

			Assert.Equal(new[] { "MAIL FROM:<ann@example.com>", "RCPT TO:<bob@example.com>", "RCPT TO:<cy@example.com>", "DATA", "QUIT" }, commands.GetRange(1, 5).ToArray());
			Match boundary = Regex.Match(data, "Content-type: multipart/alternative; boundary=(\\S+)\n");
			Assert.True(boundary.Success, data);
			string b = "--" + boundary.Groups[1].Value;
			Assert.StartsWith("From: Ann <ann@example.com>\nTo: bob@example.com\ncc: cy@example.com\nSubject: Parts\nMIME-Version: 1.0\n" + boundary.Value, data);
			Assert.EndsWith(b + "\nContent-type: text/plain\n\nplain words\n" + b + "\nContent-type: text/html\n\n<b>rich words</b>\n" + b + "--", data.TrimEnd('\n'));
		}
	}
}

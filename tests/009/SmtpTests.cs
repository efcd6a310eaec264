using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using com.renvonix.email.smtp;
using Xunit;

namespace tests.p009
{
	/// <summary>
	/// SmtpPipe talking to an SMTP listener of the test's own on 127.0.0.1: the program
	/// (SmtpPipe.main email host port) and the protocol rules that it rests on.
	/// </summary>
	public class SmtpTests
	{
		/// <summary>Answers one client as an SMTP server does, with a two-line EHLO reply, and keeps every line it receives.</summary>
		internal sealed class Listener : IDisposable
		{
			private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			private readonly Thread thread;
			public readonly List<string> Lines = new List<string>();

			public Listener()
			{
				listener.Start();
				thread = new Thread(Serve) { IsBackground = true };
				thread.Start();
			}

			public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

			private void Serve()
			{
				using (TcpClient client = listener.AcceptTcpClient())
				{
					client.ReceiveTimeout = 20000;
					NetworkStream stream = client.GetStream();
					StreamReader reader = new StreamReader(stream, Encoding.ASCII);
					Action<string> say = s => { byte[] b = Encoding.ASCII.GetBytes(s + "\r\n"); stream.Write(b, 0, b.Length); };
					say("220 localhost ready");
					bool inData = false;
					try
					{
						for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
						{
							lock (Lines)
							{
								Lines.Add(line);
							}
							if (inData)
							{
								if (line == ".")
								{
									inData = false;
									say("250 queued");
								}
							}
							else if (line.StartsWith("EHLO"))
							{
								say("250-localhost");
								say("250 SIZE 1000000");
							}
							else if (line == "DATA")
							{
								inData = true;
								say("354 go ahead");
							}
							else if (line == "QUIT")
							{
								say("221 bye");
								break;
							}
							else
							{
								say("250 OK");
							}
						}
					}
					catch (IOException)
					{
					}
				}
			}

			/// <summary>Waits until the client has gone and gives what it sent.</summary>
			public List<string> Received()
			{
				Assert.True(thread.Join(30000), "the SMTP session did not end");
				return Lines;
			}

			/// <summary>Waits until <paramref name="count"/> messages have ended with "." and gives what was sent.</summary>
			public List<string> ReceivedMessages(int count)
			{
				for (int i = 0; i < 300; i++)
				{
					lock (Lines)
					{
						if (Lines.FindAll(l => l == ".").Count >= count)
						{
							return new List<string>(Lines);
						}
					}
					Thread.Sleep(100);
				}
				throw new TimeoutException("the messages did not arrive");
			}

			public void Dispose()
			{
				listener.Stop();
			}
		}

		[Fact]
		public void MainSendsItsTwoMessagesToTheServer()
		{
			using (Listener server = new Listener())
			{
				Thread client = new Thread(() => SmtpPipe.main(new[] { "someone@example.com", "127.0.0.1", server.Port.ToString() }));
				client.Start();
				List<string> lines = server.ReceivedMessages(2);
				Assert.True(client.Join(30000), "SmtpPipe.main did not return");

				Assert.StartsWith("EHLO ", lines[0]);
				Assert.Equal(2, lines.FindAll(l => l == "RCPT TO:<someone@example.com>").Count);
				Assert.Equal(2, lines.FindAll(l => l == ".").Count);
				Assert.True(lines.Contains("Subject: Content-Type: text/plain"), string.Join("\n", lines));
				Assert.True(lines.Contains("This is a test message.  Please ignore."), string.Join("\n", lines));
				Assert.True(lines.Contains("Subject: MultiPart/Mixed"), string.Join("\n", lines));
				Assert.True(lines.Contains("This is line 2 of the plain text."), string.Join("\n", lines));
			}
		}

		[Fact]
		public void DataLinesStartingWithADotAreDoubledAndQuitEndsTheSession()
		{
			using (Listener server = new Listener())
			{
				// The constructor reads the greeting and the two-line EHLO reply; each later command
				// reads its own reply, so a reply left unread would stall the session.
				SmtpPipe pipe = new SmtpPipe("127.0.0.1", server.Port);
				pipe.addRecipient(new com.renvonix.email.Entity(new com.renvonix.email.EmailAddress("a@example.com")));
				pipe.startData();
				pipe.writeData("first\r\n.second\r\n");
				pipe.writeDataLine(".third");
				pipe.endData();
				pipe.close();
				List<string> lines = server.Received();

				Assert.Equal(new[] { "RCPT TO:<a@example.com>", "DATA", "first", "..second", "..third", "", ".", "QUIT" }, lines.GetRange(1, lines.Count - 1).ToArray());
			}
		}
	}
}

/*
 * Carries a line-oriented text conversation over one TCP socket. The constructor connects and
 * wraps the socket's streams in buffered character readers and writers. The write and writeln
 * methods queue text that only reaches the peer on flush or close. readln pulls characters one by
 * one through readUntil until a CRLF arrives. When debug is on, written and read text is echoed to
 * standard output, and the write methods lock on the instance while the read methods do not.
 */
using System;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.renvonix.net;
using com.renvonix.net.core;
using java.lang;
using java.util;

namespace com.renvonix.net
{
	
	public class TextPipe : System.Object
	{
		public const string CRLF = "\r\n";

		/// <summary>
		/// Scratch buffer reused by readUntil. It is cleared at the start of each call, so its
		/// content only holds until the next read.
		/// </summary>
		[JavaFlags(4)]
		public java.lang.StringBuffer lineBuffer;

		[JavaFlags(0)]
		private java.net.Socket socket;

		[JavaFlags(0)]
		private java.io.Reader in_Renamed;

		[JavaFlags(0)]
		private java.io.Writer out_Renamed;

		[JavaFlags(0)]
		private bool debug;

		/// <summary>
		/// Connects at once, so an unknown host or a refused connection surfaces here as an
		/// IOException. The reader and writer use the platform default character encoding.
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public TextPipe(string server, int port)
		{
			this.lineBuffer = new java.lang.StringBuffer();
			this.socket = new java.net.Socket(server, port);
			this.in_Renamed = new java.io.BufferedReader(new java.io.InputStreamReader(socket.getInputStream()));
			this.out_Renamed = new java.io.BufferedWriter(new java.io.OutputStreamWriter(socket.getOutputStream()));
		}

		
		[JavaThrownExceptions("1;java/io/IOException;")]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void write(int data)
		{
			if (debug)
			{
				java.lang.System.@out.write((short) data);
			}
			out_Renamed.write(data);
		}

		
		/// <summary>
		/// Pushes everything buffered by the write methods to the socket. Without this call, or
		/// close, text can sit in the BufferedWriter while the caller waits for a reply.
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void flush()
		{
			out_Renamed.flush();
		}

		
		[JavaThrownExceptions("1;java/io/IOException;")]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void write(string data)
		{
			if (debug)
			{
				java.lang.System.@out.print(data);
			}
			out_Renamed.write(data);
		}

		
		[JavaThrownExceptions("1;java/io/IOException;")]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void write(string data, int start, int length)
		{
			if (debug)
			{
				for (int n = start; n < System.Math.Min(data.Length - 1, start + length); n++)
				{
					java.lang.System.@out.print(data[n]);
				}
			}
			out_Renamed.write(data, start, length);
		}

		
		[JavaThrownExceptions("1;java/io/IOException;")]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void write(char[] data)
		{
			write(data, 0, data.Length);
		}

		
		[JavaThrownExceptions("1;java/io/IOException;")]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void write(char[] data, int start, int length)
		{
			if (debug)
			{
				for (int n = start; n < System.Math.Min(data.Length - 1, start + length); n++)
				{
					java.lang.System.@out.print(data[n]);
				}
			}
			out_Renamed.write(data, start, length);
		}

		
		/// <summary>
		/// Appends CRLF after the text but does not flush.
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void writeln(string data)
		{
			if (debug)
			{
				java.lang.System.@out.println(data);
			}
			out_Renamed.write(data);
			out_Renamed.write(CRLF);
		}

		
		[JavaThrownExceptions("1;java/io/IOException;")]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public virtual void writeln()
		{
			if (debug)
			{
				java.lang.System.@out.println();
			}
			out_Renamed.write(CRLF);
		}

		
		/// <summary>
		/// Turns end of stream (-1) into EOFException, so readUntil cannot loop forever on a closed
		/// connection.
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual char read()
		{
			int ch = in_Renamed.read();
			if (ch == - 1)
			{
				throw new java.io.EOFException();
			}
			return (char) ch;
		}

		
		/// <summary>
		/// Unlike read(), this passes the Reader result straight through: the count of characters
		/// read, or -1 at end of stream.
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual int read(char[] buffer)
		{
			return in_Renamed.read(buffer);
		}

		
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual int read(char[] buffer, int start, int length)
		{
			return in_Renamed.read(buffer, start, length);
		}

		
		/// <summary>
		/// Returns the line without its CRLF terminator. A bare LF does not end the line; it is
		/// kept in the returned text.
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual string readln()
		{
			string data = readUntil(CRLF);
			if (debug)
			{
				java.lang.System.@out.println(data);
			}
			return data;
		}

		
		[JavaThrownExceptions("1;java/io/IOException;")]
		public virtual void close()
		{
			// The writer is closed first: its close flushes pending output (such as QUIT), and
			// closing the reader closes the socket's streams.
			out_Renamed.close();
			in_Renamed.close();
			socket.close();
		}

		public virtual void setDebug(bool debug)
		{
			this.debug = debug;
		}

		
		/// <summary>
		/// Scans the input with a match counter. state counts how many leading characters of target
		/// the latest input has matched, and those characters are held back from lineBuffer. On a
		/// mismatch the held-back prefix is appended, then the current character either starts a
		/// new match (when it equals target[0]) or is appended too. With CRLF, the input a, CR, x,
		/// CR, LF returns the three characters a, CR, x. End of stream before the target is reached
		/// throws EOFException from read.
		/// </summary>
		[JavaThrownExceptions("1;java/io/IOException;")]
		[JavaFlags(4)]
		public virtual string readUntil(string target)
		{
			lineBuffer.setLength(0);
			int state = 0;
			int length = target.Length;
			do
			{
				char c = read();
				if (c == target[state])
				{
					state++;
				}
				else if (state > 0)
				{
					for (int i = 0; i < state; i++)
					{
						lineBuffer.append(target[i]);
					}
					if (c == target[0])
					{
						state = 1;
					}
					else
					{
						lineBuffer.append(c);
						state = 0;
					}
				}
				else
				{
					lineBuffer.append(c);
				}
			}
			while (state != length);
			return lineBuffer.ToString();
		}

		
		/// <summary>
		/// Runs the Java clone check through ObjectImpl.clone before taking the CLR shallow copy
		/// with base.MemberwiseClone.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}

/*
 * Passes every write through to a wrapped OutputStream. After each write returns, it adds the byte
 * count to a running total and reports that total to the user interface as a rounded percentage of
 * an expected length, under a fixed message. close and flush only forward to the wrapped stream.
 * Because the wrapped write runs first, a write that throws reports no progress.
 */
namespace com.renvonix.executive
{
	using System;
	using java.io;
	using com.ms.vjsharp.util;
	using com.ms.vjsharp.lang;
	
	public class ProgressOutputStream:OutputStream
	{
		private readonly System.String progressMessage;
		
		private readonly long totalLength;
		private readonly IUserInterface ui;
		
		public readonly OutputStream stream;
		
		/// <summary>
		/// Running total across all three write overloads. It is never reset, so writing more than
		/// totalLength yields percentages above 100.
		/// </summary>
		private long totalWriteCount = 0;
		
		public ProgressOutputStream(System.String progressMessage, long totalLength, IUserInterface ui, OutputStream stream)
		{
			this.stream = stream;
			
			this.progressMessage = progressMessage;
			this.ui = ui;
			
			this.totalLength = totalLength;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override void  close()
		{
			stream.close();
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override void  flush()
		{
			stream.flush();
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override void  write(int b)
		{
			stream.write(b);
			updateProgress(1);
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override void  write(sbyte[] b)
		{
			stream.write(b);
			updateProgress(b.Length);
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/io/IOException;")]
		public override void  write(sbyte[] b, int off, int len)
		{
			stream.write(b, off, len);
			updateProgress(len);
		}
		
		private void  updateProgress(int writeCount)
		{
			totalWriteCount += writeCount;
			// Any exception from the percentage calculation or the UI callback is swallowed, so a
			// reporting failure does not make the write fail.
			try
			{
				// Adding 0.5 before Utilities.floatToInt is meant to round: 249 of 1000 bytes
				// gives 24.9 + 0.5 = 25.4.
				int percent = Utilities.floatToInt(100.0f * System.Convert.ToSingle(totalWriteCount) / System.Convert.ToSingle(totalLength) + 0.5f);
				ui.updateCurrentProgress(progressMessage, percent);
			}
			catch (System.Exception)
			{
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}

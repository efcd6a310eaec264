namespace com.renvonix.drawing.cgm
{
	/// <summary> Changes CR LF&apos;s to spaces.</summary>
	public class NoCrInputStream:java.io.FilterInputStream
	{
		public int lineno = 1;
		
		private bool lastWasCr = false;
		
		public NoCrInputStream(java.io.InputStream @in):base(@in)
		{
		}
		
		/// <summary> Read from component stream, changing CR LF&apos;s to spaces, and incrementing the
		/// line number count.
		/// </summary>
		public override int read()
		{
			// A CR LF pair gives one space and one line count, because the LF after a CR is
			// skipped; a lone CR or lone LF each give a space and count a line.
			int c = @in.read();
			
			if (c == '\r')
			{
				lineno++;
				lastWasCr = true;
				return ' ';
			}
			else if (c == '\n')
			{
				if (lastWasCr)
				{
					lastWasCr = false;
					// Skips the LF that follows a CR and returns the next character in its place.
					return read();
				}
				else
				{
					lineno++;
					return ' ';
				}
			}
			lastWasCr = false;
			return c;
		}
	}
}

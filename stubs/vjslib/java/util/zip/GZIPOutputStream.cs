// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.util.zip
{
	/// <summary>java.util.zip.GZIPOutputStream over System.IO.Compression.GZipStream.</summary>
	public class GZIPOutputStream : java.io.OutputStream.NetStream
	{
		private readonly java.io.OutputStream target;

		public GZIPOutputStream(java.io.OutputStream @out) : this(@out, 512) { }

		public GZIPOutputStream(java.io.OutputStream @out, int size) : base(new global::System.IO.Compression.GZipStream(@out.ToStream(), global::System.IO.Compression.CompressionMode.Compress, true)) => target = @out;

		/// <summary>Writes the rest of the compressed data without closing the underlying stream.</summary>
		public virtual void finish()
		{
			getStream().Dispose();
			target.flush();
		}

		public override void close()
		{
			getStream().Dispose();
			target.close();
		}
	}
}

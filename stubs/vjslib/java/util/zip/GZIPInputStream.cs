// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.util.zip
{
	/// <summary>java.util.zip.GZIPInputStream over System.IO.Compression.GZipStream.</summary>
	public class GZIPInputStream : java.io.InputStream.NetStream
	{
		public GZIPInputStream(java.io.InputStream @in) : this(@in, 512) { }

		public GZIPInputStream(java.io.InputStream @in, int size) : base(new global::System.IO.Compression.GZipStream(@in.ToStream(), global::System.IO.Compression.CompressionMode.Decompress, false)) { }

		public override int available() => 0;
	}
}

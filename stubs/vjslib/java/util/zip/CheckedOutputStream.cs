// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.util.zip
{
	public class CheckedOutputStream : java.io.FilterOutputStream
	{
		private readonly Checksum cksum;

		public CheckedOutputStream(java.io.OutputStream @out, Checksum cksum) : base(@out) => this.cksum = cksum;

		public override void write(int b)
		{
			@out.write(b);
			cksum.update(b);
		}

		public override void write(sbyte[] b, int off, int len)
		{
			@out.write(b, off, len);
			cksum.update(b, off, len);
		}

		public Checksum getChecksum() => cksum;
	}
}

// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public interface ObjectInput : DataInput
	{
		object readObject();

		int read();

		int read(sbyte[] b);

		int read(sbyte[] b, int off, int len);

		long skip(long n);

		int available();

		void close();
	}
}

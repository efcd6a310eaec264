// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.util.zip
{
	public interface Checksum
	{
		void update(int b);

		void update(sbyte[] b, int off, int len);

		long getValue();

		void reset();
	}
}

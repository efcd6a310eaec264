// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public interface ObjectOutput : DataOutput
	{
		void writeObject(object obj);

		void flush();

		void close();
	}
}

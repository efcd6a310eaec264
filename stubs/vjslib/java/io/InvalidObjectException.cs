// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	public class InvalidObjectException : ObjectStreamException
	{
	}
}

// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	public class OutOfMemoryError : VirtualMachineError
	{
		public OutOfMemoryError() { }

		public OutOfMemoryError(string message) : base(message) { }
	}
}

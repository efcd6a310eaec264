// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	public class StackOverflowError : VirtualMachineError
	{
		public StackOverflowError() { }

		public StackOverflowError(string message) : base(message) { }
	}
}

// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	public class InternalError : VirtualMachineError
	{
		public InternalError() { }

		public InternalError(string message) : base(message) { }
	}
}

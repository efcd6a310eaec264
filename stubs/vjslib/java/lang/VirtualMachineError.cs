// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.lang
{
	public class VirtualMachineError : Error
	{
		public VirtualMachineError() { }

		public VirtualMachineError(string message) : base(message) { }
	}
}

using com.ms.vjsharp.cor;

namespace com.renvonix.executive
{
	/// <summary>
	/// Cleans up after itself when ApplicationTerminateHandlerRegistrar is disposed on an
	/// unexpected end of the application.
	/// </summary>
	[JavaInterface]
	public interface IUnexpectedApplicationTerminateHandler
	{
		void cleanUp();
	}
}

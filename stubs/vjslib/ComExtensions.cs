// Stand-in for the J# runtime, written for this project: the J# compiler's marker attributes under the
// short name ComExtensions that part 009's interfaces use ([ComExtensions.JavaInterface],
// [ComExtensions.JavaThrownExceptions("...")]); they mean the same as those in com.ms.vjsharp.cor.
public static class ComExtensions
{
	[System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = true, Inherited = false)]
	public sealed class JavaInterfaceAttribute : System.Attribute
	{
	}

	[System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = true, Inherited = false)]
	public sealed class JavaThrownExceptionsAttribute : System.Attribute
	{
		public JavaThrownExceptionsAttribute(string exceptions) { }
	}
}

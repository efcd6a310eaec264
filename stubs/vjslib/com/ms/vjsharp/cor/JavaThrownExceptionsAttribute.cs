// Stand-in for the J# runtime (vjscor), written for this project: the compiler's record of a method's throws clause.
namespace com.ms.vjsharp.cor
{
	[System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = true, Inherited = false)]
	public sealed class JavaThrownExceptionsAttribute : System.Attribute
	{
		public JavaThrownExceptionsAttribute(string exceptions) { }

		public JavaThrownExceptionsAttribute(int count, string[] exceptions) { }

		public JavaThrownExceptionsAttribute(object[] exceptions) { }

		public JavaThrownExceptionsAttribute(string[] exceptions) { }
	}
}

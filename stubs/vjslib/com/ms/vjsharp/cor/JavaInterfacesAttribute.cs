// Stand-in for the J# runtime (vjscor), written for this project: the compiler's list of a class's Java interfaces.
namespace com.ms.vjsharp.cor
{
	[System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = true, Inherited = false)]
	public sealed class JavaInterfacesAttribute : System.Attribute
	{
		public JavaInterfacesAttribute(string interfaces) { }

		public JavaInterfacesAttribute(int count, string[] interfaces) { }

		public JavaInterfacesAttribute(object[] interfaces) { }
	}
}

// Stand-in for the J# runtime (vjscor), written for this project: names the helper class that holds a @struct's native layout.
namespace com.ms.vjsharp.cor
{
	[System.AttributeUsage(System.AttributeTargets.Class, Inherited = false)]
	public sealed class JavaStructAttribute : System.Attribute
	{
		public JavaStructAttribute(string helperClassName) => HelperClassName = helperClassName;

		public string HelperClassName { get; }
	}
}

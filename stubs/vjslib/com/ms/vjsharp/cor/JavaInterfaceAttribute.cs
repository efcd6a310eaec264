// Stand-in for the J# runtime (vjscor), written for this project: marks a type as a Java interface.
namespace com.ms.vjsharp.cor
{
	[System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = true, Inherited = false)]
	public sealed class JavaInterfaceAttribute : System.Attribute
	{
		public JavaInterfaceAttribute()
		{
		}

		/// <summary>With the interface's slashed Java name.</summary>
		public JavaInterfaceAttribute(string name)
		{
		}
	}
}

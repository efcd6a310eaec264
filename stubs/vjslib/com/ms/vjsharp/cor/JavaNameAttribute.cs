// Stand-in for the J# runtime (vjscor), written for this project: the compiler's marker of a member's Java-side name.
namespace com.ms.vjsharp.cor
{
	[System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = false, Inherited = false)]
	public sealed class JavaNameAttribute : System.Attribute
	{
		private readonly string name;

		public JavaNameAttribute(string name) => this.name = name;

		public string Name => name;
	}
}

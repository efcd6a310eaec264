// Stand-in for the J# runtime (vjscor), written for this project: the compiler's marker of Java access flags.
namespace com.ms.vjsharp.cor
{
	[System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = true, Inherited = false)]
	public sealed class JavaFlagsAttribute : System.Attribute
	{
		private readonly int flags;

		public JavaFlagsAttribute(int flags) => this.flags = flags;

		public JavaFlagsAttribute(uint flags) => this.flags = unchecked((int)flags);

		public JavaFlagsAttribute(long flags) => this.flags = unchecked((int)flags);

		public int Flags => flags;
	}
}

// Stand-in for the J# runtime (vjscor), written for this project: marks a Java inner class.
namespace com.ms.vjsharp.cor
{
	[System.AttributeUsage(System.AttributeTargets.All, AllowMultiple = true, Inherited = false)]
	public sealed class InnerAttribute : System.Attribute
	{
		public InnerAttribute()
		{
		}

		/// <summary>With the inner class's Java access flags.</summary>
		public InnerAttribute(int flags)
		{
		}
	}
}

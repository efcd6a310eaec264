/*
 * Names a link type with a numeric ID and counts the instances built.
 */
namespace com.renvonix.objectWeb
{
	using System.Runtime.CompilerServices;

	public class WebLinkClass : ObjectWebComponent
	{
		public WebLinkClass(string name, int linkClassID)
		{
			// The class-wide lock keeps concurrent constructors from losing counter increments.
			lock (typeof(WebLinkClass))
			{
				instanceCount++;
			}
			this.name = name;
			this.linkClassID = linkClassID;
		}

		public static int getInstanceCount()
		{
			return instanceCount;
		}

		private static int instanceCount;
		public readonly string name;
		public readonly int linkClassID;
	}
}

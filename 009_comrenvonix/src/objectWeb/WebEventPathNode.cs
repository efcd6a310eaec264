/*
 * Holds one path step as an object class, link class and direction. Equality covers all three
 * values, which lets WebEventTree find tree nodes in HashSets by passing a plain step.
 */
namespace com.renvonix.objectWeb
{
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.cor;

	public class WebEventPathNode : ObjectWebComponent
	{
		[JavaFlags(0)]
		public WebEventPathNode(int objectClassID, int linkClassID, int linkDirection)
		{
			lock (typeof(WebEventPathNode))
			{
				instanceCount++;
			}
			this.objectClassID = objectClassID;
			this.linkClassID = linkClassID;
			this.linkDirection = linkDirection;
		}

		public static int getInstanceCount()
		{
			return instanceCount;
		}

		public override bool Equals(object that)
		{
			bool isEqual;
			if (!(that is WebEventPathNode))
			{
				return false;
			}
			WebEventPathNode node = (WebEventPathNode) that;
			isEqual = ((node.objectClassID == this.objectClassID) && (node.linkClassID == this.linkClassID)) && (node.linkDirection == this.linkDirection);
			return isEqual;
		}

		public override int GetHashCode()
		{
			// Direction is left out of the hash. For example, (3, 5, 0) and (3, 5, 1) both hash to
			// 8 but still compare unequal.
			return this.objectClassID + this.linkClassID;
		}

		private static int instanceCount;
		[JavaFlags(16)]
		public readonly int objectClassID;
		[JavaFlags(16)]
		public readonly int linkClassID;
		[JavaFlags(16)]
		public readonly int linkDirection;
	}
}

/*
 * Builds a chain of steps, each an object class, link class and direction, that should end at a
 * destination object class. Segments are added in order with addSegment, then end() seals the path
 * after checking that the last segment's object class equals the destination. Once the path is
 * sealed, any further addSegment or end call fails its assertion with code 21
 * (ERROR_HOOK_ALREADY_TERMINATED). getSegments copies the steps out for
 * WebEventTree.registerEventHook.
 */
namespace com.renvonix.objectWeb
{
	using System;
	using System.Runtime.CompilerServices;
	using com.fenvovio.jgl;
	using com.ms.vjsharp.cor;
	using com.ms.vjsharp.lang;
	using com.ms.wfc.core;

	public class WebEventPath : ObjectWebComponent
	{
		public WebEventPath(WebObjectClass objectClass)
		{
			this.segments = new com.fenvovio.jgl.Array();
			lock (typeof(WebEventPath))
			{
				instanceCount++;
			}
			// Only the class's ID is kept, so objectClass must be non-null.
			this.destinationObjectClassID = objectClass.objectClassID;
		}

		public static int getInstanceCount()
		{
			return instanceCount;
		}

		[JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public virtual WebEventPath addSegment(int objectClassID, int linkClassID, int linkDirection)
		{
			assert(!this.isTerminated, "addSegment", 0x15);
			this.segments.add(new WebEventPathNode(objectClassID, linkClassID, linkDirection));
			// Returning this allows chaining, as in new WebEventPath(c).addSegment(1, 2, 0).end().
			return this;
		}

		[JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public virtual WebEventPath end()
		{
			assert(!this.isTerminated, "end", 0x15);
			// An empty path skips the destination check and is accepted as sealed.
			if (!this.segments.isEmpty())
			{
				WebEventPathNode o = (WebEventPathNode) this.segments.back();
				// A mismatch fails with code 22 (ERROR_INVALID_EVENT_PATH).
				assert(o.objectClassID == this.destinationObjectClassID, "end", 0x16);
			}
			this.isTerminated = true;
			return this;
		}

		public override bool Equals(object that)
		{
			bool isEqual;
			if (!(that is WebEventPath))
			{
				return false;
			}
			WebEventPath path = (WebEventPath) that;
			// Equality compares only the segment sequences; the destination and the sealed flag
			// are ignored.
			isEqual = path.segments.equals(this.segments);
			return isEqual;
		}

		[JavaFlags(0)]
		public virtual WebEventPathNode[] getSegments()
		{
			int length = this.segments.size();
			if (length < 0)
			{
				throw new java.lang.NegativeArraySizeException();
			}
			WebEventPathNode[] anArray = new WebEventPathNode[length];
			this.segments.copyTo(anArray);
			return anArray;
		}

		private static int instanceCount;
		[JavaFlags(16)]
		public readonly int destinationObjectClassID;
		private readonly com.fenvovio.jgl.Array segments;
		private bool isTerminated;
	}
}

/*
 * Carries one class-level change notification: a TYPE_ value for add, remove or update, the object
 * class concerned, that object's component values and an object count. getObjectComponent resolves
 * a component ID to an array slot through the class, so the components array must follow the
 * class's index order. A static counter tallies every instance that is built.
 */
namespace com.renvonix.objectWeb
{
	using System.Runtime.CompilerServices;
	using com.ms.vjsharp.cor;

	public class WebClassEvent
	{
		[JavaFlags(0)]
		public WebClassEvent(int type, WebObjectClass objectClass, object[] components, int objectCount)
		{
			// The class-wide lock keeps concurrent constructors from losing increments of the
			// shared counter.
			lock (typeof(WebClassEvent))
			{
				instanceCount++;
			}
			this.type = type;
			this.objectClass = objectClass;
			this.components = components;
			this.objectCount = objectCount;
		}

		public static int getInstanceCount()
		{
			return instanceCount;
		}

		[JavaThrownExceptions("1;com/renvonix/objectWeb/ObjectWebException;")]
		public virtual object getObjectComponent(int componentID)
		{
			// The ID is translated to a position by the object class, and the array is then
			// indexed directly with that position.
			int componentIndex = this.objectClass.getComponentIndex(componentID);
			return this.components[componentIndex];
		}

		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		/// <summary>
		/// These are the possible values of the type field.
		/// </summary>
		public const int TYPE_ADD = 0;
		public const int TYPE_REMOVE = 1;
		public const int TYPE_UPDATE = 2;
		private static int instanceCount;
		public readonly int type;
		public readonly int objectCount;
		private readonly WebObjectClass objectClass;
		private readonly object[] components;
	}
}

namespace com.renvonix.net.core
{
	/// <summary>
	/// Reads the objects of a message from a peer: only the program's own serializable classes and arrays
	/// of these, of primitives and of objects are admitted; any other class that the stream names is
	/// refused before an object of it is made.
	/// </summary>
	public class NetObjectInputStream : java.io.ObjectInputStream
	{
		public NetObjectInputStream(java.io.InputStream stream) : base(stream)
		{
		}

		public override java.lang.Class resolveClass(java.io.ObjectStreamClass description)
		{
			java.lang.Class resolved = base.resolveClass(description);
			System.Type type = java.lang.Class.ToType(resolved);
			while (type.IsArray)
			{
				type = type.GetElementType();
			}
			// As in Java, a class is serializable when it or a superclass is.
			bool serializable = false;
			for (System.Type c = type; c != null && c != typeof(object); c = c.BaseType)
			{
				serializable |= c.IsSerializable || typeof(java.io.Serializable).IsAssignableFrom(c);
			}
			if (type.IsPrimitive || type == typeof(object) || (serializable && type.FullName.StartsWith("com.renvonix.")))
			{
				return resolved;
			}
			throw new java.io.InvalidClassException(description.getName());
		}
	}
}

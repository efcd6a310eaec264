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
			// An object of a class that is not serializable is refused by the stream itself.
			if (type.IsPrimitive || type == typeof(object) || type.FullName.StartsWith("com.renvonix."))
			{
				return resolved;
			}
			throw new java.io.InvalidClassException(description.getName());
		}
	}
}

// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	/// <summary>
	/// What ObjectOutputStream and ObjectInputStream share: the tags of this stand-in's own stream format
	/// (not Java's wire format; both ends are this runtime), and which fields of a class are written.
	/// A field is written unless it is static, [NonSerialized], or Java transient (JavaFlags bit 0x80).
	/// A class's private writeObject(ObjectOutputStream)/readObject(ObjectInputStream) replace its default fields.
	/// A .NET-serializable class of the program that is not java.io.Serializable but implements ISerializable
	/// (RemoteFile, SerializableTime, ...) goes the .NET way, as the J# runtime's streams took such classes:
	/// the entries of its GetObjectData are written, and its (SerializationInfo, StreamingContext) constructor reads them.
	/// </summary>
	internal static class ObjectStreams
	{
		internal const int Magic = 0x4A534F53; // "JSOS"

		internal const sbyte TagNull = 0, TagHandle = 1, TagString = 2, TagArray = 3, TagPrimitive = 4, TagObject = 5, TagExternal = 6, TagEnum = 7, TagClass = 8, TagDotNet = 9;

		private const System.Reflection.BindingFlags Declared = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly;

		private static readonly System.Collections.Generic.Dictionary<System.Type, System.Reflection.FieldInfo[]> fieldCache = new System.Collections.Generic.Dictionary<System.Type, System.Reflection.FieldInfo[]>();

		internal static System.Reflection.FieldInfo[] fields(System.Type t)
		{
			lock (fieldCache)
			{
				System.Reflection.FieldInfo[] r;
				if (!fieldCache.TryGetValue(t, out r))
				{
					System.Collections.Generic.List<System.Reflection.FieldInfo> list = new System.Collections.Generic.List<System.Reflection.FieldInfo>();
					foreach (System.Reflection.FieldInfo f in t.GetFields(Declared))
					{
						if (f.IsNotSerialized || f.IsLiteral || typeof(System.Delegate).IsAssignableFrom(f.FieldType) || f.FieldType.IsPointer)
						{
							continue;
						}
						object[] flags = f.GetCustomAttributes(typeof(com.ms.vjsharp.cor.JavaFlagsAttribute), false);
						if (flags.Length > 0 && (((com.ms.vjsharp.cor.JavaFlagsAttribute)flags[0]).Flags & 0x80) != 0)
						{
							continue;
						}
						list.Add(f);
					}
					list.Sort((a, b) => string.CompareOrdinal(a.Name, b.Name));
					fieldCache[t] = r = list.ToArray();
				}
				return r;
			}
		}

		/// <summary>The classes of the object from the top-most serializable one down to its own.</summary>
		internal static System.Collections.Generic.List<System.Type> hierarchy(System.Type t)
		{
			System.Collections.Generic.List<System.Type> list = new System.Collections.Generic.List<System.Type>();
			// A throwable's .NET exception state (stack traces of this process) is not written; its
			// message and cause are Throwable's own fields.
			for (System.Type c = t; c != null && c != typeof(object) && c != typeof(System.Exception); c = c.BaseType)
			{
				list.Insert(0, c);
			}
			return list;
		}

		internal static System.Reflection.MethodInfo hook(System.Type t, string name, System.Type streamType)
		{
			return t.GetMethod(name, Declared, null, new System.Type[] { streamType }, null);
		}

		/// <summary>
		/// As in Java, a class is serializable when it or a superclass is: [Serializable] is not
		/// inherited in .NET, so the program's own superclasses are looked at (.NET's only for
		/// the class itself).
		/// </summary>
		internal static bool serializable(System.Type t)
		{
			for (System.Type c = t; c != null && c != typeof(object); c = c.BaseType)
			{
				if (typeof(Serializable).IsAssignableFrom(c) || (c.IsSerializable && (c == t || !c.Assembly.GlobalAssemblyCache)))
				{
					return true;
				}
			}
			return false;
		}

		internal static bool dotNetSerializable(System.Type t)
		{
			return typeof(System.Runtime.Serialization.ISerializable).IsAssignableFrom(t) && !typeof(Serializable).IsAssignableFrom(t) && !t.Assembly.GlobalAssemblyCache;
		}

		internal static readonly System.Runtime.Serialization.StreamingContext Context = new System.Runtime.Serialization.StreamingContext(System.Runtime.Serialization.StreamingContextStates.Other);

		internal static System.Type findType(string name)
		{
			System.Type t = System.Type.GetType(name, false);
			if (t != null)
			{
				return t;
			}
			int comma = name.IndexOf(',');
			string simple = comma < 0 ? name : name.Substring(0, comma);
			foreach (System.Reflection.Assembly a in System.AppDomain.CurrentDomain.GetAssemblies())
			{
				t = a.GetType(simple, false);
				if (t != null)
				{
					return t;
				}
			}
			throw new InvalidClassException(name);
		}
	}
}

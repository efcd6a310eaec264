// Stand-in for the J# runtime (vjslib), written for this project: java.lang.Class over a global::System.Type.
namespace java.lang
{
	public sealed class Class
	{
		private static readonly global::System.Collections.Generic.Dictionary<global::System.Type, Class> classes = new global::System.Collections.Generic.Dictionary<global::System.Type, Class>();

		private readonly global::System.Type type;

		private Class(global::System.Type type) => this.type = type;

		public static Class FromType(global::System.Type type)
		{
			if (type == null)
			{
				return null;
			}
			lock (classes)
			{
				if (!classes.TryGetValue(type, out Class c))
				{
					classes[type] = c = new Class(type);
				}
				return c;
			}
		}

		public static global::System.Type ToType(Class c) => c?.type;

		/// <summary>Finds a class by its dotted name (inner classes with '$' or '+') in every loaded assembly, then in the
		/// assemblies not yet loaded beside this runtime's own (the program's folder).</summary>
		public static Class forName(string className)
		{
			if (className == null)
			{
				throw new NullPointerException();
			}
			string name = className.Replace('$', '+');
			global::System.Type t = global::System.Type.GetType(name, false);
			if (t == null)
			{
				foreach (global::System.Reflection.Assembly assembly in global::System.AppDomain.CurrentDomain.GetAssemblies())
				{
					t = assembly.GetType(name, false);
					if (t != null)
					{
						break;
					}
				}
			}
			if (t == null)
			{
				t = fromProgramFolder(name);
			}
			if (t == null)
			{
				throw new ClassNotFoundException(className);
			}
			return FromType(t);
		}

		private static global::System.Type fromProgramFolder(string name)
		{
			global::System.Collections.Generic.HashSet<string> loaded = new global::System.Collections.Generic.HashSet<string>(global::System.StringComparer.OrdinalIgnoreCase);
			foreach (global::System.Reflection.Assembly assembly in global::System.AppDomain.CurrentDomain.GetAssemblies())
			{
				loaded.Add(assembly.GetName().Name);
			}
			foreach (string file in global::System.IO.Directory.GetFiles(global::System.IO.Path.GetDirectoryName(typeof(Class).Assembly.Location), "*.dll"))
			{
				if (!loaded.Contains(global::System.IO.Path.GetFileNameWithoutExtension(file)))
				{
					try
					{
						global::System.Type t = global::System.Reflection.Assembly.LoadFrom(file).GetType(name, false);
						if (t != null)
						{
							return t;
						}
					}
					catch (global::System.Exception)
					{
						// not a loadable assembly (a native library): skipped
					}
				}
			}
			return null;
		}

		public string getName() => type.FullName.Replace('+', '$');

		private const global::System.Reflection.BindingFlags PublicMembers = global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Static | global::System.Reflection.BindingFlags.FlattenHierarchy;

		/// <summary>The public fields, inherited ones included.</summary>
		public java.lang.reflect.Field[] getFields()
		{
			global::System.Reflection.FieldInfo[] fs = type.GetFields(PublicMembers);
			java.lang.reflect.Field[] result = new java.lang.reflect.Field[fs.Length];
			for (int i = 0; i < fs.Length; i++)
			{
				result[i] = new java.lang.reflect.Field(fs[i]);
			}
			return result;
		}

		/// <summary>The public methods, inherited ones included.</summary>
		public java.lang.reflect.Method[] getMethods()
		{
			global::System.Reflection.MethodInfo[] ms = type.GetMethods(PublicMembers);
			java.lang.reflect.Method[] result = new java.lang.reflect.Method[ms.Length];
			for (int i = 0; i < ms.Length; i++)
			{
				result[i] = new java.lang.reflect.Method(ms[i]);
			}
			return result;
		}

		/// <summary>The public field of that name, inherited ones included.</summary>
		public java.lang.reflect.Field getField(string name)
		{
			global::System.Reflection.FieldInfo f = type.GetField(name, PublicMembers);
			if (f == null)
			{
				throw new NoSuchFieldException(name);
			}
			return new java.lang.reflect.Field(f);
		}

		public object newInstance() => global::System.Activator.CreateInstance(type);

		public bool isInstance(object obj) => type.IsInstanceOfType(obj);

		public bool isAssignableFrom(Class other) => type.IsAssignableFrom(other.type);

		public bool isArray() => type.IsArray;

		public bool isPrimitive() => type.IsPrimitive;

		public Class getSuperclass() => type.IsInterface ? null : FromType(type.BaseType);

		public Class[] getInterfaces()
		{
			global::System.Type[] all = type.GetInterfaces();
			Class[] r = new Class[all.Length];
			for (int i = 0; i < all.Length; i++)
			{
				r[i] = FromType(all[i]);
			}
			return r;
		}

		private static global::System.Type[] types(Class[] parameterTypes)
		{
			global::System.Type[] r = new global::System.Type[parameterTypes == null ? 0 : parameterTypes.Length];
			for (int i = 0; i < r.Length; i++)
			{
				r[i] = parameterTypes[i].type;
			}
			return r;
		}

		/// <summary>The public method of that name and parameter classes (inherited ones included).</summary>
		public java.lang.reflect.Method getMethod(string name, Class[] parameterTypes)
		{
			global::System.Reflection.MethodInfo m = type.GetMethod(name, global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Static, null, types(parameterTypes), null);
			if (m == null)
			{
				throw new NoSuchMethodException(getName() + "." + name);
			}
			return new java.lang.reflect.Method(m);
		}

		public java.lang.reflect.Constructor getConstructor(Class[] parameterTypes)
		{
			global::System.Reflection.ConstructorInfo c = type.GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance, null, types(parameterTypes), null);
			if (c == null)
			{
				throw new NoSuchMethodException(getName() + ".<init>");
			}
			return new java.lang.reflect.Constructor(c);
		}

		public java.lang.reflect.Constructor getDeclaredConstructor(Class[] parameterTypes)
		{
			global::System.Reflection.ConstructorInfo c = type.GetConstructor(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance, null, types(parameterTypes), null);
			if (c == null)
			{
				throw new NoSuchMethodException(getName() + ".<init>");
			}
			return new java.lang.reflect.Constructor(c);
		}

		public ClassLoader getClassLoader() => ClassLoader.getSystemClassLoader();

		/// <summary>A resource beside this class: an embedded resource of its assembly, else a file under the program folder.</summary>
		public java.io.InputStream getResourceAsStream(string name)
		{
			if (name == null)
			{
				return null;
			}
			string rel = name.StartsWith("/") || type.Namespace == null ? name.TrimStart('/') : type.Namespace.Replace('.', '/') + "/" + name;
			foreach (string r in type.Assembly.GetManifestResourceNames())
			{
				if (r == rel.Replace('/', '.') || r.EndsWith("." + name.TrimStart('/').Replace('/', '.')))
				{
					return new java.io.InputStream.NetStream(type.Assembly.GetManifestResourceStream(r));
				}
			}
			return ClassLoader.getSystemResourceAsStream(rel);
		}


		public override string ToString() => (type.IsInterface ? "interface " : "class ") + getName();
	}
}

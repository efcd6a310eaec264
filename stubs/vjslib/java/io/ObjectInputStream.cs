// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	/// <summary>java.io.ObjectInputStream: reads what ObjectOutputStream wrote, rebuilding shared objects once. See ObjectStreams.</summary>
	public class ObjectInputStream : InputStream, ObjectInput
	{
		private readonly DataInputStream input;

		private readonly global::System.Collections.Generic.List<object> handles = new global::System.Collections.Generic.List<object>();

		private object currentObject;

		private global::System.Type currentClass;

		public ObjectInputStream(InputStream @in)
		{
			input = new DataInputStream(@in);
			if (input.readInt() != ObjectStreams.Magic)
			{
				throw new StreamCorruptedException("invalid stream header");
			}
		}

		private bool resolveEnabled;

		/// <summary>Lets resolveObject swap each object read; returns the previous setting.</summary>
		public virtual bool enableResolveObject(bool enable)
		{
			bool previous = resolveEnabled;
			resolveEnabled = enable;
			return previous;
		}

		/// <summary>The object to hand out in place of <paramref name="obj"/>; itself unless a subclass swaps it.</summary>
		public virtual object resolveObject(object obj) => obj;

		/// <summary>The class of a written class description, found by its name.</summary>
		public virtual java.lang.Class resolveClass(ObjectStreamClass desc) => java.lang.Class.FromType(ObjectStreams.findType(desc.getName()));

		/// <summary>The class that the stream names next, found through resolveClass, as Java finds every class of a stream.</summary>
		private global::System.Type readClass() => java.lang.Class.ToType(resolveClass(new ObjectStreamClass(input.readUTF())));

		/// <summary>The class of an object that the stream holds next: as in Java, one that is not serializable is refused before an object of it is made.</summary>
		private global::System.Type readSerializableClass()
		{
			global::System.Type t = readClass();
			if (!ObjectStreams.serializable(t))
			{
				throw new InvalidClassException(t.FullName);
			}
			return t;
		}

		public object readObject()
		{
			sbyte tag = input.readByte();
			switch (tag)
			{
				case ObjectStreams.TagNull:
					return null;
				case ObjectStreams.TagHandle:
					{
						int h = input.readInt();
						if (h < 0 || h >= handles.Count)
						{
							throw new StreamCorruptedException("invalid handle " + h);
						}
						return handles[h];
					}
				case ObjectStreams.TagPrimitive:
					return readPrimitive();
				case ObjectStreams.TagEnum:
					{
						global::System.Type t = readClass();
						return global::System.Enum.ToObject(t, input.readLong());
					}
				case ObjectStreams.TagString:
					{
						string s = readLongString();
						handles.Add(s);
						return s;
					}
				case ObjectStreams.TagClass:
					{
						java.lang.Class c = java.lang.Class.FromType(readClass());
						handles.Add(c);
						return c;
					}
				case ObjectStreams.TagArray:
					{
						global::System.Type t = readClass();
						int length = input.readInt();
						global::System.Type e = t.GetElementType();
						global::System.Array a = global::System.Array.CreateInstance(e, length);
						handles.Add(a);
						if (e == typeof(sbyte) || e == typeof(byte))
						{
							input.readFully((sbyte[])a, 0, length);
						}
						else
						{
							for (int i = 0; i < length; i++)
							{
								a.SetValue(e.IsPrimitive ? readPrimitive() : readObject(), i);
							}
						}
						return a;
					}
				case ObjectStreams.TagExternal:
					{
						global::System.Type t = readSerializableClass();
						object obj = global::System.Activator.CreateInstance(t, true);
						handles.Add(obj);
						((Externalizable)obj).readExternal(this);
						return obj;
					}
				case ObjectStreams.TagDotNet:
					{
						global::System.Type t = readSerializableClass();
						object obj = global::System.Runtime.Serialization.FormatterServices.GetUninitializedObject(t);
						handles.Add(obj);
						global::System.Runtime.Serialization.SerializationInfo info = new global::System.Runtime.Serialization.SerializationInfo(t, new global::System.Runtime.Serialization.FormatterConverter());
						for (int n = input.readInt(); n > 0; n--)
						{
							string name = input.readUTF();
							global::System.Type type = ObjectStreams.findType(input.readUTF());
							info.AddValue(name, readObject(), type);
						}
						global::System.Reflection.ConstructorInfo constructor = t.GetConstructor(global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic, null, new global::System.Type[] { typeof(global::System.Runtime.Serialization.SerializationInfo), typeof(global::System.Runtime.Serialization.StreamingContext) }, null);
						if (constructor == null)
						{
							throw new InvalidClassException(t.FullName);
						}
						try
						{
							constructor.Invoke(obj, new object[] { info, ObjectStreams.Context });
						}
						catch (global::System.Reflection.TargetInvocationException ex)
						{
							throw com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex.InnerException);
						}
						return resolved(obj);
					}
				case ObjectStreams.TagObject:
					{
						global::System.Type t = readSerializableClass();
						object obj = global::System.Runtime.Serialization.FormatterServices.GetUninitializedObject(t);
						handles.Add(obj);
						object savedObject = currentObject;
						global::System.Type savedClass = currentClass;
						try
						{
							foreach (global::System.Type c in ObjectStreams.hierarchy(t))
							{
								currentObject = obj;
								currentClass = c;
								global::System.Reflection.MethodInfo hook = ObjectStreams.hook(c, "readObject", typeof(ObjectInputStream));
								if (hook != null)
								{
									try
									{
										hook.Invoke(obj, new object[] { this });
									}
									catch (global::System.Reflection.TargetInvocationException ex)
									{
										throw com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(ex.InnerException);
									}
								}
								else
								{
									readFields(obj, c);
								}
							}
						}
						finally
						{
							currentObject = savedObject;
							currentClass = savedClass;
						}
						return resolved(obj);
					}
			}
			throw new StreamCorruptedException("invalid type code " + tag);
		}

		private object resolved(object obj)
		{
			if (resolveEnabled)
			{
				object resolved = resolveObject(obj);
				handles[handles.FindIndex(h => ReferenceEquals(h, obj))] = resolved;
				return resolved;
			}
			return obj;
		}

		private void readFields(object obj, global::System.Type c)
		{
			foreach (global::System.Reflection.FieldInfo f in ObjectStreams.fields(c))
			{
				object v = f.FieldType.IsPrimitive ? readPrimitive() : readObject();
				f.SetValue(obj, v);
			}
		}

		/// <summary>Reads the fields of the class whose readObject hook is running.</summary>
		public void defaultReadObject()
		{
			if (currentObject == null)
			{
				throw new NotActiveException("not in call to readObject");
			}
			readFields(currentObject, currentClass);
		}

		private string readLongString()
		{
			int n = input.readInt();
			char[] chars = new char[n];
			for (int i = 0; i < n; i++)
			{
				chars[i] = input.readChar();
			}
			return new string(chars);
		}

		private object readPrimitive()
		{
			char code = (char)input.readByte();
			switch (code)
			{
				case 'Z': return input.readBoolean();
				case 'B': return input.readByte();
				case 'b': return (byte)input.readByte();
				case 'C': return input.readChar();
				case 'S': return input.readShort();
				case 's': return (ushort)input.readShort();
				case 'I': return input.readInt();
				case 'i': return (uint)input.readInt();
				case 'J': return input.readLong();
				case 'j': return (ulong)input.readLong();
				case 'F': return input.readFloat();
				case 'D': return input.readDouble();
				case 'M': return decimal.Parse(readLongString(), global::System.Globalization.CultureInfo.InvariantCulture);
				case 'P': return new global::System.IntPtr(input.readLong());
				case 'p': return new global::System.UIntPtr((ulong)input.readLong());
			}
			throw new StreamCorruptedException("invalid primitive code " + code);
		}

		public override int read() => input.read();

		public override int read(sbyte[] b, int off, int len) => input.read(b, off, len);

		public override int read(sbyte[] b) => input.read(b, 0, b.Length);

		public override long skip(long n) => input.skip(n);

		public override int available() => input.available();

		public override void close() => input.close();

		public void readFully(sbyte[] b) => input.readFully(b);

		public void readFully(sbyte[] b, int off, int len) => input.readFully(b, off, len);

		public bool readBoolean() => input.readBoolean();

		public sbyte readByte() => input.readByte();

		public int readUnsignedByte() => input.readUnsignedByte();

		public short readShort() => input.readShort();

		public int readUnsignedShort() => input.readUnsignedShort();

		public char readChar() => input.readChar();

		public int readInt() => input.readInt();

		public long readLong() => input.readLong();

		public float readFloat() => input.readFloat();

		public double readDouble() => input.readDouble();

		public string readLine() => input.readLine();

		public string readUTF() => input.readUTF();
	}
}

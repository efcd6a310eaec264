// Stand-in for the J# runtime (vjslib), written for this project.
namespace java.io
{
	/// <summary>java.io.ObjectOutputStream: writes primitives and object graphs (shared objects once, by handle). See ObjectStreams for the format.</summary>
	public class ObjectOutputStream : OutputStream, ObjectOutput
	{
		private readonly DataOutputStream output;

		private readonly global::System.Collections.Generic.Dictionary<object, int> handles = new global::System.Collections.Generic.Dictionary<object, int>(ReferenceComparer.Instance);

		private object currentObject;

		private global::System.Type currentClass;

		public ObjectOutputStream(OutputStream @out)
		{
			output = new DataOutputStream(@out);
			output.writeInt(ObjectStreams.Magic);
		}

		private sealed class ReferenceComparer : global::System.Collections.Generic.IEqualityComparer<object>
		{
			internal static readonly ReferenceComparer Instance = new ReferenceComparer();

			public new bool Equals(object a, object b) => ReferenceEquals(a, b);

			public int GetHashCode(object o) => global::System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o);
		}

		private bool replaceEnabled;

		/// <summary>Lets replaceObject swap each object before it is written; returns the previous setting.</summary>
		public virtual bool enableReplaceObject(bool enable)
		{
			bool previous = replaceEnabled;
			replaceEnabled = enable;
			return previous;
		}

		/// <summary>The object to write in place of <paramref name="obj"/>; itself unless a subclass swaps it.</summary>
		public virtual object replaceObject(object obj) => obj;

		public void writeObject(object obj)
		{
			if (replaceEnabled && obj != null)
			{
				obj = replaceObject(obj);
			}
			if (obj == null)
			{
				output.writeByte(ObjectStreams.TagNull);
				return;
			}
			global::System.Type t = obj.GetType();
			if (t.IsPrimitive || obj is decimal)
			{
				output.writeByte(ObjectStreams.TagPrimitive);
				writePrimitive(obj);
				return;
			}
			if (t.IsEnum)
			{
				output.writeByte(ObjectStreams.TagEnum);
				output.writeUTF(t.AssemblyQualifiedName);
				output.writeLong(global::System.Convert.ToInt64(obj, global::System.Globalization.CultureInfo.InvariantCulture));
				return;
			}
			int handle;
			if (handles.TryGetValue(obj, out handle))
			{
				output.writeByte(ObjectStreams.TagHandle);
				output.writeInt(handle);
				return;
			}
			if (obj is string)
			{
				handles[obj] = handles.Count;
				output.writeByte(ObjectStreams.TagString);
				writeLongString((string)obj);
				return;
			}
			if (obj is java.lang.Class)
			{
				handles[obj] = handles.Count;
				output.writeByte(ObjectStreams.TagClass);
				output.writeUTF(java.lang.Class.ToType((java.lang.Class)obj).AssemblyQualifiedName);
				return;
			}
			if (obj is global::System.Array)
			{
				global::System.Array a = (global::System.Array)obj;
				handles[obj] = handles.Count;
				output.writeByte(ObjectStreams.TagArray);
				output.writeUTF(t.AssemblyQualifiedName);
				output.writeInt(a.Length);
				global::System.Type e = t.GetElementType();
				if (e == typeof(sbyte) || e == typeof(byte))
				{
					output.write((sbyte[])a, 0, a.Length);
				}
				else
				{
					for (int i = 0; i < a.Length; i++)
					{
						if (e.IsPrimitive)
						{
							writePrimitive(a.GetValue(i));
						}
						else
						{
							writeObject(a.GetValue(i));
						}
					}
				}
				return;
			}
			if (!ObjectStreams.serializable(t))
			{
				throw new NotSerializableException(t.FullName);
			}
			handles[obj] = handles.Count;
			if (obj is Externalizable)
			{
				output.writeByte(ObjectStreams.TagExternal);
				output.writeUTF(t.AssemblyQualifiedName);
				((Externalizable)obj).writeExternal(this);
				return;
			}
			if (ObjectStreams.dotNetSerializable(t))
			{
				global::System.Runtime.Serialization.SerializationInfo info = new global::System.Runtime.Serialization.SerializationInfo(t, new global::System.Runtime.Serialization.FormatterConverter());
				((global::System.Runtime.Serialization.ISerializable)obj).GetObjectData(info, ObjectStreams.Context);
				output.writeByte(ObjectStreams.TagDotNet);
				output.writeUTF(t.AssemblyQualifiedName);
				output.writeInt(info.MemberCount);
				foreach (global::System.Runtime.Serialization.SerializationEntry entry in info)
				{
					output.writeUTF(entry.Name);
					output.writeUTF(entry.ObjectType.AssemblyQualifiedName);
					writeObject(entry.Value);
				}
				return;
			}
			output.writeByte(ObjectStreams.TagObject);
			output.writeUTF(t.AssemblyQualifiedName);
			object savedObject = currentObject;
			global::System.Type savedClass = currentClass;
			try
			{
				foreach (global::System.Type c in ObjectStreams.hierarchy(t))
				{
					currentObject = obj;
					currentClass = c;
					global::System.Reflection.MethodInfo hook = ObjectStreams.hook(c, "writeObject", typeof(ObjectOutputStream));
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
						writeFields(obj, c);
					}
				}
			}
			finally
			{
				currentObject = savedObject;
				currentClass = savedClass;
			}
		}

		private void writeFields(object obj, global::System.Type c)
		{
			foreach (global::System.Reflection.FieldInfo f in ObjectStreams.fields(c))
			{
				object v = f.GetValue(obj);
				if (f.FieldType.IsPrimitive)
				{
					writePrimitive(v);
				}
				else
				{
					writeObject(v);
				}
			}
		}

		/// <summary>Writes the fields of the class whose writeObject hook is running.</summary>
		public void defaultWriteObject()
		{
			if (currentObject == null)
			{
				throw new NotActiveException("not in call to writeObject");
			}
			writeFields(currentObject, currentClass);
		}

		private void writeLongString(string s)
		{
			output.writeInt(s.Length);
			output.writeChars(s);
		}

		private void writePrimitive(object v)
		{
			switch (global::System.Type.GetTypeCode(v.GetType()))
			{
				case global::System.TypeCode.Boolean: output.writeByte('Z'); output.writeBoolean((bool)v); break;
				case global::System.TypeCode.SByte: output.writeByte('B'); output.writeByte((sbyte)v); break;
				case global::System.TypeCode.Byte: output.writeByte('b'); output.writeByte((byte)v); break;
				case global::System.TypeCode.Char: output.writeByte('C'); output.writeChar((char)v); break;
				case global::System.TypeCode.Int16: output.writeByte('S'); output.writeShort((short)v); break;
				case global::System.TypeCode.UInt16: output.writeByte('s'); output.writeShort((ushort)v); break;
				case global::System.TypeCode.Int32: output.writeByte('I'); output.writeInt((int)v); break;
				case global::System.TypeCode.UInt32: output.writeByte('i'); output.writeInt((int)(uint)v); break;
				case global::System.TypeCode.Int64: output.writeByte('J'); output.writeLong((long)v); break;
				case global::System.TypeCode.UInt64: output.writeByte('j'); output.writeLong((long)(ulong)v); break;
				case global::System.TypeCode.Single: output.writeByte('F'); output.writeFloat((float)v); break;
				case global::System.TypeCode.Double: output.writeByte('D'); output.writeDouble((double)v); break;
				case global::System.TypeCode.Decimal: output.writeByte('M'); writeLongString(((decimal)v).ToString(global::System.Globalization.CultureInfo.InvariantCulture)); break;
				default:
					if (v is global::System.IntPtr)
					{
						output.writeByte('P');
						output.writeLong(((global::System.IntPtr)v).ToInt64());
						break;
					}
					if (v is global::System.UIntPtr)
					{
						output.writeByte('p');
						output.writeLong((long)((global::System.UIntPtr)v).ToUInt64());
						break;
					}
					throw new NotSerializableException(v.GetType().FullName);
			}
		}

		public override void write(int b) => output.write(b);

		public override void write(sbyte[] b, int off, int len) => output.write(b, off, len);

		public override void write(sbyte[] b) => output.write(b, 0, b.Length);

		public override void flush() => output.flush();

		public override void close()
		{
			output.flush();
			output.close();
		}

		public void reset() => handles.Clear();

		public void writeBoolean(bool v) => output.writeBoolean(v);

		public void writeByte(int v) => output.writeByte(v);

		public void writeShort(int v) => output.writeShort(v);

		public void writeChar(int v) => output.writeChar(v);

		public void writeInt(int v) => output.writeInt(v);

		public void writeLong(long v) => output.writeLong(v);

		public void writeFloat(float v) => output.writeFloat(v);

		public void writeDouble(double v) => output.writeDouble(v);

		public void writeBytes(string s) => output.writeBytes(s);

		public void writeChars(string s) => output.writeChars(s);

		public void writeUTF(string s) => output.writeUTF(s);
	}
}

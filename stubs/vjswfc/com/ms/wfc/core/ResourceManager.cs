// Stand-in for WFC (com.ms.wfc.core), written for this project: the naming of localized resource files, and the
// resources of one base name that a resource tool builds and saves. The file layout is the one com.renvonix's
// Localizer reads: the property count, the base name, a header int, the version, the table of value classes, then
// each property's name, class index and value (strings and boxed primitives as such, any other value as its byte
// count and the bytes its IPersistable.save writes).
namespace com.ms.wfc.core
{
	public class ResourceManager
	{
		private readonly ResourceSet resources = new ResourceSet();

		private string baseName;

		/// <summary>The file name of a base resource file for a locale: base + '_' + the locale's three-letter Windows
		/// language name + ".resources" (e.g. "App_deu.resources"); a base with an extension keeps it.</summary>
		public static string getLocaleFileNameFromBase(global::com.ms.wfc.app.Locale locale, string baseFileName)
		{
			string name = "_" + locale.toCulture().ThreeLetterWindowsLanguageName.ToLowerInvariant();
			int dot = baseFileName.LastIndexOf('.');
			return dot < 0 ? baseFileName + name + ".resources" : baseFileName.Substring(0, dot) + name + baseFileName.Substring(dot);
		}

		public ResourceManager()
		{
		}

		/// <summary>Reads the resources that saveAllProperties wrote.</summary>
		public ResourceManager(global::com.ms.wfc.io.IDataStream stream)
		{
			int count = stream.readInt();
			baseName = stream.readString();
			stream.readInt();
			stream.readInt();
			global::java.lang.Class[] classes = new global::java.lang.Class[stream.readInt()];
			for (int i = 0; i < classes.Length; i++)
			{
				classes[i] = global::java.lang.Class.forName(stream.readString());
			}
			for (int i = 0; i < count; i++)
			{
				string name = stream.readString();
				resources.setProperty(name, readValue(global::java.lang.Class.ToType(classes[stream.readInt()]), stream));
			}
		}

		/// <summary>Whether saveAllProperties can store the value.</summary>
		public static bool getValidData(object value)
		{
			return value is global::com.ms.wfc.io.IPersistable || value is string || value is global::java.lang.Integer || value is global::java.lang.Long
				|| value is global::java.lang.Boolean || value is global::java.lang.Character || value is global::java.lang.Byte
				|| value is global::java.lang.Short || value is global::java.lang.Float || value is global::java.lang.Double;
		}

		public virtual bool containsProperty(string name) => resources.contains(name);

		public virtual object getProperty(string name) => resources.getProperty(name);

		public virtual void setProperty(string name, object value) => resources.setProperty(name, value);

		public virtual string[] getNames() => resources.getNames();

		public virtual string getBaseName() => baseName;

		public virtual void setBaseName(string baseName) => this.baseName = baseName;

		/// <summary>Writes the resources to baseName.resources in the directory (replacing the file).</summary>
		public virtual void saveAllProperties(string directory, string baseName)
		{
			global::com.ms.wfc.io.File file = new global::com.ms.wfc.io.File(System.IO.Path.Combine(directory, baseName + ".resources"), (int)System.IO.FileMode.Create, global::com.ms.wfc.io.FileAccess.WRITE);
			try
			{
				string[] names = resources.getNames();
				object[] values = resources.getProperties();
				System.Collections.Generic.List<System.Type> classes = new System.Collections.Generic.List<System.Type>();
				foreach (object value in values)
				{
					if (!classes.Contains(value.GetType()))
					{
						classes.Add(value.GetType());
					}
				}
				file.writeInt(names.Length);
				file.writeString(baseName);
				file.writeInt(0);
				file.writeInt(0);
				file.writeInt(classes.Count);
				foreach (System.Type type in classes)
				{
					file.writeString(global::java.lang.Class.FromType(type).getName());
				}
				for (int i = 0; i < names.Length; i++)
				{
					file.writeString(names[i]);
					file.writeInt(classes.IndexOf(values[i].GetType()));
					writeValue(values[i], file);
				}
			}
			finally
			{
				file.close();
			}
		}

		private static void writeValue(object value, global::com.ms.wfc.io.IDataStream stream)
		{
			if (value is global::com.ms.wfc.io.IPersistable)
			{
				global::com.ms.wfc.io.MemoryStream bytes = new global::com.ms.wfc.io.MemoryStream();
				((global::com.ms.wfc.io.IPersistable)value).save(bytes);
				stream.writeLong(bytes.getLength());
				bytes.writeTo((global::com.ms.wfc.io.IByteStream)stream);
			}
			else if (value is string) stream.writeString((string)value);
			else if (value is global::java.lang.Integer) stream.writeInt(((global::java.lang.Integer)value).intValue());
			else if (value is global::java.lang.Long) stream.writeLong(((global::java.lang.Long)value).longValue());
			else if (value is global::java.lang.Boolean) stream.writeBoolean(((global::java.lang.Boolean)value).booleanValue());
			else if (value is global::java.lang.Character) stream.writeChar(((global::java.lang.Character)value).charValue());
			else if (value is global::java.lang.Byte) stream.writeByte(((global::java.lang.Byte)value).byteValue());
			else if (value is global::java.lang.Short) stream.writeShort(((global::java.lang.Short)value).shortValue());
			else if (value is global::java.lang.Float) stream.writeFloat(((global::java.lang.Float)value).floatValue());
			else if (value is global::java.lang.Double) stream.writeDouble(((global::java.lang.Double)value).doubleValue());
		}

		private static object readValue(System.Type type, global::com.ms.wfc.io.IDataStream stream)
		{
			if (type == typeof(string)) return stream.readString();
			if (type == typeof(global::java.lang.Integer)) return new global::java.lang.Integer(stream.readInt());
			if (type == typeof(global::java.lang.Long)) return new global::java.lang.Long(stream.readLong());
			if (type == typeof(global::java.lang.Boolean)) return new global::java.lang.Boolean(stream.readBoolean());
			if (type == typeof(global::java.lang.Character)) return new global::java.lang.Character(stream.readChar());
			if (type == typeof(global::java.lang.Byte)) return new global::java.lang.Byte(stream.readByte());
			if (type == typeof(global::java.lang.Short)) return new global::java.lang.Short(stream.readShort());
			if (type == typeof(global::java.lang.Float)) return new global::java.lang.Float(stream.readFloat());
			if (type == typeof(global::java.lang.Double)) return new global::java.lang.Double(stream.readDouble());
			int size = (int)stream.readLong();
			return System.Activator.CreateInstance(type, new global::com.ms.wfc.io.MemoryStream((global::com.ms.wfc.io.IByteStream)stream, size));
		}
	}
}

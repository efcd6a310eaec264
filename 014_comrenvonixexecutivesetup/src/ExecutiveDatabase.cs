/*
 * Keeps a string-keyed table of serializable objects in memory and persists the whole table to one
 * file with BinaryFormatter. The constructor loads the file once, after which reads use only the
 * in-memory table. Every store or remove rewrites the entire file from that table. On load, the
 * nested Binder resolves each type by the simple assembly name among already loaded assemblies,
 * ignoring version.
 */
namespace com.renvonix.executive.setup
{
	using System;
	using SerializationBinder = System.Runtime.Serialization.SerializationBinder;
	using ISerializable = System.Runtime.Serialization.ISerializable;
	using System.Runtime.CompilerServices;
	using System.Runtime.Serialization.Formatters.Binary;

	
	public partial class ExecutiveDatabase : System.Object
	{
		
		public readonly System.IO.FileInfo databaseFile;
		private readonly Executive executive;
		private readonly System.Collections.Hashtable objectMap;
		private const long serialVersionUID = 1L;
		
		public ExecutiveDatabase(Executive executive, System.IO.FileInfo databaseFile)
		{
			this.executive = executive;
			this.databaseFile = databaseFile;
			// databaseFile must be assigned before this call, since readMapFromFile opens it.
			objectMap = readMapFromFile();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual System.Runtime.Serialization.ISerializable getObject(System.String objectKey, System.Runtime.Serialization.ISerializable defaultObject)
		{
			try
			{
				// A key stored with a null value returns null, not defaultObject. Any exception,
				// such as a loaded value that doesn't implement ISerializable, also yields null.
				return objectMap.ContainsKey(objectKey) ? (ISerializable) objectMap[objectKey] : defaultObject;
			}
			catch (System.Exception)
			{
				return null;
			}
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  removeObject(System.String objectKey)
		{
			objectMap.Remove(objectKey);
			// The file is rewritten even when the key was absent and nothing changed.
			writeMapToFile();
		}
		
		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void  storeObject(System.String objectKey, System.Runtime.Serialization.ISerializable object_Renamed)
		{
			try
			{
				// The indexer replaces an existing entry. A null key throws, and the catch below
				// discards it, so nothing is stored or written.
				objectMap[objectKey] = object_Renamed;
				writeMapToFile();
			}
			catch (System.Exception)
			{
			}
			
			return ;
		}
		
		private void  closeStream(System.IO.MemoryStream stream)
		{
			try
			{
				if (stream != null)
					stream.Close();
			}
			catch (System.Exception)
			{
			}
			
			return ;
		}
		
		/// <summary>
		/// The map that writeMapToFile stored, its types found among the loaded assemblies; an empty
		/// map when there is no file or it can't be read.
		/// </summary>
		private System.Collections.Hashtable readMapFromFile()
		{
			System.IO.FileStream stream = null;
			try
			{
				stream = new System.IO.FileStream(databaseFile.FullName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
				BinaryFormatter input = new BinaryFormatter();
				input.Binder = new Binder(this);
				return (System.Collections.Hashtable) input.Deserialize(stream);
			}
			catch (System.Exception)
			{
				// A missing or unreadable file gives an empty table. The next store then
				// overwrites the file.
				return new System.Collections.Hashtable();
			}
			finally
			{
				if (stream != null)
					stream.Close();
			}
		}
		
		private void  writeMapToFile()
		{
			System.IO.FileStream stream = null;
			try
			{
				// FileMode.Create replaces any existing file, so each write holds the full table,
				// not a change.
				stream = new System.IO.FileStream(databaseFile.FullName, System.IO.FileMode.Create);
				BinaryFormatter output = new BinaryFormatter();

				output.Serialize(stream, objectMap);
			}
			catch (System.Exception)
			{
			}
			finally
			{
				if (stream != null)
					stream.Close();
			}
			
			return ;
		}

		public class Binder:SerializationBinder
		{
			private ExecutiveDatabase database;

			public override System.Type BindToType(System.String assemblyName, System.String typeName)
			{
				System.Type ret = null;
				System.String[] parts = assemblyName.Split(new char[] {','});
				System.Reflection.Assembly ass = null;
				
				for (int i = 0; i < System.AppDomain.CurrentDomain.GetAssemblies().Length; i++)
				{
					ass = System.AppDomain.CurrentDomain.GetAssemblies()[i];
					System.String[] asspart = ass.FullName.Split(new char[] {','});
					if (System.String.Compare(parts[0], asspart[0]) == 0)
					{
						ret = ass.GetType(typeName);
						// The first assembly whose simple name matches ends the search, even if
						// GetType returned null for it.
						break;
					}
				}
				// A null result lets the formatter fall back to its default type lookup.
				return ret;
			}

			public Binder(ExecutiveDatabase database)
			{
				this.database = database;
			}
		}
	}
}

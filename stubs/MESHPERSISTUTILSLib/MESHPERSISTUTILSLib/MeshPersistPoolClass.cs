// Stand-in for the mesh persistence COM interop library (MESHPERSISTUTILSLib), written for this project: the named values and the mesh counts and IDs are written to the stream and read back; the mesh itself belongs to the renderer and is not stored.
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices.ComTypes;

namespace MESHPERSISTUTILSLib
{
	public class MeshPersistPoolClass : MeshPersistPool
	{
		private readonly Dictionary<string, System.Array> named = new Dictionary<string, System.Array>();
		private int meshFactoryHandle;
		private int[] faceIDs = new int[0];
		private int[] edgeIDs = new int[0];
		private int noOfVertices;

		/// <summary>The mesh factories belong to the renderer; this stand-in holds none to delete.</summary>
		public virtual void deleteMeshFactorys(ref System.Array meshFactoryHandles) { }

		public virtual void addNamedInts(string nameKey, ref System.Array values) { named[nameKey] = values; }

		public virtual void addNamedDoubles(string nameKey, ref System.Array values) { named[nameKey] = values; }

		public virtual void addNamedStrings(string nameKey, ref System.Array values) { named[nameKey] = values; }

		public virtual void saveToIStream(int meshProviderHandle, int meshFactoryHandle, int noOfFaces, ref System.Array faceIDs, int noOfEdges, ref System.Array edgeIDs, int noOfVertices, object stream)
		{
			MemoryStream buffer = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(buffer);
			writer.Write(meshFactoryHandle);
			writer.Write(noOfVertices);
			writeInts(writer, faceIDs, noOfFaces);
			writeInts(writer, edgeIDs, noOfEdges);
			writer.Write(named.Count);
			foreach (KeyValuePair<string, System.Array> entry in named)
			{
				writer.Write(entry.Key);
				System.Array values = entry.Value;
				char kind = values is int[] ? 'i' : values is double[] ? 'd' : 's';
				writer.Write(kind);
				writer.Write(values.Length);
				foreach (object value in values)
				{
					if (kind == 'i') writer.Write((int)value);
					else if (kind == 'd') writer.Write((double)value);
					else writer.Write(value == null ? "" : value.ToString());
				}
			}
			writer.Flush();
			byte[] bytes = buffer.ToArray();
			if (stream is IStream)
			{
				((IStream)stream).Write(bytes, bytes.Length, System.IntPtr.Zero);
			}
			else if (stream is Stream)
			{
				((Stream)stream).Write(bytes, 0, bytes.Length);
			}
		}

		public virtual void endSave() { named.Clear(); }

		public virtual void initialize(object stream)
		{
			MemoryStream buffer = new MemoryStream();
			if (stream is IStream)
			{
				byte[] chunk = new byte[4096];
				System.IntPtr countPointer = System.Runtime.InteropServices.Marshal.AllocHGlobal(4);
				try
				{
					while (true)
					{
						((IStream)stream).Read(chunk, chunk.Length, countPointer);
						int count = System.Runtime.InteropServices.Marshal.ReadInt32(countPointer);
						if (count <= 0) break;
						buffer.Write(chunk, 0, count);
					}
				}
				finally
				{
					System.Runtime.InteropServices.Marshal.FreeHGlobal(countPointer);
				}
			}
			else if (stream is Stream)
			{
				((Stream)stream).CopyTo(buffer);
			}
			buffer.Position = 0;
			BinaryReader reader = new BinaryReader(buffer);
			meshFactoryHandle = reader.ReadInt32();
			noOfVertices = reader.ReadInt32();
			faceIDs = readInts(reader);
			edgeIDs = readInts(reader);
			int entries = reader.ReadInt32();
			for (int i = 0; i < entries; i++)
			{
				string key = reader.ReadString();
				char kind = reader.ReadChar();
				int length = reader.ReadInt32();
				System.Array values = kind == 'i' ? (System.Array)new int[length] : kind == 'd' ? (System.Array)new double[length] : new string[length];
				for (int j = 0; j < length; j++)
				{
					if (kind == 'i') values.SetValue(reader.ReadInt32(), j);
					else if (kind == 'd') values.SetValue(reader.ReadDouble(), j);
					else values.SetValue(reader.ReadString(), j);
				}
				named[key] = values;
			}
		}

		public virtual void unInitialize()
		{
			named.Clear();
			faceIDs = new int[0];
			edgeIDs = new int[0];
			meshFactoryHandle = 0;
			noOfVertices = 0;
		}

		public virtual int getMeshFactoryHandle() { return meshFactoryHandle; }

		public virtual int getNoOfFaces() { return faceIDs.Length; }

		public virtual int getNoOfEdges() { return edgeIDs.Length; }

		public virtual int getNoOfVertices() { return noOfVertices; }

		public virtual int getFirstFaceID() { return faceIDs.Length > 0 ? faceIDs[0] : 0; }

		public virtual int getFirstEdgeID() { return edgeIDs.Length > 0 ? edgeIDs[0] : 0; }

		public virtual void getNamedInts(string nameKey, ref System.Array values) { values = lookUp(nameKey, new int[0]); }

		public virtual void getNamedDoubles(string nameKey, ref System.Array values) { values = lookUp(nameKey, new double[0]); }

		public virtual void getNamedStrings(string nameKey, ref System.Array values) { values = lookUp(nameKey, new string[0]); }

		private System.Array lookUp(string nameKey, System.Array empty)
		{
			System.Array values;
			return named.TryGetValue(nameKey, out values) ? values : empty;
		}

		private static void writeInts(BinaryWriter writer, System.Array values, int count)
		{
			writer.Write(count);
			for (int i = 0; i < count; i++)
			{
				writer.Write((int)values.GetValue(i));
			}
		}

		private static int[] readInts(BinaryReader reader)
		{
			int[] values = new int[reader.ReadInt32()];
			for (int i = 0; i < values.Length; i++)
			{
				values[i] = reader.ReadInt32();
			}
			return values;
		}
	}
}

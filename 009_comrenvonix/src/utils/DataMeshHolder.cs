/*
 * Holds a mesh as three flat arrays (face records, normals and vertex coordinates) and hands them
 * out. It can also build a flattened list of triangle corner coordinates from the face records.
 * Face data is read as a run of records: each is a count n followed by 2n ints, and the run ends
 * with a count of zero or less. Only records with n equal to 3 produce output.
 */
using System;
namespace com.renvonix.utils
{
	[com.ms.vjsharp.cor.JavaInterfaces(@"1;com/renvonix/utils/IDataMeshProducer;")]
	public class DataMeshHolder
		: com.renvonix.utils.IDataMeshProducer
	{
		[NonSerialized(), com.ms.vjsharp.cor.JavaFlags((uint)130)]
		private com.fenvovio.jgl.adapters.IntArray faceData;
		
		[NonSerialized(), com.ms.vjsharp.cor.JavaFlags((uint)130)]
		private com.fenvovio.jgl.adapters.FloatArray normalData;
		
		[NonSerialized(), com.ms.vjsharp.cor.JavaFlags((uint)130)]
		private com.fenvovio.jgl.adapters.FloatArray vertexData;
		
		public DataMeshHolder(com.fenvovio.jgl.adapters.IntArray faceData, com.fenvovio.jgl.adapters.FloatArray normalData, com.fenvovio.jgl.adapters.FloatArray vertexData)
		{
			this.faceData = faceData;
			this.normalData = normalData;
			this.vertexData = vertexData;
		}
		public virtual com.fenvovio.jgl.adapters.IntArray getFaceData()
		{
			return faceData;
		}
		
		public virtual int getFaceDataSize()
		{
			return faceData.size();
		}
		
		public virtual int getNormalCount()
		{
			return normalData.size();
		}
		
		public virtual com.fenvovio.jgl.adapters.FloatArray getNormalData()
		{
			return normalData;
		}
		
		/// <summary>
		/// Walks the face records twice: first to count triangles so the result array is sized
		/// exactly, then to copy coordinates. faceData must end with a non-positive count, because
		/// the loops stop only on one.
		/// </summary>
		public virtual float[] getTriangleMeshCoordinates()
		{
			int numberOfTriangles = 0;
			int index, faceIndex;
			if (faceData.size() > 0)
			{
				// Each step jumps over the count and its 2n entries, so a triangle record at index
				// 0 moves the walk to index 7.
				for (index = 0 , faceIndex = faceData.intAt(index); faceIndex > 0; index = index + faceIndex * 2 + 1 , faceIndex = faceData.intAt(index))
				{
					if (faceIndex == 3)
					{
						numberOfTriangles++;
					}
				}
			}
			float[] meshCoords = new float[numberOfTriangles * 3 * 3];
			if (numberOfTriangles > 0)
			{
				int count = 0;
				int vertexIndex = 0;
				for (index = 0 , faceIndex = faceData.intAt(index); faceIndex > 0; index = index + faceIndex * 2 + 1 , faceIndex = faceData.intAt(index))
				{
					if (faceIndex == 3)
					{
						// Corner vertex numbers sit at offsets 1, 3 and 5, and each is scaled by 3
						// to find its x, y and z in vertexData. For example, faceData
						// [3,0,0,1,1,2,2,0] yields nine floats for vertices 0, 1 and 2, then stops
						// on the trailing 0.
						vertexIndex = 3 * faceData.intAt(index + 1);
						meshCoords[count] = vertexData.floatAt(vertexIndex + 0);
						count++;
						meshCoords[count] = vertexData.floatAt(vertexIndex + 1);
						count++;
						meshCoords[count] = vertexData.floatAt(vertexIndex + 2);
						count++;
						vertexIndex = 3 * faceData.intAt(index + 3);
						meshCoords[count] = vertexData.floatAt(vertexIndex + 0);
						count++;
						meshCoords[count] = vertexData.floatAt(vertexIndex + 1);
						count++;
						meshCoords[count] = vertexData.floatAt(vertexIndex + 2);
						count++;
						vertexIndex = 3 * faceData.intAt(index + 5);
						meshCoords[count] = vertexData.floatAt(vertexIndex + 0);
						count++;
						meshCoords[count] = vertexData.floatAt(vertexIndex + 1);
						count++;
						meshCoords[count] = vertexData.floatAt(vertexIndex + 2);
						count++;
					}
				}
			}
			return meshCoords;
		}
		
		/// <summary>
		/// Returns the raw size of vertexData, which the triangle builder indexes as three floats
		/// per vertex.
		/// </summary>
		public virtual int getVertexCount()
		{
			return vertexData.size();
		}
		
		public virtual com.fenvovio.jgl.adapters.FloatArray getVertexData()
		{
			return vertexData;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags((uint)4227077)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags((uint)4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}

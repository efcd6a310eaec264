/*
 * Exposes a tessellated mesh, known only by its integer handle, as face, normal and vertex arrays
 * fetched lazily from the shared ACIS context. Each array is requested on first use and then kept,
 * so later calls return the same object. With a zero handle nothing is fetched and the getters
 * return null. Counts divide the flat float arrays by three. Equality and hashing rest on the
 * handle alone.
 */
using System;
using com.renvonix.acis;
using com.fenvovio.jgl;
using com.fenvovio.jgl.adapters;
using ACISUTILSLib;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;

namespace com.renvonix.acis
{
	
	[JavaInterfaces("1;com/renvonix/acis/IACISMeshProducer;")]
	public sealed class ACISMeshProducer : IACISMeshProducer
	{
		/// <summary>
		/// Stays null until the first getFaceData call with a nonzero handle; the two float arrays
		/// follow the same rule.
		/// </summary>
		private IntArray faceData;
		private FloatArray normalData;
		private FloatArray vertexData;
		private int mesh;
		
		public ACISMeshProducer(int mesh)
		{
			this.mesh = mesh;
		}
		
		public IntArray getFaceData()
		{
			if ((faceData == null) && (mesh != 0))
				faceData = new IntArray((int[]) getAcisContext().meshGetFaceData(mesh));
			return faceData;
		}
		
		public override int GetHashCode()
		{
			return mesh;
		}
		
		public override bool Equals(object other)
		{
			// Equal when the other producer's hash code matches this one's, which is the mesh
			// handle, so two producers over the same mesh compare equal.
			return ((other is ACISMeshProducer) && (ObjectImpl.hashCode(other) == GetHashCode()));
		}
		
		public int getFaceDataSize()
		{
			return getFaceData().size();
		}
		
		public int getNormalCount()
		{
			// Counted as x, y, z triples, so 30 floats give 10 normals; getVertexCount works the
			// same way.
			return getNormalData().size() / 3;
		}
		
		public FloatArray getNormalData()
		{
			if ((normalData == null) && (mesh != 0))
				normalData = new FloatArray((float[]) getAcisContext().meshGetNormalData(mesh));
			return normalData;
		}
		
		public int getVertexCount()
		{
			return getVertexData().size() / 3;
		}
		
		public FloatArray getVertexData()
		{
			if ((vertexData == null) && (mesh != 0))
				vertexData = new FloatArray((float[]) getAcisContext().meshGetVertexData(mesh));
			return vertexData;
		}
		
		public bool hasMeshHandle()
		{
			return true;
		}
		
		public int getMeshHandle()
		{
			return mesh;
		}
		
		/// <summary>
		/// Every fetch goes through the package singleton's context, so the package must be
		/// initialized before any data is requested.
		/// </summary>
		private static IACISContext getAcisContext()
		{
			return ACISPackage.getSingleton().getContext();
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(0x408005)]
		public new System.Object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(0x408001)]
		public override System.String ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}

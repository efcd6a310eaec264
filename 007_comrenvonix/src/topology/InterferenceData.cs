/*
 * Bundles a volume with face, normal and vertex arrays supplied at construction. It also holds two
 * IDesignMember references attached afterwards through setters, which stay null until set. The
 * arrays are exposed through the IDataMeshProducer interface it declares.
 */
using System;
using com.renvonix.design;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using com.fenvovio.jgl.adapters;

namespace com.renvonix.topology
{
	

	[JavaInterfaces("1;com/renvonix/utils/IDataMeshProducer;")]
public class InterferenceData:IDataMeshProducer
	{
		/// <summary>
		/// Every field carries NonSerialized, so none of them takes part in .NET field
		/// serialization.
		/// </summary>
		[JavaFlags(130), NonSerialized()]
private double volume;
		[JavaFlags(130), NonSerialized()]
private IntArray faceData;
		[JavaFlags(130), NonSerialized()]
private FloatArray normalData;
		[JavaFlags(130), NonSerialized()]
private FloatArray vertexData;
		[JavaFlags(130), NonSerialized()]
private IDesignMember member1;
		[JavaFlags(130), NonSerialized()]
private IDesignMember member2;

		public InterferenceData(double volume, IntArray faceData, FloatArray normalData, FloatArray vertexData)
		{
			this.volume = volume;
			this.faceData = faceData;
			this.normalData = normalData;
			this.vertexData = vertexData;
		}
		
		public virtual IntArray getFaceData()
		{
			return faceData;
		}
		
		public virtual int getFaceDataSize()
		{
			// The size methods call size() on the stored arrays with no null check, so a null
			// array given to the constructor shows up here as an exception. Each returns the raw
			// element count that size() reports.
			return faceData.size();
		}
		
		public virtual FloatArray getNormalData()
		{
			return normalData;
		}
		
		public virtual int getNormalCount()
		{
			return normalData.size();
		}
		
		public virtual FloatArray getVertexData()
		{
			return vertexData;
		}
		
		public virtual int getVertexCount()
		{
			return vertexData.size();
		}
		
		public virtual void  setDesignMember1(IDesignMember member)
		{
			member1 = member;
		}
		
		public virtual void  setDesignMember2(IDesignMember member)
		{
			member2 = member;
		}
		
		public virtual double getVolume()
		{
			return volume;
		}
		
		public virtual IDesignMember getDesignMember1()
		{
			return member1;
		}
		
		public virtual IDesignMember getDesignMember2()
		{
			return member2;
		}
		
		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
            return ObjectImpl.jloToString(this);
		}
	}
}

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
		/// Every field is non-serialized, so a deserialized copy holds no volume, mesh or members.
		/// </summary>
		[JavaFlags(130), NonSerialized()]
private double volume;
		[JavaFlags(130), NonSerialized()]
private IntArray faceData;
		[JavaFlags(130), NonSerialized()]
private FloatArray normalData;
		[JavaFlags(130), NonSerialized()]
private FloatArray vertexData;
		/// <summary>
		/// The members are not set by the constructor. They stay null until the setters run.
		/// </summary>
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
			IntArray tempAux = faceData;
			return tempAux;
		}
		
		/// <summary>
		/// Counts elements in faceData, not faces. The same applies to the normal and vertex
		/// counts. They throw if the arrays passed in were null.
		/// </summary>
		public virtual int getFaceDataSize()
		{
			int tempAux = faceData.size();
			return tempAux;
		}
		
		public virtual FloatArray getNormalData()
		{
			FloatArray tempAux = normalData;
			return tempAux;
		}
		
		public virtual int getNormalCount()
		{
			int tempAux = normalData.size();
			return tempAux;
		}
		
		public virtual FloatArray getVertexData()
		{
			FloatArray tempAux = vertexData;
			return tempAux;
		}
		
		public virtual int getVertexCount()
		{
			int tempAux = vertexData.size();
			return tempAux;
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
			double tempAux = volume;
			return tempAux;
		}
		
		public virtual IDesignMember getDesignMember1()
		{
			IDesignMember tempAux = member1;
			return tempAux;
		}
		
		public virtual IDesignMember getDesignMember2()
		{
			IDesignMember tempAux = member2;
			return tempAux;
		}
		
		[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			object obj = base.MemberwiseClone();
			return obj;
		}
		
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
            System.String tempAux = ObjectImpl.jloToString(this);
			return tempAux;
		}
	}
}

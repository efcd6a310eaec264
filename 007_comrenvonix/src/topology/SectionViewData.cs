using System;

namespace com.renvonix.topology
{
	
	/// <summary>
	/// Pairs a sectioned topology with the topology it came from. Construction also marks the
	/// sectioned topology, so building this object has a side effect.
	/// </summary>
	[System.Serializable, com.ms.vjsharp.cor.JavaInterfaces("1;System/ICloneable;")]
	public class SectionViewData : System.ICloneable
	{
		private ITopologyObject sectionedTopology;
		
		private ITopologyObject originalTopology;
		
		private bool hasChanged;
		
		/// <summary>
		/// sectionedTopology must not be null, since it is dereferenced unconditionally below.
		/// </summary>
		public SectionViewData(ITopologyObject sectionedTopology, ITopologyObject originalTopology, bool hasChanged) : 
				base()
		{
			this.sectionedTopology = sectionedTopology;
			this.originalTopology = originalTopology;
			this.hasChanged = hasChanged;
			// The flag is the reverse of what the names suggest: a null original marks the
			// topology as sectioned, and a non-null one clears the flag.
			if (originalTopology == null)
			{
				sectionedTopology.setIsSectioned(true);
			}
			else
			{
				sectionedTopology.setIsSectioned(false);
			}
		}
		
		public virtual ITopologyObject getSectionedTopology()
		{
			ITopologyObject result_Renamed = sectionedTopology;
			return result_Renamed;
		}
		
		public virtual ITopologyObject getOriginalTopology()
		{
			ITopologyObject result_Renamed = originalTopology;
			return result_Renamed;
		}
		
		public virtual bool hasTopologyChanged()
		{
			bool result_Renamed = hasChanged;
			return result_Renamed;
		}
		
		/// <throws>  CloneNotSupportedException  </throws>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			System.Object result_Renamed = base.MemberwiseClone();
			return result_Renamed;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			System.String result_Renamed = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			return result_Renamed;
		}

		object System.ICloneable.Clone()
		{
			return MemberwiseClone();
		}
	}
	
	/// <summary>
	/// Value object naming a silhouette edge by its handle and the handle of its mesh factory.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IHandleMeshProducer;")]
	public class SilhouetteEdge : com.renvonix.utils.IHandleMeshProducer
	{
		private int key;
		
		private int factory;
		
		public SilhouetteEdge(int key, int factory)
		{
			this.key = key;
			this.factory = factory;
		}
		
		/// <summary>
		/// Two edges are equal only when both key and factory match.
		/// </summary>
		public override bool Equals(System.Object that)
		{
			int num;
			if (that is SilhouetteEdge && key == ((SilhouetteEdge) that).key && factory == ((SilhouetteEdge) that).factory)
			{
				num = 1;
			}
			else
			{
				num = 0;
			}
			bool result_Renamed = num != 0;
			return result_Renamed;
		}
		
		/// <summary>
		/// Hashes on key alone, which agrees with Equals; edges that share a key but differ in
		/// factory collide but are still told apart.
		/// </summary>
		public override int GetHashCode()
		{
			int result_Renamed = key;
			return result_Renamed;
		}
		
		public virtual int getHandle()
		{
			int result_Renamed = key;
			return result_Renamed;
		}
		
		public virtual int getMeshFactoryHandle()
		{
			int result_Renamed = factory;
			return result_Renamed;
		}
		
		/// <throws>  CloneNotSupportedException  </throws>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			System.Object result_Renamed = base.MemberwiseClone();
			return result_Renamed;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			System.String result_Renamed = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			return result_Renamed;
		}
	}
}

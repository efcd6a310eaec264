/*
 * Holds the result of sectioning a topology alongside the topology it came from, and an edge key
 * pair used in meshing. The section data marks its sectioned topology as it is built; the edge
 * type supplies value equality for use in hashed collections.
 */
using System;

namespace com.renvonix.topology
{
	
	[System.Serializable, com.ms.vjsharp.cor.JavaInterfaces("1;System/ICloneable;")]
	public class SectionViewData : System.ICloneable
	{
		private ITopologyObject sectionedTopology;
		
		private ITopologyObject originalTopology;
		
		private bool hasChanged;
		
		/// <summary>
		/// Needs a non-null sectionedTopology, since it is always dereferenced here.
		/// </summary>
		public SectionViewData(ITopologyObject sectionedTopology, ITopologyObject originalTopology, bool hasChanged) : 
				base()
		{
			this.sectionedTopology = sectionedTopology;
			this.originalTopology = originalTopology;
			this.hasChanged = hasChanged;
			// Sectioned flag is true only when no original topology is given; passing an original
			// clears the flag on the sectioned object.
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
			return sectionedTopology;
		}
		
		public virtual ITopologyObject getOriginalTopology()
		{
			return originalTopology;
		}
		
		public virtual bool hasTopologyChanged()
		{
			return hasChanged;
		}
		
		/// <throws>  CloneNotSupportedException  </throws>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		/// <summary>
		/// Delegates to MemberwiseClone, a shallow copy: the clone shares both topology references
		/// with this instance.
		/// </summary>
		object System.ICloneable.Clone()
		{
			return MemberwiseClone();
		}
	}
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IHandleMeshProducer;")]
	public class SilhouetteEdge : com.renvonix.utils.IHandleMeshProducer
	{
		private int key;
		
		private int factory;
		
		/// <summary>
		/// Key and factory handle together identify an edge; getHandle and getMeshFactoryHandle
		/// return them unchanged.
		/// </summary>
		public SilhouetteEdge(int key, int factory)
		{
			this.key = key;
			this.factory = factory;
		}
		
		/// <summary>
		/// Equal only when the other object is a SilhouetteEdge with the same key and the same
		/// factory handle.
		/// </summary>
		public override bool Equals(System.Object that)
		{
			int isEqual;
			if (that is SilhouetteEdge && key == ((SilhouetteEdge) that).key && factory == ((SilhouetteEdge) that).factory)
			{
				isEqual = 1;
			}
			else
			{
				isEqual = 0;
			}
			return isEqual != 0;
		}
		
		/// <summary>
		/// Hash uses the key alone, which stays consistent with Equals because equal edges share a
		/// key; edges (5,1) and (5,2) collide but are not equal.
		/// </summary>
		public override int GetHashCode()
		{
			return key;
		}
		
		public virtual int getHandle()
		{
			return key;
		}
		
		public virtual int getMeshFactoryHandle()
		{
			return factory;
		}
		
		/// <throws>  CloneNotSupportedException  </throws>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}

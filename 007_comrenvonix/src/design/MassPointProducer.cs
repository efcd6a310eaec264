using System;
using com.ms.vjsharp.cor;
using com.renvonix.topology;
using com.renvonix.geometry;
using com.renvonix.utils;

namespace com.renvonix.design
{
	/// <summary>
	/// This class is used in place of a Point2XYZ when the
	/// point of the static center of the occurrence
	/// of a part is the requested point.  This way as the part moves
	/// the point will move.  This object will be saved when the
	/// prt file is saved.
	/// Instead of the Point2XYZ being saved.
	/// </summary>
	
	[Serializable]
	[JavaInterfaces("1;com/renvonix/geometry/IPointProducerXYZ;")]
	public class MassPointProducer : IPointProducerXYZ
	{
		/// <summary>
		/// The point is recomputed from the design each time it is requested, so it follows the
		/// part as it moves.
		/// </summary>
		public MassPointProducer(IDesign design)
		{
			this.design = design;
		}
		
		public virtual PointXYZ getPoint()
		{
			MassProperties mp = null;
			try
			{
				// Uses the active configuration. A topology failure is logged and null is
				// returned.
				mp = design.getMassProperties(0.1, design.getActiveConfiguration().getId());
				return mp.getCenterofGravity();
			}
			catch (TopologyException te)
			{
				ApplicationContext.logException(te);
			} // end of try
			return null;
		}
		
		/// <summary>
		/// Any two instances compare equal, whatever design they hold. GetHashCode is not
		/// overridden to match.
		/// </summary>
		public override bool Equals(System.Object that)
		{
			return (that is MassPointProducer);
		}
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			System.Object clone;
			clone = base.MemberwiseClone();
			return clone;
		}
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			
			System.String result;
			result = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			return result;
		}
		
		private IDesign design;
	}
}

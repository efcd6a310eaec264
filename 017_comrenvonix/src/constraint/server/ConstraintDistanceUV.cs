/*
 * A UV pair constraint that adds abstract accessors for a distance, a direction vector and a
 * value. Every body comes from concrete subclasses.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

using com.renvonix.geometry;
using com.renvonix.utils;


namespace com.renvonix.constraint.server
{
	[JavaInterfaces("1;com/renvonix/constraint/IConstraintDistanceUV;")]	
	public abstract class ConstraintDistanceUV:ConstraintPairUV, IConstraintDistanceUV 

	{
		public abstract void  setDistance(double distance);

		public abstract VectorUV  getDirection();
		
		public abstract double  getDistance();

		public abstract double  getValue();

        public ConstraintDistanceUV()
		{
		}
	}
}

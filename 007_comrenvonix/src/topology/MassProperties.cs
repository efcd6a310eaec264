/*
 * Immutable record of a solid's computed mass properties: volume, mass, center of gravity, inertia
 * arrays, principal axes, surface area and the accuracy reached. Values are fixed by the
 * constructor and read back through getters; two static factories build the common partial and
 * zero cases.
 */
using com.renvonix.geometry;

namespace com.renvonix.topology
{
	
	[System.Serializable]
	public class MassProperties
	{
		private double volume;
		
		private double mass;
		
		private PointXYZ centerofGravity;
		
		/// <summary>
		/// Array reference is stored as passed and returned by the getter without copying, so a
		/// caller that changes it changes this object too.
		/// </summary>
		private double[] massMomentofInertia;
		
		private double[] principalMomentofInertia;
		
		private VectorXYZ principalAxisX;
		
		private VectorXYZ principalAxisY;
		
		private VectorXYZ principalAxisZ;
		
		private double surfaceArea;
		
		private double achievedAccuracy;
		
		/// <summary>
		/// Accuracy levels shrink tenfold per step, from 0.1 down to 0.0001.
		/// </summary>
		public const double ACCURACY_LOW = 0.1;

		public const double ACCURACY_MEDIUM = 0.01;

		public const double ACCURACY_HIGH = 0.001;

		public const double ACCURACY_VERYHIGH = 0.0001;
		
		/// <summary>
		/// Parameter order differs from field order: mass comes after surfaceArea, near the end, so
		/// positional calls must keep that sequence.
		/// </summary>
		public MassProperties(double volume, PointXYZ centerofGravity, double[] massMomentofInertia, double[] principleMomentofInertia, VectorXYZ principalAxisX, VectorXYZ principalAxisY, VectorXYZ principalAxisZ, double surfaceArea, double mass, double achievedAccuracy) : 
				base()
		{
			this.massMomentofInertia = null;
			principalMomentofInertia = null;
			this.volume = volume;
			this.centerofGravity = centerofGravity;
			this.massMomentofInertia = massMomentofInertia;
			principalMomentofInertia = principleMomentofInertia;
			this.principalAxisX = principalAxisX;
			this.principalAxisY = principalAxisY;
			this.principalAxisZ = principalAxisZ;
			this.surfaceArea = surfaceArea;
			this.mass = mass;
			this.achievedAccuracy = achievedAccuracy;
		}
		
		public virtual double getVolume()
		{
			return volume;
		}
		
		public virtual double getMass()
		{
			return mass;
		}
		
		public virtual PointXYZ getCenterofGravity()
		{
			return centerofGravity;
		}
		
		public virtual double[] getMassMomentofInertia()
		{
			return massMomentofInertia;
		}
		
		public virtual double[] getPrincipalMomentofInertia()
		{
			return principalMomentofInertia;
		}
		
		public virtual VectorXYZ getPrincipalAxisX()
		{
			return principalAxisX;
		}
		
		public virtual VectorXYZ getPrincipalAxisY()
		{
			return principalAxisY;
		}
		
		public virtual VectorXYZ getPrincipalAxisZ()
		{
			return principalAxisZ;
		}
		
		public virtual double getSurfaceArea()
		{
			return surfaceArea;
		}
		
		public virtual double getAchievedAccuracy()
		{
			return achievedAccuracy;
		}
		
		/// <summary>
		/// Only volume, centroid, area and mass are known here; both inertia arrays and all three
		/// axes are null, so callers must check those getters for null. Accuracy is set to
		/// ACCURACY_MEDIUM (0.01).
		/// </summary>
		public static MassProperties newImportedFileMassProperties(double volume, PointXYZ centroid, double surfaceArea, double mass)
		{
			return new MassProperties(volume, centroid, null, null, null, null, null, surfaceArea, mass, ACCURACY_MEDIUM);
		}
		
		/// <summary>
		/// Every value is zero, yet inertia arrays are real: six zeros for the mass moments and
		/// three for the principal moments. Axes are the unit X, Y and Z normals, the center is the
		/// origin, and accuracy is ACCURACY_HIGH.
		/// </summary>
		public static MassProperties newZeroMassProperty()
		{
			double volume = 0.0;
			PointXYZ fORIGIN_XYZ = PointXYZ.ORIGIN_XYZ;
			double[] massMomentofInertia = new double[6];
			return new MassProperties(volume, fORIGIN_XYZ, massMomentofInertia, new double[3], VectorXYZ.UNIT_NORMAL_X, VectorXYZ.UNIT_NORMAL_Y, VectorXYZ.UNIT_NORMAL_Z, 0.0, 0.0, ACCURACY_HIGH);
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

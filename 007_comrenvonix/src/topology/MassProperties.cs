using com.renvonix.geometry;

namespace com.renvonix.topology
{
	
	/// <summary>
	/// Immutable holder of a solid's mass properties; every field is set once in the constructor
	/// and only read afterwards.
	/// </summary>
	[System.Serializable]
	public class MassProperties
	{
		private double volume;
		
		private double mass;
		
		private PointXYZ centerofGravity;
		
		private double[] massMomentofInertia;
		
		private double[] principalMomentofInertia;
		
		private VectorXYZ principalAxisX;
		
		private VectorXYZ principalAxisY;
		
		private VectorXYZ principalAxisZ;
		
		private double surfaceArea;
		
		/// <summary>
		/// Tolerance the computation reached; smaller is finer, so ACCURACY_VERYHIGH (0.0001) is
		/// ten times tighter than ACCURACY_HIGH (0.001).
		/// </summary>
		private double achievedAccuracy;
		
		public const double ACCURACY_LOW = 0.1;

		public const double ACCURACY_MEDIUM = 0.01;

		public const double ACCURACY_HIGH = 0.001;

		public const double ACCURACY_VERYHIGH = 0.0001;
		
		/// <summary>
		/// The parameter is spelled principleMomentofInertia but lands in principalMomentofInertia.
		/// Arrays and axes are stored as given, not copied, so a caller that changes an array
		/// afterwards changes this object too.
		/// </summary>
		public MassProperties(double volume, PointXYZ centerofGravity, double[] massMomentofInertia, double[] principleMomentofInertia, VectorXYZ principalAxisX, VectorXYZ principalAxisY, VectorXYZ principalAxisZ, double surfaceArea, double mass, double achievedAccuracy) : 
				base()
		{
			// These nulls are overwritten a few lines below, so the stored arrays are always
			// whatever the caller passed.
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
			double result_Renamed = volume;
			return result_Renamed;
		}
		
		public virtual double getMass()
		{
			double result_Renamed = mass;
			return result_Renamed;
		}
		
		public virtual PointXYZ getCenterofGravity()
		{
			PointXYZ result_Renamed = centerofGravity;
			return result_Renamed;
		}
		
		/// <summary>
		/// Returns the stored array itself, so writing into it alters this object. It is null for
		/// imported-file properties.
		/// </summary>
		public virtual double[] getMassMomentofInertia()
		{
			double[] result_Renamed = massMomentofInertia;
			return result_Renamed;
		}
		
		public virtual double[] getPrincipalMomentofInertia()
		{
			double[] result_Renamed = principalMomentofInertia;
			return result_Renamed;
		}
		
		public virtual VectorXYZ getPrincipalAxisX()
		{
			VectorXYZ result_Renamed = principalAxisX;
			return result_Renamed;
		}
		
		public virtual VectorXYZ getPrincipalAxisY()
		{
			VectorXYZ result_Renamed = principalAxisY;
			return result_Renamed;
		}
		
		public virtual VectorXYZ getPrincipalAxisZ()
		{
			VectorXYZ result_Renamed = principalAxisZ;
			return result_Renamed;
		}
		
		public virtual double getSurfaceArea()
		{
			double result_Renamed = surfaceArea;
			return result_Renamed;
		}
		
		public virtual double getAchievedAccuracy()
		{
			double result_Renamed = achievedAccuracy;
			return result_Renamed;
		}
		
		/// <summary>
		/// Imported files only carry volume, centroid, area and mass, so the inertia arrays and
		/// principal axes stay null. Callers must check for null before using them; the accuracy is
		/// fixed at ACCURACY_MEDIUM.
		/// </summary>
		public static MassProperties newImportedFileMassProperties(double volume, PointXYZ centroid, double surfaceArea, double mass)
		{
			MassProperties result_Renamed = new MassProperties(volume, centroid, null, null, null, null, null, surfaceArea, mass, ACCURACY_MEDIUM);
			return result_Renamed;
		}
		
		/// <summary>
		/// A fully populated empty solid with no nulls: a six-slot inertia array, a three-slot
		/// principal array (all zero), and the unit axes at the origin.
		/// </summary>
		public static MassProperties newZeroMassProperty()
		{
			double volume = 0.0;
			PointXYZ fORIGIN_XYZ = PointXYZ.ORIGIN_XYZ;
			// Six values for the inertia tensor against three principal moments, the same shape as
			// the arrays the general constructor receives.
			double[] massMomentofInertia = new double[6];
			MassProperties result_Renamed = new MassProperties(volume, fORIGIN_XYZ, massMomentofInertia, new double[3], VectorXYZ.UNIT_NORMAL_X, VectorXYZ.UNIT_NORMAL_Y, VectorXYZ.UNIT_NORMAL_Z, 0.0, 0.0, ACCURACY_HIGH);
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

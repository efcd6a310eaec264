/*
 * Computes and exposes physical data of a design: mass properties at a chosen accuracy, topology
 * counts, and the bounding extents. calculate does the work in one pass and stores the mass
 * properties object and the counts in fields. The count and mass getters only read those fields,
 * so they reflect the most recent call to calculate. GetExtents reads the design directly and
 * works without calculate. The explicit ValreVo.IADPhysicalProperties members at the end forward
 * to the public methods, turning ref parameters into out parameters.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using ValreVo;
using com.fenvovio.jgl;
using com.renvonix.design;
using com.renvonix.geometry;
using com.renvonix.topology;

namespace com.renvonix.automation {
	/// <include file='doc\PhysicalProperties.uex' path='docs/doc[@for="PhysicalProperties"]/*' />
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class PhysicalProperties : com.ms.com.IUnknown, IADPhysicalProperties, com.ms.vjsharp.com.ICOMAccessable {
		/// <summary>
		/// design and accuracy are fixed at construction. The other fields are filled by calculate
		/// and hold 0 or null before it runs.
		/// </summary>
		private IDesign design;
		private ADAccuracySetting accuracy;
		/// <summary>
		/// This stays null until calculate gets past getMassProperties, so get_Volume, get_Mass and
		/// the other mass getters need a successful calculate first.
		/// </summary>
		private MassProperties massProps;
		private int edgesCount;
		private int facesCount;
		private int partsCount;
		private int uniquePartsCount;
		private int verticesCount;
		private int lumpsCount;

		/// <include file='doc\PhysicalProperties.uex' path='docs/doc[@for="PhysicalProperties.PhysicalProperties"]/*' />
		public PhysicalProperties(IDesign design, ADAccuracySetting accuracy) 
		{
			this.design = design;
			this.accuracy = accuracy;
		}
		
		/// <include file='doc\PhysicalProperties.uex' path='docs/doc[@for="PhysicalProperties.calculate"]/*' />
		public virtual bool calculate() 
		{
			try 
			{
				// The setting maps to a tolerance: LOW 0.1, NORMAL 0.01, HI 0.001, MAX 0.0001. Any
				// other value keeps the starting 0.01.
				double Accuracy = 0.01;
				if (accuracy.Equals(ADAccuracySetting.LOW)) 
				{
					Accuracy = 0.1;
				}
				else 
					if (accuracy.Equals(ADAccuracySetting.NORMAL)) 
				{
					Accuracy = 0.01;
				}
				else 
					if (accuracy.Equals(ADAccuracySetting.HI)) 
				{
					Accuracy = 0.001;
				}
				else 
					if (accuracy.Equals(ADAccuracySetting.MAX)) 
				{
					Accuracy = 0.0001;
				}
				// Mass properties are computed only for the active configuration, identified by
				// its id.
				massProps = design.getMassProperties(Accuracy, design.getActiveConfiguration().getId());

				// One-element arrays act as output parameters: getTopologyData writes each count
				// into slot 0, which is then copied into the fields below.
				int[] pPartCount = new int[1];
				int[] pFaceCount = new int[1];
				int[] pEdgeCount = new int[1];
				int[] pVertexCount = new int[1];
				int[] pUniquePartCount = new int[1];

				design.getTopologyData(null, pPartCount, pFaceCount, pEdgeCount, pVertexCount, pUniquePartCount);

				partsCount = pPartCount[0];
				facesCount = pFaceCount[0];
				edgesCount = pEdgeCount[0];
				verticesCount = pVertexCount[0];
				uniquePartsCount   = pUniquePartCount[0];

				// lumpsCount is set only for part designs. For any other design it keeps its
				// previous value, which is 0 on a fresh object.
				if( design is IDesignPart )
				{
					// A part without a solid body reports zero lumps; otherwise the count is the
					// size of the body's lump sequence.
					if( ( ( IDesignPart ) design ).getSolidBody( ) == null )
					{
						lumpsCount = 0;
					}
					else
					{
 						Sequence lumps = ( ( IDesignPart )design ).getSolidBody( ).getLumps( );
						lumpsCount = lumps.size( );
					}
				}
				return true;
			}
			catch (System.Exception e) 
			{
				// An exception from any step goes to ExceptionMap, and calculate returns false.
				// Fields assigned before the failure keep their new values, so massProps can be
				// current while the counts come from an earlier call.
				ExceptionMap.getSingleton().handleException(ThrowableWrapper.wrapThrowable(e));
				return false;
			}
		}

		/// <include file='doc\PhysicalProperties.uex' path='docs/doc[@for="PhysicalProperties.PartsCount.get"]/*' />
		public virtual int get_PartsCount() 
		{
			return partsCount;
		}

		/// <include file='doc\PhysicalProperties.uex' path='docs/doc[@for="PhysicalProperties.LumpsCount.get"]/*' />
		public virtual int get_LumpsCount() 
		{
			return lumpsCount;
		}

		/// <include file='doc\PhysicalProperties.uex' path='docs/doc[@for="PhysicalProperties.FacesCount.get"]/*' />
		public virtual int get_FacesCount() 
		{
			return facesCount;
		}

		/// <include file='doc\PhysicalProperties.uex' path='docs/doc[@for="PhysicalProperties.EdgesCount.get"]/*' />
		public virtual int get_EdgesCount() 
		{
			return edgesCount;
		}

		/// <include file='doc\PhysicalProperties.uex' path='docs/doc[@for="PhysicalProperties.VerticesCount.get"]/*' />
		public virtual int get_VerticesCount() 
		{
			return verticesCount;
		}

		/// <include file='doc\PhysicalProperties.uex' path='docs/doc[@for="PhysicalProperties.UniquePartsCount.get"]/*' />
		public virtual int get_UniquePartsCount() 
		{
			return uniquePartsCount;
		}

		/// <include file='doc\PhysicalProperties.uex' path='docs/doc[@for="PhysicalProperties.GetExtents"]/*' />
		public virtual void GetExtents(ref IADPoint ppLower, ref IADPoint ppUpper) 
		{
			// The extents are read from the design on each call, independent of calculate, and the
			// lower and upper corners are wrapped as new RenvonixPoint objects.
			ExtentXYZ extent = design.getExtents();
			ppLower = new RenvonixPoint(extent.lower);
			ppUpper = new RenvonixPoint(extent.upper);
		}

		/// <include file='doc\PhysicalProperties.uex' path='docs/doc[@for="PhysicalProperties.Volume.get"]/*' />
		public virtual double get_Volume() 
		{
			return massProps.getVolume();
		}

		/// <include file='doc\PhysicalProperties.uex' path='docs/doc[@for="PhysicalProperties.Mass.get"]/*' />
		public virtual double get_Mass() 
		{
			return massProps.getMass();
		}

		/// <include file='doc\PhysicalProperties.uex' path='docs/doc[@for="PhysicalProperties.GetCenterOfGravity"]/*' />
		public virtual void GetCenterOfGravity(ref double pX, ref double pY, ref double pZ) 
		{
			PointXYZ center = massProps.getCenterofGravity();
			pX = center.x;
			pY = center.y;
			pZ = center.z;

		}

		/// <include file='doc\PhysicalProperties.uex' path='docs/doc[@for="PhysicalProperties.SurfaceArea.get"]/*' />
		public virtual double get_SurfaceArea() 
		{
			return massProps.getSurfaceArea();
		}

		/// <include file='doc\PhysicalProperties.uex' path='docs/doc[@for="PhysicalProperties.GetMomentsOfInertia"]/*' />
		public virtual void GetMomentsOfInertia(ref double pXX, ref double pYY, ref double pZZ, ref double pYZ, ref double pZX, ref double pXY) 
		{
			// The array is read by position: entries 0 to 2 are XX, YY and ZZ, and entries 3 to 5
			// are YZ, ZX and XY, in that order.
			double[] moment = massProps.getMassMomentofInertia();
			pXX = moment[0];
			pYY = moment[1];
			pZZ = moment[2];
			pYZ = moment[3];
			pZX = moment[4];
			pXY = moment[5];
		}

		/// <include file='doc\PhysicalProperties.uex' path='docs/doc[@for="PhysicalProperties.GetPrincipalMomentsOfInertia"]/*' />
		public virtual void GetPrincipalMomentsOfInertia(ref double pM1, ref double pM2, ref double pM3) 
		{
			// Only the first three entries of the principal moment array are read.
			double[] moment = massProps.getPrincipalMomentofInertia();
			pM1 = moment[0];
			pM2 = moment[1];
			pM3 = moment[2];
		}

		/// <include file='doc\PhysicalProperties.uex' path='docs/doc[@for="PhysicalProperties.GetPrincipalAxis1"]/*' />
		public virtual void GetPrincipalAxis1(ref double pX, ref double pY, ref double pZ) 
		{
			// Axes 1, 2 and 3 come from getPrincipalAxisX, Y and Z respectively.
			VectorXYZ axis = massProps.getPrincipalAxisX();
			pX = axis.x;
			pY = axis.y;
			pZ = axis.z;
		}

		/// <include file='doc\PhysicalProperties.uex' path='docs/doc[@for="PhysicalProperties.GetPrincipalAxis2"]/*' />
		public virtual void GetPrincipalAxis2(ref double pX, ref double pY, ref double pZ) 
		{
			VectorXYZ axis = massProps.getPrincipalAxisY();
			pX = axis.x;
			pY = axis.y;
			pZ = axis.z;
		}

		/// <include file='doc\PhysicalProperties.uex' path='docs/doc[@for="PhysicalProperties.GetPrincipalAxis3"]/*' />
		public virtual void GetPrincipalAxis3(ref double pX, ref double pY, ref double pZ) 
		{
			VectorXYZ axis = massProps.getPrincipalAxisZ();
			pX = axis.x;
			pY = axis.y;
			pZ = axis.z;
		}

		/// <include file='doc\PhysicalProperties.uex' path='docs/doc[@for="PhysicalProperties.Material.get"]/*' />
		public virtual string get_Material() 
		{
			// This always fails with a COM HRESULT, whatever calculate has done, so the Material
			// property has no value to read.
			throw new com.ms.com.ComFailException(-2147467263);
		}
		[System.NonSerialized]
		[EditorBrowsable(EditorBrowsableState.Never)] [JavaFlags(32898)]
		private object _ncw_obj;

		/// <include file='doc\PhysicalProperties.uex' path='docs/doc[@for="PhysicalProperties.getNETCallableWrapper"]/*' />
		[EditorBrowsable(EditorBrowsableState.Never)] [JavaFlags(32769)]
		public virtual object getNETCallableWrapper() 
		{
			// The wrapper is created on the first call and cached, so later calls return the same
			// wrapper.
			if (_ncw_obj == null)
				_ncw_obj = new PhysicalProperties_NCW(this);
			return _ncw_obj;
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual object MemberwiseClone() 
		{
			// ObjectImpl.clone runs first. The shallow copy that follows shares design, massProps
			// and the cached wrapper with the original.
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString() 
		{
			return ObjectImpl.jloToString(this);
		}
		/// <summary>
		/// These read-only interface properties forward to the get_ methods, so Material throws
		/// here too.
		/// </summary>
		int ValreVo.IADPhysicalProperties.EdgesCount { get { return get_EdgesCount(); } }
		int ValreVo.IADPhysicalProperties.FacesCount { get { return get_FacesCount(); } }
		int ValreVo.IADPhysicalProperties.LumpsCount { get { return get_LumpsCount(); } }
		double ValreVo.IADPhysicalProperties.Mass { get { return get_Mass(); } }
		string ValreVo.IADPhysicalProperties.Material { get { return get_Material(); } }
		int ValreVo.IADPhysicalProperties.PartsCount { get { return get_PartsCount(); } }
		double ValreVo.IADPhysicalProperties.SurfaceArea { get { return get_SurfaceArea(); } }
		int ValreVo.IADPhysicalProperties.UniquePartsCount { get { return get_UniquePartsCount(); } }
		int ValreVo.IADPhysicalProperties.VerticesCount { get { return get_VerticesCount(); } }
		double ValreVo.IADPhysicalProperties.Volume { get { return get_Volume(); } }
		/// <summary>
		/// C# requires out arguments to be assigned before they can be passed by ref, so each one
		/// is set to its default first and then filled by the public method.
		/// </summary>
		void ValreVo.IADPhysicalProperties.GetCenterOfGravity(out double pX, out double pY, out double pZ) { pX = default; pY = default; pZ = default; GetCenterOfGravity(ref pX, ref pY, ref pZ); }
		void ValreVo.IADPhysicalProperties.GetExtents(out ValreVo.IADPoint ppLower, out ValreVo.IADPoint ppUpper) { ppLower = default; ppUpper = default; GetExtents(ref ppLower, ref ppUpper); }
		void ValreVo.IADPhysicalProperties.GetMomentsOfInertia(out double pXX, out double pYY, out double pZZ, out double pYZ, out double pZX, out double pXY) { pXX = default; pYY = default; pZZ = default; pYZ = default; pZX = default; pXY = default; GetMomentsOfInertia(ref pXX, ref pYY, ref pZZ, ref pYZ, ref pZX, ref pXY); }
		void ValreVo.IADPhysicalProperties.GetPrincipalAxis1(out double pX, out double pY, out double pZ) { pX = default; pY = default; pZ = default; GetPrincipalAxis1(ref pX, ref pY, ref pZ); }
		void ValreVo.IADPhysicalProperties.GetPrincipalAxis2(out double pX, out double pY, out double pZ) { pX = default; pY = default; pZ = default; GetPrincipalAxis2(ref pX, ref pY, ref pZ); }
		void ValreVo.IADPhysicalProperties.GetPrincipalAxis3(out double pX, out double pY, out double pZ) { pX = default; pY = default; pZ = default; GetPrincipalAxis3(ref pX, ref pY, ref pZ); }
		void ValreVo.IADPhysicalProperties.GetPrincipalMomentsOfInertia(out double pM1, out double pM2, out double pM3) { pM1 = default; pM2 = default; pM3 = default; GetPrincipalMomentsOfInertia(ref pM1, ref pM2, ref pM3); }
	}
}

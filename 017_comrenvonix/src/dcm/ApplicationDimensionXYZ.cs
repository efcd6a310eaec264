/*
 * Holds the settings of one dimension constraint: its type, value, alignment, orientation and
 * status, an optional angle axis, two bounding geometries (A and B) with a half-space value each,
 * and up to two help-data records. Each help-data record pairs side A or side B with either a help
 * point or a help parameter. Lookups match a side either by comparing object references or by
 * comparing the integer from getReference(). The results go back as objects, sequences, or values
 * written into one-element arrays with an int status. setHelpPoint and setHelpParameter only act
 * on a geometry that is already stored as geometryA or geometryB. That geometry is stored by
 * setBoundedSequence, setHelpData or setFirstGeometry/setSecondGeometry, so one of those must run
 * first.
 */
using System;
using System.ComponentModel;
using vjcor=com.ms.vjsharp.cor;
using vjlang=com.ms.vjsharp.lang;
using vjutil=com.ms.vjsharp.util;
using COMCallbackWrappers.dcm;
using com.renvonix.constraint.server;
using com.fenvovio.jgl;

namespace com.renvonix.dcm
{
	[System.Serializable]
	[vjcor.JavaInterfaces("2;COMCallbackWrappers/dcm/IApplicationDimensionXYZCallback;com/renvonix/dcm/IDCM3Constants;")]
	sealed public class ApplicationDimensionXYZ : IApplicationDimensionXYZCallback, IDCM3Constants
	{
		/// <summary>
		/// Passed into every ApplicationParameterXYZ that a parameter-type HelpDataXYZ creates.
		/// </summary>
		private DimensionSystemAdapterXYZ context; // owner

		// Dimension constraint parameter
		private ApplicationGeometryXYZ axis;

		// information about BOUNDED_SEQUENCE dimension
		private ApplicationGeometryXYZ geometryA;
		/// <summary>
		/// Either side may be null. setHelpData stores null for an empty entry in its input
		/// sequence.
		/// </summary>
		private ApplicationGeometryXYZ geometryB;

		/// <summary>
		/// getHalfSpace returns halfSpaceA when the geometry reference matches geometryA, and
		/// halfSpaceB when it matches geometryB.
		/// </summary>
		private int halfSpaceA;
		private int halfSpaceB;

		/// <summary>
		/// The first constructor takes this value as given. The angle constructor always sets it to
		/// DCM3_ANGLE. get_d_type_string turns it into its constant's name.
		/// </summary>
		private int type;

		private double value;

		private int alignment;

		private int orientation;

		/// <summary>
		/// Only setStatus writes this field.
		/// </summary>
		private int status;

		/// <summary>
		/// This field is not serialized, so a deserialized copy holds 0 until setReference is
		/// called.
		/// </summary>
		[NonSerialized()]
		[vjcor.JavaFlags(130)]
		private int reference;

		/// <summary>
		/// helpDataA belongs to geometryA and helpDataB to geometryB. Null means that side has no
		/// help data.
		/// </summary>
		private HelpDataXYZ helpDataA;
		private HelpDataXYZ helpDataB;

		/// <summary>
		/// Geometries, help data and half-spaces keep their defaults of null or 0 until the setters
		/// assign them.
		/// </summary>
		public ApplicationDimensionXYZ(int type, int alignment, int orientation, double value)
		{
			this.type = type;
			this.alignment = alignment;
			this.orientation = orientation;
			this.value = value;
			axis = null;
		} // constructor

		/// <summary>
		/// Keeps the geometry as the angle axis only when its getType() returns 1, 2, 3, 4 or 6. A
		/// null geometry or any other type leaves axis null, and getAngleAxisGeometry then returns
		/// null.
		/// </summary>
		public ApplicationDimensionXYZ(ApplicationGeometryXYZ geometry, int alignment, int orientation, double value)
		{
			type = IDCM3Constants.DCM3_ANGLE;
			this.alignment = alignment;
			this.orientation = orientation;
			this.value = value;

			if (geometry == null)
			{
				axis = null;
				return;
			}

			switch (geometry.getType())
			{
				case 1 :
				case 2 :
				case 3 :
				case 4 :
				case 6 :
				{
					axis = geometry;
					break;
				}

				default :
				{
					axis = null;
					break;
				}
			}
		}

		[vjcor.JavaFlags(17)]
		public void clearHelpData()
		{
			helpDataA = null;
			helpDataB = null;
		} // clearHelpData

		public int getReference()
		{
			return reference;
		} // getReference

		public void setReference(int reference)
		{
			this.reference = reference;
		} // setReference

		public int getType()
		{
			return type;
		} // getType

		public int getAlignment()
		{
			return alignment;
		} // getAlignment

		/// <summary>
		/// Calls axis.getReference(), so an axis must have been set by the angle constructor or by
		/// setAngleAxis before this is called.
		/// </summary>
		public int getAngleAxis()
		{
			return axis.getReference();
		} // getAngleAxis

		public renvonix.constraint.IReferenceFigureXYZ getAngleAxisGeometry()
		{
			return axis;
		} // getAngleAxisGeometry

		/// <summary>
		/// The result always has two entries, helpDataA then helpDataB, and either entry may be
		/// null.
		/// </summary>
		public Sequence getHelpData()
		{
			Sequence data = new com.fenvovio.jgl.Array();
			data.add(helpDataA);
			data.add(helpDataB);
			return data;
		} // getHelpData

		[vjcor.JavaFlags(17)]
		public object getHelpData(renvonix.constraint.IReferenceFigureXYZ refFigure)
		{
			// Side A is checked first, using Equals on its geometry. A point record returns its
			// PointXYZ. A parameter record returns Pair(Double value, Boolean fixed), and the
			// fixed flag is read from the parameter itself, not from the record's fixedParameter
			// field.
			if (helpDataA != null && helpDataA.getGeometry().Equals(refFigure))
			{
				if (helpDataA.isHelpPointData())
					return helpDataA.getHelpPoint();
				else if (helpDataA.isHelpParameterData())
					return new Pair(new java.lang.Double(helpDataA.getHelpParameter().getValue()), new java.lang.Boolean(helpDataA.getHelpParameter().isFixed()));
			}

			if (helpDataB != null && helpDataB.getGeometry().Equals(refFigure))
			{
				if (helpDataB.isHelpPointData())
					return helpDataB.getHelpPoint();
				else if (helpDataB.isHelpParameterData())
					return new Pair(new java.lang.Double(helpDataB.getHelpParameter().getValue()), new java.lang.Boolean(helpDataB.getHelpParameter().isFixed()));
			}

			// Also reached when the matching record is neither point nor parameter data.
			return null;
		} // getHelpData

		/**
		* Returns a sequence of length 2 where the first value is
		* a pair of a geometry and help point (PointXYZ) or help parameter
		* (a pair of double and boolean). The second value in the sequence is
		* the same information as the first value except the pair is associated
		* to geometry B.
		*/
		public Sequence getHelpData2()
		{
			Sequence data = new com.fenvovio.jgl.Array();

			// An empty Pair stands in for a side with no help data, so the sequence always has
			// exactly two entries in A, B order.
			Pair a = new Pair();
			if (helpDataA != null)
			{
				if (helpDataA.isHelpPointData())
					a = new Pair(helpDataA.getGeometry(), helpDataA.getHelpPoint());
				else if (helpDataA.isHelpParameterData())
					a = new Pair(helpDataA.getGeometry(),
								 new Pair(new java.lang.Double(helpDataA.getHelpParameter().getValue()),
										  new java.lang.Boolean(helpDataA.getHelpParameter().isFixed())));
			}
			data.add(a);

			Pair b = new Pair();
			if (helpDataB != null)
			{
				if (helpDataB.isHelpPointData())
					b = new Pair(helpDataB.getGeometry(), helpDataB.getHelpPoint());
				else if (helpDataB.isHelpParameterData())
					b = new Pair(helpDataB.getGeometry(),
								 new Pair(new java.lang.Double(helpDataB.getHelpParameter().getValue()),
										  new java.lang.Boolean(helpDataB.getHelpParameter().isFixed())));
			}
			data.add(b);
			return data;
		} // getHelpData2

		public int getHalfSpace(int geometry)
		{
			// geometryA must be non-null. geometryB must also be non-null whenever the reference
			// does not match A. If the reference matches neither side, the result is 0.
			if (geometry == geometryA.getReference())
				return halfSpaceA;
			else if (geometry == geometryB.getReference())
				return halfSpaceB;
			else
				return 0;
		} // getHalfSpace

		[vjcor.JavaFlags(17)]
		public int getHelpPoint(int geomReference, double[] x, double[] y, double[] z)
		{
			// Only a point-type record whose geometry reference equals geomReference counts. On a
			// match, the coordinates go into x[0], y[0] and z[0] and the method returns 0. It
			// returns 1 when neither side matches.
			if (helpDataA != null && helpDataA.isHelpPointData() && helpDataA.getGeometry().getReference() == geomReference)
			{
				x[0] = helpDataA.getHelpPoint().x;
				y[0] = helpDataA.getHelpPoint().y;
				z[0] = helpDataA.getHelpPoint().z;
			}
			else if (helpDataB != null && helpDataB.isHelpPointData() && helpDataB.getGeometry().getReference() == geomReference)
			{
				x[0] = helpDataB.getHelpPoint().x;
				y[0] = helpDataB.getHelpPoint().y;
				z[0] = helpDataB.getHelpPoint().z;
			}
			else
				return 1;
			return 0;
		} // getHelpPoint

		[vjcor.JavaFlags(17)]
		public int getHelpParameter(int geomReference, double[] param)
		{
			// The status here is the reverse of getHelpPoint: 1 means a parameter value was
			// written to param[0], and 0 means no parameter-type record matched.
			if (helpDataA != null && helpDataA.isHelpParameterData() && helpDataA.getGeometry().getReference() == geomReference)
			{
				param[0] = helpDataA.getHelpParameter().getValue();
				return 1;
			}
			else if (helpDataB != null && helpDataB.isHelpParameterData() && helpDataB.getGeometry().getReference() == geomReference)
			{
				param[0] = helpDataB.getHelpParameter().getValue();
				return 1;
			}
			else
				return 0;
		} // getHelpParameter

		public int getOrientation()
		{
			return orientation;
		} // getOrientation

		public double getValue()
		{
			return value;
		} // getValue

		public void setAlignment(int alignment)
		{
			this.alignment = alignment;
		} // setAlignment

		// Dimension constraint functions
		public void setBoundedSequence(ApplicationGeometryXYZ start, ApplicationGeometryXYZ end)
		{
			geometryA = start;
			geometryB = end;
		} // setBoundedSequence

		public void setAngleAxis(renvonix.constraint.IReferenceFigureXYZ axis)
		{
			// The cast requires an ApplicationGeometryXYZ or null. Unlike the angle constructor,
			// no getType() filter is applied here.
			this.axis = (ApplicationGeometryXYZ) axis;
		} // setAngleAxis

		public void setHelpData(Sequence helpData)
		{
			// helpData needs at least two entries. Entry 0 feeds side A and entry 1 feeds side B,
			// and either entry may be null.
			HelpDataXYZHelper refHelper1 = (HelpDataXYZHelper) helpData.at(0);
			renvonix.constraint.IReferenceFigureXYZ refFigure1 = (refHelper1 == null) ? null : refHelper1.getReferenceFigure();
			ApplicationGeometryXYZ appFigure1 = refFigure1 == null ? null : (ApplicationGeometryXYZ) refFigure1;

			HelpDataXYZHelper refHelper2 = (HelpDataXYZHelper) helpData.at(1);
			renvonix.constraint.IReferenceFigureXYZ refFigure2 = (refHelper2 == null) ? null : refHelper2.getReferenceFigure();
			ApplicationGeometryXYZ appFigure2 = refFigure2 == null ? null : (ApplicationGeometryXYZ) refFigure2;

			// Both geometries are replaced, possibly by null, before any help record is built.
			// When an entry is null, the old helpDataA or helpDataB is kept, not cleared.
			setBoundedSequence(appFigure1, appFigure2);

			if (appFigure1 != null)
			{
				double paramValue = refHelper1.getParameter();
				renvonix.geometry.PointXYZ pointValue = refHelper1.getPoint();
				bool fixedpValue = refHelper1.getParameterFixed();
				// A figure whose getType() is 9 gets a parameter record using the helper's
				// parameter and fixed flag. Any other type gets a point record from the helper's
				// point.
				if (appFigure1.getType() == 9)
					helpDataA = new HelpDataXYZ(this, appFigure1, paramValue, fixedpValue);
				else
					helpDataA = new HelpDataXYZ(this, appFigure1, pointValue);
			}

			if (appFigure2 != null)
			{
				double paramValue = refHelper2.getParameter();
				renvonix.geometry.PointXYZ pointValue = refHelper2.getPoint();
				bool fixedpValue = refHelper2.getParameterFixed();
				if (appFigure2.getType() == 9)
					helpDataB = new HelpDataXYZ(this, appFigure2, paramValue, fixedpValue);
				else
					helpDataB = new HelpDataXYZ(this, appFigure2, pointValue);
			}
		} // setHelpData

		public void setHelpParameter(ApplicationGeometryXYZ geometry, double parameterValue, bool parameterFixed)
		{
			// Sides are matched by object reference, and A is tried first. A geometry that is
			// neither A nor B changes nothing.
			if (geometryA == geometry)
			{
				// With no record, or only a point record (whose parameter is null), a new
				// parameter record replaces it. The new record stores the fixed flag without
				// fixing the parameter.
				if (helpDataA == null || helpDataA.getHelpParameter() == null)
					helpDataA = new HelpDataXYZ(this, geometry, parameterValue, parameterFixed);
				else
				{
					ApplicationParameterXYZ parameter = helpDataA.getHelpParameter();
					helpDataA.setHelpParameterValue(parameterValue);
					// Brings the fix state in line with the request. Fixed to unfixed calls unfix,
					// and unfixed to fixed calls fix. When the state already matches, neither is
					// called: for example, fixed and parameterFixed true leaves the parameter
					// untouched.
					if (parameter.isFixed() && !parameterFixed)
						helpDataA.unfixHelpParameter();
					else if (!parameter.isFixed())
					{
						if (parameterFixed)
							helpDataA.fixHelpParameter();
					}
				}
			}
			else if (geometryB == geometry)
			{
				if (helpDataB == null || helpDataB.getHelpParameter() == null)
					helpDataB = new HelpDataXYZ(this, geometry, parameterValue, parameterFixed);
				else
				{
					ApplicationParameterXYZ parameter = helpDataB.getHelpParameter();
					helpDataB.setHelpParameterValue(parameterValue);
					if (parameter.isFixed() && !parameterFixed)
						helpDataB.unfixHelpParameter();
					else if (!parameter.isFixed())
					{
						if (parameterFixed)
							helpDataB.fixHelpParameter();
					}
				}
			}
		} // setHelpParameter

		[vjcor.JavaFlags(17)]
		public void setHelpParameter(int geomReference, double parameterValue)
		{
			// Matches by the integer reference, with null checks on both geometries. An existing
			// parameter record only gets its value updated.
			if (geometryA != null && geometryA.getReference() == geomReference)
			{
				if (helpDataA != null && helpDataA.isHelpParameterData())
					helpDataA.setHelpParameterValue(parameterValue);
				else
					helpDataA = new HelpDataXYZ(this, geometryA, parameterValue);
			}
			else if (geometryB != null && geometryB.getReference() == geomReference)
			{
				if (helpDataB != null && helpDataB.isHelpParameterData())
					helpDataB.setHelpParameterValue(parameterValue);
				else
					helpDataB = new HelpDataXYZ(this, geometryB, parameterValue);
			}
		} // setHelpParameter

		public void setHelpPoint(ApplicationGeometryXYZ geometry, renvonix.geometry.PointXYZ loc)
		{
			// An existing record of either kind gets its point replaced and keeps its kind. A
			// parameter record therefore stays parameter data, and the int-based getHelpPoint
			// still skips it.
			if (geometryA == geometry)
			{
				if (helpDataA == null)
					helpDataA = new HelpDataXYZ(this, geometry, loc);
				else
					helpDataA.setHelpPoint(loc);
			}
			else if (geometryB == geometry)
			{
				if (helpDataB == null)
					helpDataB = new HelpDataXYZ(this, geometry, loc);
				else
					helpDataB.setHelpPoint(loc);
			}
		} // setHelpPoint

		[vjcor.JavaFlags(17)]
		public void setHelpPoint(int geom, double x, double y, double z)
		{
			// geometryA must be non-null, and geometryB too when A's reference differs. If neither
			// side matches, the point is built and then dropped.
			renvonix.geometry.PointXYZ p = new renvonix.geometry.PointXYZ(x, y, z);
			if (geometryA.getReference() == geom)
			{
				if (helpDataA == null)
					helpDataA = new HelpDataXYZ(this, geometryA, p);
				else
					helpDataA.setHelpPoint(p);
			}
			else if (geometryB.getReference() == geom)
			{
				if (helpDataB == null)
					helpDataB = new HelpDataXYZ(this, geometryB, p);
				else
					helpDataB.setHelpPoint(p);
			}
		} // setHelpPoint

		public void setValue(double newvalue)
		{
			value = newvalue;
		} // setValue

		public void setStatus(int oldStatus, int newStatus)
		{
			// oldStatus is not used. The new status is stored as given.
			status = newStatus;
		} // setStatus

		// package functions
		[vjcor.JavaFlags(0)]
		public int getFirstHalfspace()
		{
			return halfSpaceA;
		} // getFirstHalfspace

		[vjcor.JavaFlags(0)]
		public int getSecondHalfspace()
		{
			return halfSpaceB;
		} // getSecondHalfspace

		[vjcor.JavaFlags(0)]
		public void setFirstGeometry(ApplicationGeometryXYZ geometry)
		{
			geometryA = geometry;
		} // setFirstGeometry

		[vjcor.JavaFlags(0)]
		public void setFirstHalfspace(int halfspace)
		{
			halfSpaceA = halfspace;
		} // setFirstHalfspace

		[vjcor.JavaFlags(0)]
		public void setSecondGeometry(ApplicationGeometryXYZ geometry)
		{
			geometryB = geometry;
		} // setSecondGeometry

		[vjcor.JavaFlags(0)]
		public void setSecondHalfspace(int halfspace)
		{
			halfSpaceB = halfspace;
		} // setSecondHalfspace

		[vjcor.JavaFlags(0)]
		public void setOrientation(int orientation)
		{
			this.orientation = orientation;
		} // setOrientation

		public void debugDump(String offsetPrefix)
		{
			// Writes to the Java-style standard output: this object, both geometries, the axis,
			// the value and the type name, one per line.
			java.lang.System.@out.println(offsetPrefix+com.renvonix.utils.ApplicationContext.getShortClassNameAndHash(this));
			java.lang.System.@out.println(offsetPrefix+"   geometryA = "+com.renvonix.utils.ApplicationContext.getShortClassNameAndHash(geometryA));
			java.lang.System.@out.println(offsetPrefix+"   geometryB = "+com.renvonix.utils.ApplicationContext.getShortClassNameAndHash(geometryB));
			java.lang.System.@out.println(offsetPrefix+"   axis      = "+com.renvonix.utils.ApplicationContext.getShortClassNameAndHash(axis));
			java.lang.System.@out.println(offsetPrefix+"   value     = "+java.lang.Double.toString(value));
			java.lang.System.@out.println(offsetPrefix+"   type      = "+get_d_type_string(type));
		} // debugDump

		public static String get_d_type_string(int type)
		{
			// Returns the name of the matching IDCM3Constants value. Any other number gives
			// "UNKNOWN_TYPE".
			switch (type)
			{
				case IDCM3Constants.DCM3_DISTANCE :
					return "IDCM3Constants.DCM3_DISTANCE";
				case IDCM3Constants.DCM3_ANGLE :
					return "IDCM3Constants.DCM3_ANGLE";
				case IDCM3Constants.DCM3_CONCENTRIC :
					return "IDCM3Constants.DCM3_CONCENTRIC";
				case IDCM3Constants.DCM3_RADIUS :
					return "IDCM3Constants.DCM3_RADIUS";
				case IDCM3Constants.DCM3_PARALLEL :
					return "IDCM3Constants.DCM3_PARALLEL";
				case IDCM3Constants.DCM3_PERPENDICULAR :
					return "IDCM3Constants.DCM3_PERPENDICULAR";
				case IDCM3Constants.DCM3_COINCIDENT :
					return "IDCM3Constants.DCM3_COINCIDENT";
				case IDCM3Constants.DCM3_TANGENT :
					return "IDCM3Constants.DCM3_TANGENT";
				case IDCM3Constants.DCM3_MAJOR_RADIUS :
					return "IDCM3Constants.DCM3_MAJOR_RADIUS";
				case IDCM3Constants.DCM3_MINOR_RADIUS :
					return "IDCM3Constants.DCM3_MINOR_RADIUS";
				case IDCM3Constants.DCM3_EQUAL_RADIUS :
					return "IDCM3Constants.DCM3_EQUAL_RADIUS";
				case IDCM3Constants.DCM3_DEPENDENCE :
					return "IDCM3Constants.DCM3_DEPENDENCE";
				case IDCM3Constants.DCM3_EQUAL_PARAMETER :
					return "IDCM3Constants.DCM3_EQUAL_PARAMETER";
				case IDCM3Constants.DCM3_EQUAL_DIRECTION :
					return "IDCM3Constants.DCM3_EQUAL_DIRECTION";
				case IDCM3Constants.DCM3_EQUAL_CURVATURE :
					return "IDCM3Constants.DCM3_EQUAL_CURVATURE";
				case IDCM3Constants.DCM3_EQUAL_FIRST_DERIVATIVE :
					return "IDCM3Constants.DCM3_EQUAL_FIRST_DERIVATIVE";
				case IDCM3Constants.DCM3_EQUAL_SECOND_DERIVATIVE :
					return "IDCM3Constants.DCM3_EQUAL_SECOND_DERIVATIVE";
				case IDCM3Constants.DCM3_SYMMETRIC :
					return "IDCM3Constants.DCM3_SYMMETRIC";
				case IDCM3Constants.DCM3_HALF_ANGLE :
					return "IDCM3Constants.DCM3_HALF_ANGLE";
				case IDCM3Constants.DCM3_COINCIDENT_AROUND_SPINE :
					return "IDCM3Constants.DCM3_COINCIDENT_AROUND_SPINE";
				case IDCM3Constants.DCM3_COINCIDENT_WITH_SPINE :
					return "IDCM3Constants.DCM3_COINCIDENT_WITH_SPINE";
			}
			return "UNKNOWN_TYPE";
		} // get_d_type_string

		[vjcor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[vjcor.JavaFlags(4227077)]
		public Object MemberwiseClone()
		{
			// base.MemberwiseClone makes a shallow copy, so the copy shares its geometries, axis
			// and help-data records with the original.
			vjlang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		} // memberwiseClone

		[vjcor.JavaFlags(4227073)]
		public override String ToString()
		{
			return vjlang.ObjectImpl.jloToString(this);
		} // toString

		/// <summary>
		/// One side's help data: a geometry plus either a point (kind HELP_POINT_DATA) or an
		/// ApplicationParameterXYZ (kind HELP_PARAMETER_DATA). The parameter is created in the
		/// context of the owning ApplicationDimensionXYZ, which is held in amq.
		/// </summary>
		[System.Serializable]
		[vjcor.InnerAttribute]
		[vjcor.JavaFlags(33)]
		public class HelpDataXYZ
		{
			/// <summary>
			/// These are set per instance by the two full constructors. The three-argument
			/// constructor chains to the four-argument one, so every instance holds 0 and 1.
			/// </summary>
			public readonly int HELP_PARAMETER_DATA;
			public readonly int HELP_POINT_DATA;

			private ApplicationGeometryXYZ geometry;
			private ApplicationParameterXYZ parameter;
			private renvonix.geometry.PointXYZ point;
			/// <summary>
			/// Remembers the wanted fix state, so that addReference can fix the parameter again
			/// after removeReference has unfixed it.
			/// </summary>
			private bool fixedParameter;
			private int type;
			[vjcor.JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private ApplicationDimensionXYZ amq;

			/// <summary>
			/// Chains with fixedParameter false, so the record starts unfixed. The body repeats the
			/// owner assignment already made by the chained constructor.
			/// </summary>
			[vjcor.JavaFlags(0)]
			public HelpDataXYZ(ApplicationDimensionXYZ a, ApplicationGeometryXYZ geometry, double parameterValue)
				: this(a, geometry, parameterValue, false)
			{
				this.amq = a;
				if (a == null)
					vjlang.ObjectImpl.getClass(a);
			} // HelpDataXYZ

			[vjcor.JavaFlags(0)]
			public HelpDataXYZ(ApplicationDimensionXYZ a, ApplicationGeometryXYZ geometry, double parameterValue, bool fixedParameter)
			{
				this.amq = a;
				if (a == null)
					vjlang.ObjectImpl.getClass(a);
				HELP_PARAMETER_DATA = 0;
				HELP_POINT_DATA = 1;
				this.geometry = geometry;
				// Only fixedParameter is recorded here. The parameter itself is not fixed until
				// addReference or fixHelpParameter runs.
				parameter = new ApplicationParameterXYZ(a.context, geometry, a, parameterValue);
				type = HELP_PARAMETER_DATA;
				this.fixedParameter = fixedParameter;
			} // HelpDataXYZ

			[vjcor.JavaFlags(0)]
			public HelpDataXYZ(ApplicationDimensionXYZ a, ApplicationGeometryXYZ geometry, renvonix.geometry.PointXYZ point)
			{
				this.amq = a;
				if (a == null)
					vjlang.ObjectImpl.getClass(a);
				HELP_PARAMETER_DATA = 0;
				HELP_POINT_DATA = 1;
				this.geometry = geometry;
				// A point record keeps parameter null. As a result, fix, unfix,
				// setHelpParameterValue, addReference, removeReference and internalReApply do
				// nothing on it.
				this.point = point;
				type = HELP_POINT_DATA;
			} // HelpDataXYZ

			[vjcor.JavaFlags(17)]
			public void addReference()
			{
				// The reference is added before the fix is applied again.
				if (parameter != null)
				{
					parameter.addReference();
					if (fixedParameter)
						fixHelpParameter();
				}
			} // addReference

			[vjcor.JavaFlags(17)]
			public void fixHelpParameter()
			{
				// On a point record the flag is not set either, because parameter is null.
				if (parameter != null)
				{
					fixedParameter = true;
					parameter.fix();
				}
			} // fixHelpParameter

			[vjcor.JavaFlags(17)]
			public ApplicationGeometryXYZ getGeometry()
			{
				return geometry;
			} // getGeometry

			[vjcor.JavaFlags(17)]
			public ApplicationParameterXYZ getHelpParameter()
			{
				return parameter;
			} // getHelpParameter

			[vjcor.JavaFlags(17)]
			public renvonix.geometry.PointXYZ getHelpPoint()
			{
				return point;
			} // getHelpPoint

			[vjcor.JavaFlags(17)]
			public void internalReApply(renvonix.constraint.server.ConstraintContextXYZ context)
			{
				if (parameter != null)
					parameter.internalReApply(context);
			} // internalReApply

			[vjcor.JavaFlags(17)]
			public bool isHelpParameterData()
			{
				return type == HELP_PARAMETER_DATA;
			} // isHelpParameterData

			[vjcor.JavaFlags(17)]
			public bool isHelpPointData()
			{
				return type == HELP_POINT_DATA;
			} // isHelpPointData

			/// <summary>
			/// This runs in reverse order to addReference: the parameter is unfixed before its
			/// reference is dropped. fixedParameter is kept, so a later addReference will refix it.
			/// </summary>
			[vjcor.JavaFlags(17)]
			public void removeReference()
			{
				if (parameter != null)
				{
					if (fixedParameter)
						parameter.unfix();
					parameter.removeReference();
				}
			} // removeReference

			[vjcor.JavaFlags(17)]
			public void setHelpParameter(ApplicationParameterXYZ parameter)
			{
				// The record's kind does not change. Passing null turns every parameter operation
				// on this record into a no-op.
				this.parameter = parameter;
			} // setHelpParameter

			[vjcor.JavaFlags(17)]
			public void setHelpParameterValue(double parameterValue)
			{
				if (parameter != null)
					parameter.setValue(parameterValue);
			} // setHelpParameterValue

			[vjcor.JavaFlags(17)]
			public void setHelpPoint(renvonix.geometry.PointXYZ point)
			{
				this.point = point;
			} // setHelpPoint

			[vjcor.JavaFlags(17)]
			public void unfixHelpParameter()
			{
				// Clears the flag so that a later addReference does not fix the parameter again.
				if (parameter != null)
				{
					fixedParameter = false;
					parameter.unfix();
				}
			} // unfixHelpParameter

			[vjcor.JavaFlags(4227077)]
			[vjcor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual Object MemberwiseClone()
			{
				vjlang.ObjectImpl.clone(this);
				// The copy is shallow and shares the geometry, parameter and point objects with
				// the original.
				return base.MemberwiseClone();
			} // memberwiseClone

			[vjcor.JavaFlags(4227073)]
			public override String ToString()
			{
				return vjlang.ObjectImpl.jloToString(this);
			} // toString
		} // HelpDataXYZ
	}
}

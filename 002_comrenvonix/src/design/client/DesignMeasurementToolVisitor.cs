/*
 * Computes measurements and property lists for selected subjects in a design model. When one
 * subject is selected, a static factory returns name/value pairs from the sponsor class registered
 * for that subject's instance type. When more subjects are selected, each one is wrapped in a
 * MeasurementTarget holding world-space plane, axis, point and topology data. getMeasurement then
 * picks a distance or angle routine from the geometry the two targets carry, optionally projecting
 * the results onto a plane. Every routine also adds a preview line or angle to the shared
 * measurementPreviewData, which setMeasurementSummary, setMode and populate clear. The mode field
 * decides how subjects are paired, and the type field decides whether results are linear or
 * angular.
 */
using System;

using Array = com.fenvovio.jgl.Array;
using Double = java.lang.Double;
using Float = java.lang.Float;
using Integer = java.lang.Integer;


using com.renvonix.engineering;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.fenvovio.jgl;

namespace com.renvonix.design.client
{
	public sealed class DesignMeasurementToolVisitor : MeasurementToolVisitor, com.renvonix.engineering.IMeasurementToolConstants
	{
    #region Definitions

		/// <summary>
		/// Holds the result of one pairwise measurement. LINEAR_MEASURE and ANGULAR_MEASURE serve
		/// as the format tag here and also as the values of the visitor's type field.
		/// </summary>
		private class MeasurementData
		{
			public const int LINEAR_MEASURE		= 1;
			public const int ANGULAR_MEASURE	= 2;

			/// <summary>
			/// For angular results this is in degrees, as getAngleMeasurement produces it; for
			/// linear results it is a distance in world units.
			/// </summary>
			public readonly double value;
			public readonly int format;

			public MeasurementData(double value, int format)
			{
				this.value = value;
				this.format = format;
			}
		}

		/// <summary>
		/// Resolves one selected object into the geometry used for measuring. Plane, axis and point
		/// are stored already transformed into world space. Face, edge, vertex and entity stay in
		/// model space, with their owner's transform kept alongside so callers can transform them
		/// later.
		/// </summary>
		private class MeasurementTarget
		{
			public readonly Object                 original;
			public readonly TransformXYZ           transform;
			public readonly PlaneXYZ               plane;
			public readonly AxisXYZ                axis;
			public readonly PointXYZ               point;
			public readonly IFace                  face;
			public readonly IEdge                  edge;
			public readonly IVertex                vertex;
			public readonly ITopologyObject        entity;
			/// <summary>
			/// False when the object is of none of the recognised types, including null; all
			/// geometry fields are then null.
			/// </summary>
			public readonly bool                   isValid;

			public MeasurementTarget(Object original)
			{
				PlaneXYZ            plane;
				AxisXYZ             axis;
				PointXYZ            point;
				TransformXYZ        transform;
				IFace               face;
				IEdge               edge;
				IVertex             vertex;
				ITopologyObject     entity;
				bool                isValid;

				plane     = null;
				axis      = null;
				point     = null;
				transform = null;
				face      = null;
				edge      = null;
				vertex    = null;
				entity    = null;
				isValid   = false;

				// This first test is a separate if, so the if/else chain that follows is still
				// evaluated for the same object.
				if (original is PlaneInstance)
				{
					PlaneInstance planeSub = (PlaneInstance)original;

					transform = planeSub.getOwner().getTransform();
					plane     = transform.transform(planeSub.getPlane());
					isValid   = true;
				}
				if (original is SurfaceInstance)
				{
					SurfaceInstance surfaceSub = (SurfaceInstance)original;

					transform = surfaceSub.getOwner().getTransform();
					entity    = surfaceSub.getSolidBody();
					isValid   = true;
				}
				else if (original is AxisInstance)
				{
					AxisInstance axisSub = (AxisInstance)original;

					transform = axisSub.getOwner().getTransform();
					axis      = transform.transform(axisSub.getAxis());
					isValid   = true;
				}
				else if (original is PointInstance)
				{
					PointInstance pointSub = (PointInstance)original;

					transform = pointSub.getOwner().getTransform();
					point     = transform.transform(pointSub.getPoint());
					isValid   = true;
				}
				else if (original is VertexInstance)
				{
					VertexInstance vertexSub = (VertexInstance)original;

					transform = vertexSub.getOwner().getTransform();
					vertex    = vertexSub.getVertex();
					entity    = vertex;
					point     = transform.transform(vertexSub.getPoint());
					isValid   = true;
				}
				else if (original is EdgeInstance)
				{
					EdgeInstance edgeSub = (EdgeInstance)original;

					transform = edgeSub.getOwner().getTransform();
					edge = edgeSub.getEdge();

					// Lightweight topology wrappers are swapped for the underlying edge, so
					// measurements run on the full topology object.
					if (edge is ILightTopology)
					{
						edge = (IEdge)((ILightTopology)edge).getOriginal();
					}
					// If the unwrapped original is null, the target stays invalid and carries only
					// the transform.
					if (edge != null)
					{
						entity  = edge;
						isValid = true;
						// The symmetry axis, for example the axis of a circular edge, lets the
						// edge take part in axis-based measurements.
						if (edge.hasSymmetryAxis())
						{
							axis = transform.transform(edge.getSymmetryAxis());
						}
					}
				}
				else if (original is FaceInstance)
				{
					FaceInstance faceSub = (FaceInstance)original;

					transform = faceSub.getOwner().getTransform();
					face = faceSub.getFace();

					if (face is ILightTopology)
					{
						face = (IFace)((ILightTopology)face).getOriginal();
					}
					if (face != null)
					{
						entity  = face;
						isValid = true;
						if (face.hasSymmetryAxis())
						{
							// The face supplies both an axis and a normal plane when it has them.
							// getMeasurement tests plane before axis, so a planar face is measured
							// as a plane.
							axis = transform.transform(face.getSymmetryAxis(false));
						}
						if (face.hasNormalPlane())
						{
							plane = transform.transform(face.getNormalPlane());
						}
					}
				}

				this.original  = original;
				this.transform = transform;
				this.plane     = plane;
				this.axis      = axis;
				this.point     = point;
				this.edge      = edge;
				this.face      = face;
				this.entity    = entity;
				this.vertex    = vertex;
				this.isValid   = isValid;
			}

			public override bool Equals(System.Object @object)
			{
				if (! (@object is MeasurementTarget))
				{
					return false;
				}

				MeasurementTarget that = (MeasurementTarget)@object;
				// Two targets are equal only when both the wrapped object and the owner transform
				// match.
				return original.Equals(that.original) && transform.Equals(that.transform);
			}

			public virtual bool targets(Object @object)
			{
				// Reference identity is checked first, so a null original matches a null argument
				// without calling Equals.
				return (original == @object) || 
					   (original != null && original.Equals(@object));
			}

		}

        /// <summary>
        /// Builds the property list for a SurfaceInstance: total area plus face, edge and vertex
        /// counts.
        /// </summary>
        public class SurfaceSponsor : FactorySponsor
		{
            public SurfaceSponsor(java.lang.Class sponsoredClass)
                : base(sponsoredClass)
            {
            }

            public override Object newInstance(Object argument)
			{
                SurfaceInstance surfaceSub;
                ISolidBody surface;
                TopologySummary summary;
                int faceCount;
                int edgeCount;
                int vertexCount;
                Sequence faces;
                TransformXYZ transform;
                FaceInstance face;
                double surfaceArea;
                double scale;
                ForwardIterator facesIterator;
                Array info;

				surfaceSub	= (SurfaceInstance)argument;
				surfaceArea = 0.0;

				surface		= surfaceSub.getSolidBody();
				// Three separate topology summaries are requested, each with its own flag value,
				// and only one count is read from each.
				summary		= surface.getTopologySummary(8388608);
				faceCount	= summary.getFaceCount();
				summary		= surface.getTopologySummary(1024);
				edgeCount	= summary.getEdgeCount();
				summary		= surface.getTopologySummary(2);
				vertexCount	= summary.getVertexCount();

				faces     = surfaceSub.getFaces();
				transform = null;
				scale     = 0.0;

				facesIterator = faces.start();
				// The area is summed in world units: each face's model area is multiplied by the
				// square of its owner's scale. For example, a face of area 3 under scale 2 adds
				// 12.
				while (!facesIterator.atEnd())
				{
                    face = (FaceInstance)facesIterator.nextElement();

					transform = face.getOwner().getTransform();
					scale	  = transform.scalingComponent();
					surfaceArea += face.getFace().getArea() * scale * scale;
				}
				info = new Array();
				info.add(new NameValuePair("SURFACE", surfaceSub));
				info.add(new NameValuePair("SURFACE AREA", new Float(surfaceArea)));
				info.add(new NameValuePair("FACES", new Integer(faceCount)));
				info.add(new NameValuePair("EDGES", new Integer(edgeCount)));
				info.add(new NameValuePair("VERTICIES", new Integer(vertexCount)));

				return info;
			}
		}

        /// <summary>
        /// Reports the vertex and its position transformed by the owner's transform.
        /// </summary>
        public class VertexSponsor : FactorySponsor
		{
            public VertexSponsor(java.lang.Class sponsoredClass)
                : base(sponsoredClass)
            {
            }

            public override Object newInstance(Object argument)
			{
                VertexInstance vertexSub;
                TransformXYZ transform;
                IVertex vertex;
                Array info;

				vertexSub = (VertexInstance)argument;
				transform = vertexSub.getOwner().getTransform();
				vertex    = vertexSub.getVertex();
				info      = new Array(new Object[]{ new NameValuePair("VERTEX", vertexSub), new NameValuePair("POINT", transform.transform(vertex.getPoint())) } );
				return info;
			}
		}

        public class EdgeSponsor : FactorySponsor
		{
            public EdgeSponsor(java.lang.Class sponsoredClass)
                : base(sponsoredClass)
            {
            }

			/// <summary>
			/// Adds a key that only states whether the edge is closed; the value is an empty
			/// string.
			/// </summary>
			private NameValuePair getIsClosedInfo(IEdge edge)
			{
				bool closed = edge.isClosed();

				return new NameValuePair(closed ? "CLOSED EDGE" : "OPEN EDGE", "");
			}

			/// <summary>
			/// Sorts the edge into straight, circular or elliptical (closed or arc), or spline, and
			/// lists the matching dimensions. All lengths are scaled once by the owner's scale.
			/// </summary>
			public override Object newInstance(Object argument)
			{
                EdgeInstance edgeSub;
                TransformXYZ transform;
                IEdge edge;
                double scale;
                PointXYZ istart;
                PointXYZ iend;
                Array info;
                PointXYZ icenter;

				edgeSub   = (EdgeInstance)argument;
				transform = edgeSub.getOwner().getTransform();
				scale     = transform.scalingComponent();
				edge      = edgeSub.getEdge();
				istart    = transform.transform(edge.getStartPoint());
				iend      = transform.transform(edge.getEndPoint());

				if (edge.isStraight())
				{
					info = new Array(new Object[]{ new NameValuePair("STRAIGHT", edgeSub), getIsClosedInfo(edge), new NameValuePair("START", istart), new NameValuePair("END", iend), new NameValuePair("LENGTH", new Double(edge.getPerimeter() * scale)) } );
				}
				else if (edge.hasSymmetryAxis())
				{
					icenter = transform.transform(edge.getCenter());

					// A curved edge counts as closed when its transformed start and end points
					// compare equal.
					if (istart.Equals(iend))
					{
						// A radius ratio within 1e-6 of 1 is treated as a circle. The diameter is
						// twice the scaled major radius, so radius 5 under scale 2 gives 20.
						if (Math.Abs(edge.getRadiusRatio() - 1.0) < 1e-06)
						{
							info = new Array(new Object[]{ new NameValuePair("CIRCULAR EDGE", edgeSub), getIsClosedInfo(edge), new NameValuePair("CENTER", icenter), new NameValuePair("DIAMETER", new Double(edge.getMajorRadius() * scale * 2.0)), new NameValuePair("CIRCUMFERENCE", new Double(edge.getPerimeter() * scale)) } );
						}
						else
						{
							// The minor radius is derived as major × ratio × scale; for example,
							// major 4, ratio 0.5 and scale 2 give 4.
							info = new Array(new Object[]{ new NameValuePair("ELLIPTICAL EDGE", edgeSub), getIsClosedInfo(edge), new NameValuePair("CENTER", icenter), new NameValuePair("MAJOR RADIUS", new Double(edge.getMajorRadius() * scale)), new NameValuePair("MINOR RADIUS", new Double(edge.getMajorRadius() * edge.getRadiusRatio() * scale)), new NameValuePair("PERIMETER", new Double(edge.getPerimeter() * scale)) } );
						}
					}
					else
					{
						if (Math.Abs(edge.getRadiusRatio() - 1.0) < 1e-06)
						{
							info = new Array(new Object[]{ new NameValuePair("CIRCULAR ARC", edgeSub), getIsClosedInfo(edge), new NameValuePair("CENTER", icenter), new NameValuePair("RADIUS", new Double(edge.getMajorRadius() * scale)), new NameValuePair("START", istart), new NameValuePair("END", iend), new NameValuePair("LENGTH", new Double(edge.getPerimeter() * scale)) } );
						}
						else
						{
							info = new Array(new Object[]{ new NameValuePair("ELLIPTICAL ARC", edgeSub), getIsClosedInfo(edge), new NameValuePair("CENTER", icenter), new NameValuePair("MAJOR RADIUS", new Double(edge.getMajorRadius() * scale)), new NameValuePair("MINOR RADIUS", new Double(edge.getMajorRadius() * edge.getRadiusRatio() * scale)), new NameValuePair("START", istart), new NameValuePair("END", iend), new NameValuePair("LENGTH", new Double(edge.getPerimeter() * scale)) } );
						}
					}
				}
				else
				{
					info = new Array(new Object[]{ new NameValuePair("SPLINE", edgeSub), getIsClosedInfo(edge), new NameValuePair("START", istart), new NameValuePair("END", iend), new NameValuePair("LENGTH", new Double(edge.getPerimeter() * scale)) } );
				}

				return info;
			}
		}

        /// <summary>
        /// Classifies the face and lists its shape data, area and perimeter. Planar is tested
        /// first, then spherical, toroidal and axis-symmetric shapes; anything else is reported as
        /// non-planar.
        /// </summary>
        public class FaceSponsor : FactorySponsor
		{
            public FaceSponsor(java.lang.Class sponsoredClass)
                : base(sponsoredClass)
            {
            }

            public override Object newInstance(Object argument)
			{
                FaceInstance faceSub;
                TransformXYZ transform;
                IFace face;
                double scale;
                double area;
                double[] innerLen;
                double outerLen;
                Array info;

				faceSub		= (FaceInstance)argument;
				transform	= faceSub.getOwner().getTransform();
				scale		= transform.scalingComponent();
				face		= faceSub.getFace();
				area		= face.getArea();
				// A one-element array serves as an out parameter: getPerimeter returns the outer
				// loop length and writes the inner length here.
				innerLen	= new double[1];
				outerLen	= face.getPerimeter(innerLen);
				info		= new Array();

				if (face.hasNormalPlane())
				{
					info.add(new NameValuePair("PLANAR", faceSub));
				}
				else if (face.isSpherical())
				{
					info.add(new NameValuePair("SPHERICAL", faceSub));
					// The absolute value is taken because the major radius reported for a sphere
					// may be negative.
					info.add(new NameValuePair("RADIUS", new Double(Math.Abs(face.getMajorRadius()) * scale)));
					info.add(new NameValuePair("CENTER", transform.transform(face.getCenter())));
				}
				else if (face.isToroidal())
				{
					info.add(new NameValuePair("TOROIDAL", faceSub));
					info.add(new NameValuePair("MAJOR RADIUS", new Double(face.getMajorRadius() * scale)));
					info.add(new NameValuePair("MINOR RADIUS", new Double(face.getMinorRadius() * scale)));
					info.add(new NameValuePair("CENTER", transform.transform(face.getCenter())));
				}
				else if (face.hasSymmetryAxis())
				{
					if (face.isCircular())
					{
						if (face.isCylindrical())
						{
							info.add(new NameValuePair("CYLINDRICAL", faceSub));

							double[] circleMeasure = new double[1];
							circleMeasure[0] = 0.0;

							// hasFullCircle writes its value into circleMeasure[0], and that value
							// is reported as the diameter. When it returns false, the scaled major
							// radius is listed instead.
							if (face.hasFullCircle(circleMeasure))
							{
								info.add(new NameValuePair("DIAMETER", new Double(circleMeasure[0] * scale)));
							}
							else
							{
								info.add(new NameValuePair("RADIUS", new Double(face.getMajorRadius() * scale)));
							}
						}
						else
						{
							info.add(new NameValuePair("CONICAL", faceSub));
						}
					}
					else
					{
						info.add(new NameValuePair("NON-PLANAR", faceSub));
					}
					// Every axis-symmetric face also reports its axis origin and direction in
					// world space.
					info.add(new NameValuePair("ORIGIN", transform.transform(face.getAxis().origin)));
					info.add(new NameValuePair("DIRECTION", transform.transform(face.getAxis().direction)));
				}
				else
				{
					info.add(new NameValuePair("NON-PLANAR", faceSub));
				}
				// Area scales with the square of the scale factor and perimeter with the scale
				// factor alone.
				info.add(new NameValuePair("SURFACE AREA", new Float(area * scale * scale)));

				// When inner loops have positive length, the outer and inner perimeters are listed
				// separately; otherwise a single PERIMETER is listed.
				if (innerLen[0] > 0.0)
				{
					info.add(new NameValuePair("OUTER_PERIMETER", new Double(outerLen * scale)));
					info.add(new NameValuePair("INNER_PERIMETER", new Double(innerLen[0] * scale)));
				}
				else
				{
					info.add(new NameValuePair("PERIMETER", new Double(outerLen * scale)));
				}

				return info;
			}
		}

        /// <summary>
        /// Reports a datum axis after transforming it into world space.
        /// </summary>
        public class AxisSponsor : FactorySponsor
		{
            public AxisSponsor(java.lang.Class sponsoredClass)
                : base(sponsoredClass)
            {
            }

            public override Object newInstance(Object argument)
			{
                AxisInstance axisSub;
                TransformXYZ transform;
                AxisXYZ axis;
                Array info;

				axisSub   = (AxisInstance)argument;
				transform = axisSub.getOwner().getTransform();
				axis      = transform.transform(axisSub.getAxis());
				info      = new Array(new Object[]{ new NameValuePair("AXIS", axisSub), new NameValuePair("ORIGIN", axis.origin), new NameValuePair("DIRECTION", axis.direction) } );
				return info;
			}
		}

        /// <summary>
        /// Reports a datum plane in world space: its origin, normal and in-plane U and V vectors.
        /// </summary>
        public class PlaneSponsor : FactorySponsor
		{
            public PlaneSponsor(java.lang.Class sponsoredClass)
                : base(sponsoredClass)
            {
            }

            public override Object newInstance(Object argument)
			{
                PlaneInstance planeSub;
                TransformXYZ transform;
                PlaneXYZ plane;
                Array info;

				planeSub  = (PlaneInstance)argument;
				transform = planeSub.getOwner().getTransform();
				plane     = transform.transform(planeSub.getPlane());
				info      = new Array(new Object[]{ new NameValuePair("PLANE", planeSub), new NameValuePair("ORIGIN", plane.origin), new NameValuePair("NORMAL DIRECTION", plane.normal), new NameValuePair("U DIRECTION", plane.getUvector()), new NameValuePair("V DIRECTION", plane.getVvector()) } );

				return info;
			}
		}

        /// <summary>
        /// The first POINT entry carries the subject and the second carries its transformed
        /// coordinates; both use the same key.
        /// </summary>
        public class PointSponsor : FactorySponsor
		{
            public PointSponsor(java.lang.Class sponsoredClass)
                : base(sponsoredClass)
            {
            }

            public override Object newInstance(Object argument)
			{
                PointInstance pointSub;
                TransformXYZ transform;
                PointXYZ point;
                Array info;

				pointSub  = (PointInstance)argument;
				transform = pointSub.getOwner().getTransform();
				point     = transform.transform(pointSub.getPoint());
				info      = new Array(new Object[]{ new NameValuePair("POINT", pointSub), new NameValuePair("POINT", point) } );
				return info;
			}
		}

        /// <summary>
        /// Reports a part's topology counts and, when they can be computed, its mass properties
        /// scaled by the part transform.
        /// </summary>
        public class PartSponsor : FactorySponsor
		{
            public PartSponsor(java.lang.Class sponsoredClass)
                : base(sponsoredClass)
            {
            }

            public override Object newInstance(Object argument)
			{
                PartInstance partSub;
                TransformXYZ transform;
                double scale;
                int[] partCount;
                int[] faceCount;
                int[] edgeCount;
                int[] vertexCount;
                int[] uniqueCount;
                Array info;
                MassProperties massProperties;

				partSub   = (PartInstance)argument;
				transform = partSub.getTransform();
				scale     = transform.scalingComponent();
				partCount = new int[1];
				faceCount = new int[1];
				edgeCount = new int[1];
				vertexCount = new int[1];
				uniqueCount = new int[1];
                // getTopologyData fills each one-element array with a count for the given
                // configuration.
                partSub.getPart().getTopologyData(partSub.getConfigurationID(), partCount, faceCount, edgeCount, vertexCount, uniqueCount);
				info = new Array(new Object[]{ new NameValuePair("PART", partSub), new NameValuePair("FACES", new Integer(faceCount[0])), new NameValuePair("EDGES", new Integer(edgeCount[0])), new NameValuePair("VERTICIES", new Integer(vertexCount[0])) } );
				massProperties = null;
				// If a TopologyException is thrown, it is passed to ErrorHandling.assert. Should
				// control come back, massProperties is still null and the mass entries are
				// skipped.
				try
				{
					massProperties = partSub.getMassProperties(0.1);
				}
				catch (TopologyException exception)
				{
					string error = exception.ToString();
					ErrorHandling.assert(false, error);
				}
				if (massProperties != null)
				{
					// Volume and mass are negated before reporting. Volume is multiplied by scale³
					// (scale 2 gives 8×), area by scale², and mass is left unscaled.
					info.add(new NameValuePair("VOLUME", new Float(-massProperties.getVolume() * scale * scale * scale)));
					info.add(new NameValuePair("MASS", new Double(-massProperties.getMass())));
					info.add(new NameValuePair("SURFACE AREA", new Float(massProperties.getSurfaceArea() * scale * scale)));
					info.add(new NameValuePair("CENTER OF MASS", massProperties.getCenterofGravity()));
					info.add(new NameValuePair("MOMENTS OF INERTIA", massProperties.getMassMomentofInertia()));
					info.add(new NameValuePair("PRINCIPAL AXIS X", massProperties.getPrincipalAxisX()));
					info.add(new NameValuePair("PRINCIPAL AXIS Y", massProperties.getPrincipalAxisY()));
					info.add(new NameValuePair("PRINCIPAL AXIS Z", massProperties.getPrincipalAxisZ()));
					info.add(new NameValuePair("PRINCIPAL MOMENTS OF INERTIA", massProperties.getPrincipalMomentofInertia()));
				}

				return info;
			}
		}

        /// <summary>
        /// Same as the part sponsor, but also lists the piece count as PARTS and the unique count
        /// as UNIQUE PARTS from the assembly's topology data.
        /// </summary>
        public class AssemblySponsor : FactorySponsor
		{
            public AssemblySponsor(java.lang.Class sponsoredClass)
                : base(sponsoredClass)
            {
            }

            public override Object newInstance(Object argument)
			{
                AssemblyInstance assemblySub;
                TransformXYZ transform;
                double scale;
                int[] pieceCount;
                int[] faceCount;
                int[] edgeCount;
                int[] vertexCount;
                int[] uniqueCount;
                Array info;
                MassProperties massProperties;

                assemblySub = (AssemblyInstance)argument;
                transform = assemblySub.getTransform();
                scale = transform.scalingComponent();
                pieceCount = new int[1];
                faceCount = new int[1];
                edgeCount = new int[1];
                vertexCount = new int[1];
                uniqueCount = new int[1];
                assemblySub.getAssembly().getTopologyData(assemblySub.getConfigurationID(), pieceCount, faceCount, edgeCount, vertexCount, uniqueCount);
                info = new Array(new Object[] { new NameValuePair("ASSEMBLY", assemblySub), new NameValuePair("PARTS", new Integer(pieceCount[0])), new NameValuePair("FACES", new Integer(faceCount[0])), new NameValuePair("EDGES", new Integer(edgeCount[0])), new NameValuePair("VERTICIES", new Integer(vertexCount[0])), new NameValuePair("UNIQUE PARTS", new Integer(uniqueCount[0])) });
				massProperties = null;
				try
				{
					massProperties = assemblySub.getMassProperties(0.1);
				}
				catch (TopologyException exception)
				{
					string error = exception.ToString();
					ErrorHandling.assert(false, error);
				}
				if (massProperties != null)
				{
					// Scaling and sign follow the part sponsor: volume is negated and multiplied
					// by scale³, mass is negated, and area is multiplied by scale².
					info.add(new NameValuePair("VOLUME", new Float(-massProperties.getVolume() * scale * scale * scale)));
					info.add(new NameValuePair("MASS", new Double(-massProperties.getMass())));
					info.add(new NameValuePair("SURFACE AREA", new Float(massProperties.getSurfaceArea() * scale * scale)));
					info.add(new NameValuePair("CENTER OF MASS", massProperties.getCenterofGravity()));
					info.add(new NameValuePair("MOMENTS OF INERTIA", massProperties.getMassMomentofInertia()));
					info.add(new NameValuePair("PRINCIPAL AXIS X", massProperties.getPrincipalAxisX()));
					info.add(new NameValuePair("PRINCIPAL AXIS Y", massProperties.getPrincipalAxisY()));
					info.add(new NameValuePair("PRINCIPAL AXIS Z", massProperties.getPrincipalAxisZ()));
					info.add(new NameValuePair("PRINCIPAL MOMENTS OF INERTIA", massProperties.getPrincipalMomentofInertia()));
				}

				return info;
			}
		}

    #endregion Definitions

    #region Instance Variables

		/// <summary>
		/// Shared by all visitors. The static constructor registers one sponsor per instance class,
		/// and setMeasurementSummary sends single selections to it.
		/// </summary>
		private static readonly SponsoredFactory propertyFactory;

		/// <summary>
		/// Length, in world units, of the construction arms placed along an axis when no edge
		/// midpoint is available to draw an angle arc.
		/// </summary>
		public const int AXIS_LENGTH = 7;

		/// <summary>
		/// Selects how getMeasurements pairs subjects: 3 compares the first subject with each later
		/// one, 2 needs exactly two subjects, and 1 walks consecutive pairs as a chain.
		/// </summary>
		private int mode;
		/// <summary>
		/// Either LINEAR_MEASURE or ANGULAR_MEASURE. It decides which routine runs and which result
		/// format is accepted.
		/// </summary>
		private int type;
		/// <summary>
		/// Collects the lines and angle arcs produced during the current computation, so callers
		/// can show what was measured.
		/// </summary>
		private MeasurementPreviewData measurementPreviewData;
		private Sequence measurementSummary;
		/// <summary>
		/// Read by every measurement routine. When true, points are projected onto projectionPlane
		/// before distances are taken, so projectionPlane must be non-null.
		/// </summary>
		public bool isProjected;
		public PlaneXYZ projectionPlane;

    #endregion Instance Variables

    #region Construction

		public DesignMeasurementToolVisitor()
		{
			// The visitor starts in two-subject mode with linear measurement, the same state
			// populate restores.
			mode                   = 2;
			type                   = MeasurementData.LINEAR_MEASURE;
			measurementPreviewData = new MeasurementPreviewData();
			measurementSummary     = null;
			isProjected            = false;
			projectionPlane        = null;
		}

		static DesignMeasurementToolVisitor()
		{
			propertyFactory = new SponsoredFactory();
			propertyFactory.registerSponsor(new SurfaceSponsor(java.lang.Class.FromType(typeof(SurfaceInstance))));
			propertyFactory.registerSponsor(new VertexSponsor(java.lang.Class.FromType(typeof(VertexInstance))));
			propertyFactory.registerSponsor(new EdgeSponsor(java.lang.Class.FromType(typeof(EdgeInstance))));
			propertyFactory.registerSponsor(new FaceSponsor(java.lang.Class.FromType(typeof(FaceInstance))));
			propertyFactory.registerSponsor(new AxisSponsor(java.lang.Class.FromType(typeof(AxisInstance))));
			propertyFactory.registerSponsor(new PlaneSponsor(java.lang.Class.FromType(typeof(PlaneInstance))));
			propertyFactory.registerSponsor(new PointSponsor(java.lang.Class.FromType(typeof(PointInstance))));
			propertyFactory.registerSponsor(new PartSponsor(java.lang.Class.FromType(typeof(PartInstance))));
			propertyFactory.registerSponsor(new AssemblySponsor(java.lang.Class.FromType(typeof(AssemblyInstance))));
		}

    #endregion Construction

    #region IMeasurementToolConstants Implementation

		public override int getMode()
		{
			return mode;
		}

		public override int getType()
		{
			return type;
		}

		public override MeasurementPreviewData getMeasurementPreviewData()
		{
			return measurementPreviewData;
		}

		public override Sequence getMeasurementSummary()
		{
			return measurementSummary;
		}

    #endregion IMeasurementToolConstants Implementation

    #region MeasurementToolVisitor Implementation

		public override bool isValidSubject(Object candidate)
		{
			return candidate is MatingInstance || candidate is PartInstance || candidate is AssemblyInstance;
		}

		/// <summary>
		/// Resets mode and type to their defaults and clears the preview, but leaves the last
		/// summary in place.
		/// </summary>
		public override void populate()
		{
			mode = 2;
			type = MeasurementData.LINEAR_MEASURE;
			measurementPreviewData.removeAll();
		}

		public override void setMeasurementSummary(Sequence subjects, bool isProjected, PlaneXYZ plane)
		{
			DesignMeasurementToolVisitor this_ = this;

			// Clearing first means the preview afterwards shows only the graphics of this
			// computation.
			measurementPreviewData.removeAll();

			switch (subjects.size())
			{
				case 0:
				{
					measurementSummary = null;
					break;
				}

				case 1:
				{
					// A single subject produces a property list rather than a measurement, and the
					// projection arguments are ignored.
					measurementSummary = (Sequence)propertyFactory.newInstance(subjects.front());
					break;
				}

				default:
				{
					// A missing plane turns projection off, so the routines never project onto
					// null.
					if (plane == null)
					{
						isProjected = false;
					}

					this.isProjected      = isProjected;
					this.projectionPlane  = plane;
					this.measurementSummary = this_.getMeasurements(subjects);
					break;
				}
			}
		}

		public override void setMode(int mode)
		{
			this.mode = mode;
			// Preview graphics from the old mode are dropped; changing type does not clear them.
			measurementPreviewData.removeAll();
		}

		public override void setType(int type)
		{
			this.type = type;
		}

    #endregion MeasurementToolVisitor Implementation

    #region Internal Methods

		/// <summary>
		/// Adds a subject's scaled length and area to the running totals. It also overwrites
		/// lastLength and lastArea, so after a loop they hold only the last subject's share.
		/// Single-element arrays act as in/out references.
		/// </summary>
		private void cumulate(Object subject, double[] totalLength, double[] totalArea, double[] lastLength, double[] lastArea)
		{
			DesignMeasurementToolVisitor this_ = this;
			TransformXYZ transform;
			double scale;

			transform = this_.getTransform(subject);
			scale     = transform.scalingComponent();
			lastLength[0] = 0.0;
			lastArea  [0] = 0.0;

			if (subject is EdgeInstance)
			{
				// An edge contributes its perimeter × scale as a length and no area.
				totalLength[0] += (lastLength[0] = scale * ((EdgeInstance)subject).getEdge().getPerimeter());
			}
			else if (subject is FaceInstance)
			{
				// A face contributes area × scale² and perimeter × scale. For example, area 2
				// under scale 3 adds 18 to totalArea. Any other subject type adds nothing.
				totalArea[0]   += (lastArea[0]   = scale * scale * ((FaceInstance)subject).getFace().getArea());
				totalLength[0] += (lastLength[0] = scale * ((FaceInstance)subject).getFace().getPerimeter(null));
			}
		}

		/// <summary>
		/// Runs pairwise measurements over the subjects according to mode and builds the list of
		/// named results. linearValue and angle hold the last pair's result, while angleValue and
		/// accuAngle sum the results over all pairs.
		/// </summary>
		private Sequence getMeasurements(Sequence subjects)
		{
			DesignMeasurementToolVisitor this_ = this;
			Array measurements;
			double[] totalLength;
			double[] totalArea;
			double angleValue;
			double linearValue;
			double[] lastLength;
			double[] lastArea;
			AngleUV angle;
			AngleUV accuAngle;
			MeasurementData measurement;
			bool validMeasurement;
			bool validSubjects;
			ForwardIterator iterator;
			Object subject;
			MeasurementTarget target1;
			int index1;
			Object subject1;
			MeasurementTarget target2;
			Object first;
			Object second;
			MeasurementTarget firstTarget;
			MeasurementTarget secondTarget;
			ForwardIterator chainIterator;
			Object previous;
			Object current;
			MeasurementTarget previousTarget;
			MeasurementTarget currentTarget;
			LineXYZ preview;

			measurements = new Array();
			totalLength = new double[1];
			totalLength[0] = 0.0;
			totalArea = new double[1];
			totalArea[0] = 0.0;
			angleValue = 0.0;
			linearValue = 0.0;
			lastLength = new double[1];
			lastArea = new double[1];
			angle = AngleUV.ZERO;
			accuAngle = AngleUV.ZERO;
			measurement = null;
			validMeasurement = false;
			lastLength[0] = 0.0;
			lastArea[0] = 0.0;

			validSubjects = true;
			iterator = subjects.start();
			// validSubjects ends up true only when every subject is a vertex or a point. In that
			// case the LENGTH, TOTAL LENGTH and angle entries are left out.
			while (!iterator.atEnd())
			{
				Object sub = iterator.nextElement();
				if (!(sub is VertexInstance) && !(sub is PointInstance))
				{
					// not the subjects we are looking for
					validSubjects = false;
				}
			}

			if (mode == 3)
			{
				// The first subject is the fixed reference, measured against each later subject in
				// turn; its length and area are counted once.
				subject = subjects.front();

				if (isValidSubject(subject))
				{
					this_.cumulate(subject, totalLength, totalArea, lastLength, lastArea);
					target1 = new MeasurementTarget(subject);

					for (index1 = 1; index1 < subjects.size(); index1++)
					{
						subject1 = subjects.at(index1);

						if (isValidSubject(subject1))
						{
							target2   = new MeasurementTarget(subject1);
							measurement = this_.getMeasurement(target1, target2);
							this_.cumulate(subject1, totalLength, totalArea, lastLength, lastArea);

							if (measurement == null)
							{
								validMeasurement = false;
							}
							else
							{
								// A result adds to the totals only when its format matches the
								// requested type. A null measurement leaves all totals unchanged.
								if (type == MeasurementData.LINEAR_MEASURE && measurement.format == MeasurementData.LINEAR_MEASURE)
								{
									angle       = AngleUV.ZERO;
									linearValue = measurement.value;
								}
								else if (type == MeasurementData.ANGULAR_MEASURE && measurement.format == MeasurementData.ANGULAR_MEASURE)
								{
									angle       = AngleUV.fromDegrees(measurement.value);
									linearValue = 0.0;
								}
								accuAngle    = accuAngle.add(angle);
								angleValue  += linearValue;
							}
						}
					}
				}
			}
			else if (mode == 2)
			{
				// Any count other than two leaves every value at zero, and only the zero-valued
				// entries get reported.
				if (subjects.size() == 2)
				{
					first = subjects.at(0);
					second = subjects.at(1);

					if (isValidSubject(first) && isValidSubject(second))
					{
						this_.cumulate(first, totalLength, totalArea, lastLength, lastArea);
						this_.cumulate(second, totalLength, totalArea, lastLength, lastArea);
						firstTarget = new MeasurementTarget(first);
						secondTarget = new MeasurementTarget(second);
						measurement = this_.getMeasurement(firstTarget, secondTarget);

						if (measurement == null)
						{
							validMeasurement = false;
						}
						else
						{
							if (type == MeasurementData.LINEAR_MEASURE && measurement.format == MeasurementData.LINEAR_MEASURE)
							{
								angle       = AngleUV.ZERO;
								linearValue = measurement.value;
							}
							else if (type == MeasurementData.ANGULAR_MEASURE && measurement.format == MeasurementData.ANGULAR_MEASURE)
							{
								angle       = AngleUV.fromDegrees(measurement.value);
								linearValue = 0.0;
							}
							accuAngle    = accuAngle.add(angle);
							angleValue  += linearValue;
						}
					}
				}
			}
			else if (mode == 1)
			{
				// Each element is measured against the one before it. On the first element,
				// previous is null, so its target carries no geometry and getMeasurement returns
				// null for that step.
				chainIterator = subjects.start();
				previous = null;

				while (chainIterator.hasMoreElements())
				{
					current = chainIterator.nextElement();

					this_.cumulate(current, totalLength, totalArea, lastLength, lastArea);
					previousTarget = new MeasurementTarget(previous);
					currentTarget = new MeasurementTarget(current);
					measurement = this_.getMeasurement(previousTarget, currentTarget);

					if (measurement == null)
					{
						validMeasurement = false;
					}
					else
					{
						if (type == MeasurementData.LINEAR_MEASURE && measurement.format == MeasurementData.LINEAR_MEASURE)
						{
							angle       = AngleUV.ZERO;
							linearValue = measurement.value;
						}
						else if (type == MeasurementData.ANGULAR_MEASURE && measurement.format == MeasurementData.ANGULAR_MEASURE)
						{
							angle       = AngleUV.fromDegrees(measurement.value);
							linearValue = 0.0;
						}
						accuAngle    = accuAngle.add(angle);
						angleValue  += linearValue;
					}
					previous = current;
				}
			}

			if (type == MeasurementData.LINEAR_MEASURE)
			{
				// In chain mode only the total is listed, not the last pair's DISTANCE.
				if (mode != 1)
				{
					measurements.add(new NameValuePair("DISTANCE", new Double(linearValue)));
				}
				measurements.add(new NameValuePair("TOTAL_DISTANCE", new Double(angleValue)));

				if (!validSubjects)
				{
					measurements.add(new NameValuePair("LENGTH", new Double(lastLength[0])));
					measurements.add(new NameValuePair("TOTAL LENGTH", new Double(totalLength[0])));
				}
				// Areas at or below 1e-6 are treated as absent, which keeps edge-only selections
				// from listing zero areas.
				if (lastArea[0] > 1e-06)
				{
					measurements.add(new NameValuePair("SURFACE AREA", new Float(lastArea[0])));
				}
				if (totalArea[0] > 1e-06)
				{
					measurements.add(new NameValuePair("TOTAL AREA", new Float(totalArea[0])));
				}
				// DX, DY and DZ are absolute coordinate differences along the latest preview line.
				// For example, start (1,2,3) and end (4,0,3) give 3, 2 and 0.
				if (measurementPreviewData.getNumLinears() > 0)
				{
					preview = measurementPreviewData.getLinear(measurementPreviewData.getNumLinears() - 1);

					measurements.add(new NameValuePair("DX", new Double(Math.Abs(preview.getStart().x - preview.getEnd().x))));
					measurements.add(new NameValuePair("DY", new Double(Math.Abs(preview.getStart().y - preview.getEnd().y))));
					measurements.add(new NameValuePair("DZ", new Double(Math.Abs(preview.getStart().z - preview.getEnd().z))));
				}
			}

			if (type == MeasurementData.ANGULAR_MEASURE && !validSubjects)
			{
				measurements.add(new NameValuePair("ANGLE", angle));
				measurements.add(new NameValuePair("TOTAL_ANGLE", accuAngle));
			}
			return measurements;
		}

		/// <summary>
		/// Picks a routine from the geometry the two targets carry. For linear type with two
		/// topology entities, the exact entity distance is used. Otherwise the primary target's
		/// plane, axis or point is tried in that order, each against the secondary's plane, axis or
		/// point. The result is null when no pairing applies.
		/// </summary>
		private MeasurementData getMeasurement(MeasurementTarget primaryTarget, MeasurementTarget secondaryTarget)
		{
			DesignMeasurementToolVisitor this_ = this;
			MeasurementData measurement = null;

			if (type == MeasurementData.LINEAR_MEASURE && primaryTarget.entity != null && secondaryTarget.entity != null)
			{
				measurement = this_.getEntityEntityMeasurement(primaryTarget, secondaryTarget);
			}
			else if (primaryTarget.plane != null)
			{
				if (secondaryTarget.plane != null)
				{
					measurement = this_.getPlanePlaneMeasurement(primaryTarget.plane, secondaryTarget.plane, primaryTarget, secondaryTarget);
				}
				else if (secondaryTarget.axis != null)
				{
					measurement = this_.getPlaneAxisMeasurement(primaryTarget.plane, secondaryTarget.axis, secondaryTarget);
				}
				else if (secondaryTarget.point != null)
				{
					measurement = this_.getPlanePointMeasurement(primaryTarget.plane, secondaryTarget.point);
				}
			}
			else if (primaryTarget.axis != null)
			{
				if (secondaryTarget.plane != null)
				{
					// Plane/axis is not symmetric in its arguments: the plane always comes first
					// and the axis-carrying target always goes third, whichever one was selected
					// first.
					measurement = this_.getPlaneAxisMeasurement(secondaryTarget.plane, primaryTarget.axis, primaryTarget);
				}
				else if (secondaryTarget.axis != null)
				{
					measurement = this_.getAxisAxisMeasurement(primaryTarget, secondaryTarget);
				}
				else if (secondaryTarget.point != null)
				{
					measurement = this_.getAxisPointMeasurement(primaryTarget.axis, secondaryTarget.point);
				}
			}
			else if (primaryTarget.point != null)
			{
				if (secondaryTarget.plane != null)
				{
					measurement = this_.getPlanePointMeasurement(secondaryTarget.plane, primaryTarget.point);
				}
				else if (secondaryTarget.axis != null)
				{
					measurement = this_.getAxisPointMeasurement(secondaryTarget.axis, primaryTarget.point);
				}
				else if (secondaryTarget.point != null)
				{
					measurement = this_.getPointPointMeasurement(primaryTarget.point, secondaryTarget.point);
				}
			}
			return measurement;
		}

		/// <summary>
		/// Returns the owner transform for instance types that have an owner, and the identity
		/// transform for any other subject, so cumulate then uses scale 1.
		/// </summary>
		private TransformXYZ getTransform(Object measSub)
		{
			if (measSub is TopologyInstance)
			{
				return ((TopologyInstance)measSub).getOwner().getTransform();
			}
			else if (measSub is PlaneInstance)
			{
				return ((PlaneInstance)measSub).getOwner().getTransform();
			}
			else if (measSub is AxisInstance)
			{
				return ((AxisInstance)measSub).getOwner().getTransform();
			}
			else
			{
				return TransformXYZ.IDENTITY_TRANSFORM;
			}
		}

		/// <summary>
		/// The helper returns the closest points between the two transformed entities as well as
		/// the distance. Those points make up the preview line and are used again when projecting.
		/// </summary>
		private MeasurementData getEntityEntityMeasurement(MeasurementTarget primaryTarget, MeasurementTarget secondaryTarget)
		{
			DesignMeasurementToolVisitor this_ = this;
			MeasurementData measurement;
			PointXYZ[] firstPoint;
			PointXYZ[] secondPoint;
			double distance;

			firstPoint = new PointXYZ[1];
			secondPoint = new PointXYZ[1];

			if (primaryTarget.entity != null && secondaryTarget.entity != null)
			{
				distance = MeasurementToolVisitor.getHelperXYZ().getDistance(primaryTarget.entity, primaryTarget.transform, secondaryTarget.entity, secondaryTarget.transform, firstPoint, secondPoint);

				if (this_.isProjected)
				{
					// When projecting, the distance is recomputed between the projected closest
					// points and replaces the true 3D distance.
					firstPoint[0] = this_.projectionPlane.project(firstPoint[0]);
					secondPoint[0] = this_.projectionPlane.project(secondPoint[0]);
					distance = firstPoint[0].distance(secondPoint[0]);
				}
				this_.measurementPreviewData.addLinear(firstPoint[0], secondPoint[0]);
				measurement = this_.makeMeasurement(distance, MeasurementData.LINEAR_MEASURE);
			}
			else
			{
				measurement = null;
			}
			return measurement;
		}

		/// <summary>
		/// Folds the angle into the range 0 to π before converting it to degrees. For example, −30°
		/// becomes 30°, and 200° becomes 20° after π is subtracted.
		/// </summary>
		private MeasurementData getAngleMeasurement(AngleUV angle)
		{
			DesignMeasurementToolVisitor this_ = this;

			if (angle.isLessThan(AngleUV.ZERO))
			{
				angle = AngleUV.ZERO.subtract(angle);
			}

			if (angle.isGreaterThan(AngleUV.PI))
			{
				angle = angle.subtract(AngleUV.PI);
			}
			return this_.makeMeasurement(angle.getDegrees(), MeasurementData.ANGULAR_MEASURE);
		}

		/// <summary>
		/// Parallel axes are measured as the distance from the first axis to the second axis's
		/// origin. Otherwise a plane through the first origin, with normal equal to the cross
		/// product of the two directions, is used; both axes are mapped into it, and their crossing
		/// point serves as the vertex or foot point.
		/// </summary>
		private MeasurementData getAxisAxisMeasurement(MeasurementTarget primaryTarget, MeasurementTarget secondaryTarget)
		{
			DesignMeasurementToolVisitor this_ = this;
			MeasurementData measurement;
			PlaneXYZ plane;
			AxisUV src;
			AxisUV dst;
			double distance;
			PointUV intersection;
			PointXYZ intersect;
			PointXYZ src0;
			PointXYZ dst0;
			VectorXYZ v0;
			VectorXYZ v1;

			if (primaryTarget.axis.direction.isParallel(secondaryTarget.axis.direction))
			{
				measurement = this_.getAxisPointMeasurement(primaryTarget.axis, secondaryTarget.axis.origin);
			}
			else
			{
				plane = new PlaneXYZ(primaryTarget.axis.origin, primaryTarget.axis.direction.crossProduct(secondaryTarget.axis.direction));
				src = plane.mapXYZtoUV(primaryTarget.axis);
				dst = plane.mapXYZtoUV(secondaryTarget.axis);
				// The plane contains the first axis and is parallel to the second, so the offset
				// of the second origin from it is the gap between the two skew lines.
				distance = plane.distance(secondaryTarget.axis.origin);
				intersection = src.findIntersection(dst);

				if (type == MeasurementData.ANGULAR_MEASURE)
				{
					intersect = plane.mapUVtoXYZ(intersection);

					if (primaryTarget.entity != null && secondaryTarget.entity != null)
					{
						if (primaryTarget.edge != null)
						{
							// For an edge, the arm endpoint is the midpoint of its start and end
							// points, transformed into world space, so the arc opens toward the
							// picked edge.
							src0 = primaryTarget.edge.getStartPoint().add(primaryTarget.edge.getEndPoint()).divide(2.0);
							src0 = primaryTarget.transform.transform(src0);
						}
						else
						{
							src0 = plane.mapUVtoXYZ(intersection.add(src.direction.scale(AXIS_LENGTH).asPoint()));
						}

						if (secondaryTarget.edge != null)
						{
							dst0 = secondaryTarget.edge.getStartPoint().add(secondaryTarget.edge.getEndPoint()).divide(2.0);
							dst0 = secondaryTarget.transform.transform(dst0);
						}
						else
						{
							dst0 = plane.mapUVtoXYZ(intersection.add(dst.direction.scale(AXIS_LENGTH).asPoint()));
						}
						// The arm points are snapped into the plane. An arm lying on the opposite
						// side of the intersection from its axis origin is mirrored through the
						// intersection, so each arm points toward its own axis origin.
						src0 = plane.mapUVtoXYZ(plane.mapXYZtoUV(src0));

						if (src0.subtract(intersect).asVector().dotProduct(plane.mapUVtoXYZ(src.origin).subtract(intersect).asVector()) < 0)
						{
							src0 = intersect.add(intersect.subtract(src0));
						}
						dst0 = plane.mapUVtoXYZ(plane.mapXYZtoUV(dst0));

						if (dst0.subtract(intersect).asVector().dotProduct(plane.mapUVtoXYZ(dst.origin).subtract(intersect).asVector()) < 0)
						{
							dst0 = intersect.add(intersect.subtract(dst0));
						}
					}
					else
					{
						src0 = plane.mapUVtoXYZ(intersection.add(src.direction.scale(AXIS_LENGTH).asPoint()));
						dst0 = plane.mapUVtoXYZ(intersection.add(dst.direction.scale(AXIS_LENGTH).asPoint()));
					}

					if (isProjected)
					{
						src0 = projectionPlane.project(src0);
						dst0 = projectionPlane.project(dst0);
						intersect = projectionPlane.project(intersect);
					}
					measurementPreviewData.addAngular(src0, dst0, intersect);
					v0 = new VectorXYZ(intersect, src0);
					v1 = new VectorXYZ(intersect, dst0);
					measurement = this_.getAngleMeasurement(v0.findAngle(v1));
				}
				else
				{
					src0 = plane.mapUVtoXYZ(intersection);
					// Moving the plane by side × distance toward the second axis and mapping the
					// same UV point gives the point on the second axis directly across. The
					// preview line then runs along the common perpendicular.
					dst0 = plane.offset(plane.side(secondaryTarget.axis.origin) * distance).mapUVtoXYZ(intersection);

					if (isProjected)
					{
						src0 = projectionPlane.project(src0);
						dst0 = projectionPlane.project(dst0);
						distance = src0.distance(dst0);
					}
					measurementPreviewData.addLinear(src0, dst0);
					measurement = this_.makeMeasurement(distance, MeasurementData.LINEAR_MEASURE);
				}
			}
			return measurement;
		}

		private MeasurementData getAxisPointMeasurement(AxisXYZ src, PointXYZ dst)
		{
			DesignMeasurementToolVisitor this_ = this;
			PointXYZ[] closePoint;
			double distance;
			MeasurementData measurement;

			closePoint = new PointXYZ[1];
			// getShortestDistance returns the distance and writes the foot of the perpendicular on
			// the axis into closePoint[0].
			distance = src.getShortestDistance(dst, closePoint);

			if (type == MeasurementData.LINEAR_MEASURE)
			{
				if (isProjected)
				{
					dst          = projectionPlane.project(dst);
					closePoint[0] = projectionPlane.project(closePoint[0]);
					distance     = dst.distance(closePoint[0]);
				}
				measurementPreviewData.addLinear(dst, closePoint[0]);
				measurement = this_.makeMeasurement(distance, MeasurementData.LINEAR_MEASURE);
			}
			else
			{
				// For angular type, an axis and a point always produce 0° and add nothing to the
				// preview.
				measurement = this_.makeMeasurement(0.0, MeasurementData.ANGULAR_MEASURE);
			}
			return measurement;
		}

		private MeasurementData makeMeasurement(double value, int format)
		{
			return new MeasurementData(value, format);
		}

		/// <summary>
		/// Measures between a plane and an axis. If the axis is parallel to the plane, within 1e-6
		/// on the dot product, the result is the plane-to-origin distance whatever the type.
		/// Otherwise angular type yields the axis-to-plane angle and linear type yields null.
		/// </summary>
		private MeasurementData getPlaneAxisMeasurement(PlaneXYZ src, AxisXYZ dst, MeasurementTarget edgeTarget)
		{
			DesignMeasurementToolVisitor this_ = this;
			MeasurementData measurement;
			PointXYZ origin;
			PointXYZ p1;
			PointXYZ p2;
			double distance;
			VectorXYZ v1;
			VectorXYZ v2;

			if (Math.Abs(src.normal.dotProduct(dst.direction)) <= 1e-06)
			{
				measurement = this_.getPlanePointMeasurement(src, dst.origin);
			}
			else if (type == MeasurementData.ANGULAR_MEASURE)
			{
				origin = src.intersect(dst);

				if (edgeTarget.edge != null)
				{
					p1 = edgeTarget.edge.getStartPoint().add(edgeTarget.edge.getEndPoint()).divide(2.0);
					p1 = edgeTarget.transform.transform(p1);
				}
				else
				{
					p1 = origin.add(dst.direction.scale(AXIS_LENGTH).asPoint());
				}
				// p1 lies along the axis: the edge midpoint or AXIS_LENGTH along the direction. p2
				// is its foot in the plane. p2 is then rescaled to the same distance from the
				// intersection as p1, so both arms of the arc have equal length.
				p2 = src.mapUVtoXYZ(src.mapXYZtoUV(p1));
				distance = p1.distance(origin);
				double distance2;
				distance2 = p2.distance(origin);

				if (distance2 > 1e-06)
				{
					p2 = origin.add(p2.subtract(origin).scale(distance / distance2));
				}
				else
				{
					// If the foot coincides with the intersection, which happens when the axis is
					// normal to the plane, the plane's U vector is used as the in-plane arm.
					p2 = origin.add(src.getUvector().scale(distance).asPoint());
				}

				if (isProjected)
				{
					p1     = projectionPlane.project(p1);
					p2     = projectionPlane.project(p2);
					origin = projectionPlane.project(origin);
				}
				measurementPreviewData.addAngular(p1, p2, origin);
				v1 = new VectorXYZ(origin, p1);
				v2 = new VectorXYZ(origin, p2);
				measurement = this_.getAngleMeasurement(v1.findAngle(v2));
			}
			else
			{
				measurement = null;
			}
			return measurement;
		}

		/// <summary>
		/// Parallel planes are measured as the distance from the first plane to the second plane's
		/// origin. Non-parallel planes have no single distance, so linear type returns null.
		/// Angular type computes the dihedral angle, drawn in a plane built from a centroid, the
		/// cross product of the normals and the first normal.
		/// </summary>
		private MeasurementData getPlanePlaneMeasurement(PlaneXYZ src, PlaneXYZ dst, MeasurementTarget face1Target, MeasurementTarget face2Target)
		{
			if (src.normal.isParallel(dst.normal))
			{
				return this.getPlanePointMeasurement(src, dst.origin);
			}
			else if (type == MeasurementData.LINEAR_MEASURE)
			{
				return null;
			}
			else
			{
				DesignMeasurementToolVisitor this_ = this;
				PlaneXYZ plane;
				AxisXYZ axis;
				PointXYZ point;
				PointXYZ centroid1;
				PointXYZ centroid2;
				PointXYZ p1;
				PointXYZ p2;
				VectorXYZ v1;
				VectorXYZ v2;
				double cosOfAngle;
				MeasurementData measurement;
				plane = null;
				// The line where the two planes meet. Its crossing with the drawing plane becomes
				// the vertex of the angle.
				axis = src.intersect(dst);
				centroid1 = null;
				centroid2 = null;

				if (face1Target.face != null)
				{
					// The centroid of each face's extents is transformed and projected onto its
					// own plane so that it can serve as an arm endpoint. A centroid lying on the
					// intersection line is discarded below because it cannot define a direction.
					centroid1 = face1Target.face.getExtents().getCentroid();
					p1 = face1Target.transform.transform(centroid1);
					centroid1 = src.project(p1);
					plane = new PlaneXYZ(centroid1, src.normal.crossProduct(dst.normal), src.normal);
				}

				if (face2Target.face != null)
				{
					centroid2 = face2Target.face.getExtents().getCentroid();
					p2 = face2Target.transform.transform(centroid2);
					centroid2 = dst.project(p2);

					if (plane == null)
					{
						plane = new PlaneXYZ(centroid2, src.normal.crossProduct(dst.normal), src.normal);
					}
				}

				if (plane == null)
				{
					plane = new PlaneXYZ(src.origin, src.normal.crossProduct(dst.normal), src.normal);
				}
				point = plane.intersect(axis);

				if (centroid1 != null && centroid1.isOnAxis(axis))
				{
					centroid1 = null;
				}

				if (centroid2 != null && centroid2.isOnAxis(axis))
				{
					centroid2 = null;
				}

				// With projection on, the drawing plane becomes the projection plane, and the
				// vertex and arm points are projected onto it.
				if (isProjected)
				{
					plane = projectionPlane;
					point = plane.project(point);
				}

				if (centroid1 == null)
				{
					// A missing arm is replaced by a point 7 units from the vertex along the other
					// plane's normal, snapped into its own plane. The result is a point in that
					// plane lying off the intersection line.
					centroid1 = point.add(dst.normal.scale(7.0).asPoint());
					centroid1 = src.mapUVtoXYZ(src.mapXYZtoUV(centroid1));
				}

				if (centroid1 != null)
				{
					centroid1 = plane.project(centroid1);
				}
				else
				{
					centroid1 = new PointXYZ(src.origin);
				}

				if (centroid2 == null)
				{
					centroid2 = point.add(src.normal.scale(7.0).asPoint());
					centroid2 = dst.mapUVtoXYZ(dst.mapXYZtoUV(centroid2));
				}

				if (centroid2 != null)
				{
					centroid2 = plane.project(centroid2);
				}
				else
				{
					centroid2 = plane.mapUVtoXYZ(plane.mapXYZtoUV(dst.origin));
				}
				v1 = new VectorXYZ(point, centroid1);
				v2 = new VectorXYZ(point, centroid2);
				// This is the raw dot product of the two arm vectors, so only its sign is used
				// here.
				cosOfAngle = v1.dotProduct(v2);

				// When the arms point apart and at least one of them is synthetic, the first
				// synthetic arm is mirrored through the vertex as 2·point − c. Arms taken from two
				// real faces are kept as they are.
				if (cosOfAngle < -1e-06)
				{
					if (face1Target.face == null || face2Target.face == null)
					{
						if (face1Target.face == null)
						{
							centroid1 = point.scale(2.0).subtract(centroid1);
							v1 = new VectorXYZ(point, centroid1);
						}
						else
						{
							centroid2 = point.scale(2.0).subtract(centroid2);
							v2 = new VectorXYZ(point, centroid2);
						}
					}
				}
				measurementPreviewData.addAngular(centroid1, centroid2, point);
				measurement = this_.getAngleMeasurement(v1.findAngle(v2));
				return measurement;
			}
		}

		private MeasurementData getPlanePointMeasurement(PlaneXYZ src, PointXYZ dst)
		{
			DesignMeasurementToolVisitor this_ = this;
			PointXYZ match;
			double distance;

			// The UV round trip gives the foot of the perpendicular from the point onto the plane,
			// and the distance is measured from that foot to the point.
			match = src.mapUVtoXYZ(src.mapXYZtoUV(dst));

			if (isProjected)
			{
				match = projectionPlane.project(match);
				dst   = projectionPlane.project(dst);
			}
			measurementPreviewData.addLinear(match, dst);
			distance = match.distance(dst);
			MeasurementData retVal;
			retVal = this_.makeMeasurement(distance, MeasurementData.LINEAR_MEASURE);
			return retVal;
		}

		private MeasurementData getPointPointMeasurement(PointXYZ src, PointXYZ dst)
		{
			DesignMeasurementToolVisitor this_ = this;
			double distance;

			// Projecting both points means the reported distance is the distance between their
			// projections.
			if (isProjected)
			{
				src = projectionPlane.project(src);
				dst = projectionPlane.project(dst);
			}
			measurementPreviewData.addLinear(src, dst);
			distance = src.distance(dst);
			MeasurementData retVal;
			retVal = this_.makeMeasurement(distance, MeasurementData.LINEAR_MEASURE);
			return retVal;
		}

    #endregion Internal Methods
	}
}

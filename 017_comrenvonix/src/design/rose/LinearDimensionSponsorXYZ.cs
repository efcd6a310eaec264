/*
 * Exports a LinearDimensionXYZ as references to its dimension, plane, parameter and optional axis,
 * plus its two endpoints and an axis-perpendicular flag. It rebuilds the dimension in two steps:
 * makeObject creates an empty instance, and doForceAssociation reads the entity and initializes
 * it. importObject throws, so that two-step path is the only way this sponsor produces an object.
 * The dependent-index pair ties the start, end or axis holder to a reference figure, and index 2
 * accepts either a reference axis or a reference plane.
 */
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.rose;
using java.lang;
namespace com.renvonix.design.rose
{
	public sealed class LinearDimensionSponsorXYZ : ConversionSponsor, IReferenceDependentXYZ
	{
		private const int START_DEPENDENT = 0;
		private const int END_DEPENDENT = 1;
		/// <summary>
		/// Index for the axis holder. The methods below use the literals 0, 1 and 2, which must
		/// stay equal to these constants.
		/// </summary>
		private const int AXIS_DEPENDENT = 2;
		public LinearDimensionSponsorXYZ(STEPConverter converter)
            : base(converter, Class.FromType(typeof(LinearDimensionXYZ)), "LinearDimensionXYZ")
		{
		}
		public void exportDependentIndex(OwnedValue holder, RoseObject referenceDependent)
		{
			LinearDimensionXYZ owner = (LinearDimensionXYZ)holder.getOwner();
			int i = -1;
			if (holder == owner.getStartHolder())
			{
				i = 0;
			}
			else
			{
				if (holder == owner.getEndHolder())
				{
					i = 1;
				}
				else
				{
					if (holder == owner.getAxisHolder())
					{
						i = 2;
					}
				}
			}
			referenceDependent.putInteger(i, "dependentIndex");
		}
		public void addDependenceToReference(object dependent, RoseObject referenceDependent, com.renvonix.constraint.IReferenceFigureXYZ @ref)
		{
			LinearDimensionXYZ linearDimensionXYZ = (LinearDimensionXYZ)dependent;
			int integer = referenceDependent.getInteger("dependentIndex");
			if (integer == 0)
			{
				// Index 0 and index 1 both require the reference to be an IReferencePointXYZ.
				com.renvonix.constraint.IReferencePointXYZ referencePointXYZ = (com.renvonix.constraint.IReferencePointXYZ)@ref;
				referencePointXYZ.addDependentPoint(linearDimensionXYZ.getStartHolder());
			}
			else
			{
				if (integer == 1)
				{
					com.renvonix.constraint.IReferencePointXYZ referencePointXYZ = (com.renvonix.constraint.IReferencePointXYZ)@ref;
					referencePointXYZ.addDependentPoint(linearDimensionXYZ.getEndHolder());
				}
				else
				{
					if (integer == 2)
					{
						// An axis reference drives the axis holder directly, while a plane
						// reference drives it as its normal axis; any other figure adds no
						// dependence.
						if (@ref is com.renvonix.constraint.IReferenceAxisXYZ)
						{
							com.renvonix.constraint.IReferenceAxisXYZ referenceAxisXYZ = (com.renvonix.constraint.IReferenceAxisXYZ)@ref;
							referenceAxisXYZ.addDependentAxis(linearDimensionXYZ.getAxisHolder());
						}
						else
						{
							if (@ref is com.renvonix.constraint.IReferencePlaneXYZ)
							{
								com.renvonix.constraint.IReferencePlaneXYZ referencePlaneXYZ = (com.renvonix.constraint.IReferencePlaneXYZ)@ref;
								referencePlaneXYZ.addDependentNormalAxisHolder(linearDimensionXYZ.getAxisHolder());
							}
						}
					}
				}
			}
		}
		public override void doForceAssociation(RoseObject entity, object target)
		{
			LinearDimensionXYZ linearDimensionXYZ = (LinearDimensionXYZ)target;
			PointXYZ pnt = RoseUtility.makePointXYZ(entity.getObject("start"));
			PointXYZ pnt2 = RoseUtility.makePointXYZ(entity.getObject("endPoint"));
			// Referenced objects come back through getImportObject, while the endpoints are plain
			// coordinates rebuilt from the stored points.
			AxisXYZ axis = (AxisXYZ)this.getImportObject(entity.getObject("axis"));
			bool perpendicularAxis = entity.getBoolean("perpendicularAxis");
			LinearDimensionUV dimension = (LinearDimensionUV)this.getImportObject(entity.getObject("dimension"));
			PlaneXYZ plane = (PlaneXYZ)this.getImportObject(entity.getObject("plane"));
			com.renvonix.parametrics.IParameter parameter = (com.renvonix.parametrics.IParameter)this.getImportObject(entity.getObject("parameter"));
			// Arguments follow initialize's parameter order, not the order in which exportObject
			// wrote the attributes.
			linearDimensionXYZ.initialize(dimension, plane, parameter, pnt, pnt2, axis, perpendicularAxis);
		}
		public override void exportObject(RoseObject entity, object source)
		{
			RoseDesign roseDesign = this.getConverter().getRoseDesign();
			LinearDimensionXYZ linearDimensionXYZ = (LinearDimensionXYZ)source;
			entity.putObject(this.getExportObject(linearDimensionXYZ.getDimension()), "dimension");
			entity.putObject(this.getExportObject(linearDimensionXYZ.getPlane()), "plane");
			entity.putObject(this.getExportObject(linearDimensionXYZ.getParameter()), "parameter");
			entity.putObject(RoseUtility.newCartesianPoint3D(roseDesign, linearDimensionXYZ.getStartHolder().getPoint()), "start");
			entity.putObject(RoseUtility.newCartesianPoint3D(roseDesign, linearDimensionXYZ.getEndHolder().getPoint()), "endPoint");
			IAxisHolderXYZ axisHolder = linearDimensionXYZ.getAxisHolder();
			// The axis attribute is written only when the dimension has an axis holder.
			if (axisHolder != null)
			{
				entity.putObject(this.getExportObject(axisHolder.getAxis()), "axis");
			}
			entity.putBoolean(linearDimensionXYZ.isAxisPerpendicular(), "perpendicularAxis");
		}
		public override object makeObject(RoseObject entity)
		{
			// Returns an uninitialized dimension; doForceAssociation sets its fields.
			return new LinearDimensionXYZ();
		}
		public override object importObject(RoseObject entity)
		{
			throw new RoseException("importObject shouldn't be called", false);
		}
	}
}

/*
 * Converts 2D linear dimensions to "LinearDimension" entities. Export writes the start and end
 * points as 2D cartesian points, along with the axis holder and text point. On import, makeObject
 * creates an empty dimension with the current style, and doForceAssociation fills in the points,
 * axis and text point before the shared dimension attributes are added. Links from reference
 * figures to the start holder, end holder and axis holder are stored as a dependent index.
 * addDependenceToReference uses that index to reattach the matching holder.
 */
using System;
namespace com.renvonix.design.rose
{
	public sealed class LinearDimensionSponsorUV : DimensionSponsorUV
	{
		/// <summary>
		/// Codes written to "dependentIndex"; export and import must agree on them for links to be
		/// rebuilt.
		/// </summary>
		static int START_DEPENDENT = 1;
		static int END_DEPENDENT = 2;
		static int AXIS_DEPENDENT = 3;

		public LinearDimensionSponsorUV(com.renvonix.rose.STEPConverter converter)
			:
			base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.LinearDimensionUV)), "LinearDimension")
		{
		}

		public override void exportDependentIndex(com.renvonix.geometry.OwnedValue holder, com.renvonix.rose.RoseObject referenceDependent)
		{
			com.renvonix.engineering.LinearDimensionUV linear = (com.renvonix.engineering.LinearDimensionUV)holder.getOwner();
			// A holder that matches none of the three keeps -1. On import that value matches no
			// branch, so no link is restored.
			int index = -1;
			if (holder == linear.getStartHolder())
			{
				index = START_DEPENDENT;
			}
			else if (holder == linear.getEndHolder())
			{
				index = END_DEPENDENT;
			}
			else if (holder == linear.getAxisHolder())
			{
				index = AXIS_DEPENDENT;
			}
			referenceDependent.putInteger(index, "dependentIndex");
		}

		public override void addDependenceToReference(System.Object dependent, com.renvonix.rose.RoseObject referenceDependent, com.renvonix.constraint.IReferenceFigureUV reference)
		{
			com.renvonix.engineering.LinearDimensionUV linear = (com.renvonix.engineering.LinearDimensionUV)dependent;
			int index = referenceDependent.getInteger("dependentIndex");
			// Start and end links expect a ReferencePointUV and axis links a ReferenceAxisUV; any
			// other reference type makes the cast throw.
			if (index == START_DEPENDENT)
			{
				com.renvonix.constraint.server.ReferencePointUV rpuv = (com.renvonix.constraint.server.ReferencePointUV)reference;
				rpuv.addDependentPoint(linear.getStartHolder());
			}
			else if (index == END_DEPENDENT)
			{
				com.renvonix.constraint.server.ReferencePointUV rpuv = (com.renvonix.constraint.server.ReferencePointUV)reference;
				rpuv.addDependentPoint(linear.getEndHolder());
			}
			else if (index == AXIS_DEPENDENT)
			{
				com.renvonix.constraint.server.ReferenceAxisUV rauv = (com.renvonix.constraint.server.ReferenceAxisUV)reference;
				rauv.addDependentAxis(linear.getAxisHolder());
			}
		}

		public override void doForceAssociation(com.renvonix.rose.RoseObject entity, System.Object target)
		{
			com.renvonix.engineering.LinearDimensionUV linear = (com.renvonix.engineering.LinearDimensionUV) target;
			// Start and end points are written into the holders the dimension already owns, while
			// the axis holder is replaced by the imported object.
			linear.getStartHolder().setPoint(com.renvonix.rose.RoseUtility.makePointUV(entity.getObject("start")));
			linear.getEndHolder().setPoint(com.renvonix.rose.RoseUtility.makePointUV(entity.getObject("endPoint")));
			linear.setAxisHolder((com.renvonix.geometry.OwnedAxisHolderUV) getImportObject(entity.getObject("axis")));
			linear.setTextPoint((com.renvonix.geometry.PointUV)getImportObject(entity.getObject("textPoint")));
			// The shared dimension attributes are applied after the linear-specific ones.
			base.importObjectLocal(entity, linear);
		}

		public override void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			base.exportObject(entity, source);
			com.renvonix.engineering.LinearDimensionUV linear = (com.renvonix.engineering.LinearDimensionUV)source;
			com.renvonix.rose.RoseDesign roseDesign = getConverter().getRoseDesign();
			entity.putObject(com.renvonix.rose.RoseUtility.newCartesianPoint2D(roseDesign, linear.getStartHolder().getPoint()), "start");
			entity.putObject(com.renvonix.rose.RoseUtility.newCartesianPoint2D(roseDesign, linear.getEndHolder().getPoint()), "endPoint");
			entity.putObject(getExportObject(linear.getAxisHolder()), "axis");
			entity.putObject(getExportObject(linear.getTextPoint()), "textPoint");
		}

		public override System.Object makeObject(com.renvonix.rose.RoseObject source)
		{
			// Creates a dimension with the current style only; doForceAssociation supplies the
			// geometry afterwards.
			return new com.renvonix.engineering.LinearDimensionUV(getDimensionStyle(), null);
		}
	}
}

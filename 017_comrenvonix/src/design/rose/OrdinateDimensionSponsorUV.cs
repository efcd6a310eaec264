/*
 * Converts ordinate dimensions in UV space to and from STEP entities on top of the dimension
 * sponsor. Export writes the base fields, then the start and end points as 2D cartesian points,
 * the axis holder and the text point. Import has two phases: makeObject creates a dimension with
 * the current style, and doForceAssociation restores the points, axis and text point before the
 * base finishes. Links to reference figures are kept by tagging, with a small integer index, which
 * holder depends on a reference.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.engineering;
using com.renvonix.rose;
using com.fenvovio.jgl;
using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.constraint.server;

namespace com.renvonix.design.rose
{
	[JavaFlags(32)]
	public sealed class OrdinateDimensionSponsorUV:DimensionSponsorUV
	{
		/// <summary>
		/// These values tag the start, end and axis holders in the "dependentIndex" attribute, and
		/// export and import must agree on them.
		/// </summary>
		private static int START_DEPENDENT = 1;
		private static int END_DEPENDENT = 2;
		private static int AXIS_DEPENDENT = 3;

		[JavaFlags(0)]
		public OrdinateDimensionSponsorUV(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.engineering.OrdinateDimensionUV)), "OrdinateDimension")
		{
		}

		public override void  exportDependentIndex(OwnedValue holder, RoseObject referenceDependent)
		{
			OrdinateDimensionUV dimension = (OrdinateDimensionUV) holder.getOwner();
			// A holder that matches none of the three stays at -1, which addDependenceToReference
			// ignores.
			int index = - 1;
			
			if (holder == dimension.getStartHolder())
				index = START_DEPENDENT;
			else if (holder == dimension.getEndHolder())
				index = END_DEPENDENT;
			else if (holder == dimension.getAxisHolder())
				index = AXIS_DEPENDENT;
			
			referenceDependent.putInteger(index, "dependentIndex");
		}

		public override void  addDependenceToReference(System.Object dependent, RoseObject referenceDependent, IReferenceFigureUV @ref)
		{
			OrdinateDimensionUV dim = (OrdinateDimensionUV) dependent;
			
			int index = referenceDependent.getInteger("dependentIndex");
			// The start and end indices require a ReferencePointUV and the axis index requires a
			// ReferenceAxisUV; a reference of another kind makes the cast throw.
			if (index == START_DEPENDENT)
			{
				ReferencePointUV port = (ReferencePointUV) @ref;
				port.addDependentPoint(dim.getStartHolder());
			}
			else if (index == END_DEPENDENT)
			{
				ReferencePointUV port = (ReferencePointUV) @ref;
				port.addDependentPoint(dim.getEndHolder());
			}
			else if (index == AXIS_DEPENDENT)
			{
				ReferenceAxisUV port = (ReferenceAxisUV) @ref;
				port.addDependentAxis(dim.getAxisHolder());
			}
		}

		[JavaFlags(4)]
		public override void  doForceAssociation(RoseObject entity, System.Object target)
		{
			OrdinateDimensionUV dim = (OrdinateDimensionUV) target;
			// The points are rebuilt directly from the stored cartesian entities, while the axis
			// and the text point go through getImportObject, matching how export wrote them.
			dim.getStartHolder().setPoint(com.renvonix.rose.RoseUtility.makePointUV(entity.getObject("start")));
			dim.getEndHolder().setPoint(com.renvonix.rose.RoseUtility.makePointUV(entity.getObject("endPoint")));
			
			dim.setAxisHolder((OwnedAxisHolderUV) this.getImportObject(entity.getObject("axis")));
			dim.setTextPoint((PointUV) this.getImportObject(entity.getObject("textPoint")));
			
			base.importObjectLocal(entity, dim);
		}

        [JavaFlags(4)]
		public override void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			base.exportObject(entity, source);
			
			OrdinateDimensionUV dim = (OrdinateDimensionUV) source;
			RoseDesign roseDesign = this.getConverter().getRoseDesign();
			
			entity.putObject(com.renvonix.rose.RoseUtility.newCartesianPoint2D(roseDesign, dim.getStartHolder().getPoint()), "start");
			entity.putObject(com.renvonix.rose.RoseUtility.newCartesianPoint2D(roseDesign, dim.getEndHolder().getPoint()), "endPoint");
			
			entity.putObject(this.getExportObject(dim.getAxisHolder()), "axis");
			entity.putObject(this.getExportObject(dim.getTextPoint()), "textPoint");
		}

		[JavaFlags(4)]
		public override System.Object makeObject(RoseObject source)
		{
			return new OrdinateDimensionUV(this.getDimensionStyle(), null);
		}
	}
}

/*
 * Converts an angular dimension's four dependent holders (start axis, end axis, start point, end
 * point) to the indices 0 to 3 and back. On export the matching index is written under
 * "dependentIndex". On import that index selects which holder is registered as a dependent of the
 * reference axis or point. doForceAssociation fills in a dimension created by makeObject from the
 * entity's attributes, then passes it to importObjectLocal.
 */
namespace com.renvonix.design.rose.v9;

using System;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.rose;

public sealed class AngularDimensionSponsorUVV9 : DimensionSponsorUVV9
{
	private static int START_AXIS_DEPENDENT = 0;
	private static int END_AXIS_DEPENDENT = 1;
	private static int START_POINT_DEPENDENT = 2;
	private static int END_POINT_DEPENDENT = 3;
	
	public AngularDimensionSponsorUVV9(STEPConverter converter)
        : base(converter, java.lang.Class.FromType(typeof(AngularDimensionUV)), "AngularDimension")
	{
	}
	
	public override void exportDependentIndex(OwnedValue holder, RoseObject referenceDependent)
	{
		AngularDimensionUV dim = (AngularDimensionUV) holder.getOwner();
		
		// Stays -1 when the holder is none of the four, and -1 is written as is.
		int index = - 1;
		
		if (holder == dim.getStartAxisHolder())
		{
			index = START_AXIS_DEPENDENT;
		}
		else if (holder == dim.getEndAxisHolder())
		{
			index = END_AXIS_DEPENDENT;
		}
		else if (holder == dim.getStartPointHolder())
		{
			index = START_POINT_DEPENDENT;
		}
		else if (holder == dim.getEndPointHolder())
		{
			index = END_POINT_DEPENDENT;
		}
		
		referenceDependent.putInteger(index, "dependentIndex");
	}
	
	public override void addDependenceToReference(System.Object dependent, RoseObject referenceDependent, IReferenceFigureUV @ref)
	{
		AngularDimensionUV dim = (AngularDimensionUV) dependent;
		
		int dependentIndex = referenceDependent.getInteger("dependentIndex");
		// Indices 0 and 1 expect a reference axis and 2 and 3 a reference point; any other index,
		// including -1, adds no dependence. A reference of the wrong kind makes the cast throw.
		if (dependentIndex == START_AXIS_DEPENDENT)
		{
			ReferenceAxisUV ref1 = (ReferenceAxisUV) @ref;
			ref1.addDependentAxis(dim.getStartAxisHolder());
		}
		else if (dependentIndex == END_AXIS_DEPENDENT)
		{
			ReferenceAxisUV ref1 = (ReferenceAxisUV) @ref;
			ref1.addDependentAxis(dim.getEndAxisHolder());
		}
		else if (dependentIndex == START_POINT_DEPENDENT)
		{
			ReferencePointUV ref1 = (ReferencePointUV) @ref;
			ref1.addDependentPoint(dim.getStartPointHolder());
		}
		else if (dependentIndex == END_POINT_DEPENDENT)
		{
			ReferencePointUV ref1 = (ReferencePointUV) @ref;
			ref1.addDependentPoint(dim.getEndPointHolder());
		}
	}

	public override void doForceAssociation(RoseObject entity, System.Object target)
	{
		AngularDimensionUV dim = (AngularDimensionUV) target;
		
		dim.setStartAxisHolder((OwnedAxisHolderUV) getImportObject(entity.getObject("startAxis")));
		dim.setEndAxisHolder((OwnedAxisHolderUV) getImportObject(entity.getObject("endAxis")));
		
		// The axis holders are replaced with imported ones, while the points are set on the
		// holders the dimension already has.
		dim.getStartPointHolder().setPoint(RoseUtility.makePointUV(entity.getObject("startPoint")));
		dim.getEndPointHolder().setPoint(RoseUtility.makePointUV(entity.getObject("endPoint")));
		dim.setTextAngle((AngleUV) getImportObject(entity.getObject("textAngle")));
		// The stored leaderRadius becomes the radius of the dimension arc.
		dim.setDimensionArcRadius(entity.getDouble("leaderRadius"));
		dim.setAngleStatus(entity.getInteger("angleStatus"));
		
		importObjectLocal(entity, dim);
	}

	public override void exportObject(RoseObject entity, System.Object source)
	{
	}

	public override System.Object makeObject(RoseObject source)
	{
		return new AngularDimensionUV(getDimensionStyle(), null);
	}
}

/*
 * A fixed point built from a given position and name. canDelete and isEditable both return false,
 * and updatePoint is empty, so resetCachedData only invalidates the states that proxy it.
 */
using System;
using System.Xml.Serialization;

using com.renvonix.geometry;

namespace com.renvonix.design.server
{
public sealed class DesignPrimaryPoint : DesignPoint, IDesignPrimaryPoint
{
	// Primary Point is a point in 3D space (X,Y,Z)
	public DesignPrimaryPoint(DesignWorkspace workspace, PointXYZ point, String name)
		: base(workspace, point, name)
	{
	}

	public override bool canDelete()
	{
		return false;
	}

	public override bool isEditable()
	{
		bool	result;
		result	= false;
		return	result;
	}

	public override void    updatePoint()
	{
		;
	}
}
}

/*
 * A fixed plane, also the type that DesignPlane's copyTransform and mirror create. It refuses
 * deletion and editing, and its updatePlane is empty, so resetCachedData only invalidates the
 * states using it.
 */
using System.Xml.Serialization;

using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.utils;

namespace com.renvonix.design.server
{
public sealed class DesignPrimaryPlane : DesignPlane, IDesignPrimaryPlane
{
  public DesignPrimaryPlane(DesignWorkspace workspace, PlaneXYZ plane, string name)
      : base(workspace, plane, name)
	{
	}

	public override bool canDelete()
	{
		return false;
	}

	public override bool isEditable()
	{
		return false;
	}

	public override void    updatePlane()
	{
		;
	}

}
}

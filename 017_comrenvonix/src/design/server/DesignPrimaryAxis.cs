/*
 * A fixed axis: canDelete and isEditable always return false, and updateAxis does nothing.
 */
using System;
using System.Xml.Serialization;

using com.renvonix.geometry;

namespace com.renvonix.design.server
{
public sealed class DesignPrimaryAxis : DesignAxis, IDesignPrimaryAxis
{
	public DesignPrimaryAxis(DesignWorkspace workspace, AxisXYZ axis, String name)
		: base(workspace, axis, name)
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
  public override void updateAxis()
  {
    ;
  }
}
}

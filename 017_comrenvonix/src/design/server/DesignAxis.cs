/*
 * Base for design axes: it holds an AxisXYZ and an optional LineXYZ and leaves recalculation to
 * updateAxis in subclasses. resetCachedData invalidates the design states that use this axis
 * before updateAxis runs. getAxis with a configuration id reads the axis stored for another
 * configuration.
 */
using System;
using com.ms.vjsharp.lang;
using java.lang;
using com.renvonix.design;
using com.fenvovio.jgl;

using System.Security;
namespace com.renvonix.design.server {
[Serializable]
[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/design/IDesignAxis;")]
public abstract class DesignAxis : DesignReferenceGeometry, IDesignAxis
{
	/// <summary>
	/// Replaced by the constructor's argument, so AXIS_X only holds until then.
	/// </summary>
	private com.renvonix.geometry.AxisXYZ axis = com.renvonix.geometry.AxisXYZ.AXIS_X;

	[com.ms.vjsharp.cor.JavaFlags(4)]
	public com.renvonix.geometry.LineXYZ line;

	public abstract void updateAxis();

	public DesignAxis(com.renvonix.design.server.DesignWorkspace workspace, com.renvonix.geometry.AxisXYZ axis, string name) : base(workspace, name)
	{
		this.axis = axis;
		line = null;
	}

	/// <summary>
	/// Invalidates each state of the owning design that uses this axis, then recalculates the axis
	/// through updateAxis.
	/// </summary>
	[com.ms.vjsharp.cor.JavaFlags(17)]
	public sealed override void resetCachedData()
	{
		Design design = getWorkspace().getOwnedDesignLocal();
		ForwardIterator stateItr = design.getStates().start();
		while (!stateItr.atEnd())
		{
			DesignState state = (DesignState)stateItr.nextElement();
			if (state.usesProxiedObject(this))
			{
				state.invalidate();
			}
		}
		updateAxis();
	}

	[com.ms.vjsharp.cor.JavaFlags(17)]
	public com.renvonix.geometry.AxisXYZ getAxis()
	{
		return axis;
	}

	/// <summary>
	/// The active configuration gets the stored axis. For another configuration, its geometry is
	/// looked up for the owning operation's state; the result is null if the configuration is
	/// missing or its geometry is not an AxisXYZ.
	/// </summary>
	[com.ms.vjsharp.cor.JavaFlags(17)]
	public com.renvonix.geometry.AxisXYZ getAxis(java.lang.Integer configurationID)
	{
		IDesignState state = getOwningDesignOperation().getState();
		IDesign workingDesign = state.getOwner().getOwnedDesign();
		if (workingDesign.getActiveConfiguration().getId().Equals(configurationID))
		{
			return axis;
		}
		else
		{
			DesignConfiguration config = (DesignConfiguration)workingDesign.getConfigurationById(configurationID);
			if (config != null)
			{
				com.renvonix.geometry.IGeometryXYZ configGeometry = config.getGeometryXYZForState(state);
				if (configGeometry is com.renvonix.geometry.AxisXYZ)
				{
					return (com.renvonix.geometry.AxisXYZ)configGeometry;
				}
			}
			return null;
		}
	}

	[com.ms.vjsharp.cor.JavaFlags(17)]
	public sealed override bool hasDependencies()
	{
		return getWorkspace().getOwnedDesignLocal().isInUse(this);
	}

	public override bool isEditable()
	{
		return true;
	}

	public virtual void applyScale(com.renvonix.geometry.ScaleFactor scaleFactor)
	{
		axis = scaleFactor.transformXYZ.transform(axis);
	}

	/// <summary>
	/// An identity transform returns this same object. Any other transform builds a new
	/// DesignPrimaryAxis in the same workspace with a null name.
	/// </summary>
	public virtual DesignAxis copyTransform(com.renvonix.geometry.TransformXYZ transform)
	{
		DesignAxis result;
		if (transform.isIdentity())
		{
			result = this;
		}
		else
		{
			result = new com.renvonix.design.server.DesignPrimaryAxis(getWorkspace(), transform.transform(axis), null);
		}
		return result;
	}

	/// <summary>
	/// Copies the axis through the plane's mirror transform.
	/// </summary>
	public virtual DesignAxis mirror(com.renvonix.geometry.PlaneXYZ plane)
	{
		return copyTransform(plane.mirrorAbout());
	}

	public virtual com.renvonix.geometry.LineXYZ getLine()
	{
		return line;
	}

	public virtual void setLine(com.renvonix.geometry.LineXYZ line)
	{
		this.line = line;
	}

	[com.ms.vjsharp.cor.JavaFlags(20)]
	public void setAxis(com.renvonix.geometry.AxisXYZ axis)
	{
		this.axis = axis;
	}
}

}

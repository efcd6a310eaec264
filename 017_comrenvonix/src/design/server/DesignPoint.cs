using System;
using System.Xml.Serialization;

using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.topology;
using com.renvonix.utils;
using com.fenvovio.jgl;

using com.renvonix.executive.locale;

namespace com.renvonix.design.server
{
/// <summary>
/// Reference point whose cached position belongs to the active configuration.
/// </summary>
public abstract class DesignPoint : DesignReferenceGeometry, IDesignPoint
{
  private PointXYZ point = PointXYZ.ORIGIN_XYZ;

	public abstract void		updatePoint();

	public DesignPoint(DesignWorkspace workspace, PointXYZ point, string name)
		: base(workspace, name)
	{
		this.point		=	point;
	}

	public override bool canDelete()
	{
		bool	a	= true;
		bool	b	= hasDependencies();
		return !b && a;
	}

	/// <summary>
	/// Invalidates every state that proxies this point, then recomputes the point.
	/// </summary>
	sealed public override  void resetCachedData()
	{
		DesignWorkspace		workspace		= getWorkspace();
		Design ownedDesign	= workspace.getOwnedDesignLocal();

		for (ForwardIterator it = ownedDesign.getStates().start(); !it.atEnd(); )
		{
			DesignState state = (DesignState) it.nextElement();
			if (state.usesProxiedObject(this))
			{
				// This is a serious assumption; that nobody
				// else is proxying us inside their state.
				// May be wrong in this case but will see..
				state.invalidate();
			}
		}

		updatePoint();
	}

	public PointXYZ getPoint()
	{
		return point;
	}

	/// <summary>
	/// The active configuration returns the cached point; others return stored geometry for the
	/// owning state, or null when it is missing or not a point.
	/// </summary>
	public PointXYZ getPoint(java.lang.Integer configurationID)
	{
		IDesignState state = getOwningDesignOperation().getState();
		IDesign ownedDesign	= state.getOwner().getOwnedDesign();

		if(ownedDesign.getActiveConfiguration().getId().Equals(configurationID) == true)
			return point;
		else
		{
			DesignConfiguration confg = (DesignConfiguration)ownedDesign.getConfigurationById(configurationID);
			if(confg != null)
			{
				IGeometryXYZ geoXyz = confg.getGeometryXYZForState(state);

				if(geoXyz is PointXYZ)
					return (PointXYZ)geoXyz;
			}
			return null;
		}
	}

	sealed public override  bool hasDependencies()
	{
		return getWorkspace().getOwnedDesignLocal().isInUse(this);
	}

	public override bool isEditable()
	{
		return true;
	}

  // NOTE: We currently only scale primitive object.  So we expect this method should not get called.
  // Should be used in the future if DesignPoint is defined by multiple objects
  public virtual void applyScale(ParameterTransaction transaction, ScaleFactor scaleFactor)
  {
    point = scaleFactor.transformXYZ.transform(point);
  }


  /// <summary>
  /// An identity transform returns this instance itself, so callers must not assume they got a
  /// copy.
  /// </summary>
  public virtual DesignPoint copyTransform(TransformXYZ transform)
  {
    DesignPoint   result;
    if (transform.isIdentity())
    {
      result = this;
    }
    else
    {
      result = new DesignPrimaryPoint(getWorkspace(), transform.transform(this.point), null);
    }
    
    return result;
  }

  public virtual DesignPoint mirror(PlaneXYZ mirrorPlane)
  {
    // Goes through copyTransform, so a mirror transform that is the identity returns this same
    // point.
    return copyTransform(mirrorPlane.mirrorAbout());
  }

  public void setPoint(PointXYZ point)
  {
    this.point		=	point;
  }
}
}

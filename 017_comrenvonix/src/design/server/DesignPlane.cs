/*
 * Holds a reference plane in a design workspace, starting as PLANE_XY until the constructor
 * replaces it, plus UV extents that start null. Subclasses supply updatePlane. resetCachedData
 * invalidates the owned design's states that proxy this object, then calls updatePlane. getPlane
 * with a configuration ID returns the live plane for the active configuration, or else the
 * geometry that configuration holds for the owning operation's state. copyTransform and mirror
 * build new unnamed DesignPrimaryPlane objects.
 */
using System;
using System.Xml.Serialization;

using com.fenvovio.jgl;

using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.utils;
using com.renvonix.topology;

using com.renvonix.executive.locale;
using com.renvonix.executive;

namespace com.renvonix.design.server
{
public abstract class DesignPlane : DesignReferenceGeometry, IDesignPlane
{
  public ExtentUV         extents;

  private PlaneXYZ        plane = PlaneXYZ.PLANE_XY;
  
	public abstract void    updatePlane();

	public DesignPlane(DesignWorkspace workspace, PlaneXYZ plane, string name)
		: base(workspace, name)
	{
		this.plane = plane;
		extents = null;
	}

	public override bool canDelete()
	{
		// a is always true, so deletion is allowed only while nothing in the owned design uses
		// this plane.
		bool	a	= true;
		bool	b	= hasDependencies();
		return !b && a;
	}

  sealed public override  void resetCachedData()
  {
    DesignWorkspace workspace = getWorkspace();
    Design ownedDesign = workspace.getOwnedDesignLocal();
    // The loop has no step clause because nextElement advances the iterator.
    for (ForwardIterator forwardIterator = ownedDesign.getStates().start(); !forwardIterator.atEnd();)
    {
      DesignState designState = (DesignState)forwardIterator.nextElement();
      if (designState.usesProxiedObject(this))
        designState.invalidate();
    }
    updatePlane();
  }

  public PlaneXYZ getPlane()
  {
    return plane;
  }

  public PlaneXYZ getPlane(java.lang.Integer configurationID)
  {
    IDesignState state = getOwningDesignOperation().getState();
    IDesign ownedDesign = state.getOwner().getOwnedDesign();

    // Other configurations read their stored geometry; null comes back if the configuration is
    // missing or its geometry is not a PlaneXYZ.
    if(ownedDesign.getActiveConfiguration().getId().Equals(configurationID) == true)
      return plane;
    else
    {
      DesignConfiguration configuration = (DesignConfiguration)ownedDesign.getConfigurationById(configurationID);
      if (configuration != null)
      {
        IGeometryXYZ geometryXYZ = configuration.getGeometryXYZForState(state);
        if (geometryXYZ is PlaneXYZ)
          return (PlaneXYZ)geometryXYZ;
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
  // Should be used in the future if DesignPlane is defined by multiple objects
  public virtual void applyScale(ParameterTransaction transaction, ScaleFactor scaleFactor)
  {
    plane = scaleFactor.transformXYZ.transform(plane);
  }

  public virtual DesignPlane copyTransform(TransformXYZ transform)
  {
    DesignPlane result;
    // An identity transform hands back this same instance rather than a copy.
    if (transform.isIdentity())
    {
      result = this;
    }
    else
    {
      // The copy is a primary plane with a null name, so it can be neither deleted nor edited.
      result = new DesignPrimaryPlane(getWorkspace(), transform.transform(this.plane), null);
    }

    return result;
  }

  public virtual DesignPlane mirror(PlaneXYZ mirrorPlane)
  {
    return new DesignPrimaryPlane(getWorkspace(), plane.mirror(mirrorPlane), null);
  }

  public virtual void setExtents(ExtentUV extents)
  {
    this.extents = extents;
  }

  public virtual ExtentUV getExtents()
  {
    return extents;
  }

  public void setPlane(PlaneXYZ plane)
  {
    this.plane	=	plane;
  }


}
}

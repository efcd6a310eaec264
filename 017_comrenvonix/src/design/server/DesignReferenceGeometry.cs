using System;
using System.Xml.Serialization;

using com.renvonix.geometry;
using com.renvonix.design.ops;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.utils;

using com.fenvovio.jgl;

using com.renvonix.executive.locale;
using com.renvonix.executive;

namespace com.renvonix.design.server
{
/// <summary>
/// Common base for reference planes, points and axes, covering naming, deletion, visibility, and
/// the parameter callbacks passed to the configuration context.
/// </summary>
[Serializable]
public abstract class DesignReferenceGeometry : NamedDesignInhabitant, IDesignReferenceGeometry, com.renvonix.parametrics.IParameterOwner, com.renvonix.engineering.server.IVisibleServer
{
	/// <summary>
	/// Visibility flag set through setVisible; isVisible does not read it and goes by the
	/// configuration's hidden set instead.
	/// </summary>
	private bool legacyVisibility;

	// Unique name for each inhabitant
	private  String							name;

  private  DesignOperation		owningDesignOperation;

	public abstract bool hasDependencies();
	public abstract bool isEditable();
	public abstract void    resetCachedData();

  public DesignReferenceGeometry(DesignWorkspace workspace, String name)
      : base(workspace)
	{
		setName(name);
		legacyVisibility = true;
	}

	/// <summary>
	/// Deletable only when no dependency exists.
	/// </summary>
	public virtual bool canDelete()
	{
		bool	a	= true;
		bool	b	= this.hasDependencies();
		return !b && a;
	}

	public virtual bool dependsOnSketch(IDesignSketch designSketch)
	{
		return false;
	}

  public override String getName()
  {
    return name;
  }

  /// <summary>
  /// Renames the matching design-tree state too, if one is found, so the tree and the object keep
  /// the same name.
  /// </summary>
  public override void setName(String name)
  {
    DesignWorkspace workspace = getWorkspace();
    Design designLocal = workspace.getOwnedDesignLocal();
    IDesignState node = designLocal.findReferenceGeometryState(this);

    if (node != null)
      ((DesignState)node).setName(name);

    setNameInternal(name);
  }


  /// <summary>
  /// Parameter changes are sent to the configuration context so per-configuration values can be
  /// recorded and later restored.
  /// </summary>
  public virtual   Restorer    onParameterChanging(IParameter parameter, Object newValue)
  {
    DesignWorkspace workspace = getWorkspace();
    Design designLocal = workspace.getOwnedDesignLocal();
    return designLocal.getConfigurationContext().onParameterChanging(parameter, newValue);
  }

  public virtual   Restorer    onParameterRemoved(IParameter parameter)
  {
    DesignWorkspace workspace = getWorkspace();
    Design designLocal = workspace.getOwnedDesignLocal();
    return designLocal.getConfigurationContext().onDelete(parameter);
  }

  /// <summary>
  /// Sets only the field, with no update to the design-tree state.
  /// </summary>
  public virtual void setNameInternal(String name)
	{
		this.name				=	name;
	}


	// The Owning design operation is the step in the Design Tree that created this object.
	// If we need to roll-back in the Design Tree, this operation is re-executed to create
	// the object again.
	// For DesignPrimaryPoint, since they cannot be edited, this should return null.
	public virtual void    setOwningDesignOperation(DesignOperation targetOperation)
	{
		owningDesignOperation	= targetOperation;
	}

	// The Owning design operation is the step in the Design Tree that created this object.
	// If we need to roll-back in the Design Tree, this operation is re-executed to create
	// the object again.
	// For DesignPrimaryPoint, since they cannot be edited, this should return null.
	public virtual IDesignOperation    getOwningDesignOperation()
	{
		return owningDesignOperation;
	}

    // Inhabitant impelmentation
	public virtual IDesignReferenceGeometry getDesignReferenceGeometry()
	{
		return this;
	}

	/// <summary>
	/// Returns a new empty sequence each call, so reference geometry exposes no parameters by
	/// default.
	/// </summary>
	public virtual Sequence    getParameters()
	{
		return new com.fenvovio.jgl.Array();
	}

	public virtual bool isVisible()
	{
    return this.isVisible(null);
  }

	/// <summary>
	/// A null configID means the active configuration. An unknown configuration id counts as
	/// hidden.
	/// </summary>
	public virtual bool isVisible(java.lang.Integer configID)
	{
    bool result;
    IDesignWorkspace owner = this.getOwner();
    Design ownedDesign = (Design) owner.getOwnedDesign();

    if (configID != null)
    {
      DesignConfiguration configuration = (DesignConfiguration) ownedDesign.getConfigurationById(configID);
      result = (configuration != null ? !configuration.isObjectHidden(this) : false);
    }
    else
      result = !ownedDesign.getActiveConfiguration().isObjectHidden(this);

    return result;
	}

	public virtual bool	getLegacyVisibility()
	{
		return legacyVisibility;
	}

	/// <summary>
	/// Changes only the legacy flag; the configuration's hidden set is left untouched.
	/// </summary>
	public virtual void setVisible(bool isVisible)
	{
		legacyVisibility = isVisible;
	}

}
}

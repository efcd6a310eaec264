/*
 * Wraps one design, a part or an assembly, as it appears in a client design session, either as the
 * root (no owner) or placed under an inclusion. It keeps lists of wrapper objects for the design's
 * axes, planes, points and configurations. updateAll and the update methods rebuild these lists
 * from the design, getting each wrapper through an AdapterSelector whose registered sponsors build
 * new wrappers by object type. Configuration questions are answered from the owner inclusion's
 * chosen configuration id, or from the design's active configuration when this instance is the
 * root. terminate drops the lists and the references to owner, design and context, so most other
 * methods dereference null after it.
 */
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.repository;
using com.renvonix.topology;

namespace com.renvonix.design.client
{
  public abstract class DesignInstance : IDeletable
  {
    private bool                  geometryVisible = false;        // most recent geometry visibility setting
    /// <summary>
    /// Maps design objects to their wrapper instances. TimeStampPredicate is the comparison it is
    /// built with, sponsors are registered in the constructor, and terminate clears its adapters.
    /// </summary>
    private AdapterSelector       selector        = new AdapterSelector(new TimeStampPredicate());
    private bool                  suppressed = false;
    private bool                  missingConfiguration = false;
    /// <summary>
    /// Starts true. setPartOfCurrentEdit keeps it true whenever this instance is the context's
    /// current design.
    /// </summary>
    private bool                  isPartOfCurrentEdit = true;
    /// <summary>
    /// The four lists below hold only what the last update method built, and each update clears its
    /// list before refilling it. The getters return a MemberwiseClone of the list object rather
    /// than the field itself.
    /// </summary>
    private Sequence              axisInstances       = new Array();
    private Sequence              planeInstances      = new Array();
    private Sequence              pointInstances      = new Array();
    private Sequence              configurationInstances      = new Array();
    /// <summary>
    /// Created on the first getConfigurations(true) call that needs it, then reused and updated in
    /// place. Repeated calls therefore return the same wrapper object.
    /// </summary>
    private DeletedDesignConfigurationInstance  deletedConfigInstance = null;
    private DesignContext         context;                          // reference to client design session
    private InclusionInstance     owner;                            // owning design inclusion (null = root)
    private IDesign               design;                           // underlying design (via session)

    // abstract interface -------------------------------------------------------------------------------------

    public abstract void collectAllSubParts(Container subParts);
    public abstract bool isVisible();
    public abstract IDesignMember getMember();
    public abstract IMember getMember(bool returnAny);
    public abstract TransformXYZ getTransform();

    // lifecycle interface ------------------------------------------------------------------------------------

    public DesignInstance(DesignContext context, InclusionInstance owner, IDesign design)
    {
      this.context = context;
      this.owner   = owner;
      this.design  = design;
      DesignInstance outer = this;
      // Each sponsor gets this instance, so every wrapper it creates refers back to the design
      // instance that owns it.
      selector.registerSponsor(new PlaneSponsor(java.lang.Class.FromType(typeof(IDesignPlane)), outer));
      selector.registerSponsor(new PointSponsor(java.lang.Class.FromType(typeof(IDesignPoint)), outer));
      selector.registerSponsor(new AxisSponsor(java.lang.Class.FromType(typeof(IDesignAxis)), outer));
      selector.registerSponsor(new PartConfigurationSponsor(java.lang.Class.FromType(typeof(IDesignPartConfiguration)), outer));
      selector.registerSponsor(new AssemblyConfigurationSponsor(java.lang.Class.FromType(typeof(IDesignAssemblyConfiguration)), outer));
    }

    /// <summary>
    /// Root instances have no owner and can never be deleted. Other instances can be deleted only
    /// while their owning inclusion reports itself current.
    /// </summary>
    public virtual bool canDelete()
    {
      return (owner != null && owner.isCurrent()) ? true : false;
    }

    /// <summary>
    /// Picks the subclass by the runtime type of design. A null design fails both type tests and so
    /// also ends in the LRuntimeException, which carries the message key and the design.
    /// </summary>
    public static DesignInstance newInstance(DesignContext context, InclusionInstance owner, IDesign design)
    {
      if (design is IDesignPart)
      {
        return new PartInstance(context, owner, (IDesignPart)design);
      }
      if (design is IDesignAssembly)
      {
        return new AssemblyInstance(context, owner, (IDesignAssembly)design);
      }
      throw new LRuntimeException("CLIENT__UNKNOWN_DESIGN", design);
    }

    // collection support interface ---------------------------------------------------------------------------

    public virtual void collectAllParts(Sequence collectedParts, bool includeSuppressed, bool includeMissingConfigurations)
    {
      // Needs to be overriden in a class that can contain parts...
    }

    // reference geometry set inspector interface -------------------------------------------------------------

    public virtual int countAxes()
    {
      // Counts only what updateAxes last built, so this is 0 before the first update and after
      // terminate.
      return axisInstances.size();
    }

    public virtual int countPlanes()
    {
      return planeInstances.size();
    }

    public virtual int countPoints()
    {
      return pointInstances.size();
    }

    public virtual AxisInstance findAxisInstance(IDesignAxis axis)
    {
      // A lookup through the selector for an existing wrapper. A null result from the selector
      // casts to null without error.
      return (AxisInstance)selector.findAdapter(axis);
    }

    public virtual PlaneInstance findPlaneInstance(IDesignPlane plane)
    {
      return (PlaneInstance)selector.findAdapter(plane);
    }

    public virtual PointInstance findPointInstance(IDesignPoint point)
    {
      return (PointInstance)selector.findAdapter(point);
    }

    public virtual DesignConfigurationInstance findDesignConfigurationInstance(IDesignConfiguration config)
    {
      // The wrapper found depends on the configuration's type, part or assembly, matching the two
      // configuration sponsors.
      return (DesignConfigurationInstance)selector.findAdapter(config);
    }

    public virtual Sequence getAxes()
    {
      return (Sequence)axisInstances.MemberwiseClone();
    }

    public virtual Sequence getConfigurations()
    {
      return getConfigurations(false);
    }

    /// <summary>
    /// Returns the active configuration wrappers, and with includeDeleted it may add one more entry
    /// at the front. Example: the owner inclusion refers to configuration 7 while the design only
    /// has configurations 3 and 5, so a deleted-configuration wrapper with id 7 and the owner's
    /// deleted name is put first. If id 7 is in the list, or this is the root, the list is returned
    /// unchanged.
    /// </summary>
    public virtual Sequence getConfigurations(bool includeDeleted)
    {
      Sequence configurations = null;
      configurations = (Sequence)configurationInstances.MemberwiseClone();
      if (includeDeleted && owner != null)
      {
        // The configuration id the owning inclusion has selected for this design, which may no
        // longer exist in the design.
        java.lang.Integer deletedConfigID = owner.getDesignConfigurationId();
        bool inActiveList = false;
        ForwardIterator configIterator = configurations.start();
        while (configIterator.hasMoreElements())
        {
          DesignConfigurationInstance configInstance = (DesignConfigurationInstance)configIterator.get();

          // Integer values are compared with Equals, so a match depends on equal values, not on
          // the same boxed object.
          if (deletedConfigID.Equals(configInstance.getDesignConfiguration().getId()) )
          {
            inActiveList = true;
            break;
          }
          configIterator.advance();
        }
        
        if (!inActiveList)
        {
          string deletedConfigName = owner.getDeletedDesignConfigurationName(); 
          if (deletedConfigInstance == null)
          {
            deletedConfigInstance = new DeletedDesignConfigurationInstance(this, deletedConfigID, deletedConfigName);
          }
          else
          {
            deletedConfigInstance.setID(deletedConfigID);
            deletedConfigInstance.setName(deletedConfigName);
          }
          // Putting it first makes the missing configuration lead the returned list.
          configurations.pushFront(deletedConfigInstance);
        }

      }
      return configurations;
    }

    /// <summary>
    /// Works out which configuration a child inclusion uses. First it picks this design's
    /// configuration: the active one when root or when this is the current design, otherwise the
    /// one the owner inclusion selected. Then it asks that configuration to map the inclusion to
    /// the child's configuration id.
    /// </summary>
    public virtual java.lang.Integer getConfigurationID(InclusionInstance inclusionInstance)
    {    
      if (owner == null)
      {
        IDesignConfiguration cfg = design.getActiveConfiguration();
        return cfg.getInclusionConfiguration(inclusionInstance.getInclusion());
      }
      else
      {
        IDesignConfiguration assemblyConfig = null;
        if (context.getCurrentDesign() == this)
        {
          assemblyConfig = design.getActiveConfiguration();
        }
        else
        {
          java.lang.Integer assemblyConfigID = owner.getDesignConfigurationId();
          assemblyConfig = design.getConfigurationById(assemblyConfigID);
        }
        return assemblyConfig.getInclusionConfiguration(inclusionInstance.getInclusion());
      }
    }

    /// <summary>
    /// Same mapping as above, but against an explicitly given assembly configuration instead of one
    /// chosen by root or current status.
    /// </summary>
    public virtual java.lang.Integer getConfigurationID(InclusionInstance inclusionInstance, java.lang.Integer assemblyConfigID)
    {
      IDesignConfiguration assemblyConfig = design.getConfigurationById(assemblyConfigID);
      return assemblyConfig.getInclusionConfiguration(inclusionInstance.getInclusion());
    }

    /// <summary>
    /// Chooses the configuration like getConfigurationID(inclusion) but without the current-design
    /// check, then returns the name that configuration stores for the inclusion.
    /// </summary>
    public virtual string getDeletedConfigurationName(InclusionInstance inclusionInstance)
    {
      IDesignConfiguration cfg = null;
      if (owner == null)
      {
        cfg = design.getActiveConfiguration();
      }
      else
      {
        java.lang.Integer assemblyConfigID = owner.getDesignConfigurationId();
        cfg = design.getConfigurationById(assemblyConfigID);
      }
      return cfg.getInclusionConfigName(inclusionInstance.getInclusion());
    }

    /// <summary>
    /// This instance's own configuration: the design's active one when root, otherwise whatever the
    /// owner inclusion selected.
    /// </summary>
    public virtual java.lang.Integer getConfigurationID()
    {    
      if (owner == null)
      {
        return design.getActiveConfiguration().getId();
      }
      else
      {
        return owner.getDesignConfigurationId();
      }
    }

    // standard inspector interface ---------------------------------------------------------------------------

    public virtual DesignContext getContext()
    {
      return context;
    }

    public virtual IDesign getDesign()
    {
      return design;
    }

    public virtual IDesignInclusion getInclusion()
    {
      return (owner == null) ? null : owner.getInclusion();
    }

    public virtual MassProperties getMassProperties(double accuracy)
    {
      // Mass properties are computed for the configuration in effect for this instance, not always
      // the active one.
      java.lang.Integer configurationID = getConfigurationID();
      return design.getMassProperties(accuracy, configurationID);
    }

    public virtual InclusionInstance getOwner()
    {
      return owner;
    }

    public virtual Sequence getPlanes()
    {
      return (Sequence)planeInstances.MemberwiseClone();
    }

    public virtual Sequence getPoints()
    {
      return (Sequence)pointInstances.MemberwiseClone();
    }

    public virtual IDesignInclusion getRootInclusion()
    {
      return (owner == null) ? null : owner.getRootInclusion();
    }

    public virtual RepositoryVersionReference getVersion()
    {
      return (owner == null) ? null : owner.getVersion();
    }

    public virtual bool hasSketch(IDesignSketch sketch)
    {
      // A null sketch gives false without touching the design. Otherwise membership is checked
      // against the design's sketch list.
      return (sketch != null) ? getDesign().getSketches().contains(sketch) : false;
    }

    public virtual bool isAssembly()
    {
      return false;
    }

    public virtual bool isCurrent()
    {
      // Compares by reference against the context's current design.
      return (this == context.getCurrentDesign());
    }
    
    public virtual bool isDedicatedAssemblyOwner()
    {
      return false;
    }

    public virtual bool isDedicatedAssembly()
    {
      return false;
    }

    public virtual AssemblyInstance getCurrentDedicatedAssembly()
    {
      return null;
    }

    public virtual bool isGeometryVisible()
    {
      return geometryVisible;
    }

    public virtual bool isPart()
    {
      return false;
    }

    public virtual bool isPartofCurrentEdit()
    {
      return isPartOfCurrentEdit;
    }

    public virtual bool isRoot()
    {
      return (owner == null) ? true : false;
    }

    public virtual bool isSheetMetal()
    {
      return false;
    }

    public virtual bool isSuppressed()
    {
      return suppressed;
    }
    
    public virtual bool isMissingConfiguration()
    {
      return this.missingConfiguration;
    }

    /// <summary>
    /// Finds the session holding this design: the root session when root, otherwise the sub-session
    /// for this instance's version. For a part in a lightweight workspace it loads the full
    /// workspace, switches to the newly owned design, and has the owning assembly's session resolve
    /// its lightweight workspaces. For an assembly it only resolves lightweight workspaces. It
    /// returns true only when a part's full load succeeded.
    /// </summary>
    public virtual bool loadFullWorkspace()
    {
      bool fullWorkspaceLoaded = false;

      IDesignSession containingSession = null;
      if (isRoot())
      {
        containingSession = getContext().getRootSession();
      }
      else
      {
        // The sub-session lookup may give null, and then nothing below runs and false is returned.
        containingSession = (IDesignSession)context.getRootSession().getSubSessionForVersion(getVersion());
      }

      if (containingSession != null)
      {
        if ((this is PartInstance) && containingSession.isWorkspaceLightWeight())
        {
          fullWorkspaceLoaded = containingSession.loadFullWorkspace();
          if (fullWorkspaceLoaded)
          {
            IDesign thisOwnedDesign = containingSession.getWorkspace().getOwnedDesign();
            this.setDesign(thisOwnedDesign);
            if (owner != null)
            {
              AssemblyInstance ownerAssembly = owner.getOwner();
              // A root owning assembly gets null here, so no resolve happens for it.
              IDesignSession assyOwningSession = (ownerAssembly.isRoot() ? null : (IDesignSession)context.getRootSession().getSubSessionForVersion(ownerAssembly.getVersion()) );
              if (assyOwningSession != null)
              {
                assyOwningSession.resolveLightWeightWorkspaces(null);
              }
            }
          }
        }
        else if (this is AssemblyInstance)
        {
          containingSession.resolveLightWeightWorkspaces(null);
        }
      }
      return fullWorkspaceLoaded;
    }

    /// <summary>
    /// Uses the same session lookup as loadFullWorkspace, but only assemblies trigger the session's
    /// constraint refresh.
    /// </summary>
    public virtual void refreshMemberConstraints()
    {
      IDesignSession containingSession = null;
      if (isRoot())
      {
        containingSession = getContext().getRootSession();
      }
      else
      {
        containingSession = (IDesignSession)context.getRootSession().getSubSessionForVersion(getVersion());
      }

      if (containingSession != null && this is AssemblyInstance)
      {
        containingSession.refreshMemberConstraints();
      }
    }

    public virtual void setDesign(IDesign design)
    {
      this.design = design;
    }

    /// <summary>
    /// Showing a part that is not blank loads its full workspace first. Hiding never loads
    /// anything. The flag is stored whether or not the load succeeded.
    /// </summary>
    public virtual void setGeometryVisible(bool inputVisibility)
    {
      DesignInstance me = this;
      if (inputVisibility && this is PartInstance && !me.isBlankPart())
      {
        loadFullWorkspace();
      }
      geometryVisible = inputVisibility;
    }

    public virtual void setSuppressed(bool inputSuppression)
    {
      suppressed = inputSuppression;
    }
    
    public virtual void setIsMissingConfiguration(bool targetVal)
    {
      missingConfiguration = targetVal;
    }

    /// <summary>
    /// Example: passing false while this is the current design stores and returns true. Any other
    /// input is stored as given.
    /// </summary>
    public virtual bool setPartOfCurrentEdit(bool current)
    {
      bool editState = current;
      if (!editState && getContext().getCurrentDesign() == this)
      {
        // cannot be false if this is the current design
        editState = true;
      }
      isPartOfCurrentEdit = editState;
      return isPartOfCurrentEdit;
    }

    /// <summary>
    /// Each axis, plane and point wrapper is terminated before its list is cleared. The selector is
    /// emptied and owner, design and context are nulled, so calls that use them must not follow.
    /// </summary>
    public virtual void terminate()
    {
      ForwardIterator axisIterator = axisInstances.start();
      while (!axisIterator.atEnd())
      {
        ((AxisInstance)axisIterator.nextElement()).terminate();
      }
      axisInstances.clear();

      ForwardIterator planeIterator = planeInstances.start();
      while (!planeIterator.atEnd())
      {
        ((PlaneInstance)planeIterator.nextElement()).terminate();
      }
      planeInstances.clear();

      ForwardIterator pointIterator = pointInstances.start();
      while (!pointIterator.atEnd())
      {
        ((PointInstance)pointIterator.nextElement()).terminate();
      }
      pointInstances.clear();

      selector.clearAdapters();
      owner  = null;
      design = null;
      context = null;
    }

    /// <summary>
    /// Decides separately whether to rebuild the reference geometry and the configurations.
    /// forceUpdate rebuilds everything. Otherwise an available change recorder decides, and with no
    /// recorder both parts are rebuilt.
    /// </summary>
    public virtual void updateAll
    (
      java.lang.Integer                     assemblyConfigurationID,
      bool                                  inputSuppression,
      bool                                  isPartOfCurrent,
      bool                                  forceUpdate,
      DesignContext.ChangeRecorder          changeRecorder
    )
    {
      // Done first so the edit flag is set even when nothing is rebuilt.
      setPartOfCurrentEdit(isPartOfCurrent);
      bool update = forceUpdate 
                    ? forceUpdate 
                    : (changeRecorder.isAvailable())
                      ? changeRecorder.updateDesignGeometry(design)
                      : true;

      // An empty list is always rebuilt, so the first call fills the lists even when the recorder
      // reports no change.
      if (update || axisInstances.isEmpty        ()) updateAxes        (  );
      if (update || planeInstances.isEmpty       ()) updatePlanes      (  );
      if (update || pointInstances.isEmpty       ()) updatePoints      (  );
      // The configuration decision is made independently of the geometry one, from the recorder's
      // own configuration answer.
      update = forceUpdate 
               ? forceUpdate 
               : (changeRecorder.isAvailable())
                 ? changeRecorder.updateDesignConfigurations()
                 : true;
      if (update || configurationInstances.isEmpty     ()) updateConfigurations      (  );
    }

    /// <summary>
    /// Rebuilds the axis list from the design's axis and state pairs, skipping pairs with a null
    /// axis. Each axis gets its wrapper from the selector and is given the state paired with it.
    /// </summary>
    public void updateAxes()
    {
      axisInstances.clear();
      ForwardIterator axisIterator = design.getAxesAndStates().start();
      while (axisIterator.hasMoreElements())
      {
        Pair      pair  = (Pair)axisIterator.nextElement();
        IDesignAxis      axis  = (IDesignAxis)     pair.first;
        IDesignState state = (IDesignState)  pair.second;
        if (axis != null)
        {
          ReferenceGeometryInstance axisInstance =  (ReferenceGeometryInstance)selector.forceAdapter(axis);
          axisInstance.setDesignState(state);
          axisInstances.add(axisInstance);
        }
      }
    }

    /// <summary>
    /// Same pattern as updateAxes, applied to plane and state pairs.
    /// </summary>
    public void updatePlanes()
    {
      planeInstances.clear();
      ForwardIterator planeIterator = design.getPlanesAndStates().start();
      while (planeIterator.hasMoreElements())
      {
        Pair      pair  = (Pair)planeIterator.nextElement();
        IDesignPlane     plane = (IDesignPlane)    pair.first;
        IDesignState state = (IDesignState)  pair.second;
        if (plane != null)
        {
          ReferenceGeometryInstance planeInstance =  (ReferenceGeometryInstance)selector.forceAdapter(plane);
          planeInstance.setDesignState(state);
          planeInstances.add(planeInstance);
        }
      }
    }

    /// <summary>
    /// Same pattern as updateAxes, applied to point and state pairs.
    /// </summary>
    public void updatePoints()
    {
      pointInstances.clear();
      ForwardIterator pointIterator = design.getPointsAndStates().start();
      while (pointIterator.hasMoreElements())
      {
        Pair      pair  = (Pair)pointIterator.nextElement();
        IDesignPoint     point = (IDesignPoint)    pair.first;
        IDesignState state = (IDesignState)  pair.second;
        if (point != null)
        {
          ReferenceGeometryInstance pointInstance =  (ReferenceGeometryInstance)selector.forceAdapter(point);
          pointInstance.setDesignState(state);
          pointInstances.add(pointInstance);
        }
      }
    }

    /// <summary>
    /// Rebuilds the configuration wrappers, skipping null entries. The selector goes through the
    /// part or assembly configuration sponsor, whose casts require this instance to be a
    /// PartInstance or AssemblyInstance respectively.
    /// </summary>
    public virtual void updateConfigurations()
    {
      configurationInstances.clear();
      ForwardIterator configIterator = design.getConfigurations().start();
      while (configIterator.hasMoreElements())
      {
        object config = configIterator.nextElement();
        if (config != null)
        {
          DesignConfigurationInstance configInstance =  (DesignConfigurationInstance)selector.forceAdapter(config);
          configurationInstances.add(configInstance);
        }
      }
    }

    public virtual AdapterSelector getSelector()
    {
      return selector;
    }

    /// <summary>
    /// A dedicated assembly owner always counts as blank. Otherwise the owning inclusion's flag
    /// decides, so a root instance that is not a dedicated owner is never blank.
    /// </summary>
    private bool isBlankPart()
    {
      bool isBlankPart = false;
      if (this.isDedicatedAssemblyOwner() == true)
      {
        isBlankPart = true;
      }
      else
      {
        // This local hides the field but gets its value through getOwner.
        InclusionInstance owner = this.getOwner();
        if (owner != null && owner.getInclusion().isBlankPart() == true)
        {
          isBlankPart = true;
        }
      }
      return isBlankPart;
    }
    
    /// <summary>
    /// Represents a configuration the owner inclusion still refers to but the design no longer
    /// lists. The base is given a null configuration, so the id and text come from the fields here.
    /// It cannot be deleted and always reports itself active.
    /// </summary>
    public class DeletedDesignConfigurationInstance : DesignConfigurationInstance 
    {
      private string sourceConfigName = null;
      private java.lang.Integer sourceConfigID = null;
      public DeletedDesignConfigurationInstance(DesignInstance parentDesignInstance, java.lang.Integer id, string name)
        : base(parentDesignInstance, null)
      {
        sourceConfigName = name;
        sourceConfigID = id;
      }
      public override bool canDelete()
      {
        return false;
      }
      public override java.lang.Integer getID()
      {
        return sourceConfigID;
      }
      public override string getText()
      {
        return sourceConfigName;
      }
      public override bool isActive()
      {
        return true;
      }
      public virtual void setName(string name)
      {
        this.sourceConfigName = name;
      }
      public virtual void setID(java.lang.Integer id)
      {
        this.sourceConfigID = id;
      }
    }

    /// <summary>
    /// Compares with Equals first. When both are equal topology objects, their time stamps must
    /// also match. Example: the same face whose time stamp changed compares unequal, while
    /// non-topology objects use Equals alone.
    /// </summary>
    private class TimeStampPredicate : BinaryPredicate
    {
      public virtual bool execute(object first, object second)
      {
        bool result = first.Equals(second);
        if (result && first is com.renvonix.topology.ITopologyObject)
        {
          // High-speed API's need more accurate comparison for cache-flushing checks.
          return (((com.renvonix.topology.ITopologyObject)first).getTimeStamp() == ((com.renvonix.topology.ITopologyObject)second).getTimeStamp());
        }
        return result;
      }
    }

    /// <summary>
    /// Creates a PlaneInstance for a plane, tied to the outer design instance. The point and axis
    /// sponsors below follow the same pattern.
    /// </summary>
    private class PlaneSponsor : FactorySponsor
    {
      private readonly DesignInstance outer;
      public PlaneSponsor(java.lang.Class type, DesignInstance outer) : base(type)
      {
        this.outer = outer;
      }
      public override object newInstance(object argument)
      {
        return new PlaneInstance(outer, (IDesignPlane)argument);
      }
    }

    /// <summary>
    /// Creates a PointInstance for a point, tied to the outer design instance.
    /// </summary>
    private class PointSponsor : FactorySponsor
    {
      private readonly DesignInstance outer;
      public PointSponsor(java.lang.Class type, DesignInstance outer) : base(type)
      {
        this.outer = outer;
      }
      public override object newInstance(object argument)
      {
        return new PointInstance(outer, (IDesignPoint)argument);
      }
    }

    /// <summary>
    /// Creates an AxisInstance for an axis, tied to the outer design instance.
    /// </summary>
    private class AxisSponsor : FactorySponsor
    {
      private readonly DesignInstance outer;
      public AxisSponsor(java.lang.Class type, DesignInstance outer) : base(type)
      {
        this.outer = outer;
      }
      public override object newInstance(object argument)
      {
        return new AxisInstance(outer, (IDesignAxis)argument);
      }
    }

    /// <summary>
    /// Casts the outer instance to PartInstance, so this sponsor only succeeds when the owning
    /// instance is a part.
    /// </summary>
    private class PartConfigurationSponsor : FactorySponsor
    {
      private readonly DesignInstance outer;
      public PartConfigurationSponsor(java.lang.Class type, DesignInstance outer) : base(type)
      {
        this.outer = outer;
      }
      public override object newInstance(object argument)
      {
        return new DesignPartConfigurationInstance((PartInstance)outer, (IDesignPartConfiguration)argument);
      }
    }

    /// <summary>
    /// Casts the outer instance to AssemblyInstance, so it only succeeds when the owning instance
    /// is an assembly.
    /// </summary>
    private class AssemblyConfigurationSponsor : FactorySponsor
    {
      private readonly DesignInstance outer;
      public AssemblyConfigurationSponsor(java.lang.Class type, DesignInstance outer) : base(type)
      {
        this.outer = outer;
      }
      public override object newInstance(object argument)
      {
        return new DesignAssemblyConfigurationInstance((AssemblyInstance)outer, (IDesignAssemblyConfiguration)argument);
      }
    }
  }
}

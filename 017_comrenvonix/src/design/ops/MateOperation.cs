/*
 * Models one assembly mate with a single first target and a list of second targets, each a
 * MateTarget wrapping an OperationTargetProxy. Subclasses build the actual constraint through
 * newConstraint. The base class builds reference figures for targets on demand through the owning
 * DesignAssembly, and either adds them to a reference set or fixes them. Public flags record which
 * figures and constraints exist, so that cleanup removes exactly those, figures before
 * constraints. reset, removeFromDesign and terminate all go through cleanup. checkStatus later
 * reads each constraint's status and stores any failure message through getMatingLocal.
 */
using System;
using System.ComponentModel;
using com.ms.vjsharp.cor;

namespace com.renvonix.design.ops
{
  [JavaInterfaces("1;com/renvonix/design/IMateOperation;")]
  public abstract class MateOperation : com.renvonix.design.ops.DesignAssemblyOperation, com.renvonix.design.IMateOperation
  {
    public readonly System.Int32 ANGLE_CONSTRAINT;
    /// <summary>
    /// The first side of the mate. It may be null, and most accessors below return null in that
    /// case.
    /// </summary>
    public com.renvonix.design.ops.MateOperation.MateTarget first;
    /// <summary>
    /// Ordered MateTarget list for the other side. getSecond treats element 0 as the primary second
    /// target, while the member, proxy and figure methods walk the whole list. The constructor
    /// creates it empty, and terminate only empties it and never replaces it.
    /// </summary>
    private com.fenvovio.jgl.Sequence secondTargetSet;
    /// <summary>
    /// Constraints created for this mate. getConstraint and getConstraintPair read only element 0.
    /// </summary>
    public com.fenvovio.jgl.Sequence constraints;
    /// <summary>
    /// When true, checkStatus does not clear the mating's error before checking constraints, so an
    /// earlier error stays in place.
    /// </summary>
    public System.Boolean hasExecuteErrors;
    /// <summary>
    /// Nothing in this class sets these two flags to true. removeReferenceFigures removes figures
    /// only for a side whose flag is set, and then clears that flag.
    /// </summary>
    public System.Boolean firstFigureCreated;
    public System.Boolean secondFigureCreated;
    /// <summary>
    /// Only when this is true does removeConstraints call remove on each listed constraint. The
    /// list is cleared either way.
    /// </summary>
    public System.Boolean constraintApplied;
    
    [JavaThrownExceptions("1;com/renvonix/constraint/ConstraintException;")]
    public abstract com.renvonix.constraint.server.ConstraintPairXYZ newConstraint();

    /// <summary>
    /// Starts with no targets, empty lists and every creation flag false, so cleanup on a fresh
    /// operation removes nothing.
    /// </summary>
    public MateOperation(com.renvonix.design.server.DesignWorkspace workspace) : base(workspace)
    {
      ANGLE_CONSTRAINT = 1;
      secondTargetSet = new com.fenvovio.jgl.Array();
      constraints = new com.fenvovio.jgl.Array();
      firstFigureCreated = false;
      secondFigureCreated = false;
      constraintApplied = false;
    }

    public override void resetCachedData()
    {
      reset();
    }

    public override void reset()
    {
      // Clears figures and constraints, but neither undoes the last evaluation nor evaluates the
      // context again.
      reset(false, false);
    }

    public virtual com.renvonix.constraint.server.ConstraintXYZ getConstraint()
    {
      com.renvonix.constraint.server.ConstraintXYZ constraint;
      // Returns null for an empty list; any constraints after element 0 are ignored here.
      if (constraints.size() == 0)
        constraint = null;
      else
        constraint = (com.renvonix.constraint.server.ConstraintXYZ)constraints.at(0);

      return constraint;
    }

    public virtual com.fenvovio.jgl.Sequence getConstraints()
    {
      return (com.fenvovio.jgl.Sequence)constraints.MemberwiseClone();
    }

    public virtual com.renvonix.design.IMember getFirstMember()
    {
      return getFirstMemberLocal();
    }

    /// <summary>
    /// Resolves the stored first proxy against the workspace. A ConstraintException during lookup
    /// is swallowed and reported as null, the same result as having no first target.
    /// </summary>
    public virtual System.Object getFirstTarget(System.Boolean refreshProxyTimeStamp)
    {
      try
      {
        if (first == null)
          return null;
        return findTargetForProxy(first.getProxy(), refreshProxyTimeStamp);
      }
      catch (com.renvonix.constraint.ConstraintException)
      {
        return null;
      }
    }

    /// <summary>
    /// Builds (inclusion, member) pairs, with the first member first and then each original second
    /// member, skipping any member without an inclusion. Example: a first member in inclusion A,
    /// one second member in B and one with no inclusion gives [(A, first), (B, m)].
    /// </summary>
    public override com.fenvovio.jgl.Sequence getInclusionsAndMembers()
    {
      com.fenvovio.jgl.Sequence result = new com.fenvovio.jgl.Array();
      if (first != null)
      {
        IMember firstMember = this.first.getMemberOriginal();
        if (firstMember != null)
        {
          com.renvonix.design.IDesignInclusion inclusion = firstMember.getInclusion();
          if (inclusion != null)
                        result.@add(new com.fenvovio.jgl.Pair(inclusion, firstMember));
        }
      }

      // getSecondMembersOriginal already drops targets whose original member is null, so m is not
      // null inside this loop.
      com.fenvovio.jgl.Sequence secondMembers = getSecondMembersOriginal();
      com.fenvovio.jgl.ForwardIterator iterator = secondMembers.start();
      while (iterator.hasMoreElements())
      {
        com.renvonix.design.IMember m = (com.renvonix.design.IMember)iterator.@get();
        com.renvonix.design.IDesignInclusion inclusion = m.getInclusion();
        if (inclusion != null)
                    result.@add(new com.fenvovio.jgl.Pair(inclusion, m));

        // advance must stay at the end of the loop body; without it get keeps returning the same
        // element and the loop never ends.
        iterator.advance();
      }

      return result;
    }

    public virtual com.renvonix.design.IMember getSecondMember()
    {
      return getSecondMemberLocal();
    }

    public virtual com.renvonix.design.ops.MateOperation.MateTarget getSecond()
    {
      MateOperation.MateTarget second;
      // Element 0 stands for the second side wherever a single second target is used. The result
      // is null until addSecondTarget has been called.
      if (secondTargetSet.size() > 0)
        second = (com.renvonix.design.ops.MateOperation.MateTarget)secondTargetSet.at(0);
      else
        second = null;

      return second;
    }

    /// <summary>
    /// Same lookup as getFirstTarget, applied to the primary second target, with lookup failures
    /// again reported as null.
    /// </summary>
    public virtual System.Object getSecondTarget(System.Boolean refreshProxyTimeStamp)
    {
      try
      {
        if (getSecond() == null)
          return null;
        return findTargetForProxy(getSecond().getProxy(), refreshProxyTimeStamp);
      }
      catch (com.renvonix.constraint.ConstraintException)
      {
        return null;
      }
    }

    public virtual com.fenvovio.jgl.Sequence getSecondTargetSet()
    {
      // Returns the field itself, so entries a caller adds or removes change this operation's
      // second targets directly.
      return secondTargetSet;
    }

    public virtual com.fenvovio.jgl.Sequence getSecondProxySet()
    {
      // One proxy per second target, in list order. Null proxies are kept here, whereas
      // getTargetProxies skips them.
      com.fenvovio.jgl.Sequence proxies = new com.fenvovio.jgl.Array();
      var iterator = secondTargetSet.start();
      while (!iterator.atEnd())
                proxies.@add(((com.renvonix.design.ops.MateOperation.MateTarget)iterator.nextElement()).getProxy());

      return proxies;
    }

    public override void checkStatus()
    {
      // The previous error is cleared first only when execution recorded none. Otherwise that
      // earlier message is kept unless a constraint failure below overwrites it.
      if (!hasExecuteErrors && getMating() != null)
        getMatingLocal().setError(null);

      var iterator = constraints.start();
      while (!iterator.atEnd())
      {
        com.renvonix.constraint.server.ConstraintXYZ constraint = (com.renvonix.constraint.server.ConstraintXYZ)iterator.nextElement();
        if (constraint != null)
        {
          try
          {
            System.Int32 status = constraint.getStatus();
            // Any status other than 10 becomes an InvalidStatusException, which the catch below
            // takes at once. Its message then goes to the mating, so with several failing
            // constraints the last message stored wins.
            if (status != 10)
              throw new com.renvonix.design.ops.MateOperation.InvalidStatusException(status);
          }
          catch (com.renvonix.constraint.ConstraintException e)
          {
            if (getMating() != null)
              getMatingLocal().setError(e.getMessage());
          }
        }
      }
    }

    public virtual com.renvonix.constraint.server.ConstraintContextXYZ getContext()
    {
      // The constraint context belongs to the DesignAssembly that owns the workspace, and the cast
      // requires the owned design to be one.
      return ((com.renvonix.design.server.DesignAssembly)getWorkspace().getOwnedDesignLocal()).getConstraintContext();
    }

    public virtual com.renvonix.design.server.Member getFirstMemberLocal()
    {
      return first != null ? first.getMemberLocal() : null;
    }

    public virtual com.renvonix.design.IMember getFirstMemberOriginal()
    {
      return first != null ? first.getMemberOriginal() : null;
    }

    [JavaThrownExceptions("1;com/renvonix/constraint/ConstraintException;")]
    public virtual com.renvonix.constraint.IReferenceFigureXYZ getFirstReferenceFigure()
    {
      return getFirstReferenceFigure(false);
    }

    [JavaThrownExceptions("1;com/renvonix/constraint/ConstraintException;")]
    public virtual com.renvonix.constraint.IReferenceFigureXYZ getFirstReferenceFigure(System.Boolean overRideWithAxis)
    {
      // The figure is created on first use by MateTarget.getReferenceFigure. overRideWithAxis only
      // matters when no figure exists yet, because a cached figure is returned unchanged.
      return first != null ? first.getReferenceFigure(overRideWithAxis) : null;
    }

    public virtual com.renvonix.design.ops.OperationTargetProxy getFirstMateTarget()
    {
      if (first == null)
        return null;

      com.renvonix.design.ops.OperationTargetProxy proxy = first.getProxy();
      // Builds a new proxy for the same member and target instead of returning the stored one. Its
      // halfspace comes from the current constraint pair when there is one, and from the stored
      // proxy otherwise.
      com.renvonix.design.ops.OperationTargetProxy mateTarget = new com.renvonix.design.ops.OperationTargetProxy(proxy.getMemberLocal(true), proxy.getProxiedTarget(), getConstraintPair() == null ? proxy.getHalfspace() : getConstraintPair().getFirstHalfspace());
      // The state ID and the remote flag are carried over from the stored proxy.
      mateTarget.setStateID(proxy.getStateID());
      if (proxy.isTargetRemote())
        mateTarget.setTargetRemote(true);

      return mateTarget;
    }

    public virtual System.Object getFirstTarget()
    {
      // The parameterless form always refreshes the proxy's time stamp during lookup.
      return getFirstTarget(true);
    }

    /// <summary>
    /// Repairs transforms that drifted from orthogonal on every member this mate moves, before
    /// it is solved again.
    /// </summary>
    public virtual void fixTransformErrors()
    {
      com.renvonix.design.server.DesignAssembly assembly = (com.renvonix.design.server.DesignAssembly)getWorkspace().getOwnedDesignLocal();
      // Each member is passed through an as cast, so a member that is not a DesignMember reaches
      // the assembly as null.
      assembly.fixTransformErrors(getFirstMemberLocal() as com.renvonix.design.server.DesignMember);
      com.fenvovio.jgl.Sequence seconds = getSecondMembersLocal();
      // seconds is null only when secondTargetSet is null, and the loop condition covers that
      // case.
      for (int i = 0; seconds != null && i < seconds.size(); i++)
        assembly.fixTransformErrors(seconds.at(i) as com.renvonix.design.server.DesignMember);
    }

    public virtual com.renvonix.design.server.Member getSecondMemberLocal()
    {
      return getSecond() != null ? getSecond().getMemberLocal() : null;
    }

    public virtual com.fenvovio.jgl.Sequence getSecondMembersLocal()
    {
      // Unlike getSecondMembersOriginal, this returns null rather than an empty list when there is
      // no target set. It also keeps null members, so the i-th member lines up with the i-th
      // target.
      if (secondTargetSet == null)
        return null;

      com.fenvovio.jgl.Sequence members = new com.fenvovio.jgl.Array();
      var iterator = secondTargetSet.start();
      while (!iterator.atEnd())
      {
        com.renvonix.design.ops.MateOperation.MateTarget target = (com.renvonix.design.ops.MateOperation.MateTarget)iterator.nextElement();
                members.@add(target.getMemberLocal());
      }

      return members;
    }

    public virtual com.renvonix.design.IMember getSecondMemberOriginal()
    {
      return getSecond() != null ? getSecond().getMemberOriginal() : null;
    }

    public virtual com.fenvovio.jgl.Sequence getSecondMembersOriginal()
    {
      com.fenvovio.jgl.Sequence members = new com.fenvovio.jgl.Array();
      if (secondTargetSet == null)
        return members;

      var iterator = secondTargetSet.start();
      while (iterator.hasMoreElements())
      {
        com.renvonix.design.ops.MateOperation.MateTarget target = (com.renvonix.design.ops.MateOperation.MateTarget)iterator.@get();
        IMember m = target.getMemberOriginal();
        if (m != null)
                    members.@add(m);

        iterator.advance();
      }

      return members;
    }

    [JavaThrownExceptions("1;com/renvonix/constraint/ConstraintException;")]
    public virtual com.renvonix.constraint.IReferenceFigureXYZ getSecondReferenceFigure()
    {
      return getSecondReferenceFigure(false);
    }

    [JavaThrownExceptions("1;com/renvonix/constraint/ConstraintException;")]
    public virtual com.renvonix.constraint.IReferenceFigureXYZ getSecondReferenceFigure(System.Boolean overRideWithAxis)
    {
      return getSecond().getReferenceFigure(overRideWithAxis);
    }

    public virtual System.Object getSecondTarget()
    {
      return getSecondTarget(true);
    }

    public virtual com.renvonix.design.ops.OperationTargetProxy getSecondMateTarget()
    {
      com.renvonix.design.ops.OperationTargetProxy proxy = getSecond().getProxy();
      // Mirrors getFirstMateTarget using the pair's second halfspace; only the state ID is copied
      // onto the new proxy.
      com.renvonix.design.ops.OperationTargetProxy mateTarget = new com.renvonix.design.ops.OperationTargetProxy(proxy.getMemberLocal(true), proxy.getProxiedTarget(), getConstraintPair() == null ? proxy.getHalfspace() : getConstraintPair().getSecondHalfspace());
      mateTarget.setStateID(proxy.getStateID());
      return mateTarget;
    }

    public override com.fenvovio.jgl.Sequence getTargetProxies()
    {
      // Appends the first proxy and then each non-null second proxy, in list order, to whatever
      // the base class returns.
      com.fenvovio.jgl.Sequence proxies = base.getTargetProxies();
      System.Object firstProxy = first != null ? first.getProxy() : null;
      if (firstProxy != null)
                proxies.@add(firstProxy);

      var iterator = secondTargetSet.start();
      while (!iterator.atEnd())
      {
        com.renvonix.design.ops.MateOperation.MateTarget mateTarget = (com.renvonix.design.ops.MateOperation.MateTarget)iterator.nextElement();
        com.renvonix.design.ops.OperationTargetProxy targetProxy = mateTarget.getProxy();
        if (targetProxy != null)
                    proxies.@add(targetProxy);
      }

      return proxies;
    }

    public virtual System.Boolean isAFeature()
    {
      return false;
    }

    public virtual com.renvonix.utils.Restorer removeFromDesign(System.Boolean resetToOldPosition)
    {
      // Removes figures and constraints, optionally undoing the last evaluation, before the base
      // class takes the operation out of the design. The context is not evaluated again here.
      reset(false, resetToOldPosition);
      return base.removeFromDesign();
    }

    public virtual void reset(System.Boolean evaluate, System.Boolean resetToOldPosition)
    {
      // The executed flag is cleared first. Evaluation is undone before figures and constraints
      // are removed. The assembly's constraint context is evaluated again only after cleanup, and
      // only when asked and a mating exists.
      base.wasExecutedFlag = false;
      if (resetToOldPosition)
        getContext().undoEvaluation();

      cleanup();
      if (evaluate && getMating() != null)
      {
        com.renvonix.design.server.DesignAssembly assembly = getMatingLocal().getAssemblyLocal();
        assembly.evaluateConstraintContext();
      }
    }

    public override void terminate()
    {
      // cleanup must run before first and the second list are dropped, because
      // removeReferenceFigures reaches the figures through them.
      cleanup();
      first = null;
            secondTargetSet.clear();
            constraints.clear();
      base.terminate();
    }

    public override System.Boolean usesInclusion(com.renvonix.design.server.DesignInclusion inclusion)
    {
      // True when the first target or any second target has a local member whose local inclusion
      // is this same object, compared by reference. The loop stops at the first match.
      System.Boolean firstUses = first != null && first.usesInclusion(inclusion);
      System.Boolean secondUses = false;
      var iterator = secondTargetSet.start();
      while (!iterator.atEnd())
      {
        com.renvonix.design.ops.MateOperation.MateTarget target = (com.renvonix.design.ops.MateOperation.MateTarget)iterator.nextElement();
        if (target.usesInclusion(inclusion))
        {
          secondUses = true;
          break;
        }
      }

      return firstUses || secondUses;
    }

    public override System.Boolean wasExecuted()
    {
      return base.wasExecutedFlag;
    }

    public virtual void addSecondTarget(com.renvonix.design.ops.MateOperation.MateTarget newTarget)
    {
            // Appends without checking for duplicates. The first target ever added becomes
            // getSecond.
            secondTargetSet.@add(newTarget);
    }

    [JavaThrownExceptions("1;com/renvonix/constraint/ConstraintException;")]
    public virtual System.Boolean hasSinglePlane()
    {
      // Calling this creates figures for the first and primary second targets if they do not exist
      // yet. The result is true when exactly one side's figure is a plane; a null first figure
      // counts as not a plane.
      com.renvonix.constraint.IReferenceFigureXYZ fig1 = first != null ? first.getReferenceFigure() : null;
      com.renvonix.constraint.IReferenceFigureXYZ fig2 = getSecond().getReferenceFigure();
      return (fig1 is com.renvonix.constraint.IReferencePlaneXYZ) != (fig2 is com.renvonix.constraint.IReferencePlaneXYZ);
    }

    public virtual void cleanup()
    {
      // Each step is guarded by its own flag, so a second call finds the flags false and removes
      // nothing more.
      removeReferenceFigures();
      removeConstraints();
    }

    public virtual void removeReferenceFigures()
    {
      if (firstFigureCreated)
      {
        first.removeReferenceFigure();
        firstFigureCreated = false;
      }

      // One flag covers every second target. removeReferenceFigure is called on each, and a target
      // without a figure does nothing.
      if (secondFigureCreated)
      {
        var iterator = secondTargetSet.start();
        while (!iterator.atEnd())
        {
          com.renvonix.design.ops.MateOperation.MateTarget target = (com.renvonix.design.ops.MateOperation.MateTarget)iterator.nextElement();
          target.removeReferenceFigure();
        }

        secondFigureCreated = false;
      }
    }

    public virtual void removeConstraints()
    {
      if (constraints == null)
        return;

      if (constraintApplied)
      {
        var iterator = constraints.start();
        while (!iterator.atEnd())
        {
          com.renvonix.constraint.server.ConstraintXYZ constraint = (com.renvonix.constraint.server.ConstraintXYZ)iterator.nextElement();
          constraint.remove();
        }
      }

            // The list is emptied even when constraintApplied is false, so constraints that were
            // never applied are dropped without remove being called.
            constraints.clear();
      constraintApplied = false;
    }

    public virtual com.renvonix.constraint.server.ConstraintPairXYZ getConstraintPair()
    {
      // Casts element 0, giving null for an empty list and an InvalidCastException if the stored
      // constraint is not a ConstraintPairXYZ.
      return (com.renvonix.constraint.server.ConstraintPairXYZ)getConstraint();
    }

    /// <summary>
    /// Maps a constraint status to a resource key string. Statuses 2 and 3 share one key, and any
    /// value outside 0 to 9, such as 10 or -1, gives SERVER_UNKNOWN_STATUS.
    /// </summary>
    public static System.String getInvalidStatusResourceID(System.Int32 status)
    {
      System.String resourceID;
      switch (status)
      {
        case 0:
          resourceID = "SERVER_CONSTRAINT_NOT_EVALUATED";
          break;
        case 1:
          resourceID = "SERVER_CONSTRAINT_OVER_DEFINED";
          break;
        case 2:
          resourceID = "SERVER_CONSTRAINT_NOT_CONSISTENT";
          break;
        case 3:
          resourceID = "SERVER_CONSTRAINT_NOT_CONSISTENT";
          break;
        case 4:
          resourceID = "SERVER_UNABLE_TO_FIND_5";
          break;
        case 5:
          resourceID = "SERVER_CONSTRAINT_NOT_CONSISTENT_1";
          break;
        case 6:
          resourceID = "SERVER_CONSTRAINT_NOT_CHANGED";
          break;
        case 7:
          resourceID = "SERVER_CONSTRAINT_BETWEEN_SET";
          break;
        case 8:
          resourceID = "SERVER_CONSTRAINT_BETWEEN_FIXED";
          break;
        case 9:
          resourceID = "SERVER_UNABLE_TO_SOLVE";
          break;
        default:
          resourceID = "SERVER_UNKNOWN_STATUS";
          break;
      }

      return resourceID;
    }

    [JavaThrownExceptions("1;com/renvonix/constraint/ConstraintException;")]
    public virtual com.renvonix.constraint.IReferenceFigureXYZ newFigureForTarget(com.renvonix.geometry.TransformXYZ transform, System.Object target, System.Boolean overRideWithAxis, java.lang.Integer configID)
    {
      com.renvonix.design.server.DesignAssembly design = (com.renvonix.design.server.DesignAssembly)getWorkspace().getOwnedDesignLocal();
      // The assembly builds the figure for the target at the given transform and configuration.
      com.renvonix.constraint.IReferenceFigureXYZ figure = design.newReferenceFigureForTarget(transform, target, overRideWithAxis, configID);
      // A null figure becomes UnavailableTargetException naming the target, so callers never
      // receive null from this method.
      if (figure == null)
        throw new com.renvonix.design.ops.MateOperation.UnavailableTargetException(target);

      return figure;
    }

    [JavaThrownExceptions("1;com/renvonix/constraint/ConstraintException;")]
    public virtual System.Object findTargetForProxy(com.renvonix.design.ops.OperationTargetProxy proxy, System.Boolean refreshProxyTimeStamp)
    {
      // Resolves the proxy within this operation's workspace, passing null as the second argument.
      // Lookup failures reach the caller as ConstraintException.
      return proxy.findConstraintTarget(getWorkspace(), null, refreshProxyTimeStamp);
    }

    [Serializable]
    [JavaFlags(33)]
    public class MateTarget
    {
      private com.renvonix.design.ops.OperationTargetProxy proxy;
      private com.renvonix.design.ops.MateOperation operation;
      
      [NonSerialized]
      [JavaFlags(130)]
      private com.renvonix.constraint.IReferenceFigureXYZ figure;
      
      [EditorBrowsable(EditorBrowsableState.Never)]
      [JavaFlags(32770)]
      private com.renvonix.design.ops.MateOperation aom;

      public MateTarget(com.renvonix.design.ops.MateOperation aom, com.renvonix.design.ops.MateOperation operation, com.renvonix.design.ops.OperationTargetProxy proxy)
      {
        this.aom = aom;
        if (aom == null)
          com.ms.vjsharp.lang.ObjectImpl.getClass(aom);

        this.operation = operation;
        this.proxy = proxy;
      }

      [JavaThrownExceptions("1;com/renvonix/constraint/ConstraintException;")]
      public virtual void checkValidMember()
      {
        // Throws when the proxy has a local member that has no inclusion. A target with no member
        // at all passes.
        com.renvonix.design.server.Member member = proxy.getMemberLocal(true);
        if (member != null && member.getInclusion() == null)
          throw new MateOperation.UnavailableTargetException(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_THIS_MEMBERS") + member + com.renvonix.executive.locale.LString.getLocalizedString("SERVER_INCLUSION_NOT_AVAILABLE"));
      }

      public virtual com.renvonix.constraint.server.ConstraintXYZ getConstraint()
      {
        return operation.getConstraint();
      }

      public virtual System.Int32 getHalfspace()
      {
        return proxy.getHalfspace();
      }

      public virtual com.renvonix.design.IMember getMember()
      {
        return proxy.getMember(true);
      }

      public virtual com.renvonix.design.server.Member getMemberLocal()
      {
        return proxy.getMemberLocal(true);
      }

      public virtual com.renvonix.design.IMember getMemberOriginal()
      {
        return proxy.getMemberOriginal(true);
      }

      public virtual com.renvonix.design.ops.OperationTargetProxy getProxy()
      {
        return this.proxy;
      }

      public virtual void addReferenceFigure(com.renvonix.constraint.IReferenceFigureXYZ newFigure)
      {
        // Decides where a new figure lives. Without a member, associated geometry adds it to its
        // reference set and any other target fixes it. With a member, a pattern inclusion fixes it
        // and any other inclusion adds it to the member's reference set. With a member but no
        // inclusion the figure is only stored. removeReferenceFigure undoes these same branches,
        // so the two methods must change together.
        com.renvonix.design.IMember member = proxy.getMember(true);
        if (member == null)
        {
          if (proxy.getProxiedTarget() is com.renvonix.design.IDesignAssociatedGeometry)
            ((com.renvonix.design.IDesignAssociatedGeometry)proxy.getProxiedTarget()).getReferenceSet().include(newFigure);
          else
            newFigure.fix();
        }
        else
        {
          com.renvonix.design.IDesignInclusion inclusion = member.getInclusion();
          if (inclusion != null)
          {
            if (inclusion.isPatternInclusion())
              newFigure.fix();
            else
              member.getReferenceSet().include(newFigure);
          }
        }

        figure = newFigure;
      }

      [JavaThrownExceptions("1;com/renvonix/constraint/ConstraintException;")]
      public virtual com.renvonix.constraint.IReferenceFigureXYZ getReferenceFigure(System.Boolean axisOverRide)
      {
        // On first use this resolves the target with a time-stamp refresh, reads the member's
        // configuration ID, and asks the operation for a figure at the proxy's transform. It then
        // registers the figure through addReferenceFigure; later calls return the cached figure
        // whatever axisOverRide is.
        if (figure == null)
        {
          System.Object target = operation.findTargetForProxy(proxy, true);
          java.lang.Integer configID = proxy.getMemberConfigurationID(null);
          figure = operation.newFigureForTarget(proxy.getTransform(), target, axisOverRide, configID);
          addReferenceFigure(figure);
        }

        return figure;
      }

      [JavaThrownExceptions("1;com/renvonix/constraint/ConstraintException;")]
      public virtual com.renvonix.constraint.IReferenceFigureXYZ getReferenceFigure()
      {
        return getReferenceFigure(false);
      }

      public virtual void removeReferenceFigure()
      {
        // Undoes addReferenceFigure by removing the figure from the reference set or unfixing it.
        // It then drops the cached figure so that the next getReferenceFigure builds a new one.
        if (figure != null)
        {
          IMember member = proxy.getMember(true);
          if (member == null)
          {
            if (proxy.getProxiedTarget() is IDesignAssociatedGeometry)
              ((IDesignAssociatedGeometry)proxy.getProxiedTarget()).getReferenceSet().remove(figure);
            else
              figure.unfix();
          }
          else
          {
            com.renvonix.design.IDesignInclusion inclusion = member.getInclusion();
            if (inclusion != null)
            {
              if (inclusion.isPatternInclusion())
                figure.unfix();
              else
                member.getReferenceSet().remove(figure);
            }
          }

          figure = null;
        }
      }

      public virtual void setHalfspace(System.Int32 halfspace)
      {
        proxy.setHalfspace(halfspace);
      }

      public virtual System.Boolean usesInclusion(com.renvonix.design.server.DesignInclusion inclusion)
      {
        com.renvonix.design.server.Member member = proxy.getMemberLocal(true);
        // True only when the local member's local inclusion is the given object, compared by
        // reference.
        return member != null && member.getInclusionLocal() == inclusion;
      }

      public virtual System.Boolean usesProxiedObject(System.Object @object)
      {
        // Compares by reference with the object the proxy stands for.
        return proxy.getProxiedTarget() == @object;
      }

      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      [JavaFlags(4227077)]
      public virtual System.Object MemberwiseClone()
      {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
      }

      [JavaFlags(4227073)]
      public override System.String ToString()
      {
        return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
      }
    }

    [JavaFlags(41)]
    public class InvalidStatusException : com.renvonix.constraint.ConstraintException
    {
      [JavaFlags(0)]
      public InvalidStatusException(System.Int32 status) : base(getInvalidStatusResourceID(status), true)
      {
      }

      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      [JavaFlags(4227077)]
      public override System.Object MemberwiseClone()
      {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
      }
    }

    [JavaFlags(41)]
    public class CannotConstrainTargetException : com.renvonix.constraint.ConstraintException
    {
      [JavaFlags(0)]
      public CannotConstrainTargetException(System.Object target) : base(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_TARGET_MAY_NOT") + target, false)
      {
      }

      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      [JavaFlags(4227077)]
      public override System.Object MemberwiseClone()
      {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
      }
    }

    [JavaFlags(41)]
    public class UnavailableTargetException : com.renvonix.constraint.ConstraintException
    {
      [JavaFlags(0)]
      public UnavailableTargetException(System.Object target) : base(com.renvonix.executive.locale.LString.getLocalizedString("SERVER_TARGET_NOT_AVAILABLE") + target, false)
      {
      }

      [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
      [JavaFlags(4227077)]
      public override System.Object MemberwiseClone()
      {
        com.ms.vjsharp.lang.ObjectImpl.clone(this);
        return base.MemberwiseClone();
      }
    }
  }
}

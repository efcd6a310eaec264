using System;
using System.Xml.Serialization;

using com.renvonix.parametrics.server;
using com.renvonix.utils;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.server;
using com.renvonix.design;
using com.renvonix.design.ops;

using com.fenvovio.jgl;

using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.executive.locale;

namespace com.renvonix.design.server
{
/// <summary>
/// Part history state that keeps the part's solid body in step with replay, rollback and
/// invalidation of its modeling step.
/// </summary>
public class DesignPartState : com.renvonix.design.server.DesignState, IDesignPartState
{
	private DesignPart part;
	private bool isSolidBodyChanged = false;

  /// <summary>
  /// Solid body this state took off the part when it was unapplied or invalidated; apply puts it
  /// back, and it is not serialized.
  /// </summary>
  [NonSerialized] private SolidBody previousSolidBody = null;

  public DesignPartState(DesignPart part, DesignOperation operation, int designStateID)
    : base(part.getWorkspace(), designStateID)
  {
    this.part = part;
    setOperation(operation);
  }

  /// <summary>
  /// Scans the part's states in order and acts only on the first one that changed the solid body;
  /// states before this one leave isInBatch false.
  /// </summary>
  private void updateDesignPartSolidBodyOnRoll()
  {
    Sequence states = part.getAllStates();

    // [DEPENDENCY CANDIDATE]
    // [Problem]
    //  A multi-feature operation (e.g. an insert operation) can only set SolidBody
    //  on the last (batch) op.  If the solid body is changed by a batched op other
    //  than the last op in the batch, and the last op in the batch does not set
    //  topology and solid body (e.g. an "apply -> add -> define plane" command),
    //  the part state with the solid body will never get set.  If the part is rolled
    //  to another state, the part solid body will still be set to the old value.   
    // [Workaround]
    //  Protect the result of a batched operation from being affected when rolling
    //  past its individual operations into the subsequent non-batched operation.   
    bool isInBatch = false;  

    for (ForwardIterator it = states.start();  
         it.hasMoreElements();  
         it.advance())
    {
      IDesignState designState = (IDesignState) it.get();
      if (designState is DesignPartState)
      {
        DesignPartState partState = (DesignPartState) designState;
        if (partState.isSolidBodyChanged)
        {
          if (isInBatch)
          {
            // We are rolling past result batch so just unset the as-part-state solid body
            partState.resetChangedSolidBody();
          }
          else
          {
            // This is the normal case:  no batch so need to look after the part solid body
            ISolidBody solidBody = this.part.getSolidBody();
            if (solidBody == null  &&   partState.previousSolidBody != null)
            {
              // We need to update the part; apply can't because it's not in last part state
              this.part.setSolidBody(partState.previousSolidBody);
            }
          }   
          // Only the first state that changed the solid body is handled, so later states are never
          // examined.
          break;
        }
        else if (designState == this)
        {
          // Reaching this state before any body-changing state means that state lies after it,
          // inside the batch being rolled past.
          isInBatch = true;
        }
      }
    }
  }

  public override void apply()
  {
    // Restores the body this state owned before the base apply runs, so the part reflects it when
    // the state is reapplied.
    if (isSolidBodyChanged  &&  previousSolidBody != null)
    {
      part.setSolidBody(previousSolidBody);
    }

    base.apply();  
  }

	/// <summary>
	/// Reuses a cached topology state when one exists; otherwise applies earlier states first and
	/// then re-executes this state's operation.
	/// </summary>
	public override void apply(IBusyBodyContextObject busyBodyContextObj)
	{
    if (isSolidBodyChanged  &&  previousSolidBody != null)
    {
      part.setSolidBody(previousSolidBody);
    }

    bool stateIsAvailable = isAvailable();
    TopologyState topologyState = getTopologyState();

    if (stateIsAvailable  &&  topologyState != null)
    {
      if (this.hasChildStates())
      {
        applyAllChildStates();
      }
      else
      {
        // The part body is fixed up before rolling the topology context, so the part and topology
        // move to the same state together.
        updateDesignPartSolidBodyOnRoll();
        getWorkspace().getTopologyContext().rollToState(topologyState);
      }
    }
    else
    {
      // Let the previous states have to be applied first.
      DesignState previousState = (DesignState) getPrevious();
      // Earlier states are applied first because this operation builds on their results.
      if (previousState != null)
      {
        previousState.apply(busyBodyContextObj);
      }

      DesignOperation op = getOperationLocal();
      bool  suppressed = isSuppressed(); 
      
      // Fix for Design part Features/Patterns which is supposed to unsuppress all suppressed feature.
      if (op is DesignGeometryOperation
        || (op is DefineSketchOperation || op is DefineSketchXYZOperation)
        || op is InsertSurfaceOperation
      )
      {
        // These operations are run even when the state is marked suppressed.
        suppressed = false;
      }

        if (!suppressed)
      {
        if (stateIsAvailable)
        {
          // Clears stale results, including any solid body this state set, before the operation
          // runs again.
          invalidate();

          if (op is TopologyOperation)
          {
            TopologyOperation topologyOperation = (TopologyOperation) op;

            // Force the operation to update dependencies because if
            // one of the options to the operation changed, it will
            // not be detected without updating the dependencies
            topologyOperation.updateDependencies();

            // We don't want to execute operation if there was an error
            // the operation returned in defining the operation for the
            // design state.

            if (!hasErrors()  &&  !definesSketch() &&  !definesSketchXYZ())
            {
              TopologyContext topologyContext = getWorkspace().getTopologyContext();
              TopologyTransaction topologyTransaction = topologyContext.openTransaction(getStateID(), getVersion());

              if (busyBodyContextObj != null  &&  !isChildState())
              {
                BusyBodyManager.setProgressText(busyBodyContextObj, LString.getLocalizedString("SERVER_COMPUTING_0", getName()));
              }

              // Check if the operation is flange operation, then set the
              // IsPreV91Flange flag
              if (op is FlangeOperation)
              {
                ((FlangeOperation) op).updateIsPreV91Flange();
              }

              // Progress text is set only for top-level states, but a progress step is consumed
              // for child states too.
              topologyOperation.execute(topologyTransaction);

              if (busyBodyContextObj != null)
              {
                BusyBodyManager.consume(busyBodyContextObj);
              }

              try 
              {
                if (hasErrors())
                {
                  // Cancel the topology transaction because we don't want
                  // to return a resulting topology state because we don't
                  // have any result right now.
                  if (topologyTransaction.isActive())
                  {
                    // On error the transaction is cancelled so no partial topology state is
                    // recorded.
                    topologyTransaction.cancel();
                  }
                }
                else if (!(op is MultiFeatureOperation ))
                {
                  if (op is InsertSurfaceOperation)
                    setTopologyState(topologyTransaction.close(true, true));
                  else
                    setTopologyState(topologyTransaction.close());

                  topologyOperation.postTopologyTransactionClose();
                }
              } 
              catch (TopologyException ex)
              {
                addError(TopologyOperation.newErrorState(ex));
              }
            }
          }
          else 
          {
            op.execute();
          }
        
          // Runs after any operation outcome, including errors, so dependents see the new state.
          getDesign().updateDependencies(false);
        }
      }
    }

    // Now we can mark it applied.
    makeApplied();
  }

  public override Design getDesign()
  {
    return part;
  }

  public virtual bool getIsSolidBodyChanged()
  {
    return isSolidBodyChanged;
  }

  public virtual bool hasPreviousSolidBody()
  {
    bool result;

    if (previousSolidBody != null)
    {
      result = true;
    }
    else
    {
      result = false;
    }

    return result;
  }

  public virtual SolidBody getSolidBody()
  {
    return part.getSolidBodyLocal();
  }

  /// <summary>
  /// resetChangedSolidBody may save the body into previousSolidBody, but it is cleared straight
  /// after, so an invalidated state never restores an old body.
  /// </summary>
  public override void invalidate()
  {
    resetChangedSolidBody();
    previousSolidBody = null;

    isSolidBodyChanged = false;

    base.invalidate();
  }

  public virtual void setSolidBody(TopologyTransaction transaction, SolidBody solidBody)
  {
    setSolidBody(transaction, solidBody, false);
  }

  /// <summary>
  /// Any saved previous body is dropped first and removed from the transaction; a null body marks
  /// this state as not changing the body.
  /// </summary>
  public virtual void setSolidBody(TopologyTransaction transaction, SolidBody solidBody, bool copyIntoTopologyTransaction)
  {
    if (previousSolidBody != null)
    {
      if (transaction != null)
      {
        transaction.remove(previousSolidBody);
      }

      previousSolidBody = null;
    }

    part.setSolidBody(solidBody);
    isSolidBodyChanged = (solidBody != null);

    bool isBodyChanged = isSolidBodyChanged;

    if (isBodyChanged  &&  transaction != null)
    {
      // A non-null body is added to the transaction only when one is given; with a null
      // transaction the part is still updated.
      transaction.add(solidBody, copyIntoTopologyTransaction);
      accumulateScrap(transaction, solidBody);
    }
  }

  public override void terminate()
  {
    part = null;

    previousSolidBody = null;
    base.terminate();
  }

  public override void unApply()
  {
    resetChangedSolidBody();
    base.unApply();
  }

	/// <summary>
	/// False only when the state has neither a solid body nor a topology state.
	/// </summary>
	public virtual bool canRollover()
	{
		return (getSolidBody() == null && getTopologyState() == null) ? false : true;
	}

  /// <summary>
  /// Moves the part's current body into previousSolidBody and clears the part; isSolidBodyChanged
  /// stays set, so apply can put the body back.
  /// </summary>
  private void resetChangedSolidBody()
  {
    if (isSolidBodyChanged)
    {
      // Save the previous
      SolidBody currentSolidBody = part.getSolidBodyLocal();
      if (currentSolidBody != null)
      {
        previousSolidBody = currentSolidBody;
        part.setSolidBody(null);
      }
    }
  }

}
}

/*
 * Builds a part feature as a chain of child design states instead of changing the solid directly,
 * with a subclass supplying one child operation at a time. executePart cancels the given topology
 * transaction, does nothing while a sketch session is current, and otherwise wraps
 * createChildStates between the subclass's start and stop hooks. createChildStates asks
 * getNextOperationAndName for indices 0, 1, 2… and adds or reuses a child state for each. After
 * each child it copies that child's topology onto the part state. The remaining methods create
 * double, angle, integer and scale parameters through the design session, from either an
 * expression string or a boxed value.
 */
using com.renvonix.design.server;
using com.renvonix.parametrics;
using com.renvonix.topology;
using com.renvonix.topology.server;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.design.ops
{
public abstract class MultiFeatureOperation : TopologyOperation, com.renvonix.design.SM.IMultiFeatureOperation
{
	/// <summary>
	/// Operations whose child states were built on the last pass; createChildStates stops when the
	/// subclass offers one of these again, and swaps in the new list at the end.
	/// </summary>
	private Sequence childOperations;
public MultiFeatureOperation(DesignWorkspace workspace) : base(workspace)
{
	setIsPatternable(true);
	childOperations = new com.fenvovio.jgl.Array();
}

private DesignSession getDesignSession()
{
	return (DesignSession)getWorkspace().getEngineeringSession();
}

/// <summary>
/// Return null to end the series; otherwise element 0 is the child state name, 1 the operation, and
/// 2 an operation whose existing state is reused, or null to create a fresh child state.
/// </summary>
public abstract Sequence getNextOperationAndName(int index);

public virtual Sequence getChildOperations()
{
	return childOperations;
}

public virtual Restorer removeChildStateDependencies()
{
	return null;
}

public override void executePart(DesignPartState state, TopologyTransaction transaction)
{
	bool childStatesCreated = false;
	try
	{
		// The part's topology comes from the child states set in createChildStates, so this
		// operation's own transaction is dropped first.
		transaction.cancel();
		if (getDesignSession().getCurrentSketchSession() != null)
		{
			return;
		}
		startCreatingChildStates();
		// The flag is set only after startCreatingChildStates returns, so if it throws,
		// stopCreatingChildStates is not called.
		childStatesCreated = true;
		createChildStates();
	}
	catch (TopologyException)
	{
		// On a TopologyException the flag is cleared so the finally block skips
		// stopCreatingChildStates; other exception types still reach it.
		childStatesCreated = false;
		throw;
	}
	finally
	{
		if (childStatesCreated)
		{
			stopCreatingChildStates();
		}
	}
}

public abstract void startCreatingChildStates();

public abstract void stopCreatingChildStates();

public abstract void postCreateChildState(DesignState childState);

public virtual bool inputsHaveChanged()
{
	return true;
}

/// <summary>
/// Clears the part's child states and the operation list together so the two stay in step.
/// </summary>
private void removeChildStates()
{
	getStateLocal().clearChildStates();
	childOperations.clear();
}

private void createChildStates()
{
	DesignState partState = getStateLocal();
	int operationIndex = 0;
	TopologyOperation operation = null;
	TopologyOperation renamedOperation = null;
	string name = null;
	Sequence operationAndName = null;
	Sequence newChildOperations = new com.fenvovio.jgl.Array();
	Sequence renamedOperations = new com.fenvovio.jgl.Array();
	DesignState previousChildState = null;
	// store the transaction in a variable so that we can cancel
	// it if there is an exception
	IParameterTransaction transaction = null;
	try
	{
		while (true)
		{
			// A parameter transaction is opened on every pass, including the last one whose call
			// returns null; the finally block cancels the last one if it is still open.
			transaction = getDesignSession().openParameterTransaction();
			operationAndName = getNextOperationAndName(operationIndex++);
			if (operationAndName == null)
			{
				break;
			}
			name = ((string)operationAndName.at(0));
			operation = (TopologyOperation)operationAndName.at(1);
			renamedOperation = (TopologyOperation)operationAndName.at(2);
			// Meeting an operation built on the previous pass ends the loop early.
			if (childOperations.contains(operation))
			{
				break;
			}
			// Entries with a null name or operation are skipped, but the index has already
			// advanced.
			if (operation != null && name != null)
			{
				DesignState newState = null;
				if (renamedOperation == null)
				{
					newState = getDesignSession().addNewChildState(transaction, operation, name, partState);
				}
				else
				{
					// The reused state is given the new operation and name and moved next to the
					// previous child, which keeps children in the order they were supplied.
					newState = renamedOperation.getStateLocal();
					getDesignSession().modifyChildState(transaction, newState, operation, name);
					partState.moveChildState(newState, previousChildState);
					renamedOperations.add(renamedOperation);
				}
				postCreateChildState(newState);
				newChildOperations.add(operation);
				// The part follows the latest child, so after the loop it holds the last child's
				// topology.
				partState.setTopologyState(operation.getStateLocal().getTopologyState());
				previousChildState = newState;
			}
		}
	}
	finally
	{
		// Runs even when an exception occurs: children after the current one are removed and only
		// the operations built on this pass are kept.
		partState.removeAllChildStatesAfter(partState.getCurrentChildState());
		childOperations.clear();
		childOperations = newChildOperations;
		if (transaction != null && transaction.isOpen())
		{
			getDesignSession().cancelParameterTransaction();
		}
	}
}

/// <summary>
/// A string is stored as an expression on a parameter that starts at 0.0, a boxed Double is used as
/// the value, and anything else, null included, returns null.
/// </summary>
public virtual IDoubleParameter newDoubleParameter(object @object)
{
	IDoubleParameter result;
	if (@object is string)
	{
		IDoubleParameter parameter = newDoubleParameter(0.0);
		modifyParameterValue(parameter, new Pair(@object, @object));
		result = parameter;
	}
	else if (@object is java.lang.Double)
	{
		result = newDoubleParameter(((java.lang.Double)@object).doubleValue());
	}
	else
	{
		result = null;
	}
	return result;
}

public IDoubleParameter newDoubleParameter(double value)
{
	return getDesignSession().newDoubleParameter(null, new java.lang.Double(value));
}

public virtual com.renvonix.parametrics.IAngleParameter newAngleParameter(object @object)
{
	com.renvonix.parametrics.IAngleParameter result;
	if (@object is string)
	{
		com.renvonix.parametrics.IAngleParameter parameter = newAngleParameter(com.renvonix.geometry.AngleUV.ZERO);
		modifyParameterValue(parameter, new Pair(@object, @object));
		result = parameter;
	}
	else if (@object is com.renvonix.geometry.AngleUV)
	{
		result = newAngleParameter((com.renvonix.geometry.AngleUV)@object);
	}
	else
	{
		result = null;
	}
	return result;
}

public com.renvonix.parametrics.IAngleParameter newAngleParameter(com.renvonix.geometry.AngleUV value)
{
	com.renvonix.parametrics.IAngleParameter result;
	result = getDesignSession().newAngleParameter(null, value);
	return result;
}

public IDoubleParameter newScaleParameter(double value)
{
	return getDesignSession().newScaleParameter(null, new java.lang.Double(value));
}

/// <summary>
/// Null parameters are ignored, and the value is written only when equalsValue reports a
/// difference.
/// </summary>
public void modifyParameterValue(IParameter parameter, object value)
{
	if (parameter != null && !parameter.equalsValue(value))
	{
		getDesignSession().setParameterValue(parameter, value, false);
	}
}

/// <summary>
/// Same three-way handling as newDoubleParameter(object), starting string parameters from 0.
/// </summary>
public virtual IIntegerParameter newIntegerParameter(object @object)
{
	IIntegerParameter result;
	if (@object is string)
	{
		IIntegerParameter parameter = newIntegerParameter(0);
		modifyParameterValue(parameter, new Pair(@object, @object));
		result = parameter;
	}
	else if (@object is java.lang.Integer)
	{
		result = newIntegerParameter(((java.lang.Integer)@object).intValue());
	}
	else
	{
		result = null;
	}
	return result;
}

public IIntegerParameter newIntegerParameter(int value)
{
	return getDesignSession().newIntegerParameter(null, new java.lang.Integer(value));
}

public virtual IDoubleParameter newScaleParameter(object @object)
{
	IDoubleParameter result;
	if (@object is string)
	{
		IDoubleParameter parameter = newScaleParameter(0.0);
		modifyParameterValue(parameter, new Pair(@object, @object));
		result = parameter;
	}
	else if (@object is java.lang.Double)
	{
		// A boxed Double goes through newScaleParameter, like the string
		// branch.
		result = newScaleParameter(((java.lang.Double)@object).doubleValue());
	}
	else
	{
		result = null;
	}
	return result;
}

}
}

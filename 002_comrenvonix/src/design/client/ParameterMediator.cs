using System;
using java.lang;
using java.util;
using com.renvonix.engineering;
using com.renvonix.parametrics;
using com.renvonix.geometry;
using com.renvonix.design;
using com.fenvovio.jgl;
using com.renvonix.utils;
using com.ms.wfc.ui;

namespace com.renvonix.design.client
{
	/// <summary>Abstract base class ParameterMediator.</summary>
	public abstract class ParameterMediator : DesignMediator
	{
		private IParameterTransaction currentTransaction;
		private bool areParametersSet;
		private DesignObserver designObserver;

		/// <summary>Constructor that takes DesignContext.</summary>
		/// <param name="context">Context</param>
		public ParameterMediator(DesignContext context) : base(context)
		{
		}

		public IParameterTransaction getCurrentTransaction()
		{
			// May be null before onActivate, after a commit or discard, or after
			// onPostCommitReset.
			return currentTransaction;
		}

		/// <summary>Commit the current transaction.</summary>
		public void commitCurrentTransaction()
		{
			bool setting = true;

			if (currentTransaction != null)
			{
				if (currentTransaction.isOpen())
                    getSession().closeParameterTransaction();
				// Cleared even when the transaction is already closed, so the next setParameters
				// or prepareCurrentTransaction opens a new one.
				currentTransaction = null;
			}

			// If parameters are set, then reset them as commiting the transaction has resulted
			// in the old transaction being closed.
			if (areParametersSet)
				onResetParameters();

			// Because setting is always true, this asserts that areParametersSet is false after
			// the reset; an onResetParameters override that does not call the base leaves the flag
			// set and fails here.
			ErrorHandling.assert(!(areParametersSet && setting));
		}

		/// <summary>Discard the current transaction.</summary>
		public void discardCurrentTransaction()
		{
			bool setting = true;

			if (currentTransaction != null)
			{
				if (currentTransaction.isOpen())
                    getSession().cancelParameterTransaction();
				// Cleared even when the transaction was already closed, so a later commit or
				// discard does nothing to the session.
				currentTransaction = null;
			}

			// If parameters are set, then reset them as discarding the transaction has resulted
			// in the old transaction being closed.
			if (areParametersSet)
				onResetParameters();

			// Same check as on commit: after a discard the parameters must no longer count as set.
			ErrorHandling.assert(!(areParametersSet && setting));
		}

		public void modifyParameterValue(IParameter parameter, object value)
		{
			modifyParameterValue(parameter, value, true);
		}

		public void modifyParameterValue(IParameter parameter, object value, bool callNoteChanges)
		{
			// A null parameter, or a value equal to the current one, is skipped, so noteChanges is
			// not called and no session update is sent.
			if ((parameter != null) && !parameter.equalsValue(value))
			{
                getSession().setParameterValue(parameter, value);
				if (callNoteChanges)
					this.noteChanges();
			}
		}

		/// <summary>
		/// Each element must be a Pair of (IParameter, value). noteChanges runs at most once for
		/// the whole batch, and only if some value differed. An empty sequence returns false.
		/// </summary>
		public bool modifyParameterValues(Sequence parameterValuePairs)
		{
			Enumeration enumeration = parameterValuePairs.elements();
			bool valueChanged = false;
			while (enumeration.hasMoreElements())
			{
				Pair pair = (Pair)enumeration.nextElement();
				IParameter parameter = (IParameter)pair.first;
				object value = pair.second;
				if ((parameter != null) && !parameter.equalsValue(value))
				{
                    getSession().setParameterValue(parameter, value);
					valueChanged = true;
				}
			}
			if (valueChanged)
				this.noteChanges();
			return valueChanged;
		}

		/// <summary>Create a new AngleParameter</summary>
		/// <param name="object">Value as an AngleUV or as a String</param>
		public virtual IAngleParameter newAngleParameter(object @object)
		{
			// Equation text is applied after creation as a Pair holding the same string twice, so
			// the parameter starts at AngleUV.ZERO and then takes the text. Any other type returns
			// null.
			if (@object is string)
			{
				IAngleParameter parameter = newAngleParameter(AngleUV.ZERO);
				modifyParameterValue(parameter, new Pair(@object, @object));
				return parameter;
			}
			else if (@object is AngleUV)
			{
				return newAngleParameter((AngleUV)@object);			
			}
			return null;
		}
        
		/// <summary>Create a new AngleParameter.</summary>
		/// <param name="value">Initial value.</param>
		public IAngleParameter newAngleParameter(AngleUV value)
		{
			return getSession().newAngleParameter(null, value);
		}

		/// <summary>Create a new DoubleParameter.</summary>
		/// <param name="object">Value as a Double or a string</param>
		public virtual IDoubleParameter newDistanceParameter(object @object)
		{
			if (@object is string)
			{
				// Starts at 0.0 and then takes the string through the same Pair form as the angle
				// case. Values that are neither string nor Double give null.
				IDoubleParameter parameter = newDistanceParameter(0.0);
				modifyParameterValue(parameter, new Pair(@object, @object));
				return parameter;
			}
			else if (@object is java.lang.Double)
			{
				return newDistanceParameter(((java.lang.Double)@object).doubleValue());			
			}
			return null;
		}

		/// <summary>Create a new distance parameter.</summary>
		/// <param name="value">Distance value</param>
		/// <returns>Return value.</returns>
		public IDoubleParameter newDistanceParameter(double value)
		{
			return getSession().newDistanceParameter(null, new java.lang.Double(value));
		}

		/// <summary>Create a new DoubleParameter.</summary>
		/// <param name="object">Value as a Double or a string</param>
		public virtual IDoubleParameter newDoubleParameter(object @object)
		{
			if (@object is string)
			{
				// Same two-step creation as for distances: 0.0 first, then the text as a Pair.
				IDoubleParameter parameter = newDoubleParameter(0.0);
				modifyParameterValue(parameter, new Pair(@object, @object));
				return parameter;
			}
			if (@object is java.lang.Double)
			{
				return newDoubleParameter(((java.lang.Double)@object).doubleValue());
			}
			return null;
		}

		/// <summary>Create a new DoubleParameter.</summary>
		/// <param name="value">Initial value.</param>
		public IDoubleParameter newDoubleParameter(double value)
		{
			return getSession().newDoubleParameter(null, new java.lang.Double(value));
		}

		/// <summary>Create a new IntegerParameter.</summary>
		/// <param name="object">Value as an Integer or as a string</param>
		public virtual IIntegerParameter newIntegerParameter(object @object)
		{
			if (@object is string)
			{
				// Starts at 0 and then takes the text. Only java.lang.Integer is accepted as a
				// number; other types give null.
				IIntegerParameter parameter = newIntegerParameter(0);
				modifyParameterValue(parameter, new Pair(@object, @object));
				return parameter;
			}
			else if (@object is Integer)
			{
				return newIntegerParameter(((Integer)@object).intValue());			
			}
			return null;
		}

		/// <summary>Create a new IntegerParameter.</summary>
		/// <param name="value">Initial value.</param>
		public IIntegerParameter newIntegerParameter(int value)
		{
			return getSession().newIntegerParameter(null, new Integer(value));
		}
        
		/// <summary>Create a new ScaleParameter for scaling features or creating drawing sheets.</summary>
		/// <param name="value">Initial value.</param>
		public IDoubleParameter newScaleParameter(double value)
		{
			return getSession().newScaleParameter(null, new java.lang.Double(value));
		}

		/// <summary>Create a new DoubleParameter.</summary>
		/// <param name="object">Value as a Double or a String</param>
		public virtual IDoubleParameter newScaleParameter(object @object)
		{
			if (@object is string)
			{
				// Starts at 0.0 and then takes the text; only a string or a java.lang.Double is
				// accepted.
				IDoubleParameter parameter = newScaleParameter(0.0);
				modifyParameterValue(parameter, new Pair(@object, @object));
				return parameter;
			}
			if (@object is java.lang.Double)
			{
				return newScaleParameter(((java.lang.Double)@object).doubleValue());
			}
			return null;
		}

		public override void onActivate()
		{
			base.onActivate();
			// NOTE
			// onActivate in the subclasses must call setParameters().
			prepareCurrentTransaction();
			// The observer forwards every design update to noteChanges on this mediator.
			designObserver = new ParameterMediator.ChangeObserver(this, getContext());
		}

		public override void onDeactivate()
		{
			// Discards rather than commits, so edits left open when the step is left are
			// cancelled.
			if (currentTransaction != null)
				discardCurrentTransaction();

			// NOTE
			// onDeactivate in the subclasses must reset parameters
			// so that if cancelling out of the transaction they don't
			// use closed parameters.
			base.onDeactivate();
		}

		/// <summary>Post commit reset cleanup.</summary>
		public void postCommitReset()
		{
			onPostCommitReset();
		}

		public virtual void onPostCommitReset()
		{
			currentTransaction = null;
			areParametersSet = false;
			// setParameters opens a fresh transaction because currentTransaction was just cleared,
			// then calls onSetParameters because the flag was cleared.
			setParameters(); // Note: This is okay as areParametersSet is false, so
			// nothing will happen in onResetParameters() Don't use Please Wait - Commit does this.
		}

		public virtual void onResetParameters()
		{
			areParametersSet = false;
		}

		public virtual void onSetParameters()
		{
			areParametersSet = true;
		}
        
		/// <summary>Prepare for a new transaction.</summary>
		public void prepareCurrentTransaction()
		{
			// NOTE
			// Caller is supposed to make sure the current transaction is null.
			ErrorHandling.assert(currentTransaction == null);

			// The assert above requires that no transaction is held. Calling this twice without a
			// commit or discard fails the assert.
			currentTransaction = getSession().openParameterTransaction();
		}

		public virtual object saveParameter(IDoubleParameter parameter)
		{
			// An equation takes precedence over the plain value, so the saved object is either the
			// equation or the number. The angle and integer overloads below follow the same rule.
			if (parameter.hasEquation())
			return parameter.getEquation();
				else
				return parameter.getDouble();
		}

		public virtual object saveParameter(IAngleParameter parameter)
		{
			if (parameter.hasEquation())
			return parameter.getEquation();
				else
				return parameter.getAngle();
		}

		public virtual object saveParameter(IIntegerParameter parameter)
		{
			if (parameter.hasEquation())
			return parameter.getEquation();
				else
				return parameter.getInteger();
		}

		public virtual void setParameters()
		{
			// NOTE
			// Caller is supposed to call prepareCurrentTransaction() - 
			// we do that just to make sure it is done
			if (currentTransaction == null)
				prepareCurrentTransaction();

			// The guard keeps onSetParameters from running twice while parameters are already set.
			if (!areParametersSet)
				onSetParameters();

			// Overrides of onSetParameters must call the base so the flag becomes true, or this
			// assert fails.
			ErrorHandling.assert(areParametersSet);
		}

		public virtual bool getAreParametersSet()
		{
			return areParametersSet;
		}

		public class ChangeObserver : DesignObserver
		{
			private ParameterMediator mediator;
			public override void updateDesignObserver(DesignContext context, object argument)
			{
				this.mediator.noteChanges();
			}

			public ChangeObserver(ParameterMediator mediator, DesignContext context) : base(context)
			{
				this.mediator = mediator;
			}
		}

	}

}

namespace com.renvonix.engineering.client
{
	using System;
	
	/// <summary> This Mediator supplies a basic mechanism for reconfiguring a
	///           block's parameters.  It is assumed that the BlockDefinition
	///           supports parameters.  Subclasses of this mediator may
	///           introduce specialized capabilities beyond that of this
	///           basic parameter mediator.
	///   
	/// </summary>
	/// <version>  1.0
	/// </version>
	public class BlockParameterMediator:BlockDefinitionMediator
	{
		/// <summary>
		/// Null until prepareCurrentTransaction() runs, and set back to null by commit, discard and
		/// onPostCommitReset(); setParameters() relies on a null here to know a new transaction
		/// must be opened.
		/// </summary>
		private com.renvonix.parametrics.IParameterTransaction currentTransaction;
		/// <summary>
		/// Set only by onSetParameters() and cleared by onResetParameters() or onPostCommitReset();
		/// setParameters() uses it to call onSetParameters() just once per transaction.
		/// </summary>
		private bool areParametersSet;
		
		// Used to detect context changes that affect the mediator.
		private java.util.Observer contextObserver;
		
		
		/// <summary> Creates a basic parameter mediator and initializes all internal
		///           data structures.
		///   
		/// </summary>
		/// <param name="context">the BlockDefinitionContext governing the definition
		/// being edited
		/// 
		/// </param>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public BlockParameterMediator(BlockDefinitionContext context):base(context)
		{
			// One observer instance is kept so onDeactivate() can remove the same object that
			// onActivate() registered.
			contextObserver = new ContextObserver(this);
		}
		
		/// <summary> Returns the parameter transaction currently in progress, or null
		///           if none has been prepared.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public com.renvonix.parametrics.IParameterTransaction getCurrentTransaction()
		{
			com.renvonix.parametrics.IParameterTransaction temp_com;
			temp_com = currentTransaction;
			return temp_com;
		}
		
		/// <summary>  Saves changes made locally during the current transaction and
		///            releases resources used to enable the transaction.  It
		///            also sets the mediator's current parameter transaction
		///            to null.  The subsequent transaction when required will
		///            be prepared when the mediator receives a request to
		///            setParameters().
		///   
		/// 
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public void  commitCurrentTransaction()
		{
			
			bool tempBool;
			tempBool = true;
			// Calling this with no transaction is allowed; only the parameter flag is reset.
			if (currentTransaction != null)
			{
				// The session is asked to close only while the transaction is open, so a
				// transaction that was already closed is just dropped.
				if (currentTransaction.isOpen())
				{
                    getSession().getParameterSession().closeParameterTransaction();
				}
				currentTransaction = null;
			}
			if (areParametersSet)
			{
				onResetParameters();
			}
			// tempBool is always true, so this asserts that the parameters are no longer marked as
			// set once the transaction ends.
			com.renvonix.utils.ErrorHandling.assert(areParametersSet == !(tempBool));
		}
		
		/// <summary>  Discards local changes made during the current transaction and
		///            releases resources used to enable the transaction.  It
		///            also sets the mediator's current parameter transaction
		///            to null.  The subsequent transaction when required will
		///            be prepared when the mediator receives a request to
		///            setParameters().
		///   
		/// 
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public void  discardCurrentTransaction()
		{
			
			bool tempBool;
			tempBool = true;
			if (currentTransaction != null)
			{
				// Cancelling rather than closing is what makes the local changes go away; the rest
				// matches commitCurrentTransaction().
				if (currentTransaction.isOpen())
				{
                    getSession().getParameterSession().cancelParameterTransaction();
				}
				currentTransaction = null;
			}
			if (areParametersSet)
			{
				onResetParameters();
			}
			// As in commitCurrentTransaction(), this asserts that areParametersSet is false.
			com.renvonix.utils.ErrorHandling.assert(areParametersSet == !(tempBool));
		}
		
		/// <summary> Change the value of a parameter.  The change is local to the current
		///           editing session.
		///   
		/// 
		/// </summary>
		/// <param name="parameter">the parameter whose value is going to be changed.
		/// 
		/// </param>
		/// <param name="value">a variable containing the new value to be assigned to
		/// the parameter.  This can be a constant value or an equation.
		/// 
		/// </param>
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public void  modifyParameterValue(com.renvonix.parametrics.IParameter parameter, System.Object value)
		{
			// A null parameter, or a value equal to the current one, sends nothing to the session,
			// so no change is recorded.
			if (parameter != null && !(parameter.equalsValue(value)))
			{
                getSession().getParameterSession().setParameterValue(parameter, value);
			}
		}
		
		/// <summary> Create a new angle parameter in the current parameter
		///           transaction.
		///   
		/// 
		/// </summary>
		/// <param name="object">the value to which the parameter is bound.  It can be
		/// either a constant value or an equation contained in a String.
		/// 
		/// </param>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual com.renvonix.parametrics.IAngleParameter newAngleParameter(System.Object @object)
		{
			
			com.renvonix.parametrics.IAngleParameter newParameter;
			// An equation string goes into a parameter created at zero, then is assigned as a Pair
			// that holds the same string twice; any type other than String or AngleUV gives null.
			if (@object is System.String)
			{
				newParameter = newAngleParameter(com.renvonix.geometry.AngleUV.ZERO);
				// The new parameter's value is still zero, so an equation string never equals it
				// and is always passed to the session.
				modifyParameterValue(newParameter, new com.fenvovio.jgl.Pair(@object, @object));
				return newParameter;
			}
			else if (@object is com.renvonix.geometry.AngleUV)
			{
				return newAngleParameter((com.renvonix.geometry.AngleUV) @object);
			}
			else
			{
				return null;
			}
		}
		
		/// <summary> Create a new angle parameter in the current parameter
		///           transaction.
		///   
		/// 
		/// </summary>
		/// <param name="value">the value to which the parameter is bound.
		/// 
		/// </param>
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public com.renvonix.parametrics.IAngleParameter newAngleParameter(com.renvonix.geometry.AngleUV value)
		{
			
			com.renvonix.parametrics.IAngleParameter parameter;
			parameter = getSession().getParameterSession().newAngleParameter(null, value);
			return parameter;
		}
		
		/// <summary> Create a new distance parameter in the current parameter
		///           transaction.
		///   
		/// 
		/// </summary>
		/// <param name="object">the value to which the parameter is bound.  It can be
		/// either a constant value or an equation contained in a String.
		/// 
		/// </param>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual com.renvonix.parametrics.IDoubleParameter newDistanceParameter(System.Object @object)
		{
			
			com.renvonix.parametrics.IDoubleParameter newParameter;
			if (@object is System.String)
			{
				// Same pattern as newAngleParameter(Object): the parameter starts at 0.0 and the
				// equation is set afterwards. A boxed java.lang.Double is the only numeric type
				// accepted, and anything else returns null.
				newParameter = newDistanceParameter(0.0);
				modifyParameterValue(newParameter, new com.fenvovio.jgl.Pair(@object, @object));
				return newParameter;
			}
			else if (@object is java.lang.Double)
			{
				return newDistanceParameter(((java.lang.Double) @object).doubleValue());
			}
			else
			{
				return null;
			}
		}
		
		/// <summary> Create a new distance parameter in the current parameter
		///           transaction.
		///   
		/// 
		/// </summary>
		/// <param name="value">the value to which the parameter is bound.
		/// 
		/// </param>
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public com.renvonix.parametrics.IDoubleParameter newDistanceParameter(double value)
		{
			
			com.renvonix.parametrics.IDoubleParameter parameter;
			parameter = getSession().getParameterSession().newDistanceParameter(null, new java.lang.Double(value));
			return parameter;
		}
		
		/// <summary> Create a new double parameter in the current transaction.
		///   
		/// 
		/// </summary>
		/// <param name="object">the value to which the parameter is bound.  It can be
		/// either a constant value or an equation contained in a String.
		/// 
		/// </param>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual com.renvonix.parametrics.IDoubleParameter newDoubleParameter(System.Object @object)
		{
			
			com.renvonix.parametrics.IDoubleParameter newParameter;
			if (@object is System.String)
			{
				// The parameter starts at 0.0 and then the equation Pair is applied; only
				// java.lang.Double is accepted as a constant.
				newParameter = newDoubleParameter(0.0);
				modifyParameterValue(newParameter, new com.fenvovio.jgl.Pair(@object, @object));
				return newParameter;
			}
			else if (@object is java.lang.Double)
			{
				return newDoubleParameter(((java.lang.Double) @object).doubleValue());
			}
			else
			{
				return null;
			}
		}
		
		/// <summary> Create a new double parameter in the current transaction.
		///   
		/// 
		/// </summary>
		/// <param name="value">the value to which the parameter is bound.
		/// 
		/// </param>
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public com.renvonix.parametrics.IDoubleParameter newDoubleParameter(double value)
		{
			
			com.renvonix.parametrics.IDoubleParameter parameter;
			parameter = getSession().getParameterSession().newDoubleParameter(null, new java.lang.Double(value));
			return parameter;
		}
		
		/// <summary> Create a new integer parameter in the current transaction.
		///   
		/// 
		/// </summary>
		/// <param name="object">the value to which the parameter is bound.  It can be
		/// either a constant value or an equation contained in a String.
		/// 
		/// </param>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual com.renvonix.parametrics.IIntegerParameter newIntegerParameter(System.Object @object)
		{
			
			com.renvonix.parametrics.IIntegerParameter newParameter;
			if (@object is System.String)
			{
				// Only java.lang.Integer is accepted as a constant, so a Double or Long passed
				// here returns null rather than being converted.
				newParameter = newIntegerParameter(0);
				modifyParameterValue(newParameter, new com.fenvovio.jgl.Pair(@object, @object));
				return newParameter;
			}
			else if (@object is java.lang.Integer)
			{
				return newIntegerParameter(((java.lang.Integer) @object).intValue());
			}
			else
			{
				return null;
			}
		}
		
		/// <summary> Create a new integer parameter in the current transaction.
		///   
		/// 
		/// </summary>
		/// <param name="value">the value to which the parameter is bound.
		/// 
		/// </param>
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public com.renvonix.parametrics.IIntegerParameter newIntegerParameter(int value)
		{
			
			com.renvonix.parametrics.IIntegerParameter parameter;
			parameter = getSession().getParameterSession().newIntegerParameter(null, new java.lang.Integer(value));
			return parameter;
		}
		
		/// <summary> Prepares the current parameter transaction and starts observing
		///           the context for changes.  This method assumes no parameter
		///           transaction is in progress.
		///   
		/// 
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  onActivate()
		{
			// The transaction is opened before the observer is added, so a context change that
			// arrives cannot see a mediator with no transaction.
			base.onActivate();
			// The assert in prepareCurrentTransaction() fails if a transaction from an earlier
			// activation was never committed or discarded.
			prepareCurrentTransaction();
			getContext().addObserver(contextObserver);
		}
		
		/// <summary> Frees up any resources associated with the mediator.
		///   
		/// 
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  onDeactivate()
		{
			// The observer is removed first, so discarding the transaction cannot cause further
			// noteChanges() calls on this mediator.
			getContext().deleteObserver(contextObserver);
			if (currentTransaction != null)
			{
				discardCurrentTransaction();
			}
			base.onDeactivate();
		}
		
		/// <summary>
		/// This is the entry point for a reset after a commit; subclasses change the behaviour by
		/// overriding onPostCommitReset().
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void  postCommitReset()
		{
			onPostCommitReset();
		}
		/// <summary> Nulls out the parameter transaction and prepares a new transaction for
		///           making additional changes to the block definition.
		///   
		/// 
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  onPostCommitReset()
		{
			// The reference is cleared without closing or cancelling, on the assumption that the
			// commit has already ended the transaction; setParameters() then opens a new one.
			currentTransaction = null;
			areParametersSet = false;
			setParameters();
		}
		
		/// <summary> Marks the parameters as no longer set.
		///   
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  onResetParameters()
		{
			areParametersSet = false;
		}
		
		/// <summary> Set all the parameters that are serving as the basis for modification
		///           to their default values.
		///   
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  onSetParameters()
		{
			// Overrides that assign default values should call this base method, or the assert in
			// setParameters() fails.
			areParametersSet = true;
		}
		
		/// <summary> Creates a parameter transaction if none existed.
		/// 
		/// </summary>
		/// <exception cref="PreconditionException">if the method is called while a
		/// transaction is already opened
		/// 
		/// </exception>
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public void  prepareCurrentTransaction()
		{
			
			int temp;
			// temp is 1 only when no transaction exists, so the assert fails if a transaction is
			// already held.
			if (currentTransaction != null)
			{
				temp = 0;
			}
			else
			{
				temp = 1;
			}
			com.renvonix.utils.ErrorHandling.assert(temp != 0);
			currentTransaction = getSession().getParameterSession().openParameterTransaction();
		}
		
		/// <summary> Make the removal of a local parameter.
		///   
		/// 
		/// </summary>
		/// <param name="parameter">a local parameter
		/// 
		/// </param>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  removeParameter(com.renvonix.parametrics.IParameter parameter)
		{
			if (parameter != null)
			{
                getSession().getParameterSession().removeParameter(parameter);
			}
		}
		
		/// <summary> Returns the value bound to a double parameter.  The value
		///           can either a primitive double value or an equation.  The latter
		///           happens when the parameter is hard-bound.  It implies that the
		///           parameter's value will track a local parameter that serves as
		///           the denominator for the size parameters.
		///   
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual System.Object saveParameter(com.renvonix.parametrics.IDoubleParameter parameter)
		{
			// An equation takes priority over the plain value, so a hard-bound parameter saves its
			// equation and not its current number.
			if (parameter.hasEquation())
			{
				return parameter.getEquation();
			}
			else
			{
				return parameter.getDouble();
			}
		}
		
		/// <summary> Returns the value bound to an angle parameter.  The value can
		///           be either a primitive value or an equation.  The latter happens
		///           when the parameter is hard-bound.  It implies that the parameter's
		///           value will track a local parameter that serves as the denominator
		///           for size parameters.
		///   
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual System.Object saveParameter(com.renvonix.parametrics.IAngleParameter parameter)
		{
			if (parameter.hasEquation())
			{
				return parameter.getEquation();
			}
			else
			{
				return parameter.getAngle();
			}
		}
		
		/// <summary> Returns the value bound to an integer parameter.
		///           The value can either be a primitive value or an equation. The
		///           later happens when the parameter is hard-bound.  It implies
		///           that the parameter's value will track a local parameter that
		///           serves as the denominator for the size parameter.
		///   
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual System.Object saveParameter(com.renvonix.parametrics.IIntegerParameter parameter)
		{
			if (parameter.hasEquation())
			{
				return parameter.getEquation();
			}
			else
			{
				return parameter.getInteger();
			}
		}
		
		/// <summary> Calls onSetParameters() to make sure all parameters are properly set.
		///   
		/// </summary>
		/// <exception cref="PostconditionException">if the parameters are not properly set.
		/// </exception>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual void  setParameters()
		{
			// The order matters: the transaction has to exist before onSetParameters() creates or
			// modifies parameters in it.
			if (currentTransaction == null)
			{
				prepareCurrentTransaction();
			}
			if (!areParametersSet)
			{
				onSetParameters();
			}
			com.renvonix.utils.ErrorHandling.assert(areParametersSet);
		}
		
		/// <returns> true - if all parameters have been set.
		///           
		/// </returns>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual bool getAreParametersSet()
		{
			
			return areParametersSet;
		}
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;java/util/Observer;")]
		public class ContextObserver : java.util.Observer
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private BlockParameterMediator mediator;
			/// <summary>
			/// Any context notification marks the mediator as changed; the argument is ignored.
			/// </summary>
			public virtual void  update(java.util.Observable sender, System.Object argument)
			{
				mediator.noteChanges();
			}
			

			public ContextObserver(BlockParameterMediator mediator)
			{
				this.mediator = mediator;
				// getClass on null makes the constructor fail for a null mediator, like the null
				// check Java does when an inner class is created.
				if (mediator == null)
					com.ms.vjsharp.lang.ObjectImpl.getClass(mediator);
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual System.Object MemberwiseClone()
			{
				System.Object temp_java_lang_object;
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				temp_java_lang_object = base.MemberwiseClone();
				return temp_java_lang_object;
			}
			
			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override System.String ToString()
			{
				System.String temp_java_lang_String;
				temp_java_lang_String = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
				return temp_java_lang_String;
			}
		}
	}
}

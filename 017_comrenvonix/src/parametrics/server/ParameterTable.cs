using System;
using com.renvonix.constraint.server;
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using java.lang;
namespace com.renvonix.parametrics.server
{
	/// <summary>
	/// The ParameterTable is a Java helper utility class which
	/// stores and manages the various parameters used in a Design. 
	/// It contains services to add, remove, edit parameters as well 
	/// as to manage various related variables.
	/// </summary>
	sealed public class ParameterTable : IVariableSource, IParametricsConstants
	{
		/// <summary>
		/// The ConstraintContext instance
		/// </summary>
		[NonSerialized()]
		private ConstraintContextUV context;

		/// <summary>
		/// The EquationParser instance for the table
		/// </summary>
		[NonSerialized()]
		private EquationParser parser;

		/// <summary>
		/// The hash map of parameters in the table, keyed by the
		/// uppercase version of the parameter name.
		/// </summary>
		[NonSerialized()]
		private HashMap parameterMap;

		/// <summary>
		/// A cumulative count of the number of each type of parameter
		/// in the Parameter Table.
		/// </summary>
		[NonSerialized()]
		private ParameterCounter parameterCounter;

		/// <summary>
		/// The design that owns this table, if any.
		/// </summary>
		[NonSerialized()]
		private Design owningDesign;

		public ParameterTable()
		{
			this.context = ConstraintContextFactory.getSingleton().newInstanceUV();
			this.parser = new EquationParser(this);
			this.parameterMap = new HashMap();
			this.parameterCounter = new ParameterCounter(this);
			this.owningDesign = null;
		}

		/// <summary>
		/// The owning design is used when a removed parameter has no owner, to get an undo step
		/// from its configuration context.
		/// </summary>
		public ParameterTable(Design creator)
		{
			this.context = ConstraintContextFactory.getSingleton().newInstanceUV();
			this.parser = new EquationParser(this);
			this.parameterMap = new HashMap();
			this.parameterCounter = new ParameterCounter(this);
			this.owningDesign = null;
			this.owningDesign = creator;
		}

		/// <summary>
		/// Returns the design that owns this table.
		/// </summary>
		/// <returns> a Design instance, or null </returns>
		public Design getOwningDesign()
		{
			return this.owningDesign;
		}

		/// <summary>
		  /// Retrieves the variable associated with the parameter
		  /// by searching in the parameter table.
		  /// </summary>
		  /// <param name="name">the name of the variable to be searched in the parameter table.</param>
		  /// <returns> a Variable instance </returns>
		  ///  <seealso cref="IVariableSource#findVariable(String)"/>
		public Variable findVariable(System.String name)
		{
			Parameter parameter = findParameter(name);
			return parameter == null ? null : parameter.getVariable();
		}

		/// <summary>
		/// Adds the Parameter to the parameter table
		/// </summary>
		/// <param name="parameter"> the name of the parameter which is to be added
		/// to the table.
		/// </param>
		/// <param name="evaluate"> the parameter's evaluation flag </param>
		/// <returns> a Parameter interface instance </returns>
		public IParameter addNewParameter(Parameter parameter, bool evaluate)
		{
			if (parameter != null)
			{
				System.String parameterName = parameter.getName();
				// A parameter with no name is given a generated one such as "D1" or "A3", based on
				// its type.
				if (null == parameterName)
					parameterName = newParameterName(parameter.getType());
				else
				{
					// The lookup ignores case, so a name differing from an existing one only in
					// letter case is rejected too and null is returned.
					if (null != findParameter(parameterName))
					{
						// Unable to add the parameter, another with the same name found.                     
						return (null);
					}
				}

				// The name is set before the map insert because the map key is derived from it.
				parameter.setName(parameterName);
				addParameterToMap(parameter);

				// With evaluate false the parameter is stored unevaluated, which is how populate
				// copies parameters.
				if (evaluate)
					parameter.evaluate();

				return (parameter);
			}

			return null; //error
		}

		/// <summary>
		/// Adds the value of the seed to each parameter in the parameter table.
		/// Loops through the parameters of the parameter table incrementing the
		///  seed and appending a letter and the seed value to it as a suffix to
		///  the name of all the parameters added.
		/// </summary>
		/// <param name="seed"> the value to be used for the suffix </param>
		public void addSuffixToAllParameters(int seed)
		{
			// The loop renames entries, which removes and re-adds keys in parameterMap, so it
			// walks a copy of the map rather than the live one. The copy holds the same Parameter
			// objects.
			HashMap map = (HashMap) this.parameterMap.MemberwiseClone();
			java.util.Enumeration elements = map.elements();
			while (elements.hasMoreElements())
			{
				Parameter parameter = (Parameter) elements.nextElement();
				System.String name = parameter.getName();
				System.String newName = null;
				if (parameter is DoubleParameter)
				{
					// The seed is incremented before each use, so with seed 4 the first parameter
					// gets "_D5", "_S5", "_A5" or "_I5" and the next one gets 6. Each parameter
					// consumes one number, whatever its type.
					if (parameter.getType() == IParametricsConstants.TYPE_DISTANCE)
						newName = name + "_D" + (++seed);
					else if (parameter.getType() == IParametricsConstants.TYPE_SCALE)
						newName = name + "_S" + (++seed);
				}
				else if (parameter is AngleParameter)
					newName = name + "_A" + (++seed);
				else if (parameter is IntegerParameter)
					newName = name + "_I" + (++seed);


				// A parameter of any other type is passed here with a null newName. Renaming also
				// rewrites the equations of every other parameter that mentions the old name.
				setParameterName(parameter, newName);
			}
		}

		/// <summary>
		/// Cancels all owner updates for all the parameters in the table.
		/// This is a convenience method that loops through the parameters of the same.
		/// </summary>
		public void cancelOwnerUpdates()
		{
			HashMapIterator iterator = this.parameterMap.begin();
			while (!iterator.atEnd())
			{
				((Parameter) iterator.value()).cancelOwnerUpdate();
				iterator.advance();
			}
		}

		/// <summary>
		/// Evaluates all the parameters in the table.
		/// This is a convenience method that loops through the parameters of the same.
		/// </summary>
		/// <param name="updateOwners">whether the owners of the parameters are updated</param>
		public void evaluateAll(bool updateOwners)
		{
			// The constraint context is solved first, so that each parameter then copies the
			// updated value from its variable.
			context.evaluateAll();

			HashMapIterator iterator = this.parameterMap.begin();
			while (!iterator.atEnd())
			{
				((Parameter) iterator.value()).updateVariable(updateOwners);
				iterator.advance();
			}
		}

		/// <summary>
		/// Returns the parameter defined by the name.
		/// The lookup ignores the case of the name.
		/// </summary>
		/// <param name="name">- the name of the parameter </param>
		/// <returns> a Parameter instance </returns>
		public Parameter findParameter(System.String name)
		{
			// Names are stored under their uppercase form, so "width" and "WIDTH" find the same
			// parameter.
			return (Parameter) this.parameterMap.get(StringImpl.toUpperCase(name));
		}

		/// <summary>
		/// Finds the Parameter defined by the Parameter for the variable passed.
		/// Returns null if no Parameter on the table is associated with the variable.
		/// </summary>
		/// <param name="variable">
		/// </param>
		/// <returns> a Parameter instance </returns>
		public Parameter findParameterForVariable(Variable variable)
		{
			// This is a linear scan that compares references. Null map values are skipped.
			HashMapIterator iterator = this.parameterMap.begin();
			while (!iterator.atEnd())
			{
				Parameter parameter = (Parameter) iterator.value();
				if (parameter != null)
				{
					if (variable == parameter.getVariable())
						return parameter;
				}
				iterator.advance();
			}
			return null;
		}

		/// <summary>
		/// Returns the total number of parameters in the parameter table.
		/// </summary>
		/// <returns> an int count of the number of parameters in the table </returns>
		public int getParameterCount()
		{
			return this.parameterMap.size();
		}

		/// <summary>
		/// Finds all the parameters of the parameter table
		/// </summary>
		/// <returns> a Sequence of parameters in the table </returns>
		public Sequence getParameters()
		{
			Sequence parameterArray = new com.fenvovio.jgl.Array();
			HashMapIterator iterator = this.parameterMap.begin();
			while (!iterator.atEnd())
			{
				parameterArray.add(iterator.value());
				iterator.advance();
			}
			return parameterArray;
		}

		/// <summary>
		/// Finds all the parameterID's of the parameter table
		/// </summary>
		/// <returns> a Sequence of parameter Ids in the table </returns>
		public Sequence getParameterIDs()
		{
			Sequence parameterArray = new com.fenvovio.jgl.Array();
			HashMapIterator iterator = this.parameterMap.begin();
			while (!iterator.atEnd())
			{
				// The keys are the uppercase names, which can differ in case from what getName
				// returns.
				parameterArray.add(iterator.key());
				iterator.advance();
			}
			return parameterArray;
		}

		/// <summary>
		/// Returns the name of the variable in the parameter table which is an exact match.
		/// </summary>
		/// <param name="targetVariable"> the variable to search for in the table.
		/// </param>
		/// <returns> a string representing the name of the associated variable
		/// </returns>
		/// <seealso cref="IVariableSource#getVariableName(Variable)"/>
		public System.String getVariableName(Variable targetVariable)
		{
			// Like findParameterForVariable, this matches the variable by reference and returns
			// null when no parameter holds it.
			java.util.Enumeration elements = this.parameterMap.elements();
			while (elements.hasMoreElements())
			{
				Parameter parameter = (Parameter) elements.nextElement();
				if (parameter.getVariable() == targetVariable)
					return parameter.getName();
			}

			return null; //error
		}

		/// <summary>
		/// A convenience method to create a new AngleParameter with the input
		/// parameters and add it to the table. An AngleParameter instance is
		/// created based on the load parameter name with the equation and value
		/// given. The parameter is added to the table and checked if it has been
		/// added. If so, evaluation and return is made.
		/// 
		/// </summary>
		/// <param name="name">  the name of the parameter to be added </param>
		/// <param name="equation"> the equation which represents this parameter </param>
		/// <param name="value"> a AngleUV value that represents the angle value </param>
		/// <param name="evaluate"> a boolean to indicate if evaluation is to be performed </param>
		///  <returns> a AngleParameter instance 
		///  </returns>
		///  <seealso cref="AngleParameter"/>
		public AngleParameter newAngleParameter(System.String name, System.String equation, AngleUV value, bool evaluate)
		{
			AngleParameter parameter = new AngleParameter(this, name, equation, value);
			return (AngleParameter) addNewParameter(parameter, evaluate);
		}

		/// <summary>
		/// A convenience method to create a new AngleParameter with the input
		/// parameters and add it to the table. An AngleParameter instance is
		/// created based on the load parameter name with the equation and value
		/// given. The parameter is added to the table and checked if it has been
		/// added. If so, evaluation and return is made.
		/// 
		/// </summary>
		/// <param name="name">  the name of the parameter to be added </param>
		/// <param name="equation"> the equation which represents this parameter </param>
		/// <param name="value"> a AngleUV value that represents the angle value </param>
		/// <param name="expressionEnteredByUser"> the user-defined expression </param>
		/// <param name="evaluate"> a boolean to indicate if evaluation is to be performed </param>
		///  <returns> a AngleParameter instance </returns>
		///  <seealso cref="AngleParameter"/>
		public AngleParameter newAngleParameter(System.String name, System.String equation, AngleUV value, System.String expressionEnteredByUser, bool evaluate)
		{
			AngleParameter parameter = new AngleParameter(this, name, equation, value, expressionEnteredByUser);
			return (AngleParameter) addNewParameter(parameter, evaluate);
		}

		/// <summary>
		/// A convenience method to create a Distance Parameter with the input
		/// parameters and add it to the table. The parameter is added to the table
		/// and checked if it has been added. If so, evaluation is performed.
		/// 
		/// </summary>
		/// <param name="name">  the name of the parameter to be added </param>
		/// <param name="equation"> the equation which represents this parameter </param>
		/// <param name="value"> a Double value which forms the parameter value </param>
		/// <param name="evaluate"> a boolean to indicate if evaluation is to be performed </param>
		///  <returns> a DoubleParameter instance </returns>
		///  <seealso cref="DoubleParameter"/>
		public DoubleParameter newDistanceParameter(System.String name, System.String equation, java.lang.Double value, bool evaluate)
		{
			DoubleParameter parameter = new DoubleParameter(this, name, equation, value, IParametricsConstants.TYPE_DISTANCE);
			return (DoubleParameter) addNewParameter(parameter, evaluate);
		}

		/// <summary>
		/// Adds a new distance parameter to the parameter table.
		/// 
		/// </summary>
		/// <param name="name">  the name of the parameter to be added </param>
		/// <param name="equation"> the equation which represents this parameter </param>
		/// <param name="value"> a Double value which forms the parameter value </param>
		/// <param name="expressionEnteredByUser"> the user-defined expression </param>
		/// <param name="evaluate"> a boolean to indicate if evaluation is to be performed </param>
		///  <returns> a DoubleParameter instance </returns>
		///  <seealso cref="DoubleParameter"/>
		public DoubleParameter newDistanceParameter(System.String name, System.String equation, java.lang.Double value, System.String expressionEnteredByUser, bool evaluate)
		{
			DoubleParameter parameter = new DoubleParameter(this, name, equation, value, expressionEnteredByUser, IParametricsConstants.TYPE_DISTANCE);
			return (DoubleParameter) addNewParameter(parameter, evaluate);
		}

		/// <summary>
		/// Adds a new generic double value to the parameter table.
		/// A convenience method to add a parameter to the table which takes a double
		/// value as an argument and sets its type to the default type, 
		/// IParametricsConstants.TYPE_DISTANCE
		/// </summary>
		/// <param name="name">  the name of the parameter to be added </param>
		/// <param name="equation"> the equation which represents this parameter </param>
		/// <param name="value"> a Double value which forms the parameter value </param>
		/// <param name="evaluate"> a boolean to indicate if evaluation is to be performed </param>
		///  <returns> a DoubleParameter instance </returns>
		///  <seealso cref="DoubleParameter"/>
		public DoubleParameter newDoubleParameter(System.String name, System.String equation, java.lang.Double value, bool evaluate)
		{
			// The type is always distance here. Use the overload that takes a type for any other
			// kind.
			DoubleParameter parameter = new DoubleParameter(this, name, equation, value, IParametricsConstants.TYPE_DISTANCE);
			return (DoubleParameter) addNewParameter(parameter, evaluate);
		}

		/// <summary>
		/// Adds a new generic double value to the parameter table.
		/// A convenience method to add a parameter to the table which takes a double
		/// value as an argument and sets its type to the input type.
		/// </summary>
		/// <param name="name">  the name of the parameter to be added </param>
		/// <param name="equation"> the equation which represents this parameter </param>
		/// <param name="value"> a Double value which forms the parameter value </param>
		/// <param name="type"> the type of the Parameter, an int </param>
		/// <param name="evaluate"> a boolean to indicate if evaluation is to be performed </param>
		///  <returns> a DoubleParameter instance </returns>
		///  <seealso cref="DoubleParameter"/>
		public DoubleParameter newDoubleParameter(System.String name, System.String equation, java.lang.Double value, int type, bool evaluate)
		{
			DoubleParameter parameter = new DoubleParameter(this, name, equation, value, type);
			return (DoubleParameter) addNewParameter(parameter, evaluate);
		}

		/// <summary>
		/// Adds a new IntegerParameter to the parameter table.
		/// 
		/// </summary>
		/// <param name="name">  the name of the parameter to be added </param>
		/// <param name="equation"> the equation which represents this parameter </param>
		/// <param name="value"> a Integer value which forms the parameter value </param>
		/// <param name="evaluate"> a boolean to indicate if evaluation is to be performed </param>
		///  <returns> a IntegerParameter instance </returns>
		///  <seealso cref="IntegerParameter"/>
		public IntegerParameter newIntegerParameter(System.String name, System.String equation, java.lang.Integer value, bool evaluate)
		{
			IntegerParameter parameter = new IntegerParameter(this, name, equation, value);
			return (IntegerParameter) addNewParameter(parameter, evaluate);
		}

		/// <summary>
		/// Adds a new IntegerParameter to the parameter table.
		/// 
		/// </summary>
		/// <param name="name">  the name of the parameter to be added </param>
		/// <param name="equation"> the equation which represents this parameter </param>
		/// <param name="value"> a Integer value which forms the parameter value </param>
		/// <param name="expressionEnteredByUser"> the user-defined expression </param>
		/// <param name="evaluate"> a boolean to indicate if evaluation is to be performed </param>
		///  <returns> a IntegerParameter instance </returns>
		///  <seealso cref="IntegerParameter"/>
		public IntegerParameter newIntegerParameter(System.String name, System.String equation, java.lang.Integer value, System.String expressionEnteredByUser, bool evaluate)
		{
			IntegerParameter parameter = new IntegerParameter(this, name, equation, value, expressionEnteredByUser);
			return (IntegerParameter) addNewParameter(parameter, evaluate);
		}

		/// <summary>
		/// Adds a new scale parameter to the table with the information provided.
		/// 
		/// </summary>
		/// <param name="name">  the name of the parameter to be added </param>
		/// <param name="equation"> the equation which represents this parameter </param>
		/// <param name="value"> a Double value which forms the parameter value </param>
		/// <param name="evaluate"> a boolean to indicate if evaluation is to be performed </param>
		///  <returns> a DoubleParameter instance </returns>
		///  <seealso cref="DoubleParameter"/>
		public DoubleParameter newScaleParameter(System.String name, System.String equation, java.lang.Double value, bool evaluate)
		{
			DoubleParameter parameter = new DoubleParameter(this, name, equation, value, IParametricsConstants.TYPE_SCALE);
			return (DoubleParameter) addNewParameter(parameter, evaluate);
		}

		/// <summary>
		/// Adds a new scale parameter to the table with the information provided.
		/// 
		/// </summary>
		/// <param name="name">  the name of the parameter to be added </param>
		/// <param name="equation"> the equation which represents this parameter </param>
		/// <param name="value"> a Double value which forms the parameter value </param>
		/// <param name="expressionEnteredByUser"> the user-defined expression </param>
		/// <param name="evaluate"> a boolean to indicate if evaluation is to be performed </param>
		///  <returns> a DoubleParameter instance </returns>
		///  <seealso cref="DoubleParameter"/>
		public DoubleParameter newScaleParameter(System.String name, System.String equation, java.lang.Double value, System.String expressionEnteredByUser, bool evaluate)
		{
			DoubleParameter parameter = new DoubleParameter(this, name, equation, value, expressionEnteredByUser, IParametricsConstants.TYPE_SCALE);
			return (DoubleParameter) addNewParameter(parameter, evaluate);
		}

		/// <summary>
		/// Removes the parameter from the parameter table.
		/// Removes the parameter from the Parameter Map , sets the variable in the
		/// parameter to null and removes the parameter.
		/// </summary>
		/// <param name="parameter"> the parameter to be removed.
		/// </param>
		/// <returns> a Restorer instance </returns>
		public Restorer removeParameter(Parameter parameter)
		{
			// The entry has to leave the map first, while the parameter still has its name and
			// type, because both the map key and the counter update depend on them.
			removeParameterFromMap(parameter);

			IParameterOwner parameterOwner = parameter.getOwner();
			// If the parameter has an owner, that owner produces the undo step. Otherwise the
			// owning design's configuration context does, if there is a design. With neither, the
			// inner restorer is null.
			Restorer restorer = parameterOwner != null ? parameterOwner.onParameterRemoved(parameter) :
				owningDesign != null ? owningDesign.getConfigurationContext().onDelete(parameter) : null;

			parameter.remove();

			// Calling restore on the result puts the parameter back under its old name and then
			// runs the inner restorer, if any.
			return new ParameterRestorer(this, parameter, restorer);
		}

		/// <summary>
		/// Removes all parameters from the parameter table
		/// </summary>
		private void removeAllParameters()
		{
			// The loop removes entries from parameterMap, so it walks a copy. The map and counter
			// are cleared at the end in case any entry could not be removed by name.
			HashMap map = (HashMap) this.parameterMap.MemberwiseClone();
			java.util.Enumeration elements = map.elements();
			while (elements.hasMoreElements())
			{
				Parameter parameter = (Parameter) elements.nextElement();
				removeParameterFromMap(parameter);

				// Owners and the design are not told about these removals and no restorer is made,
				// unlike removeParameter.
				parameter.remove();
			}

			this.parameterMap.clear();
			this.parameterCounter.clear();
		}

		/// <summary>
		/// Adds items to the ParameterMap of the ParameterTable from the passed array of parameters.
		/// This method is available to reconstruct parameter table from a persisted set of parameters
		/// that were stored during SaveAs()
		/// 
		/// At the end of this method, all parameters have upto the equation specified in the original
		/// design that was saved... but not evaluated yet !
		/// 
		/// </summary>
		/// <param name="fromParameters"> a sequence of parameters to be added </param>
		/// <param name="clearParameterTable"> flag to indicate if the table is to be cleared </param>
		public HashMap populate(Sequence fromParameters, bool clearParameterTable)
		{
			if (clearParameterTable)
				removeAllParameters();
				
			HashMap originalToCopiedParametersMap = new HashMap();

			// The source table is read only from the first element. Each source parameter is
			// copied by type into this table without evaluation, keeping its name and equation but
			// not the user-entered expression.
			if (fromParameters.size() > 0)
			{
				Parameter parameter = (Parameter) fromParameters.front();
				if (parameter != null)
				{
					ParameterTable sourceTable = null;
					sourceTable = parameter.getTable();

					java.util.Enumeration fromIndex = fromParameters.start();
					while (fromIndex.hasMoreElements())
					{

						Parameter newParameter = null;
						Parameter originalParameter = (Parameter) fromIndex.nextElement();
						if (originalParameter is DoubleParameter)
						{
							if (originalParameter.getType() == IParametricsConstants.TYPE_DISTANCE)
								newParameter = newDistanceParameter(originalParameter.getName(), 
									originalParameter.getEquation(), (java.lang.Double) originalParameter.getValue(),
									false);
							else if (originalParameter.getType() == IParametricsConstants.TYPE_SCALE)
								newParameter = newScaleParameter(originalParameter.getName(), 
									originalParameter.getEquation(), (java.lang.Double) originalParameter.getValue(),
									false);

						}
						else if (originalParameter is AngleParameter)
							newParameter = newAngleParameter(originalParameter.getName(), 
								originalParameter.getEquation(), (AngleUV)originalParameter.getValue(), false);
						else if (originalParameter is IntegerParameter)
							newParameter = newIntegerParameter(originalParameter.getName(), 
								originalParameter.getEquation(), (java.lang.Integer) originalParameter.getValue(),
								false);
					
						// A copy is missing from the result when its type is not handled, when a
						// double parameter is neither distance nor scale, or when its name is
						// already used here, because addNewParameter then returns null.
						if (newParameter != null)
						{
							originalToCopiedParametersMap.add(originalParameter, newParameter);
						}
					}
				}
			}
			// The result maps each source parameter to its copy, so callers can remap references.
			return originalToCopiedParametersMap;
		}

		/// <summary>
		/// Removes the suffix of all the parameters in the parameter table .
		/// </summary>
		/// <seealso cref="addSuffixToAllParameters(int)"/>
		public void removeSuffixFromAllParameters()
		{
			HashMap map = (HashMap) this.parameterMap.MemberwiseClone();
			java.util.Enumeration elements = map.elements();
			while (elements.hasMoreElements())
			{
				Parameter parameter = (Parameter) elements.nextElement();
				System.String name = parameter.getName();
				// Only an underscore past the first character counts, so a name like "_X" is left
				// alone. Everything from the last underscore on is dropped, so "WIDTH_D7" becomes
				// "WIDTH" and "A_B" becomes "A" even if "A_B" was never suffixed.
				int index = StringImpl.lastIndexOf(name, "_");
				if (index > 0)
				{
					System.String finalName = StringImpl.substring(name, 0, index);
					// setParameterName does nothing if the shortened name is already taken by
					// another parameter, so two suffixed copies of one base name keep their
					// suffixes after the first one is stripped.
					setParameterName(parameter, finalName);

				}
			}
		}

		/// <summary>
		/// Resets all the parameters in the table by calling evaluate and then calling
		/// evaluateAll(updateOwners)
		/// </summary>
		/// <param name="updateOwners">whether the owners of the parameters are updated</param>
		public void reset(bool updateOwners)
		{
			// Each parameter's own equation is evaluated before the whole context is solved and
			// the values are pulled back.
			HashMapIterator iterator = this.parameterMap.begin();
			while (!iterator.atEnd())
			{
				((Parameter) iterator.value()).evaluate();
				iterator.advance();
			}
			evaluateAll(updateOwners);
		}

		/// <summary>
		/// Restores the parameter to the parameter table.
		/// </summary>
		/// <param name="parameter"> the parameter to be restored.
		/// </param>
		public void restoreParameter(Parameter parameter)
		{
			// Restoring fails the assertion if another parameter has taken the name in the
			// meantime, for example through a rename or a new generated name.
			ErrorHandling.assert(findParameter(parameter.getName()) == null, "Parameter to be restored has name conflicts in the table !");
			addParameterToMap(parameter);
			parameter.restore();
		}

		/// <summary>
		/// Sets the equation for all the parameters in the parameter table.
		/// </summary>
		public void setParameterEquations()
		{
			HashMapIterator iterator = this.parameterMap.begin();
			while (!iterator.atEnd())
			{
				Parameter parameter = (Parameter) iterator.value();
				// Only parameters without an equation yet are evaluated. The owner update that
				// evaluating schedules is cancelled straight away.
				if (!parameter.isEquationSet())
				{
					parameter.evaluate();
					parameter.cancelOwnerUpdate();
				}
				iterator.advance();
			}
		}

		/// <summary>
		/// Updates the name of the parameter in the map.
		/// Resets the name of the parameter and removes and adds it in the parameter
		/// map .
		/// </summary>
		/// <param name="targetParameter"> the parameter whose name is to be replaced
		/// </param>
		/// <param name="newName"> the new name to be used.
		/// </param>
		public void setParameterName(Parameter targetParameter, System.String newName)
		{
			Parameter parameterforNewName = findParameter(newName);

			// Renaming goes ahead only when the new name is free, or when it maps to this same
			// parameter but with different letter case. A case-only change such as "d1" to "D1" is
			// allowed, and a name taken by another parameter is silently ignored.
			if (parameterforNewName == null || 
				(parameterforNewName == targetParameter && !StringImpl.equals(targetParameter.getName(), newName) ) )
			{
				// This must run before the map entry is removed and the name is set, because it
				// reads the old name from targetParameter and walks the map to find the equations
				// that use it.
				replaceVariableNameInOriginalEquations(targetParameter, newName);
				// The map is keyed by the uppercase name, so the entry has to be removed under the
				// old key before the name changes, or it could no longer be found.
				removeParameterFromMap(targetParameter);
				targetParameter.setName(newName); // fires a property change event
				addParameterToMap(targetParameter);
			}
		}

		/// <summary>
		/// Updates all the owners of the parameters in the table.
		/// This is a convenience method that loops through the parameters of the same.
		/// </summary>
		public void updateOwners()
		{
			HashMapIterator iterator = this.parameterMap.begin();
			while (!iterator.atEnd())
			{
				((Parameter) iterator.value()).updateOwner();
				iterator.advance();
			}
		}

		/// <summary>
		/// This method returns the ConstraintContext for the Table .
		/// </summary>
		/// <returns> a ConstraintContext instance </returns>
		public ConstraintContextUV getContext()
		{
			return this.context;
		}

		/// <summary>
		/// This method returns the EquationParser for the Table .
		/// </summary>
		/// <returns> an EquationParser instance </returns>
		public EquationParser getParser()
		{
			return this.parser;
		}

		/// <summary>
		/// Convenience method to add a Parameter to the ParameterMap.
		/// </summary>
		/// <param name="parameter"> a Parameter interface instance </param>
		/// <returns> true if added correctly, else false </returns>
		private bool addParameterToMap(IParameter parameter)
		{
			// put returns the previous value for the key. When a parameter with the same uppercase
			// name is already stored, this put still replaces it, but the counter is not
			// incremented and false is returned.
			if (parameter != null && parameter.getName() != null &&
				this.parameterMap.put(StringImpl.toUpperCase(parameter.getName()), parameter) == null)
			{
				this.parameterCounter.onAddParameter(parameter);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Convenience method to generate the new parameter name for a parameter
		/// with type - parameterType.
		/// Generates a new name for the parameter taking into account the type of the
		/// parameter depending on the prefix
		/// </summary>
		/// <param name="parameterType">  the type of the parameter for which the name is to be generated </param>
		/// <returns> a String representing the newly generated parameter name .
		/// </returns>
		private System.String newParameterName(int parameterType)
		{

			System.String suffix = "";
			int index = -1;
			switch (parameterType)
			{

				case IParametricsConstants.TYPE_DISTANCE:
					suffix = "D";
					// A generated name is the type letter plus one more than the current count of
					// that type. With three distance parameters the first try is "D4". Integer
					// parameters use "C", not "I". An unlisted type gives "-1".
					index = this.parameterCounter.distanceParameterCounter + 1;
					break;

				case IParametricsConstants.TYPE_ANGLE:
					suffix = "A";
					index = this.parameterCounter.angleParameterCounter + 1;
					break;

				case IParametricsConstants.TYPE_INTEGER:
					suffix = "C";
					index = this.parameterCounter.integerParameterCounter + 1;
					break;

				case IParametricsConstants.TYPE_SCALE:
					suffix = "S";
					index = this.parameterCounter.scaleParameterCounter + 1;
					break;
			}

			System.String returnString = suffix + index;
			// The counter drops when parameters are removed and user names may already look
			// generated, so the first guess can be taken. The index then climbs until a free name
			// is found, so removing D2 out of D1..D3 and adding again tries "D3" and then settles
			// on "D4".
			if (findParameter(returnString) != null)
			{
				int newIndex = index;
				while (true)
				{
					returnString = suffix + (++newIndex);
					if (findParameter(returnString) == null)
						break;
				}
			}
			ErrorHandling.assert(findParameter(returnString) == null, "Newly generated parameter name not unique in the table !");
			return returnString;
		}

		/// <summary>
		/// Convenience method to remove the parameter from the ParameterMap.
		/// </summary>
		/// <param name="parameter"> the parameter to be removed </param>
		/// <returns> true if removal is correct, else false </returns>
		private bool removeParameterFromMap(IParameter parameter)
		{
			// The key is the uppercase of the parameter's current name, so this must be called
			// before the name is changed. The counter is decremented only when something was
			// actually removed.
			if (parameter != null && parameter.getName() != null &&
				this.parameterMap.remove(StringImpl.toUpperCase(parameter.getName())) != null)
			{
				this.parameterCounter.onRemoveParameter(parameter);
				return true;
			}
			return false;
		}

		/// <summary>
		///  Convenience method to replace the Variable name in the original equation.
		///  Used when the Parameter name changes.
		/// </summary>
		/// <param name="targetParameter"> </param>
		/// <param name="newName"> </param>
		private void replaceVariableNameInOriginalEquations(Parameter targetParameter, System.String newName)
		{

			System.String originalName = targetParameter.getName();
			java.util.Enumeration elements = this.parameterMap.elements();
			while (elements.hasMoreElements())
			{
				Parameter parameter = (Parameter) elements.nextElement();
				// The renamed parameter itself is skipped. Its own equation is left as it is.
				if (parameter != targetParameter)
					parameter.replaceVariableNameInOriginalEquation(originalName, newName, this.parser);
			}
		}

		public void dump()
		{
			dump(false);
		}
		public void dump(bool verbose)
		{
			java.lang.System.@out.println("===========================================================================================================================");
			java.lang.System.@out.println(" Total number of Parameters in Table : " + this.parameterMap.size());
			if (verbose)
			{
				java.util.Enumeration elements = this.parameterMap.elements();
				int index = 0;
				while (elements.hasMoreElements())
				{
					// In verbose mode each entry prints its own block under a numbered header.
					// Otherwise one row is printed per entry under the column headings.
					java.lang.System.@out.println(" Parameter [ " + index + " ]");
					Parameter entry = (Parameter) elements.nextElement();
					entry.dump(verbose);
					index++;
				}
			}
			else
			{
				// The spelling and spacing of these headings are printed exactly as written and
				// should stay aligned with what Parameter.dump prints.
				java.lang.System.@out.println("                                                     expression    varialbe                          is owner    ");
				java.lang.System.@out.println("                                                      entered      current      value            extern update    ");
				java.lang.System.@out.println("      name          type       original equation      by user       value       type      value  driven reqr.        owner : hash");
				java.lang.System.@out.println("--- --------- ---------------- ----------------- ----------------- ---------- -------- ---------- ----- ----- -------------------------");
				java.util.Enumeration elements = this.parameterMap.elements();
				int index = 0;
				while (elements.hasMoreElements())
				{
					// The row index is padded to 4 characters to match the "---" column.
					java.lang.System.@out.print(ApplicationContext.padString(index, 4));
					Parameter entry = (Parameter) elements.nextElement();
					entry.dump(verbose);
					index++;
				}
			}
			java.lang.System.@out.println("===========================================================================================================================");
		}

		/// <summary>
		/// Inner class for keeping track the number of each type of parameter 
		/// available in the parameter table. Objects of type ParameterTable.ParameterCounter  
		/// allow for the persistence of the corresponding count while avoiding the complexity in looping 
		/// through the parameterMap for each request, improving system performance.
		/// </summary>
		sealed class ParameterCounter
		{
			private void InitBlock(ParameterTable enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private ParameterTable enclosingInstance;
			/// <summary>
			/// The count for Distance Parameters
			/// </summary>
			public int distanceParameterCounter;
			/// <summary>
			/// The count for Angle Parameters
			/// </summary>
			public int angleParameterCounter;
			/// <summary> The count for Integer Parameters
			/// 
			/// </summary>
			public int integerParameterCounter;

			/// <summary> 
			/// The count for Scale Parameters
			/// </summary>
			public int scaleParameterCounter;

			/// <summary>
			/// Default Constructor.
			/// </summary>
			public ParameterCounter(ParameterTable enclosingInstance)
			{
				InitBlock(enclosingInstance);
				this.distanceParameterCounter = 0;
				this.angleParameterCounter = 0;
				this.integerParameterCounter = 0;
				this.scaleParameterCounter = 0;
			}

			/// <summary>
			/// Convenience method to update the count, when a parameter is added
			/// to the ParameterTable.
			/// </summary>
			/// <param name="parameter"> The parameter added.
			/// 
			/// </param>
			public void onAddParameter(IParameter parameter)
			{
				if (parameter != null)
				{
					switch (parameter.getType())
					{
						case IParametricsConstants.TYPE_DISTANCE: 
							this.distanceParameterCounter++;
							break;
						case IParametricsConstants.TYPE_ANGLE: 
							this.angleParameterCounter++;
							break;
						case IParametricsConstants.TYPE_INTEGER: 
							this.integerParameterCounter++;
							break;
						case IParametricsConstants.TYPE_SCALE: 
							this.scaleParameterCounter++;
							break;
					}
				}

				// The per-type counts must add up to the map size. A parameter of a type not
				// listed above adds nothing here and fails this check.
				ErrorHandling.assert(getCount() == enclosingInstance.getParameterCount(), "Parameter counting is async in the Parameter Table after adding parameter !");
			}

			/// <summary>
			/// Convenience method to update the count, when a parameter is removed
			/// from the ParameterTable.
			/// 
			/// </summary>
			/// <param name="parameter"> The parameter removed.
			/// 
			/// </param>
			public void onRemoveParameter(IParameter parameter)
			{
				if (parameter != null)
				{
					switch (parameter.getType())
					{
						case IParametricsConstants.TYPE_DISTANCE: 
							this.distanceParameterCounter--;
							break;
						case IParametricsConstants.TYPE_ANGLE: 
							this.angleParameterCounter--;
							break;
						case IParametricsConstants.TYPE_INTEGER: 
							this.integerParameterCounter--;
							break;
						case IParametricsConstants.TYPE_SCALE: 
							this.scaleParameterCounter--;
							break;
					}
				}

				ErrorHandling.assert(getCount() == enclosingInstance.getParameterCount(), "Parameter counting is async in the Parameter Table after removing parameter !");
			}

			/// <summary>
			/// Returns the cumulative count of all the parameters in the table.
			/// </summary>
			/// <returns> The cumulative parameters count.
			/// 
			/// </returns>
			private int getCount()
			{
				// This is the sum of the four per-type counts, which is compared with the map size
				// after every add and remove.
				int count = this.distanceParameterCounter
					+ this.angleParameterCounter
					+ this.integerParameterCounter
					+ this.scaleParameterCounter;
				return count;
			}

			/// <summary>
			/// Resets the counter instance.
			/// </summary>
			public void clear()
			{
				this.distanceParameterCounter = 0;
				this.angleParameterCounter = 0;
				this.integerParameterCounter = 0;
				this.scaleParameterCounter = 0;
			}
		}

		/// <summary>
		/// Inner class to the ParameterTable to help in returning a Restorer object
		/// when a parameter is removed.
		/// </summary>
		public class ParameterRestorer : Restorer
		{
			/// <summary>
			/// The parameter is put back into the table first, and only then is the owner's or
			/// design's undo step run.
			/// </summary>
			public override void restore()
			{
				enclosingInstance.restoreParameter(this.parameter);
				if (this.restorer != null)
					this.restorer.restore();
			}
			private void InitBlock(ParameterTable enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
			private ParameterTable enclosingInstance;
			/// <summary>
			/// The parameter removed from the table.
			/// </summary>
			public readonly Parameter parameter;

			/// <summary>
			/// The restorer returned by the parameter's owner on removal (if any)
			/// </summary>
			public readonly Restorer restorer;

			public ParameterRestorer(ParameterTable enclosingInstance, Parameter parameter, Restorer restorer)
			{
				InitBlock(enclosingInstance);
				this.parameter = parameter;
				this.restorer = restorer;
			}
		}
	}
}

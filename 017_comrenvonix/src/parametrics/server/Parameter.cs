/*
 * Holds one named, typed value that a constraint solver can drive. A parameter keeps either a
 * plain value or an equation over other parameters, along with its solver variable and a count of
 * references from its owner and from other parameters' equations that read it. setValue and
 * setEquation change that state: setEquation releases the old solver equation through remove(),
 * registers the new one with the table's context, and adds a reference to each parameter it reads.
 * After solving, updateVariable pulls the variable's current value back into value and flags the
 * owner, and updateOwner then asks the owner to reset its cached data. Subclasses decide which
 * values are valid and how a solver double maps back to a value.
 */
using System;

namespace com.renvonix.parametrics.server
{
	public abstract partial class Parameter : com.renvonix.net.collaboration.ReplicatableObject, com.renvonix.parametrics.IParameter
	{
		#region  Constructors
		
		/// <summary>
		/// Neither constructor sets a GUID or parses the equation. Until setEquation runs (through
		/// evaluate, restore or setValue), isValidConstant keeps its default false, so isValid()
		/// returns false.
		/// </summary>
		public Parameter(com.renvonix.parametrics.server.ParameterTable table, string name, string originalEquation, object value, int type)
		{
			this.table = table;
			this.name = name;
			this.value = value;
			this.originalEquation = originalEquation;
			this.type = type;
		}
		
		/// <summary>
		/// Also stores the text the user typed, which getExpression returns while the parameter is
		/// not externally driven.
		/// </summary>
		public Parameter(com.renvonix.parametrics.server.ParameterTable table, string name, string originalEquation, object value, string expressionEnteredByUser, int type)
		{
			this.table = table;
			this.name = name;
			this.value = value;
			this.originalEquation = originalEquation;
			this.type = type;
			this.expressionEnteredByUser = expressionEnteredByUser;
		}

		/// <summary>
		/// The factory methods build a parameter with no table, so it has no solver variable or
		/// equation until setTable is called. The GUID is set while the field is still null, so
		/// setGuid does not assert.
		/// </summary>
		public static com.renvonix.parametrics.server.AngleParameter newAngleParameter(string name, string equation, com.renvonix.geometry.AngleUV value, com.renvonix.utils.Guid guid)
		{
			var angleParameter = new com.renvonix.parametrics.server.AngleParameter(null, name, equation, value);
			angleParameter.setGuid(guid);
			return angleParameter;
		}
		
		/// <summary>
		/// Unlike the distance and scale factories, this one takes the type code from the caller.
		/// </summary>
		public static com.renvonix.parametrics.server.DoubleParameter newDoubleParameter(string name, string equation, java.lang.Double value, com.renvonix.utils.Guid guid, int type)
		{
			var doubleParameter = new com.renvonix.parametrics.server.DoubleParameter(null, name, equation, value, type);
			doubleParameter.setGuid(guid);
			return doubleParameter;
		}
		
		public static com.renvonix.parametrics.server.DoubleParameter newDistanceParameter(string name, string equation, java.lang.Double value, com.renvonix.utils.Guid guid)
		{
			var distanceParameter = new com.renvonix.parametrics.server.DoubleParameter(null, name, equation, value, com.renvonix.parametrics.IParameter.DISTANCE);
			distanceParameter.setGuid(guid);
			return distanceParameter;
		}
		
		public static com.renvonix.parametrics.server.IntegerParameter newIntegerParameter(string name, string equation, java.lang.Integer value, com.renvonix.utils.Guid guid)
		{
			var intParam = new com.renvonix.parametrics.server.IntegerParameter(null, name, equation, value);
			intParam.setGuid(guid);
			return intParam;
		}
		
		public static com.renvonix.parametrics.server.DoubleParameter newScaleParameter(string name, string equation, java.lang.Double value, com.renvonix.utils.Guid guid)
		{
			var doubleParameter = new com.renvonix.parametrics.server.DoubleParameter(null, name, equation, value, com.renvonix.parametrics.IParameter.SCALE);
			doubleParameter.setGuid(guid);
			return doubleParameter;
		}
		#endregion
		public abstract double getDoubleValue();
		
		/// <summary>
		/// Editable only while not externally driven, because a driven parameter takes its value
		/// from the external driver.
		/// </summary>
		public virtual bool canEdit()
		{
			return !isExternallyDriven();
		}
		
		/// <summary>
		/// True only when no references are held: there is no owner (setOwner adds one) and no
		/// other parameter's equation reads this one (setEquation adds one each).
		/// </summary>
		public bool canRemove()
		{
			var dummyInt = 0;
			dummyInt = (reference > 0)?0:1;
			return dummyInt != 0;
		}
		
		/// <summary>
		/// With no equation, the stored value is compared with Equals. With an equation, the
		/// equation text is compared against the argument instead.
		/// </summary>
		public bool equalsValue(object @object)
		{
			return originalEquation == null?value.Equals(@object):com.ms.vjsharp.lang.StringImpl.equals(originalEquation, @object);
		}
		
		public string getComment()
		{
			return comment;
		}
		
		
		/// <summary>
		/// Returns 1 for DISTANCE and 0 for every other type. getVariable and setType pass this
		/// value to the solver variable as its dimensionality.
		/// </summary>
		public virtual double getDistanceDimensionalityValue()
		{
			double vjBridgeReturnVal;
			if (type == com.renvonix.parametrics.IParameter.DISTANCE)
				vjBridgeReturnVal = 1;
			else
				vjBridgeReturnVal = 0;
			return vjBridgeReturnVal;
		}

		
		public string getEquation()
		{
			return originalEquation;
		}
		
		/// <summary>
		/// For a driven parameter, joins the display reference and the source item id with one
		/// space; for example, 'Part1' and 'W' give 'Part1 W'. Returns null when either part is
		/// missing.
		/// </summary>
		public string getExpression()
		{
			string expression;
			if (isExternallyDriven())
			{
				var docName = getExternalDriver().getSourceDocumentID();
				string itemName = null;
				try
				{
					var refParse = new com.renvonix.repository.ReferenceParser(docName);
					itemName = refParse.getReferenceForDisplay();
				}
				catch (System.Exception vjEx)
				{
					java.lang.Throwable throwableFake1;
					throwableFake1 = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(vjEx);
					
					// If ReferenceParser throws, the raw source document id is used, so the
					// expression is still available when the id cannot be parsed for display.
					itemName = docName;
				}
				
				
				var drivenParameterItemId = getExternalDriver().getSourceItemID();
				if (itemName != null && drivenParameterItemId != null)
					expression = itemName + " " + drivenParameterItemId;
				else
					expression = null;
			}
			else
				expression = expressionEnteredByUser;
			return expression;
		}
		
		public ExternalParameterDriver getExternalDriver()
		{
			return externalDriver;
		}
		
		public com.renvonix.utils.Guid getGuid()
		{
			return guid;
		}
		
		public string getName()
		{
			return name;
		}
		
		
		public int getType()
		{
			return type;
		}
		
		public int getUnits()
		{
			return units;
		}

		public virtual java.lang.Boolean getOwnerUpdateRequired()
		{
			return new java.lang.Boolean(ownerUpdateRequired);
		}
		
		public virtual void setOwnerUpdateRequired(java.lang.Boolean targetVal)
		{
			ownerUpdateRequired = targetVal.booleanValue();
		}
		
		public virtual string getUserExpression()
		{
			return expressionEnteredByUser;
		}
		
		
		public object getValue()
		{
			return value;
		}
		
		public bool hasDependencies()
		{
			// Any reference counts here, including the one held by an owner. For example, an owned
			// parameter that no equation reads has reference 1 and returns true.
			var TempboolReturnVal = reference > 0;
			return TempboolReturnVal;
		}
		
		public bool hasEquationDependencies()
		{
			// Needs at least two references. For example, an owner plus one equation that reads
			// this parameter gives 2. A parameter with no owner and one reader gives 1 and returns
			// false.
			var TempboolReturnVal = reference > 1;
			return TempboolReturnVal;
		}
		
		public bool hasEquation()
		{
			var dummyInt = 0;
			dummyInt = (originalEquation != null)?1:0;
			return dummyInt != 0;
		}
		
		public bool hasOwner()
		{
			int dummyInt = System.Convert.ToInt32((owner != null));
			return (dummyInt != 0);
		}
		
		public virtual bool isExternallyDriven()
		{
			return driven;
		}
		
		/// <summary>
		/// When an equation is parsed, its own validity is used. Otherwise isValidConstant decides,
		/// and after setEquation it is false only if the last parse threw.
		/// </summary>
		public bool isValid()
		{
			return parsedEquation == null?isValidConstant:parsedEquation.isValid();
		}
		
		
		/// <summary>
		/// Re-parses the stored equation text, which also releases and re-adds references. With a
		/// null equation, it only re-seeds the solver variable.
		/// </summary>
		public void evaluate()
		{
			setEquation(originalEquation);
		}
		
		/// <summary>
		/// Collects the parameters whose solver variables occur in the parsed equation, skipping
		/// this parameter itself (the left side of 'name = equation'). The result is empty when no
		/// equation is parsed, as happens for constant equations.
		/// </summary>
		public virtual com.fenvovio.jgl.Sequence getImmediateParents()
		{
				com.fenvovio.jgl.Sequence allParametersInEquation = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.Sequence variables;
				com.fenvovio.jgl.ForwardIterator iterator;
				com.renvonix.parametrics.server.Parameter param;
				com.renvonix.constraint.server.Variable curVariable;
				
				if (parsedEquation != null)
					{
						variables = parsedEquation.getVariables();
						
						iterator = variables.start();
						while (iterator.hasMoreElements())
							{
								curVariable = (com.renvonix.constraint.server.Variable) (iterator.get());
								param = table.findParameterForVariable(curVariable);
								if (param != null && param != this)
									allParametersInEquation.add(param);
								iterator.advance();
							}
					}
				
				return allParametersInEquation;
		}
		
		public com.renvonix.parametrics.IParameterOwner getOwner()
		{
			return owner;
		}
		
		public com.renvonix.parametrics.server.ParameterTable getTable()
		{
			return table;
		}
		
		public virtual bool isEquationSet()
		{
			return equationIsSet;
		}
		
		/// <summary>
		/// Only the text changes. The solver equation built from the old text stays in place until
		/// evaluate or restore calls setEquation again.
		/// </summary>
		public virtual void replaceVariableNameInOriginalEquation(string oldName, string newName, com.renvonix.constraint.server.EquationParser equationParser)
		{
				if (originalEquation != null)
					{
						var newEquation = equationParser.replaceVariableName(originalEquation, oldName, newName);
						originalEquation = newEquation;
					}
		}
		
		
		public void setComment(string comment)
		{
			this.comment = comment;
		}
		
		public void setUserExpression(string expressionEnteredByUser)
		{
			this.expressionEnteredByUser = expressionEnteredByUser;
		}
		
		public void setExternallyDriven(bool isExternallyDriven)
		{
			// The assignment stores the new flag. Clearing the flag also drops the driver; setting
			// it to true leaves any existing driver in place.
			if (!(driven = isExternallyDriven))
				externalDriver = null;
		}
		
		public void setExternalDriver(com.renvonix.parametrics.ExternalParameterDriver externalDriver)
		{
			this.externalDriver = externalDriver;
		}
		
		public void setGuid(com.renvonix.utils.Guid guid)
		{
			// A second GUID is refused: the assert fires and the first GUID stays.
			if (this.guid != null)
				com.renvonix.utils.ErrorHandling.assert(false, "PARAMETER ALREADY HAS A GUID SET !");
			else
				this.guid = guid;
		}
		
		public void setOwner(com.renvonix.parametrics.IParameterOwner owner)
		{
			// The owner holds one reference. Gaining the first owner adds it and losing the owner
			// removes it. Switching directly from one owner to another leaves the count unchanged.
			if (this.owner == null && owner != null)
				addReference();
			if (this.owner != null && owner == null)
				removeReference();
			this.owner = owner;
		}
		
		/// <summary>
		/// Only stores the table. An existing variable or parsed equation was created through the
		/// previous table's context and is kept as it is.
		/// </summary>
		public virtual void setTable(com.renvonix.parametrics.server.ParameterTable inputTable)
		{
			table = inputTable;
		}
		
		public virtual void setType(int inputType)
		{
			type = inputType;
			// Keeps an existing solver variable's dimensionality in step with the new type; for
			// example, switching to DISTANCE sets it to 1.
			if (variable != null)
				variable.setDimensionalityValue(getDistanceDimensionalityValue());
		}
		

		public void setUnits(int units)
		{
			this.units = units;
		}
		
		public void setValue(object value)
		{
			// Strings are equations. They are re-parsed only when the text differs from the stored
			// equation ignoring case, or when the parameter is invalid. So re-entering 'A*2' as
			// 'a*2' does nothing on a valid parameter.
			if (value is System.String)
			{
				var valueAsString = (string) value;
				if (!com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(valueAsString,originalEquation) || !isValid())
					setEquation((string) value);
			}
			else if (isExternallyDriven() && value is com.renvonix.parametrics.DrivenParameterDataHolder)
			{
				var driverDataHolder = (com.renvonix.parametrics.DrivenParameterDataHolder) value;
				
				if (driverDataHolder != null)
				{
					if (driverDataHolder.getExternalDriver() != null)
					{
						// A holder with a driver replaces the driver. It also supplies the value
						// when the subclass accepts it; a rejected value keeps the old one, but
						// the equation is still cleared below.
						externalDriver = driverDataHolder.getExternalDriver();
						
						var targetValue = driverDataHolder.getParameterValue();
						if (isValueValid(targetValue))
						{
							if (!targetValue.Equals(this.value) || originalEquation != null)
								this.value = targetValue;
						}
					}
					else
					{
						// A holder without a driver leaves the parameter with neither a driver nor
						// a value.
						externalDriver = null;
						this.value = null;
					}
					// A driven parameter keeps no equation here. setEquation(null) also seeds the
					// solver variable when a value remains.
					setEquation(null);
				}
			}
			else if (isValueValid(value))
			{
				// An equal value is still taken when an equation exists, so that setting a plain
				// value drops the equation. An equal value with no equation changes nothing, not
				// even the owner flag. Values the subclass rejects are ignored.
				if (!value.Equals(this.value) || originalEquation != null)
				{
					this.value = value;
					setEquation(null);
				}
			}
		}
		
		public virtual void terminate()
		{
			// remove() has to run while table is still set, because it uses the table to find the
			// parameters whose references it gives back.
			remove();
			reference = 0;
			owner = null;
			value = null;
			variable = null;
			table = null;
			originalEquation = null;
		}
		
		public virtual void dump()
		{
			dump(false);
		}
		
		/// <summary>
		/// The short form prints one row of fixed-width columns: name 10, class 17, equation 18,
		/// user expression 18, variable 11, value kind 9, value 11, driven 6, owner flag 6, owner
		/// 25. The verbose form prints one labelled line per field.
		/// </summary>
		public virtual void dump(bool verbose)
		{
			if (!verbose)
			{
				var dumpParamString = "";
				dumpParamString = dumpParamString + com.renvonix.utils.ApplicationContext.padString(name, 10);
				dumpParamString = dumpParamString + com.renvonix.utils.ApplicationContext.padString(com.renvonix.utils.ApplicationContext.getShortClassName(this), 17);
				
				if (originalEquation != null)
					dumpParamString = dumpParamString + com.renvonix.utils.ApplicationContext.padString(originalEquation, 18);
				else
					dumpParamString = dumpParamString + com.renvonix.utils.ApplicationContext.padString("null", 18);
				if (expressionEnteredByUser != null)
					dumpParamString = dumpParamString + com.renvonix.utils.ApplicationContext.padString(expressionEnteredByUser, 18);
				else
					dumpParamString = dumpParamString + com.renvonix.utils.ApplicationContext.padString("null", 18);
				
				if (variable != null)
					dumpParamString = dumpParamString + com.renvonix.utils.ApplicationContext.padString(variable.getCurrentValue(), 11);
				else
					dumpParamString = dumpParamString + com.renvonix.utils.ApplicationContext.padString("null", 11);
				
				if (value is java.lang.Double)
				{
					dumpParamString = dumpParamString + com.renvonix.utils.ApplicationContext.padString("Double", 9);
					dumpParamString = dumpParamString + com.renvonix.utils.ApplicationContext.padString((java.lang.Double) value, 11);
				}
				else if (value is java.lang.Integer)
				{
					dumpParamString = dumpParamString + com.renvonix.utils.ApplicationContext.padString("Integer", 9);
					dumpParamString = dumpParamString + com.renvonix.utils.ApplicationContext.padString((java.lang.Integer) value, 11);
				}
				else if (value is com.renvonix.geometry.AngleUV)
				{
					dumpParamString = dumpParamString + com.renvonix.utils.ApplicationContext.padString("Degrees", 9);
					dumpParamString = dumpParamString + com.renvonix.utils.ApplicationContext.padString(((com.renvonix.geometry.AngleUV) value).getDegrees(), 11);
				}
				else if (value == null)
				{
					dumpParamString = dumpParamString + com.renvonix.utils.ApplicationContext.padString("null", 9);
					dumpParamString = dumpParamString + com.renvonix.utils.ApplicationContext.padString(" ", 11);
				}
				
				dumpParamString = dumpParamString + com.renvonix.utils.ApplicationContext.padString(isExternallyDriven(), 6);
				dumpParamString = dumpParamString + com.renvonix.utils.ApplicationContext.padString(ownerUpdateRequired, 6);
				dumpParamString = dumpParamString + com.renvonix.utils.ApplicationContext.padString(com.renvonix.utils.ApplicationContext.getShortClassNameAndHash(owner), 25);
				
				java.lang.System.@out.println(dumpParamString);
			}
			else
			{
				java.lang.System.@out.println(new java.lang.StringBuffer().append("     name                 = ").append(name).ToString());
				java.lang.System.@out.println(new java.lang.StringBuffer().append("     type                 = ").append(com.ms.vjsharp.lang.ObjectImpl.getClass(this).getName()).ToString());
				
				if (originalEquation != null)
					java.lang.System.@out.println(new java.lang.StringBuffer().append("     originalEquation = ").append(originalEquation).ToString());
				else
					java.lang.System.@out.println("     originalEquation = \" \" ");
				
				if (variable != null)
					java.lang.System.@out.println(new java.lang.StringBuffer().append("     variable.currentValue = ").append(variable.getCurrentValue()).ToString());
				else
					java.lang.System.@out.println("     variable = null ");
				
				if (value is java.lang.Double)
					java.lang.System.@out.println(new java.lang.StringBuffer().append("     value is Double : doubleValue() = ").append(((java.lang.Double) value).doubleValue()).ToString());
				else if (value is java.lang.Integer)
					java.lang.System.@out.println(new java.lang.StringBuffer().append("     value is Integer : intValue() = ").append(((java.lang.Integer) value).intValue()).ToString());
				else if (value is com.renvonix.geometry.AngleUV)
					java.lang.System.@out.println(new java.lang.StringBuffer().append("     value is AngleUV : getDegrees() = ").append(((com.renvonix.geometry.AngleUV) value).getDegrees()).ToString());
				else if (value == null)
					java.lang.System.@out.println("     value is null ");
				
				java.lang.System.@out.println(new java.lang.StringBuffer().append("Units(for numerical values only) = ").append(units).ToString());
				java.lang.System.@out.println(new java.lang.StringBuffer().append("Comment = ").append(comment).ToString());
				
				java.lang.System.@out.println(new java.lang.StringBuffer().append("Externally Driven = ").append(isExternallyDriven()).ToString());
				java.lang.System.@out.println(new java.lang.StringBuffer().append("     External Driver     = ").append(getExternalDriver()).ToString());
				java.lang.System.@out.println(new java.lang.StringBuffer().append("     ownerUpdateRequired = ").append(ownerUpdateRequired).ToString());
				java.lang.System.@out.println(new java.lang.StringBuffer().append("     owner               = ").append(owner).ToString());
			}
		}
		
		public void updateOwner()
		{
				// Without an owner the flag stays set, so a later updateOwner after setOwner still
				// sends the reset.
				if (ownerUpdateRequired && owner != null)
					{
						owner.resetCachedData();
						ownerUpdateRequired = false;
					}
		}
		
		public void cancelOwnerUpdate()
		{
			// Clears the flag without notifying the owner, so its cached data is left as it is.
			ownerUpdateRequired = false;
		}

		#region  Helper methods
		
		public com.renvonix.constraint.server.Variable getVariable()
		{
				// The variable is created once, on first request, and only when a table exists;
				// without a table this returns null. It starts at the current value; for example,
				// an IntegerParameter holding 5 gets an integer variable starting at 5.0.
				if (variable == null)
					{
						if (getType() == com.renvonix.parametrics.IParameter.INTEGER)
						{
							if (table != null)
								variable = table.getContext().newIntegerVariable(asDoubleValue());
						}
						else
						{
							if (table != null)
								variable = table.getContext().newVariable(asDoubleValue());
						}
						
						if (variable != null)
							variable.setDimensionalityValue(getDistanceDimensionalityValue());
					}
				
				return variable;
		}
		
		public void remove()
		{
				// Undoes what setEquation added. Each other parameter read by the equation loses
				// one reference, and then the equation is taken out of the solver context.
				if (parsedEquation != null)
					{
						com.fenvovio.jgl.ForwardIterator iterator = parsedEquation.getTerms().start();
						while (!iterator.atEnd())
							{
								var term = (com.renvonix.constraint.server.EquationTerm) iterator.nextElement();
								var variable = term.getVariable();
								if (variable != null)
									{
										var param = table.findParameterForVariable(variable);
										if (param != null && param != this)
											param.removeReference();
									}
							}
						parsedEquation.remove();
						parsedEquation = null;
					}
		}
		
		public void restore()
		{
			setEquation(originalEquation);
		}

		/// <summary>
		/// Sets the equation text; null clears it and keeps the value. An equation that reads no
		/// parameter gives the value at once. Any other goes to the solver as "name = equation",
		/// and each parameter it names gains the reference that remove() gives back.
		/// </summary>
		private void setEquation(string equation)
		{
			// Releasing the old equation first keeps the reference counts right when one equation
			// is replaced by another that reads different parameters.
			remove();
			originalEquation = equation;
			// These flags change even if parsing fails below. In that case the catch turns
			// isValidConstant back to false.
			equationIsSet = true;
			ownerUpdateRequired = true;
			isValidConstant = true;
			if (equation == null || table == null)
			{
				// A plain value is what the solver starts from, so evaluateAll keeps it.
				if (variable != null && value != null)
					variable.setInitialValue(asDoubleValue());
				return;
			}
			// The right side is parsed on its own first, only to find out whether it reads any
			// variable.
			var parser = table.getParser();
			try
			{
				parser.parseRightSide(equation);
				var readsParameters = false;
				var iterator = parser.getNonLinearTerms().start();
				// The loop has no braces: its body is just this if, and nextElement advances the
				// iterator.
				while (!iterator.atEnd())
					if (((com.renvonix.constraint.server.NonLinearEquationTerm) iterator.nextElement()).getVariable() != null)
						readsParameters = true;
				// A constant such as '2*3' is evaluated here to 6 and converted by
				// getEquationResult; for example, an IntegerParameter stores Integer 6. No solver
				// equation is kept, so parsedEquation stays null.
				if (!readsParameters)
				{
					value = getEquationResult(new com.renvonix.constraint.server.NonLinearEquationConsort(parser.getNonLinearTerms()).calculateRightSide());
					if (variable != null)
						variable.setInitialValue(asDoubleValue());
					return;
				}
				// This parameter goes on the left, so the solver drives its own variable. For
				// example, name 'w' and equation 'h*2' give 'w = h*2'.
				parser.parse(name + " = " + equation);
				// A linear equation goes in as terms plus a constant; anything else goes in as
				// non-linear terms.
				parsedEquation = parser.isLinear() ? table.getContext().addLinearEquation(parser.getLinearTerms(), parser.getConstant()) : table.getContext().addNonLinearEquation(parser.getNonLinearTerms());
				iterator = parsedEquation.getTerms().start();
				while (!iterator.atEnd())
				{
					var term = (com.renvonix.constraint.server.EquationTerm) iterator.nextElement();
					var param = term.getVariable() == null ? null : table.findParameterForVariable(term.getVariable());
					// This parameter's own term is skipped, so only the parameters it reads gain a
					// reference, which matches what remove() takes back.
					if (param != null && param != this)
						param.addReference();
				}
			}
			catch (System.Exception)
			{
				// Any exception leaves the new text stored in originalEquation but makes isValid()
				// report false while no equation is parsed.
				isValidConstant = false;
			}
		}
		
		public void setName(string name)
		{
			this.name = name;
			// A rename marks the owner for refresh. Other parameters' equation text is changed
			// only through replaceVariableNameInOriginalEquation.
			ownerUpdateRequired = true;
		}
		
		public void updateVariable(bool updateOwner)
		{
				// Needs a table, since getVariable returns null without one. The solver value is
				// mapped back through getEquationResult; for example, an IntegerParameter whose
				// variable reads 4.0 gets Integer 4. The owner flag is set only when the value
				// actually changes.
				var targetValue = getEquationResult(getVariable().getCurrentValue());
				if (!value.Equals(targetValue))
					{
						value = targetValue;
						ownerUpdateRequired = true;
					}
				// With false, the owner stays flagged for a later updateOwner call.
				if (updateOwner)
					this.updateOwner();
		}
		
		public abstract double asDoubleValue();
		
		public abstract object getEquationResult(double result);
		
		public abstract bool isValueValid(object value);
		
		private void addReference()
		{
			reference++;
		}
		
		private void removeReference()
		{
			// The count stops at zero, so an extra release has no effect.
			if (reference > 0)
				reference--;
		}

		
		#endregion
		#region  VJ++ Helpers
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public override object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		
		#endregion
		
		#region VJ++ Translation Members
		/// <summary>
		/// Used as the left side of the solver equation 'name = equation'.
		/// </summary>
		private string name;
		/// <summary>
		/// Equation text as last set; null while the parameter holds a plain or driven value.
		/// </summary>
		private string originalEquation;
		private string expressionEnteredByUser;
		/// <summary>
		/// Boxed value whose type the subclass checks in isValueValid; for example,
		/// java.lang.Integer for IntegerParameter.
		/// </summary>
		private object value;
		private com.renvonix.utils.Guid guid;
		/// <summary>
		/// Empty rather than null until setComment is called.
		/// </summary>
		private string comment = "";
		private int units;
		private com.renvonix.parametrics.ExternalParameterDriver externalDriver;
		/// <summary>
		/// Fields from here on are marked NonSerialized, so a serializer that honours the attribute
		/// leaves them out. They come back at their defaults: null references, zero counts and
		/// false flags.
		/// </summary>
		[System.NonSerialized(), com.ms.vjsharp.cor.JavaFlags(130)]
		private com.renvonix.parametrics.server.ParameterTable table;
		[System.NonSerialized(), com.ms.vjsharp.cor.JavaFlags(130)]
		private com.renvonix.parametrics.IParameterOwner owner;
		[System.NonSerialized(), com.ms.vjsharp.cor.JavaFlags(130)]
		private int type;
		[System.NonSerialized(), com.ms.vjsharp.cor.JavaFlags(130)]
		private int reference;
		[System.NonSerialized(), com.ms.vjsharp.cor.JavaFlags(130)]
		private bool driven;
		[System.NonSerialized(), com.ms.vjsharp.cor.JavaFlags(130)]
		private com.renvonix.constraint.server.Variable variable;
		[System.NonSerialized(), com.ms.vjsharp.cor.JavaFlags(130)]
		private com.renvonix.constraint.server.Equation parsedEquation;
		[System.NonSerialized(), com.ms.vjsharp.cor.JavaFlags(130)]
		private bool isValidConstant;
		[System.NonSerialized(), com.ms.vjsharp.cor.JavaFlags(130)]
		private bool equationIsSet;
		[System.NonSerialized(), com.ms.vjsharp.cor.JavaFlags(130)]
		private bool ownerUpdateRequired;
		#endregion
	}
}

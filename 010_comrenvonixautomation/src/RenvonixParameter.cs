/*
 * Wraps one engine parameter as a COM-visible automation object, reading and writing its name,
 * comment, equation, value, units and external-driver source through the owning session's
 * engineering session. Most getters first ask the session whether this wrapper is still valid, and
 * return null, an empty string, 0.0 or -1 when it is not. Every setter requires a parameter
 * transaction the caller has already opened, while Remove opens and closes its own. Getters
 * convert the stored model value to display units with convertUnits; the Value setter formats the
 * number with a unit suffix and parses it back through getParameterValue. Failures are raised as
 * ExceptionMap custom errors built from the error-code constants, or handed to handleException as
 * a wrapped throwable.
 */
using System;
using System.Runtime.InteropServices;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.renvonix.utils;
using com.renvonix.net;
namespace com.renvonix.automation
{
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class RenvonixParameter : com.ms.com.IUnknown, ValreVo.IADParameter, IAdapter
	{
		/// <summary>
		/// Keeps the three references as given; nothing is validated here, and later calls depend
		/// on session being non-null for the validity and transaction checks.
		/// </summary>
		public RenvonixParameter(RenvonixRoot root, RenvonixSession session, com.renvonix.parametrics.IParameter parameter)
		{
			this.root = root;
			this.session = session;
			this.parameter = parameter;
		}
		/// <summary>
		/// Reads return null for an invalid wrapper; writes go straight to the engineering session
		/// without a validity check, but only inside an open transaction.
		/// </summary>
		virtual public String comment
		{
			get
			{
				return isObjectValid()?parameter.getComment():null;
			}
			set
			{
				if (!openedTransactionAvailable())
				{
					throw ExceptionMap.getSingleton().getCustomException(ERR_TRANSACTION_REQUIRED);
				}
				session.getEngineeringSession().setParameterComment(parameter, value);
			}
		}
		/// <summary>
		/// For a driven parameter the expression takes priority over the equation; otherwise the
		/// equation is returned, or an empty string when it is null.
		/// </summary>
		virtual public String Equation
		{
			get
			{
				if (isObjectValid() && parameter.isExternallyDriven() && parameter.getExternalDriver() != null)
				{
					return (parameter.getExpression() == null)?parameter.getEquation():parameter.getExpression();
				}
				return (parameter.getEquation() == null)?strDefaultString:parameter.getEquation();
			}
			set
			{
				// The workspace is narrowed through the Orb before any check, because both the
				// parser chosen below and getParameterValue need it.
				com.renvonix.engineering.server.EngineeringWorkspace workspace = (com.renvonix.engineering.server.EngineeringWorkspace)Orb.getSingleton().narrow(session.getEngineeringSession().getEngineeringWorkspace());
				com.renvonix.engineering.MeasurementParser parser = null;
				object newVal = null;
				// Null is treated as an empty equation rather than rejected.
				if (value == null)
				{
					value = strDefaultString;
				}
				if (!openedTransactionAvailable())
				{
					throw ExceptionMap.getSingleton().getCustomException(ERR_TRANSACTION_REQUIRED);
				}
				// An externally driven parameter gets its value from its driver, so editing its
				// equation is refused outright.
				if (parameter.isExternallyDriven())
				{
					throw ExceptionMap.getSingleton().getCustomException(ERR_UNSUPPORTED);
				}
				// Anything thrown inside this block, including the untyped-parameter error from
				// the switch, is replaced by the equation-not-parsable error; the transaction and
				// external checks above surface unchanged.
				try
				{
					if (isObjectValid())
					{
						switch (this.ParameterType)
						{
							
							case ValreVo.ADParameterType.ADParameterTypeLinear
  :
								parser = new LinearEquationParser(this, workspace);
								break;
							
							case ValreVo.ADParameterType.ADParameterTypeAngular
  :
								parser = new AngularEquationParser(this, workspace);
								break;
							
							
							// Integer and rational parameters leave parser null, so
							// getParameterValue parses them directly and, on failure, stores the
							// raw text pair without preprocessing.
							case ValreVo.ADParameterType.ADParameterTypeInteger
  :
							
							case ValreVo.ADParameterType.ADParameterTypeRational
  :
								// Handled in getParameterValue.
								break;
							
							default:
							{
								throw ExceptionMap.getSingleton().getCustomException(ERR_PARAM_UNTYPED);
							}
							
						}
						// The result is a typed value, or a Pair of strings when direct parsing
						// yields null; either form is passed unchanged to setParameterValue.
						newVal = getParameterValue(parameter, value, parser, workspace);
						session.getEngineeringSession().setParameterValue(parameter, newVal);
					}
				}
				catch (Exception)
				{
					throw ExceptionMap.getSingleton().getCustomException(ERR_PARAM_EQUATION_NOT_PARSABLE);
				}
			}
		}
		/// <summary>
		/// Reports false for an invalid wrapper; the setter switches the parameter between driven
		/// and independent with no validity check.
		/// </summary>
		virtual public bool ExternallyDriven
		{
			get
			{
				return isObjectValid()?parameter.isExternallyDriven():false;
			}
			set
			{
				if (!openedTransactionAvailable())
				{
					throw ExceptionMap.getSingleton().getCustomException(ERR_TRANSACTION_REQUIRED);
				}
				session.getEngineeringSession().setParameterAsExternal(parameter, value);
			}
		}
		/// <summary>
		/// Renaming checks syntax first, then uniqueness, then lets the session apply the change.
		/// </summary>
		virtual public String Name
		{
			get
			{
				return isObjectValid()?parameter.getName():null;
			}
			set
			{
				if (!openedTransactionAvailable())
				{
					throw ExceptionMap.getSingleton().getCustomException(ERR_TRANSACTION_REQUIRED);
				}
				if (isObjectValid())
				{
					if (!com.renvonix.parametrics.ParametricsHelper.isNameValid(value))
					{
						throw ExceptionMap.getSingleton().getCustomException(ERR_PARAM_INVALID_NAME);
					}
					// Re-assigning the current name is allowed; only a different name that
					// findParameter already resolves counts as a clash.
					if (!parameter.getName().Equals(value) && session.getEngineeringSession().findParameter(value) != null)
					{
						throw ExceptionMap.getSingleton().getCustomException(ERR_PARAM_NAME_USED);
					}
					try
					{
						session.getEngineeringSession().setParameterName(parameter, value);
					}
					catch (Exception)
					{
						// Any failure from the session while renaming is reported as an invalid
						// name.
						throw ExceptionMap.getSingleton().getCustomException(ERR_PARAM_INVALID_NAME);
					}
				}
				else
				{
					// An invalid wrapper is reported with the same invalid-name error instead of a
					// separate error.
					throw ExceptionMap.getSingleton().getCustomException(ERR_PARAM_INVALID_NAME);
				}
			}
		}
		/// <summary>
		/// The engine's integer type code is cast straight to the automation enum, with no range
		/// check.
		/// </summary>
		virtual public ValreVo.ADParameterType ParameterType
		{
			get
			{
				if (isObjectValid())
				{
					return (ValreVo.ADParameterType)parameter.getType();
				}
				// -1 marks an invalid wrapper; the Equation and Value setters send it to their
				// default branch and raise the untyped error.
				return (ValreVo.ADParameterType)(- 1);
			}
		}
		virtual public ValreVo.IADRoot Root
		{
			get
			{
				return isObjectValid()?root:null;
			}
		}
		/// <summary>
		/// Returns the driver's document id only when the parameter is driven and has a driver;
		/// every other case, an invalid wrapper included, gives an empty string.
		/// </summary>
		virtual public String SourceDocumentID
		{
			get
			{
				return isObjectValid()?parameter.isExternallyDriven() && parameter.getExternalDriver() != null?parameter.getExternalDriver().getSourceDocumentID():strDefaultString:strDefaultString;
			}
			set
			{
				if (!openedTransactionAvailable())
				{
					throw ExceptionMap.getSingleton().getCustomException(ERR_TRANSACTION_REQUIRED);
				}
				if (isObjectValid())
				{
					if (parameter.isExternallyDriven())
					{
						// A null id is refused here with the not-external error, while the
						// SourceItemID setter ignores null.
						if (value != null)
						{
							com.renvonix.parametrics.ExternalParameterDriver theDriver = parameter.getExternalDriver();
							com.renvonix.parametrics.ExternalParameterDriver newDriver;
							if (theDriver != null)
							{
								// Setting the same id again returns without touching the session.
								if (value.Equals(theDriver.getSourceDocumentID()))
								{
									return ;
								}
								// When a value and an item id both exist, the new driver keeps the
								// item id and the current value is re-stored inside a
								// DrivenParameterDataHolder bound to that new driver.
								if (parameter.getValue() != null && theDriver.getSourceItemID() != null)
								{
									newDriver = new com.renvonix.parametrics.ExternalParameterDriver(value, theDriver.getSourceItemID());
									session.getEngineeringSession().setParameterDriver(parameter, newDriver);
									session.getEngineeringSession().setParameterValue(parameter, new com.renvonix.parametrics.DrivenParameterDataHolder(parameter.getValue(), newDriver));
									return ;
								}
								// With an item id but no value, only the driver is replaced.
								if (theDriver.getSourceItemID() != null)
								{
									newDriver = new com.renvonix.parametrics.ExternalParameterDriver(value, theDriver.getSourceItemID());
									session.getEngineeringSession().setParameterDriver(parameter, newDriver);
									return ;
								}
							}
							// Reached when there is no driver or it has no item id; the new driver
							// carries just the document id.
							newDriver = new com.renvonix.parametrics.ExternalParameterDriver(value, null);
							session.getEngineeringSession().setParameterDriver(parameter, newDriver);
						}
						else
						{
							// An invalid wrapper skips this whole block silently, so no error is
							// raised for it.
							throw ExceptionMap.getSingleton().getCustomException(ERR_PARAM_NOT_EXTERNAL);
						}
					}
					else
					{
						throw ExceptionMap.getSingleton().getCustomException(ERR_PARAM_NOT_EXTERNAL);
					}
				}
			}
		}
		/// <summary>
		/// Mirrors SourceDocumentID with the roles swapped: the item id is replaced and the
		/// driver's document id is kept.
		/// </summary>
		virtual public String SourceItemID
		{
			get
			{
				return isObjectValid()?parameter.isExternallyDriven() && parameter.getExternalDriver() != null?parameter.getExternalDriver().getSourceItemID():strDefaultString:strDefaultString;
			}
			set
			{
				if (!openedTransactionAvailable())
				{
					throw ExceptionMap.getSingleton().getCustomException(ERR_TRANSACTION_REQUIRED);
				}
				if (isObjectValid())
				{
					if (parameter.isExternallyDriven())
					{
						// A null item id falls through and changes nothing, unlike the document-id
						// setter, which throws.
						if (value != null)
						{
							com.renvonix.parametrics.ExternalParameterDriver theDriver = parameter.getExternalDriver();
							com.renvonix.parametrics.ExternalParameterDriver newDriver;
							if (theDriver != null)
							{
								// Assigning the current item id again is a no-op.
								if (value.Equals(theDriver.getSourceItemID()))
								{
									return ;
								}
								// Keeps the document id and re-wraps the existing value so it
								// stays bound to the rebuilt driver.
								if (parameter.getValue() != null && theDriver.getSourceDocumentID() != null)
								{
									newDriver = new com.renvonix.parametrics.ExternalParameterDriver(theDriver.getSourceDocumentID(), value);
									session.getEngineeringSession().setParameterDriver(parameter, newDriver);
									session.getEngineeringSession().setParameterValue(parameter, new com.renvonix.parametrics.DrivenParameterDataHolder(parameter.getValue(), newDriver));
									return ;
								}
								if (theDriver.getSourceDocumentID() != null)
								{
									newDriver = new com.renvonix.parametrics.ExternalParameterDriver(theDriver.getSourceDocumentID(), value);
									session.getEngineeringSession().setParameterDriver(parameter, newDriver);
									return ;
								}
							}
							// With no driver or no document id, the new driver holds only the item
							// id.
							newDriver = new com.renvonix.parametrics.ExternalParameterDriver(null, value);
							session.getEngineeringSession().setParameterDriver(parameter, newDriver);
						}
					}
					else
					{
						throw ExceptionMap.getSingleton().getCustomException(ERR_PARAM_NOT_EXTERNAL);
					}
				}
			}
		}
		/// <summary>
		/// Constant, with no validity check, so COM clients can classify the object even after it
		/// is invalid.
		/// </summary>
		virtual public ValreVo.ADObjectType Type
		{
			get
			{
				return ValreVo.ADObjectType.ADObjectTypeParameter;
			}
		}
		/// <summary>
		/// Resolves the special model-units marker to a concrete unit for the parameter's kind;
		/// explicit units pass through as stored.
		/// </summary>
		virtual public ValreVo.ADUnits Units
		{
			get
			{
				if (isObjectValid())
				{
					int theUnits = parameter.getUnits();
					if (theUnits == (int)ValreVo.ADUnits.ADUnitsModel)
					{
						ValreVo.ADParameterType paramType = this.ParameterType;
						// Linear model units come from the workspace default, angular model units
						// are always radians, integer and rational become unitless, and any other
						// type keeps the marker.
						theUnits = paramType == ValreVo.ADParameterType.ADParameterTypeLinear?getLinearModelUnits():paramType == ValreVo.ADParameterType.ADParameterTypeAngular?(int)getAngularModelUnits():paramType == ValreVo.ADParameterType.ADParameterTypeInteger || paramType == ValreVo.ADParameterType.ADParameterTypeRational?(int)ValreVo.ADUnits.ADUnitsUnitless:theUnits;
					}
					return (ValreVo.ADUnits)theUnits;
				}
				// -1 marks an invalid wrapper.
				return (ValreVo.ADUnits)(- 1);
			}
			// Allowed units depend on type: linear accepts mm, cm, m, inches or feet; angular
			// accepts degrees or radians; every other type requires unitless.
			set
			{
				if (!openedTransactionAvailable())
				{
					throw ExceptionMap.getSingleton().getCustomException(ERR_TRANSACTION_REQUIRED);
				}
				try
				{
					if (isObjectValid())
					{
						ValreVo.ADParameterType type = this.ParameterType;
						if (ValreVo.ADParameterType.ADParameterTypeLinear.Equals(type))
						{
							if (!ValreVo.ADUnits.ADUnitsMMs.Equals(value) && !ValreVo.ADUnits.ADUnitsCMs.Equals(value) && !ValreVo.ADUnits.ADUnitsMs.Equals(value) && !ValreVo.ADUnits.ADUnitsInches.Equals(value) && !ValreVo.ADUnits.ADUnitsFeet.Equals(value))
							{
								// Feet-inches is a recognised linear unit but is rejected with the
								// unsupported-units error rather than the invalid-linear-units
								// error.
								if (ValreVo.ADUnits.ADUnitsFeetInches.Equals(value))
								{
									throw ExceptionMap.getSingleton().getCustomException(ERR_UNITS_UNSUPPORTED);
								}
								else
								{
									throw ExceptionMap.getSingleton().getCustomException(ERR_PARAM_LINEAR_UNITS_INVALID);
								}
							}
						}
						else if (ValreVo.ADParameterType.ADParameterTypeAngular.Equals(type))
						{
							if (!ValreVo.ADUnits.ADUnitsDegrees.Equals(value) && !ValreVo.ADUnits.ADUnitsRadians.Equals(value))
							{
								// Degree-minute forms are recognised angles but are rejected as
								// unsupported rather than as invalid.
								if (ValreVo.ADUnits.ADUnitsDegreesMinutes.Equals(value) || ValreVo.ADUnits.ADUnitsDegreesMinutesSeconds.Equals(value))
								{
									throw ExceptionMap.getSingleton().getCustomException(ERR_UNITS_UNSUPPORTED);
								}
								else
								{
									throw ExceptionMap.getSingleton().getCustomException(ERR_PARAM_ANGULAR_UNITS_INVALID);
								}
							}
						}
						else if (!ValreVo.ADUnits.ADUnitsUnitless.Equals(value))
						{
							// Integer, rational and any other type must be unitless.
							throw ExceptionMap.getSingleton().getCustomException(ERR_PARAM_UNITLESS_REQUIRED);
						}
						// The displayed number is read in the old units and written back after the
						// change, so it is kept as a number, not as a quantity: a length showing
						// 10 in mm will show 10 in inches.
						double currentValue = this.Value;
						session.getEngineeringSession().setParameterUnits(parameter, (int)value);
						this.Value = currentValue;
					}
				}
				catch (Exception exc)
				{
					// Every error in this setter, the unit-check errors included, is wrapped and
					// passed to handleException instead of propagating directly.
					java.lang.Throwable thr = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exc);
					ExceptionMap.getSingleton().handleException(thr);
				}
			}
		}
		/// <summary>
		/// Converts the stored model value into the units that Units reports; if both resolve to
		/// the same unit, the raw stored number is returned.
		/// </summary>
		virtual public double Value
		{
			get
			{
				if (isObjectValid())
				{
					Object valueObject = parameter.getValue();
					if (this.ParameterType.Equals(ValreVo.ADParameterType.ADParameterTypeLinear))
					{
						return convertUnits(valueObject, (ValreVo.ADUnits)getLinearModelUnits(), this.Units);
					}
					if (this.ParameterType.Equals(ValreVo.ADParameterType.ADParameterTypeAngular))
					{
						return convertUnits(valueObject, getAngularModelUnits(), this.Units);
					}
					// Integer and rational both convert unitless to unitless, which only unboxes
					// the stored Integer or Double.
					if (this.ParameterType.Equals(ValreVo.ADParameterType.ADParameterTypeInteger))
					{
						return convertUnits(valueObject, ValreVo.ADUnits.ADUnitsUnitless, ValreVo.ADUnits.ADUnitsUnitless);
					}
					if (this.ParameterType.Equals(ValreVo.ADParameterType.ADParameterTypeRational))
					{
						return convertUnits(valueObject, ValreVo.ADUnits.ADUnitsUnitless, ValreVo.ADUnits.ADUnitsUnitless);
					}
				}
				// An invalid wrapper or an unrecognised type reads as 0.0.
				return 0.0;
			}
			// Builds a text form of the number and parses it like user input, so unit conversion
			// to model units happens in the engine's parser.
			set
			{
				com.renvonix.engineering.server.EngineeringWorkspace workspace = (com.renvonix.engineering.server.EngineeringWorkspace)Orb.getSingleton().narrow(session.getEngineeringSession().getEngineeringWorkspace());
				String inputString = strDefaultString;
				com.renvonix.engineering.MeasurementParser parser = null;
				object newVal = null;
				if (!openedTransactionAvailable())
				{
					throw ExceptionMap.getSingleton().getCustomException(ERR_TRANSACTION_REQUIRED);
				}
				try
				{
					if (isObjectValid())
					{
						java.text.NumberFormat format;
						// When the wrapper is invalid the switch is skipped, leaving inputString
						// empty and parser null for the next block.
						switch (this.ParameterType)
						{
							
							case ValreVo.ADParameterType.ADParameterTypeLinear
  :
								format = java.text.NumberFormat.getInstance();
								// At most six fraction digits and no grouping separators:
								// 1234.5678912 formats as 1234.567891, which the parser can read
								// back.
								format.setMaximumFractionDigits(6);
								format.setGroupingUsed(false);
								String valueString = format.format(value);
								// The ADUnits value is passed as an int and matched against the
								// engine's unit constants; an unmatched value gives an empty
								// suffix, so only the number is sent.
								inputString = valueString + com.renvonix.utils.Text.kSPACE_STRING + getUnitIdentifierString((int)Units);
								parser = new LinearValueParser(this, workspace);
								break;
							
							case ValreVo.ADParameterType.ADParameterTypeAngular
  :
								format = java.text.NumberFormat.getInstance();
								format.setMaximumFractionDigits(6);
								format.setGroupingUsed(false);
								valueString = format.format(value);
								inputString = valueString + com.renvonix.utils.Text.kSPACE_STRING + getUnitIdentifierString((int)Units);
								parser = new AngularValueParser(this, workspace);
								break;
							
							
							case ValreVo.ADParameterType.ADParameterTypeInteger
  :
								inputString = (com.ms.vjsharp.util.Utilities.doubleToInt(value)).ToString();
								break;
							
							case ValreVo.ADParameterType.ADParameterTypeRational
  :
								inputString = com.ms.vjsharp.lang.StringImpl.valueOf(value);
								break;
							
							default:
							{
								throw ExceptionMap.getSingleton().getCustomException(ERR_PARAM_UNTYPED);
							}
							
						}
					}
				}
				catch (Exception)
				{
					// Any failure while formatting, including the untyped error thrown by the
					// default case, becomes the value-not-parsable error.
					throw ExceptionMap.getSingleton().getCustomException(ERR_PARAM_VALUE_NOT_PARSABLE);
				}
				try
				{
					// Errors from here on are wrapped and passed to handleException, not remapped.
					newVal = getParameterValue(parameter, inputString, parser, workspace);
					// Independent parameters store the parsed value directly; driven ones need
					// their driver checked first.
					if (parameter.isExternallyDriven())
					{
						if (!openedTransactionAvailable())
						{
							throw ExceptionMap.getSingleton().getCustomException(ERR_TRANSACTION_REQUIRED);
						}
						com.renvonix.parametrics.ExternalParameterDriver theDriver = parameter.getExternalDriver();
						if (theDriver != null)
						{
							// Skips the write when the stored Double, Integer or AngleUV radians
							// equals the incoming number exactly.
							Object oldVal = parameter.getValue();
							if (oldVal is java.lang.Double)
							{
								if (((java.lang.Double)oldVal).doubleValue() == value)
								{
									return ;
								}
							}
							else if (oldVal is java.lang.Integer)
							{
								if (((java.lang.Integer)oldVal).intValue() == value)
								{
									return ;
								}
							}
							else if (oldVal is com.renvonix.geometry.AngleUV)
							{
								if (((com.renvonix.geometry.AngleUV)oldVal).radians == value)
								{
									return ;
								}
							}
							// Only a driver with both a document id and an item id gets the value
							// wrapped in a DrivenParameterDataHolder; a partial driver stores the
							// bare value.
							if (theDriver.getSourceDocumentID() != null && theDriver.getSourceItemID() != null)
							{
								com.renvonix.parametrics.DrivenParameterDataHolder holder = new com.renvonix.parametrics.DrivenParameterDataHolder(newVal, parameter.getExternalDriver());
								session.getEngineeringSession().setParameterValue(parameter, holder);
							}
							else
							{
								session.getEngineeringSession().setParameterValue(parameter, newVal);
							}
						}
						else
						{
							session.getEngineeringSession().setParameterValue(parameter, newVal);
						}
					}
					else
					{
						session.getEngineeringSession().setParameterValue(parameter, newVal);
					}
				}
				catch (Exception exc)
				{
					java.lang.Throwable thr = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exc);
					ExceptionMap.getSingleton().handleException(thr);
				}
			}
		}
		/// <summary>
		/// Runs its own open, remove and close sequence, so the caller must not already hold an
		/// open transaction for it.
		/// </summary>
		virtual public void  Remove()
		{
			if (isObjectValid())
			{
				try
				{
					session.getEngineeringSession().openParameterTransaction();
					session.getEngineeringSession().removeParameter(parameter);
					session.getEngineeringSession().closeParameterTransaction();
					// Clearing the references after a successful removal detaches this wrapper
					// from the deleted parameter.
					session = null;
					parameter = null;
				}
				catch (Exception exc)
				{
					java.lang.Throwable thr = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exc);
					// Closes the transaction before reporting the failure, so a failed removal
					// does not leave it open.
					session.getEngineeringSession().closeParameterTransaction();
					ExceptionMap.getSingleton().handleException(thr);
				}
			}
		}
		/// <summary>
		/// Gives other automation classes the underlying engine parameter.
		/// </summary>
		virtual public com.renvonix.parametrics.IParameter getParameter()
		{
			return parameter;
		}
		/// <summary>
		/// Returns the owning session, which is null once Remove has succeeded.
		/// </summary>
		virtual public ValreVo.IADSession getSession()
		{
			return session;
		}
		/// <summary>
		/// Same object as getParameter, exposed under the adapter's general name.
		/// </summary>
		virtual public Object getSource()
		{
			return parameter;
		}
		/// <summary>
		/// Parameters have no text form for the adapter; callers get null.
		/// </summary>
		virtual public String getText()
		{
			return null;
		}
		/// <summary>
		/// True only when the session has a current parameter transaction and it reports itself
		/// open.
		/// </summary>
		private bool openedTransactionAvailable()
		{
			com.renvonix.parametrics.IParameterTransaction transaction = session.getEngineeringSession().getCurrentParameterTransaction();
			return (transaction != null && transaction.isOpen())?true:false;
		}
		/// <summary>
		/// Moves a number between two units by going through a base unit: centimetres for lengths,
		/// radians for angles.
		/// </summary>
		private double convertUnits(Object valueObject, ValreVo.ADUnits sourceUnits, ValreVo.ADUnits targetUnits)
		{
			// Unboxes Double, Integer or AngleUV radians; any other object, such as a Pair of
			// strings, reads as 0.0.
			double value = valueObject is java.lang.Double?((java.lang.Double)valueObject).doubleValue():valueObject is java.lang.Integer?((java.lang.Integer)valueObject).intValue():valueObject is com.renvonix.geometry.AngleUV?((com.renvonix.geometry.AngleUV)valueObject).radians:0.0;
			// Equal units return the unboxed number unchanged, which is also how unitless values
			// get through.
			if (!sourceUnits.Equals(targetUnits))
			{
				// A model-units marker is replaced with a concrete unit inferred from the boxed
				// type: Double as linear, AngleUV as angular, Integer as unitless.
				if (sourceUnits == ValreVo.ADUnits.ADUnitsModel)
				{
					sourceUnits = valueObject is java.lang.Double?(ValreVo.ADUnits)getLinearModelUnits():valueObject is com.renvonix.geometry.AngleUV?getAngularModelUnits():valueObject is java.lang.Integer?ValreVo.ADUnits.ADUnitsUnitless:sourceUnits;
				}
				if (targetUnits == ValreVo.ADUnits.ADUnitsModel)
				{
					targetUnits = valueObject is java.lang.Double?(ValreVo.ADUnits)getLinearModelUnits():valueObject is com.renvonix.geometry.AngleUV?getAngularModelUnits():valueObject is java.lang.Integer?ValreVo.ADUnits.ADUnitsUnitless:targetUnits;
				}
				// Example: 2 inches to millimetres is 2 × 2.54 = 5.08 cm, then 5.08 / 0.1 = 50.8
				// mm; 90 degrees to radians is 90 × 0.017453292519943295 ≈ 1.5708.
				double valueInBaseUnits = 0.0;
				double CMS_PER_MM = 0.1;
				double CMS_PER_CM = 1.0;
				double CMS_PER_M = 100.0;
				double CMS_PER_INCH = 2.54;
				double CMS_PER_FOOT = 30.48;
				double RADIANS_PER_DEGREE = 0.017453292519943295;
				double RADIANS_PER_RADIAN = 1.0;
				switch (sourceUnits)
				{
					
					case ValreVo.ADUnits.ADUnitsMMs
  :
						valueInBaseUnits = value * CMS_PER_MM;
						break;
					
					case ValreVo.ADUnits.ADUnitsCMs
  :
						valueInBaseUnits = value * CMS_PER_CM;
						break;
					
					case ValreVo.ADUnits.ADUnitsMs
  :
						valueInBaseUnits = value * CMS_PER_M;
						break;
					
					case ValreVo.ADUnits.ADUnitsInches
  :
						valueInBaseUnits = value * CMS_PER_INCH;
						break;
					
					case ValreVo.ADUnits.ADUnitsFeet
  :
						valueInBaseUnits = value * CMS_PER_FOOT;
						break;
					
					case ValreVo.ADUnits.ADUnitsDegrees
  :
						valueInBaseUnits = value * RADIANS_PER_DEGREE;
						break;
					
					case ValreVo.ADUnits.ADUnitsRadians
  :
						valueInBaseUnits = value * RADIANS_PER_RADIAN;
						break;
					
					// A source unit missing from this table leaves the base value at 0.0, so any
					// known target then yields 0.
					default:
						break;
					
				}
				switch (targetUnits)
				{
					
					case ValreVo.ADUnits.ADUnitsMMs
  :
						value = valueInBaseUnits / CMS_PER_MM;
						break;
					
					case ValreVo.ADUnits.ADUnitsCMs
  :
						value = valueInBaseUnits / CMS_PER_CM;
						break;
					
					case ValreVo.ADUnits.ADUnitsMs
  :
						value = valueInBaseUnits / CMS_PER_M;
						break;
					
					case ValreVo.ADUnits.ADUnitsInches
  :
						value = valueInBaseUnits / CMS_PER_INCH;
						break;
					
					case ValreVo.ADUnits.ADUnitsFeet
  :
						value = valueInBaseUnits / CMS_PER_FOOT;
						break;
					
					case ValreVo.ADUnits.ADUnitsDegrees
  :
						value = valueInBaseUnits / RADIANS_PER_DEGREE;
						break;
					
					case ValreVo.ADUnits.ADUnitsRadians
  :
						value = valueInBaseUnits / RADIANS_PER_RADIAN;
						break;
					
					// A target unit missing from this table leaves value as the unboxed,
					// unconverted input.
					default:
						break;
					
				}
			}
			// No check stops a length being converted to an angle unit, or the reverse.
			return value;
		}
		/// <summary>
		/// Angles are always held in radians in the model, whatever the workspace settings.
		/// </summary>
		private ValreVo.ADUnits getAngularModelUnits()
		{
			return ValreVo.ADUnits.ADUnitsRadians;
		}
		/// <summary>
		/// Parses inputString according to the engine's own parameter type code, not the automation
		/// enum.
		/// </summary>
		private Object getParameterValue(com.renvonix.parametrics.IParameter parameter, String inputString, com.renvonix.engineering.MeasurementParser parser, com.renvonix.engineering.server.EngineeringWorkspace workspace)
		{
			// A null parameter gives null, with no parsing and no error.
			if (parameter == null)
			{
				return null;
			}
			Object val = null;
			// Angles and distances are parsed with a fresh format from the matching workspace
			// factory, plus an input parser tied to that factory.
			switch (parameter.getType())
			{
				
				case com.renvonix.parametrics.IParameter.ANGLE
  :
					val = com.renvonix.parametrics.ParametricsHelper.parseAngle(inputString, workspace.getAngleFactory().newFormat(), new AngularInputParser(this, workspace));
					break;
				
				case com.renvonix.parametrics.IParameter.DISTANCE
  :
					val = com.renvonix.parametrics.ParametricsHelper.parseDistance(inputString, workspace.getDistanceFactory().newFormat(), new LinearInputParser(this, workspace));
					break;
				
				case com.renvonix.parametrics.IParameter.INTEGER
  :
					val = com.renvonix.parametrics.ParametricsHelper.parseInteger(inputString);
					break;
				
				case com.renvonix.parametrics.IParameter.SCALE
  :
					val = com.renvonix.parametrics.ParametricsHelper.parseDouble(inputString);
					break;
				
				// A type code outside these four raises the untyped error; in the Equation setter
				// it is then remapped to the equation-not-parsable error.
				default:
					throw ExceptionMap.getSingleton().getCustomException(ERR_PARAM_UNTYPED);
				
			}
			// A null result from direct parsing means the text is treated as an equation.
			if (val == null)
			{
				if (parser != null)
				{
					// The preprocessor checks syntax and dimensions; when both pass, the stored
					// pair holds the normalized model-unit form first and the unit-completed input
					// form second.
					com.renvonix.parametrics.IEquationPreprocessor processor = session.getEngineeringSession().getEquationPreprocessor(parameter.getType(), inputString, workspace.getDistanceFactory().newFormat(), parser.getDelimiters());
					if (processor.isSyntaxLegal() && processor.isDimensionalityValid())
					{
						String inputUnitForm = processor.getUnitCompletedForm();
						String modelUnitForm = processor.getFinalNormalizedModelUnitForm();
						return new com.fenvovio.jgl.Pair(modelUnitForm, inputUnitForm);
					}
					// Text that fails preprocessing is still stored, as the raw input repeated in
					// both halves of the pair.
					return new com.fenvovio.jgl.Pair(inputString, inputString);
				}
				// Without a parser, which is the case for integer and rational, the raw text is
				// stored as the pair.
				return new com.fenvovio.jgl.Pair(inputString, inputString);
			}
			return val;
		}
		/// <summary>
		/// Linear model units follow the workspace default and change whenever that default
		/// changes.
		/// </summary>
		private int getLinearModelUnits()
		{
			return session.getEngineeringSession().getEngineeringWorkspace().getDefaultUnits();
		}
		/// <summary>
		/// Returns the unit string the parser expects after a number, or an empty string for an
		/// unknown id.
		/// </summary>
		private String getUnitIdentifierString(int unitID)
		{
			switch (unitID)
			{
				
				case com.renvonix.engineering.IRenvonixUnitsConstants.MILLIMETERS
  :
					return com.renvonix.engineering.IRenvonixUnitsConstants.MILLIMETERS_STRING;
				
				case com.renvonix.engineering.IRenvonixUnitsConstants.CENTIMETERS
  :
					return com.renvonix.engineering.IRenvonixUnitsConstants.CENTIMETERS_STRING;
				
				case com.renvonix.engineering.IRenvonixUnitsConstants.METERS
  :
					return com.renvonix.engineering.IRenvonixUnitsConstants.METERS_STRING;
				
				case com.renvonix.engineering.IRenvonixUnitsConstants.INCHES
  :
					return com.renvonix.engineering.IRenvonixUnitsConstants.INCHES_STRING;
				
				case com.renvonix.engineering.IRenvonixUnitsConstants.FEET
  :
					return com.renvonix.engineering.IRenvonixUnitsConstants.FEET_STRING;
				
				case com.renvonix.engineering.IRenvonixUnitsConstants.RADIANS
  :
					return com.renvonix.engineering.IRenvonixUnitsConstants.RADIANS_STRING;
				
				case com.renvonix.engineering.IRenvonixUnitsConstants.DEGREES
  :
					return com.renvonix.engineering.IRenvonixUnitsConstants.DEGREES_STRING;
				
				default:
					return com.renvonix.utils.Text.kEMPTY_STRING;
				
			}
		}
		/// <summary>
		/// Validity is decided by the session, so a wrapper becomes invalid without any change to
		/// its own fields.
		/// </summary>
		private bool isObjectValid()
		{
			return session.isObjectValid(this);
		}
		/// <summary>
		/// Returned by the string getters when there is nothing to report, and used as the starting
		/// input text in the Value setter.
		/// </summary>
		private const String strDefaultString = "";
		/// <summary>
		/// Error codes passed to ExceptionMap.getCustomException to build the exception thrown to
		/// the caller.
		/// </summary>
		private const int ERR_TRANSACTION_REQUIRED = -2147220721;
		private const int ERR_UNSUPPORTED = -2147220717;
		private const int ERR_PARAM_UNTYPED = -2147220975;
		private const int ERR_PARAM_EQUATION_NOT_PARSABLE = -2147220971;
		private const int ERR_PARAM_VALUE_NOT_PARSABLE = -2147220972;
		private const int ERR_PARAM_INVALID_NAME = -2147220973;
		private const int ERR_PARAM_NAME_USED = -2147220974;
		private const int ERR_PARAM_NOT_EXTERNAL = -2147220970;
		private const int ERR_UNITS_UNSUPPORTED = -2147220707;
		private const int ERR_PARAM_LINEAR_UNITS_INVALID = -2147220720;
		private const int ERR_PARAM_ANGULAR_UNITS_INVALID = -2147220719;
		private const int ERR_PARAM_UNITLESS_REQUIRED = -2147220718;
		/// <summary>
		/// root is only handed out through Root; session and parameter are cleared by a successful
		/// Remove.
		/// </summary>
		private RenvonixRoot root;
		private RenvonixSession session;
		private com.renvonix.parametrics.IParameter parameter;
		/// <summary>
		/// Supplies the distance factory to the equation preprocessor when a linear equation is
		/// set.
		/// </summary>
		public class LinearEquationParser : com.renvonix.engineering.MeasurementParser
		{
			private RenvonixParameter owner;
			public readonly com.renvonix.engineering.server.EngineeringWorkspace ws;
			public LinearEquationParser(RenvonixParameter owner, com.renvonix.engineering.server.EngineeringWorkspace ws)
			{
				this.owner = owner;
				this.ws = ws;
			}
			public override com.renvonix.engineering.MeasurementFactory getFactory()
			{
				return ws.getDistanceFactory();
			}
		}
		/// <summary>
		/// Supplies the angle factory to the equation preprocessor when an angular equation is set.
		/// </summary>
		public class AngularEquationParser : com.renvonix.engineering.MeasurementParser
		{
			private RenvonixParameter owner;
			public readonly com.renvonix.engineering.server.EngineeringWorkspace ws;
			public AngularEquationParser(RenvonixParameter owner, com.renvonix.engineering.server.EngineeringWorkspace ws)
			{
				this.owner = owner;
				this.ws = ws;
			}
			public override com.renvonix.engineering.MeasurementFactory getFactory()
			{
				return ws.getAngleFactory();
			}
		}
		/// <summary>
		/// Supplies the distance factory for a linear value written through the Value setter.
		/// </summary>
		public class LinearValueParser : com.renvonix.engineering.MeasurementParser
		{
			private RenvonixParameter owner;
			public readonly com.renvonix.engineering.server.EngineeringWorkspace ws;
			public LinearValueParser(RenvonixParameter owner, com.renvonix.engineering.server.EngineeringWorkspace ws)
			{
				this.owner = owner;
				this.ws = ws;
			}
			public override com.renvonix.engineering.MeasurementFactory getFactory()
			{
				return ws.getDistanceFactory();
			}
		}
		/// <summary>
		/// Supplies the angle factory for an angular value written through the Value setter.
		/// </summary>
		public class AngularValueParser : com.renvonix.engineering.MeasurementParser
		{
			private RenvonixParameter owner;
			public readonly com.renvonix.engineering.server.EngineeringWorkspace ws;
			public AngularValueParser(RenvonixParameter owner, com.renvonix.engineering.server.EngineeringWorkspace ws)
			{
				this.owner = owner;
				this.ws = ws;
			}
			public override com.renvonix.engineering.MeasurementFactory getFactory()
			{
				return ws.getAngleFactory();
			}
		}
		/// <summary>
		/// Passed to ParametricsHelper.parseAngle so angle text is parsed with the workspace's
		/// angle factory.
		/// </summary>
		public class AngularInputParser : com.renvonix.engineering.MeasurementParser
		{
			private RenvonixParameter owner;
			public readonly com.renvonix.engineering.server.EngineeringWorkspace ws;
			public AngularInputParser(RenvonixParameter owner, com.renvonix.engineering.server.EngineeringWorkspace ws)
			{
				this.owner = owner;
				this.ws = ws;
			}
			public override com.renvonix.engineering.MeasurementFactory getFactory()
			{
				return ws.getAngleFactory();
			}
		}
		/// <summary>
		/// Passed to ParametricsHelper.parseDistance so length text is parsed with the workspace's
		/// distance factory.
		/// </summary>
		public class LinearInputParser : com.renvonix.engineering.MeasurementParser
		{
			private RenvonixParameter owner;
			public readonly com.renvonix.engineering.server.EngineeringWorkspace ws;
			public LinearInputParser(RenvonixParameter owner, com.renvonix.engineering.server.EngineeringWorkspace ws)
			{
				this.owner = owner;
				this.ws = ws;
			}
			public override com.renvonix.engineering.MeasurementFactory getFactory()
			{
				return ws.getDistanceFactory();
			}
		}
	}
}

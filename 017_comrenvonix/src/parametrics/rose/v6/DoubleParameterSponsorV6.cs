/*
 * Imports a DoubleParameter from the "DoubleParameter" entity through the ParameterSponsorV6
 * helpers, deriving the user expression by translating the equation into the owning workspace's
 * display units instead of reading it from the entity. The three-way choice after that matches the
 * other parameter sponsors.
 */
namespace com.renvonix.parametrics.rose.v6
{
	using com.renvonix.executive;
	using com.renvonix.rose;
	
	using com.renvonix.parametrics.server;
	
	
	using com.renvonix.engineering.server;
	
	/// <summary>   As of Renvonix Design version 6.0. &quot;Exports&quot; a DoubleParameter  </summary>
	public sealed class DoubleParameterSponsorV6:ParameterSponsorV6
	{
		public DoubleParameterSponsorV6(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(DoubleParameter)), "DoubleParameter")
		{
			return ;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override System.Object importObject(RoseObject entity)
		{
			ParameterTable parameterTable = getImportedParameterTable();
			System.String name = getImportedName(entity);
			System.String equation = getImportedEquation(entity);
			com.renvonix.utils.Guid guid = getImportedGuid(entity);
			// The type is fixed at 0 and used both for the translation and for creating the
			// parameter, so no stored parameter type is read.
			int paramType = 0; //user, external,etc
			//convert equation
			EngineeringWorkspace workspace = getOwningWorkspace();
			System.String strConverted;
			if (equation == null)
				strConverted = null;
			else
				strConverted = EquationTranslator.getStringConvertedToDisplayUnits(paramType, equation, workspace);
			
			System.String userExpression = strConverted;
			// The value is read from the plain double attribute "doubleValue", the same attribute
			// the older sponsor exports.
			java.lang.Double doubleVal = new java.lang.Double(entity.getDouble("doubleValue"));
			
			// The standalone path gets the raw equation; only a parameter created in the table
			// receives the translated user expression.
			if (!ParameterTableSponsor.isImportingDesignTable() && guid != null)
			{
				// we want a user parameter that we can
				// remove later 
				return Parameter.newDoubleParameter(name, equation, doubleVal, guid, paramType);
			}
			else if (parameterTable == null)
			{
				// an external parameter inside the design table
				// so we don't want the param (just it's name)
				return null;
			}
			else
			{
				DoubleParameter doubleParameter = parameterTable.newDoubleParameter(name, equation, doubleVal, paramType, false);
				
				// A null result from the table is returned without applying guid, comment, units,
				// expression or driver.
				if (doubleParameter != null)
				{
					doubleParameter.setGuid(guid);
					doubleParameter.setComment(getImportedParameterComment(entity));
					doubleParameter.setUnits(getImportedParameterUnits(entity));
					doubleParameter.setUserExpression(userExpression);
					
					ExternalParameterDriver driver = getImportedParameterDriver(entity);
					
					if (driver != null)
					{
						doubleParameter.setExternallyDriven(true);
						doubleParameter.setExternalDriver(getImportedParameterDriver(entity));
					}
				}
				
				return doubleParameter;
			}
		}
	}
}

/*
 * Imports an AngleParameter from the "AngleParameter" entity using the ParameterSponsorV6 helpers.
 * Unlike the older angle sponsor it does not read a stored user expression: it derives one by
 * converting the imported equation to the owning workspace's display units. It then makes the same
 * three-way choice between a standalone parameter, null, or a parameter created in the imported
 * table.
 */
namespace com.renvonix.parametrics.rose.v6
{
	using com.renvonix.engineering.server;
	using com.renvonix.executive;
	using com.renvonix.rose;
	
	using com.renvonix.parametrics.server;
	
	/// <summary>   As of Renvonix Design version 6.0. &quot;Exports&quot; a AngleParameter  </summary>
	public sealed class AngleParameterSponsorV6:ParameterSponsorV6
	{
		public AngleParameterSponsorV6(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(AngleParameter)), "AngleParameter")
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
			// Type 1 is passed only to EquationTranslator here; the parameter factories are not
			// given a type.
			int paramType = 1;
			//convert equation
			EngineeringWorkspace workspace = getOwningWorkspace();
			System.String strConverted;
			// A null equation skips the translation and leaves the user expression null.
			if (equation == null)
				strConverted = null;
			else
				strConverted = EquationTranslator.getStringConvertedToDisplayUnits(paramType, equation, workspace);
			
			System.String userExpression = strConverted;
			
			
			com.renvonix.geometry.AngleUV angle = (com.renvonix.geometry.AngleUV) getImportObject(entity.getObject("angleValue"));
			
			// The standalone path keeps the untranslated equation and does not receive the derived
			// user expression.
			if (!ParameterTableSponsor.isImportingDesignTable() && guid != null)
			{
				// we want a user parameter that we can
				// remove later 
				return Parameter.newAngleParameter(name, equation, angle, guid);
			}
			else if (parameterTable == null)
			{
				// an external parameter inside the design table
				// so we don't want the param (just it's name)
				return null;
			}
			else
			{
				AngleParameter angleParameter = parameterTable.newAngleParameter(name, equation, angle, false);
				
				if (angleParameter != null)
				{
					angleParameter.setGuid(guid);
					angleParameter.setComment(getImportedParameterComment(entity));
					angleParameter.setUnits(getImportedParameterUnits(entity));
					// Only parameters created in the table get the translated user expression.
					angleParameter.setUserExpression(userExpression);
					
					ExternalParameterDriver driver = getImportedParameterDriver(entity);
					
					if (driver != null)
					{
						angleParameter.setExternallyDriven(true);
						angleParameter.setExternalDriver(getImportedParameterDriver(entity));
					}
				}
				
				return angleParameter;
			}
		}
	}
}

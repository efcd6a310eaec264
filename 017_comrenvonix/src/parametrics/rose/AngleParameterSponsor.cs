/*
 * Maps an AngleParameter to and from the "AngleParameter" entity: export adds the angle, as a
 * nested object under "angleValue", to the common attributes ParameterSponsor writes, and import
 * rebuilds the parameter from those attributes. Import chooses between a standalone parameter, no
 * object at all, and a parameter created inside the table being imported.
 */
namespace com.renvonix.parametrics.rose
{
	using com.renvonix.executive;
	using com.renvonix.rose;
	
	/// <deprecated>  As of ACIS SAT support and Renvonix Design version 5.0. Not Used 
	/// </deprecated>
	public sealed class AngleParameterSponsor:ParameterSponsor
	{
		
		public AngleParameterSponsor(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.parametrics.server.AngleParameter)), "AngleParameter")
		{
			return ;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			base.exportObject(entity, source);
			com.renvonix.parametrics.server.AngleParameter angleParameter = (com.renvonix.parametrics.server.AngleParameter) source;
			// The angle is converted by its own sponsor, so import resolves it with
			// getImportObject rather than reading a number.
			RoseObject angleValue = getExportObject(angleParameter.getAngle());
			entity.putObject(angleValue, "angleValue");
			return ;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override System.Object importObject(RoseObject entity)
		{
			com.renvonix.parametrics.server.ParameterTable parameterTable = getImportedParameterTable();
			System.String name = getImportedName(entity);
			System.String equation = getImportedEquation(entity);
			com.renvonix.utils.Guid guid = getImportedGuid(entity);
			int parameterType = getImportedParameterType(entity);
			
			System.String userExpression = getImportedUserExpression(entity);
			
			com.renvonix.geometry.AngleUV angle = (com.renvonix.geometry.AngleUV) getImportObject(entity.getObject("angleValue"));
			
			// The flag is static on ParameterTableSponsor, so while a design table is being
			// imported even a parameter with a guid goes to the table branches.
			if (!ParameterTableSponsor.isImportingDesignTable() && guid != null)
			{
				// we want a user parameter that we can
				// remove later 
				return com.renvonix.parametrics.server.Parameter.newAngleParameter(name, equation, angle, guid);
			}
			else if (parameterTable == null)
			{
				// an external parameter inside the design table
				// so we don't want the param (just it's name)
				return null;
			}
			else
			{
				com.renvonix.parametrics.server.AngleParameter angleParameter = parameterTable.newAngleParameter(name, equation, angle, false);
				
				// If the table's factory returns null, null is returned and none of the remaining
				// attributes are applied.
				if (angleParameter != null)
				{
					angleParameter.setGuid(guid);
					angleParameter.setComment(getImportedParameterComment(entity));
					angleParameter.setUnits(getImportedParameterUnits(entity));
					angleParameter.setUserExpression(userExpression);
					
					ExternalParameterDriver driver = getImportedParameterDriver(entity);
					
					// setExternallyDriven is only called when the entity carries a driver.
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

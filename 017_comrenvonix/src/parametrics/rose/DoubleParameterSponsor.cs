/*
 * Maps a DoubleParameter to and from the "DoubleParameter" entity, storing the value as a plain
 * double attribute next to the common attributes ParameterSponsor writes. Import reads the stored
 * parameter type, restricts it, and then makes the same three-way choice as the other parameter
 * sponsors: a standalone parameter, null, or a parameter created in the imported table.
 */
namespace com.renvonix.parametrics.rose
{
	using com.renvonix.executive;
	using com.renvonix.rose;
	
	/// <deprecated>  As of Renvonix Design version 6.0. Not Used anymore 
	/// </deprecated>
	public sealed class DoubleParameterSponsor:ParameterSponsor
	{
		
		public DoubleParameterSponsor(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.parametrics.server.DoubleParameter)), "DoubleParameter")
		{
			return ;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			base.exportObject(entity, source);
			com.renvonix.parametrics.server.DoubleParameter doubleParameter = (com.renvonix.parametrics.server.DoubleParameter) source;
			entity.putDouble(doubleParameter.getDoubleValue(), "doubleValue");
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
			
			// Only types 0 and 3 survive; any other stored value, for example 1 or 7, is imported
			// as 0, and the result is passed to both creation paths.
			switch (parameterType)
			{
				
				case 0: 
				
				case 3: 
					break;
				
				
				default: 
					parameterType = 0;
					break;
				
				}
			
			java.lang.Double doubleVal = new java.lang.Double(entity.getDouble("doubleValue"));
			
			// When no design table is being imported, a guid selects the standalone path; a null
			// guid falls through to the table branches.
			if (!ParameterTableSponsor.isImportingDesignTable() && guid != null)
			{
				// we want a user parameter that we can
				// remove later 
				return com.renvonix.parametrics.server.Parameter.newDoubleParameter(name, equation, doubleVal, guid, parameterType);
			}
			else if (parameterTable == null)
			{
				// an external parameter inside the design table
				// so we don't want the param (just it's name)
				return null;
			}
			else
			{
				com.renvonix.parametrics.server.DoubleParameter doubleParameter = parameterTable.newDoubleParameter(name, equation, doubleVal, parameterType, false);
				
				// Attributes are applied only to a non-null result from the table; a null from
				// newDoubleParameter is returned as is.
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

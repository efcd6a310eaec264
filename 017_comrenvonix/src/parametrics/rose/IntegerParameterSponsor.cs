/*
 * Maps an IntegerParameter to and from the "IntegerParameter" entity, storing the value as an
 * integer attribute after the common attributes from ParameterSponsor. Import makes the same
 * three-way choice as the other parameter sponsors: a standalone parameter, null, or a parameter
 * created in the imported table.
 */
namespace com.renvonix.parametrics.rose
{
	using com.renvonix.executive;
	using com.renvonix.rose;
	
	/// <deprecated>  As of ACIS SAT support and Renvonix Design version 5.0. Not Used anymore  </deprecated>
	public sealed class IntegerParameterSponsor:ParameterSponsor
	{
		
		public IntegerParameterSponsor(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.parametrics.server.IntegerParameter)), "IntegerParameter")
		{
			return ;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			base.exportObject(entity, source);
			com.renvonix.parametrics.server.IntegerParameter intParameter = (com.renvonix.parametrics.server.IntegerParameter) source;
			// getInteger returns a boxed integer; its int value is what is written.
			entity.putInteger(intParameter.getInteger().intValue(), "integerValue");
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
			
			// The integer is read before branching, so both creation paths receive the same boxed
			// value.
			java.lang.Integer intVal = new java.lang.Integer(entity.getInteger("integerValue"));
			
			// A guid makes a standalone parameter only while no design table is being imported;
			// the flag is static and shared by all sponsors.
			if (!ParameterTableSponsor.isImportingDesignTable() && guid != null)
			{
				// we want a user parameter that we can
				// remove later 
				return com.renvonix.parametrics.server.Parameter.newIntegerParameter(name, equation, intVal, guid);
			}
			else if (parameterTable == null)
			{
				// an external parameter inside the design table
				// so we don't want the param (just it's name)
				return null;
			}
			else
			{
				// The table creates and registers the parameter; guid, comment, units, user
				// expression and driver are applied afterwards, and only to a non-null result.
				com.renvonix.parametrics.server.IntegerParameter intParameter = parameterTable.newIntegerParameter(name, equation, intVal, false);
				
				if (intParameter != null)
				{
					intParameter.setGuid(guid);
					intParameter.setComment(getImportedParameterComment(entity));
					intParameter.setUnits(getImportedParameterUnits(entity));
					intParameter.setUserExpression(userExpression);
					
					ExternalParameterDriver driver = getImportedParameterDriver(entity);
					
					if (driver != null)
					{
						intParameter.setExternallyDriven(true);
						intParameter.setExternalDriver(getImportedParameterDriver(entity));
					}
				}
				
				return intParameter;
			}
		}
	}
}

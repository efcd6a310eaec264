/*
 * Converts a DrivenParameterDataHolder, a value paired with an ExternalParameterDriver, to and
 * from an entity. The value is wrapped in a "ParameterExpressionType" instance under an attribute
 * whose name states its kind, and import reads that attribute name back to pick the matching
 * getter.
 */
namespace com.renvonix.parametrics.rose
{
	using com.renvonix.executive;
	using com.renvonix.rose;
	
	/// <summary>   As of Renvonix Design version 6.0. Not Used anymore  </summary>
	public sealed class DrivenParameterDataHolderSponsor:com.renvonix.rose.ConversionSponsor
	{
		
		public DrivenParameterDataHolderSponsor(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(DrivenParameterDataHolder)), "DrivenParameterDataHolder")
		{
			return ;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			DrivenParameterDataHolder driver = (DrivenParameterDataHolder) source;
			STEPConverter converter = getConverter();
			System.Object paramValue = driver.getParameterValue();
			RoseObject paramObject = converter.getRoseDesign().newInstance("ParameterExpressionType", null);
			// The runtime type picks the attribute: string, Double, Integer or AngleUV; a value of
			// any other type sets none of them.
			if (paramValue is System.String)
			{
				paramObject.putString((System.String) paramValue, "_ParameterEquation");
			}
			else if (paramValue is java.lang.Double)
			{
				paramObject.putDouble(((java.lang.Double) paramValue).doubleValue(), "_DoubleParameterValue");
			}
			else if (paramValue is java.lang.Integer)
			{
				paramObject.putInteger(((java.lang.Integer) paramValue).intValue(), "_IntegerParameterValue");
			}
			else if (paramValue is com.renvonix.geometry.AngleUV)
			{
				// Angles are stored as radians and rebuilt with AngleUV.fromRadians on import.
				paramObject.putDouble(((com.renvonix.geometry.AngleUV) paramValue).getRadians(), "_AngleParameterValue");
			}
			entity.putObject(paramObject, "parameterValue");
			ExternalParameterDriver extDriver = driver.getExternalDriver();
			entity.putObject(getExportObject(extDriver), "externalDriver");
			return ;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override System.Object importObject(RoseObject entity)
		{
			RoseObject parameterValueEntity = entity.getObject("parameterValue");
			// getAttribute reports which attribute the wrapper holds, and that same name is the
			// key for reading its value.
			System.String type = parameterValueEntity.getAttribute();
			System.Object parameterValue = null;
			// Names are compared ignoring case; a name matching none of the four leaves the value
			// null in the returned holder.
			if (type.Equals("_ParameterEquation", System.StringComparison.OrdinalIgnoreCase))
			{
				parameterValue = parameterValueEntity.getString(type);
			}
			else if (type.Equals("_DoubleParameterValue", System.StringComparison.OrdinalIgnoreCase))
			{
				parameterValue = new java.lang.Double(parameterValueEntity.getDouble(type));
			}
			else if (type.Equals("_IntegerParameterValue", System.StringComparison.OrdinalIgnoreCase))
			{
				parameterValue = new java.lang.Integer(parameterValueEntity.getInteger(type));
			}
			else if (type.Equals("_AngleParameterValue", System.StringComparison.OrdinalIgnoreCase))
			{
				parameterValue = com.renvonix.geometry.AngleUV.fromRadians(parameterValueEntity.getDouble(type));
			}
			// parameter expression
			ExternalParameterDriver extDriver = null;
			// The driver goes through its own conversion sponsor in both directions.
			extDriver = (ExternalParameterDriver) getImportObject(entity.getObject("externalDriver"));
			DrivenParameterDataHolder driver = new DrivenParameterDataHolder(parameterValue, extDriver);
			// external parameter driver.
			return driver;
		}
	}
}

/*
 * Base for the parameter conversion sponsors: export writes the attributes every parameter shares,
 * and the import helpers read them back with normalisation for subclasses to combine. Subclasses
 * call base.exportObject first and then add their own value attribute; on import they use these
 * helpers plus getImportedParameterTable, which depends on ParameterTableSponsor having associated
 * a table.
 */
namespace com.renvonix.parametrics.rose
{
	using com.renvonix.executive;
	using com.renvonix.rose;
	
	using com.renvonix.parametrics.server;	
	
	/// <summary>   As of ACIS SAT support and Renvonix Design version 5.0. Not Used anymore  </summary>
	public abstract class ParameterSponsor:ConversionSponsor
	{
		
		public ParameterSponsor(STEPConverter converter, java.lang.Class sponsorClass, System.String entityName):base(converter, sponsorClass, entityName)
		{
			return ;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			com.renvonix.parametrics.server.Parameter param = (com.renvonix.parametrics.server.Parameter) source;
			entity.putString(param.getName(), "name");
			entity.putString(param.getEquation(), "equation");
			// The guid attribute is written only when one exists; getImportedGuid turns its
			// absence into null, which sends subclass imports to the table branches.
			if (param.getGuid() != null)
			{
				
				// these don't end up on the front
				// end yet
				
				entity.putString(param.getGuid().ToString(), "guid");
			}
			
			entity.putString(param.getComment(), "comment");
			entity.putInteger(param.getUnits(), "units");
			entity.putInteger(param.getType(), "parameterType");
			entity.putString(param.getUserExpression(), "userExpression");
			entity.putObject(getExportObject(param.getExternalDriver()), "externalDriver");
			return ;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public System.String getImportedEquation(RoseObject entity)
		{
			System.String equation = entity.getString("equation");
			if (equation != null)
				equation = equation.Trim();
			if (equation == null || System.Convert.ToString(equation).Length == 0)
				equation = null;
			return equation;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public System.String getImportedUserExpression(RoseObject entity)
		{
			System.String equation = entity.getString("userExpression");
			if (equation != null)
				equation = equation.Trim();
			if (equation == null || System.Convert.ToString(equation).Length == 0)
				equation = null;
			return equation;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public com.renvonix.utils.Guid getImportedGuid(RoseObject entity)
		{
			System.String id = entity.getString("guid");
			com.renvonix.utils.Guid guid;
			// A missing or empty string gives null; any other string is handed to the Guid
			// constructor as is.
			if (id == null || System.Convert.ToString(id).Length == 0)
			{
				guid = null;
			}
			else
			{
				guid = new com.renvonix.utils.Guid(id);
			}
			return guid;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public System.String getImportedName(RoseObject entity)
		{
			// Names and comments are decoded with the workspace code page, unlike equation and
			// guid.
			return entity.getString("name", getWorkspaceCodepage());
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public System.String getImportedParameterComment(RoseObject entity)
		{
			return entity.getString("comment", getWorkspaceCodepage());
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public int getImportedParameterType(RoseObject entity)
		{
			return entity.getInteger("parameterType");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public ExternalParameterDriver getImportedParameterDriver(RoseObject entity)
		{
			RoseObject extDriver = entity.getObject("externalDriver");
			ExternalParameterDriver ret = null;
			if (extDriver == null)
			{
				ret = null;
			}
			else
			{
				ret = (ExternalParameterDriver) getImportObject(extDriver);
			}
			return ret;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual ParameterTable getImportedParameterTable()
		{
			ParameterTableSponsor paramTableSponsor = (ParameterTableSponsor) getConversionSponsor("ParameterTable");
			return paramTableSponsor.getImportParameterTable();
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public int getImportedParameterUnits(RoseObject entity)
		{
			return entity.getInteger("units");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(20)]
		public int getWorkspaceCodepage()
		{
			System.String workspaceID = getConverter().getRootObject();
			ConversionSponsor sponsor = getConversionSponsor(workspaceID);
			int codePage;
			if (sponsor is com.renvonix.design.rose.EngineeringWorkspaceSponsor)
			{
				codePage = ((com.renvonix.design.rose.EngineeringWorkspaceSponsor) sponsor).getWorkspaceCodepage();
			}
			else
			{
				codePage = 0;
			}
			return codePage;
		}
	}
}

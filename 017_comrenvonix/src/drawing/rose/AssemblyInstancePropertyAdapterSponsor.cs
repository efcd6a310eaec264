/*
 * Converts an assembly instance property adapter to and from a stored entity holding its member
 * slave, hatch and visibility flag. On import the member slave is read first because the adapter's
 * constructor needs it. The hatch and the visibility flag are then applied through setters.
 */
using System;
using com.renvonix.design.server;
using com.renvonix.rose;
using com.renvonix.drawing.server;
using com.renvonix.utils;
using com.renvonix.engineering;
namespace com.renvonix.drawing.rose
{
	
	/// <summary></summary>
	public class AssemblyInstancePropertyAdapterSponsor:ConversionSponsor
	{
		public AssemblyInstancePropertyAdapterSponsor(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(AssemblyInstancePropertyAdapter)), "AssemblyInstancePropertyAdapter")
		{
		}
		
		public override void  exportObject(RoseObject entity, System.Object source)
		{
			AssemblyInstancePropertyAdapter iPA = (AssemblyInstancePropertyAdapter)source;
			
			entity.putObject(getExportObject(iPA.getMemberSlave()), "memberSlave");
			entity.putObject(getExportObject(iPA.getHatch()), "hatch");
			entity.putBoolean(iPA.getIsVisible(), "isVisible");
		}
		
		public override System.Object importObject(RoseObject entity)
		{
			
			MemberSlave ms = null;
			// The imported member slave is the constructor argument, so it has to be read before
			// the adapter exists.
			ms = (MemberSlave) getImportObject(entity.getObject("memberSlave"));
			
			AssemblyInstancePropertyAdapter aipa = new AssemblyInstancePropertyAdapter(ms);
			Hatch hatch = null;
			hatch = (Hatch) getImportObject(entity.getObject("hatch"));
			// The hatch is set as imported, with no null check.
			aipa.setHatch(hatch);
			
			bool isVisible = entity.getBoolean("isVisible");
			aipa.setIsVisible(isVisible);
			
			return aipa;
		}
	}
}

/*
 * Converts the sweep end condition that runs along the whole path. The condition has no attributes
 * of its own, so only the workspace is needed to rebuild it.
 */
namespace com.renvonix.design.rose
{

	
	public class SweepEntirePathConditionSponsor : SweepTerminationConditionSponsor
	{
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public SweepEntirePathConditionSponsor(com.renvonix.rose.STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(com.renvonix.design.server.SweepEntirePathCondition)), "SweepEntirePathCondition")
		{
		}
		
		/// <summary>
		/// Nothing is written, since the condition carries no data beyond its entity type.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		override public System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			// The rebuilt condition is tied to the current import workspace.
			DesignWorkspaceSponsor wss = (DesignWorkspaceSponsor) getConversionSponsor("DesignWorkspace");
			System.Object tmpObject;
			tmpObject =  new com.renvonix.design.server.SweepEntirePathCondition(wss.getCurrentImportWorkspace());
			
			return tmpObject;
		}
	}
}

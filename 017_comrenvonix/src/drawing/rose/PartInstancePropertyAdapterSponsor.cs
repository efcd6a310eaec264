/*
 * Converts a PartInstancePropertyAdapter to and from a Rose entity, storing the member slave and
 * the hatch as nested entities and two booleans. The canSectionCut flag is XORed with true on both
 * export and import. The stored value is therefore the inverse of the live one, and a round trip
 * restores it. isVisible is stored unchanged.
 */
using com.renvonix.design.server;
using com.renvonix.drawing.server;
using com.ms.vjsharp.cor;
using java.lang;

namespace com.renvonix.drawing.rose
{
	public class PartInstancePropertyAdapterSponsor:com.renvonix.rose.ConversionSponsor
	{
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public PartInstancePropertyAdapterSponsor(com.renvonix.rose.STEPConverter converter):base(converter, Class.FromType(typeof(com.renvonix.drawing.server.PartInstancePropertyAdapter)), "PartInstancePropertyAdapter")
		{
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void  exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			
			bool sectionFlag = true; // inverted flag so the value gets through the rose engine
			com.renvonix.drawing.server.PartInstancePropertyAdapter memberSlaveAdapter = (com.renvonix.drawing.server.PartInstancePropertyAdapter) source;
			entity.putObject(getExportObject(memberSlaveAdapter.getMemberSlave()), "memberSlave");
			entity.putObject(getExportObject(memberSlaveAdapter.getHatch()), "hatch");
			entity.putBoolean(memberSlaveAdapter.getIsVisible(), "isVisible");
			// For example, a canSectionCut of true is stored as false.
			entity.putBoolean(memberSlaveAdapter.canSectionCut() ^ sectionFlag, "canSectionCut");
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			bool sectionFlag = true; // inverted flag so the value gets through the rose engine
			MemberSlave memberSlave = null;
			// The member slave is resolved first because the adapter's constructor takes it; the
			// hatch and the flags are set afterwards.
			memberSlave = (MemberSlave) getImportObject(entity.getObject("memberSlave"));
			PartInstancePropertyAdapter memberSlaveAdapter = new PartInstancePropertyAdapter(memberSlave);
			com.renvonix.engineering.Hatch hatch = null;
			hatch = (com.renvonix.engineering.Hatch) getImportObject(entity.getObject("hatch"));
			memberSlaveAdapter.setHatch(hatch); 
			bool visible = entity.getBoolean("isVisible");
			memberSlaveAdapter.setIsVisible(visible);
			bool analyze = entity.getBoolean("canSectionCut");
			// A stored false becomes true here, undoing the inversion applied on export.
			memberSlaveAdapter.setCanSectionCut(analyze ^ sectionFlag);
			
			return memberSlaveAdapter;
		}
	}
}

/*
 * Converts mate targets to and from STEP entities as a member attribute and a proxy attribute.
 * Import does not build a MateTarget directly; it returns a MateTargetImportHelper holding the
 * member, the proxy, the RC1 tag and 0.
 */
namespace com.renvonix.design.rose.rc1
{
	public class MateTargetSponsorRC1 : com.renvonix.rose.ConversionSponsor
	{
		//~ Constructors ...............................................................................

		public MateTargetSponsorRC1(com.renvonix.rose.STEPConverter converter) :
				base(converter, java.lang.Class.FromType(typeof (com.renvonix.design.ops.MateOperation.MateTarget)), "MateTarget")
		{
		}

		//~ Methods ....................................................................................

		public override void exportObject(com.renvonix.rose.RoseObject entity, System.Object source)
		{
			com.renvonix.design.ops.MateOperation.MateTarget mt = (com.renvonix.design.ops.MateOperation.MateTarget) source;
			entity.putObject(getExportObject(mt.getMember()), "member");
			entity.putObject(getExportObject(mt.getProxy()), "proxy");
		}

		public override System.Object importObject(com.renvonix.rose.RoseObject entity)
		{
			com.renvonix.design.server.DesignMember dm = (com.renvonix.design.server.DesignMember) getImportObject(entity.getObject("member"));
			com.renvonix.design.ops.OperationTargetProxy proxy = (com.renvonix.design.ops.OperationTargetProxy) getImportObject(entity.getObject("proxy"));

			// The member and proxy are read back under the same names, member and proxy, that
			// exportObject writes.
			return new MateTargetImportHelper(dm, proxy, "RC1", 0);
		}
	}
}

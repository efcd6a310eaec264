/*
 * Exports a MateOperation.MateTarget as member, proxy and half-space attributes. On import it
 * returns a MateTargetImportHelper built from these attributes, tagged with the version string
 * "V1", rather than a MateTarget.
 */
using com.ms.vjsharp.cor;
using java.util;
using java.lang;
using com.renvonix.rose;
using com.renvonix.design.ops;
using com.renvonix.design.server;

namespace com.renvonix.design.rose
{
    public class MateTargetSponsor : ConversionSponsor
    {
        private const int ZERO = 0;
        [JavaFlags(0)]
        public MateTargetSponsor(STEPConverter converter) : 
                base(converter, Class.FromType(typeof(
                        MateOperation.MateTarget)), "MateTarget")
        {
        }
        
        [JavaFlags(4)]
        public override void exportObject(RoseObject entity, object source)
        {
            MateOperation.MateTarget mateTarget = (MateOperation.MateTarget)source;
            // The member and the proxy are stored as references to their own exported entities;
            // importObject resolves them by the same names.
            entity.putObject(this.getExportObject(mateTarget.getMemberLocal()), "member");
            entity.putObject(this.getExportObject(mateTarget.getProxy()), "proxy");
            entity.putInteger(mateTarget.getHalfspace(), "halfSpace");
        }

        [JavaFlags(4)]
        public override object importObject(RoseObject entity)
        {
            DesignMember member = ((DesignMember)(this.getImportObject(
                    entity.getObject("member"))));
            OperationTargetProxy proxy = ((OperationTargetProxy)(this.getImportObject(
                    entity.getObject("proxy"))));
            // The helper builds a new proxy around the member when a member is present. In that
            // case the returned object's target is not the imported proxy object.
            object mateTarget = new MateTargetImportHelper(member, 
                    proxy, "V1", 
                    entity.getInteger("halfSpace"));
            return mateTarget;
        }
    }
}

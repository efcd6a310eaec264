/*
 * Converts a DesignMember to and from a RoseObject. Visibility is stored as an inverted isHidden
 * flag, alongside the member guid, the independent transform and an optional sub-member guid. The
 * member's inclusion is not stored here; DesignInclusionSponsor sets it after import.
 */
using com.renvonix.design.server;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.renvonix.rose;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;

namespace com.renvonix.design.rose
{
    public sealed class DesignMemberSponsor : ConversionSponsor
    {
        [JavaFlags(0)]
        public DesignMemberSponsor(STEPConverter converter) 
            : base(converter, Class.FromType(typeof(com.renvonix.design.server.DesignMember)), "DesignMember")
        {
        }

        [JavaFlags(4)]
        public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
        {
            bool @bool = true;
            DesignMember designMember = (DesignMember)source;
            // XOR with true negates the value: a visible member (true) is written as isHidden
            // false, and a hidden one as isHidden true.
            entity.putBoolean(designMember.isVisible() ^ @bool, "isHidden");
            entity.putString(designMember.getGuid().ToString(), "guid");
            entity.putObject(getExportObject(designMember.getIndependentTransform()), "independentTransform");
            Guid subMemberGuid = designMember.getSubMemberGuid();
            // The sub-member guid is optional and is written only when set.
            if (subMemberGuid != null)
            {
                entity.putString(subMemberGuid.ToString(), "subMemberGuid");
            }
        }

        [JavaFlags(4)]
        public override object importObject(RoseObject entity)
        {
            bool flag = true;
            DesignMember designMember = new DesignMember();
            TransformXYZ transform = (TransformXYZ)getImportObject(entity.getObject("transform"));
            TransformXYZ transformXYZ = (TransformXYZ)getImportObject(entity.getObject("independentTransform"));
            designMember.setIndependentTransform(transformXYZ);
            // The same XOR inverts the flag back, e.g. isHidden false becomes visibility true.
            designMember.setVisibility(entity.getBoolean("isHidden") ^ flag);
            string @string = entity.getString("guid");
            // A null or empty guid string skips setGuid, so the member keeps whatever guid its
            // constructor gave it.
            if (@string != null && StringImpl.length(@string) > 0)
            {
                Guid guid = new Guid(@string);
                designMember.setGuid(guid);
            }

            @string = entity.getString("subMemberGuid");
            // The sub-member guid follows the same rule: it is set only from a non-empty string.
            if (@string != null && StringImpl.length(@string) > 0)
            {
                Guid subMemberGuid = new Guid(@string);
                designMember.setSubMemberGuid(subMemberGuid);
            }

            return designMember;
        }
    }
}

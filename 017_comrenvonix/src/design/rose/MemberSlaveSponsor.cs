/*
 * Converts a member slave to and from an entity that holds its GUID as text and a reference to its
 * projected object identifier. A missing GUID is written as Guid.NULL_GUID. On import, a null or
 * empty string is replaced by the same null GUID text, so both sides yield the null GUID rather
 * than no value.
 */
using com.ms.vjsharp.cor;
using java.util;
using java.lang;
using com.renvonix.rose;
using com.renvonix.design.server;
using com.renvonix.topology.server;
using com.renvonix.utils;
using com.ms.vjsharp.lang;
namespace com.renvonix.design.rose
{
    
    
    public sealed class MemberSlaveSponsor : ConversionSponsor
    {
        public MemberSlaveSponsor(STEPConverter converter) : 
                base(converter, Class.FromType(typeof(MemberSlave)), "MemberSlave")
        {
        }
        
        [JavaFlags(4)]
        public override void exportObject(RoseObject entity, object source)
        {
            MemberSlave memberSlave = ((MemberSlave)(source));
            Guid guid = memberSlave.getGuid();
            // Substituting NULL_GUID stops the ToString call below from running on null.
            if (guid == null)
            {
                guid = Guid.NULL_GUID;
            }
            entity.putString(guid.ToString(), "guid");
            ProjectedObjectIdentifier objectId = memberSlave.getProjectedObjectIdentifier();
            entity.putObject(this.getExportObject(objectId), "projectedObjectId");
        }
        
        [JavaFlags(4)]
        public override object importObject(RoseObject entity)
        {
            string guid = entity.getString("guid");
            ProjectedObjectIdentifier objectId = ((ProjectedObjectIdentifier)(this.
                    getImportObject(entity.getObject("projectedObjectId"))));
            // For example, an entity with an empty guid attribute imports with
            // NULL_GUID.ToString(). That is the same text export writes for a member slave that
            // has no GUID.
            if ((guid == null) || (StringImpl.length(guid) == 0))
            {
                guid = Guid.NULL_GUID.ToString();
            }
            MemberSlave mappedItem = new MemberSlave(guid, objectId);
            return mappedItem;
        }
    }
}

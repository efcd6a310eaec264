using com.renvonix.rose;

namespace com.renvonix.BOM.rose
{
    public sealed class BOMRecordIDSponsor : ConversionSponsor
    {
        public BOMRecordIDSponsor(STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(BOMRecordID)), "BOMRecordID")
        {
        }

        public override void exportObject(RoseObject entity, object sourceObject)
        {
            BOMRecordID bomRecordID = (BOMRecordID)sourceObject;

            entity.putString(bomRecordID.getID(), "id");

            java.lang.Integer configID = bomRecordID.getConfigID();
            // configID is optional and is only written when it is not null.
            if (configID != null)
            {
                entity.putInteger(configID.intValue(), "configID");
            }

            entity.putInteger(bomRecordID.getItemType(), "itemType");
        }

        public override object importObject(RoseObject entity)
        {
            // A non-empty guid takes precedence over the other fields. Only the guid is kept, and
            // id, configID and itemType are then ignored.
            string exportGuid = entity.getString("guid");
            string id = entity.getString("id");
            // configID is always boxed on import, even though export may omit it, so the value
            // read for an absent configID is what getInteger returns.
            java.lang.Integer configID = new java.lang.Integer(entity.getInteger("configID"));
            int itemType = entity.getInteger("itemType");

            object bomItemID;
            if (exportGuid == null || exportGuid.Length <= 0)
            {
                bomItemID = new BOMRecordID(id, configID, itemType);
            }
            else
            {
                //import guid only - other attibutes will not be converted by this sponsor
                bomItemID = new BOMRecordID(exportGuid);
            }
            return bomItemID;
        }
    }
}

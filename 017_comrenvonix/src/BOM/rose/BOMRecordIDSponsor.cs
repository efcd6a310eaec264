/*
 * Converts BOM record IDs to and from STEP entity attributes. Export writes the id, the
 * configuration ID and the item type. Import rebuilds the ID from those three attributes, unless
 * the entity carries a non-empty "guid" attribute. In that case the ID is built from the guid
 * alone.
 */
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

            // Example: configID 5 is stored as 5 and read back as Integer 5, while a null configID
            // is stored as -1 and read back as null.
            java.lang.Integer configID = bomRecordID.getConfigID();
            // A null configID is written as -1, and import reads any negative value back as null.
            if (configID != null)
            {
                entity.putInteger(configID.intValue(), "configID");
            }
            else
            {
                entity.putInteger(-1, "configID");
            }

            entity.putInteger(bomRecordID.getItemType(), "itemType");
        }

        public override object importObject(RoseObject entity)
        {
            string exportGuid = entity.getString("guid");
            string id = entity.getString("id");
            // The three attributes are read even when the guid branch below ignores them.
            int storedConfigID = entity.getInteger("configID");
            java.lang.Integer configID = storedConfigID < 0 ? null : new java.lang.Integer(storedConfigID);
            int itemType = entity.getInteger("itemType");

            object bomItemID;
            // A null guid and an empty guid both choose the id, configID and itemType constructor.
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

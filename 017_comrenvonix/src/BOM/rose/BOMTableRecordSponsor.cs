/*
 * Converts BOM table records to and from STEP entities. Export writes the record's cells as a
 * "BOMDataCell" aggregate, along with its flags, row height and item number. It writes the record
 * ID and, when present, the repository version reference as nested exported objects. Import
 * converts the nested objects and cells back and passes everything to the table owned by the
 * "BOMTableWorkspace" sponsor's workspace through newBOMRecord.
 */
using com.renvonix.rose;
using com.renvonix.BOM.server;
using com.renvonix.BOM;
using com.renvonix.repository;

namespace com.renvonix.BOM.rose
{
    public sealed class BOMTableRecordSponsor : ConversionSponsor
    {
        public static int codepage;

        public BOMTableRecordSponsor(STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(IBOMRecord)), "BOMTableRecord")
        {
        }

        /// <summary>
        /// Adds the record to the table of the workspace being imported, with the cells, flags, ID
        /// and optional version reference that exportObject wrote.
        /// </summary>
        public override object importObject(RoseObject entity)
        {
            BOMTable table = ((BOMTableWorkspaceSponsor)getConversionSponsor("BOMTableWorkspace")).getBOMTableWorkspace().getOwnedBOMLocal();
            com.fenvovio.jgl.Array cells = new com.fenvovio.jgl.Array();
            // getImportAggregate converts each element of the "fields" aggregate and adds it to
            // cells, which newBOMRecord then receives.
            getImportAggregate(entity.getAggregate("fields"), cells);
            RoseObject referenceEntity = entity.getObject("repoVersionReference");
            // The version reference is optional, and a missing repoVersionReference entity becomes
            // a null reference.
            RepositoryVersionReference reference = referenceEntity == null ? null : (RepositoryVersionReference)getImportObject(referenceEntity);
            BOMRecordID recordID = (BOMRecordID)getImportObject(entity.getObject("bomRecordID"));
            // The stored itemNumber int is wrapped in a java.lang.Integer, because that is what
            // newBOMRecord takes.
            return table.newBOMRecord(new java.lang.Integer(entity.getInteger("itemNumber")), entity.getBoolean("userRecord"), reference, recordID, cells, entity.getBoolean("isVisible"), entity.getBoolean("deletable"), entity.getDouble("rowHeight"));
        }

        public override void exportObject(RoseObject entity, object source)
        {
            BOMTable.BOMRecord record = (BOMTable.BOMRecord)source;

            // The aggregate's element type is "BOMDataCell", the same name BOMDataCellSponsor
            // registers with.
            entity.putAggregate(newExportAggregate("BOMDataCell", record.getCells(false)), "fields");
            entity.putBoolean(record.isUserRecord(), "userRecord");
            entity.putBoolean(record.isDeletable(), "deletable");
            entity.putObject(getExportObject(record.getBOMRecordID()), "bomRecordID");
            entity.putBoolean(record.isVisible(), "isVisible");
            entity.putDouble(record.getHeight(), "rowHeight");
            entity.putInteger(record.getItemNumberIntValue(), "itemNumber");

            RepositoryVersionReference reference = record.getConstituentRef();
            // The reference is written only when it is non-null; importObject reads its absence
            // back as null.
            if (reference != null)
            {
                entity.putObject(getExportObject(reference), "repoVersionReference");
            }
        }
    }
}

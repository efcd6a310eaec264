using com.renvonix.rose;
using com.renvonix.BOM.server;
using com.renvonix.BOM;
using com.renvonix.repository;

namespace com.renvonix.BOM.rose
{
    public sealed class BOMTableRecordSponsor : ConversionSponsor
    {
        /// <summary>
        /// This static field is shared by all instances and all conversions.
        /// </summary>
        public static int codepage;

        public BOMTableRecordSponsor(STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(IBOMRecord)), "BOMTableRecord")
        {
        }

        public override void exportObject(RoseObject entity, object source)
        {
            BOMTable.BOMRecord record = (BOMTable.BOMRecord)source;

            // Each cell is exported through the BOMDataCell sponsor, so that sponsor must be
            // registered with the same converter.
            entity.putAggregate(newExportAggregate("BOMDataCell", record.getCells(false)), "fields");
            entity.putBoolean(record.isUserRecord(), "userRecord");
            entity.putBoolean(record.isDeletable(), "deletable");
            entity.putObject(getExportObject(record.getBOMRecordID()), "bomRecordID");
            entity.putBoolean(record.isVisible(), "isVisible");
            entity.putDouble(record.getHeight(), "rowHeight");
            entity.putInteger(record.getItemNumberIntValue(), "itemNumber");

            RepositoryVersionReference reference = record.getConstituentRef();
            // The version reference is optional and is written only when present.
            if (reference != null)
            {
                entity.putObject(getExportObject(reference), "repoVersionReference");
            }
        }
    }
}

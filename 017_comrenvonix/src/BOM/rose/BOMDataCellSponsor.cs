/*
 * Converts BOM table data cells to and from STEP entity attributes. Export writes the cell's
 * current value and its original value, plus an overRidden flag when an original value exists.
 * Import reads the same attributes, decoding the strings with the workspace codepage. It then asks
 * the table owned by the "BOMTableWorkspace" sponsor's workspace to build the cell.
 */
using com.renvonix.rose;
using com.renvonix.BOM.server;

namespace com.renvonix.BOM.rose
{
    public sealed class BOMDataCellSponsor : ConversionSponsor
    {
        public BOMDataCellSponsor(STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(BOMTable.BOMDataCell)), "BOMDataCell")
        {
        }

        public override void exportObject(RoseObject entity, object source)
        {
            BOMTable.BOMDataCell cell = (BOMTable.BOMDataCell)source;
            entity.putString(cell.getValue(), "cellValue");

            string originalValue = cell.getValueOriginal();
            entity.putString(originalValue, "originalValue");
            // overRidden is written only when an original value exists, so a cell that was never
            // overridden carries no overRidden attribute at all.
            if (originalValue != null)
            {
                entity.putBoolean(true, "overRidden");
            }
        }

        public override object importObject(RoseObject entity)
        {
            BOMTableWorkspaceSponsor bomTableSponsor =
                    (BOMTableWorkspaceSponsor)getConversionSponsor("BOMTableWorkspace");
            BOMTable table = bomTableSponsor.getBOMTableWorkspace().getOwnedBOMLocal();

            int codepage = getWorkspaceCodepage();

            // Both strings are decoded with the codepage that getWorkspaceCodepage returns; the
            // flag is passed through as stored.
            object bomDataCell = table.newBOMDataCell(
                entity.getString("cellValue", codepage),
                entity.getString("originalValue", codepage),
                entity.getBoolean("overRidden"));

            return bomDataCell;
        }

        /// <summary>
        /// Looks up the sponsor for the converter's root object. It returns that sponsor's codepage
        /// only when it is an EngineeringWorkspaceSponsor, and 0 for any other root sponsor.
        /// </summary>
        public int getWorkspaceCodepage()
        {
            string rootHandle = getConverter().getRootObject();
            ConversionSponsor sponsor = getConversionSponsor(rootHandle);
            if (sponsor is com.renvonix.design.rose.EngineeringWorkspaceSponsor)
            {
                return ((com.renvonix.design.rose.EngineeringWorkspaceSponsor)sponsor).getWorkspaceCodepage();
            }
            return 0;
        }
    }
}

/*
 * Converts BOM table column headers to and from STEP entity attributes. Export writes eight
 * attributes: width, property and data types, visibility, display name, property ID and the two
 * alignments. Import reads them back and appends a new header to the table owned by the
 * "BOMTableWorkspace" sponsor's workspace. It then hides the header if it was saved as not
 * visible. Only the display name is decoded with the workspace codepage.
 */
using com.renvonix.rose;
using com.renvonix.BOM.server;
using com.renvonix.BOM;

namespace com.renvonix.BOM.rose
{
    public sealed class BOMTableColumnHeaderSponsor : ConversionSponsor
    {
        /// <summary>
        /// The sponsor is registered for the IBOMColumnHeader type, but exportObject casts to
        /// BOMTable.BOMColumnHeader, so any other implementation throws an InvalidCastException on
        /// export.
        /// </summary>
        public BOMTableColumnHeaderSponsor(STEPConverter converter)
            : base(converter, java.lang.Class.FromType(typeof(IBOMColumnHeader)), "BOMTableColumnHeader")
        {
        }

        public override void exportObject(RoseObject entity, object source)
        {
            BOMTable.BOMColumnHeader col = (BOMTable.BOMColumnHeader)source;

            entity.putDouble(col.getWidth(), "width");
            entity.putInteger(col.getPropertyType(), "propertyType");
            entity.putInteger(col.getDataType(), "dataType");
            entity.putBoolean(col.isVisible(), "isVisible");
            entity.putString(col.getDisplayName(), "displayName");
            entity.putString(col.getPropertyID(), "propertyID");
            entity.putInteger(col.getHeaderAlignment(), "headerAlignment");
            entity.putInteger(col.getDataAlignment(), "dataAlignment");
        }

        public override object importObject(RoseObject entity)
        {
            BOMTableWorkspaceSponsor bomTableSponsor =
                    (BOMTableWorkspaceSponsor)getConversionSponsor("BOMTableWorkspace");
            BOMTable table = bomTableSponsor.getBOMTableWorkspace().getOwnedBOMLocal();

            int codepage = getWorkspaceCodepage();

            double width = entity.getDouble("width");
            int propertyType = entity.getInteger("propertyType");
            int dataType = entity.getInteger("dataType");
            bool isVisible = entity.getBoolean("isVisible");
            // displayName is the only string read with the codepage; propertyID is read with the
            // single-argument getString.
            string displayName = entity.getString("displayName", codepage);
            string propertyID = entity.getString("propertyID");
            int headerAlignment = entity.getInteger("headerAlignment");
            int dataAlignment = entity.getInteger("dataAlignment");

            // The header is appended (its last argument) and hidden again when it was saved hidden.
            BOMTable.BOMColumnHeader bomColumnHeader = table.newBOMColumnHeader(
                0,
                propertyID,
                displayName,
                propertyType,
                dataType,
                width,
                headerAlignment,
                dataAlignment,
                true);
            // Visibility is not passed to newBOMColumnHeader, so it is applied here after creation
            // through the table's hideColumn.
            if (!isVisible)
            {
                table.hideColumn(bomColumnHeader);
            }

            return bomColumnHeader;
        }

        /// <summary>
        /// Returns the codepage of the root object's sponsor when that sponsor is an
        /// EngineeringWorkspaceSponsor, and 0 for any other root sponsor.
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

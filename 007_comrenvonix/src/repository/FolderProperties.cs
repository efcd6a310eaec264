/*
 * Gathers statistics for a folder. Callers add byte sizes, report each item's numeric type code
 * and bump a folder count, and the getters read back the totals. All counters start at zero and
 * rise by one per call. getItemCount derives the total item count from the per-type counters.
 */
using System;

namespace com.renvonix.repository
{

    [Serializable]
    public class FolderProperties
    {
        private System.Int64 sizeInBytes;
        private System.Int32 folderCount;
        private System.Int32 assemblyCount;
        private System.Int32 partCount;
        private System.Int32 drawingCount;
        private System.Int32 symbolCount;
        private System.Int32 unknownCount;
        private System.Int32 bomCount;
        private System.Int32 sheetMetalCount;
        private System.Int32 catalogFeatureCount;

        public FolderProperties()
            : base()
        {
        }

        public virtual void addToSize(System.Int64 sizeInBytes)
        {

            // The value is added as given, so a negative argument lowers the total.
            this.sizeInBytes += sizeInBytes;
        }

        public virtual void addItemType(System.Int32 itemType)
        {

            // Codes 1, 2, 3 and 7 are handled in the outer switch, and 4, 6, 8 and 9 in the inner
            // one. Any other code, including 0, 5 and negative values, lands in unknownCount. For
            // example, calls with 1, 1 and 5 leave partCount at 2 and unknownCount at 1.
            System.Int32 num = itemType;
            switch (num)
            {
                case 1:
                    partCount++;
                    return;
                case 2:
                    assemblyCount++;
                    return;
                case 3:
                    drawingCount++;
                    return;
                case 7:
                    sheetMetalCount++;
                    return;
                default:
                    switch (num)
                    {
                        case 4:
                            symbolCount++;
                            return;
                        case 6:
                            bomCount++;
                            return;
                        case 8:
                        // Codes 8 and 9 both count as catalog features.
                        case 9:
                            catalogFeatureCount++;
                            return;
                    }
                    unknownCount++;
                    return;
            }
        }

        public virtual System.Int32 getAssemblyCount()
        {

            return assemblyCount;
        }

        public virtual System.Int32 getBillOfMaterialCount()
        {

            return bomCount;
        }

        public virtual System.Int32 getCatalogFeatureCount()
        {

            return catalogFeatureCount;
        }

        public virtual System.Int32 getDrawingCount()
        {

            return drawingCount;
        }

        public virtual System.Int32 getFolderCount()
        {

            return folderCount;
        }

        public virtual System.Int32 getItemCount()
        {

            // folderCount is left out, so only items are counted; with partCount 2 and
            // unknownCount 1 this returns 3.
            return assemblyCount + partCount + drawingCount + symbolCount + unknownCount + bomCount + catalogFeatureCount + sheetMetalCount;
        }

        public virtual System.Int32 getPartCount()
        {

            return partCount;
        }

        public virtual System.Int32 getSheetMetalCount()
        {

            return sheetMetalCount;
        }

        public virtual System.Int64 getSizeInBytes()
        {

            System.Int64 l = sizeInBytes;
            return l;
        }

        public virtual System.Int32 getSymbolCount()
        {

            return symbolCount;
        }

        public virtual System.Int32 getUnknownCount()
        {

            return unknownCount;
        }

        public virtual void incrementFolderCount()
        {

            folderCount++;
        }

        /// <java-throws>
        /// java.lang.CloneNotSupportedException
        /// </java-throws>
        public virtual System.Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            System.Object @object = base.MemberwiseClone();
            return @object;
        }

        public override System.String ToString()
        {

            System.String result;
            result = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            return result;
        }
    }
}

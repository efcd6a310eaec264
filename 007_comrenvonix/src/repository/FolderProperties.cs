using System;

namespace com.renvonix.repository
{

    /// <summary>
    /// Running totals for a folder: total byte size, subfolder count and item counts by type.
    /// </summary>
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

        /// <summary>
        /// Adds to the total, so a negative value reduces it.
        /// </summary>
        public virtual void addToSize(System.Int64 sizeInBytes)
        {

            this.sizeInBytes += sizeInBytes;
        }

        /// <summary>
        /// Item type codes map as: 1 part, 2 assembly, 3 drawing, 4 symbol, 6 bill of materials, 7
        /// sheet metal, and both 8 and 9 catalog feature. Every other code, including 5 and 0,
        /// counts as unknown.
        /// </summary>
        public virtual void addItemType(System.Int32 itemType)
        {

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

            System.Int32 result = assemblyCount;
            return result;
        }

        public virtual System.Int32 getBillOfMaterialCount()
        {

            System.Int32 result = bomCount;
            return result;
        }

        public virtual System.Int32 getCatalogFeatureCount()
        {

            System.Int32 result = catalogFeatureCount;
            return result;
        }

        public virtual System.Int32 getDrawingCount()
        {

            System.Int32 result = drawingCount;
            return result;
        }

        public virtual System.Int32 getFolderCount()
        {

            System.Int32 result = folderCount;
            return result;
        }

        /// <summary>
        /// Sum of all per-type item counts, subfolders excluded. For example 2 parts, 1 drawing and
        /// 3 unknown gives 6.
        /// </summary>
        public virtual System.Int32 getItemCount()
        {

            System.Int32 result = assemblyCount + partCount + drawingCount + symbolCount + unknownCount + bomCount + catalogFeatureCount + sheetMetalCount;
            return result;
        }

        public virtual System.Int32 getPartCount()
        {

            System.Int32 result = partCount;
            return result;
        }

        public virtual System.Int32 getSheetMetalCount()
        {

            System.Int32 result = sheetMetalCount;
            return result;
        }

        public virtual System.Int64 getSizeInBytes()
        {

            System.Int64 l = sizeInBytes;
            System.Int64 result = l;
            return result;
        }

        public virtual System.Int32 getSymbolCount()
        {

            System.Int32 result = symbolCount;
            return result;
        }

        public virtual System.Int32 getUnknownCount()
        {

            System.Int32 result = unknownCount;
            return result;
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
            System.Object result = @object;
            return result;
        }

        public override System.String ToString()
        {

            System.String result;
            result = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            return result;
        }
    }
}

/*
 * Plain record of one raw-material line: a quantity, part number, description, stock size,
 * material, specification and item reference. Every field has a setter except the item reference,
 * which is fixed at construction.
 */
namespace com.renvonix.design
{
    public class RawMatlRecord
    {
        /// <summary>
        /// Stored as given, so zero or negative counts are not rejected.
        /// </summary>
        private int quantity;
        private string partNumber;
        private string description;
        private string stockSize;
        private string material;
        private string specification;
        private string itemReference;

        /// <summary>
        /// No argument is checked, so null strings are kept and returned as null by the getters.
        /// </summary>
        public RawMatlRecord(int quantity, string partNumber, string description, string stockSize, string material, string specification, string itemReference)
        {
            this.quantity = quantity;
            this.partNumber = partNumber;
            this.description = description;
            this.stockSize = stockSize;
            this.material = material;
            this.specification = specification;
            this.itemReference = itemReference;
        }

        public virtual string getDescription()
        {
            return description;
        }

        public virtual string getMaterial()
        {
            return material;
        }

        public virtual string getPartNumber()
        {
            return partNumber;
        }

        public virtual int getQuantity()
        {
            return quantity;
        }

        public virtual string getSpecification()
        {
            return specification;
        }

        public virtual string getStockSize()
        {
            return stockSize;
        }

        public virtual string getItemReference()
        {
            return itemReference;
        }
        public virtual void setDescription(string description)
        {
            this.description = description;
        }

        public virtual void setMaterial(string material)
        {
            this.material = material;
        }

        public virtual void setPartNumber(string partNumber)
        {
            this.partNumber = partNumber;
        }

        public virtual void setQuantity(int quantity)
        {
            this.quantity = quantity;
        }

        public virtual void setSpecification(string specification)
        {
            this.specification = specification;
        }

        public virtual void setStockSize(string stockSize)
        {
            this.stockSize = stockSize;
        }

        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        public virtual object MemberwiseClone()
        {
            // The object handed back is the shallow member-wise copy from the base, so both
            // records share the same string instances. The attribute declares
            // CloneNotSupportedException as a possible throw.
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override string ToString()
        {
            // Text is produced by ObjectImpl.jloToString rather than built from the fields.
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}

/*
 * Imports product_related_product_category entities as ProductRelatedCategory objects. Export is
 * inherited unchanged from AP203OwnedProductCategorySponsor.
 */
using System;
using com.fenvovio.jgl;
using com.ms.vjsharp;
using com.renvonix.rose;
using com.renvonix.design.StepPDM;

namespace com.renvonix.design.rose {    
    /**
     * The STEP ProductRelatedCategory Converter.
     *
     * @version 1.0 June 2002
     */
    public sealed class AP203ProductRelatedCategorySponsor : 
        AP203OwnedProductCategorySponsor {
        
        /**
         * Creates a new AP203ProductRelatedCategorySponsor
         */
        public AP203ProductRelatedCategorySponsor(STEPConverter converter)
            :
            base(converter, java.lang.Class.FromType(typeof(ProductRelatedCategory)), "product_related_product_category") {
        }
        
        /**
         * Imports the ProductRelatedCategory as a ConvertableObject
         */
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override object importObject(RoseObject entity) {
            // Only the name and description are read, through the inherited getImportedName and
            // getImportedDescription, so nothing else on the category is set here.
            object obj = 
                new ProductRelatedCategory(getImportedName(entity), getImportedDescription(entity));
            return obj;
        }
    }
}

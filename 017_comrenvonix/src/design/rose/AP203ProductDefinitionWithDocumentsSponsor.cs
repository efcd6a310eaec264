using com.renvonix.rose;
using com.renvonix.design.StepPDM;

namespace com.renvonix.design.rose {    
    /**
     * The STEP ProductDefinitionWithDocuments AP203Sponsor.
     *
     * @version 1.0 August 2002
     */
    public sealed class AP203ProductDefinitionWithDocumentsSponsor : 
        AP203ProductDefinitionSponsor {
        
        /**
         * Creates a new AP203ProductDefinitionWithDocumentsSponsor
         */
        public AP203ProductDefinitionWithDocumentsSponsor(STEPConverter converter)
            :
            base(converter, "product_definition_with_associated_documents") {
        }
    }
}

/*
 * Converts a ProductVersion to and from a product_definition_formation_with_specified_source STEP
 * entity. Export writes id, description and make_or_buy and exports each product definition with a
 * formation link back to this entity. It then wraps the approval and the security classifications
 * in their assignment entities through the configuration-management helper, and adds
 * person/organization assignments. Import gathers the same data through the helper, importing each
 * product definition, and builds a new ProductVersion.
 */
using System;
using com.fenvovio.jgl;
using com.renvonix.rose;
using com.renvonix.design.StepPDM;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.rose {
    
    /**
     * The STEP ProductVersion AP203Sponsor.
     *
     * @version 1.0 June 2002
     */
    public sealed class AP203ProductVersionSponsor : ConversionSponsor {
        
        /**
         * Creates a new ProductVersionSponsor
         */
        public AP203ProductVersionSponsor(STEPConverter converter)
            :
            base(converter, java.lang.Class.FromType(typeof(ProductVersion)), "product_definition_formation_with_specified_source") {
        }
        
        /**
         * Exports the ProductVersion as a RoseObject
         */
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void exportObject(RoseObject entity, object source) {
            ProductVersion version = (ProductVersion)source;
            
            entity.putString(version.getID(), "id");
            entity.putString(version.getDescription(), "description");
            entity.putString(version.getMakeOrBuy(), "make_or_buy");
            // Each product definition is exported and its formation attribute pointed back at this
            // version entity; a null list is skipped.
            Sequence productDefs = version.getProductDefinitions();
            if (productDefs != null) {
                for (ForwardIterator iter = productDefs.start(); !iter.atEnd(); iter.advance()) {
                    RoseObject definitionObject = getExportObject(iter.get());
                    definitionObject.putObject(entity, "formation");
                }
            }
            
            // The single approval goes into a one-element sequence because exportCCDesignXX takes
            // a sequence of exported objects.
            Sequence approvals = new Array();
            Sequence theApprovals = new Array();
            theApprovals.add(version.getApproval());
            for (ForwardIterator iter = theApprovals.start(); !iter.atEnd(); iter.advance()) {
                Approval approval = (Approval)iter.get();
                approvals.add(getExportObject(approval));
            }
            
            getConverter().getAP203CMConversionHelper().exportCCDesignXX("cc_design_approval", "assigned_approval",
                                                                            approvals, "approved_item", "_product_definition_formation", entity);
            
            // Security classifications are exported one by one; a null list leaves the sequence
            // empty, and the empty sequence is still passed to the helper.
            Sequence securityClass = new Array();
            Sequence securityCla = version.getSecurityClassifications();
            if (securityCla != null) {
                for (ForwardIterator iter = securityCla.start(); !iter.atEnd(); iter.advance()) {
                    SecurityClassification sc = (SecurityClassification)iter.get();
                    securityClass.add(getExportObject(sc));
                }
            }
            
            // Same helper call as for approvals, with the security classification entity, its
            // attributes and the _product_definition_formation branch that refers back to this
            // entity.
            getConverter().getAP203CMConversionHelper().exportCCDesignXX("cc_design_security_classification", "assigned_security_classification",
                                                                            securityClass, "classified_item", "_product_definition_formation", entity);
            
            getConverter().getAP203CMConversionHelper().exportCCDesignAssignments(version.getPersonOrgAssignments(), "_product_definition_formation", "person_organization_item", entity);
        }
        
        /**
         * Imports the ProductVersion as a ConvertableObject
         */
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override object importObject(RoseObject entity) {
            String id = entity.getString("id");
            String description = entity.getString("description");
            String operation = entity.getString("make_or_buy");
            RoseDesign design = getConverter().getRoseDesign();
            
            Sequence personOrgAssignments = getConverter().getAP203CMConversionHelper().getPersonOrgAssignments(entity);
            Sequence approvals = getConverter().getAP203CMConversionHelper().getApprovals(entity);
            Sequence productDef = new Array();
            // Each definition the helper finds is imported and collected into the list handed to
            // the constructor.
            Sequence productDefs = getConverter().getAP203CMConversionHelper().getProductDefinitions(entity);
            for (ForwardIterator iter = productDefs.start(); !iter.atEnd(); iter.advance()) {
                RoseObject rObject = (RoseObject)iter.get();
                productDef.add(getImportObject(rObject));
            }
            
            Sequence securityClassifications = getConverter().getAP203CMConversionHelper().getSecurityClassifications(entity);
            
            // Only the last approval is kept and a null approvals sequence gives none; a null
            // classification sequence becomes an empty Array, so the version never receives null
            // there.
            Object obj = 
                new ProductVersion(id, description, operation, personOrgAssignments,
                                   ((approvals != null) ? (Approval)approvals.back() : null),
                                   ((securityClassifications != null) ? securityClassifications : new Array()),
                                   productDef);
            return obj;
        }
    }
}

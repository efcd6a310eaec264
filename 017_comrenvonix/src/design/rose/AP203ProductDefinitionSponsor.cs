/*
 * Converts a ProductDefinition to and from a product_definition STEP entity, with the converter's
 * AP203 configuration-management helper doing the assignment work. Export copies the id and
 * description. It then attaches approval, date-time and person/organization assignments through
 * the helper and makes the entity the converter's design context. When both a body and the
 * definition's shape flag are present, it also builds the shape statement that ties the body to
 * this definition. Import reads the same data back through the helper's lookup methods and builds
 * a new ProductDefinition. The entity name is a constructor argument, so a subclass can reuse this
 * logic for another entity type.
 */
using System;
using com.fenvovio.jgl;
using com.ms.vjsharp;
using com.renvonix.rose;
using com.renvonix.design.StepPDM;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.rose {
    /**
     * The STEP ProductDefinition Converter.
     *
     * @version 1.0 June 2002
     */
    public class AP203ProductDefinitionSponsor : ConversionSponsor {
        /**
     * Creates a new AP203ProductDefinitionSponsor
     */
        public AP203ProductDefinitionSponsor(STEPConverter converter) 
            : 
            base(converter, java.lang.Class.FromType(typeof(ProductDefinition)), "product_definition") {
        }
        /**
     * Creates a new AP203ProductDefinitionSponsor
     */
        public AP203ProductDefinitionSponsor(STEPConverter converter, string entityName) 
            : 
            base(converter, java.lang.Class.FromType(typeof(ProductDefinition)), entityName) {
        }
        /**
     * Exports the ProductDefinition as a RoseObject
     */
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void exportObject(RoseObject entity, object source) {
            ProductDefinition def = (ProductDefinition)source;
            // The entity is handed to the helper as the final exported product definition as the
            // very first step, before any attribute or assignment is written.
            getConverter().getAP203CMConversionHelper().setFinalExportedProductDefinition(entity);
            
            entity.putString(def.getID(), "id");
            entity.putString(def.getDescription(), "description");
            
            // The single approval is put into a one-element sequence and each element is exported,
            // because exportCCDesignXX takes a sequence of exported objects.
            Sequence approvals = new Array();
            Sequence theApprovals = new Array();
            theApprovals.add(def.getApproval());
            for (ForwardIterator iter = theApprovals.start(); !iter.atEnd(); iter.advance()) {
                Approval approval = (Approval)iter.get();
                approvals.add(getExportObject(approval));
            }
            
            // The string arguments name the assignment entity, its attribute holding the approval,
            // and the attribute and select branch through which it refers back to this entity.
            getConverter().getAP203CMConversionHelper().exportCCDesignXX("cc_design_approval", "assigned_approval",
                                                                            approvals, "approved_item", "_product_definition", entity);
            getConverter().getAP203CMConversionHelper().exportCCDesignAssignments(def.getDateTimeAssignments(), "_product_definition", "date_time_item", entity);
            getConverter().getAP203CMConversionHelper().exportCCDesignAssignments(def.getPersonOrgAssignments(), "_product_definition", "person_organization_item", entity);

            // Recorded as design context only after all of this definition's assignments have been
            // exported.
            getConverter().setDesignContext(entity);
            
            // This is the shape statement
            RoseObject shape = getConverter().getAP203CMConversionHelper().getBody();
            // The shape is built only when the helper holds a body and the definition was flagged;
            // AP203ProductSponsor sets the flag only on the definition of a product's first
            // version.
            if (shape != null && def.isShapeNeeded()) {
                RoseDesign design = getConverter().getRoseDesign();
                RoseObject def_shape = design.newInstance("product_definition_shape", null);
                // The shape gets an empty name and copies the definition's description; its
                // definition attribute is a characterized_definition whose
                // characterized_product_definition branch holds this product_definition entity.
                def_shape.putString("", "name");
                def_shape.putString(def.getDescription(), "description");
                def_shape.putObject(
                    design.newInstance("characterized_definition", null), "definition");
                def_shape.getObject("definition").putObject(
                    design.newInstance("characterized_product_definition", null),
                    "_characterized_product_definition");
                def_shape.getObject("definition").getObject(
                    "_characterized_product_definition").putObject(entity, "_product_definition");
 
                // The shape_definition_representation pairs the new shape with the helper's body,
                // completing the shape statement.
                RoseObject rep = design.newInstance("shape_definition_representation", null);
                rep.putObject(def_shape, "definition");
                rep.putObject(shape, "used_representation");
            }
        }
        /**
     * Imports the ProductDefinition as a ConvertableObject
     */
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override object importObject(RoseObject entity) {
            String id = entity.getString("id");
            String description = entity.getString("description");
            Sequence personOrgAssignments = getConverter().getAP203CMConversionHelper().getPersonOrgAssignments(entity);
            Sequence dateTimeAssignments = getConverter().getAP203CMConversionHelper().getDateTimeAssignments(entity);
            Sequence approvals = getConverter().getAP203CMConversionHelper().getApprovals(entity);
            
            // Only the last element of the approvals sequence becomes the definition's approval; a
            // null sequence gives no approval.
            Object obj = 
                new ProductDefinition(id, description, 
                                      personOrgAssignments, dateTimeAssignments,
                                      (approvals != null) ? (Approval)approvals.back() : null);
            return obj;
        }
    }
}

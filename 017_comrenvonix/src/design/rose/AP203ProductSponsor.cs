/*
 * Converts a Product to and from a product STEP entity. On export it writes the identifiers, flags
 * the first version's definition for shape output, and exports every version with a back link. It
 * then adds person/organization assignments and places the product in each of its categories'
 * products sets, also exporting the relationship links of every ancestor category. Finally it
 * makes the entity the converter's mechanical context. Import picks the product name from the
 * workspace or the converter's profile, imports every version and assignment, then resolves
 * category links.
 */
using System;
using com.fenvovio.jgl;
using com.renvonix.rose;
using com.renvonix.design.StepPDM;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.rose {    
    /**
     * The STEP Product AP203Sponsor.
     *
     * @version 1.0 June 2002
     */
    public sealed class AP203ProductSponsor : ConversionSponsor {
        /// <summary>
        /// Kept alongside the base class's converter reference; importObject reads the profile and
        /// the included-workspace flag from it.
        /// </summary>
        private STEPConverter converter;
        /// <summary>
        /// Per-instance counter for generated ids; it starts at 1 and grows by one for each product
        /// exported with an empty id.
        /// </summary>
        private int counter;
        private static RoseObject mechanicalContext;
        /**
         * Creates a new AP203ProductSponsor
         */
        public AP203ProductSponsor(STEPConverter converter)
            :
            base(converter, java.lang.Class.FromType(typeof(Product)), "product") {
            counter = 1;
            this.converter = converter;
        }

        /**
         * Exports the Product as a RoseObject
         */
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void exportObject(RoseObject entity, object source) {
            AP203ProductSponsor ps;
            ps = this;
            Product product = (Product)source;
            String id = product.getID();
            // An empty id is replaced: with the counter at 1, the first such product gets "ID_1"
            // and the next "ID_2".
            if (id.Length != 0) {
                entity.putString(product.getID(), "id");
            } else {
                entity.putString("ID_"+counter, "id");
                counter++;
            }
            entity.putString(product.getDescription(), "description");
            entity.putString(product.getName(), "name");

            // Only the first version's definition is flagged. This must happen before the loop
            // below: exporting a version exports its definitions, and
            // AP203ProductDefinitionSponsor checks the flag at that moment.
            Sequence versions = product.getVersions();
            if (!versions.isEmpty()) {
                ProductVersion productVersion = (ProductVersion) versions.front();
                productVersion.getProductDefinition().setIsShapeNeeded(true);
            }
            for (ForwardIterator iter = versions.start(); !iter.atEnd(); iter.advance()) {
                ProductVersion version = (ProductVersion) iter.get();
                // Each exported version gets of_product pointing back at this product entity.
                RoseObject versionObject = ps.getExportObject(version);
                versionObject.putObject(entity, "of_product");
            }

            getConverter().getAP203CMConversionHelper().exportCCDesignAssignments(product.getPersonOrgAssignments(), "_product", "person_organization_item", entity);

            Sequence categories = product.getCategories();
            for (ForwardIterator iter = categories.start(); !iter.atEnd(); iter.advance()) {
                ProductRelatedCategory category = (ProductRelatedCategory)iter.get();
                RoseObject categoryObj = ps.getExportObject(category);
                
                // A new products set is made only when the category has none or an empty one, so a
                // category shared by several products gathers all of them in one set.
                RoseAggregate products = categoryObj.getAggregate("products");
                if (products == null || products.getCount() == 0
                ) {
                    RoseDesign design = getConverter().getRoseDesign();
                    products = design.newSetAggregation("product");
                    categoryObj.putAggregate(products, "products");
                }
                products.addObject(entity);
                
                // Also exports the subcategory links of every ancestor above this category.
                ps.exportSuperCategories(category);
            }
            // Set last, after all versions and categories have been exported.
            getConverter().setMechanicalContext(entity);
        }
        
        /**
         * Imports the Product as a ConvertableObject
         */
        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override object importObject(RoseObject entity) {
            AP203ProductSponsor ps;
            ps = this;
            String id = entity.getString("id");
            String description = entity.getString("description");
            // The workspace name is used unless a profile exists and the converter is not
            // converting an included workspace; in that case the profile's name value replaces it.
            String name = APConverter.getWorkspaceName(entity);
            com.renvonix.utils.Profile prof = converter.getProfile();
            if (prof != null) {
                if (!(converter.isConvertingIncludedWorkspace())) {
                    name = (String)prof.getValue("name");
                }
            }
            // Each version entity the helper finds is imported in turn, giving the version list
            // passed to the Product constructor.
            Sequence versions = new Array();
            Sequence productVersions = getConverter().getAP203CMConversionHelper().getProductVersions(entity);
            for (ForwardIterator iter = productVersions.start(); !iter.atEnd(); iter.advance()) {
                RoseObject rObject = (RoseObject)iter.get();
                versions.add(ps.getImportObject(rObject));
            }
            Sequence personOrgAssignments = getConverter().getAP203CMConversionHelper().getPersonOrgAssignments(entity);

            Product product = new Product(id, name, description, versions, personOrgAssignments);
            // Categories are attached after the Product is built, since addProductCategory works
            // on the finished instance.
            ps.setProductCategory(entity, product);
            return product;
        }
        
        /// <summary>
        /// Walks from the leaf's parent up to the top, exporting every subcategory link of each
        /// ancestor; the loop ends when getParent returns null.
        /// </summary>
        private void exportSuperCategories(ProductRelatedCategory leafCategory) {
            ProductCategory parentCategory = leafCategory.getParent();
            while (parentCategory != null) {
                Sequence subcatLinks = parentCategory.getSubcategoryLinks();
                for (ForwardIterator iter = subcatLinks.start(); !iter.atEnd(); iter.advance()) {
                    getExportObject((ProductCategoryRelationship)iter.get());
                }
                parentCategory = parentCategory.getParent();
            }
        }
        
        /// <summary>
        /// Imports every product_category_relationship in the design first, then imports each
        /// category the helper relates to this product and adds it to the product. A missing
        /// relationship aggregate skips the first loop.
        /// </summary>
        private void setProductCategory(RoseObject entity, Product product) {
            RoseDesign design = getConverter().getRoseDesign();
            RoseAggregate catelinks = design.findAggregate("product_category_relationship");
            for (int i = 0; catelinks != null && i < catelinks.getCount(); i++) {
                this.getImportObject(catelinks.getObject(i));
            }
            Sequence linkedCategory = getConverter().getAP203CMConversionHelper().getProductReletedCategories(entity);
            for (ForwardIterator iter = linkedCategory.start(); !iter.atEnd(); iter.advance()) {
                product.addProductCategory((ProductRelatedCategory)this.getImportObject((RoseObject)iter.get()));
            }
        }
    }
}

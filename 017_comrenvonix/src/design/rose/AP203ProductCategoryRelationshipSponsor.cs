/*
 * Converts a ProductCategoryRelationship to and from a product_category_relationship entity,
 * writing its name, description, parent category and subcategory. On import it rebuilds the
 * relationship and links it back into the parent category.
 */
using System;
using vjsharp = com.ms.vjsharp;

namespace com.renvonix.design.rose
{
	using com.renvonix.design.StepPDM;
	using com.renvonix.rose;

	public sealed class AP203ProductCategoryRelationshipSponsor : ConversionSponsor
	{
		public AP203ProductCategoryRelationshipSponsor(STEPConverter converter)
			: base(converter, java.lang.Class.FromType(typeof(ProductCategoryRelationship)), "product_category_relationship")
		{
		}

        [vjsharp.cor.JavaFlags(0x4)]
		public override void exportObject(RoseObject entity, Object source)
		{
			ProductCategoryRelationship category = (ProductCategoryRelationship)source;
			entity.putString(category.getName(), "name");
			entity.putString(category.getDescription(), "description");
			// The parent category is not stored on the relationship itself but taken from the
			// subcategory's parent, so the subcategory must already have a parent when the
			// relationship is exported.
			entity.putObject(this.getExportObject(category.getSubcategory().getParent()), "category");
			entity.putObject(this.getExportObject(category.getSubcategory()), "sub_category");
		}

        [vjsharp.cor.JavaFlags(0x4)]
		public override Object importObject(RoseObject entity)
		{
			string name = entity.getString("name");
			string description = entity.getString("description");
			RoseObject categoryObject = entity.getObject("category");
			RoseObject subCategoryObject = entity.getObject("sub_category");
			ProductCategory category = (ProductCategory)this.getImportObject(categoryObject);
			ProductCategory subCategory = (ProductCategory)this.getImportObject(subCategoryObject);
			ProductCategoryRelationship pcr = new ProductCategoryRelationship(name, description, subCategory);
			// Import registers the new relationship with the imported parent category, which
			// restores the link that export read through getSubcategory().getParent().
			category.addLinkToSubcategory(pcr);
			return pcr;
		}
	}
}

/*
 * Concrete sponsor for product_category entities. It imports a ProductCategory from the name and
 * description read by the base class helpers and relies on the base class for export.
 */
using System;
using vjsharp = com.ms.vjsharp;

namespace com.renvonix.design.rose
{
	using com.renvonix.design.StepPDM;
	using com.renvonix.rose;

	public sealed class AP203ProductCategorySponsor : AP203OwnedProductCategorySponsor
	{
		public AP203ProductCategorySponsor(STEPConverter converter)
			: base(converter, java.lang.Class.FromType(typeof(ProductCategory)), "product_category")
		{
		}

        [vjsharp.cor.JavaFlags(0x4)]
		public override Object importObject(RoseObject entity)
		{
			return new ProductCategory(this.getImportedName(entity), this.getImportedDescription(entity));
		}
	}
}

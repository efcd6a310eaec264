/*
 * Base class for product-category sponsors: export writes a category's name and description, and
 * the two helpers read them back. It has no importObject; a subclass such as
 * AP203ProductCategorySponsor builds the object from the helpers, passing its own class and entity
 * name to the base.
 */
using System;
using vjsharp = com.ms.vjsharp;

namespace com.renvonix.design.rose
{
	using com.renvonix.design.StepPDM;
	using com.renvonix.rose;

	/*
	 * Handles naming conventions in common to both AP214 and AP203.
	 */
	public abstract class AP203OwnedProductCategorySponsor : ConversionSponsor
	{
		public AP203OwnedProductCategorySponsor(STEPConverter converter, java.lang.Class sponsorClass, string entityName)
			: base(converter, sponsorClass, entityName)
		{
		}

		[vjsharp.cor.JavaFlags(0x4)]
		public override void exportObject(RoseObject entity, Object source)
		{
			ProductCategory category = (ProductCategory)source;
			entity.putString(category.getName(), "name");
			entity.putString(category.getDescription(), "description");
		}

		[vjsharp.cor.JavaFlags(0x4)]
		public virtual string getImportedName(RoseObject entity)
		{
			return entity.getString("name");
		}

		[vjsharp.cor.JavaFlags(0x4)]
		public virtual string getImportedDescription(RoseObject entity)
		{
			return entity.getString("description");
		}
	}
}

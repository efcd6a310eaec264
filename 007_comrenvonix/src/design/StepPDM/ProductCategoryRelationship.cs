/*
 * Links a parent category to one subcategory and carries its own name and description. The
 * subcategory can be swapped, as ProductCategory.replaceChild does. MemberwiseClone is shallow, so
 * a copied relationship points to the same subcategory object as the original.
 */
using System;

namespace com.renvonix.design.StepPDM
{
	[Serializable()]
	[com.ms.vjsharp.cor.JavaInterfaces("1;System/ICloneable;")]
	public class ProductCategoryRelationship: System.ICloneable
	{
		public ProductCategoryRelationship(System.String name, System.String description, ProductCategory subcategory)
		{
			this.name = name;
			this.description = description;
			this.subcategory = subcategory;
		}
		public virtual System.String getDescription()
		{
			return description;
		}
		public virtual System.String getName()
		{
			return name;
		}
		public virtual ProductCategory getSubcategory()
		{
			return subcategory;
		}
		public virtual void  setSubcategory(ProductCategory subcategory)
		{
			this.subcategory = subcategory;
		}
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		private System.String name;
		private System.String description;
		private ProductCategory subcategory;

		object System.ICloneable.Clone()
		{
			return MemberwiseClone();
		}
	}
}

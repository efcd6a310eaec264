/*
 * Models a category that knows its parent and keeps a list of links to its subcategories. Adding
 * or replacing a link also sets the child's parent to this category, so both directions stay in
 * step. Cloning rebuilds the ancestor chain with new objects that each link down only to the copy
 * on the path.
 */
using System;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.StepPDM
{
	[Serializable()]
	[com.ms.vjsharp.cor.JavaInterfaces("1;System/ICloneable;")]
	public class ProductCategory: System.ICloneable
	{
		public ProductCategory(System.String name, System.String description)
		{
			this.name = name;
			this.description = description;
		}
		/// <summary>
		/// Sets the subcategory's parent before storing the link, so a link whose getSubcategory
		/// returns null throws and nothing is added.
		/// </summary>
		public virtual void  addLinkToSubcategory(ProductCategoryRelationship linkToSubcategory)
		{
			if (linksToSubcategory == null)
			{
				linksToSubcategory = new Array();
			}
			linkToSubcategory.getSubcategory().setParent(this);
			linksToSubcategory.add(linkToSubcategory);
		}
		/// <summary>
		/// The subcategory list is copied by reference from the shallow copy, so the clone shares
		/// it with the original. When a parent exists, the parent is cloned recursively. Example:
		/// for A over B over C, cloning C gives C' whose parent B' has one link, to C', and B' has
		/// a parent A' with one link, to B'.
		/// </summary>
		public virtual System.Object MemberwiseClone()
		{
			try
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				ProductCategory newProductCategory = (ProductCategory) base.MemberwiseClone();

				newProductCategory.name = (System.String) this.name;
				newProductCategory.description = (System.String) this.description;
				if (parent != null)
				{
					newProductCategory.parent = (ProductCategory) parent.MemberwiseClone();
					newProductCategory.parent.linksToSubcategory = null;			// Prevent recursion
					// The new relationship has an empty name and description, and adding it sets
					// the clone's parent to the parent clone.
					ProductCategoryRelationship relClone = new ProductCategoryRelationship("", "", newProductCategory);
					newProductCategory.parent.addLinkToSubcategory(relClone);
				}
				return newProductCategory;
			}
			catch (java.lang.CloneNotSupportedException e)
			{
				throw new java.lang.InternalError(e.ToString());
			}
		}
		public virtual System.String getDescription()
		{
			return description;
		}
		public virtual System.String getName()
		{
			return name;
		}
		public virtual ProductCategory getParent()
		{
			return parent;
		}
		public virtual Sequence getSubcategoryLinks()
		{
			return linksToSubcategory;
		}
		/// <summary>
		/// Matches by reference and changes only the first matching link. It leaves the replaced
		/// category's parent as it was, and does nothing when there are no links or no match.
		/// </summary>
		public virtual void  replaceChild(ProductCategory replaced, ProductCategory replacing)
		{
			if (linksToSubcategory != null)
			{
				ProductCategoryRelationship rel = null;
				InputIterator enumerator = linksToSubcategory.start();
				while (!enumerator.atEnd())
				{
					rel = (ProductCategoryRelationship)enumerator.nextElement();
					if (rel.getSubcategory() == replaced)
					{
						rel.setSubcategory(replacing);
						replacing.setParent(this);
						break;
					}
				}
			}
		}
		public virtual void  setParent(ProductCategory parent)
		{
			this.parent = parent;
		}
		public virtual void  setDescription(System.String description)
		{
			this.description = description;
		}
		public virtual void  setName(System.String name)
		{
			this.name = name;
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}

		private System.String name;
		private System.String description;
		private ProductCategory parent;
		private Sequence linksToSubcategory;

		object System.ICloneable.Clone()
		{
			return MemberwiseClone();
		}
	}
}

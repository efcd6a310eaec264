/*
 * A ProductCategory subtype with no state of its own; it passes its constructor arguments to the
 * base and copies through the base class's MemberwiseClone.
 */
namespace com.renvonix.design.StepPDM
{
	using System;

	[Serializable]
	[com.ms.vjsharp.cor.JavaInterfaces("1;System/ICloneable;")]
	public class ProductRelatedCategory : ProductCategory, System.ICloneable
	{
		public ProductRelatedCategory(string name, string description) : base(name, description)
		{
		}

		/// <summary>
		/// The cast expects ProductCategory's clone to return this runtime type.
		/// </summary>
		public override object MemberwiseClone()
		{
			return (ProductRelatedCategory)base.MemberwiseClone();
		}
	}
}

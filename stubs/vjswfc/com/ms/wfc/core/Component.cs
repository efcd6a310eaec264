// Stand-in for WFC (com.ms.wfc.core), written for this project: the base of WFC components.
namespace com.ms.wfc.core
{
	public class Component : IComponent
	{
		public Component()
		{
		}

		/// <summary>No designer hosts components here, so there is never a site.</summary>
		public virtual IComponentSite getComponentSite()
		{
			return null;
		}

		/// <summary>Components run outside a designer.</summary>
		public virtual bool getDesignMode()
		{
			return false;
		}

		/// <summary>J#'s Object.clone(), which subclasses override.</summary>
		public new virtual object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}

		public virtual void dispose()
		{
		}
	}
}

// Stand-in for WFC, written for this project.
namespace com.ms.wfc.core
{
	/// <summary>A WFC container of components (a form's "components"): disposing it disposes them all.</summary>
	public class Container : IComponent
	{
		private readonly System.Collections.Generic.List<IComponent> components = new System.Collections.Generic.List<IComponent>();

		public Container()
		{
		}

		public virtual void add(IComponent component)
		{
			if (component != null && !components.Contains(component))
			{
				components.Add(component);
			}
		}

		public virtual void add(IComponent component, string name) => add(component);

		public virtual void remove(IComponent component) => components.Remove(component);

		public virtual bool contains(IComponent component) => components.Contains(component);

		public virtual IComponent[] getComponents() => components.ToArray();

		public virtual void dispose()
		{
			IComponent[] all = components.ToArray();
			components.Clear();
			for (int i = all.Length - 1; i >= 0; i--)
			{
				all[i].dispose();
			}
		}

		/// <summary>J#'s Object.clone(), which subclasses override.</summary>
		public new virtual object MemberwiseClone() => base.MemberwiseClone();
	}
}

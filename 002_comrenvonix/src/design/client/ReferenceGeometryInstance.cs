/*
 * Client-side handle for reference geometry owned by a design instance. Deletion, editing, usage
 * and visibility questions are passed to the remote reference geometry that subclasses supply.
 * Visibility and suppression are judged for the owner's configuration.
 */
using java.util;
using java.lang;
using com.renvonix.utils;
using com.renvonix.net;
namespace com.renvonix.design.client
{
	public abstract class ReferenceGeometryInstance : MatingInstance, IDeletable
	{
		public ReferenceGeometryInstance(DesignInstance owner, string text):base(owner, text)
		{
		}
		/// <see cref="IDeletable.canDelete"/>
		public virtual bool canDelete()
		{
			return getDesignReferenceGeometry().canDelete();
		}
		public override IRemote getTarget()
		{
			return getDesignReferenceGeometry();
		}
        public abstract IDesignReferenceGeometry getDesignReferenceGeometry();
		public virtual bool isEditable()
		{
			return getDesignReferenceGeometry().isEditable();
		}
		/// <see cref="IDeletable.isInUse"/>
		public virtual bool isInUse()
		{
			// A reference geometry counts as in use whenever it has dependencies.
			return getDesignReferenceGeometry().hasDependencies();
		}
		public virtual bool isVisible()
		{
			// Visibility is asked for the owner's configuration, so it can differ between
			// configurations.
			Integer configurationId = getOwner().getConfigurationID();
			return getDesignReferenceGeometry().isVisible(configurationId);
		}
		public IDesignState designState;
		public virtual IDesignState getDesignState()
		{
			return designState;
		}
		public virtual bool isSuppressed()
		{
			bool temp;
			// Without a design state nothing counts as suppressed; with a state whose owner
			// configuration cannot be found, the geometry is treated as suppressed.
			if (designState == null)
				temp = false;
			else
			{
				IDesign design = getOwner().getDesign();
				Integer configurationID = getOwner().getConfigurationID();
				IDesignConfiguration config = design.getConfigurationById(configurationID);
				if (config != null)
				{
					temp = config.isObjectSuppressed(designState);
				}
				else
				{
					temp = true;
				}
			}
			return temp;
		}
		public virtual void setDesignState(IDesignState target)
		{
			designState = target;
		}
	}
}

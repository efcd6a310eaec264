/*
 * An Observer bound to one Mediator. The constructor registers it with a non-null target, and
 * update forwards only notifications sent by the current target to updateMediatorObserver.
 * setMediator does not register with the new target; unhookObservers does that.
 */
using java.util;

namespace com.renvonix.utils
{
	public abstract class MediatorObserver : Observer
	{
		private Mediator target;

		public MediatorObserver(Mediator target)
		{
			this.target = target;
			if (target != null)
			{
				target.addObserver(this);
			}
		}

		public virtual Mediator getMediator()
		{
			return this.target;
		}

		public virtual void setMediator(Mediator target)
		{
			this.target = target;
		}

		public virtual void update(java.util.Observable observedObject, object argument)
		{
			if (observedObject == this.target)
			{
				this.updateMediatorObserver(this.target, argument);
			}
		}

		public abstract void updateMediatorObserver(com.renvonix.utils.Mediator target, object argument);
	}
}

/*
 * Tracks the mediators created with it and which one is current. setCurrent deactivates the
 * previous current mediator before storing the new one, and resetCurrent clears it.
 */
using java.util;

namespace com.renvonix.utils
{
	public sealed class MediatorContext
	{
		public void addMediator(com.renvonix.utils.Mediator mediator)
		{
			this.mediators.add(mediator);
		}

		public void resetCurrent()
		{
			this.current = null;
		}

		public void setCurrent(com.renvonix.utils.Mediator current)
		{
			if (this.current != null)
			{
				this.current.deactivate();
			}
			this.current = current;
		}

		public MediatorContext()
		{
			this.mediators = new com.fenvovio.jgl.Array();
		}

		public Mediator getCurrentMediator()
		{
			return this.current;
		}

		private com.fenvovio.jgl.Sequence mediators;

		private Mediator current;
	}
}

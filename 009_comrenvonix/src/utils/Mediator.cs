/*
 * Base class for objects that are switched on and off within a MediatorContext, which holds one
 * current mediator, and that notify observers of changes. activate makes this mediator the
 * context's current one, which deactivates the previous one. deactivate cancels pending changes,
 * resets the interest area and clears the context's current mediator. Notifications are held back
 * while startChanging calls are open. Observers are also kept in a list so that unhookObservers
 * can move them all to another mediator.
 */
using System;
using System.Runtime.CompilerServices;
using java.util;


namespace com.renvonix.utils
{
	public abstract class Mediator : com.renvonix.utils.Notable
	{
		public static readonly com.renvonix.utils.InterestArea UNSPECIFIED = new com.renvonix.utils.InterestArea();

		public void activate()
		{
			if (!this.isActive_)
			{
				if (this.context != null)
				{
					// setCurrent deactivates the old current mediator, whose deactivate clears the
					// context's current slot before this one is stored.
					this.context.setCurrent(this);
				}
				this.onActivate();
				// Overrides of onActivate must still set the active flag, for example by calling
				// the base method, or this assertion fails.
				ErrorHandling.assert(this.isActive_);
				this.noteChanges();
			}
		}

		public virtual bool canApply()
		{
			return true;
		}

		public virtual bool canCancel()
		{
			return true;
		}

		public virtual bool canCommit()
		{
			return true;
		}

		public void Applycommit()
		{
			if (this.canApply())
			{
				this.commitPendingChanges();
				this.deactivate();
			}
		}

		public void cancel()
		{
			this.deactivate();
		}

		public void commit()
		{
			if (this.canCommit())
			{
				this.commitPendingChanges();
				this.deactivate();
			}
		}

		public void deactivate()
		{
			if (this.isActive_)
			{
				// This runs even right after a commit, so commit and Applycommit call
				// commitPendingChanges first and deactivate second.
				this.cancelPendingChanges();
				this.onDeactivate();
				ErrorHandling.assert(!this.isActive_);
	
				// The interest area is set directly here, so onUnspecified is not called on
				// deactivation.
				this.currentInterestArea = Mediator.UNSPECIFIED;
	
				if (this.context != null)
				{
					this.context.resetCurrent();
				}
	
				this.noteChanges();
			}
		}

		public override void addObserver(Observer o)
		{
			this.allObservers.add(o);
			base.addObserver(o);
		}

		public override void deleteObserver(Observer o)
		{
			this.allObservers.remove(o);
			base.deleteObserver(o);
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public virtual void unhookObservers(object argument)
		{
			Mediator mediator = this;
			if (argument is Mediator)
			{
				mediator = (Mediator)argument;
			}
			if (this != mediator)
			{
				// The observers are copied first because deleteObserver removes them from
				// allObservers while they would be walked. Each one must be a MediatorObserver or
				// the cast fails.
				com.fenvovio.jgl.Sequence observersCopy = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.ForwardIterator end = this.allObservers.start();
				while (!end.atEnd())
				{
					MediatorObserver observer = (MediatorObserver)end.get();
					observersCopy.add(observer);
					end.advance();
				}
				com.fenvovio.jgl.ForwardIterator end2 = observersCopy.start();
				while (!end2.atEnd())
				{
					MediatorObserver observer2 = (MediatorObserver)end2.get();
					this.deleteObserver(observer2);
					observer2.setMediator(mediator);
					mediator.addObserver(observer2);
					end2.advance();
				}
				// This mediator is deactivated before the new target activates and becomes the
				// context's current mediator.
				this.deactivate();
				mediator.activate();
			}
		}

		public InterestArea getCurrentInterestArea()
		{
			return this.currentInterestArea;
		}

		public virtual object exportSettings()
		{
			return null;
		}

		public virtual void importSettings(object settings)
		{
		}

		public bool isActive()
		{
			return this.isActive_;
		}

		public override void noteChanges(object argument)
		{
			// While any startChanging call is open, notifications are dropped; stopChanging sends
			// one when the count returns to zero.
			if (this.insideChangeCount <= 0)
			{
				base.noteChanges(argument);
			}
		}

		public virtual void setCurrentInterestArea(InterestArea currentInterestArea)
		{
			// Ignored while inactive, or when the same reference is passed again.
			if (this.isActive() && this.currentInterestArea != currentInterestArea)
			{
				this.currentInterestArea = currentInterestArea;
				if (currentInterestArea == Mediator.UNSPECIFIED)
				{
					this.onUnspecified();
				}
				this.noteChanges();
			}
		}

		public virtual void startChanging()
		{
			this.insideChangeCount++;
		}

		public virtual void stopChanging()
		{
			// Example: two startChanging calls followed by two stopChanging calls give one
			// notification, after the second stop. Extra stop calls clamp the count back to 0.
			insideChangeCount += -1;
			if (insideChangeCount <= 0)
			{
				noteChanges();
				insideChangeCount = 0;
			}
		}

		public virtual void cancelPendingChanges()
		{
			this.insideChangeCount = 0;
		}

		public virtual void commitPendingChanges()
		{
			this.insideChangeCount = 0;
		}

		public virtual void onActivate()
		{
			this.insideChangeCount = 0;
			this.isActive_ = true;
		}

		public virtual void onDeactivate()
		{
			this.isActive_ = false;
			this.insideChangeCount = 0;
		}

		public virtual void onUnspecified()
		{
		}

		public virtual void setIsActive(bool isActive)
		{
			this.isActive_ = isActive;
		}

		public Mediator(MediatorContext context)
		{
			int initialCount = 0;
			this.insideChangeCount = initialCount;
			this.currentInterestArea = Mediator.UNSPECIFIED;
			this.allObservers = new com.fenvovio.jgl.Array();
			this.context = context;
			if (context != null)
			{
				context.addMediator(this);
			}
		}

		private int insideChangeCount;

		private InterestArea currentInterestArea;

		private MediatorContext context;

		private bool isActive_;

		private com.fenvovio.jgl.Sequence allObservers;
	}
}

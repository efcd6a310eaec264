/*
 * Extends the configuration mediator with one feature-lock flag, stored as bit value 1 of the
 * custom lock mask. It reads the flag from a configuration in setLocks and writes it back in
 * getCustomLocks. On commit it creates a new configuration when none was set, else modifies the
 * one set by setPartConfiguration.
 */
using com.renvonix.design.server;

namespace com.renvonix.design.client
{
	public class DesignPartConfigurationMediator : TrueDesignConfigurationMediator
	{
		private IDesignPartConfiguration partConfiguration;
		public bool lockFeatures = false;

		public DesignPartConfigurationMediator(DesignContext context) : base(context)
		{
		}

		//-----------------------------------------------------------------
		//
		//  InterestArea members
		//
		//-----------------------------------------------------------------
		//
		//
		public override bool canCommit()
		{
			if (!base.canCommit()) return false;
			return true;
		}

		public override void commitPendingChanges()
		{
			base.commitPendingChanges();
			IDesignSession session = getContext().getCurrentSession();

			// No configuration set means a new one is created from the mediator's values;
			// otherwise the set one is modified.
			if (partConfiguration == null)
			{
                session.newDesignConfiguration(getName(), null, 2, getCustomLocks(), false, getDefaultColor(), getActive(), getCopyFromConfiguration());

			}
			else
			{
                session.modifyDesignPartConfiguration(partConfiguration, getName(), getCustomLocks(), getDefaultColor(), getActive());
			}
		}

		public override bool isLocked()
		{
			// Locked only when the base reports locked and features are locked too.
			if (base.isLocked() && lockFeatures) return true;
			return false;
		}

		public override bool isUnlocked()
		{
			if (base.isUnlocked() && !lockFeatures) return true;
			return false;
		}

		public override void lockAll()
		{
			base.lockAll();
			lockFeatures = true;
			noteChanges();
		}		

		public override void unlockAll()
		{
			base.unlockAll();
			lockFeatures = false;
			noteChanges();
		}		

		public virtual void setLocks(IDesignPartConfiguration target)
		{
			setLocks(target, true);
		}

		private void setLocks(IDesignPartConfiguration target, bool notifyListeners)
		{
			base.setLocks(target);
			if (target == null) return;

			int customLocks = target.getCustomLocks();
			// Bit value 1 holds the feature lock: custom locks 5 gives 5 & 1 = 1, so the lock is
			// on; 4 gives 0, so off.
			lockFeatures = (customLocks & 1) > 0;

			if (notifyListeners) noteChanges();
		}

		public virtual void setPartConfiguration(IDesignPartConfiguration target)
		{
			base.setDesignConfiguration(target);
			partConfiguration = target;
			// Passes false so loading a configuration notes no change.
			setLocks(target, false);
		}

		public virtual void setFeatureLock(bool target)
		{
			// Notes a change only when the value actually differs.
			if (lockFeatures != target)
			{
				lockFeatures = target;
				noteChanges();
			}
		}

		public virtual bool getFeatureLock()
		{
			return lockFeatures;
		}

		public override int getCustomLocks()
		{
			int customLocks = base.getCustomLocks();
			// Adds bit value 1 when features are locked: a base mask of 6 becomes 7.
			if (lockFeatures) customLocks |= 1;

			return customLocks;
		}		
	}
}

/*
 * Extends design configuration editing with four assembly lock flags and persists them on commit.
 * The flags are packed into the custom-locks integer as bits 2, 32, 64 and 4, alongside the base
 * class's bits, and setLocks unpacks them from an existing configuration. setAssemblyConfiguration
 * loads a configuration without signalling a change. The individual setters, lockAll, unlockAll
 * and the public setLocks all signal one. commitPendingChanges creates a new configuration when
 * none was loaded and otherwise modifies the loaded one.
 */
using com.renvonix.server;
using com.renvonix.utils;

namespace com.renvonix.design.client
{
	public class DesignAssemblyConfigurationMediator: TrueDesignConfigurationMediator
	{
		/// <summary>
		/// Null means a commit creates a new configuration; setAssemblyConfiguration sets it.
		/// </summary>
		IDesignAssemblyConfiguration assemblyConfiguration;
		public bool lockInclusionSuppression, lockInclusionConfiguration, lockInclusionHiding, lockConstraintSuppression;
		public DesignAssemblyConfigurationMediator(DesignContext context): base(context)
		{
		}

		public override bool canCommit()
		{
			if( false == base.canCommit() )
			{
				return false;
			}
			return true;
		}

		public override void commitPendingChanges()
		{
			base.commitPendingChanges();
			IDesignSession tempSession = getContext().getCurrentSession();
			// With no loaded configuration a new one is created, copying from
			// getCopyFromConfiguration; otherwise the loaded configuration is modified with the
			// current name, locks, color and active state.
			if( null == assemblyConfiguration )
			{
				tempSession.newDesignConfiguration(getName(), null, 2, getCustomLocks(), false, getDefaultColor(), getActive(), getCopyFromConfiguration());
			}
			else
			{
				tempSession.modifyDesignAssemblyConfiguration(assemblyConfiguration, getName(), getCustomLocks(), getDefaultColor(), getActive());
			}
		}

		public override bool isLocked()
		{
			// Locked and unlocked are not opposites: with some flags set and some clear, isLocked
			// and isUnlocked both return false.
			if( base.isLocked() && lockInclusionSuppression && lockInclusionConfiguration && lockInclusionHiding && lockConstraintSuppression )
			{
				return true;
			}
			return false;
		}
		public override bool isUnlocked()
		{
			if( base.isUnlocked() && ( false == lockInclusionSuppression ) && ( false == lockInclusionConfiguration) && ( false == lockInclusionHiding ) && ( false == lockConstraintSuppression ) )
			{
				return true;
			}
			return false;
		}
		public override void lockAll()
		{
			base.lockAll();
			lockInclusionSuppression = lockInclusionConfiguration = lockInclusionHiding = lockConstraintSuppression = true;
			noteChanges();
		}
		public override void unlockAll()
		{
			base.unlockAll();
			lockInclusionSuppression = lockInclusionConfiguration = lockInclusionHiding = lockConstraintSuppression = false;
			noteChanges();
		}

		public virtual void setLocks( IDesignAssemblyConfiguration target )
		{
			setLocks(target, true);
		}

		/// <summary>
		/// Base locks are loaded first, and a null target leaves the four flags unchanged. For
		/// example, custom locks of 34 (32 + 2) set the inclusion suppression and inclusion
		/// configuration locks and clear the hiding and constraint locks.
		/// </summary>
		private void setLocks( IDesignAssemblyConfiguration target, bool notifyListeners )
		{
			base.setLocks(target);
			if( null == target )
			{
				return;
			}
			int existingLocks = target.getCustomLocks();
			lockInclusionSuppression = ( existingLocks & 2 ) > 0;
			lockInclusionConfiguration = ( existingLocks & 32 ) > 0;
			lockInclusionHiding = ( existingLocks & 64 ) > 0;
			lockConstraintSuppression = ( existingLocks & 4 ) > 0;
			if( notifyListeners )
			{
				noteChanges();
			}
		}

		public virtual void setAssemblyConfiguration(IDesignAssemblyConfiguration target)
		{
			base.setDesignConfiguration(target);
			assemblyConfiguration = target;
			// Passes false so that loading a configuration does not call noteChanges.
			setLocks(target, false);
		}

		public virtual void setInclusionSuppressionLock( bool target )
		{
			// Signals a change only when the value actually differs; the other three setters
			// follow the same rule.
			if( lockInclusionSuppression != target )
			{
				lockInclusionSuppression = target;
				noteChanges();
			}
		}
		public virtual bool getInclusionSuppressionLock()
		{
			return lockInclusionSuppression;
		}
		public virtual void setInclusionConfigurationLock( bool target )
		{
			if( lockInclusionConfiguration != target )
			{
				lockInclusionConfiguration = target;
				noteChanges();
			}
		}
		public virtual bool getInclusionConfigurationLock()
		{
			return lockInclusionConfiguration;
		}
		public virtual void setInclusionHidingLock( bool target )
		{
			if( lockInclusionHiding != target )
			{
				lockInclusionHiding = target;
				noteChanges();
			}
		}
		public virtual bool getInclusionHidingLock()
		{
			return (lockInclusionHiding);
		}
		public virtual void setConstraintSuppressionLock( bool target )
		{
			if( lockConstraintSuppression != target )
			{
				lockConstraintSuppression = target;
				noteChanges();
			}
		}
		public virtual bool getConstraintSuppressionLock()
		{
			return (lockConstraintSuppression);
		}
		public override int getCustomLocks()
		{
			// For example, with no base bits and only the hiding and constraint locks set, the
			// result is 64 | 4 = 68.
			int customLocks = base.getCustomLocks();
			if( lockInclusionSuppression )
			{
				customLocks |= 2;
			}
			if( lockInclusionConfiguration )
			{
				customLocks |= 32;
			}
			if( lockInclusionHiding )
			{
				customLocks |= 64;
			}
			if( lockConstraintSuppression )
			{
				customLocks |= 4;
			}
			return (customLocks);
		}
	}
}

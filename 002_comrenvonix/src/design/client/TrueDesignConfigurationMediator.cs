/*
 * Edits the properties of a design configuration: its name, active flag, five lock flags and
 * default color. Values are loaded from an existing configuration through setDesignConfiguration
 * and setLocks. They are changed through setters that call noteChanges only when a value differs,
 * and getCustomLocks packs the locks back into a bit mask. canCommit additionally requires a name
 * that passes configurationNameIsValid.
 */
using System;
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using Enumeration = java.util.Enumeration;


namespace com.renvonix.design.client
{
	public abstract class TrueDesignConfigurationMediator : DesignMediator
	{
		private string name;
		private IDesignConfiguration designConfiguration;

		/// <summary>
		/// The configuration whose locks and default color were loaded by setLocks; clearData
		/// leaves it in place.
		/// </summary>
		private IDesignConfiguration copyFromConfiguration;
		private bool isActive;
		private bool lockParameters;
		private bool lockPartData;
		private bool lockColor;
		private bool lockRefGeom;
		private bool lockSectionView;
		private int defaultColor;

		[JavaFlags(0)]
		public TrueDesignConfigurationMediator(DesignContext context) : base(context)
		{
			name = "";
		}

		public override bool canCommit()
		{
			TrueDesignConfigurationMediator trueDesignConfigurationMediator = this;
			bool result;
			if (!base.canCommit())
			{
				result = false;
			}
			else if (!trueDesignConfigurationMediator.configurationNameIsValid())
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		[JavaFlags(4)]
		public virtual void setDesignConfiguration(IDesignConfiguration target)
		{
			designConfiguration = target;
			if (target == null)
			{
				isActive = false;
			}
			else
			{
				name = designConfiguration.getName();
				isActive = designConfiguration.isActive();
			}
		}

		[JavaFlags(17)]
		public String getName()
		{
			return name;
		}

		public virtual Sequence getExistingConfigurations()
		{
			IDesign design = getContext().getCurrentDesign().getDesign();
			return design.getConfigurations();
		}

		public virtual bool isLocked()
		{
			// True only when all five flags are set; isUnlocked needs all five clear, so a mix of
			// set and clear flags makes both false.
			return lockParameters && lockPartData && lockColor && lockRefGeom && lockSectionView;
		}

		public virtual bool isUnlocked()
		{
			return !lockParameters && !lockPartData && !lockColor && !lockRefGeom && !lockSectionView;
		}

		/// <summary>
		/// lockAll and unlockAll set the fields directly and do not call noteChanges, unlike the
		/// single-lock setters.
		/// </summary>
		public virtual void lockAll()
		{
			lockParameters = true;
			lockPartData = true;
			lockColor = true;
			lockRefGeom = true;
			lockSectionView = true;
		}

		public virtual void unlockAll()
		{
			lockParameters = false;
			lockPartData = false;
			lockColor = false;
			lockRefGeom = false;
			lockSectionView = false;
		}

		[JavaFlags(17)]
		public void setName(String target)
		{
			name = target;
		}

		public virtual void setActive(bool target)
		{
			if (isActive != target)
			{
				isActive = target;
				noteChanges();
			}
		}

		public virtual void setParameterLock(bool target)
		{
			if (lockParameters != target)
			{
				lockParameters = target;
				noteChanges();
			}
		}

		public virtual void setPartDataLock(bool target)
		{
			if (lockPartData != target)
			{
				lockPartData = target;
				noteChanges();
			}
		}

		public virtual void setColorLock(bool target)
		{
			if (lockColor != target)
			{
				lockColor = target;
				noteChanges();
			}
		}

		public virtual void setRefGeomLock(bool target)
		{
			if (lockRefGeom != target)
			{
				lockRefGeom = target;
				noteChanges();
			}
		}

		public virtual void setSectionViewLock(bool target)
		{
			if (lockSectionView != target)
			{
				lockSectionView = target;
				noteChanges();
			}
		}

		/// <summary>
		/// A null target changes nothing. Each flag is read from its own bit of the mask, the same
		/// bit getCustomLocks writes, so loading and then packing returns the same bits for these
		/// five locks.
		/// </summary>
		public virtual void setLocks(IDesignConfiguration target)
		{
			if (target != null)
			{
				int customLocks = target.getCustomLocks();
				lockParameters = ((customLocks & 8) > 0);
				lockPartData = ((customLocks & 16) > 0);
				lockColor = ((customLocks & 1024) > 0);
				lockRefGeom = ((customLocks & 128) > 0);
				lockSectionView = ((customLocks & 2048) > 0);
				defaultColor = target.getDefaultColor();
				copyFromConfiguration = target;
			}
		}

		public virtual string getIndexedName(string prefix)
		{
			return getContext().getCurrentDesign().getDesign().getIndexedNewConfigurationName(prefix);
		}

		public virtual bool getActive()
		{
			return isActive;
		}

		public virtual bool getParameterLock()
		{
			return lockParameters;
		}

		public virtual bool getPartDataLock()
		{
			return lockPartData;
		}

		public virtual bool getColorLock()
		{
			return lockColor;
		}

		[JavaFlags(4)]
		public virtual IDesignConfiguration getCopyFromConfiguration()
		{
			return copyFromConfiguration;
		}

		public virtual bool getRefGeomLock()
		{
			return lockRefGeom;
		}

		public virtual bool getSectionViewLock()
		{
			return lockSectionView;
		}

		public virtual int getDefaultColor()
		{
			return defaultColor;
		}

		/// <summary>
		/// Packs the five flags into a mask; with only the parameter and color locks set, the
		/// result is 8 | 1024 = 1032.
		/// </summary>
		[JavaFlags(4)]
		public virtual int getCustomLocks()
		{
			int lockMask = 0;
			if (lockParameters)
			{
				lockMask |= 8;
			}
			if (lockPartData)
			{
				lockMask |= 16;
			}
			if (lockColor)
			{
				lockMask |= 1024;
			}
			if (lockRefGeom)
			{
				lockMask |= 128;
			}
			if (lockSectionView)
			{
				lockMask |= 2048;
			}
			return lockMask;
		}

		/// <summary>
		/// The stored name is trimmed only for testing. A name equal to the loaded configuration's
		/// own name, ignoring case, passes. Otherwise a blank name fails, as does a case-sensitive
		/// match with any existing configuration. Editing a configuration named Main with " main "
		/// passes at the first test, while a new name Alt fails if a configuration Alt exists.
		/// </summary>
		private bool configurationNameIsValid()
		{
			if (name == null)
			{
				return false;
			}
			string trimmedName = name;
			trimmedName = StringImpl.trim(trimmedName);
			if (designConfiguration != null && StringImpl.equalsIgnoreCase(designConfiguration.getName(), trimmedName))
			{
				return true;
			}
			if (trimmedName == "")
			{
				return false;
			}
			Sequence existingConfigurations = getExistingConfigurations();
			ForwardIterator forwardIterator = existingConfigurations.start();
			while (forwardIterator.hasMoreElements())
			{
				string existingName = ((IDesignConfiguration)forwardIterator.get()).getName();
				if (StringImpl.equals(existingName, trimmedName))
				{
					return false;
				}
				((InputIterator)forwardIterator).advance();
			}
			return true;
		}

		[JavaFlags(4)]
		public override void onDeactivate()
		{
			clearData();
			base.onDeactivate();
		}

		[JavaFlags(4)]
		public virtual void clearData()
		{
			designConfiguration = null;
			name = "";
			isActive = false;
			lockParameters = false;
			lockPartData = false;
			lockColor = false;
			lockRefGeom = false;
			lockSectionView = false;
			defaultColor = 0;
		}
	}
}

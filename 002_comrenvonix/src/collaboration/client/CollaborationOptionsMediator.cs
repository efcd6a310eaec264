/*
 * Edits the collaboration alert and publishing options, which are kept as Boolean entries in a
 * Profile stored under the Collaboration.Options key of the user profile. The constructor copies
 * each entry into a bool field, and each setter changes only its field and marks the mediator
 * dirty. commitPendingChanges writes all seven fields back into the Profile and then stores it.
 * Entry names must match exactly between reading and writing, or a saved option reads back as
 * false.
 */
using System;
using com.renvonix.utils;
using com.renvonix.client;

namespace com.renvonix.collaboration.client
{
	
	public class CollaborationOptionsMediator : ProfileMediator
	{
		/// <summary>
		/// Set by every setter and reported by hasChanged.
		/// </summary>
		private bool dirty;
		
		private bool cacheData;
		
		private bool beepAlert;
		
		private bool dialogAlert;
		
		private bool trayAlert;
		
		private bool alertOnBatonPass;
		
		private bool alertOnBatonRequest;
		
		private bool publishUser;
		
		public CollaborationOptionsMediator() : base("Collaboration.Options")
		{
			dirty = false;
			// Runs after the base constructor, so getValue already holds the stored Profile, or on
			// first use the default one built by getDefaultProfile.
			this.initializeMediatorVariables();
		}
		
		public virtual bool getAlertOnBatonPass()
		{
			return this.alertOnBatonPass;
		}
		
		public virtual bool getAlertOnBatonRequest()
		{
			return this.alertOnBatonRequest;
		}
		
		public virtual bool getBeepAlert()
		{
			return this.beepAlert;
		}
		
		public virtual bool getCacheData()
		{
			return this.cacheData;
		}
		
		public virtual bool getPopupDialogAlert()
		{
			return this.dialogAlert;
		}
		
		public virtual bool getTaskTrayAlert()
		{
			return this.trayAlert;
		}
		
		public virtual bool getPublishUser()
		{
			return this.publishUser;
		}
		
		public override bool hasChanged()
		{
			return this.dirty;
		}
		
		public virtual void  setAlertOnBatonPass(bool value)
		{
			this.alertOnBatonPass = value;
			this.dirty = true;
		}
		
		public virtual void  setAlertOnBatonRequest(bool value)
		{
			this.alertOnBatonRequest = value;
			this.dirty = true;
		}
		
		public virtual void  setBeepAlert(bool value)
		{
			this.beepAlert = value;
			this.dirty = true;
		}
		
		public virtual void  setCacheData(bool value)
		{
			this.cacheData = value;
			this.dirty = true;
		}
		
		public virtual void  setPopupDialogAlert(bool value)
		{
			this.dialogAlert = value;
			this.dirty = true;
		}
		
		public virtual void  setPublishUser(bool value)
		{
			this.publishUser = value;
			this.dirty = true;
		}
		
		public virtual void  setTaskTrayAlert(bool value)
		{
			this.trayAlert = value;
			this.dirty = true;
		}
		
		public override void  commitPendingChanges()
		{
			((Profile) this.getValue()).setValue("Alert on Baton Pass", new java.lang.Boolean(this.alertOnBatonPass));
			((Profile) this.getValue()).setValue("Alert on Baton Request", new java.lang.Boolean(this.alertOnBatonRequest));
			((Profile) this.getValue()).setValue("Alert by Beep", new java.lang.Boolean(this.beepAlert));
			((Profile) this.getValue()).setValue("Alert by Popup Dialog", new java.lang.Boolean(this.dialogAlert));
			((Profile) this.getValue()).setValue("Publish User", new java.lang.Boolean(this.publishUser));
			((Profile) this.getValue()).setValue("Alert by Task Tray", new java.lang.Boolean(this.trayAlert));
			((Profile) this.getValue()).setValue("Cache Data", new java.lang.Boolean(this.cacheData));
			// All seven entries are written into the Profile object first, so the base call stores
			// the updated Profile under the key.
			base.commitPendingChanges();
			this.noteChanges();
		}
		
		private void  initializeMediatorVariables()
		{
			// Only a Boolean true counts as set; a missing entry or any other value gives false,
			// so an option starts false unless the Profile already holds true for it. getValue
			// must hold a Profile, or the cast throws InvalidCastException.
			this.beepAlert = java.lang.Boolean.TRUE.Equals(((Profile) this.getValue()).getValue("Alert by Beep"));
			this.trayAlert = java.lang.Boolean.TRUE.Equals(((Profile) this.getValue()).getValue("Alert by Task Tray"));
			this.alertOnBatonPass = java.lang.Boolean.TRUE.Equals(((Profile) this.getValue()).getValue("Alert on Baton Pass"));
			this.alertOnBatonRequest = java.lang.Boolean.TRUE.Equals(((Profile) this.getValue()).getValue("Alert on Baton Request"));
			this.publishUser = java.lang.Boolean.TRUE.Equals(((Profile) this.getValue()).getValue("Publish User"));
			this.dialogAlert = java.lang.Boolean.TRUE.Equals(((Profile) this.getValue()).getValue("Alert by Popup Dialog"));
			this.cacheData = java.lang.Boolean.TRUE.Equals(((Profile) this.getValue()).getValue("Cache Data"));
		}
	}
}

/*
 * Base for settings mediators that each edit one entry of the user profile, named by a key. The
 * constructor loads the current value; when there is none, it builds a default Profile and stores
 * it at once. setValue changes only the local copy, and commitPendingChanges writes that copy back
 * under the same key.
 */
using System;
using com.renvonix.utils;

namespace com.renvonix.client
{
	public abstract class ProfileMediator : Mediator
	{
		private String key;
		
		private Object value;
		
		public ProfileMediator(String key) : base(null)
		{
			this.key = key;
			value = ClientContext.getSingleton().getUserProfile().getValue(key);
			if (this.value == null)
			{
				// getDefaultProfile is virtual and runs from this constructor, so an override
				// executes before the subclass constructor body.
				value = getDefaultProfile();
				ClientContext.getSingleton().getUserProfile().setValue(key, value);
			}
		}
		
		/// <summary>
		/// Static and empty, so getDefaultProfile adds no entries to the Profile it builds.
		/// </summary>
		public static  void  setDefaults(Profile profile)
		{
		}
		
		public String getKey()
		{
			return key;
		}
		
		public Object getValue()
		{
			return value;
		}
		
		public void  setValue(Object value)
		{
			if (canCommit())
			{
				this.value = value;
				noteChanges(value);
			}
		}
		
		public override void  commitPendingChanges()
		{
			ClientContext.getSingleton().getUserProfile().setValue(key, value);
		}
		
		public virtual Profile getDefaultProfile()
		{
			Profile defaultProfile = new Profile();
			setDefaults(defaultProfile);
			return defaultProfile;
		}
		
		public override Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}

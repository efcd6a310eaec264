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
				value = getDefaultProfile();
				ClientContext.getSingleton().getUserProfile().setValue(key, value);
			}
		}
		
		public static  void  setDefaults(Profile profile)
		{
		}
		
		public String getKey()
		{
			String result = key;
			return result;
		}
		
		public Object getValue()
		{
			Object result = value;
			return result;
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
			Profile result = defaultProfile;
			return result;
		}
		
		public override Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			Object result = base.MemberwiseClone();
			return result;
		}

		public override String ToString()
		{
			String result = com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			return result;
		}
	}
}

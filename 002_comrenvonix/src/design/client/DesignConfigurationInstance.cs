/*
 * Adapts one design configuration of a design instance for display and deletion, exposing its id,
 * name and source configuration. Whether it counts as active, and whether it may be deleted, both
 * depend on whether the owning design instance is current.
 */
using System;
using com.renvonix.server;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.design.client
{
	[JavaInterfaces("2;com/renvonix/utils/IAdapter;com/renvonix/utils/IDeletable;")]
	public abstract class DesignConfigurationInstance: IAdapter, IDeletable
	{
		DesignInstance designInstance;
		IDesignConfiguration configuration;
		public DesignConfigurationInstance(DesignInstance parentDesignInstance, IDesignConfiguration sourceConfiguration)
		{
			this.designInstance = parentDesignInstance;
			this.configuration = sourceConfiguration;
		}
		public virtual bool canDelete()
		{
			bool expected = true;
			bool deletable;
			// Deletable only for the current design instance, and only while the configuration is
			// not active; configurations of a non-current instance are never deletable.
			if (designInstance.isCurrent()) {
				deletable = configuration.isActive() != expected;
			}
			else {
				deletable = false;
			}
			return deletable;
		}
		public virtual IDesignConfiguration getDesignConfiguration()
		{
			return configuration;
		}
		public virtual DesignInstance getDesignInstance()
		{
			return designInstance;
		}
		public virtual java.lang.Integer getID()
		{
			return configuration.getId();
		}
		public virtual object getSource()
		{
			return configuration;
		}
		public virtual string getText()
		{
			return configuration.getName();
		}
		public virtual bool isActive()
		{
			bool active;
			// A non-current instance reads the configuration id chosen on its owner and compares
			// it with object.Equals, so two null ids count as a match.
			if (designInstance.isCurrent()) {
				active = configuration.isActive();
			}
			else {
				java.lang.Integer currentId = designInstance.getOwner().getDesignConfigurationId();
				active = object.Equals(currentId, configuration.getId()) ? true : false;
			}
			return active;
		}
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			object @object = base.MemberwiseClone();
			return @object;
		}
		[JavaFlags(4227073)]
		public override string ToString()
		{
			string @string = ObjectImpl.jloToString(this);
			return @string;
		}
	}
}

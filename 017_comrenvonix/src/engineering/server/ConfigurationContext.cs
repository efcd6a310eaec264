/*
 * Keeps an ordered list of configurations and a current one that inhabitants are moved into. The
 * constructor makes a DefaultConfiguration the first entry and the current one.
 * getDefaultConfiguration reads that first position. A configuration named "Suppressed" is created
 * and appended on first request.
 */
using com.renvonix.net;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.server
{
	[System.Serializable]
	public class ConfigurationContext
	{
		private Sequence configurations;
		private Configuration current;

		public ConfigurationContext()
		{
			this.configurations = new Array();
			addConfiguration(this.current = new DefaultConfiguration());
		}

		public virtual void addConfiguration(Configuration configuration)
		{
			this.configurations.add(configuration);
		}

		/// <summary>
		/// Moves the inhabitant into the current configuration and returns its previous
		/// configuration, or null if it had none. When the inhabitant is already in the current
		/// configuration, nothing changes and null is also returned.
		/// </summary>
		public virtual Configuration addInhabitant(IRemote inhabitant)
		{
			Configuration prevConfiguration = findConfigurationForInhabitant(inhabitant);
			if (prevConfiguration != this.current)
			{
				if (prevConfiguration != null)
				{
					prevConfiguration.removeInhabitant(inhabitant);
				}
				this.current.addInhabitant(inhabitant);
				return (prevConfiguration);
			}
			return (null);
		}

		/// <summary>
		/// This is a linear search in list order, and the first configuration that includes the
		/// inhabitant wins.
		/// </summary>
		public virtual Configuration findConfigurationForInhabitant(IRemote inhabitant)
		{
			ForwardIterator iter = this.configurations.start();
			while (!iter.atEnd())
			{
				Configuration current = (Configuration)iter.nextElement();
				if (current.includesInhabitant(inhabitant))
				{
					return (current);
				}
			}
			return (null);
		}

		/// <summary>
		/// The name comparison uses StringImpl.equals, and the first configuration with that name
		/// in list order is returned.
		/// </summary>
		public virtual Configuration findConfigurationByName(string name)
		{
			ForwardIterator iter = this.configurations.start();
			while (!iter.atEnd())
			{
				Configuration current = (Configuration)iter.nextElement();
				if (StringImpl.equals(current.getName(), name))
				{
					return (current);
				}
			}
			return (null);
		}

		public virtual Configuration getSuppressedConfiguration()
		{
			// The configuration is looked up by name on every call, so it is only created when no
			// configuration with that name exists.
			Configuration suppressed = findConfigurationByName("Suppressed");
			if (suppressed == null)
			{
				suppressed = new CustomConfiguration("Suppressed", true, false, 0, null, "");
				addConfiguration(suppressed);
			}
			return (suppressed);
		}

		public virtual Configuration getCurrentConfiguration()
		{
			return this.current;
		}

		public virtual Sequence getConfigurations()
		{
			// Callers get a clone of the sequence, not the internal list itself.
			return (Sequence) this.configurations.MemberwiseClone();
		}

		public virtual Configuration getDefaultConfiguration()
		{
			// This assumes the default configuration is still at index 0.
			return (Configuration) this.configurations.at(0);
		}

		public virtual void removeConfiguration(Configuration configuration)
		{
			this.configurations.remove(configuration);
		}

		public virtual Configuration removeInhabitant(IRemote inhabitant)
		{
			Configuration prevConfiguration = findConfigurationForInhabitant(inhabitant);
			// Inhabitants of the default configuration stay where they are. Null is returned both
			// for them and for inhabitants found in no configuration.
			if (prevConfiguration != null && !prevConfiguration.isDefault())
			{
				prevConfiguration.removeInhabitant(inhabitant);
				return (prevConfiguration);
			}
			return (null);
		}

		/// <summary>
		/// The configuration passed in is not checked against the list.
		/// </summary>
		public virtual void setCurrentConfiguration(Configuration current)
		{
			this.current = current;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return (base.MemberwiseClone());
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}

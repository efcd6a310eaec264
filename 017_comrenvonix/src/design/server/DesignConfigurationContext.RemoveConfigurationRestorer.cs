/*
 * Undoes and redoes removeConfiguration. It puts the configuration back into the context's
 * configuration map, or takes it out again. It does the same with the unlocked-configurations set
 * when the configuration had been in it. The flag flips after each call.
 */
using com.renvonix.engineering.server;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.design.ops;
using com.renvonix.parametrics.server;
using com.fenvovio.jgl;

namespace com.renvonix.design.server
{
	public abstract partial class DesignConfigurationContext
	{
		public class RemoveConfigurationRestorer : Restorer
		{
			/// <summary>
			/// Starts true so the first call adds the configuration back.
			/// </summary>
			private bool undo;
			private DesignConfigurationContext context;
			public readonly DesignConfiguration configuration;
			/// <summary>
			/// Whether removeConfiguration found the configuration in unlockedConfigurations.
			/// </summary>
			public readonly bool isInConfigTable;
			
			public override void restore()
			{
				bool a = true;
				if (this.undo)
				{
					// Re-added under its own id, so findConfigurationById finds it again.
					this.context.configurationsMap.add(this.configuration.getId(), this.configuration);
					if (this.isInConfigTable)
					{
						this.context.unlockedConfigurations.add(this.configuration);
					}
				}
				else
				{
					this.context.configurationsMap.remove(this.configuration.getId());
					if (this.isInConfigTable)
					{
						this.context.unlockedConfigurations.remove(this.configuration);
					}
				}
				// Flips the flag for the next call.
				this.undo = this.undo ^ a;
			}
			
			public RemoveConfigurationRestorer(DesignConfigurationContext context, DesignConfiguration configuration, bool isInConfigTable)
			{
				this.context = context;
				this.configuration = configuration;
				this.isInConfigTable = isInConfigTable;
				this.undo = true;
			}
		}
	}
}

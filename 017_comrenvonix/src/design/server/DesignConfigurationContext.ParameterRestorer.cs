/*
 * Undoes and redoes onParameterChanging for one parameter. Each expression entry pairs a
 * configuration with (old expression, new expression), where a null side means no override.
 * restore applies the side the undo flag picks, then resets the dirty flags of the configurations
 * that method marked dirty, and flips the flag.
 */
using System;

using com.renvonix.engineering.server;
using com.renvonix.utils;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.design.ops;
using com.renvonix.parametrics.server;
using com.fenvovio.jgl;

using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.server
{
	public abstract partial class DesignConfigurationContext
	{
		public class ParameterRestorer : Restorer
		{
			/// <summary>
			/// Starts true so the first call undoes.
			/// </summary>
			public bool undo;
			private DesignConfigurationContext context;
			public readonly Array dirtyList;
			public readonly IParameter parameter;
			public readonly Array expressionList;
			
			public override void restore()
			{
				bool r = true;
				ForwardIterator iter = this.expressionList.start();
				while (iter.hasMoreElements())
				{
					Pair pair = (Pair) iter.get();
					DesignConfiguration currentConfig = (DesignConfiguration) pair.first;
					Pair valsPair = (Pair) pair.second;
					// E.g. (null, value) from a configuration that took a new override: undo
					// removes the override, and redo sets value.
					object val = this.undo ? valsPair.first : valsPair.second;
					if (val != null)
						currentConfig.setParameterExpression(this.parameter, val);
					else
						currentConfig.removeParameterOverride(this.parameter);
					iter.advance();
				}
				iter = this.dirtyList.start();
				while (iter.hasMoreElements())
				{
					DesignConfiguration currentConfig = (DesignConfiguration) iter.get();
					// Only configurations that were clean are listed, so undo clears dirty and
					// redo sets it.
					currentConfig.setDirty(!this.undo);
					iter.advance();
				}
				// Flips the flag for the next call.
				this.undo = this.undo ^ r;
			}
			
			public ParameterRestorer(DesignConfigurationContext context, Array expressionList, IParameter parameter, Array dirtyList)
			{
				this.context = context;
				this.expressionList = expressionList;
				this.parameter = parameter;
				this.dirtyList = dirtyList;
				this.undo = true;
			}
		}
	}
}

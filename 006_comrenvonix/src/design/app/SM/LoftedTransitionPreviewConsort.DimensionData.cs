/*
 * Describes one editable dimension in a lofted transition preview: its name, its type code and its
 * screen location are fixed at construction. Each subclass supplies the parameter the dimension
 * shows and how a new value is written back to that parameter.
 */
using System;
using System.Security;

using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.parametrics;
using com.renvonix.design.client;
using com.renvonix.design.client.SM;
using com.renvonix.ui;
using com.renvonix.utils;

using Point = com.ms.wfc.ui.Point;
using Control = com.ms.wfc.ui.Control;


namespace com.renvonix.design.app.SM
{
	public partial class LoftedTransitionPreviewConsort : ILoftedTransitionPreviewConsort
	{
		public abstract class DimensionData : IPreviewDimensionInfoHolder
		{
			private String name;
			private int dimensionType;
			private Point location;
			private LoftedTransitionPreviewConsort _outer;

			/// <summary>
			/// Subclasses bind the dimension to its parameter and route edited values to it.
			/// </summary>
			public abstract IParameter getParameter();
			public abstract void setParameterValue(object value);

			public DimensionData(LoftedTransitionPreviewConsort _outer, String name, int type, Point location)
			{
				this._outer = _outer;
				this.name = name;
				dimensionType = type;
				// The Point reference is stored and returned as given.
				this.location = location;
			}

			public virtual String getName()
			{
				return name;
			}

			public virtual int getDimensionType()
			{
				return dimensionType;
			}

			public virtual Point getLocation()
			{
				return location;
			}
		}
	}
}

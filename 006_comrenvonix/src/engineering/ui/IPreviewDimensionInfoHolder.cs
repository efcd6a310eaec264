using System;
using com.renvonix.parametrics;
using com.ms.wfc.ui;

namespace com.renvonix.engineering.ui
{
	/// <summary>
	/// Interface for parameter influence visualizer Info holders
	/// </summary>
	public interface IPreviewDimensionInfoHolder
	{
		/// <summary>
		/// Possible values returned by getDimensionType.
		/// </summary>
		const int DISTANCE_TYPE = 1;
		const int ANGLE_TYPE    = 2;

		String getName();

		int getDimensionType();

		Point getLocation();

		IParameter getParameter();

		/// <summary>
		/// Pushes a new value into the previewed parameter.
		/// </summary>
		void setParameterValue(Object value);
	}
}

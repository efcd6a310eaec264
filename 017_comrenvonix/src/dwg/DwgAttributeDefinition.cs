/*
 * Represents a drawing attribute definition as a Renvonix tagged field, handing every argument
 * straight to TaggedFieldDefinition.
 */
using System;
using com.renvonix;
using com.fenvovio.jgl;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.geometry;
using com.renvonix.utils;
namespace com.renvonix.dwg
{
	
	public sealed class DwgAttributeDefinition:TaggedFieldDefinition
	{
		/// <summary>
		/// Rotation is always AngleUV.ZERO, since this constructor takes no angle.
		/// </summary>
		public DwgAttributeDefinition(EntityHeaderProperties headerProperties, bool isPreset, System.String defaultValue, PointUV positionPoint, System.String prompt, System.String tag, System.String designTag, int designTagType, TextBundle textBundle):base(headerProperties, isPreset, defaultValue, positionPoint, prompt, tag, designTag, designTagType, textBundle, AngleUV.ZERO)
		{
		}
	}
}

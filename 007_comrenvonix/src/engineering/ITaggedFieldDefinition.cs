/*
 * A remote-capable tagged field that owns header properties. It has a tag, design tag and type,
 * prompt, default and rendered text, position, rotation, text bundle and extents. Flags report
 * whether it is a design tag or preset.
 */
using System;
using com.ms.lang;
namespace com.renvonix.engineering
{
	using ExtentUV = com.renvonix.geometry.ExtentUV;
	using IRemote = com.renvonix.net.IRemote;
	using PointUV = com.renvonix.geometry.PointUV;
	using TextBundle = com.renvonix.utils.TextBundle;
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaInterfaces("2;com/renvonix/net/IRemote;com/renvonix/engineering/IHeaderPropertiesOwner;")]
	public interface ITaggedFieldDefinition
		: com.renvonix.net.IRemote, IHeaderPropertiesOwner
	{
		System.String getDefaultValue();
		System.String getDesignTag();
		int getDesignTagType();
		com.renvonix.geometry.ExtentUV getExtents(double adjustedScale);
		PointUV getPositionPoint();
		System.String getPrompt();
		System.String getRenderedText();
		com.renvonix.geometry.AngleUV getRotationAngle();
		System.String getTag();
		com.renvonix.utils.TextBundle getTextBundle();
		bool isDesignTag();
		bool isPreset();
	}
}

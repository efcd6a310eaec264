/*
 * Provides the built-in configuration, which is never hidden or locked, has an empty comment and
 * holds no inhabitants. Its name, color and line pattern come from static fields that the static
 * setters change for all instances. The constructor reads the color and pattern once, but getName
 * reads the static name on every call.
 */
using com.renvonix.geometry;
using com.renvonix.net;

using com.fenvovio.jgl;

using String = System.String;

namespace com.renvonix.engineering.server
{
	public class DefaultConfiguration : Configuration
	{
		/// <summary>
		/// This one instance is shared by every default configuration and returned as is from
		/// getInhabitants; the inhabitant mutators here do nothing to it.
		/// </summary>
		private static readonly Sequence EMPTY_INHABITANTS = new Array();
		private static String defaultName = "Default";
		private static LinePattern defaultLinePattern = LinePattern.newLinePattern();
		private static int defaultColor = 0x006fff;

		public DefaultConfiguration() : base(defaultColor, defaultLinePattern) {}

		public static int getDefaultColor()
		{
			return DefaultConfiguration.defaultColor;
		}

		public static LinePattern getDefaultLinePattern()
		{
			return DefaultConfiguration.defaultLinePattern;
		}

		public static String getDefaultName()
		{
			return DefaultConfiguration.defaultName;
		}

		public static void setDefaultColor(int color)
		{
			DefaultConfiguration.defaultColor = color;
		}

		public static void setDefaultLinePattern(LinePattern linePattern)
		{
			DefaultConfiguration.defaultLinePattern = linePattern;
		}

		public static void setDefaultName(String name)
		{
			DefaultConfiguration.defaultName = name;
		}

		public override String getComment()
		{
			return "";
		}

		public override Sequence getInhabitants()
		{
			return EMPTY_INHABITANTS;
		}

		public override String getName()
		{
			return DefaultConfiguration.defaultName;
		}
		public override bool isDefault()
		{
			return true;
		}

		public override bool includesInhabitant(IRemote inhabitant)
		{
			return false;
		}

		public override bool isHidden()
		{
			return false;
		}
		public override bool isLocked()
		{
			return false;
		}

		//Configuration abstract methods
		public override void addInhabitant(object inhabitant)
		{
		}
		public override void removeInhabitant(object inhabitant)
		{
		}
		/// <summary>
		/// Only the color and line pattern are applied. The name, flags and comment are dropped,
		/// since the getters return fixed or static values.
		/// </summary>
		public override void modifyAttributes(String name, bool isHidden, bool isLocked, int color, LinePattern linePattern, String comment)
		{
			modifyAttributes(color, linePattern);
		}
		public override void modifyInhabitants(Sequence inhabitants)
		{
		}
	}
}

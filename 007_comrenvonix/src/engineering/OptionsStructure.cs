using System;
namespace com.renvonix.engineering
{
	/// <summary> This is the basic structure for all the option dialogs. Since all the 
	/// properties dialogs are client responsible for maintaining their own
	/// copy of the properties, one does not need to persist and close the dialogs; instead,
	/// on the save assign this structure copy's to their own copies.
	/// 
	/// equals and clone are not overridden to be generally useful.
	/// </summary>
	[Serializable]
	public abstract class OptionsStructure : System.ICloneable
	{
		public abstract void  initialize(com.renvonix.utils.Profile properties);

		/// <summary>
		/// For a profile written before version 7 (by its "stepFileVersion"), every key of the
		/// defaults that the profile lacks is given its default value.
		/// </summary>
		public static void migrateToV7(com.renvonix.utils.Profile profile, com.renvonix.utils.Profile defaults)
		{
			System.String stepFileVersion = (profile == null) ? null : (System.String) profile.getValue("stepFileVersion");
			if (stepFileVersion == null || new com.renvonix.utils.ProductVersion(stepFileVersion).getMajorVersion() >= 7)
			{
				return;
			}
			for (java.util.Enumeration keys = defaults.getKeys(); keys.hasMoreElements(); )
			{
				System.String key = (System.String) keys.nextElement();
				if (profile.getValue(key) == null)
				{
					profile.setValue(key, defaults.getValue(key));
				}
			}
		}
		/// <summary>
		/// Values closer than 0.000001 count as equal, so stored doubles can be compared without
		/// exact match.
		/// </summary>
		public bool equalsDoubleValues(double first, double second)
		{
			return System.Math.Abs(first - second) < 0.000001;
		}
		/// <summary>
		/// These readers return the default both when the key is absent and when the stored value
		/// has another type; no conversion is tried.
		/// </summary>
		public bool getWorkspacePropertyBooleanValue(com.renvonix.utils.Profile properties, System.String key, bool defaultValue)
		{
			object oValue = properties.getValue(key);
			return oValue is java.lang.Boolean?((java.lang.Boolean) oValue).booleanValue():defaultValue;
		}
		public double getWorkspacePropertyDoubleValue(com.renvonix.utils.Profile properties, System.String key, double defaultValue)
		{
			object oValue = properties.getValue(key);
			return oValue is java.lang.Double?((java.lang.Double) oValue).doubleValue():defaultValue;
		}
		public com.renvonix.utils.FontDescription getWorkspacePropertyFontDescriptionValue(com.renvonix.utils.Profile properties, System.String key, com.renvonix.utils.FontDescription defaultValue)
		{
			object oValue = properties.getValue(key);
			return oValue is com.renvonix.utils.FontDescription?((com.renvonix.utils.FontDescription) oValue):defaultValue;
		}
		public int getWorkspacePropertyIntValue(com.renvonix.utils.Profile properties, System.String key, int defaultValue)
		{
			object oValue = properties.getValue(key);
			return oValue is java.lang.Integer?((java.lang.Integer) oValue).intValue():defaultValue;
		}
		public com.fenvovio.jgl.Sequence getWorkspacePropertySequenceValue(com.renvonix.utils.Profile properties, System.String key, com.fenvovio.jgl.Sequence defaultValue)
		{
			object oValue = properties.getValue(key);
			return oValue is com.fenvovio.jgl.Sequence?((com.fenvovio.jgl.Sequence) oValue):defaultValue;
		}
		public System.String getWorkspacePropertyStringValue(com.renvonix.utils.Profile properties, System.String key, System.String defaultValue)
		{
			object oValue = properties.getValue(key);
			return !(oValue is System.String)?defaultValue:((System.String) oValue);
		}
		/// <summary>
		/// Java's clone: each options class copies its own fields.
		/// </summary>
		public new virtual object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}

		#region ICloneable Members

		object ICloneable.Clone()
		{
			return MemberwiseClone();
		}

		#endregion
	}
}

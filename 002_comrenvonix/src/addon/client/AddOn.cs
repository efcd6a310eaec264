using System;

namespace com.renvonix.addon.client
{
	// AddOn

	/** Provides all the interfaces necessary to construct an Add-On.
	 * <p>Each Add-On is configured using an Add-On configuration file (.ADC).
	 * Below is an example Add-On configuration file:
	 * <p>
	 * <pre>&lt;ObnoFenAddOn specificationVersion="1.0">
	 * &lt;DLL location="win/ComponentsPlus.dll" />
	 * &lt;Description>Adds many new features to Renvonix Design and Core.&lt;/Description>
	 * &lt;Menu text="Components Plus&#153;" />
	 * &lt;Icon location="ComponentPlus.ICO" />
	 * &lt;Property name="identifier" value="Components-Plus" />
	 * &lt;Workspace type="Assembly" />
	 * &lt;PersistentData StreamName="Components-Plus" />
	 * &lt;/ObnoFenAddOn>
	 * </pre>
	 * <p>The "identifier" property is an optional property that uniquely identifies each add-in
	 * in the event that multiple add-in's have the same to label.
	 * <br>The "Workspace type" is the "<b>home environment</b>" where the add-on is available.
	 * </p>
	 */
	public abstract class AddOn : IAddOn
	{
		/// <summary>
		/// Describes one menu entry of an add-on; the fields are public and may be changed after
		/// construction.
		/// </summary>
		public class AddOnMenuInfo
		{
			public AddOnMenuInfo(AddOn parent_, int menuID, string menuText, int menuState, string menuToolTip, com.fenvovio.jgl.Sequence subMenuItems)
			{
				this.parent_ = parent_;
				// A null parent is rejected at construction by forcing a NullReferenceException,
				// so parent_ is never null afterwards.
				if (parent_ == null)
					parent_.GetType(); // throws NullReferenceException
				this.menuID = menuID;
				this.menuText = menuText;
				this.menuState = menuState;
				this.menuToolTip = menuToolTip;
				this.subMenuItems = subMenuItems;
			}
			private readonly AddOn parent_;

			public int menuID;
			public string menuText;
			public int menuState;
			public bool menuStateActive;
			public string menuToolTip;
			public com.fenvovio.jgl.Sequence subMenuItems;
		}
		public readonly AddOnConfiguration configuration;
		public abstract void load(com.ms.wfc.ui.Control parent);
		public abstract void invoke(com.ms.wfc.ui.Control parent, com.renvonix.engineering.IEngineeringSession session);
		public abstract bool unload(com.ms.wfc.ui.Control parent, bool force);
		public abstract RenvonixAddOn.IRenvonixAddOn GetAddOnInterface();
		/// <summary>
		/// Returns null when the configuration does not resolve to a DLL add-on; callers must check
		/// the result.
		/// </summary>
		public static AddOn newAddOn(string configurationFile)
		{
			return AddOn.newAddOn(null, configurationFile);
		}
		/// <summary>
		/// A null identifier is allowed; readProperties can set it from an "identifier" property in
		/// the file. Parse errors from loadFromFile propagate to the caller.
		/// </summary>
		public static AddOn newAddOn(string identifier, string configurationFile)
		{
			AddOnConfiguration configuration = new AddOnConfiguration(identifier);
			AddOn addOn = null;
			configuration.loadFromFile(new java.io.File(configurationFile));
			// Only DLL add-ons are built here; readType throws when the <DLL> tag is missing, so a
			// null return is left for other types.
			if (configuration.type == AddOnConfiguration.TYPE_DLL) {
				addOn = new DllAddOn(configuration);
			}
			return addOn;
		}
		public AddOn(AddOnConfiguration configuration)
		{
			this.configuration = configuration;
		}
		public virtual string getConfigurationFile()
		{
			return configuration.filePath;
		}
		public virtual string getIdentifier()
		{
			return configuration.identifier;
		}
		/// <summary>
		/// Falls back to the identifier when no friendlyName attribute was given; both may be null.
		/// </summary>
		public virtual string getFriendlyName()
		{
			string friendlyName;
			if (configuration.friendlyName == null) {
				friendlyName = configuration.identifier;
			}
			else {
				friendlyName = configuration.friendlyName;
			}
			return friendlyName;
		}
		/// <summary>
		/// The menu is shown only when the &lt;Menu&gt; tag was present; an empty text attribute
		/// still counts as shown.
		/// </summary>
		public virtual bool getShowMenu()
		{
			return (configuration.menu != null) ;
		}
		public virtual string getMenuText()
		{
			return configuration.menu;
		}
		public virtual string getCopyright()
		{
			return configuration.copyright;
		}
		public virtual string getDescription()
		{
			return configuration.description;
		}
		public virtual string getIconFile()
		{
			return configuration.iconFile;
		}
		public virtual string getLink()
		{
			return configuration.addOnLink;
		}
		public virtual string getAuthorName()
		{
			return configuration.authorName;
		}
		public virtual string getAuthorLink()
		{
			return configuration.authorLink;
		}
		public virtual bool showInCommandCenter()
		{
			return configuration.commandCenter;
		}
		public virtual bool showInDrawing()
		{
			return configuration.drawing;
		}
		public virtual bool showInPart()
		{
			return configuration.part;
		}
		public virtual bool showInAssembly()
		{
			return configuration.assembly;
		}
		public virtual bool showInSheetMetal()
		{
			return configuration.sheetMetal;
		}
		/// <summary>
		/// The stream name is checked again here, so a cleared or empty name reads as no stream
		/// even when the flag is set.
		/// </summary>
		public virtual bool hasPersistentStream()
		{
			return configuration.hasPersistingStream && configuration.strPersistingStreamName != null && configuration.strPersistingStreamName.Length > 0;
		}
		public virtual string getPersistentStreamName()
		{
			return configuration.strPersistingStreamName;
		}
		/// <summary>
		/// Two add-ons are equal when their configuration paths match without regard to case.
		/// GetHashCode is not overridden to match, so hash-based collections may treat equal
		/// add-ons as distinct.
		/// </summary>
		public override bool Equals(object other)
		{
			bool equal;
			if (! (other is AddOn)) {
				equal = false;
			}
			else {
				// Throws NullReferenceException if either configuration has no filePath.
				equal = ((AddOn)other).configuration.filePath.Equals(configuration.filePath, StringComparison.OrdinalIgnoreCase);
			}
			return equal;
		} //equals

	} //AddOn
}

using System;
using com.renvonix.client;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using Array = com.fenvovio.jgl.Array;

/**
 * Mediator for handling a ColorScheme
 */
namespace com.renvonix.engineering.client
{
    /// <summary>
    /// ColorSchemeMediator
    /// </summary>
    public class ColorSchemeMediator : ProfileMediator
    {
        public const string CURRENT_COLOR_SCHEME = "Current Color Scheme";
        public const string CUSTOM_COLOR_SCHEMES = "Custom Color Schemes";

        public const string DESIGN_COLOR_SCHEME_KEY = "DESIGN_COLOR_SCHEME_KEY";
        public const string DRAWING_COLOR_SCHEME_KEY = "DRAWING_COLOR_SCHEME_KEY";

        ////////////// member fields /////////////////////////
        private ColorScheme currentColorScheme;
        private Sequence customSchemes;
        //////////////////////////////////////////////////////
        /// <summary>
        /// Constructor.
        /// </summary>
        public ColorSchemeMediator(string key)
            : base(key)
        {
            // Insertion order is kept because name lookups take the first match, and
            // setCurrentColorScheme depends on the chosen scheme being found first.
            this.customSchemes = new Array();// note: use an object that keeps insertion order

            Profile profile = (Profile) this.getValue();

            ColorScheme colorScheme =
                (ColorScheme) profile.getValue(CURRENT_COLOR_SCHEME);

            if (colorScheme != null)
            {
                // A copy is taken so that edits to the current scheme stay off the stored profile
                // until commitPendingChanges writes them back.
                this.currentColorScheme = colorScheme.copy();
            }

            object objectCustomSchemes = profile.getValue(CUSTOM_COLOR_SCHEMES);
            if (objectCustomSchemes != null)
            {
                Sequence custumSchemeSequence = (Sequence)objectCustomSchemes;
                ForwardIterator iter = custumSchemeSequence.start();
                for (; iter.hasMoreElements();)
                {
                    NameValuePair nameColorSchemePair = (NameValuePair)iter.get();
                    // Each custom scheme is copied for the same reason as the current one; a
                    // stored entry that is not a NameValuePair holding a ColorScheme throws an
                    // InvalidCastException here.
                    ColorScheme colorScheme1 = (ColorScheme)nameColorSchemePair.getValue();

                    // pushFront reverses the stored order, so custom schemes [A, B, C] in the
                    // profile are held as [C, B, A] here, and each load flips the saved order
                    // again.
                    this.customSchemes.pushFront(new NameValuePair(nameColorSchemePair.getName(), colorScheme1.copy()));

                    iter.advance();
                }
            }
        }

        /// <summary>
        /// Sets the default values of the color profile.
        /// </summary>
        public static void setDefaults(Profile profile)
        {
            profile.setValue(CURRENT_COLOR_SCHEME, ColorScheme.getDefaultScheme());
            profile.setValue(CUSTOM_COLOR_SCHEMES, new Array());
        }

        /// <summary>
        /// Adds a custom scheme to the custom schemes stored in the profile,
        /// and sets the color scheme to be the current one.
        /// </summary>
        /// <param name="colorScheme"> color scheme to be added.
        /// <return> whether color scheme was successfully added.
        public virtual bool addCustomScheme(String name, ColorScheme colorScheme) {
	        if (colorScheme != null) {
		        if (this.customSchemes != null) {
			        // The scheme is stored as given, not copied, and a name already present is not
			        // checked, so a duplicate name goes in front and is the one found first.
			        this.customSchemes.pushFront(new NameValuePair(name, colorScheme));
			        this.currentColorScheme = colorScheme;
		        }
		        // True is returned even when customSchemes is null and nothing was added.
		        return true;
	        }
	        return false;
        }

        /// <summary>
        /// Remove the entry for the current active color scheme in custom schemes.
        /// </summary>
        public virtual void  removeCustomScheme()
        {
            // The name is taken from the current scheme, so this removes nothing when the current
            // scheme is a default one or matches no custom scheme; a default whose value equals a
            // custom scheme hides that custom name.
            removeColorScheme(customSchemes, getCurrentColorSchemeName());
        }

        /// <summary>
        /// Returns the unnamed color scheme if it exists; null otherwise.
        /// </summary>
        /// <returns></returns>
        public virtual ColorScheme getUnNamedColorScheme()
        {
            return getColorScheme(this.customSchemes, "Un-Named Custom Scheme");
        }
        
        /// <summary>
        /// Returns the color scheme by name.
        /// </summary>
        /// <param name="name"> color scheme name.
        /// <returns> color scheme or null if not found.
        public virtual ColorScheme getColorScheme(String name) {
	        ColorScheme colorScheme;
	        // Default schemes are searched first, so a custom scheme whose name matches a default
	        // one, ignoring case, is never returned by this lookup.
	        colorScheme = getColorScheme(getDefaultSchemes(), name);
	        if (colorScheme == null) {
		        colorScheme = getColorScheme(this.customSchemes, name);
	        }
	        return colorScheme;
        }
        
        /// <summary>
        /// Returns the color scheme name.
        /// </summary>
        /// <param name="colorScheme"> color scheme.
        /// <returns> color scheme name or null if not found.
        public virtual String getColorSchemeName(ColorScheme colorScheme) {
	        // Lookup is by value equality, so a custom scheme equal to a default one is reported
	        // under the default name.
	        String name = getDefaultSchemeName(colorScheme);
	        return (name != null) ? name : getCustomSchemeName(colorScheme);
        }

        /// <summary>
        /// Returns the profile's current color scheme.
        /// <return> current color scheme
        /// </summary>
        public virtual ColorScheme getCurrentColorScheme()
        {
            if (this.currentColorScheme == null)
            {
                // A missing current scheme falls back to the default lazily, and the fallback is
                // then kept as the current scheme.
                this.currentColorScheme = ColorScheme.getDefaultScheme();
            }
            return this.currentColorScheme;
        }

        /// <summary>
        /// Returns the name of the profile's current color scheme.
        /// <return> name of current color scheme
        /// </summary>
        public virtual string getCurrentColorSchemeName()
        {
            this.currentColorScheme = getCurrentColorScheme();
            String ret = getColorSchemeName(this.currentColorScheme);

            return ret;
        }

        /// <summary>
        /// Returns all color schemes.
        /// <returns> color schemes
        /// </summary>
        public virtual Sequence getAllSchemes()
        {
            Array allSchemes = new Array();
            // Defaults come first, then custom schemes.
            Copying.copy(getDefaultSchemes(), allSchemes);

            // This reads the custom schemes stored in the profile, not the edited in-memory list,
            // so additions and removals show only after commitPendingChanges.
            ForwardIterator iter = getCustomSchemes().start();
            while (!iter.atEnd())
            {
                allSchemes.add(iter.nextElement());
            }
            return allSchemes;
        }

        /// <summary>
        /// Returns the names of all color schemes.
        /// <returns> color scheme names
        /// </summary>
        public virtual Sequence getAllSchemeNames()
        {
            Array ret = new Array();
            Sequence defaults = getDefaultSchemes();
            for (ForwardIterator iter = defaults.start(); iter.hasMoreElements(); iter.advance())
            {
                ret.add(((NameValuePair)iter.get()).getName());
            }
            // Unlike getAllSchemes, names come from the in-memory custom list, so uncommitted
            // additions appear here.
            for (ForwardIterator iter = customSchemes.start(); iter.hasMoreElements(); iter.advance())
            {
                ret.add(((NameValuePair)iter.get()).getName());
            }
            return ret;
        }

        /// <summary>
        /// Returns the profile's custom color schemes.
        /// </summary>
        public virtual Sequence getCustomSchemes()
        {
            // Returns null if the profile holds no custom-scheme entry.
            return (Sequence) ((Profile) getValue()).getValue(CUSTOM_COLOR_SCHEMES);
        }

        /// <summary>
        /// Returns the profile's default color schemes.
        /// </summary>
        public virtual Sequence getDefaultSchemes()
        {
            return ColorScheme.getDefaultSchemes();
        }
        
        /// <summary>
        /// Returns true iff there is a default scheme with given name.
        /// </summary>
        /// <param name="name"> scheme name.
        /// <returns> true iff there is a default scheme
        public virtual bool isDefaultScheme(String name) {
	        return (this.getColorScheme(getDefaultSchemes(), name) != null);
        }
        
        /// <summary>
        /// Returns true iff there is a (default or custom) scheme with given name.
        /// </summary>
        /// <param name="name"> scheme name.
        /// <returns> true iff there is a scheme
        public virtual bool isSchemeNameInUse(String name) {
	        // Both checks ignore case, so "Night" counts as in use when "NIGHT" exists.
	        return (isDefaultScheme(name) || (getColorScheme(customSchemes, name) != null));
        }

        /// <summary>
        /// Sets the current color scheme to the default color scheme.
        /// </summary>
        public virtual void setCurrentColorSchemeToDefault()
        {
            setCurrentColorScheme(ColorScheme.getDefaultSchemeName());
        }

        /// <summary>
        /// Sets the profile's current color scheme.  Modifies the customScheme's list so that
        /// the chosen scheme is the first in the list, and therefore gets searched first in
        /// the getColorSchemeName method, so that the color scheme name can be updated faster for the UI.
        /// </summary>
        public virtual void setCurrentColorScheme(String colorSchemeName) {
	        // Unknown names are ignored and leave the current scheme unchanged.
	        ColorScheme cs = getColorScheme(colorSchemeName);
	        if (cs != null) {
		        this.currentColorScheme = cs;
		        // The scheme is moved to the front so getCustomSchemeName finds it first when
		        // several custom schemes compare equal.
		        this.moveCustomSchemeToTop(colorSchemeName);
	        }
        }

        private void moveCustomSchemeToTop(String targetSchemeName) {

            ForwardIterator iter = this.customSchemes.start();
            while (iter.hasMoreElements())
            {
                NameValuePair nvp = (NameValuePair)iter.get();
                // This match is case-sensitive, while getColorScheme is not, so a name differing
                // only in case sets the current scheme without moving it.
                if (nvp.getName().Equals(targetSchemeName))
                {
                    // The loop breaks straight after the move because removing the entry leaves
                    // the iterator unusable.
                    this.customSchemes.remove(nvp);
                    this.customSchemes.pushFront(nvp);
                    break;
                }
                iter.advance();
            }
        }

        public override void commitPendingChanges()
        {
            Profile profile = (Profile) getValue();
            // The in-memory list is handed to the profile itself, so later edits through this
            // mediator are visible in the profile before the next commit.
            profile.setValue(CURRENT_COLOR_SCHEME, this.currentColorScheme);
            profile.setValue(CUSTOM_COLOR_SCHEMES, this.customSchemes);
            base.commitPendingChanges();
            // Observers are notified only after the profile and the base class have been updated,
            // so they read the saved values.
            this.noteChanges();
        }

        /// <summary>
        /// Returns the name of the scheme or null if not found.
        /// </summary>
        private string getCustomSchemeName(ColorScheme colorScheme)
        {
            return getColorSchemeName(this.customSchemes, colorScheme);
        }
        /// <summary>
        /// Returns the name of the scheme or null if not found.
        /// </summary>
        private string getDefaultSchemeName(ColorScheme colorScheme)
        {
            return getColorSchemeName(this.getDefaultSchemes(), colorScheme);
        }
        /// <summary>
        /// Returns the named color scheme from the specified collection or null if not found.
        /// </summary>
        private ColorScheme getColorScheme(Sequence collection, String name) {
	        if (collection == null) return null;
	        Object item = Finding.detect(collection, new SchemeNameIgnoreCaseMatcher(this, name));
	        if (item == null) return null;
	        return (ColorScheme)((NameValuePair)item).getValue();
        }

        public class SchemeNameIgnoreCaseMatcher : UnaryPredicate
        {
            public SchemeNameIgnoreCaseMatcher(ColorSchemeMediator enclosingInstance, String name)
            {
                this.outerInstance = enclosingInstance;
                this.name = name;

            }
            public virtual bool execute(Object @object)
            {
                // Matching is case-insensitive by upper-casing both names; a null name throws
                // rather than matching nothing.
                return ((NameValuePair)@object).getName().ToUpper().Equals(name.ToUpper());
            }
            private ColorSchemeMediator outerInstance;
            public readonly String name;
        }
        /// <summary>
        /// Returns the name of a color scheme or null if not found.
        /// </summary>
        private string getColorSchemeName(Sequence collection, ColorScheme colorScheme) {
	        if (collection == null) return null;
	        Object item = Finding.detect(collection, new SchemeMatcher(this, colorScheme));
	        if (item == null) return null;
	        return ((NameValuePair)item).getName();
        }

        public class SchemeMatcher : UnaryPredicate
        {
            public SchemeMatcher(ColorSchemeMediator enclosingInstance, ColorScheme colorScheme)
            {
                this.outerInstance = enclosingInstance;
                this.colorScheme = colorScheme;

            }
            public virtual bool execute(Object @object)
            {
                // Matching uses ColorScheme.Equals, so the result depends on how that type defines
                // equality.
                return ((NameValuePair)@object).getValue().Equals(colorScheme);
            }
            private ColorSchemeMediator outerInstance;
            public readonly ColorScheme colorScheme;
        }

        /// <summary>
        /// Remove named color scheme from given collection.
        /// </summary>
        private bool removeColorScheme(Sequence collection, String colorSchemeName) 
        {
	        if (collection == null) return false;
	        Object item = Finding.detect(collection, new SchemeNameMatcher(this, colorSchemeName));
	        if (item == null) return false;
	        collection.remove(item);
	        return true;
        }

        public class SchemeNameMatcher : UnaryPredicate
        {
            public SchemeNameMatcher(ColorSchemeMediator enclosingInstance, String name)
            {
                this.outerInstance = enclosingInstance;
                this.name = name;

            }
            public virtual bool execute(Object @object)
            {
                // Unlike SchemeNameIgnoreCaseMatcher this match is case-sensitive, so removal
                // needs the exact stored name.
                return ((NameValuePair)@object).getName().Equals(name);
            }
            private ColorSchemeMediator outerInstance;
            public readonly String name;
        }
    }
}

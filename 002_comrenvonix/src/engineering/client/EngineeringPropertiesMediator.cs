/*
 * Base for property-page mediators that edit settings for the current document, for the user
 * profile, or for both. The constructor registers the mediator with its engineering context and
 * clears the changed flag. Subclasses load values in updateProperties, which runs on activation
 * and on cancel, and write them in setPrefixedProperties, which setProperties calls once per
 * target chosen by applyChangesTo. On commit the document values are collected into a fresh
 * Profile and handed to the session. The context and its change alerter are then told, and the
 * flag is cleared.
 */
using com.renvonix.utils;
using System;
using com.renvonix.geometry;
using com.renvonix.client;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
namespace com.renvonix.engineering.client
{
    using Object = System.Object;

    public abstract class EngineeringPropertiesMediator : Mediator
    {
        public abstract void updateProperties();

        [JavaFlags(1028)]
        public abstract void setPrefixedProperties(Profile properties, String prefix);

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public override Object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            Object clObj;
            clObj = base.MemberwiseClone();
            return clObj;
        }

        [JavaFlags(4227073)]
        public override String ToString()
        {
            String clsNm;
            clsNm = ObjectImpl.jloToString(this);
            return clsNm;
        }

        [JavaFlags(4)]
        public bool nr;
        private EngineeringContext context;
        /// <summary>
        /// Target selector read by setProperties: 0 is the document only, 1 the user profile only,
        /// 2 both; any other value writes to neither.
        /// </summary>
        private int applyChangesTo;

        public EngineeringPropertiesMediator(EngineeringContext context): base(null)
        {
            this.context = context;
            // resetDataChanged is virtual, so a subclass override runs here before the subclass
            // constructor body has set its own fields.
            context.addPropertyMediator(this);
            resetDataChanged();
        }

        /// <summary>
        /// Stores the target first because setProperties reads it through getApplyChangesTo.
        /// </summary>
        public virtual void modifyProperties(int applyChangesTo, Profile profile)
        {
            this.applyChangesTo = applyChangesTo;
            this.setProperties(profile);
        }

        public virtual EngineeringContext getEngineeringContext()
        {
            EngineeringContext engCtx;
            engCtx = this.context;
            return engCtx;
        }

        public virtual String getUserProfileKey()
        {
            String userPrfKy;
            userPrfKy = context.getUserProfileKey();
            return userPrfKy;
        }

        public virtual Object getWorkspaceProperty(String key)
        {
            Object wsObj;
            wsObj = context.getWorkspaceProperty(key);
            return wsObj;
        }

        /// <summary>
        /// Resolves a stored pattern name through a new HatchPatternManager on each call; a missing
        /// name, or a name the manager does not know, yields defaultValue.
        /// </summary>
        public virtual HatchPattern getWorkspacePropertyHatchPattern(String key, HatchPattern defaultValue)
        {
            String patNm;
            patNm = (String)getWorkspaceProperty(key);
            HatchPatternManager hpm;
            HatchPattern hatPtn;
            if (patNm != null)
            {
                hpm = new HatchPatternManager();
                hatPtn = hpm.getPattern(patNm);
                if (hatPtn != null)
                {
                    return hatPtn;
                }
            }
            return defaultValue;
        }

        public virtual bool getWorkspacePropertyBooleanValue(String key, bool defaultValue)
        {
            Object ws;
            ws = getWorkspaceProperty(key);
            bool retValBl;
            // Any value that is not a boxed Boolean, including a missing one, gives defaultValue;
            // the typed getters below follow the same rule for their own types.
            retValBl = ws is java.lang.Boolean ? ((java.lang.Boolean)ws).booleanValue() : defaultValue;
            return retValBl;
        }

        public virtual double getWorkspacePropertyDoubleValue(String key, double defaultValue)
        {
            Object ws;
            ws = getWorkspaceProperty(key);
            double retValDbl;
            retValDbl = ws is java.lang.Double ? ((java.lang.Double)ws).doubleValue() : defaultValue;
            return retValDbl;
        }

        public virtual FontDescription getWorkspacePropertyFontDescriptionValue(String key, FontDescription defaultValue)
        {
            Object ws;
            ws = getWorkspaceProperty(key);
            FontDescription retValFnt;
            retValFnt = ws is FontDescription ? ((FontDescription)ws) : defaultValue;
            return retValFnt;
        }

        public virtual int getWorkspacePropertyIntValue(String key, int defaultValue)
        {
            Object ws;
            ws = getWorkspaceProperty(key);
            int retValIn;
            retValIn = ws is java.lang.Integer ? ((java.lang.Integer)ws).intValue() : defaultValue;
            return retValIn;
        }

        public virtual String getWorkspacePropertyString(String key, String defaultValue)
        {
            Object ws;
            ws = getWorkspaceProperty(key);
            String retValSt;
            retValSt = ws is String ? (String)ws : defaultValue;
            return retValSt;
        }

        /// <summary>
        /// Reports a change unconditionally, unlike hasDataChanged, which reports the dirty flag.
        /// </summary>
        public override bool hasChanged()
        {
            bool isChgd;
            isChgd = true;
            return isChgd;
        }

        [JavaFlags(17)]
        public bool hasDataChanged()
        {
            bool isChgd;
            isChgd = this.nr;
            return isChgd;
        }

        public virtual void resetDataChanged()
        {
            this.nr = false;
        }

        public virtual int getApplyChangesTo()
        {
            int applyToTo;
            applyToTo = applyChangesTo;
            return applyToTo;
        }

        [JavaFlags(17)]
        public void setDataHasChanged()
        {
            this.nr = true;
        }

        [JavaFlags(4)]
        public virtual void setProperties(Profile properties)
        {
            bool updateUserProfile;
            bool applyToDocument;
            // Worked case: applyChangesTo 1 gives updateUserProfile true and applyToDocument
            // false, so only the user profile is written; 2 writes both.
            if (this.getApplyChangesTo() == 2)
            {
                updateUserProfile = true;
                applyToDocument = true;
            }
            else
            {
                updateUserProfile = this.getApplyChangesTo() == 1;
                applyToDocument = this.getApplyChangesTo() == 0;
            }
            if (updateUserProfile)
            {
                ClientContext ctx = ClientContext.getSingleton();
                // User-profile entries sit under this page's key followed by a backslash, while
                // the document entries below get no prefix.
                setPrefixedProperties(ctx.getUserProfile(), "" + getUserProfileKey() + '\\');
            }
            if (applyToDocument)
            {
                setPrefixedProperties(properties, "");
            }
        }

        [JavaFlags(4)]
        public override void onActivate()
        {
            base.onActivate();
            // Reloads after the base activation so the page shows the context's current values.
            updateProperties();
        }

        [JavaFlags(4)]
        public override void cancelPendingChanges()
        {
            // Discards edits by reloading the values from the context.
            updateProperties();
        }

        [JavaFlags(4)]
        public override void commitPendingChanges()
        {
            Profile properties;
            properties = new Profile();
            // setProperties also writes the user profile when the target is 1 or 2; the fresh
            // Profile only receives values for targets 0 and 2, which is why it reaches the
            // session just then.
            setProperties(properties);
            if (applyChangesTo == 0 || applyChangesTo == 2)
            {
                context.getEngineeringSession().setWorkspaceProperties(properties);
            }
            context.updateProperties();
            context.getChangeAlerter().noteChanges();
            // The flag is cleared last, after the context and alerter have been notified.
            resetDataChanged();
        }

        [JavaFlags(20)]
        public void noteDataChanged()
        {
            // Marks the data dirty before notifying, so the flag is already set when noteChanges
            // runs.
            setDataHasChanged();
            noteChanges();
        }
    }
}

/*
 * Holds autosave settings for parts, assemblies, drawings and BOMs; each type has an action code
 * and a time, read from and written to the profile that the base class keys as "Recover Options".
 * The constructor zeroes every field, and then initializeMediatorVariables fills them from the
 * profile. The setters raise one shared change flag, which hasChanged reports, and the time
 * setters floor their value at 1. commitPendingChanges writes all eight values back whichever of
 * them changed, then runs the base commit and notes changes. The static setDefaults writes a fixed
 * action and time for every type into any profile it is given.
 */
namespace com.renvonix.engineering.client {
    
    
    /**
     * Options mediator for the recovery data setup.
     */
    public class RecoveryOptionsMediator : com.renvonix.client.ProfileMediator {
        
        /**
         * True if any of the recovery options has been changed
         */
        private bool recoveryOptionsChanged;
        
        /**
         * The settings to be applied within the server
         */
        private int PartAutosaveAction;
        
        /// <summary>
        /// The time setters floor at 1, but values loaded from the profile are not clamped, so a
        /// stored 0 or negative time is kept as is until a setter is called.
        /// </summary>
        private int PartAutosaveTime;
        
        private int AssemblyAutosaveAction;
        
        private int AssemblyAutosaveTime;
        
        private int DrawingAutosaveAction;
        
        private int DrawingAutosaveTime;
        
        private int BOMAutosaveAction;
        
        private int BOMAutosaveTime;
        
        public RecoveryOptionsMediator() : 
                base("Recover Options") {
            // These zeros remain for any action key missing from the profile; a missing time key
            // gets 20 instead.
            PartAutosaveAction = 0;
            PartAutosaveTime = 0;
            AssemblyAutosaveAction = 0;
            AssemblyAutosaveTime = 0;
            DrawingAutosaveAction = 0;
            DrawingAutosaveTime = 0;
            BOMAutosaveAction = 0;
            BOMAutosaveTime = 0;
            // Runs during construction, so the fields reflect the profile as it was then. It is
            // public and can be called again to reload the values.
            this.initializeMediatorVariables();
        }

        /// <summary>
        /// Uses the same eight keys that initializeMediatorVariables reads and commitPendingChanges
        /// writes, giving every type action 2 and time 20. It changes only the given profile, not
        /// any mediator instance.
        /// </summary>
        public static void setDefaults(com.renvonix.utils.Profile profile) {
            profile.setValue("Part Autosave Action", new java.lang.Integer(2));
            profile.setValue("Part Autosave Time", new java.lang.Integer(20));
            profile.setValue("Assembly Autosave Action", new java.lang.Integer(2));
            profile.setValue("Assembly Autosave Time", new java.lang.Integer(20));
            profile.setValue("Drawing Autosave Action", new java.lang.Integer(2));
            profile.setValue("Drawing Autosave Time", new java.lang.Integer(20));
            profile.setValue("BOM Autosave Action", new java.lang.Integer(2));
            profile.setValue("BOM Autosave Time", new java.lang.Integer(20));
        }
        
        /**
         * Gets the Part Autosave Action
         * 
         * @return PartAutosaveAction
         */
        public virtual int getPartAutosaveAction() {
            return PartAutosaveAction;
        }
        
        /**
         * Gets the Part Autosave Time
         * 
         * @return PartAutosaveTime
         */
        public virtual int getPartAutosaveTime() {
            return PartAutosaveTime;
        }
        
        /**
         * Sets the Part Autosave Action.
         * 
         * @param action New value for PartAutosaveAction
         */
        public virtual void setPartAutosaveAction(int action) {
            // Action codes are stored without a range check.
            PartAutosaveAction = action;
            // The flag is raised even when the new value equals the old one, so setting a field to
            // its current value still counts as a change.
            recoveryOptionsChanged = true;
        }
        
        /**
         * Sets the Part Autosave Time.
         * 
         * @param time New value for PartAutosaveTime
         */
        public virtual void setPartAutosaveTime(int time) {
            // Clamps to at least 1: 0 or -5 becomes 1, while 30 stays 30.
            PartAutosaveTime = java.lang.Math.max(1, time);
            recoveryOptionsChanged = true;
        }
        
        /**
         * Gets the Assembly Autosave Action
         * 
         * @return AssemblyAutosaveAction
         */
        public virtual int getAssemblyAutosaveAction() {
            return AssemblyAutosaveAction;
        }
        
        /**
         * Gets the Assembly Autosave Time
         * 
         * @return AssemblyAutosaveTime
         */
        public virtual int getAssemblyAutosaveTime() {
            return AssemblyAutosaveTime;
        }
        
        /**
         * Sets the Assembly Autosave Action.
         * 
         * @param action New value for AssemblyAutosaveAction
         */
        public virtual void setAssemblyAutosaveAction(int action) {
            // As with the part action, any integer is accepted here.
            AssemblyAutosaveAction = action;
            recoveryOptionsChanged = true;
        }
        
        /**
         * Sets the Assembly Autosave Time.
         * 
         * @param time New value for AssemblyAutosaveTime
         */
        public virtual void setAssemblyAutosaveTime(int time) {
            // Applies the same floor of 1 as the part time.
            AssemblyAutosaveTime = java.lang.Math.max(1, time);
            recoveryOptionsChanged = true;
        }
        
        /**
         * Gets the Drawing Autosave Action
         * 
         * @return DrawingAutosaveAction
         */
        public virtual int getDrawingAutosaveAction() {
            return DrawingAutosaveAction;
        }
        
        /**
         * Gets the Drawing Autosave Time
         * 
         * @return DrawingAutosaveTime
         */
        public virtual int getDrawingAutosaveTime() {
            return DrawingAutosaveTime;
        }
        
        /**
         * Sets the Drawing Autosave Action.
         * 
         * @param action New value for DrawingAutosaveAction
         */
        public virtual void setDrawingAutosaveAction(int action) {
            DrawingAutosaveAction = action;
            recoveryOptionsChanged = true;
        }
        
        /**
         * Sets the Drawing Autosave Time.
         * 
         * @param time New value for DrawingAutosaveTime
         */
        public virtual void setDrawingAutosaveTime(int time) {
            // A drawing time of 0 is stored as 1.
            DrawingAutosaveTime = java.lang.Math.max(1, time);
            recoveryOptionsChanged = true;
        }
        
        /**
         * Gets the BOM Autosave Action
         * 
         * @return BOMAutosaveAction
         */
        public virtual int getBOMAutosaveAction() {
            return BOMAutosaveAction;
        }
        
        /**
         * Gets the BOM Autosave Time
         * 
         * @return BOMAutosaveTime
         */
        public virtual int getBOMAutosaveTime() {
            return BOMAutosaveTime;
        }
        
        /**
         * Sets the BOM Autosave Action.
         * 
         * @param action New value for BOMAutosaveAction
         */
        public virtual void setBOMAutosaveAction(int action) {
            BOMAutosaveAction = action;
            recoveryOptionsChanged = true;
        }
        
        /**
         * Sets the BOM Autosave Time.
         * 
         * @param time New value for BOMAutosaveTime
         */
        public virtual void setBOMAutosaveTime(int time) {
            // A BOM time of -1 is stored as 1.
            BOMAutosaveTime = java.lang.Math.max(1, time);
            recoveryOptionsChanged = true;
        }
        
        /// <summary>
        /// Reports only the setter flag. The flag is private and nothing here resets it, so it
        /// stays true after commitPendingChanges.
        /// </summary>
        public override bool hasChanged() {
            return recoveryOptionsChanged;
        }
        
        /// <summary>
        /// Writes all eight keys every time, the time before the action for each type. Values go
        /// out without being clamped again, so a value loaded unclamped from the profile is written
        /// back unchanged.
        /// </summary>
        public override void commitPendingChanges() {
            ((com.renvonix.utils.Profile)this.getValue()).setValue("Part Autosave Time", new java.lang.Integer(PartAutosaveTime));
            ((com.renvonix.utils.Profile)this.getValue()).setValue("Part Autosave Action", new java.lang.Integer(PartAutosaveAction));
            ((com.renvonix.utils.Profile)this.getValue()).setValue("Assembly Autosave Time", new java.lang.Integer(AssemblyAutosaveTime));
            ((com.renvonix.utils.Profile)this.getValue()).setValue("Assembly Autosave Action", new java.lang.Integer(AssemblyAutosaveAction));
            ((com.renvonix.utils.Profile)this.getValue()).setValue("Drawing Autosave Time", new java.lang.Integer(DrawingAutosaveTime));
            ((com.renvonix.utils.Profile)this.getValue()).setValue("Drawing Autosave Action", new java.lang.Integer(DrawingAutosaveAction));
            ((com.renvonix.utils.Profile)this.getValue()).setValue("BOM Autosave Time", new java.lang.Integer(BOMAutosaveTime));
            ((com.renvonix.utils.Profile)this.getValue()).setValue("BOM Autosave Action", new java.lang.Integer(BOMAutosaveAction));
            // The profile is updated before the base commit, so that commit sees the new values.
            base.commitPendingChanges();
            this.noteChanges();
        }
        
        public virtual void initializeMediatorVariables() {
            // Each value is cast to Integer. For example, a profile holding only "Part Autosave
            // Action" = 1 gives a new mediator part action 1, part time 20, and 0 for every other
            // action.
            java.lang.Integer varIntObj = ((java.lang.Integer)((com.renvonix.utils.Profile)this.getValue()).getValue("Part Autosave Action"));
            if ((varIntObj != null)) {
                PartAutosaveAction = varIntObj.intValue();
            }
            java.lang.Integer varTimeObj = ((java.lang.Integer)((com.renvonix.utils.Profile)this.getValue()).getValue("Part Autosave Time"));
            if ((varTimeObj != null)) {
                PartAutosaveTime = varTimeObj.intValue();
            }
            else {
                PartAutosaveTime = 20;
            }
            // varIntObj and varTimeObj are reused for each document type; each lookup overwrites
            // the previous one.
            varIntObj = ((java.lang.Integer)((com.renvonix.utils.Profile)this.getValue()).getValue("Assembly Autosave Action"));
            if ((varIntObj != null)) {
                AssemblyAutosaveAction = varIntObj.intValue();
            }
            varTimeObj = ((java.lang.Integer)((com.renvonix.utils.Profile)this.getValue()).getValue("Assembly Autosave Time"));
            if ((varTimeObj != null)) {
                AssemblyAutosaveTime = varTimeObj.intValue();
            }
            else {
                AssemblyAutosaveTime = 20;
            }
            varIntObj = ((java.lang.Integer)((com.renvonix.utils.Profile)this.getValue()).getValue("Drawing Autosave Action"));
            if ((varIntObj != null)) {
                DrawingAutosaveAction = varIntObj.intValue();
            }
            varTimeObj = ((java.lang.Integer)((com.renvonix.utils.Profile)this.getValue()).getValue("Drawing Autosave Time"));
            if ((varTimeObj != null)) {
                DrawingAutosaveTime = varTimeObj.intValue();
            }
            else {
                DrawingAutosaveTime = 20;
            }
            varIntObj = ((java.lang.Integer)((com.renvonix.utils.Profile)this.getValue()).getValue("BOM Autosave Action"));
            if ((varIntObj != null)) {
                BOMAutosaveAction = varIntObj.intValue();
            }
            // As for the other types, a missing BOM time falls back to 20 rather than keeping the
            // constructor's 0.
            varTimeObj = ((java.lang.Integer)((com.renvonix.utils.Profile)this.getValue()).getValue("BOM Autosave Time"));
            if ((varTimeObj != null)) {
                BOMAutosaveTime = varTimeObj.intValue();
            }
            else {
                BOMAutosaveTime = 20;
            }
        }
    }
}

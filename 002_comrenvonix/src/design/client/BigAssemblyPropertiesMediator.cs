/*
 * Holds the big-assembly display settings for one engineering context. Five of them are loaded
 * from workspace properties, all six can be edited through setters, and all six are written back
 * under a caller-supplied prefix into a Profile. Each getWorkspace* reader passes the same
 * fallback value that the constructor assigns, so a missing property and a fresh mediator agree.
 * Each setter signals a data change only when the value really differs. cancelPendingChanges
 * discards edits by reloading from the workspace.
 */
namespace com.renvonix.design.client
{
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;

    public class BigAssemblyPropertiesMediator : com.renvonix.engineering.client.EngineeringPropertiesMediator
    {
        /// <summary>
        /// Default values for the settings; the constructor assigns the same values, five of them
        /// as literals.
        /// </summary>
        private const bool DEFAULT_BAM_COARSEDISPLAY = true;

        private const bool DEFAULT_BAM_SIMPLIFIEDMESHES = false;

        private const bool DEFAULT_BAM_REMOVEDETAILS = true;

        private const bool DEFAULT_BAM_REMOVEEDGES = true;

        private const bool DEFAULT_BAM_MOUSEPAUSE = true;

        /// <summary>
        /// Pause length in milliseconds, matching the parameter name used by setPauseLength.
        /// </summary>
        private const int DEFAULT_BAM_PAUSELENGTH = 100;

        private bool coarseDisplay;

        private bool simplifiedMeshes;

        private bool removeDetails;

        private bool removeEdges;

        private bool mousePause;

        private int pauseLength;

        /// <summary>
        /// Fields start at the defaults, so the getters return usable values before
        /// updateProperties has read the workspace.
        /// </summary>
        public BigAssemblyPropertiesMediator(com.renvonix.engineering.client.EngineeringContext context) : base(context)
        {
            this.coarseDisplay = true;
            this.simplifiedMeshes = false;
            this.removeDetails = true;
            this.removeEdges = true;
            this.mousePause = true;
            this.pauseLength = DEFAULT_BAM_PAUSELENGTH;
        }

        public virtual bool getWorkspaceCoarseDisplay()
        {
            // Reads the key "BAM_CoarseDisplay" with true passed as the fallback value; the other
            // readers follow the same pattern with their own keys.
            return this.getWorkspacePropertyBooleanValue("BAM_CoarseDisplay", true);
        }

        public virtual bool getWorkspaceRemoveDetails()
        {
            return this.getWorkspacePropertyBooleanValue("BAM_RemoveDetails", true);
        }

        public virtual bool getWorkspaceRemoveEdges()
        {
            return this.getWorkspacePropertyBooleanValue("BAM_RemoveEdges", true);
        }

        public virtual bool getWorkspaceMousePause()
        {
            return this.getWorkspacePropertyBooleanValue("BAM_MousePause", true);
        }

        public virtual int getWorkspaceMousePauseLength()
        {
            // Integer counterpart of the boolean readers, falling back to DEFAULT_BAM_PAUSELENGTH
            // (100).
            return this.getWorkspacePropertyIntValue("BAM_PauseLength", DEFAULT_BAM_PAUSELENGTH);
        }

        public virtual bool getCoarseDisplay()
        {
            return this.coarseDisplay;
        }

        /// <summary>
        /// Every setter follows one pattern: it stores the value and calls noteDataChanged only on
        /// a real change. For example, setCoarseDisplay(true) on a mediator that already holds true
        /// does nothing.
        /// </summary>
        public virtual void setCoarseDisplay(bool coarseDisplay)
        {
            if (this.coarseDisplay != coarseDisplay)
            {
                this.coarseDisplay = coarseDisplay;
                this.noteDataChanged();
            }
        }

        public virtual bool getRemoveDetails()
        {
            return this.removeDetails;
        }

        public virtual bool getRemoveEdges()
        {
            return this.removeEdges;
        }

        public virtual void setRemoveDetails(bool targetRemoveDetails)
        {
            if (this.removeDetails != targetRemoveDetails)
            {
                this.removeDetails = targetRemoveDetails;
                this.noteDataChanged();
            }
        }

        public virtual void setRemoveEdges(bool targetRemoveEdges)
        {
            if (this.removeEdges != targetRemoveEdges)
            {
                this.removeEdges = targetRemoveEdges;
                this.noteDataChanged();
            }
        }

        public virtual bool getMousePause()
        {
            return this.mousePause;
        }

        public virtual void setMousePause(bool mousePause)
        {
            if (this.mousePause != mousePause)
            {
                this.mousePause = mousePause;
                this.noteDataChanged();
            }
        }

        public virtual int getPauseLength()
        {
            return this.pauseLength;
        }

        /// <summary>
        /// The same compare-then-notify rule applies to the integer, so setting 100 twice notifies
        /// at most once.
        /// </summary>
        public virtual void setPauseLength(int pauseInMilliseconds)
        {
            if (this.pauseLength != pauseInMilliseconds)
            {
                this.pauseLength = pauseInMilliseconds;
                this.noteDataChanged();
            }
        }

        /// <summary>
        /// Overwrites any local edits with the workspace values. simplifiedMeshes is not read here,
        /// so it keeps whatever value it currently holds.
        /// </summary>
        public override void updateProperties()
        {
            this.coarseDisplay = this.getWorkspaceCoarseDisplay();
            this.removeDetails = this.getWorkspaceRemoveDetails();
            this.removeEdges = this.getWorkspaceRemoveEdges();
            this.mousePause = this.getWorkspaceMousePause();
            this.pauseLength = this.getWorkspaceMousePauseLength();
        }

        /// <summary>
        /// Cancelling is a reload, so every value set through a setter since the last load is lost.
        /// </summary>
        public override void cancelPendingChanges()
        {
            this.updateProperties();
        }

        /// <summary>
        /// Writes all six values, including simplifiedMeshes, under prefix + key. For example, the
        /// prefix "ws." yields keys such as "ws.BAM_PauseLength". Without the prefix, the keys
        /// match those read back by the getWorkspace* methods.
        /// </summary>
        public override void setPrefixedProperties(com.renvonix.utils.Profile properties, string prefix)
        {
            properties.setValue(prefix + "BAM_CoarseDisplay", this.coarseDisplay);
            properties.setValue(prefix + "BAM_SimplifiedMeshes", this.simplifiedMeshes);
            properties.setValue(prefix + "BAM_RemoveDetails", this.removeDetails);
            properties.setValue(prefix + "BAM_RemoveEdges", this.removeEdges);
            properties.setValue(prefix + "BAM_MousePause", this.mousePause);
            properties.setValue(prefix + "BAM_PauseLength", this.pauseLength);
        }
    }
}

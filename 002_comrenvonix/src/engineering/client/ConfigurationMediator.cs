/*
 * Instances of this class provide configuration information.
 */
using System;

using com.renvonix.geometry;
using com.renvonix.utils;
using com.fenvovio.jgl;

using Mediator = com.renvonix.utils.Mediator;
using Notable = com.renvonix.utils.Notable;

namespace com.renvonix.engineering.client
{
	/// <summary> ConfigurationMediator
	/// </summary>
	public abstract class ConfigurationMediator : Mediator, java.util.Observer
	{
        /// <summary>
        /// Passes each selection candidate to the enclosing mediator's rebroadcastInhabitant, so a
        /// subclass that overrides that method decides what comes back for each candidate.
        /// </summary>
        public class InhabitantRebroadcaster : SelectionRebroadcaster
        {

            public override Object rebroadcastObject(Object candidate)
            {
                return outerInstance.rebroadcastInhabitant(candidate);
            }
            public InhabitantRebroadcaster(ConfigurationMediator enclosingInstance, Notable dummy0)
                : base(dummy0)
            {
                this.outerInstance = enclosingInstance;

            }
            private ConfigurationMediator outerInstance;
        }
        /// <summary>
        /// Working copy of the configuration attributes: the setters edit these fields, and
        /// newCurrentConfiguration and modifyCurrentConfiguration send them to the session;
        /// updateCurrentAttributes reloads all of them except comment.
        /// </summary>
        private String name;
        /// <summary>
        /// Read by isHidden and written by setHidden.
        /// </summary>
        private bool no;
        /// <summary>
        /// Read by isLocked and written by setLocked.
        /// </summary>
        private bool np;
        private int color;
        private LinePattern linePattern;
        private String comment;
        private SelectionRebroadcaster inhabitantsRebroadcaster;

        /// <summary>
        /// The rebroadcaster is built before it is registered, because addCurrentSelectionObserver
        /// receives it; this mediator also observes the context, so update is called on context
        /// changes.
        /// </summary>
        public ConfigurationMediator(EngineeringContext context)
            : base(null)
        {
            this.inhabitantsRebroadcaster = new InhabitantRebroadcaster(this, this);
            context.addObserver(this);
            context.addCurrentSelectionObserver(this.inhabitantsRebroadcaster);
        }

        public virtual void update(java.util.Observable observable, System.Object argument)
        {
            // Passes the context's argument on to this mediator's own observers unchanged.
            this.noteChanges(argument);
        }

        public virtual int getColor()
        {
            return color;
        }
        public virtual String getComment()
        {
            return comment;
        }
        public virtual Sequence getInhabitants()
        {
            // Reads the session's current configuration each time and lets the subclass convert
            // the result through exportInhabitants.
            return exportInhabitants(getSession().getCurrentConfiguration().getInhabitants());
        }
        /// <summary> 
        /// Subclasses must provide inhabitants in whatever way is necessary for a given context. 
        /// </summary>
        public abstract Sequence exportInhabitants(Sequence inhabitants);
        public virtual LinePattern getLinePattern()
        {
            return linePattern;
        }
        public virtual Sequence getConfigurations()
        {
            return getSession().getConfigurations();
        }
        public virtual IConfiguration getCurrentConfiguration()
        {
            return getSession().getCurrentConfiguration();
        }
        public virtual String getName()
        {
            return name;
        }
        public virtual IConfiguration getDefaultConfiguration()
        {
            return getSession().getDefaultConfiguration();
        }
        public virtual Sequence getSelectedInhabitants()
        {
            // Comes from the selection held by the rebroadcaster, not from the session's
            // configuration.
            return inhabitantsRebroadcaster.getRebroadcastSelection().getSelectedElements();
        }
        /// <summary> 
        /// Note that by the time this is invoked, it has been established that we're dealing with a ConsciousInhabitant, 
        /// but not necessarily the right kind(s).  Subclasses are required to test and filter.
        /// </summary>
        public virtual Object rebroadcastInhabitant(Object candidate)
        {
            // Returns the candidate itself when it is an IConsciousInhabitant, otherwise null;
            // subclasses can narrow this further.
            return (candidate is IConsciousInhabitant) ? candidate : null;
        }

        /// <summary>
        /// Subclasses must provide session in whatever way is necessary for a given context.
        /// </summary>
        public abstract IEngineeringSession getSession();

        public virtual bool isHidden()
        {
            return no;
        }
        public virtual bool isLocked()
        {
            return np;
        }
        public virtual void modifyConfiguration(IConfiguration configuration, String name, bool isHidden, int color, String comment)
        {
            // The name, hidden flag, color and comment come from the parameters, while the locked
            // flag and line pattern come from this mediator's stored fields.
            this.getSession().modifyConfiguration(configuration, name, isHidden, np, color, linePattern, comment);
        }
        public virtual void modifyCurrentConfiguration()
        {
            // Pushes the working fields to the session, then reloads them from the session's
            // current configuration so the fields match what the session now holds.
            this.getSession().modifyCurrentConfiguration(name, no, np, color, linePattern, comment);
            this.updateCurrentAttributes();
        }
        public virtual void moveToCurrentConfiguration()
        {
            Sequence selectedInhabitants = this.getSelectedInhabitants();
            // An empty selection is skipped without calling the session; otherwise the selection
            // is converted by the subclass's importInhabitants before the move.
            if (!(selectedInhabitants.isEmpty())) this.getSession().moveInhabitants(this.importInhabitants(selectedInhabitants));
        }
        public virtual void newCurrentConfiguration()
        {
            // Creates the configuration from the working fields, then updateCurrentAttributes
            // copies the new current configuration's attributes back into them.
            this.getSession().newCurrentConfiguration(name, no, np, color, linePattern, comment);
            this.updateCurrentAttributes();
        }

        public virtual bool removeConfiguration(IConfiguration configuration)
        {
            // The default configuration, compared with Equals, is never removed; for it the method
            // returns false and the session is left untouched.
            if (!(getDefaultConfiguration().Equals(configuration)))
            {
                this.getSession().removeConfiguration(configuration);
                // Reloads the working fields from whatever configuration the session treats as
                // current after the removal.
                this.updateCurrentAttributes();
                return true;
            }
            else
            {
                return false;
            }
        }
        public virtual bool removeCurrentConfiguration()
        {
            // Removing the current configuration when it equals the default also returns false.
            return this.removeConfiguration(this.getCurrentConfiguration());
        }
        public virtual void setCurrentConfiguration(IConfiguration configuration)
        {
            // After switching, the working fields are refreshed so later
            // modifyCurrentConfiguration calls start from the new configuration's values.
            this.getSession().setCurrentConfiguration(configuration);
            this.updateCurrentAttributes();
        }
        public virtual void setColor(int color)
        {
            this.color = color;
        }
        public virtual void setComment(String comment)
        {
            this.comment = comment;
        }
        public virtual void setHidden(bool isHidden)
        {
            no = isHidden;
        }
        public virtual void setLocked(bool isLocked)
        {
            np = isLocked;
        }
        public virtual void setLinePattern(LinePattern linePattern)
        {
            this.linePattern = linePattern;
        }
        public virtual void setName(String name)
        {
            this.name = name;
        }
        /// <summary> 
        /// Subclasses must provide inhabitants in whatever way is necessary for a given context. 
        /// </summary>
        public abstract Sequence importInhabitants(Sequence inhabitants);
        /// <summary>
        /// Copies name, hidden, locked, color and line pattern from the session's current
        /// configuration; comment keeps the last value passed to setComment.
        /// </summary>
        private void updateCurrentAttributes()
        {
            IConfiguration c = this.getSession().getCurrentConfiguration();
            name = c.getName();
            no = c.isHidden();
            np = c.isLocked();
            color = c.getColor();
            linePattern = c.getLinePattern();
        }
    }
}

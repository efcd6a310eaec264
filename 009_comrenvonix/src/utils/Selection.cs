namespace com.renvonix.utils{
    using System.Runtime.CompilerServices;
    using com.ms.vjsharp;
    
    
    /// <summary>
    /// Observable set of selected objects. Changes made between startSelecting and the matching
    /// stopSelecting are batched, and observers are notified once when the outermost level ends.
    /// </summary>
    public class Selection : com.renvonix.utils.Notable {
        
        private com.fenvovio.jgl.DList elements;
        
        private com.fenvovio.jgl.OrderedSet addedElements;
        
        private com.fenvovio.jgl.OrderedSet removedElements;
        
        private bool active;
        
        /// <summary>
        /// Nesting depth of startSelecting calls; observers are notified only when it returns to
        /// zero.
        /// </summary>
        private int selectingLevel;
        
        /// <summary>
        /// Holds the flag passed to stopSelecting for observers to read during notification; it is
        /// reset to true afterwards.
        /// </summary>
        private bool clearLater;
        
        private com.renvonix.utils.ISelectionContext context;
        
        public Selection():this(null) {
        }
        
        public Selection(com.renvonix.utils.ISelectionContext context) {
            this.elements = new com.fenvovio.jgl.DList();
            this.addedElements = new com.fenvovio.jgl.OrderedSet();
            this.removedElements = new com.fenvovio.jgl.OrderedSet();
            this.clearLater = true;
            this.context = context;
        }
        
        /// <summary>
        /// Only one selection per context is active; activating this one deactivates the previous,
        /// which clears it, all inside one batch.
        /// </summary>
        public virtual void activate() {
            if (!this.active) {
                this.startSelecting();
                com.renvonix.utils.Selection currentSelection = (this.context != null) ? this.context.getCurrentSelection() : null;
                if ((currentSelection != null)) {
                    currentSelection.deactivate();
                }
                this.active = true;
                if ((this.context != null)) {
                    this.context.setCurrentSelection(this);
                }
                this.setChanged();
                this.stopSelecting();
            }
        }
        
        public virtual void add(object @object) {
            this.add(@object, false);
        }
        
        // Selects object, optionally clearing first.
        public virtual void add(object @object, bool clearFirst) {
            // A null object is never selected, but with clearFirst it still clears the selection.
            if ((@object == null)) {
                if (clearFirst) {
                    this.clear();
                }
                return;
            }
            // Skips work when the object is already selected, unless clearing is asked for and
            // would change more than that single element.
            if ((!(this.isSelected(@object)) || ((clearFirst && (this.elements.size() != 1))))) {
                this.startSelecting();
                if (clearFirst) {
                    this.clear();
                }
                this.implementAdd(@object);
                this.stopSelecting();
            }
        }
        
        // Selects regardless of current selection but does NOT notify observers until after
        // all are added and Selecting ends.
        public virtual void addAll(com.fenvovio.jgl.Container collection) {
                // One outer level wraps all the adds so observers get a single notification for
                // the whole collection.
                this.startSelecting();
                com.fenvovio.jgl.ForwardIterator fi = collection.start();
                while (!fi.atEnd()) {
                    if (!(this.isSelected(fi.get()))) {
                        this.implementAdd(fi.get());
                    }
                    fi.advance();
                }
                this.stopSelecting();
            }
        
        //  Clears all currently selected elements by setting to empty.
        public virtual void clear() {
            this.clear(true);
        }
        
        /// <summary>
        /// The clearLater flag is exposed to observers through isClearLater during this
        /// notification only.
        /// </summary>
        public virtual void clear(bool clearLater) {
            if (!(this.elements.isEmpty())) {
                this.startSelecting();
                // Copied before clearing so observers can tell which elements were removed.
                com.fenvovio.jgl.algorithms.Copying.copy(this.elements, this.removedElements);
                this.elements.clear();
                this.setChanged();
                this.stopSelecting(clearLater);
            }
        }
        
        //  Counts the number of objects that have been added to this Selection (in the current or last Selecting state).
        public virtual int countAddedElements() {
            return this.addedElements.size();
        }
        
        //  Counts the number of objects that have been removed from this Selection (in the current or last Selecting state).
        public virtual int countRemovedElements() {
            return this.removedElements.size();
        }
        
        //  Counts the number of objects in this Selection.
        public virtual int countSelectedElements() {
            return this.elements.size();
        }
        
        public virtual void deactivate() {
            if (this.active) {
                this.startSelecting();
                // Clearing is nested inside this batch, so observers get one notification covering
                // both the clear and the deactivation.
                this.clear();
                this.active = false;
                if ((this.context != null)) {
                    this.context.setCurrentSelection(null);
                }
                this.setChanged();
                this.stopSelecting();
            }
        }
        
        //  Returns a Set containing each object that has been added to this Selection (in the current or last Selecting state);
        // the Set is ordered such that the first object to be added is the front element and the last object to be added is the back element.
        public virtual com.fenvovio.jgl.Set getAddedElements() {
            // Returns a clone so callers cannot change the recorded additions.
            return ((com.fenvovio.jgl.Set)(this.addedElements.MemberwiseClone()));
        }
        
        public virtual com.renvonix.utils.ISelectionContext getContext() {
            return this.context;
        }
        
        //  Returns the front element in the Selection, or null if it is empty.
        public virtual object getFirstSelectedElement() {
            return (!(this.elements.isEmpty())) ? this.elements.front() : null;
        }
        
        //  Returns a Set containing each object that has been removed from this Selection (in the current or last Selecting state);
        // the Set is ordered such that the first object to be removed is the front element and the last is the back element.
        public virtual com.fenvovio.jgl.Set getRemovedElements() {
            return ((com.fenvovio.jgl.Set)(this.removedElements.MemberwiseClone()));
        }
        
        // Returns a copy of the Sequence of all objects in this Selection.
        public virtual com.fenvovio.jgl.Sequence getSelectedElements() {
            return ((com.fenvovio.jgl.Sequence)(this.elements.MemberwiseClone()));
        }
        
        public virtual bool isActive() {
            return this.active;
        }
        
        public virtual bool isClearLater() {
            return this.clearLater;
        }
        
        public virtual bool isEmpty() {
            return this.elements.isEmpty();
        }
        
        // Whether or not an object is selected in this Selection.
        public virtual bool isSelected(object @object) {
            return this.elements.contains(@object);
        }
        
        public virtual bool isSelecting() {
            return (this.selectingLevel > 0);
        }
        
        //  Removes the specified object from the current Selection.
        public virtual void remove(object @object) {
            this.startSelecting();
            // The object is recorded as removed even if it was not selected.
            this.elements.remove(@object);
            this.removedElements.add(@object);
            this.setChanged();
            this.stopSelecting();
        }
        
        //  Replaces the current contents of the Selection with those in 'collection'.
        public virtual void setSelectedElements(com.fenvovio.jgl.Sequence collection) {
            this.startSelecting();
            com.fenvovio.jgl.ForwardIterator fio = this.elements.start();
            object o;
            // Records as removed only those current elements missing from the new collection, and
            // as added only the new ones, before the contents are replaced.
            while (!(fio.atEnd()))             {
                o = fio.nextElement();
                if (!(collection.contains(o))) {
                    this.removedElements.add(o);
                }
            }
            com.fenvovio.jgl.ForwardIterator fic = collection.start();
            while (!(fic.atEnd()))             {
                object c = fic.nextElement();
                if (!(this.elements.contains(c))) {
                    this.addedElements.add(c);
                }
            }
            this.elements.clear();
            com.fenvovio.jgl.algorithms.Copying.copy(collection, this.elements);
            this.setChanged();
            this.stopSelecting();
        }
        
        public virtual void startSelecting() {
            // Added and removed records are reset only at the start of the outermost level, so
            // they span the whole batch and stay readable after it ends.
            if ((this.selectingLevel++ <= 0)) {
                this.addedElements.clear();
                this.removedElements.clear();
            }
        }
        
        public virtual void stopSelecting() {
            this.stopSelecting(true);
        }
        
        public virtual void stopSelecting(bool clearLater) {
            this.clearLater = clearLater;
            // Every stopSelecting must pair with an earlier startSelecting.
            com.renvonix.utils.ErrorHandling.assert((this.selectingLevel > 0));
            if ((--this.selectingLevel <= 0)) {
                this.notifyObservers();
            }
            this.clearLater = true;
        }
        
        // Toggles object selection state - removes if selected, selects if not
        public virtual void toggle(object @object) {
            // Unlike add, a toggled add does not check clearFirst; a null object that is not
            // selected is ignored.
            if (this.elements.contains(@object)) {
                this.remove(@object);
            }
            else if ((@object != null)) {
                this.implementAdd(@object);
            }
        }
        
        //  Same as above, but user can specify whether to clear rather than force it based on setting.
        public virtual void toggle(object @object, bool clearFirst) {
            if (clearFirst) {
                this.add(@object, clearFirst);
            }
            else {
                this.toggle(@object);
            }
        }
        
        //  Adds the object as a part of a Selecting state.
        private void implementAdd(object @object) {
            // Wrapping each add in its own level means a lone add still notifies, while adds
            // inside an outer batch only accumulate.
            this.startSelecting();
            // No duplicate check here; callers that must avoid duplicates test isSelected first.
            this.elements.add(@object);
            this.addedElements.add(@object);
            this.setChanged();
            this.stopSelecting();
        }
        
        //  For debugging
        public virtual void debugDump(string prefix) {
            java.lang.System.@out.println((prefix + (" : size = " + this.elements.size())));
            java.util.Enumeration e = this.elements.elements();
            while (e.hasMoreElements()) {
                java.lang.System.@out.println(("   " + com.renvonix.utils.ApplicationContext.getShortClassNameAndHash(e.nextElement())));
            }
        }
    }
}

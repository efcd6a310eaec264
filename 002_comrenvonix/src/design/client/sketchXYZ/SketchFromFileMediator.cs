/*
 * Builds figure primitives from points read from a file. setFileName parses the file at once and
 * stores the points. canCommit requires both a file name and at least one point. The commit
 * adjusts the creation type to the point count and hands the points to the session on the current
 * layer. Deactivation clears the file name and the points.
 */
namespace com.renvonix.design.client.sketchXYZ {
    using System;
    using java.util;
    using com.ms.vjsharp.lang;
    using com.fenvovio.jgl;
    using com.renvonix.constraint;
    using com.renvonix.design.client;
    using com.renvonix.design.sketchXYZ;
    using com.renvonix.engineering;
    using com.renvonix.geometry;
    using com.renvonix.parametrics;
    using com.fenvovio.jgl.predicates;
    using com.renvonix.engineering.client;
    using com.renvonix.utils;
    
    
    public class SketchFromFileMediator : SketchXYZMediator {
        
  /// <summary>
  /// Null until setFileName runs, and reset to null on deactivation, which makes canCommit fail.
  /// </summary>
  public string fileName;
        
  public int creationType;
        
  public Sequence filePoints;
        
        public SketchFromFileMediator(SketchXYZContext context) : 
                base(context) {
            this.fileName = null;
            // The starting creation type is 2. It is not reset on deactivation, so a value chosen
            // earlier carries over.
            this.creationType = 2;
            this.filePoints = new com.fenvovio.jgl.Array();
        }
        
        public override void onActivate() {
            base.onActivate();
        }
        
        public override void onDeactivate() {
            SketchFromFileMediator fromFileMediator = this;
            fromFileMediator.resetMemberData();
            base.onDeactivate();
        }
        
        public override bool canCommit() {
            if (this.fileName == null) {
                return false;
            }
            else if (this.filePoints.size() < 1) {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// The creation type is adjusted to the point count before the call. One point switches it
        /// to 1, and two points switch the default 2 to 3. Any other count, or an explicitly chosen
        /// type, passes through unchanged.
        /// </summary>
        public override void commitPendingChanges() {
            if (this.filePoints.size() == 1) {
                this.creationType = 1;
            }
            else if ((this.filePoints.size() == 2) 
                        && (this.creationType == 2)) {
                this.creationType = 3;
            }
            this.getSession().newFigurePrimitivesFromPoints(this.filePoints, this.creationType, true, 
                        false, new EntityHeaderProperties(this.getContext().getCurrentEntityLayerId(), null));
            base.commitPendingChanges();
            this.getSession().printTransactionCount();
        }
        
        private void resetMemberData() {
            this.fileName = null;
            this.filePoints.clear();
        }
        
        /// <summary>
        /// Reads the file's points (three numbers each, as SplineFileParser reads them); a file that
        /// cannot be read leaves no points.
        /// </summary>
        public virtual void setFileName(string fileName) {
            this.fileName = fileName;
            // The list is cleared before parsing. Without this, a failed parse would leave the
            // previous file's points in place.
            this.filePoints.clear();
            try {
                this.filePoints = new SplineFileParser(fileName).getPoints();
            }
            catch (System.Exception) {
            }
            // noteChanges runs whether or not parsing succeeded, so watchers see the new name and
            // point count either way.
            this.noteChanges(null);
        }
        
        public virtual string getFileName() {
            return this.fileName;
        }
        
        public virtual int getNumberPointsRead() {
            return this.filePoints.size();
        }
        
        public virtual int getCreationType() {
            return this.creationType;
        }
        
        /// <summary>
        /// Stores the value without a range check and notes the change. commitPendingChanges may
        /// still override it for one or two points.
        /// </summary>
        public virtual void setCreationType(int targetType) {
            this.creationType = targetType;
            this.noteChanges();
        }
    }
}

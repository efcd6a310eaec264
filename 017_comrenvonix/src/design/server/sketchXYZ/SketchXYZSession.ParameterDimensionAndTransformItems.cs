using System;
using com.ms.lang;
using com.ms.vjsharp.cor;
using Double = System.Double;
using com.ms.vjsharp.lang;

using com.renvonix.utils;
using com.renvonix.net;
using com.renvonix.net.collaboration;
using com.renvonix.security;
using com.ms.vjsharp.cor;
using Int16 = System.Int16;

namespace com.renvonix.design.server.sketchXYZ
{

	/**
	 * This is most of the implementation for a ISketchXYZSession.
     * @see ISketchXYZSession
	 */
	public partial class SketchXYZSession : com.renvonix.net.collaboration.ReplicatingSession, com.renvonix.design.sketchXYZ.ISketchXYZSession, ISketchXYZSessionReplicatedInternal, com.renvonix.engineering.ISketchConstraintSession
    {
        //Undoable unfixing of a help parameter
		[JavaFlags(32), InnerAttribute]
        public class UnfixHelpParameterItem:com.renvonix.utils.ChangeItem
        {

            /// <summary>
            /// True only when the last apply actually unfixed the help parameter.
            /// </summary>
            [JavaFlags(0)]
            public bool unfixed;

			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), JavaFlags(32770)]
            private SketchXYZSession session;

            [JavaFlags(16)]
            public readonly com.renvonix.constraint.server.ConstraintPairXYZ constraintPair;

            [JavaFlags(16)]
            public readonly com.renvonix.constraint.IReferenceFigureXYZ referenceFigure;

            [JavaFlags(4)]
            public override System.Object implementApply()
            {
                // Only record whether this call actually unfixed the parameter, so that unapply
                // fixes it again only when apply changed it and never fixes a parameter that was
                // already free.
                this.unfixed = this.constraintPair.unfixHelpParameter(this.referenceFigure);
                return null;
            }

            [JavaFlags(4)]
            public override System.Object implementUnapply()
            {
                // If apply found the help parameter already unfixed, unapply leaves it alone so
                // the state is exactly what it was before.
                if (this.unfixed)
                {
                    this.constraintPair.fixHelpParameter(this.referenceFigure);
                }
                return null;
            }

            public UnfixHelpParameterItem(SketchXYZSession session, com.renvonix.constraint.server.ConstraintPairXYZ constraintPair, com.renvonix.constraint.IReferenceFigureXYZ referenceFigure)
            {
                this.session = session;
                // Calling getClass on a null session raises an exception, so a null session fails
                // here at construction rather than later when the item is applied.
                if (null == session)
                {
                    ObjectImpl.getClass(session);
                }
                this.constraintPair = constraintPair;
                this.referenceFigure = referenceFigure;
                // Starts false so an unapply without a prior apply does nothing.
                this.unfixed = false;
            }


            /*
             * The MemberwiseClone method creates a shallow copy by creating a new object, 
             * and then copying the nonstatic fields of the current object to the new 
             * object. If a field is a value type, a bit-by-bit copy of the field is performed. 
             * If a field is a reference type, the reference is copied but the referred object 
             * is not; therefore, the original object and its clone refer to the same object.
             */
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual System.Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

			[JavaFlags(4227073)]
            public override System.String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
		//Undoable addition of a parameter
		[JavaFlags(32), InnerAttribute]
        public class NewParameterItem:com.renvonix.utils.StandardNewItem
        {

			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), JavaFlags(32770)]
            private SketchXYZSession session;

            [JavaFlags(16)]
            public readonly com.renvonix.engineering.server.IEngineeringSessionServerOnly engineeringSession;

            [JavaFlags(16)]
            public readonly com.renvonix.parametrics.server.Parameter parameter;

            [JavaFlags(4)]
            public override void implementNew()
            {
                // A new parameter only needs the add note here; the parameter itself is expected
                // to be added to the engineering session by the caller.
                this.session.getObservationContext().newAddNote(this.parameter, this.session.getObservationNoteParent());
            }

            [JavaFlags(4)]
            public override Restorer implementRemove()
            {
                ((com.renvonix.engineering.IEngineeringSessionReplicated)this.engineeringSession).removeParameter((com.renvonix.parametrics.IParameter) this.parameter);
                this.session.getObservationContext().newRemoveNote(this.parameter, this.session.getObservationNoteParent());
                // The restorer holds this item, so restoring it later uses the same parameter and
                // engineering session.
                return new SketchXYZSession.NewParameterItem.ParameterRestorer(this);
            }

            public NewParameterItem(SketchXYZSession session, com.renvonix.parametrics.server.Parameter parameter, com.renvonix.engineering.server.IEngineeringSessionServerOnly engineeringSession)
            {
                this.session = session;
                // A null session fails here at construction, before implementNew or
                // implementRemove could use it.
                if (null == session)
                {
                    ObjectImpl.getClass(session);
                }
                this.parameter = parameter;
                this.engineeringSession = engineeringSession;
            }

            [JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual System.Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

			[JavaFlags(4227073)]
            public override System.String ToString()
            {
                return ObjectImpl.jloToString(this);
            }

            [JavaFlags(32), InnerAttribute]
            public class ParameterRestorer:com.renvonix.utils.Restorer
            {
				[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), JavaFlags(32770)]
                private SketchXYZSession.NewParameterItem item;

                public override void restore()
                {
                    ((com.renvonix.engineering.IEngineeringSessionReplicated)this.item.engineeringSession).restoreParameter((com.renvonix.parametrics.IParameter) this.item.parameter);
                    this.item.session.getObservationContext().newAddNote(this.item.parameter, this.item.session.getObservationNoteParent());
                }

                public ParameterRestorer(SketchXYZSession.NewParameterItem item)
                {
                    this.item = item;
                    // A null item fails here, so restore always has an item to work with.
                    if (null == item)
                    {
                        ObjectImpl.getClass(item);
                    }
                }


                /*
                 * The MemberwiseClone method creates a shallow copy by creating a new object, 
                 * and then copying the nonstatic fields of the current object to the new 
                 * object. If a field is a value type, a bit-by-bit copy of the field is performed. 
                 * If a field is a reference type, the reference is copied but the referred object 
                 * is not; therefore, the original object and its clone refer to the same object.
                 */
				[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
                public override System.Object MemberwiseClone()
                {
                    ObjectImpl.clone(this);
                    return base.MemberwiseClone();
                }

				[JavaFlags(4227073)]
                public override System.String ToString()
                {
                    return ObjectImpl.jloToString(this);
                }
            }
        }
        //Undoable removal of a dimension primitive and its parameter
        [JavaFlags(32), InnerAttribute]
        public class RemoveDimensionItem:com.renvonix.utils.ChangeItem
        {

            /// <summary>
            /// Null until apply runs; set by the sketch when the dimension primitive is removed.
            /// </summary>
            private com.renvonix.utils.Restorer dimensionRestorer;

			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), JavaFlags(32770)]
            private SketchXYZSession session;

            [JavaFlags(16)]
            public readonly DimensionPrimitiveXYZ dimensionPrimitive;

            [JavaFlags(4)]
            public override System.Object implementApply()
            {
                // The restorer returned by the sketch is kept so unapply can put the dimension
                // primitive back in its place.
                this.dimensionRestorer = this.session.sketch.removeDimensionPrimitive(this.dimensionPrimitive);
                com.renvonix.parametrics.IParameter parameter = this.dimensionPrimitive.getParameter();
                // A dimension primitive may have no parameter; only an existing one is removed
                // from the design session.
                if (null != parameter)
                {
                    ((com.renvonix.engineering.server.EngineeringSession)this.session.designSession).removeParameter(parameter);
                }
                this.session.getObservationContext().newRemoveNote(this.dimensionPrimitive, this.session.getObservationNoteParent());
                return null;
            }

            [JavaFlags(4)]
            public override System.Object implementUnapply()
            {
                // The parameter is restored before the dimension primitive, the reverse of apply,
                // so the primitive comes back with its parameter already present.
                com.renvonix.parametrics.IParameter parameter = this.dimensionPrimitive.getParameter();
                if (null != parameter)
                {
                    ((com.renvonix.engineering.server.EngineeringSession)this.session.designSession).restoreParameter(
                        parameter);
                }
                // A null restorer means the sketch gave nothing to restore, so only the parameter
                // and the add note are handled.
                if (null != (object) this.dimensionRestorer)
                {
                    this.dimensionRestorer.restore();
                }
                this.session.getObservationContext().newAddNote(this.dimensionPrimitive, this.session.getObservationNoteParent());
                return null;
            }

            public RemoveDimensionItem(SketchXYZSession session, DimensionPrimitiveXYZ dimensionPrimitive)
            {
                this.session = session;
                if (null == session)
                {
                    ObjectImpl.getClass(session);
                }
                this.dimensionPrimitive = dimensionPrimitive;
            }


            /*
             * The MemberwiseClone method creates a shallow copy by creating a new object, 
             * and then copying the nonstatic fields of the current object to the new 
             * object. If a field is a value type, a bit-by-bit copy of the field is performed. 
             * If a field is a reference type, the reference is copied but the referred object 
             * is not; therefore, the original object and its clone refer to the same object.
             */
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual System.Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

			[JavaFlags(4227073)]
            public override System.String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        //Undoable addition of a dependent radius holder
		[JavaFlags(32), InnerAttribute]
        public class DependentRadiusHolderItem:com.renvonix.utils.ChangeItem
        {

			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), JavaFlags(32770)]
            private SketchXYZSession session;

            [JavaFlags(16)]
            public readonly com.renvonix.constraint.IReferenceCircleXYZ referenceCircle;

            [JavaFlags(16)]
            public readonly com.renvonix.geometry.IDoubleValueHolder radiusHolder;

            [JavaFlags(4)]
            public override System.Object implementApply()
            {
                // The add note is sent for the reference circle, not for the radius holder, since
                // observers track the circle that now depends on it.
                this.referenceCircle.addDependentRadiusHolder(this.radiusHolder);
                this.session.getObservationContext().newAddNote(this.referenceCircle, this.session.getObservationNoteParent());
                return null;
            }

            [JavaFlags(4)]
            public override System.Object implementUnapply()
            {
                // Unapply removes exactly the holder that apply added and sends a remove note for
                // the same circle.
                this.referenceCircle.removeDependentRadiusHolder(this.radiusHolder);
                this.session.getObservationContext().newRemoveNote(this.referenceCircle, this.session.getObservationNoteParent());
                return null;
            }

            public DependentRadiusHolderItem(SketchXYZSession session, com.renvonix.constraint.IReferenceCircleXYZ referenceCircle, com.renvonix.geometry.IDoubleValueHolder radiusHolder)
            {
                this.session = session;
                if (null == session)
                {
                    ObjectImpl.getClass(session);
                }
                this.referenceCircle = referenceCircle;
                this.radiusHolder = radiusHolder;
            }


            /*
             * The MemberwiseClone method creates a shallow copy by creating a new object, 
             * and then copying the nonstatic fields of the current object to the new 
             * object. If a field is a value type, a bit-by-bit copy of the field is performed. 
             * If a field is a reference type, the reference is copied but the referred object 
             * is not; therefore, the original object and its clone refer to the same object.
             */
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual System.Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

			[JavaFlags(4227073)]
            public override System.String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        //Undoable addition of a dimension primitive driven by a constraint
		[JavaFlags(32), InnerAttribute]
        public class AddDimensionItem:com.renvonix.utils.ChangeItem
        {
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), JavaFlags(32770)]
            private SketchXYZSession session;

            [JavaFlags(16)]
            public readonly com.renvonix.constraint.server.ConstraintXYZ constraint;

            [JavaFlags(16)]
            public readonly DimensionPrimitiveXYZ dimensionPrimitive;

            [JavaFlags(16)]
            public readonly com.renvonix.parametrics.server.Parameter parameter;

            [JavaFlags(16)]
            public readonly com.renvonix.engineering.DimensionXYZ dimension;

            [JavaFlags(4)]
            public override System.Object implementApply()
            {
		    // The dimension takes the default style, units and annotation options from the
		    // parameter session before it is attached, so a new dimension matches the session
		    // settings.
		    this.dimensionPrimitive.getDimension().setDimensionStyle(this.session.getParameterSession().getDefaultDimensionStyle());
            com.renvonix.engineering.DimensionAnnotation annotation = this.dimensionPrimitive.getDimension().getMeasurementAnnotation();
            // A dimension may have no measurement annotation; then only the dimension style is
            // set.
            if (null != annotation)
            {
                annotation.setUnitOptions(this.session.getParameterSession().getUnitOptions());
                annotation.setDefaultAnnotationOptions(this.session.getParameterSession().getAnnotationOptions());
                annotation.setDimensionStyle(this.session.getParameterSession().getDefaultDimensionStyle());
            }
            // The parameter is attached and the constraint made the driver before the primitive is
            // added to the sketch, so the sketch never holds a dimension without its parameter and
            // driver.
            this.dimensionPrimitive.setParameter(this.parameter);
            // The current show-parenthesis format setting is passed on so the driver change keeps
            // how the value is displayed.
            this.dimension.setDriver((System.Object) this.constraint, this.dimension.getDimension().getFormat().getShowParenthesis());
            this.session.sketch.addDimensionPrimitive(this.dimensionPrimitive);
            this.session.getObservationContext().newAddNote((System.Object) this.dimensionPrimitive, this.session.getObservationNoteParent());
                return null;
            }

            [JavaFlags(4)]
            public override System.Object implementUnapply()
            {
                // The driver is cleared first so the dimension no longer refers to the constraint
                // once the primitive leaves the sketch.
                this.dimension.setDriver(null, false);
                // The parameter set in apply is not detached here; a later apply sets it again.
                this.session.sketch.removeDimensionPrimitive(this.dimensionPrimitive);
                this.session.getObservationContext().newRemoveNote((System.Object) this.dimensionPrimitive, this.session.getObservationNoteParent());
                return null;
            }

            public AddDimensionItem(SketchXYZSession session, DimensionPrimitiveXYZ dimensionPrimitive, com.renvonix.parametrics.server.Parameter parameter, com.renvonix.engineering.DimensionXYZ dimension, com.renvonix.constraint.server.ConstraintXYZ constraint)
            {
                this.session = session;
                if (null == session)
                {
                    ObjectImpl.getClass(session);
                }
                this.dimensionPrimitive = dimensionPrimitive;
                this.parameter = parameter;
                this.dimension = dimension;
                this.constraint = constraint;
            }


            /*
             * The MemberwiseClone method creates a shallow copy by creating a new object, 
             * and then copying the nonstatic fields of the current object to the new 
             * object. If a field is a value type, a bit-by-bit copy of the field is performed. 
             * If a field is a reference type, the reference is copied but the referred object 
             * is not; therefore, the original object and its clone refer to the same object.
             */
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual System.Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

			[JavaFlags(4227073)]
            public override System.String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        //Undoable constraint between two reference figures
        [JavaFlags(32), InnerAttribute]
        public class ConstrainPairItem:com.renvonix.utils.ChangeItem
        {

			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), JavaFlags(32770)]
            private SketchXYZSession session;

            [JavaFlags(16)]
            public readonly com.renvonix.constraint.server.ConstraintPairXYZ constraintPair;

            [JavaFlags(16)]
            public readonly com.renvonix.constraint.IReferenceFigureXYZ firstFigure;

            [JavaFlags(16)]
            public readonly com.renvonix.constraint.IReferenceFigureXYZ secondFigure;

            [JavaFlags(4)]
            public override System.Object implementApply()
            {
                // Apply constrains the two figures with this pair; unapply removes the whole pair
                // rather than undoing only the link.
                this.constraintPair.constrain(this.firstFigure, this.secondFigure);
                this.session.getObservationContext().newAddNote(this.constraintPair, this.session.getObservationNoteParent());
                return null;
            }

            [JavaFlags(4)]
            public override System.Object implementUnapply()
            {
                // The figures are kept in the item so a redo can constrain the same two figures
                // again.
                this.constraintPair.@remove();
                this.session.getObservationContext().newRemoveNote(this.constraintPair, this.session.getObservationNoteParent());
                return null;
            }

            public ConstrainPairItem(SketchXYZSession session, com.renvonix.constraint.server.ConstraintPairXYZ constraintPair, com.renvonix.constraint.IReferenceFigureXYZ firstFigure, com.renvonix.constraint.IReferenceFigureXYZ secondFigure)
            {
                this.session = session;
                if (null == session)
                {
                    ObjectImpl.getClass(session);
                }
                this.constraintPair = constraintPair;
                this.firstFigure = firstFigure;
                this.secondFigure = secondFigure;
            }


            /*
             * The MemberwiseClone method creates a shallow copy by creating a new object, 
             * and then copying the nonstatic fields of the current object to the new 
             * object. If a field is a value type, a bit-by-bit copy of the field is performed. 
             * If a field is a reference type, the reference is copied but the referred object 
             * is not; therefore, the original object and its clone refer to the same object.
             */
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual System.Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

			[JavaFlags(4227073)]
            public override System.String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        //Undoable constraint on a sequence of figures
		[JavaFlags(32), InnerAttribute]
        public class ConstrainItem:com.renvonix.utils.ChangeItem
        {

			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), JavaFlags(32770)]
            private SketchXYZSession session;

            [JavaFlags(16)]
            public readonly com.renvonix.constraint.server.ConstraintXYZ constraint;

            [JavaFlags(16)]
            public readonly com.fenvovio.jgl.Sequence figures;

            [JavaFlags(4)]
            public override System.Object implementApply()
            {
                // The figure sequence is passed as given, so its order is the order in which the
                // constraint receives the figures.
                this.constraint.constrain(this.figures);
                this.session.getObservationContext().newAddNote(this.constraint, this.session.getObservationNoteParent());
                return null;
            }

            [JavaFlags(4)]
            public override System.Object implementUnapply()
            {
                // Unapply removes the constraint as a whole, whatever figures it was given.
                this.constraint.@remove();
                this.session.getObservationContext().newRemoveNote(this.constraint, this.session.getObservationNoteParent());
                return null;
            }

            public ConstrainItem(SketchXYZSession session, com.renvonix.constraint.server.ConstraintXYZ constraint, com.fenvovio.jgl.Sequence figures)
            {
                this.session = session;
                if (null == session)
                {
                    ObjectImpl.getClass(session);
                }
                this.constraint = constraint;
                this.figures = figures;
            }


            /*
             * The MemberwiseClone method creates a shallow copy by creating a new object, 
             * and then copying the nonstatic fields of the current object to the new 
             * object. If a field is a value type, a bit-by-bit copy of the field is performed. 
             * If a field is a reference type, the reference is copied but the referred object 
             * is not; therefore, the original object and its clone refer to the same object.
             */
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual System.Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

			[JavaFlags(4227073)]
            public override System.String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        //Takes a definition snapshot on first apply and restores it on unapply
        [JavaFlags(32), InnerAttribute]
        public class UndoSnapshotItem:com.renvonix.utils.ChangeItem
        {

            /// <summary>
            /// Holds the definition snapshot; empty means none has been taken.
            /// </summary>
            [JavaFlags(0)]
            public com.fenvovio.jgl.Sequence snapshot;

			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), JavaFlags(32770)]
            private SketchXYZSession session;

            [JavaFlags(4)]
            public override System.Object implementApply()
            {
                // An empty snapshot means none has been taken yet, so only the first apply
                // captures the constraint context; a redo after an undo keeps the first snapshot
                // instead of recording the state the undo left behind.
                if (this.snapshot.isEmpty())
                {
                    this.snapshot = com.renvonix.constraint.server.ResizerXYZ.getSnapshot(this.session.sketch.getConstraintContext());
                }
                return null;
            }

            [JavaFlags(4)]
            public override System.Object implementUnapply()
            {
                // With an empty snapshot there is nothing to restore, so an unapply that runs
                // before any apply leaves the sketch and the selection untouched.
                if (!this.snapshot.isEmpty())
                {
                    this.session.restoreDefinitionSnapshot(this.snapshot);
                    // Restoring a snapshot can replace the figures that were selected, so the
                    // selection is cleared with a null select note.
                    this.session.getObservationContext().newSelectNote(null);
                }
                return null;
            }

            public UndoSnapshotItem(SketchXYZSession session)
            {
                this.session = session;
                if (null == session)
                {
                    ObjectImpl.getClass(session);
                }
                // An empty sequence marks that no snapshot has been taken yet; implementApply
                // depends on this.
                this.snapshot = new com.fenvovio.jgl.Array();
            }

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual System.Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

			[JavaFlags(4227073)]
            public override System.String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        //Takes a definition snapshot on first apply and restores it on every later apply
        [JavaFlags(32), InnerAttribute]
        public class RedoSnapshotItem:com.renvonix.utils.ChangeItem
        {

            [JavaFlags(0)]
            public com.fenvovio.jgl.Sequence snapshot;

			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), JavaFlags(32770)]
            private SketchXYZSession session;

            [JavaFlags(4)]
            public override System.Object implementApply()
            {
                // The first apply records the current definition, and every later apply (a redo)
                // restores that recorded definition rather than taking a new one.
                if (this.snapshot.isEmpty())
                {
                    this.snapshot = com.renvonix.constraint.server.ResizerXYZ.getSnapshot(this.session.sketch.getConstraintContext());
                }
                else
                {
                    this.session.restoreDefinitionSnapshot(this.snapshot);
                    this.session.getObservationContext().newSelectNote(null);
                }
                return null;
            }

            [JavaFlags(4)]
            public override System.Object implementUnapply()
            {
                return null;
            }

            public RedoSnapshotItem(SketchXYZSession session)
            {
                this.session = session;
                if (null == session)
                {
                    ObjectImpl.getClass(session);
                }
                // An empty sequence marks that no snapshot has been taken yet, so the first apply
                // captures one.
                this.snapshot = new com.fenvovio.jgl.Array();
            }

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual System.Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

			[JavaFlags(4227073)]
            public override System.String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        //Undoable removal of a normal or construction figure primitive
        [JavaFlags(32), InnerAttribute]
        public class RemovePrimitiveItem:com.renvonix.utils.ChangeItem
        {

            /// <summary>
            /// Null until apply runs, and stays null if neither removal kind returned a restorer.
            /// </summary>
            private com.renvonix.utils.Restorer primitiveRestorer;

			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), JavaFlags(32770)]
            private SketchXYZSession session;

            [JavaFlags(16)]
            public readonly FigurePrimitiveXYZ primitive;

            [JavaFlags(4)]
            public override System.Object implementApply()
            {
                // The primitive is first tried as a normal primitive; a null restorer means it was
                // not removed that way, so it is then tried as a construction primitive. The
                // restorer kept is the one from whichever removal worked.
                if (null == (this.primitiveRestorer = this.session.sketch.removeNormalPrimitive(this.primitive)))
                {
                    this.primitiveRestorer = this.session.sketch.removeConstructionPrimitive(this.primitive);
                }
                this.session.getObservationContext().newRemoveNote(this.primitive, this.session.getObservationNoteParent());
                return null;
            }

            [JavaFlags(4)]
            public override System.Object implementUnapply()
            {
                // A null restorer means neither removal took effect, so there is nothing to
                // restore, but the add note is still sent below so observers see the primitive
                // again.
                if (null != (object) this.primitiveRestorer)
                {
                    this.primitiveRestorer.restore();
                }
                this.session.getObservationContext().newAddNote(this.primitive, this.session.getObservationNoteParent());
                return null;
            }

            public RemovePrimitiveItem(SketchXYZSession session, FigurePrimitiveXYZ primitive)
            {
                this.session = session;
                if (null == session)
                {
                    ObjectImpl.getClass(session);
                }
                this.primitive = primitive;
            }

			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual System.Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

			[JavaFlags(4227073)]
            public override System.String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        //Undoable start of a reference figure transform
        [InnerAttribute, JavaFlags(32)]
        public class StartTransformItem:com.renvonix.utils.ChangeItem
        {

			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), JavaFlags(32770)]
            private SketchXYZSession session;

            [JavaFlags(16)]
            public readonly com.renvonix.constraint.IReferenceFigureXYZ referenceFigure;

            [JavaFlags(16)]
            public readonly com.renvonix.geometry.PointXYZ point;

            [JavaFlags(4)]
            public override System.Object implementApply()
            {
                // The transform is started at the stored point, and a transform modify note is
                // sent so observers see the figure entering the transform.
                this.session.implementStartReferenceFigureTransform(this.referenceFigure, this.point);
                this.session.getObservationContext().newModifyNote(this.referenceFigure, this.session.getObservationNoteParent(), com.renvonix.engineering.IEngineeringSession.TRANSFORM);
                return null;
            }

            [JavaFlags(4)]
            public override System.Object implementUnapply()
            {
                // Undoing a start stops the transform; the stored point is not needed for that.
                this.session.implementStopReferenceFigureTransform();
                this.session.getObservationContext().newModifyNote(this.referenceFigure, this.session.getObservationNoteParent(), com.renvonix.engineering.IEngineeringSession.TRANSFORM);
                return null;
            }

            public StartTransformItem(SketchXYZSession session, com.renvonix.constraint.IReferenceFigureXYZ referenceFigure, com.renvonix.geometry.PointXYZ point)
            {
                this.session = session;
                if (null == session)
                {
                    ObjectImpl.getClass(session);
                }
                this.referenceFigure = referenceFigure;
                this.point = point;
            }


            /*
             * The MemberwiseClone method creates a shallow copy by creating a new object, 
             * and then copying the nonstatic fields of the current object to the new 
             * object. If a field is a value type, a bit-by-bit copy of the field is performed. 
             * If a field is a reference type, the reference is copied but the referred object 
             * is not; therefore, the original object and its clone refer to the same object.
             */
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual System.Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

			[JavaFlags(4227073)]
            public override System.String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
        //Undoable stop of a reference figure transform
		[InnerAttribute, JavaFlags(32)]
        public class StopTransformItem:com.renvonix.utils.ChangeItem
        {

			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), JavaFlags(32770)]
            private SketchXYZSession session;

            [JavaFlags(16)]
            public readonly com.renvonix.constraint.IReferenceFigureXYZ referenceFigure;

            [JavaFlags(16)]
            public readonly com.renvonix.geometry.PointXYZ point;

            [JavaFlags(4)]
            public override System.Object implementApply()
            {
                // Stopping needs no figure or point; they are kept so unapply can start the same
                // transform again at the same point.
                this.session.implementStopReferenceFigureTransform();
                this.session.getObservationContext().newModifyNote(this.referenceFigure, this.session.getObservationNoteParent(), com.renvonix.engineering.IEngineeringSession.TRANSFORM);
                return null;
            }

            [JavaFlags(4)]
            public override System.Object implementUnapply()
            {
                // Undoing a stop starts the transform again at the point recorded when this item
                // was made.
                this.session.implementStartReferenceFigureTransform(this.referenceFigure, this.point);
                this.session.getObservationContext().newModifyNote(this.referenceFigure, this.session.getObservationNoteParent(), com.renvonix.engineering.IEngineeringSession.TRANSFORM);
                return null;
            }

            public StopTransformItem(SketchXYZSession session, com.renvonix.constraint.IReferenceFigureXYZ referenceFigure, com.renvonix.geometry.PointXYZ point)
            {
                this.session = session;
                if (null == session)
                {
                    ObjectImpl.getClass(session);
                }
                this.referenceFigure = referenceFigure;
                this.point = point;
            }


            /*
             * The MemberwiseClone method creates a shallow copy by creating a new object, 
             * and then copying the nonstatic fields of the current object to the new 
             * object. If a field is a value type, a bit-by-bit copy of the field is performed. 
             * If a field is a reference type, the reference is copied but the referred object 
             * is not; therefore, the original object and its clone refer to the same object.
             */
			[JavaFlags(4227077), JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            public virtual System.Object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

			[JavaFlags(4227073)]
            public override System.String ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }
    }
}

/*
 * Records one design member's placement in an exploded assembly view: a starting transform, an
 * optional trail of moves, visibility, movability, and the owning step and view. Moves are added
 * to a TrailDefinition that is created when first needed, and each change is reported to the
 * owning view along with a step. For that reason ownerView has to be set before any move is made.
 * The effective placement is the starting transform concatenated with the trail's transform. The
 * removal methods return nested Restorer objects that undo them by re-adding a move or by putting
 * back the saved trail, step and movability.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.design;
using com.renvonix.design.ops;
using com.renvonix.parametrics.server;
using com.renvonix.utils;
using com.renvonix.net.collaboration;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.design.server
{
    [JavaInterfaces(@"1;com/renvonix/design/IDesignMemberExplodedViewInfoHolder;")]
    public class DesignMemberExplodedViewInfoHolder : ReplicatableObject, IDesignMemberExplodedViewInfoHolder
    {
        private bool isVisible;
        private bool movable;
        private TrailDefinition trailDefinition;
        private DesignMember member;
        /// <summary>
        /// Placement the member starts from before any exploded move; getTransform combines it with
        /// the trail's transform.
        /// </summary>
        private TransformXYZ initialPositionTransform;
        private ExplodedStepInfoHolder ownerStep;
        private AssemblyExplodedView ownerView;
        private String ownerStepName;

        /// <summary>
        /// Starts at the identity placement with no member, trail or owners; MemberwiseClone builds
        /// on this and fills the fields through setters.
        /// </summary>
        public DesignMemberExplodedViewInfoHolder()
        {
            this.ownerStepName = null;
            this.initialPositionTransform = TransformXYZ.IDENTITY_TRANSFORM;
            this.movable = true;
            this.ownerStep = null;
            this.ownerView = null;
        }

        /// <summary>
        /// The starting placement is read from the member's transform, so the member must not be
        /// null.
        /// </summary>
        public DesignMemberExplodedViewInfoHolder(DesignMember member)
        {
            this.ownerStepName = null;
            this.member = member;
            this.initialPositionTransform = member.getTransform();
            this.movable = true;
            this.ownerStep = null;
            this.ownerView = null;
        }

        /// <summary>
        /// The starting placement comes from the input member's current transform, not from the
        /// input holder's initial transform as in copyFrom. The trail object is shared with the
        /// input, not copied, and its parent is left unchanged.
        /// </summary>
        public DesignMemberExplodedViewInfoHolder(DesignMemberExplodedViewInfoHolder inputMemberHolder)
        {
            this.ownerStepName = null;
            this.member = (DesignMember)inputMemberHolder.getMember();
            this.initialPositionTransform = new TransformXYZ(inputMemberHolder.getMember().getTransform().asDoubles());
            this.movable = inputMemberHolder.isMovable();
            this.trailDefinition = inputMemberHolder.getTrailDefinitionLocal();
            this.ownerStep = inputMemberHolder.getOwnerStep();
            this.ownerView = inputMemberHolder.getOwnerView();
            this.isVisible = inputMemberHolder.getVisibility();
        }

        /// <summary>
        /// Unlike the copy constructor, this copies the input's initial transform and builds a new
        /// TrailDefinition from the input's trail. ownerStepName is left untouched.
        /// </summary>
        public virtual void  copyFrom(DesignMemberExplodedViewInfoHolder inputMemberHolder)
        {
            this.member = (DesignMember)inputMemberHolder.getMember();
            this.initialPositionTransform = new TransformXYZ(inputMemberHolder.getInitialPositionTransform().asDoubles());
            this.movable = inputMemberHolder.isMovable();
            this.trailDefinition = new TrailDefinition(inputMemberHolder.getTrailDefinitionLocal());
            this.ownerStep = inputMemberHolder.getOwnerStep();
            this.ownerView = inputMemberHolder.getOwnerView();
            this.isVisible = inputMemberHolder.getVisibility();
        }

        public virtual void addMove(VectorXYZ inputVector, ExplodedStepInfoHolder step)
        {

            // The trail is created on the first move with this holder as its parent, so no setup
            // is needed before addMove.
            if (trailDefinition == null)
            {
                trailDefinition = new TrailDefinition(this);
            }

            trailDefinition.addMove(inputVector);
            onTrailDefinitionChanged(step);
        }

        /// <summary>
        /// A non-null step is passed on; a null step falls back to ownerStep. For example,
        /// addMove(v, null) reports with ownerStep. ownerView is dereferenced with no check, so it
        /// must be set first.
        /// </summary>
        public virtual void onTrailDefinitionChanged(ExplodedStepInfoHolder step)
        {
            if (step != null)
            {
                ownerView.onTrailDefinitionChanged(this, step);
            }
            else
            {
                ownerView.onTrailDefinitionChanged(this, ownerStep);
            }
        }

        public virtual void setOwnerStep(ExplodedStepInfoHolder stepInfoHolder)
        {
            this.ownerStep = stepInfoHolder;
        }

        public virtual ExplodedStepInfoHolder getOwnerStep()
        {
            return ownerStep;
        }

        /// <summary>
        /// Returns the same field as getOwnerStep, typed as the interface.
        /// </summary>
        public virtual IExplodedStepInfoHolder getOwnerStepLocal()
        {
            return ownerStep;
        }

        public virtual void setOwnerView(AssemblyExplodedView explodedView)
        {
            this.ownerView = explodedView;
        }

        public virtual AssemblyExplodedView getOwnerView()
        {
            return ownerView;
        }

        /// <summary>
        /// Two null members count as equal, and two non-null members are matched by guid. Trail
        /// definitions are not compared. Both holders' ownerView and ownerStep are dereferenced, so
        /// they must be set on each.
        /// </summary>
        public virtual bool isEqualTo(DesignMemberExplodedViewInfoHolder inputMemberConfig)
        {
            if (inputMemberConfig == null)
            {
                return false;
            }

            // The starting transforms are compared with equalsFloatPrecision rather than exact
            // equality.
            if (!inputMemberConfig.getInitialPositionTransform().equalsFloatPrecision(getInitialPositionTransform()))
            {
                return false;
            }

            if (inputMemberConfig.getVisibility() != getVisibility())
            {
                return false;
            }

            if (inputMemberConfig.getMember() != null)
            {
                if (getMember() == null)
                {
                    return false;
                }
                else
                {
                    if (!inputMemberConfig.getMember().getGuid().Equals(getMember().getGuid()))
                    {
                        return false;
                    }
                }
            }
            else
            {
                if (getMember() != null)
                {
                    return false;
                }
            }

            if (inputMemberConfig.isMovable() != isMovable())
            {
                return false;
            }

            if (!inputMemberConfig.getOwnerView().getId().Equals(getOwnerView().getId()))
            {
                return false;
            }

            if (!inputMemberConfig.getOwnerStep().isEqualTo(getOwnerStep()))
            {
                return false;
            }

            return true;
        }

        public override System.Object MemberwiseClone()
        {
            DesignMemberExplodedViewInfoHolder memberConfigurationHolder = new DesignMemberExplodedViewInfoHolder();
            // The starting transform is rebuilt from float values rather than doubles.
            TransformXYZ initialPositionTransform = new TransformXYZ(this.getInitialPositionTransform().asFloats());
            memberConfigurationHolder.setInitialPositionTransform(initialPositionTransform);
            TrailDefinition trailDefinition = null;

            if (this.getTrailDefinitionLocal() != null)
            {
                trailDefinition = (TrailDefinition)this.getTrailDefinitionLocal().MemberwiseClone();
                // The parent points at the source holder for the moment; setTrailDefinition below
                // reparents the clone's trail to the new holder.
                trailDefinition.setParent(this);
            }

            // The owner view is still null on the new holder at this point, so setting the trail
            // raises no change notification. View and step are assigned afterwards.
            memberConfigurationHolder.setTrailDefinition(trailDefinition);
            memberConfigurationHolder.setVisibility(this.getVisibility());
            // The member itself is shared with the source, not cloned.
            memberConfigurationHolder.setMember(this.getMemberLocal());
            memberConfigurationHolder.setMovable(this.isMovable());
            memberConfigurationHolder.setOwnerView(getOwnerView());
            memberConfigurationHolder.setOwnerStep(getOwnerStep());
            return memberConfigurationHolder;
        }

        public virtual bool isMovable()
        {
            return movable;
        }

        public virtual TransformXYZ getInitialPositionTransform()
        {
            return initialPositionTransform;
        }

        /// <summary>
        /// With no trail, this is the starting placement. Otherwise it is
        /// TransformXYZ.newConcatenation of the starting transform followed by the trail's
        /// transform.
        /// </summary>
        public virtual TransformXYZ getTransform()
        {
            if (trailDefinition != null)
            {
                TransformXYZ t;
                TransformXYZ[] atransformxyz = new TransformXYZ[2];
                atransformxyz[0] = initialPositionTransform;
                atransformxyz[1] = trailDefinition.getTransform();
                t = TransformXYZ.newConcatenation(atransformxyz);
                return t;
            }
            else
            {
                return initialPositionTransform;
            }
        }

        public virtual TrailDefinition getTrailDefinitionLocal()
        {
            return trailDefinition;
        }

        public virtual ITrailDefinition getTrailDefinition()
        {
            return trailDefinition;
        }

        public virtual VectorXYZ getTrailOrigin()
        {
            return null;
        }

        public virtual bool getVisibility()
        {
            return isVisible;
        }

        public virtual IDesignMember getMember()
        {
            return member;
        }

        public virtual DesignMember getMemberLocal()
        {
            return member;
        }

        public virtual Restorer removeMove(VectorXYZ inputVector)
        {
            // Undoes a move by adding its negation under the current owner step. For example,
            // removing (1,0,0) adds (-1,0,0), and the returned restorer adds (1,0,0) back.
            addMove(inputVector.negate(), getOwnerStep());
            return new MoveRestorer(this, inputVector);
        }

        public virtual Restorer removeTrailDefinition()
        {
            // The trail, movability and step are saved before they are reset, so that
            // TrailDefinitionRestorer can reinstate all three.
            TrailDefinition td = trailDefinition;
            bool wasMovable = isMovable();
            ExplodedStepInfoHolder stepInfoHolder = ownerStep;
            // The trail is cleared before the step, so the change notification raised here still
            // reports the old owner step.
            setTrailDefinition(null);
            setMovable(true);
            setOwnerStep(null);
            return new TrailDefinitionRestorer(this, wasMovable, stepInfoHolder, td);
        }

        public virtual void setInitialPositionTransform(TransformXYZ inputTransform)
        {
            this.initialPositionTransform = inputTransform;
        }

        public virtual void setMember(DesignMember inputMember)
        {
            this.member = inputMember;
        }

        public virtual void setMovable(bool isMovable)
        {
            this.movable = isMovable;
        }

        public virtual void setTrailDefinition(TrailDefinition inputTrailDefinition)
        {
            this.trailDefinition = inputTrailDefinition;
            // The view is notified only when one is attached, and this happens before the new
            // trail's parent is set. A null trail is reported as well.
            if (ownerView != null)
            {
                onTrailDefinitionChanged(null);
            }
            if (inputTrailDefinition != null)
            {
                // Reparents the trail, so a trail taken from another holder now points here.
                inputTrailDefinition.setParent(this);
            }
        }

        public virtual void setVisibility(bool visibility)
        {
            this.isVisible = visibility;
        }
        [JavaFlags(4227073)]
        public override System.String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }

        [InnerAttribute()]
        [JavaFlags(32)]
        public class MoveRestorer : Restorer
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private DesignMemberExplodedViewInfoHolder owner;
            [JavaFlags(16)]
            public readonly VectorXYZ vector;

            /// <summary>
            /// Adds the saved vector again under whatever step the holder has at restore time.
            /// </summary>
            public override void restore()
            {
                owner.addMove(vector, owner.getOwnerStep());
            }

            public MoveRestorer(DesignMemberExplodedViewInfoHolder owner, VectorXYZ vector)
            {
                this.owner = owner;
                if (owner == null)
                    com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
                this.vector = vector;
            }
            [JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public override System.Object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override System.String ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }

        [InnerAttribute()]
        [JavaFlags(32)]
        public class TrailDefinitionRestorer : Restorer
        {
            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private DesignMemberExplodedViewInfoHolder owner;
            [JavaFlags(16)]
            public readonly TrailDefinition trailDefinition;
            [JavaFlags(16)]
            public readonly ExplodedStepInfoHolder ownerStep;
            [JavaFlags(16)]
            public readonly bool movable;

            public override void restore()
            {
                // Movability and step are restored before the trail, so the notification raised by
                // setTrailDefinition reports the restored step.
                owner.setMovable(movable);
                owner.setOwnerStep(ownerStep);
                owner.setTrailDefinition(trailDefinition);
            }

            public TrailDefinitionRestorer(DesignMemberExplodedViewInfoHolder owner, bool movable, ExplodedStepInfoHolder ownerStep, TrailDefinition trailDefinition)
            {
                this.owner = owner;
                if (owner == null)
                    com.ms.vjsharp.lang.ObjectImpl.getClass(owner);
                this.movable = movable;
                this.ownerStep = ownerStep;
                this.trailDefinition = trailDefinition;
            }
            [JavaThrownExceptions(@"1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public override System.Object MemberwiseClone()
            {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
            [JavaFlags(4227073)]
            public override System.String ToString()
            {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }
        }
	}
}

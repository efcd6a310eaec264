/*
 * Drives a circular pattern of a seed face around a rotation axis, keeping the copy count and
 * angular spacing as parameters, the chosen axis with the selected instance that supplies it, a
 * reverse flag, and a complete-revolution mode in which spacing is derived from the count.
 * onSetParameters loads count and spacing from the current operation or from the last values used,
 * onResetParameters saves them and drops them, and updateCurrentOperation copies axis, axis
 * instance and reverse from the operation. A nested observer, registered in onActivate and removed
 * in onDeactivate, passes each selection change to processSelectedObjects for the current interest
 * area. The updatingSelection flag keeps the mediator's own selectAll calls from feeding back into
 * that observer. newOperation hands everything to the factory and then clears the axis data.
 */
using System;
using System.ComponentModel;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.parametrics;
using com.renvonix.server;
using com.renvonix.topology;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;

/// <summary>
/// TopologyCircularPatternMediator
/// </summary>
/// 
namespace com.renvonix.design.client
{
    public sealed class TopologyCircularPatternMediator : TopologyPatternMediator
    {

        /// <summary>
        /// These static defaults are mutable and shared, and each new mediator copies them into
        /// lastPatternNo and lastSpacing in its constructor.
        /// </summary>
        public static int defaultPatternNo = 1;
        public static AngleUV defaultSpacing = AngleUV.fromDegrees(90);
        public static readonly InterestArea ROTATION_AXIS = new InterestArea("ROTATION_AXIS");
        public TopologyCircularPatternMediator(DesignContext context)
            : base(context, java.lang.Class.FromType(typeof(ITopologyCircularPatternOperation)))
        {
            lastPatternNo = defaultPatternNo;
            lastSpacing = defaultSpacing;
            useCompleteRevolution = false;
            axisInstance = null;
            reverse = false;
            updatingSelection = false;
            // The observer is created once so that the same object can be added on activation and
            // removed on deactivation.
            selectionObserver = new PatternSelectionObserver(this);
        }

        public object getAxisInstance()
        {
            return axisInstance;
        }

        /// <summary>
        /// Returns null without an axis instance; otherwise the rotation axis is moved by the
        /// transform of the member owning the instance, or used as is when there is no member.
        /// </summary>
        public AxisXYZ getAxisXYZInstance()
        {
            AxisXYZ axisxyz;
            if (axisInstance == null)
            {
                axisxyz = null;
            }
            else
            {
                IDesignMember idesignmember = axisInstance.getMember();
                if (idesignmember != null)
                    axisxyz = idesignmember.getTransform().transform(rotationAxis.getAxis());
                else
                    axisxyz = rotationAxis.getAxis();
            }
            return axisxyz;
        }

        public override bool canCommit()
        {
            TopologyCircularPatternMediator topologycircularpatternmediator = this;
            int j;
            // Commit needs the base checks to pass, an axis together with the instance that
            // supplies it, a valid spacing and a valid count.
            if (base.canCommit() && rotationAxis != null && axisInstance != null && topologycircularpatternmediator.isSpacingValid() && topologycircularpatternmediator.isPatternNoValid())
                j = 1;
            else
                j = 0;
            return j != 0;
        }

        private bool isSpacingValid()
        {
            int i;
            // Spacing fails when the parameter is missing, flagged invalid, or its angle fails the
            // angle bounds check.
            if (spacing == null || !spacing.isValid() || !BoundsChecker.checkAngle(spacing.getAngle()))
                i = 0;
            else
                i = 1;
            return i != 0;
        }

        private bool isPatternNoValid()
        {
            int i;
            // The count fails when the parameter is missing, flagged invalid, or its integer fails
            // checkCountFromOne.
            if (patternNo == null || !patternNo.isValid() || !BoundsChecker.checkCountFromOne(patternNo.getInteger()))
                i = 0;
            else
                i = 1;
            return i != 0;
        }

        public IIntegerParameter getPatternNo()
        {
            setParameters();
            return patternNo;
        }

        public IRemoteAxisProducerXYZ getRotationAxis()
        {
            return rotationAxis;
        }

        public IAngleParameter getSpacing()
        {
            setParameters();
            return spacing;
        }

        public bool getUseCompleteRevolution()
        {
            return useCompleteRevolution;
        }

        public bool isReverse()
        {
            return reverse;
        }

        /// <summary>
        /// Only the instance is cleared and rotationAxis is kept, yet canCommit still fails because
        /// it needs both.
        /// </summary>
        public void clearAxis()
        {
            axisInstance = null;
            noteChanges();
        }

        public void setPatternNo(object targetPatternNo)
        {
            setParameters();
            modifyParameterValue(patternNo, targetPatternNo, false);
            com.fenvovio.jgl.Array parameterChanges = new com.fenvovio.jgl.Array();
            java.lang.Integer integer = patternNo.getInteger();
            // A count at or below zero is queued to be reset to 1 in the same batch.
            if (integer.intValue() <= 0)
            {
                integer = new java.lang.Integer(1);
                parameterChanges.add(new Pair(patternNo, integer));
            }
            // In complete-revolution mode the spacing follows the count, for example 4 copies give
            // 360/4 = 90 degrees, and a count reset from 0 to 1 gives 360.
            if (useCompleteRevolution)
            {
                AngleUV angleuv = AngleUV.fromDegrees(360D / (integer.intValue() * 1.0D));
                parameterChanges.add(new Pair(spacing, angleuv));
            }
            // Queued changes are applied together; when none were queued, noteChanges still
            // reports the count edit.
            if (!parameterChanges.isEmpty())
                modifyParameterValues(parameterChanges);
            else
                noteChanges();
        }

        public void setReverse(bool isReverse)
        {
            // Only an actual change of direction is reported.
            if (reverse != isReverse)
            {
                reverse = isReverse;
                noteChanges();
            }
        }

        public void clearAllNoCrossFaceInstances()
        {
            clearNoCrossFaceInstances();
            noteChanges();
        }

        public void updateNoCrossFaceInstances(Sequence faceInstances)
        {
            setNoCrossFaceInstances(faceInstances);
            noteChanges();
        }

        public bool setSpacing(object targetValue)
        {
            // The old angle is read before the new value is applied, and the XOR with true inverts
            // Equals.
            bool negate = true;
            setParameters();
            AngleUV angleuv = spacing.getAngle();
            // The result is true when the value really changes.
            bool valueChanged = angleuv.Equals(targetValue) ^ negate;
            modifyParameterValue(spacing, targetValue);
            return valueChanged;
        }

        public void setUseCompleteRevolution(bool targetVal)
        {
            if (targetVal != useCompleteRevolution)
            {
                useCompleteRevolution = targetVal;
                if (useCompleteRevolution)
                {
                    // Turning the mode on derives spacing as 360 divided by the count, for example
                    // 6 gives 60 degrees; when setSpacing reports no change, noteChanges is called
                    // here so that the mode switch is still reported.
                    if (!setSpacing(AngleUV.fromDegrees(360D / patternNo.getDoubleValue())))
                        noteChanges();
                }
                else
                {
                    noteChanges();
                }
            }
        }

        public override void setCurrentInterestArea(InterestArea targetInterestArea)
        {
            // Acts only while active, and either when the area changes or when the seed face area
            // is requested again, so its selection can be refreshed without a change.
            if (isActive() && (targetInterestArea != getCurrentInterestArea() || targetInterestArea == TopologyPatternMediator.SEED_FACE))
            {
                if (targetInterestArea != getCurrentInterestArea())
                    base.setCurrentInterestArea(targetInterestArea);
                // The flag is raised around selectAll so that the observer ignores the selection
                // events this call causes; any area other than the rotation axis or no-cross faces
                // is treated as the seed face.
                updatingSelection = true;
                InterestArea interestarea;
                if (targetInterestArea == ROTATION_AXIS)
                    interestarea = ROTATION_AXIS;
                else
                if (targetInterestArea == TopologyPatternMediator.NO_CROSS_FACES)
                    interestarea = TopologyPatternMediator.NO_CROSS_FACES;
                else
                    interestarea = TopologyPatternMediator.SEED_FACE;
                InterestArea interestarea1 = interestarea;
                Sequence sequence = getSelectedItems(interestarea1);
                getContext().selectAll(sequence, true);
                updatingSelection = false;
                noteChanges();
            }
        }

        public override Sequence getSelectedItems(InterestArea targetInterestArea)
        {
            Sequence sequence = base.getSelectedItems(targetInterestArea);
            // For the axis area, the base result is replaced by the axis instance alone.
            if (targetInterestArea == ROTATION_AXIS)
            {
                sequence.clear();
                sequence.add(axisInstance);
            }
            return sequence;
        }

        [JavaFlags(4)]
        public override ITopologyOperation newOperation()
        {
            IDesignOperationFactory idesignoperationfactory = getFactory();
            ITopologyOperation itopologyoperation;
            // In complete-revolution mode the spacing parameter is removed from the session and
            // null is passed, so onSetParameters later reads a null spacing as that mode.
            if (useCompleteRevolution)
            {
                IDesignSession idesignsession = getSession();
                idesignsession.removeParameter(spacing);
            }
            IDesignOperationFactory idesignoperationfactory1 = idesignoperationfactory;
            IFace iface = (IFace)getSeedFace().getSource();
            Sequence sequence = TopologyPatternMediator.getSourceFromInstances(getNoCrossFaceInstances());
            bool resultsChecked = getCheckResults();
            IAngleParameter iangleparameter;
            if (useCompleteRevolution)
                iangleparameter = null;
            else
                iangleparameter = spacing;
            IIntegerParameter iintegerparameter = patternNo;
            IRemoteAxisProducerXYZ iremoteaxisproducerxyz = rotationAxis;
            IDesignMember idesignmember;
            if (axisInstance == null)
                idesignmember = null;
            else
                idesignmember = axisInstance.getMember();
            itopologyoperation = idesignoperationfactory1.newTopologyCircularPatternOperation(iface, sequence, resultsChecked, iangleparameter, iintegerparameter, iremoteaxisproducerxyz, idesignmember, reverse);
            // Axis data and base data are cleared after building, so they do not carry over to the
            // next operation.
            clearData();
            return itopologyoperation;
        }

        [JavaFlags(4)]
        public override void onActivate()
        {
            base.onActivate();
            DesignContext designcontext = getContext();
            designcontext.addCurrentSelectionObserver(selectionObserver);
        }

        [JavaFlags(4)]
        public override void onDeactivate()
        {
            // Data is cleared while the observer is still registered, and the observer is removed
            // before base deactivation.
            clearData();
            getContext().removeCurrentSelectionObserver(selectionObserver);
            base.onDeactivate();
        }

        [JavaFlags(4)]
        public override void onResetParameters()
        {
            base.onResetParameters();
            // These are the values that onSetParameters uses when there is no current operation.
            lastSpacing = spacing.getAngle();
            lastPatternNo = patternNo.getInteger().intValue();
            spacing = null;
            patternNo = null;
        }

        [JavaFlags(4)]
        public override void onSetParameters()
        {
            base.onSetParameters();
            ITopologyCircularPatternOperation itopologycircularpatternoperation = (ITopologyCircularPatternOperation)getCurrentOperation();
            TopologyCircularPatternMediator topologycircularpatternmediator = this;
            IIntegerParameter iintegerparameter;
            if (itopologycircularpatternoperation != null)
                iintegerparameter = itopologycircularpatternoperation.getPatternNo();
            else
                iintegerparameter = newIntegerParameter(lastPatternNo);
            topologycircularpatternmediator.patternNo = iintegerparameter;
            // Without an operation, spacing starts from the last value and complete-revolution
            // mode is off.
            if (itopologycircularpatternoperation == null)
            {
                spacing = newAngleParameter(lastSpacing);
                useCompleteRevolution = false;
            }
            else
            {
                spacing = itopologycircularpatternoperation.getSpacing();
                // A null spacing from the operation means it was built in complete-revolution
                // mode, so the mode is restored and a spacing of 360/count is made, for example 45
                // degrees for 8 copies.
                if (spacing == null)
                {
                    useCompleteRevolution = true;
                    AngleUV angleuv = AngleUV.fromDegrees(360D / patternNo.getDoubleValue());
                    spacing = newAngleParameter(angleuv);
                }
            }
        }

        [JavaFlags(4)]
        public override void updateCurrentOperation()
        {
            base.updateCurrentOperation();
            ITopologyCircularPatternOperation itopologycircularpatternoperation = (ITopologyCircularPatternOperation)getCurrentOperation();
            // When the operation has an axis, its instance is found through the context from the
            // axis member and the axis; otherwise the instance is cleared.
            rotationAxis = itopologycircularpatternoperation.getAxis();
            if (rotationAxis != null)
            {
                IDesignMember idesignmember = itopologycircularpatternoperation.getAxisMember();
                axisInstance = (MatingInstance)getContext().findTarget(idesignmember, rotationAxis);
            }
            else
            {
                axisInstance = null;
            }
            reverse = itopologycircularpatternoperation.isReverse();
        }

        [JavaFlags(4)]
        public override void clearData()
        {
            clearCircularData();
            base.clearData();
        }

        /// <summary>
        /// Only the axis, its instance and reverse are reset; count, spacing and
        /// complete-revolution mode are kept.
        /// </summary>
        [JavaFlags(4)]
        public void clearCircularData()
        {
            rotationAxis = null;
            axisInstance = null;
            reverse = false;
        }

        private void clear()
        {
            rotationAxis = null;
            axisInstance = null;
            reverse = false;
            useCompleteRevolution = false;
        }

        public override void processSelectedObjects(Sequence selectedObjects, InterestArea interestArea)
        {
            // Base processing runs for every interest area before the axis area is handled here.
            base.processSelectedObjects(selectedObjects, interestArea);
            object selectedObject = null;
            // Only the first selected object is considered.
            if (selectedObjects != null && !selectedObjects.isEmpty())
                selectedObject = selectedObjects.front();
            // The axis area accepts a straight edge, a face with a symmetry axis, or a design
            // axis; any other selection leaves the current axis unchanged.
            if (interestArea == ROTATION_AXIS)
            {
                if (selectedObject is EdgeInstance)
                {
                    IEdge iedge = ((EdgeInstance)selectedObject).getEdge();
                    if (iedge.isStraight())
                    {
                        rotationAxis = iedge;
                        axisInstance = (EdgeInstance)selectedObject;
                    }
                }
                else if (selectedObject is FaceInstance)
                {
                    IFace iface = ((FaceInstance)selectedObject).getFace();
                    if (iface.hasSymmetryAxis())
                    {
                        rotationAxis = iface;
                        axisInstance = (FaceInstance)selectedObject;
                    }
                }
                else if (selectedObject is AxisInstance)
                {
                    IDesignAxis idesignaxis = ((AxisInstance)selectedObject).getDesignAxis();
                    rotationAxis = idesignaxis;
                    axisInstance = (AxisInstance)selectedObject;
                }
            }
        }

        [InnerAttribute]
        [JavaFlags(32)]
        public class PatternSelectionObserver : SelectionObserver
        {
            [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private TopologyCircularPatternMediator mediator;
            /// <summary>
            /// While the mediator itself is updating the selection, events are ignored; otherwise
            /// the selection is processed, the interest area is applied again, which re-selects its
            /// items, and the change is reported.
            /// </summary>
            public override void updateSelectionObserver(Selection selection, object argument)
            {
                if (mediator.updatingSelection)
                    return;
                Sequence sequence = selection.getSelectedElements();
                InterestArea interestarea = mediator.getCurrentInterestArea();
                mediator.processSelectedObjects(sequence, interestarea);
                mediator.setCurrentInterestArea(interestarea);
                mediator.noteChanges();
            }

            public PatternSelectionObserver(TopologyCircularPatternMediator owner)
            {
                mediator = owner;
                if (owner == null)
                    ObjectImpl.getClass(owner);
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public override object MemberwiseClone()
            {
                ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString(this);
            }
        }


        private IIntegerParameter patternNo;
        private int lastPatternNo;
        private IAngleParameter spacing;
        private AngleUV lastSpacing;
        private bool useCompleteRevolution;
        private IRemoteAxisProducerXYZ rotationAxis;
        /// <summary>
        /// Holds whichever edge, face or axis instance supplied the rotation axis.
        /// </summary>
        private MatingInstance axisInstance;
        private bool reverse;
        /// <summary>
        /// True only while setCurrentInterestArea pushes items into the context selection.
        /// </summary>
        private bool updatingSelection;
        private SelectionObserver selectionObserver;
    }
}

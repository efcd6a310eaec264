/*
 * Moves selected parts or sub-assemblies by a translation, plus an optional rotation about a
 * picked axis, and lets the user step back through those moves. A selection observer either fills
 * the component list or picks the rotation axis, depending on the current interest area. apply
 * builds one transform from the dx, dy, dz and angle parameters and records it in a
 * TransformationsHolder. It then moves every component's member inside a single session change,
 * with snapshots taken before and after. unApply pops the last recorded transform and applies its
 * inverse, while reset empties the holder and applies the inverse of the product of all recorded
 * transforms. Activation seeds the last values, and deactivation drops the parameters, axis,
 * holder and components.
 */
using java.util;
using java.lang;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.topology;
using com.renvonix.design.client;
using com.renvonix.design;
using com.renvonix.engineering;
using com.renvonix.utils;
using com.fenvovio.jgl;
namespace com.renvonix.design.client
{
	/// <summary>
	/// DesignParameterMediator for Precise Placement operation.
	/// </summary>
	public sealed class PrecisePlacementMediator : ParameterMediator
	{
		/// <summary>
		/// Starting angle for new angle parameters, also used as lastAngle on each activation.
		/// </summary>
		public static AngleUV defaultAngle = AngleUV.ZERO;
		/// <summary>
		/// Mode value passed to every session transform call in this class.
		/// </summary>
		public const int TRANSFORM_IN_GENERAL = 1;
		/// <summary>
		/// Interest area whose selections rebuild the components list.
		/// </summary>
		public static readonly InterestArea SELECT_PART_OR_SUBASSEMBLY = new InterestArea(new Boolean(DesignContext.isPartOrSubAssembly()), "Select part or sub-assembly");
		public static readonly InterestArea SELECT_ROTATION_AXIS = null;
		/// <summary>
		/// is reversed.
		/// </summary>
		private bool reversed;
		/// <summary>
		/// is applied.
		/// </summary>
		private bool applied;
		/// <summary>
		/// rotation axis.
		/// </summary>
		private AxisXYZ axis;
		/// <summary>
		/// rotation axis preselected.
		/// </summary>
		private MatingInstance axisObject;
		/// <summary>
		/// angle parameter.
		/// </summary>
		private IAngleParameter angle;
		/// <summary>
		/// translation dx parameter.
		/// </summary>
		private IDoubleParameter dxTranslation;
		/// <summary>
		/// translation dy parameter.
		/// </summary>
		private IDoubleParameter dyTranslation;
		/// <summary>
		/// translation dz parameter.
		/// </summary>
		private IDoubleParameter dzTranslation;
		/// <summary>
		/// last angle.
		/// </summary>
		private object lastAngle;
		/// <summary>
		/// last dx.
		/// </summary>
		private object lastDX;
		/// <summary>
		/// last dy.
		/// </summary>
		private object lastDY;
		/// <summary>
		/// last dz.
		/// </summary>
		private object lastDZ;
		/// <summary>
		/// components.
		/// </summary>
		private Sequence components = new Array();
		/// <summary>
		/// transformation holder.
		/// </summary>
		private TransformationsHolder transformHolder = null;
		/// <summary>
		/// selection observer.
		/// </summary>
		private SelectionObserver selectionObserver;
		/// <summary>
		/// The observer is created once here, then added to the context on activation and removed
		/// on deactivation.
		/// </summary>
		public PrecisePlacementMediator(DesignContext context): base(context)
		{
			selectionObserver = new AnonymousClassSelectionObserver(this);
		}
		public void  apply()
		{
			PrecisePlacementMediator pm = this;
			// isNotFirst makes the build-and-record block run once, on the first component, so a
			// single apply records one transform whatever the number of components.
			bool isNotFirst = false;
			TransformXYZ transform = null;
			Enumeration connt = getComponents().elements();
			// noteStartChange opens the change before the first snapshot, and noteStopChange at
			// the end closes it.
			getSession().noteStartChange(); // transform might fire update events anyway
			// The snapshot taken before the move is paired with one taken after it in
			// recordSnapshots, because the transform call itself records nothing.
			Sequence snapshot = getSession().getSnapshot();
			Sequence members = new Array();
			while (connt.hasMoreElements())
			{
				if (!isNotFirst)
				{
					isNotFirst = true;
					transform = pm.getTransform();
					if (pm.getTransformHolder() == null)
						pm.setTransformHolder();
					// The holder is created on the first apply, and each apply then appends its
					// transform so that unApply and reset can invert it later.
					pm.getTransformHolder().addTransform(transform);
					pm.setApplied(true);
				}
				DesignInstance inst = (DesignInstance) connt.nextElement();
				members.add(inst.getMember());
			}
			// The returned flag says whether constraints were suspended by this call, and so
			// whether they must be restored afterwards.
			bool isSuspended = getSession().suspendInternalConstraints();
			// A one-element array lets the session report back whether the whole design needs
			// regenerating.
			bool[] regenerateAll = new bool[1];
			getSession().transformMembersWithoutRecording(members, false, transform, null, null,
				TRANSFORM_IN_GENERAL, null, null, false, false, false, false, true, regenerateAll);
			// When a full regenerate is needed, it runs instead of the restore; otherwise
			// constraints are restored only if this call suspended them.
			if (regenerateAll[0]){
				getSession().regenerateDesign(false);
			}
			else if (isSuspended)
				getSession().restoreInternalConstraints();
			Sequence snapshot2 = getSession().getSnapshot();
			getSession().recordSnapshots(snapshot, snapshot2);
			getSession().noteStopChange();
		}
		public override bool canCommit()
		{
			bool temp;
			// components is assigned once at construction and is only cleared afterwards, so this
			// returns true even when no component is selected.
			if (getComponents() != null)
				temp = true;
			else
				temp = false;
			return temp;
		}
		/// <summary>
		/// @see PrecisePlacementMediator#getAngle
		/// </summary>
		public IAngleParameter getAngle()
		{
			// Calls setParameters before reading the field, as the other angle and translation
			// getters and setters do.
			setParameters();
			return angle;
		}
		/// <returns>instance.</returns>
		public MatingInstance getAxisObject()
		{
			return axisObject;
		}
		/// <returns>components.</returns>
		public Sequence getComponents()
		{
			return components;
		}
		/// <summary>
		/// @see PrecisePlacementMediator#getTranslationDX
		/// </summary>
		public IDoubleParameter getTranslationDX()
		{
			setParameters();
			return dxTranslation;
		}
		/// <summary>
		/// @see PrecisePlacementMediator#getTranslationDY
		/// </summary>
		public IDoubleParameter getTranslationDY()
		{
			setParameters();
			return dyTranslation;
		}
		/// <summary>
		/// @see PrecisePlacementMediator#getTranslationDZ
		/// </summary>
		public IDoubleParameter getTranslationDZ()
		{
			setParameters();
			return dzTranslation;
		}
		/// <summary>
		/// is applied.
		/// </summary>
		/// <returns>is applied.</returns>
		public bool isApplied()
		{
			return applied;
		}
		/// <summary>
		/// is reversed.
		/// </summary>
		/// <returns>is reversed.</returns>
		public bool isReversed()
		{
			return reversed;
		}
		/// <summary>
		/// is valid transform.
		/// </summary>
		/// <returns>is valid.</returns>
		public bool isValidTransform()
		{
			PrecisePlacementMediator pm = this;
			int excluded;
			// Valid means a holder exists and still holds at least one recorded transform.
			if (pm.getTransformHolder() != null && pm.getTransformHolder().isValid())
				excluded = 1;
			else
				excluded = 0;
			return excluded != 0;
		}
		/// <summary>
		/// Resets component selection.
		/// </summary>
		/// <param name="items">items to set as current selected items.</param>
		public void  resetComponentSelection(Sequence items)
		{
			// The current list is copied before clearing, then rebuilt from the given indexes into
			// the copy; for example, items {2, 0} over [a, b, c] leave [c, a].
			Sequence temp = (Sequence) components.MemberwiseClone();
			components.clear();
			Enumeration elts = items.elements();
			while (elts.hasMoreElements())
			{
				int index = ((Integer) elts.nextElement()).intValue();
				components.add(temp.at(index));
			}
		}
		/// <summary>
		/// Resets geometry.
		/// </summary>
		public void  reset()
		{
			PrecisePlacementMediator pm = this;
			TransformationsHolder holder = pm.getTransformHolder();
			// Nothing is moved unless at least one transform has been recorded.
			if (holder == null || !holder.isValid())
				return;
			// getTotalTransformation multiplies all recorded transforms and empties the holder, so
			// its inverse undoes every apply at once. For example, translations (1, 0, 0) and (0,
			// 2, 0) give a total of (1, 2, 0), whose inverse moves by (-1, -2, 0).
			TransformXYZ transform = holder.getTotalTransformation().invert();
			Enumeration connt = getComponents().elements();
			getSession().noteStartChange();
			while (connt.hasMoreElements())
			{
				DesignInstance inst = (DesignInstance) connt.nextElement();
				getSession().transformMember(inst.getMember() , transform, TRANSFORM_IN_GENERAL, null, null, true, false, false, true);
			}
			getSession().noteStopChange();
		}
		/// <summary>
		/// @see PrecisePlacementMediator#setAngle
		/// </summary>
		/// <param name="angle">angle.</param>
		public void  setAngle(object angle)
		{
			setParameters();
			PrecisePlacementMediator pm = this;
			// The value is also stored in lastAngle, so it survives onSetParameters recreating the
			// parameter.
			pm.modifyParameterValue(this.angle, lastAngle = angle);
		}
		/// <summary>
		/// @see PrecisePlacementMediator#setReversed
		/// </summary>
		public void  setReversed(bool isReversed)
		{
			// Reversal is read only when a transform is built, so it affects later applies and not
			// moves already made.
			reversed = isReversed;
		}
		/// <summary>
		/// @see PrecisePlacementMediator#setTranslationDX
		/// </summary>
		/// <param name="dxTranslation">translation dx.</param>
		public void  setTranslationDX(object dxTranslation)
		{
			setParameters();
			PrecisePlacementMediator pm = this;
			pm.modifyParameterValue(this.dxTranslation, lastDX = dxTranslation);
		}
		/// <summary>
		/// @see PrecisePlacementMediator#setTranslationDY
		/// </summary>
		/// <param name="dyTranslation">translation dy.</param>
		public void  setTranslationDY(object dyTranslation)
		{
			setParameters();
			PrecisePlacementMediator pm = this;
			pm.modifyParameterValue(this.dyTranslation, lastDY = dyTranslation);
		}
		/// <summary>
		/// @see PrecisePlacementMediator#setTranslationDZ
		/// </summary>
		public void  setTranslationDZ(object dzTranslation)
		{
			setParameters();
			PrecisePlacementMediator pm = this;
			pm.modifyParameterValue(this.dzTranslation, lastDZ = dzTranslation);
		}
		public void  unApply()
		{
			PrecisePlacementMediator pm = this;
			bool isNotFirst = false;
			TransformXYZ transform = null;
			Enumeration connt = getComponents().elements();
			getSession().noteStartChange();
			while (connt.hasMoreElements())
			{
				if (!isNotFirst)
				{
					// The check runs only on the first component; with an empty holder the method
					// closes the change and returns.
					if (pm.getTransformHolder() != null && pm.getTransformHolder().isValid())
					{
						// getLastTransform pops the transform it returns, so each unApply undoes
						// one apply, most recent first.
						transform = pm.getTransformHolder().getLastTransform().invert();
					}
					else
					{
						getSession().noteStopChange();
						return;
					}
					isNotFirst = true;
				}
				DesignInstance inst = (DesignInstance) connt.nextElement();
				getSession().transformMember(inst.getMember(), transform, TRANSFORM_IN_GENERAL, null, null, true, false, false, true);
			}
			getSession().noteStopChange();
		}
		/// <summary>
		/// @see ParameterMediator#onActivate
		/// </summary>
		public override void  onActivate()
		{
			base.onActivate();
			// The last values are reset on activation; onSetParameters later copies them into
			// newly created parameters.
			lastAngle = defaultAngle;
			lastDX = new Double(0);
			lastDY = new Double(0);
			lastDZ = new Double(0);
			applied = false;
			getContext().addCurrentSelectionObserver(selectionObserver);
		}
		/// <summary>
		/// @see ParameterMediator#onDeactivate
		/// </summary>
		public override void  onDeactivate()
		{
			// The observer is removed and the selection cleared before the fields are reset, so no
			// selection update reaches state that is being torn down.
			getContext().removeCurrentSelectionObserver (selectionObserver);
			getContext().clearSelection();
			axisObject = null;
			axis = null;
			dxTranslation = null;
			dyTranslation = null;
			dzTranslation = null;
			// Dropping the holder forgets every recorded transform, so after this unApply and
			// reset move nothing.
			transformHolder = null;
			applied = false;
			components.clear();
			base.onDeactivate();
		}
		/// <summary>
		/// @see ParameterMediator#onResetParameters
		/// </summary>
		public override void  onResetParameters()
		{
			base.onResetParameters();
			// Only the angle is captured from its parameter here; the translation values are kept
			// solely by their setters.
			lastAngle = angle.getAngle();
		}
		/// <summary>
		/// @see ParameterMediator#SetParameters()
		/// </summary>
		public override void  onSetParameters()
		{
			base.onSetParameters();
			// Each call builds new parameters at zero, then sets them to the last values; for
			// example, a lastDX of 5.0 gives a dx parameter of 5.0.
			angle = newAngleParameter(defaultAngle);
			modifyParameterValue(angle, lastAngle);
			dxTranslation = newDoubleParameter(0);
			modifyParameterValue(dxTranslation, lastDX);
			dyTranslation = newDoubleParameter(0);
			modifyParameterValue(dyTranslation, lastDY);
			dzTranslation = newDoubleParameter(0);
			modifyParameterValue(dzTranslation, lastDZ);
		}
		/// <summary>
		/// Created rotation using specified transform model.
		/// </summary>
		/// <param name="rotationAxis">rotation axis.</param>
		/// <returns>created rotation.</returns>
		private TransformXYZ createRotation(AxisXYZ rotationAxis)
		{
			AngleUV angle;
			// A reversed placement uses the reversed angle, and a missing angle parameter gives a
			// zero angle.
			if (isReversed())
				angle = (this.angle == null) ? AngleUV.ZERO : this.angle.getAngle().reverse();
			else
				angle = (this.angle == null) ? AngleUV.ZERO : this.angle.getAngle();
			return TransformXYZ.newRotationAboutAxis(angle, rotationAxis);
		}
		/// <summary>
		/// Creates translation using specified transform model.
		/// </summary>
		/// <returns>created translation.</returns>
		private TransformXYZ createTranslation()
		{
			double dx = (dxTranslation == null) ? 0 : dxTranslation.getDoubleValue();
			double dy = (dyTranslation == null) ? 0 : dyTranslation.getDoubleValue();
			double dz = (dzTranslation == null) ? 0 : dzTranslation.getDoubleValue();
			TransformXYZ temp;
			// A reversed placement flips all three components, so (1, 2, 3) becomes (-1, -2, -3);
			// missing parameters count as zero.
			if (isReversed())
				temp = TransformXYZ.newTranslation(-dx, -dy, -dz);
			else
				temp = TransformXYZ.newTranslation(dx, dy, dz);
			return temp;
		}
		/// <returns>axis.</returns>
		private AxisXYZ getAxis()
		{
			return axis;
		}
		private AxisXYZ getRotationAxis(MatingInstance instance)
		{
			AxisXYZ temp;
			if (instance != null)
			{
				// Axis instances give their own axis. Edges give their edge axis, and faces with a
				// symmetry axis give that axis. Each result is moved into place by the member's
				// transform, and anything else yields null.
				if (instance is AxisInstance)
				{
					IMember member = instance.getMember(true);
					// When getMember(true) returns null, the axis is used as it is, without a
					// member transform.
					temp = (member == null) ? ((AxisInstance) instance).getAxis() : member.getTransform().transform(((AxisInstance) instance).getAxis());
				}
				else if (instance is EdgeInstance)
				{
					temp = instance.getMember().getTransform().transform(((EdgeInstance)instance).getEdge().getAxis());
				}
				else if ((instance is EdgeInstance) && (((EdgeInstance)instance).getEdge().hasSymmetryAxis()))
				{
					temp = instance.getMember().getTransform().transform(((EdgeInstance)instance).getEdge().getSymmetryAxis());
				}
				else if ((instance is FaceInstance) && (((FaceInstance)instance).getFace().hasSymmetryAxis()))
				{
					temp = instance.getMember().getTransform().transform(((FaceInstance)instance).getFace().getSymmetryAxis());
				}
				else
					temp = null;
			}
			else
				temp = null;
			return temp;
		}
		/// <returns>transform.</returns>
		private TransformXYZ getTransform()
		{
			PrecisePlacementMediator pm = this;
			AxisXYZ axis = pm.getAxis();
			TransformXYZ transform = pm.createTranslation();
			// Without an axis the result is a pure translation; with one, the translation is
			// multiplied by the rotation about that axis.
			if (axis != null)
			{
				transform = transform.multiply(pm.createRotation(axis));
			}
			return transform;
		}
		/// <returns>holder</returns>
		private TransformationsHolder getTransformHolder()
		{
			return transformHolder;
		}
		/// <param name="isTrue"> is applied</param>
		private void  setApplied(bool isTrue)
		{
			applied = isTrue;
			noteChanges();
		}
		private void  setTransformHolder()
		{
			transformHolder = new TransformationsHolder(this);
		}
		/// <summary>
		/// Holder to save applies and unapplies operations.
		/// </summary>
		private class TransformationsHolder
		{
			/// <summary>
			/// transforms.
			/// </summary>
			private Sequence transforms = new Array();

			private PrecisePlacementMediator containinginstance;

			public TransformationsHolder(PrecisePlacementMediator parentinstance)
			{
				this.containinginstance = parentinstance;
			}
			/// <summary>
			/// Adds transform to this.
			/// </summary>
			/// <param name="transform"> transform.</param>
			public void  addTransform(TransformXYZ transform)
			{
				transforms.add(transform);
			}
			/// <summary>
			/// Gets last transform.
			/// </summary>
			/// <returns>last transform.</returns>
			public TransformXYZ getLastTransform()
			{
				if (transforms.size() > 0)
				{
					// popBack both returns and removes the newest transform, and changes are noted
					// because the history shrank.
					TransformXYZ t = (TransformXYZ) transforms.popBack();
					((Notable) this.containinginstance).noteChanges();
					return t;
				}
				else
					return null;
			}
			/// <summary>
			/// Gets total transformation by multiply all transforms.
			/// </summary>
			/// <returns>total transform.</returns>
			public TransformXYZ getTotalTransformation()
			{
				// Starting from identity, each recorded transform is multiplied in recording
				// order; an empty holder returns null before that.
				TransformXYZ transform = TransformXYZ.IDENTITY_TRANSFORM;
				if (transforms.size() == 0)
					return null;
				Enumeration enum_Renamed = transforms.elements();
				while (enum_Renamed.hasMoreElements())
				{
					transform = transform.multiply((TransformXYZ) enum_Renamed.nextElement());
				}
				// Clearing here means that reading the total also erases the history, which is how
				// reset consumes every apply.
				transforms.clear();
				((Notable) this.containinginstance).noteChanges();
				return transform;
			}
			/// <summary>
			/// Determines whether this is valid.
			/// </summary>
			public bool isValid()
			{
				return transforms.size() > 0;
			}
		}
		public class AnonymousClassSelectionObserver : SelectionObserver
		{
			public override void updateSelectionObserver(Selection selection, object argument)
			{
				// Only the first selected element decides which branch runs, and an empty
				// selection does nothing.
				var selected = selection.countSelectedElements () <= 0 ? null : selection.getFirstSelectedElement ();
				if (selected != null)
				{
					bool isAxis = (selected is AxisInstance) || ((selected is EdgeInstance) && (((EdgeInstance)selected).getEdge().hasSymmetryAxis()));
					bool isSymmetricFace = (selected is FaceInstance) && (((FaceInstance)selected).getFace().hasSymmetryAxis());
					// An axis pick needs the rotation-axis interest area and an element that
					// carries an axis or a symmetry axis.
					if (ReferenceEquals(containinginstance.getCurrentInterestArea(), SELECT_ROTATION_AXIS) && (isAxis || isSymmetricFace))
					{
						containinginstance.axisObject = (MatingInstance) selected;
						containinginstance.axis = containinginstance.getRotationAxis(containinginstance.axisObject);
					}
					else if (ReferenceEquals(containinginstance.getCurrentInterestArea(), SELECT_PART_OR_SUBASSEMBLY))
					{
						var selectedElements = selection.getSelectedElements();
						if (selectedElements != null && !selectedElements.isEmpty())
						{
							// Components are rebuilt from the whole selection: design instances
							// are taken as they are, mating instances contribute their owner, and
							// other kinds are skipped.
							containinginstance.components.clear();
							var elements = selectedElements.elements();
							while (elements.hasMoreElements())
							{
								selected = elements.nextElement();
								object owner = null;
								if (selected is DesignInstance)
								{
									owner = (DesignInstance) selected;
								}
								else if (selected is MatingInstance)
								{
									owner = ((MatingInstance) selected).getOwner();
								}
								else
									continue;
								// An owner is added only when the element belongs to the current
								// edit, the owner is not an assembly instance, and it is not
								// already listed, so picking several faces of one part adds that
								// part once.
								if (DesignContext.isPartOfCurrentEdit (selected) && (!(owner is AssemblyInstance)) && (!containinginstance.components.contains(owner)))
									containinginstance.components.add(owner);
							}
						}
					}
					// Changes are noted for any non-empty selection, even when neither branch
					// matched.
					containinginstance.noteChanges(selection);
				}
			}
			public AnonymousClassSelectionObserver(PrecisePlacementMediator containinginstance)
			{
				this.containinginstance = containinginstance;
			}
			private PrecisePlacementMediator containinginstance;
		}
	}
}

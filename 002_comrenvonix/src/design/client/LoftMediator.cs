/*
 * Holds the state of the loft dialog: the cross-section and guide-curve selections, the option
 * flags, and three maps keyed by selected object that hold each section's take-off factor,
 * take-off angle and tangency code. A nested rebroadcaster filters what the context selects, and
 * when noteChanges receives a Selection, default map entries are seeded for newly selected
 * objects. newOperation turns the flags and maps into parallel per-section sequences, clears the
 * maps and asks the factory for a loft operation. updateCurrentOperation goes the other way,
 * loading an existing operation back into the fields, maps and selection. onActivate registers the
 * rebroadcaster as a selection observer, and onDeactivate removes it and resets the state.
 */
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using com.renvonix.design.sketchXYZ;
using com.renvonix.parametrics;
using com.renvonix.utils;
using Double = java.lang.Double;
using Integer = java.lang.Integer;

namespace com.renvonix.design.client
{
	/// <summary>
	/// Mediator class to capture and report changes made to 
	/// the loft operation dialog box.
	/// 
	/// </summary>
	public sealed class LoftMediator : DesignStateMediator
	{
		/// <summary>
		/// Interest areas are compared by reference in setCurrentInterestArea, so these two shared
		/// instances identify which list is re-selected.
		/// </summary>
		public static readonly InterestArea SELECT_SKETCH = new InterestArea();
		public static readonly InterestArea SELECT_3DPATH = new InterestArea();
		/// <summary>
		/// Stored in the factor and angle maps through ToString, so map values are strings that
		/// newOperation parses back with new Double.
		/// </summary>
		public static readonly Double DEF_TAKEOFF_ONE = new Double(1.0);
		public static readonly Double DEF_TAKEOFF_ZERO = new Double(0.0);
		/// <summary>
		/// Values kept in tangencyControlMap; code 0 is also the fallback when a section has no
		/// entry or the entry is not an Integer.
		/// </summary>
		public const int TANGENCY_NONE_CODE = 0;
		public const int TANGENCY_TAKEOFF_CODE = 1;
		public const int TANGENCY_TANGENCY_CODE = 2;
		private bool isSimplified = false;
		private bool isMinTwisting = true;
		private bool isClosedBody = false;
		private bool isMinimizeCurvature = true;
		private bool isGuideEnabled = false;
		private int intGuideCurveType = 0;
		/// <summary>
		/// Stored as given by the setters and internalized only when read back through the getters.
		/// </summary>
		private string selectedTakeOffFactor = "0.0";
		private string selectedTakeOffAngle = "0.0";
		private readonly int LOFT_WITH_VIRTUAL_GUIDES = 0;
		private readonly int LOFT_WITH_NONVIRTUAL_GUIDES = 1;
		private readonly int LOFT_WITH_PATH = 2;
		/// <summary>
		/// Keys are the selected objects themselves (faces, sketches, points), so a section's
		/// values are found only while the same instance is in the list.
		/// </summary>
		private HashMap takeOffFactorMap = new HashMap();
		private HashMap tangencyControlMap = new HashMap();
		private HashMap takeOffAngleMap = new HashMap();
		private Sequence selectedGuideCurveList = new Array();
		private Sequence selectedXSectionsList = new Array();
		private SelectionRebroadcaster rebroadcaster;

		public LoftMediator(DesignContext context)
			: base(context, java.lang.Class.FromType(typeof(ILoftOperation)))
		{
			rebroadcaster = new LoftSelectionRebroadcaster(this);
		}

		public override void setCurrentInterestArea(InterestArea targetInterestArea)
		{
			// Re-selecting the current area does nothing, which avoids reselecting objects and
			// sending a change notice again.
			if (targetInterestArea != getCurrentInterestArea())
			{
				base.setCurrentInterestArea(targetInterestArea);
				Sequence selectableObjects = new Array();
				// The stored list is copied into a fresh sequence before selectAll is called; for
				// any other area that sequence holds a single null element.
				if (targetInterestArea == SELECT_SKETCH)
				{
					Copying.copy(selectedXSectionsList, selectableObjects);
				}
				else if (targetInterestArea == SELECT_3DPATH)
				{
					Copying.copy(selectedGuideCurveList, selectableObjects);
				}
				else
				{
					selectableObjects.add(null);
				}
				getContext().selectAll(selectableObjects, true);
				noteChanges();
			}
		}

		public Sequence getLoftableObjects()
		{
			// Fills the cross-section list from the rebroadcast selection only while the list is
			// empty, so once filled, later selections do not change it here.
			if (rebroadcaster.getRebroadcastSelection().getSelectedElements() != null && selectedXSectionsList.size() == 0)
			{
				selectedXSectionsList = rebroadcaster.getRebroadcastSelection().getSelectedElements();
				Sequence candidates = new Array();
				// Iterates a copy because elements are removed from selectedXSectionsList inside
				// the loop; 3D sketches and faces whose part is not current are dropped.
				Copying.copy(selectedXSectionsList, candidates);
				ForwardIterator fwi = candidates.start();
				while (!fwi.atEnd())
				{
					object candidate = fwi.nextElement();
					if (candidate is IDesignSketchXYZ)
					{
						selectedXSectionsList.remove(candidate);
					}
					if (candidate is FaceInstance && !((FaceInstance)candidate).getPart().isCurrent())
					{
						selectedXSectionsList.remove(candidate);
					}
				}
			}
			return selectedXSectionsList;
		}

		public void setLoftableObjects(Sequence list)
		{
			selectedXSectionsList = list;
			noteChanges();
		}

		/// <summary>
		/// For a Selection, every selected element gets default entries in all three maps if it has
		/// none yet; entries that already exist are left unchanged.
		/// </summary>
		public override void noteChanges(object argument)
		{
			base.noteChanges(argument);
			if (argument is Selection)
			{
				updateTakeOffFactorMap(((Selection)argument).getSelectedElements());
				updateTakeOffAngleMap(((Selection)argument).getSelectedElements());
				updateTangencyControlMap(((Selection)argument).getSelectedElements());
			}
		}

		public string getTakeOffFactor(object target)
		{
			// Map values are held in internal form and localized for display; setTakeOffFactor
			// stores whatever string it is given.
			return ParametricsHelper.localizeEquation((string)takeOffFactorMap.get(target));
		}

		public string getLocalDefaultValues()
		{
			return ParametricsHelper.localizeEquation("0.0");
		}

		public string getinternalizeString(string value)
		{
			return ParametricsHelper.internalizeEquation(value);
		}

		public string getSelectedTakeOffFactor()
		{
			return ParametricsHelper.internalizeEquation(selectedTakeOffFactor);
		}

		public void setSelectedTakeOffFactor(string selectedTakeOffFactor)
		{
			this.selectedTakeOffFactor = selectedTakeOffFactor;
		}

		public string getSelectedTakeOffAngle()
		{
			return ParametricsHelper.internalizeEquation(selectedTakeOffAngle);
		}

		public void setSelectedTakeOffAngle(string selectedTakeOffAngle)
		{
			this.selectedTakeOffAngle = selectedTakeOffAngle;
		}

		public void setTakeOffFactor(object target, string value)
		{
			takeOffFactorMap.put(target, value);
		}

		public string getTakeOffAngle(object target)
		{
			return ParametricsHelper.localizeEquation((string)takeOffAngleMap.get(target));
		}

		public void setTakeOffAngle(object target, string value)
		{
			takeOffAngleMap.put(target, value);
		}

		/// <summary>
		/// Returns the stored code, or a new Integer 0 (TANGENCY_NONE_CODE) when the target has no
		/// entry or its entry is not an Integer.
		/// </summary>
		public Integer getTangencyControlInteger(object target)
		{
			object v = tangencyControlMap.get(target);
			if (v is Integer)
			{
				return (Integer)v;
			}
			else
			{
				return new Integer(0);
			}
		}

		public void setTangencyControlInteger(object target, Integer value)
		{
			tangencyControlMap.put(target, value);
		}

		/// <summary>
		/// Adds entries only for objects not yet in the map. A face instance whose face has all
		/// adjacent faces gets the string of DEF_TAKEOFF_ONE, and other faces get zero. A face
		/// instance with a null face gets no entry. Every other object gets zero.
		/// </summary>
		public void updateTakeOffFactorMap(Sequence selectedObjects)
		{
			ForwardIterator fwi = selectedObjects.start();
			while (!fwi.atEnd())
			{
				object selectedObject = fwi.get();
				if (takeOffFactorMap.get(selectedObject) == null)
				{
					if (selectedObject is FaceInstance)
					{
						if (((FaceInstance)selectedObject).getFace() != null)
						{
							if (((FaceInstance)selectedObject).getFace().hasAllAdjacentFaces())
							{
								takeOffFactorMap.add(selectedObject, DEF_TAKEOFF_ONE.ToString());
							}
							else
							{
								takeOffFactorMap.add(selectedObject, DEF_TAKEOFF_ZERO.ToString());
							}
						}
					}
					else
					{
						takeOffFactorMap.add(selectedObject, DEF_TAKEOFF_ZERO.ToString());
					}
				}
				fwi.advance();
			}
		}

		/// <summary>
		/// Every object that is not yet in the map gets zero as its angle; objects of all types are
		/// treated the same.
		/// </summary>
		public void updateTakeOffAngleMap(Sequence selectedObjects)
		{
			ForwardIterator fwi = selectedObjects.start();
			while (!fwi.atEnd())
			{
				object selectedObject = fwi.get();
				if (takeOffAngleMap.get(selectedObject) == null)
				{
					takeOffAngleMap.add(selectedObject, DEF_TAKEOFF_ZERO.ToString());
				}
				fwi.advance();
			}
		}

		/// <summary>
		/// Same rule as the factor map: a face instance with all adjacent faces gets
		/// TANGENCY_TANGENCY_CODE (2), and other objects get TANGENCY_NONE_CODE. A face instance
		/// with a null face gets no entry.
		/// </summary>
		public void updateTangencyControlMap(Sequence selectedObjects)
		{
			ForwardIterator fwi = selectedObjects.start();
			while (!fwi.atEnd())
			{
				object selectedObject = fwi.get();
				if (tangencyControlMap.get(selectedObject) == null)
				{
					if (selectedObject is FaceInstance)
					{
						if (((FaceInstance)selectedObject).getFace() != null)
						{
							if (((FaceInstance)selectedObject).getFace().hasAllAdjacentFaces())
							{
								tangencyControlMap.add(selectedObject, new Integer(TANGENCY_TANGENCY_CODE));
							}
							else
							{
								tangencyControlMap.add(selectedObject, new Integer(TANGENCY_NONE_CODE));
							}
						}
					}
					else
					{
						tangencyControlMap.add(selectedObject, new Integer(TANGENCY_NONE_CODE));
					}
				}
				fwi.advance();
			}
		}

		/// <summary>
		/// This setter and the other boolean setters notify only when the value actually changes.
		/// </summary>
		public void setIsClosedBody(bool isClosedBody)
		{
			if (this.isClosedBody != isClosedBody)
			{
				this.isClosedBody = isClosedBody;
				noteChanges();
			}
		}

		public bool getIsClosedBody()
		{
			return isClosedBody;
		}

		public void setIsGuideEnabled(bool isGuideEnabled)
		{
			if (this.isGuideEnabled != isGuideEnabled)
			{
				this.isGuideEnabled = isGuideEnabled;
				noteChanges();
			}
		}

		public bool getIsGuideEnabled()
		{
			return isGuideEnabled;
		}

		public void setIsSimplified(bool isSimplified)
		{
			if (this.isSimplified != isSimplified)
			{
				this.isSimplified = isSimplified;
				noteChanges();
			}
		}

		public bool getIsSimplified()
		{
			return isSimplified;
		}

		public void setIsMinTwisting(bool isMinTwisting)
		{
			if (this.isMinTwisting != isMinTwisting)
			{
				this.isMinTwisting = isMinTwisting;
				noteChanges();
			}
		}

		public bool getIsMinTwisting()
		{
			return isMinTwisting;
		}

		public void setIsMinmizeCurvature(bool isMinimizeCurvature)
		{
			if (this.isMinimizeCurvature != isMinimizeCurvature)
			{
				this.isMinimizeCurvature = isMinimizeCurvature;
				noteChanges();
			}
		}

		public bool getIsMinmizeCurvature()
		{
			return isMinimizeCurvature;
		}

		/// <summary>
		/// Unlike the boolean setters, this notifies even when the type is unchanged.
		/// </summary>
		public void setGuideCurveType(int type)
		{
			if (intGuideCurveType != type)
			{
				intGuideCurveType = type;
			}
			noteChanges();
		}

		public int getGuideCurveType()
		{
			return intGuideCurveType;
		}

		/// <summary>
		/// The previous list is emptied in place before it is replaced, so any other holder of that
		/// sequence sees it empty.
		/// </summary>
		public void setSelectedGuideCurveList(Sequence list)
		{
			if (selectedGuideCurveList != null)
			{
				selectedGuideCurveList.clear();
			}
			selectedGuideCurveList = list;
			noteChanges();
		}

		public Sequence getSelectedGuideCurveList()
		{
			return selectedGuideCurveList;
		}

		public override ITopologyOperation newOperation()
		{
			// The test isGuideEnabled != tempVal is true only when guides are disabled, so
			// per-section map values are used only then. With guides enabled, every section gets
			// 0.0, 0.0 and TANGENCY_NONE_CODE, and isMinimizeCurvature is forced off. Example with
			// guides off: face A mapped to "1.0" and sketch B unmapped give takeOffValues [1.0,
			// 0.0].
			bool tempVal = true;
			// These are the field sequences themselves, not copies, so clearing guides and
			// replacing sections below also changes the fields.
			Sequence selectedXSections = selectedXSectionsList;
			Sequence selectedGuideCurves = selectedGuideCurveList;
			if (!isGuideEnabled)
			{
				if (selectedGuideCurves != null)
				{
					selectedGuideCurves.clear();
				}
			}
			else
			{
				isMinimizeCurvature = false;
			}
			Sequence takeOffValues = new Array();
			Sequence takeOffAngles = new Array();
			Sequence tangencyControls = new Array();
			for (int i = 0; i < selectedXSections.size(); i++)
			{
				// The maps are read before element i is replaced, because their keys are the
				// instance objects and not the underlying face or design point.
				object profileObj = selectedXSections.at(i);
				string takeOffFactor = isGuideEnabled != tempVal ? (takeOffFactorMap.get(profileObj) != null ? (string)takeOffFactorMap.get(profileObj) : "0.0") : "0.0";
				takeOffValues.add(new Double(takeOffFactor));
				takeOffFactor = isGuideEnabled != tempVal ? (takeOffAngleMap.get(profileObj) != null ? (string)takeOffAngleMap.get(profileObj) : "0.0") : "0.0";
				takeOffAngles.add(new Double(takeOffFactor));
				Integer tangencyControlInteger = isGuideEnabled != tempVal ? (tangencyControlMap.get(profileObj) != null ? (Integer)tangencyControlMap.get(profileObj) : new Integer(TANGENCY_NONE_CODE)) : new Integer(TANGENCY_NONE_CODE);
				tangencyControls.add(tangencyControlInteger);
				if (profileObj is FaceInstance)
				{
					// Face and point instances are swapped for their face and design point in the
					// sequence passed to the factory.
					selectedXSections.replace(selectedXSections.at(i), ((FaceInstance)selectedXSections.at(i)).getFace());
				}
				else if (profileObj is PointInstance)
				{
					selectedXSections.replace(selectedXSections.at(i), ((PointInstance)selectedXSections.at(i)).getDesignPoint());
				}
			}
			// The maps are emptied after use, so later selections start again from the seeded
			// defaults.
			takeOffFactorMap.clear();
			takeOffAngleMap.clear();
			tangencyControlMap.clear();
			return getFactory().newLoftOperation(selectedXSections, selectedGuideCurves, tangencyControls, takeOffAngles, takeOffValues, isSimplified, isMinTwisting, isClosedBody, isMinimizeCurvature, intGuideCurveType, getOperator());
		}

		public override void onActivate()
		{
			base.onActivate();
			// From here on, context selection changes reach the rebroadcaster, which feeds
			// getLoftableObjects.
			getContext().addCurrentSelectionObserver(rebroadcaster);
		}

		public override void onDeactivate()
		{
			// The observer is removed first, so clearing the context selection below does not flow
			// back through the rebroadcaster.
			getContext().removeCurrentSelectionObserver(rebroadcaster);
			rebroadcaster.getRebroadcastSelection().clear();
			if (selectedXSectionsList != null)
			{
				selectedXSectionsList.clear();
			}
			if (selectedGuideCurveList != null)
			{
				selectedGuideCurveList.clear();
			}
			getContext().clearSelection();
			base.onDeactivate();
			// Set after base.onDeactivate; the other flags keep their values for the next
			// activation.
			isGuideEnabled = false;
			if (!takeOffFactorMap.isEmpty())
			{
				takeOffFactorMap.clear();
			}
			if (!takeOffAngleMap.isEmpty())
			{
				takeOffAngleMap.clear();
			}
			if (!tangencyControlMap.isEmpty())
			{
				tangencyControlMap.clear();
			}
		}

		/// <summary>
		/// The order matters: switching to SELECT_3DPATH selects the old guide list, which is then
		/// replaced by the operation's guides and selected. isGuideEnabled follows whether that
		/// list is non-empty. Switching to SELECT_SKETCH then selects the current cross-sections
		/// before the operation's targets are selected. Each area switch also calls noteChanges.
		/// </summary>
		public override void updateCurrentOperation()
		{
			ILoftOperation operation = (ILoftOperation)getCurrentOperation();
			setOperator(operation.getOperator());
			isSimplified = operation.useSimplified();
			isMinTwisting = operation.minimizeTwist();
			isClosedBody = operation.closedBody();
			isMinimizeCurvature = operation.isMinimizeCurvature();
			intGuideCurveType = operation.getGuideCurveType();
			DesignContext context = getContext();
			setCurrentInterestArea(SELECT_3DPATH);
			selectedGuideCurveList.clear();
			selectedGuideCurveList = operation.getLoftableGuideCurves();
			context.selectAll(selectedGuideCurveList, true);
			if ((selectedGuideCurveList != null) && (selectedGuideCurveList.size() > 0))
			{
				isGuideEnabled = true;
			}
			else
			{
				isGuideEnabled = false;
			}
			setCurrentInterestArea(SELECT_SKETCH);
			Sequence xsections = context.findAllTargets(operation.getTargets());
			Sequence takeOffValues = operation.getTakeOffValues();
			Sequence takeOffAngles = operation.getTakeOffAngles();
			Sequence tangencyControls = operation.getTangencyControls();
			// Cleared so that only the sections of this operation have entries.
			takeOffFactorMap.clear();
			takeOffAngleMap.clear();
			tangencyControlMap.clear();
			// Assumes the take-off factor and angle sequences hold Doubles and have at least as
			// many elements as xsections.
			for (int i = 0; i < xsections.size(); i++)
			{
				object sectionObj = xsections.at(i);
				Double takeOffFactor = (Double)takeOffValues.at(i);
				Double takeOffAngle = (Double)takeOffAngles.at(i);

				takeOffFactorMap.put(sectionObj, takeOffFactor.ToString());
				takeOffAngleMap.put(sectionObj, takeOffAngle.ToString());
				if (tangencyControls != null && tangencyControls.at(i) != null)
				{
					tangencyControlMap.put(sectionObj, (Integer)tangencyControls.at(i));
				}
				else
				{
					// Without a stored tangency code, the code is taken from the factor: 0.5 gives
					// TANGENCY_TAKEOFF_CODE (1), and 0.0 gives TANGENCY_NONE_CODE.
					if (takeOffFactor.doubleValue() > 0.0)
					{
						tangencyControlMap.put(sectionObj, new Integer(TANGENCY_TAKEOFF_CODE));
					}
					else
					{
						tangencyControlMap.put(sectionObj, new Integer(TANGENCY_NONE_CODE));
					}
				}
			}
			context.selectAll(xsections, true);
		}

		/// <summary>
		/// Returns false at the first sketch whose isSketchAvailable check fails. Cross-sections
		/// are checked only for 2D sketches, guides for 2D and 3D sketches, and other objects pass.
		/// </summary>
		private bool checkValidSketches()
		{
			ForwardIterator fwi = selectedXSectionsList.start();
			while (!fwi.atEnd())
			{
				object section = fwi.nextElement();
				if (section is IDesignSketch)
				{
					if (!this.isSketchAvailable((IDesignSketch)section))
					{
						return false;
					}
				}
			}
			fwi = selectedGuideCurveList.start();
			while (!fwi.atEnd())
			{
				object guideCurve = fwi.nextElement();
				if (guideCurve is IDesignSketch)
				{
					if (!this.isSketchAvailable((IDesignSketch)guideCurve))
					{
						return false;
					}
				}
				else if (guideCurve is IDesignSketchXYZ)
				{
					if (!this.isSketchAvailable((IDesignSketchXYZ)guideCurve))
					{
						return false;
					}
				}
			}
			return true;
		}

		public class LoftSelectionRebroadcaster : SelectionRebroadcaster
		{
			public LoftSelectionRebroadcaster(Notable notable)
				: base(notable)
			{
			}

			/// <summary>
			/// Keeps face instances, 2D and 3D sketches and point instances as they are, replaces a
			/// design state with its defined sketch, and maps anything else to null.
			/// </summary>
			public override object rebroadcastObject(object candidate)
			{
				return (candidate is FaceInstance) ? candidate : (candidate is IDesignSketch) ? candidate : (candidate is IDesignSketchXYZ) ? candidate : (candidate is IDesignState) ? ((IDesignState)candidate).getDefinedSketch() : (candidate is PointInstance) ? candidate : null;
			}
		}
	}
}

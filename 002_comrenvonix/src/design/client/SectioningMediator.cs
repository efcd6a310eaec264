/*
 * Drives sectioning: it collects parts or subassemblies and a sectioning plane, which is a design
 * plane or a face with a normal plane, then combines that plane with an offset and a reverse flag
 * to create or modify a section view in the current session. Picks pass through a nested
 * rebroadcaster that routes them into the plane choice or the component list, and noteChanges
 * feeds selections into updateSelection. Activation loads state from an existing section view, or
 * starts from the context's current plane when there is none. Deactivation removes the observer
 * and clears the state. The setters for plane, offset, reversal and components raise inputChanged,
 * which canCommit requires and applyChanges clears.
 */
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.parametrics;
using com.renvonix.topology;
using com.renvonix.utils;

using com.fenvovio.jgl;

using java.util;

namespace com.renvonix.design.client
{
	public sealed class SectioningMediator
		: ParameterMediator
	{
		/// <summary>
		/// Interest area for choosing components; while it is current, a mating pick is replaced by
		/// its owner.
		/// </summary>
		public static readonly InterestArea SELECT_PART_OR_SUBASSEMBLY =
			new InterestArea();

		/// <summary>
		/// Interest area set once a plane or a face with a normal plane is picked as the section
		/// plane.
		/// </summary>
		public static readonly InterestArea FACE_BASED_SECTIONING_PLANE =
			new InterestArea();

		/// <summary>
		/// Offset in display units; it seeds lastOffset, which onSetParameters converts to model
		/// units.
		/// </summary>
		public static double defaultOffset = 0.5;

		private bool isReversed = false;
		private Sequence components = new Array();
		private IDoubleParameter offset;
		/// <summary>
		/// Keeps the offset in display units across a parameter reset so that a fresh parameter for
		/// a new view can be rebuilt from it.
		/// </summary>
		private double lastOffset = defaultOffset;
		/// <summary>
		/// Holds the picked PlaneInstance or TopologyInstance, or null; getPlaneProducer decides
		/// what to do by its runtime type.
		/// </summary>
		private object plane = null;
		/// <summary>
		/// Null while a new view is being defined; once set, applyChanges modifies this view
		/// instead of creating one, and resets keep the offset parameter.
		/// </summary>
		private DesignSectionView designSectionView = null;
		/// <summary>
		/// Cleared after applying or after loading an existing view, so canCommit stays false until
		/// something changes.
		/// </summary>
		private bool inputChanged = false;
		private SelectionRebroadcaster selectionObserver;

		public SectioningMediator(DesignContext context)
			: base(context)
		{
			selectionObserver = new PlaneSelectionRebroadcaster(this);
		}

		public override bool canApply()
		{
			return canCommit();
		}

		public override bool canCommit()
		{
			if (!base.canCommit())
			{
				return false;
			}

			// Beyond the base checks, a commit needs a valid offset, pending edits, at least one
			// component and a chosen plane.
			return isOffsetValid()
				&& inputChanged
				&& getComponents() != null
				&& getComponents().size() > 0
				&& plane != null;
		}

		public Sequence getComponents()
		{
			return components;
		}

		public IDoubleParameter getOffset()
		{
			// setParameters runs first so that the offset parameter exists before it is returned.
			setParameters();
			return offset;
		}

		/// <summary>
		/// Builds the effective plane in four steps: the producer's plane, moved through the
		/// owner's transform for a topology pick, shifted by the offset, then flipped if reversed.
		/// With an offset of 0.5 and the reverse flag set, the plane moves 0.5 along its original
		/// normal and only then has its normal negated, so the origin stays at the offset position.
		/// Without a producer, the result is null.
		/// </summary>
		public PlaneXYZ getPlane()
		{
			IRemotePlaneProducerXYZ planeProducer = getPlaneProducer();
			PlaneXYZ workingPlane;
			if (planeProducer != null)
			{
				workingPlane = planeProducer.getPlane();
				if (plane is TopologyInstance)
				{
					TransformXYZ transform =
						((TopologyInstance) plane).getOwner().getTransform();
					workingPlane = transform.transform(workingPlane);
				}
				workingPlane = workingPlane.offset(getOffset().getDoubleValue());
				if (isReversed)
				{
					workingPlane = new
						PlaneXYZ(workingPlane.origin, workingPlane.normal.negate());
				}
			}
			else
			{
				workingPlane = null;
			}
			return workingPlane;
		}

		/// <summary>
		/// A PlaneInstance yields its design plane, and a FaceInstance yields its face only when
		/// that face has a normal plane; anything else yields null.
		/// </summary>
		public IRemotePlaneProducerXYZ getPlaneProducer()
		{
			if (plane is PlaneInstance)
			{
				return ((PlaneInstance) plane).getDesignPlane();
			}
			else if (plane is FaceInstance)
			{
				IFace face = ((FaceInstance) plane).getFace();
				if (face.hasNormalPlane())
				{
					return face;
				}
			}

			return null;
		}

		public object getPlaneSelection()
		{
			return plane;
		}

		public bool getReversed()
		{
			return isReversed;
		}

		/// <summary>
		/// Members are built only in an assembly design; in a part design members stays null. The
		/// producer comes from this mediator's geometry info plus the offset parameter.
		/// </summary>
		public void applyChanges()
		{
			Sequence members = null;

			IDesign currentDesign = getContext().getCurrentDesign().getDesign();
			if (currentDesign is IDesignAssembly)
			{
				members = getMembersFromDesignInstances(components);
			}

			GeometryInfoHolder geometryInfo =
				PlaneInfoHolderFactory.getSingleton().newGeometryInfoHolder(this);

			geometryInfo.setDistanceOffset(offset);
			IOffsetPlaneProducer producer =
				(IOffsetPlaneProducer)
				getSession().getGeometryProducer(geometryInfo);

			IDesignSession session = getContext().getCurrentSession();

			// The first apply creates and registers the view and keeps it, so later applies in the
			// same activation modify that view rather than adding another.
			if (designSectionView == null)
			{
				designSectionView = new DesignSectionView(
					members,
					producer,
					isReversed,
					currentDesign.getIndexedNewSectionViewName(LString.
						getLocalizedString("DLG_DesignAdapterSponsorFactory_" +
							"SECTIONVIEW")));

				session.newSectionView(designSectionView);
			}
			else
			{
				session.modifyCurrentSectionView(producer, isReversed, members);
			}

			inputChanged = false;
		}

		public override void noteChanges(object argument)
		{
			if (isActive() && argument is Selection)
			{
				updateSelection((Selection) argument);
			}

			base.noteChanges(argument);
		}

		/// <summary>
		/// items holds Integer indexes into the list as it was before this call, and the list is
		/// rebuilt from a copy in the order of those indexes. For components [A,B,C], items [2,0]
		/// gives [C,A], and items [0,0] gives [A,A].
		/// </summary>
		public void resetComponentSelection(Sequence items)
		{
			Sequence origComponents = (Sequence) components.MemberwiseClone();
			components.clear();

			for (Enumeration pairEtor = items.elements();
				pairEtor.hasMoreElements(); )
			{
				int item = ((java.lang.Integer) pairEtor.nextElement()).intValue();
				components.add(origComponents.at(item));
			}

			inputChanged = true;
		}

		public void setDefaultPlaneSelection()
		{
			plane = getContext().getCurrentPlane();
			inputChanged = true;
		}

		public void setOffset(object offset)
		{
			if (!getAreParametersSet())
			{
				setParameters();
			}

			modifyParameterValue(this.offset, offset);
			inputChanged = true;
		}

		public void setReversed(bool isReversed)
		{
			this.isReversed = isReversed;
			inputChanged = true;
			// Unlike the other setters, this one also calls noteChanges.
			noteChanges();
		}

		public void setDesignSectionView(DesignSectionView sectionView)
		{
			designSectionView = sectionView;
		}

		public override void commitPendingChanges()
		{
			applyChanges();
		}

		/// <summary>
		/// With an existing view, this loads the view's plane target, offset parameter, reverse
		/// flag and components, and leaves inputChanged false. Without one, it starts from the
		/// current plane and marks the input as changed.
		/// </summary>
		public override void onActivate()
		{
			base.onActivate();

			isReversed = false;
			plane = null;

			DesignContext context = getContext();
			if (designSectionView != null)
			{
				IOffsetPlaneProducer sectionPlaneProducer =
					designSectionView.getPlaneProducer();
				if (sectionPlaneProducer != null)
				{
					plane = context.findTarget(
						sectionPlaneProducer.getBasePlaneMember(),
						sectionPlaneProducer.getSourcePlane());
					offset = sectionPlaneProducer.getOffset();
				}
				else
				{
					// A view without a producer gets a zero offset parameter.
					offset = newDistanceParameter(0.0);
				}

				isReversed = designSectionView.getReversed();

				Sequence members = designSectionView.getMemberList();
				if (members != null && !members.isEmpty())
				{
					components = getDesignInstancesFromMembers(members);
				}
				else if (context.getCurrentDesign().isAssembly())
				{
					// An empty member list on an assembly design means the whole current assembly
					// is sectioned.
					components.add(context.getCurrentDesign());
				}

				inputChanged = false;
			}
			else
			{
				plane = context.getCurrentPlane();
				inputChanged = true;
			}

			context.addCurrentSelectionObserver(selectionObserver);

			// A selection the observer already holds is applied at once.
			updateSelection(selectionObserver.getRebroadcastSelection());
		}

		public override void onDeactivate()
		{
			getContext().removeCurrentSelectionObserver(selectionObserver);
			selectionObserver.getRebroadcastSelection().clear();
			components.clear();
			plane = null;
			designSectionView = null;

			base.onDeactivate();
		}

		/// <summary>
		/// After the base reset, this stores the offset in display units. A new view drops its
		/// parameter, while an existing view keeps the one loaded from its producer.
		/// </summary>
		public override void onResetParameters()
		{
			base.onResetParameters();

			lastOffset =
				modelToDisplayDistanceUnits(offset.getDoubleValue());

			if (designSectionView == null)
			{
				offset = null;
			}
		}

		public override void onSetParameters()
		{
			base.onSetParameters();

			if (designSectionView == null)
			{
				offset = newDistanceParameter(
					displayToModelDistanceUnits(lastOffset));
				noteChanges(); // Pick up default change
			}
		}

		/// <summary>
		/// Removes each component whose lowest common assembly with the given assembly is that
		/// assembly. This is done in a second pass, so the first loop never changes the list it
		/// iterates.
		/// </summary>
		private void deleteComponentsContainedInAssemblyInstance(
			AssemblyInstance assembly)
		{
			DesignContext context = getContext();

			Sequence deleteInstances = new Array();
			for (ForwardIterator iter = components.start();
				!iter.atEnd(); )
			{
				DesignInstance component = (DesignInstance) iter.nextElement();

				AssemblyInstance lowestAssembly =
					context.findLowestCommonAssembly(assembly, component);
				if (lowestAssembly != null && lowestAssembly.Equals(assembly))
				{
					deleteInstances.add(component);
				}
			}

			for (ForwardIterator iter = deleteInstances.start();
				!iter.atEnd(); )
			{
				components.remove((DesignInstance) iter.nextElement());
			}
		}

		/// <summary>
		/// A part maps to its member, and an assembly maps through getMember(true), skipping a null
		/// result. Other items are dropped.
		/// </summary>
		private Sequence getMembersFromDesignInstances(Sequence instances)
		{
			Sequence members = new Array();
			for (ForwardIterator iter = instances.start(); !iter.atEnd(); )
			{
				object item = iter.nextElement();
				if (item is PartInstance)
				{
					members.add(((PartInstance) item).getMember());
				}
				else if (item is AssemblyInstance)
				{
					AssemblyInstance instance = (AssemblyInstance) item;
					IMember assembly = instance.getMember(true);
					if (assembly != null)
					{
						members.add(assembly);
					}
				}
			}
			return members;
		}

		/// <summary>
		/// Members the context cannot find as design instances are left out, so the result can be
		/// shorter than the input.
		/// </summary>
		private Sequence getDesignInstancesFromMembers(Sequence members)
		{
			DesignContext context = getContext();

			Sequence instances = new Array();
			for (ForwardIterator iter = members.start(); !iter.atEnd(); )
			{
				object candidate = iter.nextElement();
				if (candidate is IMember)
				{
					DesignInstance instance =
						context.findTargetDesign((IMember) candidate);
					if (instance != null)
					{
						instances.add(instance);
					}
				}
			}
			return instances;
		}

		/// <summary>
		/// A candidate counts as present if it equals a listed part, or if a listed assembly is its
		/// lowest common assembly with that assembly.
		/// </summary>
		private bool isDesignPresentInComponents(
			DesignInstance candidate)
		{
			for (ForwardIterator iter = components.start(); !iter.atEnd(); )
			{
				DesignInstance component = (DesignInstance) iter.nextElement();
				if (component is PartInstance)
				{
					if (component.Equals(candidate))
					{
						return true;
					}
				}
				else if (component is AssemblyInstance)
				{
					AssemblyInstance lowestAssembly =
						getContext().findLowestCommonAssembly(component, candidate);
					if (lowestAssembly != null && lowestAssembly.Equals(component))
					{
						return true;
					}
				}
			}
			return false;
		}

		private bool isOffsetValid()
		{
			return offset != null && offset.isValid() &&
				BoundsChecker.checkDistance(offset.getDouble());
		}

		/// <summary>
		/// In a part design the list is reset to just that part. In a boolean context, unlisted
		/// parts and picked topology (stored as its part) are added unless their inclusion is a
		/// blank part. Otherwise, design instances in the current edit that are not already covered
		/// are added, and an added assembly first removes the components it contains.
		/// </summary>
		private void updateSelection(Selection selection)
		{
			DesignInstance currentDesign = getContext().getCurrentDesign();

			if (currentDesign is PartInstance)
			{
				components.clear();
				components.add(currentDesign);
				return;
			}

			Sequence selectedElements = selection.getSelectedElements();
			if (selectedElements != null)
			{
				Enumeration iter = selectedElements.elements();
				while (iter.hasMoreElements())
				{
					object item = iter.nextElement();

					if (getContext().getIsDesignBooleanContext())
					{
						IDesignMember member = null;
						object selected = item;
						if (item is PartInstance &&
							!components.contains(item))
						{
							member = ((PartInstance) item).getMember();
						}
						else if (item is TopologyInstance)
						{
							selected = ((TopologyInstance) item).getPart();
							member = ((TopologyInstance) item).getPart().getMember();
						}

						if (member != null)
						{
							IDesignInclusion candidate =
                                member.getInclusion();
							if (!candidate.isBlankPart())
							{
								setCurrentInterestArea(
									SELECT_PART_OR_SUBASSEMBLY);
								components.add(selected);
								inputChanged = true;
							}
						}
					}
					else
					{
						bool partOfBlankEdit = DesignContext
							.isPartOfCurrentEdit(item);

						if (partOfBlankEdit &&
							(item is DesignInstance) &&
							!isDesignPresentInComponents((DesignInstance) item))
						{
							if (item is AssemblyInstance)
							{
								deleteComponentsContainedInAssemblyInstance(
									(AssemblyInstance) item);
							}
							components.add(item);
							inputChanged = true;
							setCurrentInterestArea(SELECT_PART_OR_SUBASSEMBLY);
						}
					}
				}
			}
		}

		/// <summary>
		/// Design instances pass through as components. Planes, and topology with a normal plane
		/// that is not an edge, become the section plane. Mating picks become their owner while
		/// components are being chosen. Everything else yields null.
		/// </summary>
		private sealed class PlaneSelectionRebroadcaster
			: SelectionRebroadcaster
		{
			private SectioningMediator mediator;

			public PlaneSelectionRebroadcaster(SectioningMediator mediator)
				: base(mediator)
			{
				this.mediator = mediator;
			}

			public override object rebroadcastObject(object candidate)
			{
				if (candidate is DesignInstance)
				{
					mediator.setCurrentInterestArea(SELECT_PART_OR_SUBASSEMBLY);
					return candidate;
				}
				else if (candidate is PlaneInstance)
				{
					mediator.setCurrentInterestArea(FACE_BASED_SECTIONING_PLANE);
					// Only a different plane marks the input as changed.
					if (!candidate.Equals(mediator.plane))
					{
						mediator.plane = candidate;
						mediator.inputChanged = true;
					}
					return candidate;
				}
				else if ((candidate is MatingInstance) &&
					(mediator.getCurrentInterestArea() ==
						SELECT_PART_OR_SUBASSEMBLY))
				{
					return ((MatingInstance) candidate).getOwner();
				}
				else if (candidate is TopologyInstance)
				{
					ITopologyObject topology =
						((TopologyInstance) candidate).getTopology();
					// Edges are refused even if they report a normal plane.
					if ((topology is IGeometrySource)
						&& ((IGeometrySource) topology).hasNormalPlane()
						&& !(topology is IEdge))
					{
						mediator.setCurrentInterestArea(FACE_BASED_SECTIONING_PLANE);
						if (!candidate.Equals(mediator.plane))
						{
							mediator.plane = candidate;
							mediator.inputChanged = true;
						}
						return candidate;
					}
					else
					{
						return null;
					}
				}
				else
				{
					return null;
				}
			}
		}
	}
}

/*
 * Tracks a seed face and a set of no-cross faces for a topology pattern operation, and derives
 * from them the faces and edges of the pattern bump when asked. The bump faces, bump edges and
 * their face instances are cached in fields that are set to null whenever the seed or the no-cross
 * list changes. The getters then rebuild them lazily through generateBumpTopology. Selections
 * reach the mediator through processSelectedObjects, keyed by interest area, or from an existing
 * operation through updateCurrentOperation. A nested predicate, registered with the design context
 * while the mediator is active, filters rollover candidates by their owner.
 */
using System;
using System.Runtime.CompilerServices;
using com.renvonix.geometry;
using com.renvonix.topology;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using Array = com.fenvovio.jgl.Array;
using Enumeration = java.util.Enumeration;


namespace com.renvonix.design.client
{
	public abstract class TopologyPatternMediator : DesignStateMediator
	{
		public static readonly InterestArea NO_CROSS_FACES = new InterestArea("NO_CROSS_FACES");

		public static InterestArea SEED_FACE = new InterestArea("SEED_FACE");

		public static InterestArea UNSPECIFIED_AREA = new InterestArea("UNSPECIFIED_AREA");

		/// <summary>
		/// Null means there is no seed; canCommit, getBumpEdges and generateBumpTopology all test
		/// it. The field is only assigned in setSeedFaceInstance, which also drops the cached bump
		/// data.
		/// </summary>
		private FaceInstance seedFaceInstance;

		/// <summary>
		/// Cached result of generateBumpTopology; null means stale and triggers a rebuild on the
		/// next getter call.
		/// </summary>
		private Sequence bumpFaces;

		/// <summary>
		/// Cached instance lookups for the bump faces, built by getBumpFaceInstances and reset to
		/// null whenever bumpFaces is reset.
		/// </summary>
		private Sequence bumpFaceInstances;

		private Sequence bumpEdges;

		/// <summary>
		/// Faces the bump must not cross; generateBumpTopology passes their sources to
		/// getPatternBump.
		/// </summary>
		private Sequence noCrossFaceInstances = new Array();

		private bool checkResults = true;

		/// <summary>
		/// Lazily built map from edge state ID to edge; it stays null while the current design is
		/// not a part or has no solid body, so the next call tries again.
		/// </summary>
		private HashMap edgeMap = null;

		private UnaryPredicate rolloverCallback;

		private bool changed = true;

		/// <summary>
		/// The rollover filter is created once here, so onDeactivate removes the same instance that
		/// onActivate added.
		/// </summary>
		public TopologyPatternMediator(DesignContext context, java.lang.Class validClass) : base(context, validClass)
		{
			rolloverCallback = new TopologyPatternMediator.RolloverFilter(this);
		}

		public override bool canCommit()
		{
			bool result;
			if (seedFaceInstance == null)
			{
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}

		public virtual MatingInstance getSeedFace()
		{
			return seedFaceInstance;
		}


		public virtual Sequence getNoCrossFaceInstances()
		{
			object clone = noCrossFaceInstances.MemberwiseClone();
			return (Sequence)clone;
		}

		public virtual bool getCheckResults()
		{
			return checkResults;
		}

		public virtual void setCheckResults(bool bTarget)
		{
			checkResults = bTarget;
		}

		/// <summary>
		/// Unions the extents of every bump edge, starting from a default ExtentXYZ; with no seed
		/// getBumpEdges is empty and that default is returned unchanged.
		/// </summary>
		public virtual ExtentXYZ getFeatureExtents()
		{
			Sequence bumpEdges = getBumpEdges();
			ExtentXYZ extentXYZ = new ExtentXYZ();
			ForwardIterator forwardIterator = bumpEdges.start();
			while (!forwardIterator.atEnd())
			{
				extentXYZ = extentXYZ.add(((IEdge)forwardIterator.get()).getExtents());
				((InputIterator)forwardIterator).advance();
			}
			return extentXYZ;
		}

		/// <summary>
		/// Maps each mating instance to its source, keeping order and duplicates; this turns the
		/// no-cross instances into the face sources getPatternBump takes.
		/// </summary>
		public static Sequence getSourceFromInstances(Sequence matingInstances)
		{
			Sequence sequence = new Array();
			ForwardIterator forwardIterator = matingInstances.start();
			while (forwardIterator.hasMoreElements())
			{
				MatingInstance matingInstance = (MatingInstance)forwardIterator.get();
                sequence.add(matingInstance.getSource());
				((InputIterator)forwardIterator).advance();
			}
			return sequence;
		}

		/// <summary>
		/// Without a seed a fresh, uncached empty Array is returned and no topology is generated;
		/// otherwise the first call builds and caches both faces and edges.
		/// </summary>
		public virtual Sequence getBumpEdges()
		{
			if (seedFaceInstance == null)
				return new Array();
			else if (bumpEdges == null)
			{
				generateBumpTopology();
				return bumpEdges;
			}
			else
				return bumpEdges;
		}

		public virtual int getNumberBumpFaces()
		{
			return getBumpFaces().size();
		}

		/// <summary>
		/// Unlike getBumpEdges this does not test the seed; without one, generateBumpTopology
		/// simply caches empty sequences.
		/// </summary>
		public virtual Sequence getBumpFaces()
		{
			if (bumpFaces == null)
			{
				generateBumpTopology();
				return bumpFaces;
			}
			else
				return bumpFaces;
		}

		/// <summary>
		/// Built once per cache lifetime: each bump face is looked up through findTargetInstance
		/// and faces without an instance are skipped, so the result can be shorter than
		/// getNumberBumpFaces.
		/// </summary>
		public virtual Sequence getBumpFaceInstances()
		{
			Sequence sequence;
			if (bumpFaceInstances != null)
			{
				sequence = bumpFaceInstances;
			}
			else
			{
				bumpFaceInstances = new Array();
				// Called for its side effect of filling bumpFaces, which the loop below reads
				// directly.
				getBumpFaces();
				ForwardIterator forwardIterator = bumpFaces.start();
				while (forwardIterator.hasMoreElements())
				{
					IFace face = (IFace)forwardIterator.get();
					FaceInstance faceInstance = (FaceInstance)findTargetInstance(null, face);
					if (faceInstance != null)
					{
                        bumpFaceInstances.add(faceInstance);
					}
					((InputIterator)forwardIterator).advance();
				}
				sequence = bumpFaceInstances;
			}
			return sequence;
		}

		/// <summary>
		/// Both caches are replaced before the seed test, so a missing seed or a seed without a
		/// source face leaves them empty rather than null.
		/// </summary>
		private void generateBumpTopology()
		{
			bumpFaces = new Array();
			bumpEdges = new Array();
			if (seedFaceInstance != null)
			{
				IFace face = (IFace)seedFaceInstance.getSource();
				if (face != null)
				{
					Sequence sourceFromInstances = getSourceFromInstances(noCrossFaceInstances);
					bumpFaces = face.getPatternBump(sourceFromInstances);
					ForwardIterator forwardIterator = bumpFaces.start();
					while (forwardIterator.hasMoreElements())
					{
						IFace face2 = (IFace)forwardIterator.get();
						Sequence edges = face2.getEdges();
						ForwardIterator forwardIterator2 = edges.start();
						while (forwardIterator2.hasMoreElements())
						{
							IEdge edge = (IEdge)forwardIterator2.get();
							// An edge shared by two bump faces is added only once; contains is a
							// linear scan, so this step grows quadratically with the number of
							// edges.
							if (!bumpEdges.contains(edge))
							{
                                bumpEdges.add(edge);
							}
							((InputIterator)forwardIterator2).advance();
						}
						((InputIterator)forwardIterator).advance();
					}
				}
			}
		}

		[JavaFlags(4)]
		public virtual void clearNoCrossFaceInstances()
		{
            // Clearing the list invalidates all three caches, because the bump is computed from
            // it.
            noCrossFaceInstances.clear();
			bumpFaces = null;
			bumpEdges = null;
			bumpFaceInstances = null;
			changed = true;
		}

		public virtual void clearSeed()
		{
			setSeedFaceInstance(null);
			changed = true;
		}

		/// <summary>
		/// Only a different instance resets the caches, so setting the same seed again keeps the
		/// computed bump.
		/// </summary>
		private void setSeedFaceInstance(FaceInstance targetFaceInstance)
		{
			if (targetFaceInstance != seedFaceInstance)
			{
				seedFaceInstance = targetFaceInstance;
				bumpFaces = null;
				bumpEdges = null;
				bumpFaceInstances = null;
			}
		}

		[JavaFlags(4)]
		public virtual void clearData()
		{
			// Resets the seed, the no-cross list and the edge map together; unlike clearSeed it
			// leaves the changed flag alone.
			setSeedFaceInstance(null);
            noCrossFaceInstances.clear();
			if (edgeMap != null)
			{
				((Container)edgeMap).clear();
			}
			edgeMap = null;
		}

		[JavaFlags(4)]
		public override void onActivate()
		{
			base.onActivate();
			DesignContext context = getContext();
			// The rollover filter stays registered for as long as the mediator is active.
			context.addSelectionFilterCallback(rolloverCallback);
			changed = true;
		}

		[JavaFlags(4)]
		public override void onDeactivate()
		{
			// Data is cleared before the filter is unregistered and before the base class
			// deactivates.
			clearData();
			changed = true;
			getContext().removeSelectionFilterCallback(rolloverCallback);
			base.onDeactivate();
		}

		public override void removeAll()
		{
			base.removeAll();
		}

		[JavaFlags(4)]
		public virtual void setNoCrossFaceInstances(Sequence faceInstances)
		{
			// Clearing first also drops the cached bump, so the copy replaces the list instead of
			// extending it.
			clearNoCrossFaceInstances();
			Copying.copy(faceInstances, noCrossFaceInstances);
		}

		public virtual bool featuresChanged()
		{
			return changed;
		}

		private HashMap getEdgeMap()
		{
			if (edgeMap != null)
			{
				return edgeMap;
			}
			else
			{
				IDesign design = getContext().getCurrentDesign().getDesign();
				if (design is IDesignPart)
				{
					IDesignPart iDesignPart = (IDesignPart)design;
					ISolidBody solidBody = iDesignPart.getSolidBody();
					if (solidBody != null)
					{
						Sequence sequence = solidBody.getEdges();
						edgeMap = new HashMap(true);
						ForwardIterator forwardIterator = sequence.start();
						while (!forwardIterator.atEnd())
						{
							// The loop relies on nextElement to move the iterator, since there is
							// no separate advance call.
							IEdge edge = (IEdge)forwardIterator.nextElement();
							// Each edge is keyed by its state ID, boxed as java.lang.Integer.
							edgeMap.add(new java.lang.Integer(edge.getStateID()), edge);
						}
					}
				}
				return edgeMap;
			}
		}

		/// <summary>
		/// Returns the items to highlight for an interest area. The seed area gives the bump face
		/// instances and the no-cross area gives the no-cross instances. A one-element sequence
		/// holding null is returned when the no-cross list is empty or the area is any other.
		/// </summary>
		public virtual Sequence getSelectedItems(InterestArea targetInterestArea)
		{
			Sequence sequence = new Array();
			if (targetInterestArea == SEED_FACE)
			{
				sequence = new Array((Array)getBumpFaceInstances());
			}
			else if (targetInterestArea == NO_CROSS_FACES)
			{
				if (noCrossFaceInstances.size() == 0)
				{
                    sequence.add(null);
				}
				else
				{
					Copying.copy(noCrossFaceInstances, sequence);
				}
			}
			else
			{
                sequence.add(null);
			}
			return sequence;
		}

		[JavaFlags(4)]
		public virtual MatingInstance findTargetInstance(IDesignMember designMember, object target)
		{
			MatingInstance matingInstance = null;
			if (target != null)
			{
				DesignContext context = getContext();
				matingInstance = (MatingInstance)context.findTarget(designMember, target);
			}
			return matingInstance;
		}

		[JavaFlags(4)]
		public override void updateCurrentOperation()
		{
			TopologyPatternMediator topologyPatternMediator = this;
			ITopologyPatternOperation iTopologyPatternOperation = (ITopologyPatternOperation)topologyPatternMediator.getCurrentOperation();
			// The check-results flag is taken from the operation before the seed and no-cross
			// faces are read.
			checkResults = iTopologyPatternOperation.getCheckResults();
			java.lang.System.@out.println("updateCurrentOperation()");
			if (checkResults)
			{
				java.lang.System.@out.println("  checkResults = true");
			}
			else
			{
				java.lang.System.@out.println("  checkResults = false");
			}
			IFace iFace = iTopologyPatternOperation.getSeedFace();
			// The operation's seed face is mapped back to its instance and selected in the
			// context; a failed lookup sets the seed to null.
			topologyPatternMediator.setSeedFaceInstance((FaceInstance)findTargetInstance(null, iFace));
			topologyPatternMediator.getContext().select(seedFaceInstance);
			Sequence noCrossFaces = iTopologyPatternOperation.getNoCrossFaces();
			ForwardIterator forwardIterator = noCrossFaces.start();
			// Adds to the current no-cross list without clearing it first, and lookups that find
			// nothing are skipped.
			while (forwardIterator.hasMoreElements())
			{
				object noCrossFace = forwardIterator.get();
				MatingInstance matingInstance = findTargetInstance(null, noCrossFace);
				if (matingInstance != null)
				{
                    noCrossFaceInstances.add(matingInstance);
				}
				((InputIterator)forwardIterator).advance();
			}
		}

		public virtual void processSelectedObjects(Sequence selectedObjects, InterestArea interestArea)
		{
			TopologyPatternMediator topologyPatternMediator = this;
			// For the seed area, a null or empty selection clears the seed. Otherwise only a
			// FaceInstance at the front is taken, and any other front object leaves the seed as it
			// was.
			if (interestArea == SEED_FACE)
			{
				if (selectedObjects == null || selectedObjects.isEmpty())
				{
					topologyPatternMediator.setSeedFaceInstance(null);
					return;
				}
				object firstSelected = selectedObjects.front();
				if (firstSelected is FaceInstance)
				{
					topologyPatternMediator.setSeedFaceInstance((FaceInstance)selectedObjects.front());
				}
			}
			if (interestArea == NO_CROSS_FACES)
			{
				// A null or empty selection leaves the no-cross list untouched, whereas the same
				// input clears the seed in the seed area.
				if (selectedObjects == null)
					return;
				if (selectedObjects.isEmpty())
					return;
                // The list and all caches are reset before refilling, and only FaceInstance items
                // are kept, so a selection without any of them ends with an empty list.
                noCrossFaceInstances.clear();
				bumpFaces = null;
				bumpEdges = null;
				bumpFaceInstances = null;
				ForwardIterator forwardIterator = selectedObjects.start();
				while (forwardIterator.hasMoreElements())
				{
					object selectedObject = forwardIterator.get();
					if (selectedObject is FaceInstance)
					{
                        noCrossFaceInstances.add(selectedObject);
					}
					((InputIterator)forwardIterator).advance();
				}
			}
		}

		/// <summary>
		/// Selection filter used for rollover. In interest areas other than the seed and no-cross
		/// areas, a mating instance whose owner is not the current design is rejected. Every other
		/// candidate passes, as does every candidate while either of those two areas is current.
		/// </summary>
		[InnerAttribute]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryPredicate;")]
		[JavaFlags(32)]
		public class RolloverFilter : UnaryPredicate
		{
			[JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private TopologyPatternMediator mediator;

			public virtual bool execute(object candidate)
			{
				TopologyPatternMediator topologyPatternMediator = mediator;
				InterestArea interestArea = topologyPatternMediator.getCurrentInterestArea();
				if (interestArea != NO_CROSS_FACES && interestArea != SEED_FACE && candidate is MatingInstance)
				{
					MatingInstance matingInstance = (MatingInstance)candidate;
					object owner = matingInstance.getOwner();
					DesignInstance currentDesign = topologyPatternMediator.getContext().getCurrentDesign();
					if (owner != currentDesign)
					{
						return false;
					}
				}
				return true;
			}

			public RolloverFilter(TopologyPatternMediator u)
			{
				mediator = u;
				if (u == null)
				{
					ObjectImpl.getClass(u);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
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
	}
}

#region Using directives

using System;
using vjslib = com.ms.vjsharp;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.utils;
using com.renvonix.topology;
using com.renvonix.geometry;

using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
using Array = com.fenvovio.jgl.Array;

#endregion

namespace com.renvonix.design.client
{
	public sealed class RemoveFaceMediator : /* package */ TopologyMediator
	{
		private bool updatingSelection;
		private bool enableRecognition;
		private bool pocketRecognition;
		private bool filletsRecognition;
		private bool isObservingCurrentSelection;
		private double controlRadius;

		/* package */
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public Sequence removeFaces;

		/* package */
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public Sequence planarFaces;

		private UnaryPredicate rolloverCallback;

		/* package */
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public RemoveFaceMediator(DesignContext context) : 
			base(context, java.lang.Class.FromType(typeof(IRemoveFaceOperation)))
		{
			// these fields are initialized here for a reason -- should not be removed.
			// vj# messes up initialization when putting them in the declarations.
			updatingSelection = false;
			enableRecognition = false;
			pocketRecognition = false;
			filletsRecognition = false;
			isObservingCurrentSelection = false;
			controlRadius = -1.0;

			removeFaces = new Array();
			planarFaces = new Array();

			rolloverCallback = new /* package */ SelectionFilterCallback(this);
		}

		// implements INewTopologyHost
		public /* package */ override bool isTopologyValid()
		{
			Sequence topologyObjects = getTopologyObjects();

			if (topologyObjects.isEmpty())
			{
				return false;
			}

			ForwardIterator iter = topologyObjects.start();

			while (!iter.atEnd())
			{
				object o = iter.nextElement();

				// A single non-face object makes the whole topology invalid.
				if (!(o is FaceInstance))
				{
					// we accept faces only
					return false;
				}

				// Faces with a surface are pulled out of the current selection as a side effect,
				// yet the topology still reports valid as long as every object is a FaceInstance.
				if (((FaceInstance) o).getSurface() != null)
				{
					this.getContext().getCurrentSelection().remove(o);
				}
			}

			return true;
		}

		public /* package */ override bool canCommit()
		{
			return base.canCommit() && isTopologyValid();
		}

		public /* package */ Sequence getRemoveFaces()
		{
			return removeFaces;
		}

		public /* package */ bool isEnableRecognition()
		{
			return this.enableRecognition;
		}

		public /* package */ void setIsEnableRecognition(bool isEnableRecognition)
		{
			this.enableRecognition = isEnableRecognition;
		}

		public /* package */ bool isPocketRecognition()
		{
			return this.pocketRecognition;
		}

		public /* package */ void setIsPocketRecognition(bool isPocketRecognition)
		{
			this.pocketRecognition = isPocketRecognition;
		}

		public /* package */ bool isFilletsRecognition()
		{
			return this.filletsRecognition;
		}

		public /* package */ void setIsFilletsRecognition(bool isFilletsRecognition)
		{
			this.filletsRecognition = isFilletsRecognition;
		}

		// implements TopologyMediator
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override string getPrefixName()
		{
			return LString.getLocalizedString("LopRemoveFace");
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override ITopologyOperation newOperation()
		{
			return getFactory().newRemoveFaceOperation(getAssumedTopology());
		}

		// implements Mediator
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onActivate()
		{
			base.onActivate();

			isObservingCurrentSelection = true;
			getContext().addSelectionFilterCallback(rolloverCallback);
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onDeactivate()
		{
			// Observation stops and the filter is dropped before the lists are cleared, so
			// clearing them cannot trigger selection handling.
			isObservingCurrentSelection = false;
			getContext().removeSelectionFilterCallback(rolloverCallback);

			removeFaces.clear();
			planarFaces.clear();

			enableRecognition = false;
			pocketRecognition = false;
			filletsRecognition = false;

			base.onDeactivate();
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void onPostCommitReset()
		{
			// The lists are cleared before the base reset and the highlight, so the selection is
			// left empty after a commit.
			removeFaces.clear();
			planarFaces.clear();
			base.onPostCommitReset();
			highlightCurrentFocus();
			noteChanges();
		}

		// implements TopologyMediator
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void updateCurrentOperation()
		{
			IRemoveFaceOperation ro = (IRemoveFaceOperation)
				getCurrentOperation();

			// The lists are rebuilt from the operation's targets. planarFaces is emptied, so
			// toggle state for planar seeds does not survive a preview update.
			removeFaces.clear();
			planarFaces.clear();
			Copying.copy(getTopologyInstances(ro.getTargets()), removeFaces);
		}

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public override void updatePreviewOperation()
		{
			// Parameters are pushed before the faces are read back from the current operation.
			setParameters();
			this.updateCurrentOperation();
			noteChanges();
		}

		public /* package */ Sequence recognizeFilletChain(Sequence seedFaceInstances)
		{
			// The first fillet examined (in isRadiusConsistent or isFillet) fixes the control
			// radius, and later faces must match it within 0.000001. Resetting it here stops a
			// radius from an earlier recognition from leaking into this chain.
			controlRadius = -1.0;

			DesignInstance designInstance = getContext().getCurrentDesign();

			Sequence chainedSeedFaces = new Array();
			Sequence recognized = new Array();

			if (!designInstance.isPart())
			{
				return recognized;
			}

			PartInstance partInstance = (PartInstance)designInstance;

			ForwardIterator iter = seedFaceInstances.start();

			while (!iter.atEnd())
			{
				FaceInstance faceInstance = (FaceInstance)iter.nextElement();
				IFace currentSeedFace = (IFace)faceInstance.getSource();
				Sequence currentFifo = new Array();
				Sequence previoulyProcesedFaces = new Array();

				currentFifo.pushFront(currentSeedFace);
				previoulyProcesedFaces.pushFront(currentSeedFace);

				if ((currentSeedFace != null) && isFillet(currentSeedFace))
				{
					chainedSeedFaces.pushFront(currentSeedFace);
				}
				else if ((currentSeedFace != null) && currentSeedFace.hasNormalPlane())
				{
					// A seed face that has a normal plane ends the whole call here with that
					// face's own neighbours. Any later seeds in the sequence are never looked at.
					return recognizeFilletOnFace(currentSeedFace);
				}

				// Breadth walk over fillet faces only. Each neighbour across an edge is visited
				// once (previoulyProcesedFaces), and it is queued only if it is a fillet that
				// compare() accepts against the face it was reached from.
				while (!currentFifo.isEmpty())
				{
					currentSeedFace = (IFace)currentFifo.popFront();

					if ((currentSeedFace != null) && isFillet(currentSeedFace))
					{
						Sequence inspectEdgesFifo = currentSeedFace.getEdges();
						ForwardIterator iterEdge = inspectEdgesFifo.start();

						while (!iterEdge.atEnd())
						{
							IEdge currentSeedEdge = (IEdge)iterEdge.nextElement();

							Sequence faces = currentSeedEdge.getFaces();
							// getFaces on an edge lists both faces sharing it; dropping the
							// current face leaves the one across the edge.
							faces.remove(currentSeedFace);

							if (!faces.isEmpty())
							{
								IFace nextFace = (IFace)faces.front();

								if (!previoulyProcesedFaces.contains(nextFace))
								{
									previoulyProcesedFaces.add(nextFace);

									if (isFillet(nextFace))
									{
										if (compare(currentSeedFace, nextFace))
										{
											if (!chainedSeedFaces.contains(nextFace))
											{
												chainedSeedFaces.add(nextFace);

												if (!currentFifo.contains(nextFace))
												{
													currentFifo.pushFront(nextFace);
												}
											}
										}
									}
								}
							}
						}
					}

					// Also removes any duplicate entry of the face just popped, so it is not
					// expanded twice.
					currentFifo.remove(currentSeedFace);
				}
			}

			// The walk works on source IFace objects. They are mapped back to this part's
			// FaceInstance objects, and any that have no face instance are left out.
			ForwardIterator iter2 = chainedSeedFaces.start();

			while (!iter2.atEnd())
			{
				ITopologyObject o = (ITopologyObject) iter2.nextElement();

				TopologyInstance partInstanceFace = partInstance.findTopologyInstance(o);

				if ((partInstanceFace != null) && (partInstanceFace is FaceInstance))
				{
					recognized.add(partInstanceFace);
				}
			}

			return recognized;
		}

		public override bool IsObserving()
		{
			return this.isObservingCurrentSelection;
		}

		public override void observeSelection(Selection selection, Object argument)
		{
			if (IsObserving())
			{
				if (updatingSelection)
				{
					return;
				}

				Sequence elements = selection.getSelectedElements();
				Set removedElements = selection.getRemovedElements();
				Set addedElements = selection.getAddedElements();

				if ((elements == null) || (removedElements == null) ||
					(addedElements == null))
				{
					return;
				}

				InterestArea currentArea = this.getCurrentInterestArea();
				
				if (enableRecognition)
				{
					if (pocketRecognition || filletsRecognition)
					{
						// we are selecting automatic recognition
						if (!elements.isEmpty() && !(elements.front() is FaceInstance))
						{                          
							// at this level, elements should contain
							// only instances of topological faces (FaceInstance)
							// assuming that only faces can be selected
							// on 3DView (there is no extra action done in 
							// ScreenManager2).
							// otherwise, we should protect this query
							highlightCurrentFocus();
						}
						else
						{
							// A removal is handled before an addition, so a change that both
							// removes and adds processes only the removed face.
							if (!removedElements.isEmpty())
							{
								processFeatureSelection(removedElements);
							}
							else
							{
								if (!addedElements.isEmpty())
								{
									// assuming that the pocket is independant from contexte
									processFeatureSelection(addedElements);
								}
							}
						}

						noteChanges();
						return;
					}
				}

				this.processSelectedObjects(elements, currentArea);
				noteChanges();
			}
		}

		// list of faces whos radius is identical to the radius of seedface.
		private Sequence recognizeFilletOnFace(IFace currentSeedFace)
		{
			DesignInstance designInstance = getContext().getCurrentDesign();

			Sequence chainedSeedFaces = new Array();
			Sequence recognized = new Array();

			if (!designInstance.isPart())
			{
				return recognized;
			}

			PartInstance partInstance = (PartInstance)designInstance;

			Sequence currentFifo = new Array();
			Sequence previoulyProcesedFaces = new Array();

			currentFifo.pushFront(currentSeedFace);
			previoulyProcesedFaces.pushFront(currentSeedFace);

			if ((currentSeedFace != null) && currentSeedFace.hasNormalPlane())
			{
				Sequence inspectEdgesFifo = currentSeedFace.getEdges();
				ForwardIterator iterEdge = inspectEdgesFifo.start();

				while (!iterEdge.atEnd())
				{
					IEdge currentSeedEdge = (IEdge)iterEdge.nextElement();

					Sequence faces = currentSeedEdge.getFaces();
					faces.remove(currentSeedFace);

					if (!faces.isEmpty())
					{
						IFace nextFace = (IFace)faces.front();

						if (!previoulyProcesedFaces.contains(nextFace))
						{
							previoulyProcesedFaces.add(nextFace);

							if (isFilletOnFace(nextFace))
							{
								if (!chainedSeedFaces.contains(nextFace))
								{
									chainedSeedFaces.add(nextFace);
								}
							}
						}
					}
				}

				// search also for chain-tangent face
				// each end of the edge may be chain with other faces
				Sequence vertices = currentSeedFace.getVertices();
				ForwardIterator vert = vertices.start();

				while (!vert.atEnd())
				{
					IVertex vertex = (IVertex) vert.nextElement();

					Sequence faces = vertex.getFaces();
					faces.remove(currentSeedFace);

					ForwardIterator iter3 = faces.start();

					while (!iter3.atEnd())
					{
						IFace nextFace = (IFace) iter3.nextElement();

						if (!previoulyProcesedFaces.contains(nextFace))
						{
							previoulyProcesedFaces.add(nextFace);

							if (isFilletOnFace(nextFace))
							{
								if (!chainedSeedFaces.contains(nextFace))
								{
									chainedSeedFaces.add(nextFace);
								}
							}
						}
					}
				}
			}

			ForwardIterator iter2 = chainedSeedFaces.start();

			while (!iter2.atEnd())
			{
				ITopologyObject o = (ITopologyObject) iter2.nextElement();

				TopologyInstance partInstanceFace = partInstance.findTopologyInstance(o);

				if ((partInstanceFace != null) && (partInstanceFace is FaceInstance))
				{
					recognized.add(partInstanceFace);
				}
			}

			return recognized;
		}

		// test a given face is a fillet on a non normal plane face
		private bool isFilletOnFace(IFace currentSeedFace)
		{
			// check face is attached to two non/palanar face user want
			// to create a fillet on (normal plane face) ... all over the seed radius
			if (isSimpleFillet(currentSeedFace))
			{
				if (!currentSeedFace.isFullCylinder())
				{
					return true;
				}
			}
			else if (!currentSeedFace.hasNormalPlane())
			{
				// all adjacent faces are planar, then this may be a fillet in that
				// we have three faces all tangent to an edge (approximatly sphere)
				// there is no real constraint about the relative orientation of those faces
				// although most of the circumstanciel case will match automatically
				// with planarAxis ... (i.e. cilynder axis with respect sketch plane 
				// of end of faces)
				bool allPlanar = true;

				Sequence edges = (currentSeedFace).getEdges();
				ForwardIterator iter = edges.start();

				while (!iter.atEnd())
				{
					IEdge currentSeedEdge = (IEdge)iter.nextElement();

					Sequence faces = currentSeedEdge.getFaces();
					faces.remove(currentSeedFace);

					if (!faces.isEmpty())
					{
						IFace nextFace = (IFace)faces.front();

						if (!(nextFace.isConical() || nextFace.isCylindrical() || nextFace.isToroidal()))
						{
							allPlanar = false;
						}
					}
				}

				return allPlanar;
			}

			return false;
		}

		// test the fillet is attached to non planar faces (or cylindrical ?)
		private bool isFillet(IFace currentSeedFace)
		{
			// check a face is an explictely defined fillet
			if (isSimpleFillet(currentSeedFace))
			{
				if (currentSeedFace.isFullCylinder())
				{
					return false;
				}

				// check it is atomic face, not part of a larger builing radius
				if (isRadiusConsistent(currentSeedFace))
				{
					return true;
				}
			}
			else if (!currentSeedFace.hasNormalPlane())
			{
				// all adjacent faces are planar, then this may be a fillet in that
				// we have three faces all tangent to an edge (approximatly sphere)
				// there is no real constraint about the relative orientation of those faces
				// although most of the circumstanciel case will match automatically
				// with planarAxis ... (i.e. cilynder axis with respect sketch plane 
				// of end of faces)
				bool allPlanar = true;
				double minRadius = -1.0;                                

				Sequence edges = (currentSeedFace).getEdges();
				ForwardIterator iter = edges.start();
				while (!iter.atEnd())
				{
					IEdge currentSeedEdge = (IEdge)iter.nextElement();

					Sequence faces = currentSeedEdge.getFaces();
					faces.remove(currentSeedFace);

					if (!faces.isEmpty())
					{
						IFace nextFace = (IFace)faces.front();

						if (!(nextFace.isConical() 
							|| nextFace.isCylindrical() || nextFace.isToroidal()))
						{
							allPlanar = false;
						}
						else
						{
							// the radius of the fillet should be the smallest chained
							// face radius, in it characteristic curve constant (i.e.
							// circle for sphere and cilynder, sum for cone, and minor
							// radius for torus)
							
							double nextRadius;

							if (nextFace.isToroidal())
							{
								nextRadius = Math.Abs(nextFace.getMinorRadius());
							}
							else
							{
								nextRadius = Math.Abs(nextFace.getMajorRadius());
							}

							// Keeps the smallest neighbour radius. For neighbours of radius 4, 2
							// and 6, minRadius ends at 2. -1 stands for "none seen yet".
							if (minRadius < 0.0)
							{
								minRadius = nextRadius;
							}
							else if (minRadius > nextRadius)
							{
								minRadius = nextRadius;
							}
						}
					}
				}

				// This sets controlRadius only when nothing has set it yet, so an earlier simple
				// fillet's radius wins.
				if (allPlanar && controlRadius < 0.0)
				{
					controlRadius = minRadius;
				}

				return allPlanar;
			}

			return false;
		}

		// test a face is simple fillet (cylinder/cone/torus)
		private bool isSimpleFillet(IFace currentSeedFace)
		{
			return currentSeedFace.isConical() || currentSeedFace.isCylindrical()
				|| currentSeedFace.isToroidal();
		}

		/// <summary>
		/// The first simple fillet seen sets controlRadius and passes. Every later one must have
		/// the same characteristic radius: the major radius for a cone or cylinder, the minor
		/// radius for a torus.
		/// </summary>
		private bool isRadiusConsistent(IFace currentSeedFace)
		{
			// call only for face hasNormalPlane false
			if (isSimpleFillet(currentSeedFace))
			{
				// radiuses not set, defined first
				
				double currentRadius;
				
				if (currentSeedFace.isToroidal())
				{
					currentRadius = Math.Abs(currentSeedFace.getMinorRadius());
				}
				else
				{
					currentRadius = Math.Abs(currentSeedFace.getMajorRadius());
				}

				if (controlRadius < 0.0)
				{
					controlRadius = currentRadius;

					return true;
				}

				// for torus there is two distance used to possibly set
				// the control radius ... the torus identifies two sections
				// : large one and small one ... we need the smallet if we
				// want to reduce this ... or the maximal, if we want to 
				// reduce the half torus
				if (currentSeedFace.isToroidal())
				{
					double distanceRadius = Math.Abs(currentSeedFace.getMinorRadius());
					double centerRadius = Math.Abs(currentSeedFace.getMajorRadius());
					double maxRadius = distanceRadius + centerRadius;

					if (Math.Abs(this.controlRadius - maxRadius) < 0.000001
						|| (Math.Abs(this.controlRadius - currentRadius) < 0.000001))
					{
						return true;
					}

					return false;
				}
				else
				{
					if (Math.Abs(controlRadius - currentRadius) < 0.000001)
					{
						return true;
					}

					return false;
				}
			}

			// not the right face, past
			return false;
		}

		/// <summary>
		/// Any pair not covered by the branches below, such as torus with torus or cone with
		/// anything, counts as matching.
		/// </summary>
		private bool compare(IFace currentSeedFace, IFace nextFace)
		{
			bool isFilletMatching = true;
                            
			// when next face is cylinder, we check there are axis collinear and opposite
			// orientation
			if (nextFace.isCylindrical() && currentSeedFace.isCylindrical())
			{             
				AxisXYZ cyl1 = nextFace.getAxis();
				AxisXYZ cyl2 = currentSeedFace.getAxis();

				// Two cylinders with parallel axes are rejected, as are two cylinders whose radii
				// differ by more than 0.000001.
				if (cyl1.isParallel(cyl2))
				{
					isFilletMatching = false;
				}
                                                                            
				if (Math.Abs(nextFace.getMajorRadius() 
					- currentSeedFace.getMajorRadius()) > 0.000001)
				{
					isFilletMatching = false;
				}
			}
				// when next face is torus ..., simple case will be consider (see lower case)
				
			// check inconsistance when mixin fillet type, one with ellipse/circle profile,
			// another with cylinder profile
			else if (currentSeedFace.isToroidal() && nextFace.isCylindrical())
			{
				double distanceRadius = Math.Abs(currentSeedFace.getMinorRadius());
				double centerRadius = Math.Abs(currentSeedFace.getMajorRadius());
				double maxRadius = distanceRadius + centerRadius;
				double minRadius = distanceRadius;
				double nextRadius = Math.Abs(nextFace.getMajorRadius());

				isFilletMatching = false;

				if (Math.Abs(minRadius - nextRadius) < 0.000001
					|| Math.Abs(maxRadius - nextRadius) < 0.000001)
				{
					isFilletMatching = true;
				}
			}
			else if (currentSeedFace.isCylindrical() && nextFace.isToroidal())
			{
				double distanceRadius = Math.Abs(nextFace.getMinorRadius());
				double centerRadius = Math.Abs(nextFace.getMajorRadius());
				double maxRadius = distanceRadius + centerRadius;
				double minRadius = distanceRadius;
				double currentRadius = Math.Abs(currentSeedFace.getMajorRadius());

				isFilletMatching = false;

				if (Math.Abs(currentRadius - minRadius) < 0.000001
					|| Math.Abs(currentRadius - maxRadius) < 0.000001)
				{
					isFilletMatching = true;
				}
			}
			else
			{
				isFilletMatching = true;
			}

			return isFilletMatching;
		}

		private Sequence recognizePocket(Sequence seedFaceInstances)
		{
			DesignInstance designInstance = getContext().getCurrentDesign();

			Sequence recognized = new Array();

			if (!designInstance.isPart())
			{
				return recognized;
			}

			PartInstance partInstance = (PartInstance)designInstance;

			ForwardIterator iter = seedFaceInstances.start();

			while (!iter.atEnd())
			{
				FaceInstance faceInstance = (FaceInstance)iter.nextElement();
				IFace currentSeedFace = (IFace) faceInstance.getSource();

				// check this face has pattern bump
				if (currentSeedFace != null)
				{
					Sequence cylinderVariants = new Array();
					// getPatternBump returns the pocket faces around the seed. The results from
					// all seeds are merged without duplicates.
					Sequence faces = currentSeedFace.getPatternBump(cylinderVariants);
					ForwardIterator iter2 = faces.start();

					while (!iter2.atEnd())
					{
						ITopologyObject o = (ITopologyObject) iter2.nextElement();

						TopologyInstance partInstanceFace = partInstance.findTopologyInstance(o);

						if (!recognized.contains(partInstanceFace))
						{
							recognized.add(partInstanceFace);
						}
					}
				}
			}

			return recognized;
		}
		
		private void processFeatureSelection(Set elements)
		{
			if (elements == null)
			{
				System.Console.WriteLine(" (1) process pocket selection, input elements are null ");
				return;
			}

			// Only a single added or removed face drives recognition. Empty or multi-element
			// changes are ignored apart from the console message.
			if (elements.isEmpty() || (elements.size() > 1))
			{
				System.Console.WriteLine(" (2) process pocket selection, size = " + elements.size());
				System.Console.WriteLine(" (2) process pocket selection, input elements are empty or muitlple");
				return;
			}

			Object firstElement = elements.start().nextElement();

			if (!(firstElement is FaceInstance))
			{
				return;
			}

			// there results are arrays of faces (i.e. possibility planar, one plane multiple, or prismatic faces)
			Sequence seedFaceInstances = new Array();
			Sequence recognized = new Array();
			// planar special case
			FaceInstance firstFace = (FaceInstance)elements.start().nextElement();
			IFace currentSeedFace = (IFace)firstFace.getSource();
			seedFaceInstances.add(firstFace);

			if (pocketRecognition)
			{
				recognized = recognizePocket(seedFaceInstances);
			}
			else if (filletsRecognition)
			{
				// gather adjacent fillets;
				recognized = recognizeFilletChain(seedFaceInstances);
			}

			// This toggles the recognized set. If the seed face is not yet recorded (in
			// planarFaces for a planar fillet seed, otherwise in removeFaces), the recognized
			// faces are added. If it is already recorded, they are removed.
			if ((filletsRecognition && currentSeedFace.hasNormalPlane() && !planarFaces.contains(firstFace))
				|| (filletsRecognition && ! currentSeedFace.hasNormalPlane() && !removeFaces.contains(firstFace))
				|| (pocketRecognition && !this.removeFaces.contains(firstFace)))
			{                 
				// process recognized seting the corresponding faces
				ForwardIterator buildIter = recognized.start();

				while (!buildIter.atEnd())
				{
					object fi = buildIter.nextElement();

					if (!removeFaces.contains(fi))
					{
						removeFaces.add(fi);
					}
				}

				// The seed is kept in planarFaces only when it is not itself part of the result,
				// as with a planar face whose neighbouring fillets were removed. This lets a
				// second pick of that face undo the first.
				if (!recognized.isEmpty() && !recognized.contains(firstFace))
				{
					planarFaces.add(firstFace);
				}
			}
			else
			{
				// process recognized, being unselect
				ForwardIterator buildIter = recognized.start();

				while (!buildIter.atEnd())
				{
					object fi = buildIter.nextElement();

					if (removeFaces.contains(fi))
					{
						removeFaces.remove(fi);
					}

				}

				if (!recognized.isEmpty() && !recognized.contains(firstFace))
				{
					planarFaces.remove(firstFace);
				}
			}
			
			highlightCurrentFocus();
		}

		private void processSelectedObjects(Sequence elements, InterestArea currentArea)
		{
			if (elements == null)
			{
				return;
			}

			// removeFaces is rebuilt from scratch when the selection is empty or starts with a
			// face. If it starts with anything else, the existing faces are kept and new faces are
			// appended.
			Object o = !elements.isEmpty() ? elements.front() : null;

			if ((o == null) || (o is FaceInstance))
			{
				removeFaces.clear();
			}

			ForwardIterator iter = elements.start();

			while (!iter.atEnd())
			{
				o = iter.nextElement();

				if (o is FaceInstance)
				{
					// store the current selection
					if (((FaceInstance)o).getSurface() == null)
					{
						removeFaces.add(o);
					}
					else
					{
						this.getContext().getCurrentSelection().remove(o);
					}
				}
			}

			highlightCurrentFocus();
		}

		private void highlightCurrentFocus()
		{
			// Raised while the selection is rewritten below, so that observeSelection returns at
			// once instead of treating this mediator's own selectAll or clear as a new user pick
			// and recursing.
			this.updatingSelection = true;

			InterestArea currentArea = getCurrentInterestArea();

			Sequence seq = new Array();
			Copying.copy(removeFaces, seq);

			// An empty removeFaces clears the visible selection instead of selecting nothing.
			if (seq.isEmpty())
			{
				getContext().getCurrentSelection().clear();
			}
			else
			{
				getContext().selectAll(seq, true);
			}

			// Must be reset after every rewrite; while it stays true, observeSelection ignores
			// every later user selection.
			this.updatingSelection = false;
		}

		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(32)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/fenvovio/jgl/UnaryPredicate;")]
		public class SelectionFilterCallback : UnaryPredicate
		{
			[com.ms.vjsharp.cor.JavaFlags(32770)]
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			private RemoveFaceMediator mediator;

			public virtual bool execute(object candidate)
			{
				// Mates owned by any design other than the current one are filtered out of
				// selection. Every other candidate passes.
				if (candidate is MatingInstance)
				{
					MatingInstance mate = (MatingInstance) candidate;

					if (mate.getOwner() != this.mediator.getContext().getCurrentDesign())
					{
						return false;
					}
				}

				return true;
			}

			public SelectionFilterCallback(RemoveFaceMediator owner)
			{
				this.mediator = owner;

				if (owner == null)
				{
					vjslib.lang.ObjectImpl.getClass(owner);
				}
			}

			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(4227077)]
			public virtual object MemberwiseClone()
			{
				vjslib.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[com.ms.vjsharp.cor.JavaFlags(4227073)]
			public override string ToString()
			{
				return vjslib.lang.ObjectImpl.jloToString(this);
			}
		}    
	}
}

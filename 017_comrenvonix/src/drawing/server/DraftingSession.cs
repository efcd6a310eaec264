/*
 * Runs editing inside one drawing view or sheet of a drawing, where a block definition holds
 * primitives projected from a 3D design and the dimensions placed on them. Undo, redo,
 * transactions, layers and observation notes all go to the owning drawing session, so every view
 * shares one change history. Each change is wrapped in an open/close transaction pair, and the
 * outermost pair adds markers that refresh the view's block extents on redo and undo. Projected
 * dimensions can drive design parameters, and dimensions whose geometry has disappeared are moved
 * to a red dissociated layer. The nested change items implement the undoable steps for moving
 * dimensions between views and removing decorators and dimensions.
 */
using com.renvonix.utils;
using com.renvonix.net;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.parametrics;
using com.renvonix.parametrics.server;
using com.renvonix.design;
using com.renvonix.design.server;
using com.renvonix.executive.locale;
using com.renvonix.topology;
using com.renvonix.design.ops;
using com.renvonix.geometry;
using com.renvonix.constraint;

using com.fenvovio.jgl;

namespace com.renvonix.drawing.server
{
	
	/// <summary>
	/// A session bound to one drawing session plus either a view or, when view is null, only a
	/// sheet. Most view-dependent methods check for a null view and fall back to the sheet,
	/// millimetres or identity values.
	/// </summary>
	public class DraftingSession : BlockDefinitionSession, IDraftingSession, IBlockDefinitionSessionReplicatedInternal
	{
		/// <summary>
		/// Id of the layer that holds dimensions which have lost their geometry; the layer is
		/// created on first use.
		/// </summary>
		private const int DISSOCIATED_LAYER_ID = -1001;
		/// <summary>
		/// Id of the layer that dimensions go back to once they are no longer dissociated.
		/// </summary>
		private const int DIMENSION_LAYER_ID = -4;
		/// <summary>
		/// Value of the circular dimension's diametric option that makes the parameter check
		/// compare against twice the dimension value instead of half.
		/// </summary>
		private const int DIAMETER_OPTION = 3;
		
		private DrawingSession drawingSession;
		private DrawingSheet sheet;
		private DrawingView view;
		private Sequence dimensions;
		
		public DraftingSession(DrawingSession drawingSession, DrawingSheet sheet, DrawingView view, BlockDefinition definition) : base(drawingSession, definition)
		{
			this.drawingSession = drawingSession;
			this.sheet = sheet;
			this.view = view;
		}
		
		public static DraftingSession newInstance(DrawingSession drawingSession, DrawingSheet sheet, DrawingView view, BlockDefinition definition)
		{
			return new DraftingSession(drawingSession, sheet, view, definition);
		}
		
		/// <summary>
		/// Undo and redo go to the drawing session, so a single history covers all views and sheets
		/// of the drawing.
		/// </summary>
		public override bool canRedo()
		{
			return drawingSession.canRedo();
		}
		
		public override bool canUndo()
		{
			return drawingSession.canUndo();
		}
		
		public override void redoChange()
		{
			drawingSession.redoChange();
		}
		
		public override void resetChanges()
		{
			drawingSession.resetChanges();
		}
		
		public override void undoChange()
		{
			drawingSession.undoChange();
		}
		
		/// <summary>
		/// Maps a dimension from another view's plane into this view's plane, wraps it as a block
		/// dimension and adds it to the view. The parameter is kept only when the transformed
		/// driver is a concrete Parameter; any other driver gives a dimension without one.
		/// </summary>
		public virtual IBlockDimension addDimension(PlaneXYZ sourceViewPlane, System.Object parameter, DimensionUV oldDimension)
		{
			DimensionUV dimension = view.transformProjectedDimension(view.getPlane(), sourceViewPlane, parameter, oldDimension);
			System.Object driver = dimension.getDriver();
			BlockDimension blockDimension = new BlockDimension(dimension, driver is Parameter ? (Parameter) driver : null);
			view.addDimension(blockDimension);
			return blockDimension;
		}
		
		/// <summary>
		/// Adds a dimension as it is, with no plane transform, after narrowing the remote reference
		/// to the local object; undoing a move uses this to put the original dimension back in its
		/// source view.
		/// </summary>
		public virtual void addDimension(IBlockDimension shiftingDimension)
		{
			BlockDimension dimension = (BlockDimension) Orb.getSingleton().narrow(shiftingDimension);
			view.addDimension(dimension);
		}
		
		public override void cancel()
		{
		}
		
		/// <summary>
		/// Cancelling also ends observation, but unlike closing it records no close marker.
		/// </summary>
		public override void cancelChangeTransaction()
		{
			drawingSession.cancelChangeTransaction();
			drawingSession.stopObserving(false);
		}
		
		/// <summary>
		/// The count still includes this transaction, so a count of 1 means the outermost one is
		/// closing, and only that one records the close marker. The marker must go in before
		/// recording stops.
		/// </summary>
		public override void closeChangeTransaction()
		{
			if ((drawingSession.countCurrentChangeTransactions() == 1))
			{
				drawingSession.recordSessionChange(new CloseTransactionChange(this));
			}
			drawingSession.stopRecordingAndObserving();
		}
		
		/// <summary>
		/// Base cleanup runs first while the references still exist; after that, every method that
		/// uses drawingSession needs it non-null, so this session cannot be used again.
		/// </summary>
		public override void closeSession()
		{
			base.closeSession();
			drawingSession = null;
			sheet = null;
			view = null;
			dimensions = null;
		}
		
		public override void commit()
		{
		}
		
		/// <summary>
		/// The deletion is recorded as one observed block, and the view extents are recomputed
		/// before recording stops so the new extents are part of the same change.
		/// </summary>
		public override void deleteObjects(Container collection, IBusyBodyContextObject busyBodyContextObj)
		{
			drawingSession.startRecordingAndObserving();
			base.deleteObjects(collection, busyBodyContextObj);
			if (view != null)
			{
				view.updateBlockDefinitionExtents();
			}
			drawingSession.stopRecordingAndObserving();
		}
		
		public override IBlockPrimitive findPrimitiveForObject(IRemote context, IRemote source, bool display, bool rememberAssociation, bool isHelper)
		{
			return null;
		}
		
		public virtual IDraftingComponent getActiveDraftingComponent()
		{
			return view != null ? view : sheet;
		}
		
		public virtual IDrawingSession getDrawingSession()
		{
			return drawingSession;
		}
		
		public override EntityLayerManager getEntityLayerManager()
		{
			return drawingSession.getEntityLayerManager();
		}
		
		public override BlockDefinitionLibrary getLibrary()
		{
			return drawingSession.getWorkspaceLocal().getOwnedDrawingLocal().getDefinitionsLocal();
		}
		
		public override int getModelUnitsIndex()
		{
			// With no view, the unit index is millimetres; this matches the factor of 1.0 that
			// getModelUnitConversionFactor returns in the same case.
			return (view == null ? DelimiterSet.getInternalUnitIndex(DelimiterSet.MILLIMETERS_STRING) : view.getDesignModelUnits());
		}
		
		public override double getModelUnitConversionFactor()
		{
			return view == null ? 1.0 : DelimiterSet.getUnitConversionFactor(view.getDesignModelUnits());
		}
		
		/// <summary>
		/// Picks the session that owns the value a dimension drives. Dimensions that are not
		/// projected from the design belong to the drawing session. A projected dimension gets the
		/// design session only if it has a parameter and the design session finds the very same
		/// parameter object by that name. A null dimension, a missing parameter or a name that
		/// finds a different object all give null.
		/// </summary>
		public override IEngineeringSession getParameterSession(IBlockDimension dimension)
		{
			IParameter parameter = null;
			System.Object driver;
			IDesignSession designSession;
			IEngineeringSession session;
			if (dimension != null)
			{
				if (dimension.isProjectedDesignDimension())
				{
					parameter = null;
					driver = dimension.getDimension().getDriver();
					// For a constraint driver the parameter is stored on the block dimension;
					// otherwise the driver may itself be the parameter.
					if (driver is IConstraintUV)
					{
						parameter = dimension.getParameter();
					}
					else
					{
						if (driver is IParameter)
						{
							parameter = (IParameter) driver;
						}
					}
					
					if (parameter != null)
					{
						designSession = getDesignSession();
						// The check compares references, not just names, so a parameter that only
						// shares a name with a design parameter is not treated as that parameter.
						if (designSession != null && (designSession.findParameter(parameter.getName()) == parameter))
						{
							session = designSession;
						}
						else
						{
							session = null;
						}
					}
					else
					{
						session = null;
					}
				}
				else
				{
					session = drawingSession;
				}
			}
			else
			{
				session = null;
			}
			return session;
		}
		
		public virtual IDrawingSheet getSheet()
		{
			return sheet;
		}
		
		public override TransformXYZ getTransform()
		{
			// Combines a scale by the view's unit-adjusted scale with a translation to the view's
			// projected world origin, lifted from UV into XYZ; with no view, the sheet uses the
			// identity.
			return view == null ? TransformXYZ.IDENTITY_TRANSFORM : TransformXYZ.newConcatenation(new TransformXYZ[] { TransformXYZ.newScale(view.getDesignUnitAdjustedScale()), TransformUV.newTranslation(view.getProjectedWorldOrigin()).asXYZ() });
		}
		
		public virtual IDrawingView getView()
		{
			return view;
		}
		
		public virtual PlaneXYZ getViewPlane()
		{
			// Needs a view; a sheet-only session has none to read.
			return view.getPlane();
		}
		
		public override bool isDeletionValid(System.Object @object)
		{
			return true;
		}
		
		public virtual bool isMarkupOnly()
		{
			return drawingSession.areAnyViewsMarkupOnly();
		}
		
		/// <summary>
		/// Colours every unresolved dimension cyan and restores the colour of all the others, so
		/// calling it again after resolving dimensions clears earlier marks.
		/// </summary>
		public virtual void markUnresolvedDimensions()
		{
			if (view != null)
			{
				Sequence unresolvedDimensions = view.getUnresolvedDimensions();
				int rgb;
				ForwardIterator it;
				BlockDimension blockDimension;
				DimensionUV dimension;
				EntityHeaderProperties headerProperties;
				EntityHeaderOverridable hasProperties;
				int originalColor;
				EntityLayer layer;
				EntityHeaderProperties overridable;
				if (unresolvedDimensions.size() > 0)
				{
					// Opaque cyan: the colour int with the alpha byte forced to full.
					rgb = ColorScheme.convertWFCColorToColorInt(com.ms.wfc.ui.Color.CYAN) | unchecked((int) 0xFF000000);
					it = unresolvedDimensions.start();
					while (!it.atEnd())
					{
						blockDimension = (BlockDimension) it.nextElement();
						dimension = blockDimension.getDimension();
						headerProperties = blockDimension.getHeaderProperties();
						hasProperties = headerProperties.getHeaderOverridable();
						
						// The colour from before marking comes from the layer when the header has
						// no override, otherwise from the override, which already remembers it;
						// that is why marking twice does not lose the true colour.
						originalColor = -1;
						
						if (hasProperties == null)
						{
							layer = getEntityLayerManager().getEntityLayerById(headerProperties.getLayerID());
							originalColor = layer.getColor();
						}
						else
						{
							originalColor = hasProperties.getOriginalColor();
						}
						
						// Header properties are copied and set back, not changed in place.
						overridable = headerProperties.copy();
						overridable.setColor(rgb);
						overridable.getHeaderOverridable().setOriginalColor(originalColor);
						blockDimension.setHeaderProperties(overridable);
					}
				}
				
				Sequence dims = getDefinition().getDimensions();
				ForwardIterator iteratorAll = dims.start();
				// This loop reads with get and moves with advance, while the loop above uses
				// nextElement, which reads and moves in one call.
				while (iteratorAll.hasMoreElements())
				{
					BlockDimension blockDim = (BlockDimension) iteratorAll.get();
					EntityHeaderProperties headerProp = blockDim.getHeaderProperties();
					EntityHeaderOverridable headerOver = headerProp.getHeaderOverridable();
					
					if ((!unresolvedDimensions.contains(blockDim)))
					{
						// Remove the markup coloring
						int origColor = -1;
						if (headerOver == null)
						{
							EntityLayer origLayer = getEntityLayerManager().getEntityLayerById(headerProp.getLayerID());
							origColor = origLayer.getColor();
						}
						else
						{
							origColor = headerOver.getOriginalColor();
						}
						
						// When the header has no override, the copy is set back with its colour
						// unchanged and the layer colour shows through.
						EntityHeaderProperties newProp = headerProp.copy();
						
						if (headerOver != null)
						{
							newProp.setColor(origColor);
							newProp.getHeaderOverridable().setOriginalColor(origColor);
						}
						
						blockDim.setHeaderProperties(newProp);
					}
					iteratorAll.advance();
				}
				
			}
		}
		
		/// <summary>
		/// Records the move as one undoable change; the real work is done in MoveDimensionChange.
		/// </summary>
		public virtual void moveDimension(IBlockDimension shiftingDimension, IDraftingSession sourceSession)
		{
			recordSessionChange(new MoveDimensionChange(this, sourceSession, shiftingDimension));
		}
		
		/// <summary>
		/// Only projected topology carries the view and member guid that the full overload needs;
		/// any other source fails an assertion and gives null.
		/// </summary>
		public override IBlockPrimitive newPrimitiveForObject(IRemote context, IRemote source, bool display, bool rememberAssociation, bool isHelper)
		{
			IBlockPrimitive result;
			if (source is IProjectedTopology)
			{
				IProjectedTopology projectedTopology = (IProjectedTopology) source;
				result = newPrimitiveForObject(context, source, projectedTopology.getDrawingView(), projectedTopology.getMemberGuid(), display, rememberAssociation, isHelper);
				
			}
			else
			{
				ErrorHandling.assert(false, "Invalid Primitive Source: " + source);
				result = null;
			}
			
			return result;
		}
		
		/// <summary>
		/// Builds a 2D figure from the projected source, makes a primitive from it and links it to
		/// a proxy for the source topology. The do/while(false) lets a design-less view break out
		/// with no primitive and no proxy, so the method returns null.
		/// </summary>
		public override IBlockPrimitive newPrimitiveForObject(IRemote context, IRemote source, IRemote remoteSourceView, Guid sourceMemberGuid, bool display, bool rememberAssociation, bool isHelper)
		{
			IBlockPrimitive primitive = null;
			bool rememberAssoc = rememberAssociation;
			OperationTargetProxy targetProxy = null;
			
			do
			{
				IDrawingView sourceView = (IDrawingView) remoteSourceView;
				IDesign design = view.getDesign();
				if (design == null)
				{
					break;
				}
				FigureUV figureUV = null;
				if (source is IProjectedSegment)
				{
					IProjectedSegment projectedSegment = (IProjectedSegment) source;
					figureUV = projectedSegment.getFigure();
				}
				else if (source is IProjectedVertex)
				{
					IProjectedVertex projectedPoint = (IProjectedVertex) source;
					figureUV = projectedPoint.getFigure();
				}
				else if (source is IProjectedFHLSilhouetteEdge)
				{
					IProjectedFHLSilhouetteEdge projectedFHLSilhouetteEdgesegment = (IProjectedFHLSilhouetteEdge) source;
					
					figureUV = projectedFHLSilhouetteEdgesegment.getFigure();
					
				}
				else if (source is IEdge)
				{
					// Model edges are mapped straight onto the view plane, which must first be put
					// into the edge's own coordinate space.
					IEdge edge = (IEdge) source;
					TransformXYZ designToViewTransform = TransformXYZ.IDENTITY_TRANSFORM;
					
					TransformUV figureScaleTransform =  TransformUV.IDENTITY_TRANSFORM;
					// In an assembly outside section views, the member's transform is inverted to
					// carry the view plane into part space. The figure is scaled by the member's
					// unit factor over the design's; for example, member factor 2 and design
					// factor 4 give a scale of 0.5.
					if (design is IDesignAssembly && !(sourceView is ISectionView) && !(sourceView.getReferenceView() is ISectionView))
					{
						IDesignAssembly assembly = (IDesignAssembly) design;
						IDesignMember memberPart = assembly.getMemberByGuid(sourceMemberGuid);
						designToViewTransform = memberPart.getTransform();
						
						double designModelUnitConversionFactor = design.getOwner().getDefaultUnitConversionFactor();
						double memberModelUnitConversionFactor = memberPart.getPart().getOwner().getDefaultUnitConversionFactor();
						
						figureScaleTransform = TransformUV.newScale(memberModelUnitConversionFactor/designModelUnitConversionFactor);
					}
					
					PlaneXYZ planeXYZ = designToViewTransform.invert().transform(sourceView.getPlane());
					
					figureUV = edge.mapToFigureUV(planeXYZ);
					
					figureUV.applyTransform(figureScaleTransform);
				}
				
				if (figureUV != null)
				{
					primitive = newPrimitive(figureUV, display, rememberAssoc, getHeaderProperties());
					
					// The primitive exists before bodies are loaded; if loading fails the method
					// gives null and the primitive is not linked to any source.
					bool loadedBodies = drawingSession.loadBodiesForView(sourceView, sourceMemberGuid, false, false);
					if (!loadedBodies)
					{
						return null;
					}
					
					targetProxy = DrawingSession.newProjectedTopologyProxy(source, sourceMemberGuid);
				}
				else
				{
					return null;
				}
			}
			while (false);
			
			// An exception from the projection lookup is only logged, so the primitive is still
			// returned and linked.
			try
			{
				if (targetProxy != null)
				{
					Sequence cPV = targetProxy.findProjectionTarget(view);
				}
			}
			catch (System.Exception e)
			{
				java.lang.Throwable throwable;
				ApplicationContext.logException(throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
			}
			
			
			if (primitive != null)
			{
				this.setPrimitiveSource(primitive, targetProxy, rememberAssociation, isHelper);
				
			}
			
			return primitive;
		}
		
		/// <summary>
		/// Recording starts before counting, so the new transaction is included and a count of 1
		/// marks the outermost one, which alone records the open marker.
		/// </summary>
		public override void openChangeTransaction()
		{
			drawingSession.startRecordingAndObserving();
			if ((drawingSession.countCurrentChangeTransactions() == 1))
			{
				drawingSession.recordSessionChange(new OpenTransactionChange(this));
			}
			
		}
		
		public virtual void removeDimension(IBlockDimension selectedDimension)
		{
			removeDimension(selectedDimension, false);
		}
		
		public virtual void removeDimension(IBlockDimension selectedDimension, bool isMoving)
		{
			BlockDimension blockDimension = (BlockDimension) Orb.getSingleton().narrow(selectedDimension);
			internalRemoveDimension(blockDimension, isMoving);
		}
		
		/// <summary>
		/// Removes outdated primitives and marks dissociated dimensions in one call.
		/// </summary>
		public virtual void removeOutdatedTopologyReferences(bool removeAssociatedDimensions)
		{
			
			removeOutdatedTopologyReferences(removeAssociatedDimensions, true, true);
			
		}
		
		
		/// <summary>
		/// Dimensions attached to outdated primitives either go with them or are kept and moved to
		/// the dissociated layer. Afterwards, any dimension on that layer that is not in the new
		/// dissociated set goes back to the dimension layer. Without a view nothing is done.
		/// </summary>
		public virtual void removeOutdatedTopologyReferences(bool removeAssociatedDimensions, bool markDissociatedDimensions, bool removeOutdatedPrimitives)
		{
			
			if (view != null)
			{
				
				Sequence dissociatedDimensions = null;
				if (markDissociatedDimensions)
				{
					// Starts empty so the restore step below can look things up even when no
					// primitives are removed.
					dissociatedDimensions = new Array();
				}
				
				if (removeOutdatedPrimitives)
				{
					
					Container removedPrimitivesColl = view.getOutdatedPrimitivesToBeDeleted();
					
					Container primitivesToRemove = new Array();
					Container primitivesWithDimensions = new Array();
					// When associated dimensions are kept, each outdated primitive is tested on
					// its own. Primitives with no dimensions go into primitivesToRemove and are removed; those
					// still carrying dimensions go into primitivesWithDimensions so that their dimensions can be
					// marked as dissociated instead.
					if (removeAssociatedDimensions == false )
					{
						ForwardIterator iter = removedPrimitivesColl.start();
						while (iter.atEnd() == false)
						{
							
							object primitive = iter.get();
							
							Sequence onePrimSeq = new Array();
							onePrimSeq.add(primitive);
							Sequence primDimSeq = new Array();
							this.getDimensionsFromPrimitives(onePrimSeq, primDimSeq, new Array());
							if (primDimSeq.isEmpty())
							{
								primitivesToRemove.add(primitive);
							}
							else
							{
								primitivesWithDimensions.add(primitive);
							}
							iter.advance();
						}
					}
					else
					{
						
						// When dimensions go with their primitives, every outdated primitive is
						// removed at once.
						primitivesToRemove = Orb.getSingleton().narrowContainer(removedPrimitivesColl);
					}
					
					removePrimitives(primitivesToRemove, removeAssociatedDimensions, removeOutdatedPrimitives, dissociatedDimensions, false, null);
					
					if (! primitivesWithDimensions.isEmpty())
					{
						// The set is replaced by the dimensions of the kept primitives, not added
						// to the set filled by removePrimitives.
						dissociatedDimensions = getDissociatedDimensions(primitivesWithDimensions);
					}
					
				}
				
				
				if (markDissociatedDimensions)
				{
					if (dissociatedDimensions != null && dissociatedDimensions.size() > 0)
					{
						EntityLayerManager lm = getEntityLayerManager();
						EntityLayer dissociatedLayer = lm.getEntityLayerById(DISSOCIATED_LAYER_ID);
						if (dissociatedLayer != null)
						{
							// A layer found under this id is only kept if its own id matches
							// exactly; otherwise a new one is made.
							if (dissociatedLayer.getId() != DISSOCIATED_LAYER_ID)
							{
								dissociatedLayer = null;
							}
						}
						
						if (dissociatedLayer == null)
						{
							LineManager lineStyleSheet = new LineManager();
							
							// Opaque red, built the same way as the cyan used for unresolved
							// dimensions.
							int rgb = ColorScheme.convertWFCColorToColorInt(com.ms.wfc.ui.Color.RED) | unchecked((int) 0xFF000000);
							dissociatedLayer = new EntityLayer(DISSOCIATED_LAYER_ID,
							                                   rgb,
							                                   LString.getLocalizedString("DISSOCIATED_LAYER"),
							                                   1.0, "", true, false, false, .25
							                                   ,lineStyleSheet.getPatternById("CONTINUOUS"));
							lm.addLayer(dissociatedLayer);
						}
						
						
						
						ForwardIterator iterator = dissociatedDimensions.start();
						while (!iterator.atEnd())
						{
							BlockDimension dim = (BlockDimension) iterator.nextElement();
							
							EntityHeaderProperties props = dim.getHeaderProperties();
							
							// Dimensions already on the layer are skipped, so running this again
							// changes nothing.
							if (props.getLayerID() != DISSOCIATED_LAYER_ID)
							{
								EntityHeaderProperties newProps = props.copy();
								newProps.setLayerID(DISSOCIATED_LAYER_ID);
								dim.setHeaderProperties(newProps);
							}
							
							
						}
					}
				}
				
				
				// If removeOutdatedPrimitives is false the set stays empty, so every dimension now
				// on the dissociated layer goes back to the dimension layer.
				if (markDissociatedDimensions)
				{
					IBlockDefinition bDef = getDefinition();
					Sequence dims = bDef.getDimensions();
					
					ForwardIterator iterator = dims.start();
					while (iterator.hasMoreElements())
					{
						BlockDimension dim = (BlockDimension) iterator.get();
						
						EntityHeaderProperties props = dim.getHeaderProperties();
						
						if (props.getLayerID() == DISSOCIATED_LAYER_ID)
						{
							
							if (!dissociatedDimensions.contains(dim))
							{
								EntityHeaderProperties newProps = props.copy();
								newProps.setLayerID(DIMENSION_LAYER_ID);
								dim.setHeaderProperties(newProps);
								
							}
						}
						
						iterator.advance();
					}
				}
				
				
			}
			
		}
		
		public override void setAnnotationOwner(System.Object owner)
		{
			drawingSession.setAnnotationOwner((IDrawingView) owner);
		}
		
		public override void commit(bool keepEmptySketch)
		{
		}
		
		public override int countCurrentChangeTransactions()
		{
			return drawingSession.countCurrentChangeTransactions();
		}
		
		/// <summary>
		/// Autosave waits while any change transaction is open, so a half-done edit is not saved.
		/// </summary>
		public override bool canAutosave()
		{
			bool canAutosave = true;
			canAutosave = drawingSession.countCurrentChangeTransactions() > 0 ? false : true;
			return canAutosave;
		}
		
		public override ObservationContext getObservationContext()
		{
			return drawingSession.getObservationContext();
		}
		
		public override System.Object getObservationNoteParent()
		{
			return view != null ? view : sheet;
		}
		
		/// <summary>
		/// Decorators get their own undoable change that can hide rather than delete; every other
		/// primitive uses the base handling.
		/// </summary>
		public override void recordRemovePrimitive(Primitive primitive, bool removePrimitive)
		{
			if (primitive is DecoratorPrimitive)
			{
				recordSessionChange(new RemoveDecoratorChange(this, primitive, removePrimitive));
			}
			else
			{
				base.recordRemovePrimitive(primitive, removePrimitive);
			}
		}
		
		/// <summary>
		/// A view-level removal is recorded only when there is a view, because RemoveDimensionItem
		/// uses the view without checking it.
		/// </summary>
		public override void recordRemoveDimension(BlockDimension dimension)
		{
			if (view != null)
			{
				recordSessionChange(new RemoveDimensionItem(this, dimension));
			}
			
			base.recordRemoveDimension(dimension);
		}
		
		/// <summary>
		/// A change made outside any transaction gets its own open/close pair, so it becomes a
		/// separate undo step with the extent markers around it.
		/// </summary>
		public override void recordSessionChange(ChangeItem change)
		{
			if (drawingSession.countCurrentChangeTransactions() > 0)
			{
				drawingSession.recordSessionChange(change);
			}
			else
			{
				openChangeTransaction();
				drawingSession.recordSessionChange(change);
				closeChangeTransaction();
			}
		}
		
		/// <summary>
		/// Sets the parameter behind a driving dimension and returns a pair of a
		/// possible-over-constraint flag and the old value, or the old equation when the parameter
		/// has one. With no parameter or no owning session it returns false and null and changes
		/// nothing.
		/// </summary>
		public override Pair setDrivingDimensionValue(BlockDimension dimension, System.Object value)
		{
			IParameter parameter = null;
			System.Object driver = dimension.getDimension().getDriver();
			
			if (driver is IConstraintUV)
			{
				parameter = dimension.getParameterLocal();
			}
			else
			{
				if (driver is IParameter)
				{
					parameter = (IParameter) driver;
				}
			}
			
			Pair pair;
			if (parameter != null)
			{
				IEngineeringSession session = getParameterSession(dimension);
				if (session != null)
				{
					bool possibleOverConstrained = false;
					System.Object oldValue = !parameter.hasEquation() ? parameter.getValue() : parameter.getEquation();
					
					DesignSession designSession = null;
					Design design = null;
					if (session is DesignSession)
					{
						designSession = (DesignSession) session;
						design = designSession.getWorkspaceLocal().getOwnedDesignLocal();
					}
					
					// The error state count is taken before the change to detect new errors;
					// without a design both counts are -1 and never show an increase.
					int stateCountWithErrors = design == null ? -1 : design.getStateCountWithErrors();
					// The value is set only when no parameter transaction is open yet; inside one,
					// nothing is set and only the flag is worked out.
					if (session.getCurrentParameterTransaction() == null)
					{
						DesignConfiguration  designConfiguration = null;
						if (design != null && getDesignSession() != null)
						{
							// The active configuration is saved before the transaction and set
							// again after it closes.
							designConfiguration = (DesignConfiguration)design.getActiveConfiguration();
						}
						
						IParameterTransaction pT = session.openParameterTransaction();
						ParameterTransaction parameterTransaction = (ParameterTransaction) pT;
						Parameter pI = (Parameter) parameter;
						
						parameterTransaction.setValue(pI, value);
						
						session.closeParameterTransaction();
						if (designConfiguration != null)
						{
							design.setActiveConfiguration(designConfiguration, true, null);
						}
					}
					
					int errorCount = design == null ? -1 : design.getStateCountWithErrors();
					// Flags over-constraint when errors grew or, for design sessions, when the
					// solved dimension no longer matches the parameter.
					possibleOverConstrained = (errorCount > stateCountWithErrors) || ((session is IDesignSession) && !checkDimensionAgainstParameter(dimension)) ? true : false;
					
					pair = new Pair(new java.lang.Boolean(possibleOverConstrained), oldValue);
				}
				else
				{
					pair = new Pair(java.lang.Boolean.FALSE, null);
				}
			}
			else
			{
				pair = new Pair(java.lang.Boolean.FALSE, null);
			}
			
			return pair;
		}
		
		/// <summary>
		/// Compares sizes only, using absolute values and a tolerance of 0.000001. A circular
		/// dimension also matches twice or half its value: with the diameter option, dimension 5
		/// gives 10 and matches parameter 10; otherwise dimension 10 gives 5 and matches parameter
		/// 5. Without a parameter the check passes.
		/// </summary>
		private bool checkDimensionAgainstParameter(BlockDimension dimension)
		{
			
			IParameter parameter = null;
			System.Object driver = dimension.getDimension().getDriver();
			
			if (driver is IConstraintUV)
			{
				parameter = dimension.getParameterLocal();
			}
			else
			{
				if (driver is IParameter)
				{
					parameter = (IParameter) driver;
				}
			}
			
			bool result;
			
			if (parameter != null)
			{
				
				DimensionUV dim = dimension.getDimension();
				double paramValue = System.Math.Abs(parameter.getDoubleValue());
				double dimValue  = System.Math.Abs(dim.getDoubleValue());
				double otherDimValue = dimValue;
				if (dim is CircularDimensionUV)
				{
					CircularDimensionUV cDim = (CircularDimensionUV) dim;
					if (cDim.getDiametricOption() == DIAMETER_OPTION)
					{
						otherDimValue = dimValue * 2.0;
					}
					else
					{
						otherDimValue = dimValue * .5;
					}
				}
				
				double diff = System.Math.Abs((paramValue) - (dimValue));
				double diffHalf = System.Math.Abs((paramValue) - (otherDimValue));
				
				
				if (diff > 0.000001 && diffHalf > 0.000001)
				{
					result = false;
				}
				else
				{
					result = true;
				}
			}
			else
			{
				result = true;
			}
			
			return result;
		}
		
		/// <summary>
		/// The design session is found by the view's design version; a sheet-only session has none.
		/// </summary>
		private IDesignSession getDesignSession()
		{
			IDesignSession dSession;
			
			if (view != null)
			{
				dSession = drawingSession.getWorkspaceLocal().getDesignSessionForVersion(view.getDesignVersion(), true);
			}
			else
			{
				dSession = null;
			}
			
			return dSession;
		}
		
		/// <summary>
		/// Removes from the view by guid first, then from the definition; with no view it does
		/// nothing.
		/// </summary>
		private void internalRemoveDimension(BlockDimension blockDimension, bool isMoving)
		{
			if (view != null)
			{
				view.removeDesignDimension(blockDimension.getGuid(), isMoving);
				getDefinitionLocal().removeDimension(blockDimension, false);
			}
		}
		
		/// <summary>
		/// Marks the end of an outermost transaction; redo refreshes the view extents here, after
		/// the transaction's other changes are applied.
		/// </summary>
		public class CloseTransactionChange : ChangeItem
		{
			private DraftingSession session;
			
			public CloseTransactionChange(DraftingSession session)
			{
				this.session = session;
			}
			
			public override object implementApply()
			{
				if (session.view != null)
				{
					session.view.updateBlockDefinitionExtents();
				}
				return null;
			}
			
			public override object implementUnapply()
			{
				return null;
			}
		}
		
		/// <summary>
		/// Moves a dimension from another session's view into this one. Apply adds a
		/// plane-transformed copy here and removes the original from its source view as a move.
		/// Unapply deletes that copy and puts the original back, so it needs a prior apply.
		/// </summary>
		public class MoveDimensionChange : ChangeItem
		{
			/// <summary>
			/// Holds the copy made by the last apply; unapply removes it.
			/// </summary>
			private IBlockDimension blockDimension;
			private DraftingSession session;
			private readonly IBlockDimension shiftingDimension;
			private readonly IDraftingSession sourceSession;
			
			public MoveDimensionChange(DraftingSession session, IDraftingSession sourceSession, IBlockDimension shiftingDimension)
			{
				this.session = session;
				this.sourceSession = sourceSession;
				this.shiftingDimension = shiftingDimension;
			}
			
			public override object implementApply()
			{
				blockDimension = session.addDimension(sourceSession.getViewPlane(), shiftingDimension.getParameter(), shiftingDimension.getDimension());
				sourceSession.removeDimension(shiftingDimension, true);
				session.getObservationContext().newModifyNote(shiftingDimension, session.getObservationNoteParent(), IEngineeringSession.TRANSFORM);
				return null;
			}
			
			public override object implementUnapply()
			{
				session.removeDimension(blockDimension);
				sourceSession.addDimension(shiftingDimension);
				session.getObservationContext().newModifyNote(shiftingDimension, session.getObservationNoteParent(), IEngineeringSession.TRANSFORM);
				return null;
			}
		}
		
		/// <summary>
		/// Marks the start of an outermost transaction; during undo it is reversed last, so the
		/// extents are refreshed after the other changes are undone.
		/// </summary>
		public class OpenTransactionChange : ChangeItem
		{
			private DraftingSession session;
			
			public OpenTransactionChange(DraftingSession session)
			{
				this.session = session;
			}
			
			public override object implementApply()
			{
				return null;
			}
			
			public override object implementUnapply()
			{
				if (session.view != null)
				{
					session.view.updateBlockDefinitionExtents();
				}
				return null;
			}
		}
		
		/// <summary>
		/// Removes a decorator from the definition or only hides it, and records an observation
		/// note so viewers update.
		/// </summary>
		public class RemoveDecoratorChange : ChangeItem
		{
			private DraftingSession session;
			private readonly Primitive primitive;
			private readonly bool removePrimitive;
			private Restorer restorer;
			
			public RemoveDecoratorChange(DraftingSession session, Primitive primitive, bool removePrimitive)
			{
				this.session = session;
				this.primitive = primitive;
				this.removePrimitive = removePrimitive;
			}
			
			public override object implementApply()
			{
				DecoratorPrimitive decorator = (DecoratorPrimitive) primitive;
				if (removePrimitive)
				{
					BlockDefinition definition = session.getDefinitionLocal();
					// The decorator is removed only if the definition still holds it; when not
					// removing, it is only hidden. Undo restores either case.
					if (definition.getDecoratorPrimitives().contains(decorator))
						restorer = definition.removeDecoratorPrimitive(decorator);
				}
				else
				{
					decorator.setVisible(false);
				}
				session.getObservationContext().newRemoveNote(primitive, session.getObservationNoteParent());
				return null;
			}
			
			/// <summary>
			/// When the decorator was in fact removed, the restorer from that removal puts it back;
			/// if it was never in the definition, undo does nothing.
			/// </summary>
			public override object implementUnapply()
			{
				if (! removePrimitive)
				{
					((DecoratorPrimitive) primitive).setVisible(true);
					session.getObservationContext().newAddNote(primitive, session.getObservationNoteParent());
				}
				else if (restorer != null)
				{
					restorer.restore();
					session.getObservationContext().newAddNote(primitive, session.getObservationNoteParent());
				}
				return null;
			}
		}
		
		/// <summary>
		/// Removes a design dimension from the view by guid. A dimension without a guid is not
		/// removed and gets a restorer that does nothing, so undo stays harmless.
		/// </summary>
		public class RemoveDimensionItem : StandardRemoveItem
		{
			private DraftingSession session;
			private readonly BlockDimension dimension;
			
			public RemoveDimensionItem(DraftingSession session, BlockDimension dimension)
			{
				this.session = session;
				this.dimension = dimension;
			}
			
			public override Restorer implementRemove()
			{
				Restorer restorer;
				if (dimension.getGuid() != null)
				{
					restorer = session.view.removeDesignDimension(dimension.getGuid(), false);
					session.getObservationContext().newRemoveNote(dimension, session.getObservationNoteParent());
				}
				else
				{
					restorer = new EmptyRestorer();
				}
				return restorer;
			}
			
			/// <summary>
			/// Restorer for removals that changed nothing, so restoring changes nothing either.
			/// </summary>
			public class EmptyRestorer : Restorer
			{
				public override void restore()
				{
				}
			}
		}
	}
}

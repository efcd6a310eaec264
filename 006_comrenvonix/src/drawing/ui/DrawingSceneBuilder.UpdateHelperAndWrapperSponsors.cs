/*
 * Drives drawing sheet wrappers through per-sheet updates and builds the helper objects those
 * wrappers rely on. In updateConstituents, each sheet is the key into several per-sheet maps of
 * pending items (annotations, redlines, hatches, inhabitants, tables, backgrounds). Only
 * categories that have an entry for that sheet are applied, and the progress display is opened and
 * closed in matched pairs around the longer steps. The nested specializers push hatch figures,
 * tagged-field settings and projected vertex positions into frame adapters. Each factory sponsor
 * casts a source object and builds the matching wrapper around the owning DrawingSceneBuilder or
 * its canvas.
 */
namespace com.renvonix.drawing.ui
{
	using System;
	using System.Text;
	using com.renvonix.client;
	using com.renvonix.drawing;
	using com.renvonix.drawing.client;
	using com.renvonix.engineering;
	using com.renvonix.engineering.ui;
	using com.renvonix.executive;
	using com.renvonix.executive.locale;
	using com.renvonix.geometry;
	using com.renvonix.net.collaboration;
	using com.renvonix.ui.directX;
	using com.renvonix.utils;
	using com.ms.vjsharp.lang;
	using com.fenvovio.jgl;
	using Class = java.lang.Class;
	using Enumeration = java.util.Enumeration;
	using JSystem = java.lang.System;

	public sealed partial class DrawingSceneBuilder : SceneBuilder
	{
		private partial class SheetsUpdateHelper
		{
			/// <summary>
			/// Walks every wrapper from getSheetWrappers and applies each kind of pending change
			/// found for its sheet, then optionally rebuilds the whole sheet. The annotation flags
			/// go to dsi.updateAnnotations. repositionDimension, recreateViews,
			/// updateTaggedFieldInstances and updateMeshData go to updateViews. updateAllSheets and
			/// updateActiveSheet only decide the final updateSheet call. A sheet with no entry in a
			/// map skips that category entirely.
			/// </summary>
			public virtual void updateConstituents(bool repositionAnnotation, bool repositionDimension, bool recreateAnnotations, bool recreateViews, bool updateActiveSheet, int updateTaggedFieldInstances, bool updateAllSheets, bool updateMeshData)
			{
        IBusyBodyContextObject distributedContext = dsi.getContext().getEngineeringSession().getBusyBodyContext();

				// The wrapper lookup gets its own progress bracket, opened and closed with a count
				// of 1, separate from the per-view and per-sheet brackets below.
				BusyBodyManager.start(distributedContext, 1L);
				Sequence sequence = getSheetWrappers();
				BusyBodyManager.stop(distributedContext);

        ForwardIterator forwardIterator = sequence.start();
				while (!forwardIterator.atEnd())
				{
					// The sheet returned here is the key for every map lookup in this iteration,
					// and it is also compared against the active sheet further down.
					DrawingSheetWrapper drawingSheetWrapper = (DrawingSheetWrapper)forwardIterator.nextElement();
          IDrawingSheet annotation = drawingSheetWrapper.getSheet();
          HashSet hashSet = (HashSet)annotationsMap.get(annotation);
					if (hashSet != null)
					{
						// The recreate and reposition flags are passed straight through for this
						// sheet's annotation set.
						dsi.updateAnnotations(hashSet, recreateAnnotations, repositionAnnotation);
					}
          HashSet annotationRedlines = (HashSet)redlinesMap.get(annotation);
					if (annotationRedlines != null)
					{
						drawingSheetWrapper.updateRedlineSet(annotationRedlines);
					}
          // Only the presence of a hatch set for the sheet matters here, because its contents are
          // not passed on to updateHatchSet.
          HashSet hashSet3 = (HashSet)hatchesMap.get(annotation);
					if (hashSet3 != null)
					{
						drawingSheetWrapper.updateHatchSet();
					}
          HashSet hashSet4 = (HashSet)inhabitantsMap.get(annotation);
					if (hashSet4 != null)
					{
						// Progress text is shown only when views are being recreated. The finally
						// block tests the same flag, so start and stop stay paired even if
						// updateViews throws. For example, with recreateViews false, neither start
						// nor stop is called.
						if (recreateViews)
						{
              // The text is the sheet name, a space, and the localized "UPDATING_VIEWS" string.
              string progressText = new StringBuilder().Append(annotation.getName()).Append(" ").Append(LString.getLocalizedString("UPDATING_VIEWS")).ToString();

							BusyBodyManager.start(distributedContext, 1L);
							BusyBodyManager.setProgressText(distributedContext, progressText);
						}
						try
						{
							// The busy context is passed down so that work inside updateViews can
							// report through the same progress display.
							drawingSheetWrapper.updateViews(hashSet4, null, repositionDimension, recreateViews, updateTaggedFieldInstances, updateMeshData, distributedContext);
						}
						finally
						{
							if (recreateViews)
							{
								BusyBodyManager.stop(distributedContext);
							}
						}
					}
          HashSet hashSet5 = (HashSet)tablesMap.get(annotation);
					if (hashSet5 != null)
					{
						drawingSheetWrapper.updateTables(hashSet5);
					}
          HashSet hashSet6 = (HashSet)backgroundsMap.get(annotation);
					if (hashSet6 != null)
					{
						drawingSheetWrapper.updateBackgrounds(hashSet6);
					}
          string progressText2;
					// updateAllSheets takes precedence; otherwise only the active sheet qualifies,
					// and only when updateActiveSheet is set. For example, with three sheets,
					// updateAllSheets false and updateActiveSheet true, exactly one updateSheet
					// call is made. This test runs for every wrapper, whether or not any map had
					// entries for its sheet.
					if (updateAllSheets || (updateActiveSheet && annotation.Equals(dsi.activeSheet)))
					{
            // The sheet name is passed as an argument to the localized "UPDATING_SHEET" string
            // instead of being concatenated.
            progressText2 = LString.getLocalizedString("UPDATING_SHEET", annotation.getName());

						BusyBodyManager.start(distributedContext, 1L);
						BusyBodyManager.setProgressText(distributedContext, progressText2);
						try
						{
							// The try/finally ensures the progress bracket opened just above is
							// closed even if updateSheet throws.
							drawingSheetWrapper.updateSheet(updateTaggedFieldInstances);
						}
						finally
						{
							BusyBodyManager.stop(distributedContext);
						}
					}
				}
			}

			/// <summary>
			/// Unlike updateSource and updateConstituents, this walks getAllSheetWrappers and
			/// forwards the flag to each wrapper's profile-change handler.
			/// </summary>
			public virtual void updateOnProfileChanged(bool updateViewsOnProfileChanged)
			{
				ForwardIterator forwardIterator = getAllSheetWrappers().start();
				while (!forwardIterator.atEnd())
				{
					((DrawingSheetWrapper)forwardIterator.nextElement()).updateSourceOnProfileChange(updateViewsOnProfileChanged);
				}
			}

			/// <summary>
			/// Forwards recreateViews to every wrapper from getSheetWrappers; no progress bracket
			/// is opened here.
			/// </summary>
			public virtual void updateSource(bool recreateViews)
			{
				ForwardIterator forwardIterator = getSheetWrappers().start();
				while (!forwardIterator.atEnd())
				{
					((DrawingSheetWrapper)forwardIterator.nextElement()).updateSource(recreateViews);
				}
			}

			/// <summary>
			/// Prints each sheet from getSheets to standard output, followed by the size and
			/// elements of each of its map entries. It covers annotations, redlines, hatches,
			/// inhabitants, tables and removalsMap; backgroundsMap is not printed. Sheets with no
			/// entry in a map print nothing for that category.
			/// </summary>
			public virtual void dump()
			{
        JSystem.@out.println("\n*** DrawingSceneBuilder-UpdateDrawingContext-START ***\n");
				HashSetIterator hashSetIterator = getSheets().begin();
				while (!hashSetIterator.atEnd())
				{
          IDrawingSheet drawingSheet = (IDrawingSheet)hashSetIterator.get();
          JSystem.@out.println(new StringBuilder().Append("Sheet = ").Append(drawingSheet).ToString());
          HashSet hashSet = (HashSet)annotationsMap.get(drawingSheet);
					if (hashSet != null)
					{
            // Each category prints a header with the set size, then one tab-indented line per
            // element.
            JSystem.@out.println(new StringBuilder().Append("\tAnnotations = ").Append(hashSet.size()).ToString());
            Enumeration enumeration = hashSet.elements();
						while (enumeration.hasMoreElements())
						{
              // Elements are cast to IAnnotationHolder so that the held annotation is printed, not
              // the holder; any other element type would fail the cast.
              JSystem.@out.println(new StringBuilder().Append("\t\t").Append(((IAnnotationHolder)enumeration.nextElement()).getAnnotation()).ToString());
						}
					}
          HashSet sheetRedlines = (HashSet)redlinesMap.get(drawingSheet);
					if (sheetRedlines != null)
					{
            JSystem.@out.println(new StringBuilder().Append("\tRedlines = ").Append(sheetRedlines.size()).ToString());
            Enumeration enumeration2 = sheetRedlines.elements();
						while (enumeration2.hasMoreElements())
						{
              // Redline set elements are likewise unwrapped through IRedlineHolder before
              // printing.
              JSystem.@out.println(new StringBuilder().Append("\t\t").Append(((IRedlineHolder)enumeration2.nextElement()).getRedline()).ToString());
						}
					}
          HashSet hashSet3 = (HashSet)hatchesMap.get(drawingSheet);
					if (hashSet3 != null)
					{
            JSystem.@out.println(new StringBuilder().Append("\tHatches = ").Append(hashSet3.size()).ToString());
						Enumeration enumeration3 = hashSet3.elements();
						while (enumeration3.hasMoreElements())
						{
              JSystem.@out.println(new StringBuilder().Append("\t\t").Append(enumeration3.nextElement()).ToString());
						}
					}
          HashSet hashSet4 = (HashSet)inhabitantsMap.get(drawingSheet);
					if (hashSet4 != null)
					{
            JSystem.@out.println(new StringBuilder().Append("\tInhabitants = ").Append(hashSet4.size()).ToString());
						Enumeration enumeration4 = hashSet4.elements();
						while (enumeration4.hasMoreElements())
						{
              JSystem.@out.println(new StringBuilder().Append("\t\t").Append(enumeration4.nextElement()).ToString());
						}
					}
          HashSet hashSet5 = (HashSet)tablesMap.get(drawingSheet);
					if (hashSet5 != null)
					{
            JSystem.@out.println(new StringBuilder().Append("\tTables = ").Append(hashSet5.size()).ToString());
						Enumeration enumeration5 = hashSet5.elements();
						while (enumeration5.hasMoreElements())
						{
              JSystem.@out.println(new StringBuilder().Append("\t\t").Append(enumeration5.nextElement()).ToString());
						}
					}
          HashSet hashSet6 = (HashSet)removalsMap.get(drawingSheet);
					if (hashSet6 != null)
					{
            JSystem.@out.println(new StringBuilder().Append("\tRemovals = ").Append(hashSet6.size()).ToString());
            Enumeration enumeration6 = hashSet6.elements();
						while (enumeration6.hasMoreElements())
						{
              // The removals set can hold mixed types. Annotation holders print their annotation,
              // redline holders print their redline, and anything else is printed as is.
              object removedObject = enumeration6.nextElement();
              object printedObject;
							if (removedObject is IAnnotationHolder)
							{
								printedObject = ((IAnnotationHolder)removedObject).getAnnotation();
							}
							else
							{
								if (removedObject is IRedlineHolder)
								{
									printedObject = ((IRedlineHolder)removedObject).getRedline();
								}
								else
								{
									printedObject = removedObject;
								}
							}
							JSystem.@out.println(new StringBuilder().Append("\t\t").Append(printedObject).ToString());
						}
					}
					JSystem.@out.println();
					// The iterator is advanced only at the end of the body, so every path through
					// the loop must reach this line or the loop never ends.
					hashSetIterator.advance();
				}
				JSystem.@out.println("\n*** DrawingSceneBuilder-UpdateDrawingContext-END ***\n");
			}
		}

		public partial class BlockDefinitionWrapper : FrameAdapter
		{
			/// <summary>
			/// Configures tagged-field frames for a block definition. The line style comes from the
			/// source's header properties, resolved against the scene builder's layer manager. The
			/// owner is set once at initialization, while the mesh ID and scale are reapplied on
			/// every update.
			/// </summary>
			public class TaggedFieldSpecializer : StyledFrameSpecializer
			{
				private readonly BlockDefinitionWrapper blockDefinition;

				public override LineStyle getLineStyle(object @object)
				{
          // The source object must implement IHeaderPropertiesOwner, or this cast throws.
          IHeaderPropertiesOwner headerPropertiesOwner = (IHeaderPropertiesOwner)@object;
          EntityHeaderProperties headerProperties = headerPropertiesOwner.getHeaderProperties();
          LineStyle lineStyle = headerProperties.getLineStyle(blockDefinition.sceneBuilder.getLayerManager());

					return lineStyle;
				}

				public override void initialize(FrameAdapter frame, object @object)
				{
					((TaggedFieldAdapter)frame).setOwner(blockDefinition.owner);
					update(frame, @object);
				}

				public override void update(FrameAdapter frame, object @object)
				{
          TaggedFieldAdapter taggedFieldAdapter = (TaggedFieldAdapter)frame;
					// The mesh ID and the block's arrowHeadScale are set before updateSource, so
					// the rebuild sees the current values.
					taggedFieldAdapter.setDefaultMeshID(DrawingSceneBuilder.DIMENSION_MESH_PRIORITY);
					taggedFieldAdapter.setBlockDefinitionScaleFactor(blockDefinition.arrowHeadScale);
					taggedFieldAdapter.updateSource();
				}

        public TaggedFieldSpecializer(BlockDefinitionWrapper wrapper)
				{
					blockDefinition = wrapper;
					if (wrapper == null)
					{
            ObjectImpl.getClass(wrapper);
					}
				}
			}
		}

		public partial class DrawingSheetWrapper : FrameAdapter, IAnnotationFrame
		{
			/// <summary>
			/// Places a hatch's figure on a sheet frame as is, with no clipping, unlike
			/// ViewHatchSpecializer.
			/// </summary>
			public class SheetHatchSpecializer : FrameSpecializer
			{
				private readonly DrawingSheetWrapper sheetWrapper;

				public override void initialize(FrameAdapter frame, object @object)
				{
					// Initialization is the same as an update: the figure is set and the source
					// refreshed.
					update(frame, @object);
				}

				public override void update(FrameAdapter frame, object @object)
				{
          Hatch hatch = (Hatch)@object;
          CompositeFigureUV compositeFigureUV = hatch.getFigure();

          HatchFrameAdapter hatchFrameAdapter = (HatchFrameAdapter)frame;
					hatchFrameAdapter.setHatchFigure(compositeFigureUV);

					frame.updateSource();
				}

        public SheetHatchSpecializer(DrawingSheetWrapper wrapper)
				{
					sheetWrapper = wrapper;
					if (wrapper == null)
					{
            ObjectImpl.getClass(wrapper);
					}
				}
			}

			/// <summary>
			/// A mesh adapter whose remedialRender is overridden with an empty body, so calls to it
			/// draw nothing. The constructor passes canvas, source, producer and meshID to the
			/// MeshAdapter base.
			/// </summary>
			public class InertMeshAdapter : MeshAdapter
			{
				private readonly DrawingSheetWrapper sheetWrapper;

				public override void remedialRender(TransformXYZ visualTransform, int color, ILinePattern pattern, double lineStyleScale, int penWidth, bool forceUpdate, bool recompute, bool renderOffscreenLines, IBusyBodyContextObject busyBodyContextObj)
				{
				}
        public InertMeshAdapter(DrawingSceneBuilder.DrawingSheetWrapper wrapper, GeometryCanvas canvas, object source, IMeshProducer producer, int meshID): base(canvas, source, producer, meshID)
				{
					sheetWrapper = wrapper;
					if (wrapper == null)
					{
            ObjectImpl.getClass(wrapper);
					}
				}
			}
		}

		public partial class DrawingViewWrapper : FrameAdapter, IConditionalUpdate, IAnnotationFrame
		{
			/// <summary>
			/// Clips a hatch figure to the owning view's boundary before placing it on the frame,
			/// using the view's design-unit-adjusted scale.
			/// </summary>
			public class ViewHatchSpecializer : FrameSpecializer
			{
				private readonly DrawingViewWrapper viewWrapper;

				public override void initialize(FrameAdapter frame, object @object)
				{
					update(frame, @object);
				}

				public override void update(FrameAdapter frame, object @object)
				{
          Hatch hatch = (Hatch)@object;
          CompositeFigureUV compositeFigureUV = hatch.getFigure();

          // Clipping works on the result of copy() rather than on the hatch's own figure; a null
          // figure stays null here.
          CompositeFigureUV compositeFigureUV2 = ((compositeFigureUV != null) ? ((CompositeFigureUV)compositeFigureUV.copy()) : null);
          Sequence optionalClipper = viewWrapper.view.getBoundaryClipperSet(false);
          double designUnitAdjustedScale = viewWrapper.view.getDesignUnitAdjustedScale();
          Sequence sequence = optionalClipper;
          // The clipper set and scale both come from the view held by viewWrapper, so each view
          // clips its hatches against its own boundary.
          CompositeFigureUV compositeFigureUV3 = viewWrapper.clipCompositeFigureUV(sequence, compositeFigureUV2, designUnitAdjustedScale);
					// When clipping leaves no figures, the frame keeps whatever figure it had
					// before and updateSource is not called.
					if (!compositeFigureUV3.getFigures().isEmpty())
					{
            HatchFrameAdapter hatchFrameAdapter = (HatchFrameAdapter)frame;
						hatchFrameAdapter.setHatchFigure(compositeFigureUV3);
						frame.updateSource();
					}
				}

        public ViewHatchSpecializer(DrawingViewWrapper wrapper)
				{
					viewWrapper = wrapper;
					if (wrapper == null)
					{
            ObjectImpl.getClass(wrapper);
					}
				}
			}

			/// <summary>
			/// Positions a frame at a projected vertex by translating it to the vertex point. The
			/// mesh is created only at initialization; later updates just move the transform.
			/// </summary>
			public class ViewVertexSpecializer : FrameSpecializer
			{
				private readonly DrawingViewWrapper viewWrapper;

				public override void initialize(FrameAdapter frame, object source)
				{
					// The mesh ID is set before the billboard mesh is created.
					frame.setDefaultMeshID(DrawingSceneBuilder.VIEWVERTICES_MESH_PRIORITY);
          MeshAdapter meshAdapter = frame.newPreloadedBillboardMesh(14, 2, 2);
					frame.setTransform(TransformXYZ.newTranslation(((IProjectedVertex)source).getPoint().asXYZ()));
				}

				public override void update(FrameAdapter frame, object source)
				{
					// The point is read again on every update, so the frame follows the vertex
					// without the mesh being rebuilt.
					frame.setTransform(TransformXYZ.newTranslation(((IProjectedVertex)source).getPoint().asXYZ()));
				}

				public override bool mustReInitialize(object source)
				{
          // Returns true for every source, whatever its state.
          return true;
				}

        public ViewVertexSpecializer(DrawingViewWrapper wrapper)
				{
					viewWrapper = wrapper;
					if (wrapper == null)
					{
            ObjectImpl.getClass(wrapper);
					}
				}
			}
		}

		/// <summary>
		/// Each sponsor's newInstance casts the source to the type its wrapper needs, and a source
		/// of any other type makes the cast throw. The sponsored class goes to the FactorySponsor
		/// base, and the builder is kept for wrapper construction.
		/// </summary>
		public class DrawingSheetWrapperSponsor : FactorySponsor
		{
			private readonly DrawingSceneBuilder sceneBuilder;

			public override object newInstance(object source)
			{
        // The wrapper receives the whole scene builder, not just its canvas.
        object result = new DrawingSheetWrapper(sceneBuilder, (IDrawingSheet)source);
				return result;
			}

			public DrawingSheetWrapperSponsor(DrawingSceneBuilder builder, Class sponsoredClass): base(sponsoredClass)
			{
				sceneBuilder = builder;
				if (builder == null)
				{
          ObjectImpl.getClass(builder);
				}
			}
		}

		public class DrawingViewWrapperSponsor : FactorySponsor
		{
			private readonly DrawingSceneBuilder sceneBuilder;

			public override object newInstance(object source)
			{
        // Views are built the same way as sheets, with the source cast to IDrawingView.
        object result = new DrawingViewWrapper(sceneBuilder, (IDrawingView)source);
				return result;
			}

			public DrawingViewWrapperSponsor(DrawingSceneBuilder builder, Class sponsoredClass): base(sponsoredClass)
			{
				sceneBuilder = builder;
				if (builder == null)
				{
          ObjectImpl.getClass(builder);
				}
			}
		}

		public class ConfiguredPartInstanceWrapperSponsor : FactorySponsor
		{
			private readonly DrawingSceneBuilder sceneBuilder;

			public override object newInstance(object source)
			{
				// The source must be a ConfiguredPartInstanceIdentifier.
				return new ConfiguredPartInstanceWrapper(sceneBuilder, (ConfiguredPartInstanceIdentifier)source);
			}

			public ConfiguredPartInstanceWrapperSponsor(DrawingSceneBuilder builder, Class sponsoredClass): base(sponsoredClass)
			{
				sceneBuilder = builder;
				if (builder == null)
				{
          ObjectImpl.getClass(builder);
				}
			}
		}

		public class OrientedPartInstanceWrapperSponsor : FactorySponsor
		{
			private readonly DrawingSceneBuilder sceneBuilder;

			public override object newInstance(object source)
			{
				// The source must be an OrientedPartInstanceIdentifier.
				return new OrientedPartInstanceWrapper(sceneBuilder, (OrientedPartInstanceIdentifier)source);
			}

			public OrientedPartInstanceWrapperSponsor(DrawingSceneBuilder builder, Class sponsoredClass): base(sponsoredClass)
			{
				sceneBuilder = builder;
				if (builder == null)
				{
          ObjectImpl.getClass(builder);
				}
			}
		}

		public class SilhouetteEdgeMeshAdapterSponsor : FactorySponsor
		{
			private readonly DrawingSceneBuilder sceneBuilder;

			public override object newInstance(object source)
			{
				// The source must be an IProjectedFHLSilhouetteEdge, and the result is a mesh
				// adapter rather than a frame wrapper.
				return new SilhouetteEdgeMeshAdapter(sceneBuilder, (IProjectedFHLSilhouetteEdge)source);
			}

			public SilhouetteEdgeMeshAdapterSponsor(DrawingSceneBuilder builder, Class sponsoredClass): base(sponsoredClass)
			{
				sceneBuilder = builder;
				if (builder == null)
				{
          ObjectImpl.getClass(builder);
				}
			}
		}

		public class PlanarClippingBodyWrapperSponsor : FactorySponsor
		{
			private readonly DrawingSceneBuilder sceneBuilder;

			public override object newInstance(object source)
			{
				// The source must be a DrawingViewPlanarClippingBodyIdentifier.
				return new PlanarClippingBodyWrapper(sceneBuilder, (DrawingViewPlanarClippingBodyIdentifier)source);
			}

			public PlanarClippingBodyWrapperSponsor(DrawingSceneBuilder builder, Class sponsoredClass): base(sponsoredClass)
			{
				sceneBuilder = builder;
				if (builder == null)
				{
          ObjectImpl.getClass(builder);
				}
			}
		}

		/// <summary>
		/// Unlike the other sponsors, creating an instance here also changes the builder's state by
		/// enlarging overallExtents.
		/// </summary>
		public class BOMViewWrapperSponsor : FactorySponsor
		{
			private readonly DrawingSceneBuilder sceneBuilder;

			public override object newInstance(object source)
			{
				// The builder's overall extents grow by the view's extents on each creation,
				// before the wrapper is built. For example, current extents from 0 to 10 and a
				// view from 8 to 15 give 0 to 15. Creating the same view again leaves the union
				// unchanged.
				sceneBuilder.overallExtents = sceneBuilder.overallExtents.union(((IBOMView)source).getExtents());
        object result = new BOMViewWrapper(sceneBuilder.getCanvas(), (IBOMView)source);
				return result;
			}

       public BOMViewWrapperSponsor(DrawingSceneBuilder builder, Class sponsoredClass): base(sponsoredClass)
			{
				sceneBuilder = builder;
				if (builder == null)
				{
          ObjectImpl.getClass(builder);
				}
			}
		}

		public class DrawingTableFrameAdapterSponsor : FactorySponsor
		{
			private readonly DrawingSceneBuilder sceneBuilder;

			public override object newInstance(object source)
			{
				// The table sponsors pass only the builder's canvas to the adapters they create.
				return new DrawingTableFrameAdapter(sceneBuilder.getCanvas(), (DrawingTableAdapter)source);
			}

      public DrawingTableFrameAdapterSponsor(DrawingSceneBuilder builder, Class sponsoredClass): base(sponsoredClass)
			{
				sceneBuilder = builder;
				if (builder == null)
				{
          ObjectImpl.getClass(builder);
				}
			}
		}

		public class TableBoundaryFrameAdapterSponsor : FactorySponsor
		{
			private readonly DrawingSceneBuilder sceneBuilder;

			public override object newInstance(object source)
			{
				// The source must be a TableBoundaryAdapter.
				return new TableBoundaryFrameAdapter(sceneBuilder.getCanvas(), (TableBoundaryAdapter)source);
			}

      public TableBoundaryFrameAdapterSponsor(DrawingSceneBuilder builder, Class sponsoredClass): base(sponsoredClass)
			{
				sceneBuilder = builder;
				if (builder == null)
				{
          ObjectImpl.getClass(builder);
				}
			}
		}

		public class TableCellFrameAdapterSponsor : FactorySponsor
		{
			private readonly DrawingSceneBuilder sceneBuilder;

			public override object newInstance(object source)
			{
				// The source must be a TableCellAdapter.
				return new TableCellFrameAdapter(sceneBuilder.getCanvas(), (TableCellAdapter)source);
			}

      public TableCellFrameAdapterSponsor(DrawingSceneBuilder builder, Class sponsoredClass): base(sponsoredClass)
			{
				sceneBuilder = builder;
				if (builder == null)
				{
          ObjectImpl.getClass(builder);
				}
			}
		}

		public class ImageViewWrapperSponsor : FactorySponsor
		{
			private readonly DrawingSceneBuilder sceneBuilder;

			public override object newInstance(object source)
			{
				// The source must be an IImageView, and like the table adapters it receives only
				// the canvas.
				return new ImageViewWrapper(sceneBuilder.getCanvas(), (IImageView)source);
			}

			public ImageViewWrapperSponsor(DrawingSceneBuilder builder, Class sponsoredClass): base(sponsoredClass)
			{
				sceneBuilder = builder;
				if (builder == null)
				{
          ObjectImpl.getClass(builder);
				}
			}
		}
	}
}

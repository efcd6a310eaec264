/*
 * Bridges DWG files and the application's drawing and design models. An import builds a DwgDrawing
 * over an IDwgSession adapter, lets the subclass's registerConverters run against it, then has the
 * drawing replay its entities through the adapter's drafting sessions. An export builds a
 * DwgExporter, passes it to registerConverters and exports. The session adapters decide where
 * entities land: a drawing's sheets, a part's sketch plus a collected list of children, or a
 * freshly created block definition. Converter registrations live in one static manager and the
 * last exporter in a static field, so every instance and every call shares both.
 */
using System;
using System.ComponentModel;
using java.io;
using java.lang;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.admin;
using com.renvonix.constraint;
using com.renvonix.constraint.server;
using com.renvonix.design.server;
using com.renvonix.drawing.server;
using com.renvonix.engineering;
using com.renvonix.engineering.server;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.net.dom;
using com.renvonix.utils;
using com.fenvovio.jgl;

namespace com.renvonix.dwg{
	public abstract class DwgConverter
	{
		 /// <summary>
		 /// Implemented by each concrete converter. Every import and export calls it with the
		 /// freshly opened DwgDrawing or the new DwgExporter, before any entities are displayed or
		 /// exported.
		 /// </summary>
		 [JavaFlags(1028)]
		public abstract void registerConverters(IRunTimeEntityTypes typeGetter);
		/// <summary>
		/// The one manager that addEntityConverter, getEntityConverter and removeAllConverters use.
		/// </summary>
		private static DwgConverterManager converterManager = new DwgConverterManager();
		
		/// <summary>
		/// Returns the static manager shared by every DwgConverter, so converters added through any
		/// instance are visible to all of them.
		/// </summary>
		public static DwgConverterManager getConverterManger()
		{
			object temp_object_1 = converterManager;
			return (DwgConverterManager)(temp_object_1);
		}
		/// <summary>
		/// Null until the first export. Each exportToAutoCadFile replaces it, so getDwgExporter
		/// returns the exporter of the most recent export, including while that export is still
		/// running.
		/// </summary>
		private static DwgExporter dwgExporter;
		
		public static DwgExporter getDwgExporter()
		{
			object temp_object_2 = dwgExporter;
			return (DwgExporter)temp_object_2;
		}
		/// <summary>
		/// The exporter is stored in the shared field before registerConverters and export run, so
		/// code reached during the export can fetch it through getDwgExporter. Exceptions are not
		/// caught here and pass to the caller.
		/// </summary>
		public virtual void  exportToAutoCadFile(DrawingWorkspace workspace, string filename, int version, int type, bool isShowingAnnotations, IBusyBodyContextObject key)
		{
			ApplicationContext ap = ApplicationContext.getSingleton();
			string homedir = ApplicationContext.getHomeDirectoryPath();
			dwgExporter = new DwgExporter(filename, version, type, workspace, homedir, isShowingAnnotations, key);
			registerConverters(dwgExporter);
			dwgExporter.export();
		}
		
		/// <summary>
		/// Loads a DWG file into the session's drawing, which is first reset to an empty drawing.
		/// Returns the session's local workspace on success. On any exception it puts a localized
		/// failure message in the out argument, logs the exception and returns null. The workspace
		/// is fetched before the try, so a failed import still leaves the reset drawing in the
		/// session.
		/// </summary>
		public virtual DrawingWorkspace importDWGFile(DrawingSession drawingSession, Profile userProfile, string filename, Out @out, UserContext userContext, ImportFileOperationOptions importFileOptions)
		{  
			ApplicationContext ap = ApplicationContext.getSingleton();
			string homedir = ApplicationContext.getHomeDirectoryPath();

			// The reset comes before the adapter is built, because the model-space and insert
			// sessions later read sheet 0 of this drawing.
			drawingSession.initializeEmptyDrawing(userProfile,LString.getLocalizedString("SERVER_DWG_DRAWING"),null,1,1,ExtentUV.EMPTY_UV);
			drawingSession.updateAllVersions();

			// Observer notification stays off for the whole import and is turned back on in
			// finally, even when the import fails.
			drawingSession.setSuppressObserverNotification(true);

            //Create Drawing & Dwg
            DrawingWorkspace drawingWorkspace = drawingSession.getWorkspaceLocal();
			DwgDrawing dwg = null;

			try
			{
				// Each BusyBody.consume below follows one stage of the import. The stop in finally
				// ends the progress run whether the import succeeds or throws.
				BusyBody.start(new int[]{5, 5, 85, 5});
				IDwgSession session = new SessionInner(this, drawingSession);

                dwg = new DwgDrawing(filename,session, @out);
				
				// Units default to millimeters. The unit and the viewport-projection and
				// visible-layers flags come from the import options.
				dwg.openDrawing(homedir, DelimiterSet.MILLIMETERS_STRING, importFileOptions.getUnit(), importFileOptions.getAcadMaintainViewportProjection(), importFileOptions.getAcadImportOnlyVisibleLayers());
				
				BusyBody.consume();
				// Converters are registered only after the file is open and before its entities
				// are displayed.
				registerConverters(dwg);
				BusyBody.consume();
				dwg.displayAllEntities(userContext);
				BusyBody.consume();

				return drawingWorkspace;
			}
			catch (System.Exception exception)
			{
				Throwable e = ThrowableWrapper.wrapThrowable(exception);
				Sequence seq = new com.fenvovio.jgl.Array();
				seq.add(StringImpl.createString(LString.getLocalizedString("SERVER_FILE_WAS_NOT_2")));
				@out.setArgument(seq);
				ApplicationContext.logException(e);
				return null;
			}
			finally
			{
				// dwg stays null if the constructor threw, and then no drawing is closed.
				// closeDrawing is static and is given no reference to this dwg.
				if (dwg != null)
				{
					DwgDrawing.closeDrawing();
				}
				BusyBody.stop();
				drawingSession.setSuppressObserverNotification(false);
			}
		}
		
		/// <summary>
		/// Reads the file's model space into the open sketch, in the unit that unitAs names. The
		/// sketch's part keeps its own settings. Returns the primitives and block instances added;
		/// a file that can't be read gives null, with a message in the out argument.
		/// </summary>
		public virtual Sequence insertDwgSketch(DesignSession designSession, DesignSketchSession sketchSession, string filename, Out @out, string defaultUnitString, int unitAs)
		{
			// Filled through the model-space drafting session that SketchSessionInner hands out.
			// It is returned as is on success and dropped on failure.
			Sequence children = new com.fenvovio.jgl.Array();
			DwgDrawing dwg = null;
			try
			{
				dwg = new DwgDrawing(filename, new SketchSessionInner(designSession, sketchSession, children), @out);
				// The two booleans sit where importDWGFile passes the options' viewport-projection
				// and visible-layers flags; here they are fixed at false and true.
				dwg.openDrawing(ApplicationContext.getHomeDirectoryPath(), defaultUnitString, unitAs, false, true);
				registerConverters(dwg);
				dwg.displayModelSheet();
				return children;
			}
			catch (System.Exception exception)
			{
				Sequence seq = new com.fenvovio.jgl.Array();
				seq.add(StringImpl.createString(LString.getLocalizedString("SERVER_FILE_WAS_NOT_2")));
				@out.setArgument(seq);
				ApplicationContext.logException(ThrowableWrapper.wrapThrowable(exception));
				return null;
			}
			finally
			{
				// Only reached for a constructed drawing. Unlike importDWGFile, no progress run or
				// observer suppression needs undoing here.
				if (dwg != null)
				{
					DwgDrawing.closeDrawing();
				}
			}
		}

		/// <summary>
		/// Session view over a part whose sketch takes a DWG's model space: units, layers and
		/// annotation options come from the part's workspace, whose settings the file does not
		/// change; the model space draws into the sketch and blocks into new definitions.
		/// </summary>
		private class SketchSessionInner : IDwgSession
		{
			private readonly DesignSession designSession;
			private readonly DesignSketchSession sketchSession;
			private readonly Sequence children;

			public SketchSessionInner(DesignSession designSession, DesignSketchSession sketchSession, Sequence children)
			{
				this.designSession = designSession;
				this.sketchSession = sketchSession;
				this.children = children;
			}
			public virtual MeasurementFactory getAngleFactory()
			{
				return designSession.getWorkspaceLocal().getAngleFactory();
			}
			public virtual object getProperty(string key)
			{
				return designSession.getWorkspaceLocal().getProperty(key);
			}
			/// <summary>
			/// Dropped, so a later getProperty still returns the workspace's own value rather than
			/// one the file tried to set.
			/// </summary>
			public virtual void  setProperty(string key, object value)
			{
			}
			public virtual void  setWorkspaceProperties(Profile tempProfile)
			{
			}
			public virtual void  setWorkspaceDistanceProperties(string defaultDistanceUnitString, int displayDistanceExternalUnitIndex)
			{
			}
			public virtual AnnotationOptions getAnnotationOptions()
			{
				return designSession.getAnnotationOptions();
			}
			public virtual MeasurementFactory getDistanceFactory()
			{
				return designSession.getWorkspaceLocal().getDistanceFactory();
			}
			public virtual EntityLayerManager getEntityLayerManager()
			{
				return designSession.getEntityLayerManager();
			}
			/// <summary>
			/// Paper-space layouts get a standalone block definition, so nothing from a layout
			/// reaches the sketch or the returned children.
			/// </summary>
			public virtual IDwgDraftingSession createPaperSpaceDraftingSession(string layoutName, UserContext userContext)
			{
				return new InsertDraftingSession();
			}
			public virtual IDwgDraftingSession createModelSpaceDraftingSession()
			{
				return new DesignDraftingSession(sketchSession, children);
			}
			/// <summary>
			/// Each call creates a new block definition in a block workspace of its own.
			/// </summary>
			public virtual IDwgDraftingSession createInsertDraftingSession()
			{
				return new InsertDraftingSession();
			}
		}
		
		[JavaFlags(4)]
		public virtual void  addEntityConverter(EntityConverter converter)
		{
			converterManager.addEntityConverter(converter);
		}
		[JavaFlags(4)]
		public virtual EntityConverter getEntityConverter(DwgEntity entity)
		{
			return converterManager.getEntityConverter(entity);
		}
		
		[JavaFlags(4)]
		public virtual void  removeAllConverters()
		{
			converterManager.removeAllConverters();
		}
		
		/// <summary>
		/// Forwards DWG output to a drawing's drafting session. Dimensions, annotations, tagged
		/// fields and hatches passed to newObject become the matching drawing objects.
		/// </summary>
		private class DrawingDraftingSession : IDwgDraftingSession
		{
			private DraftingSession draftingSession;
			
			public DrawingDraftingSession(DraftingSession draftingSession)
			{
				this.draftingSession = draftingSession;
			}
			public virtual void  newImportedPrimitive(FigureUV figure, bool display, EntityHeaderProperties headerProperties)
			{
				draftingSession.newImportedPrimitive(figure, display, headerProperties);
			}
			public virtual BlockDefinition getDefinition()
			{
				object temp_object_5 = (BlockDefinition)draftingSession.getDefinition();
				return (BlockDefinition)(temp_object_5);
			}
			public virtual ReferencePointUV newReferencePoint(PointUV basePoint)
			{
				object temp_object_6 = (ReferencePointUV)draftingSession.newReferencePoint(basePoint);
				return (ReferencePointUV)(temp_object_6);
			}
			/// <summary>
			/// Only annotations, tagged fields and hatches are scaled by conversionFactor;
			/// dimensions are built from their points as given. Entities of any other type are
			/// ignored.
			/// </summary>
			public virtual void  newObject(object entity, double conversionFactor)
			{
				if (entity is LinearDimensionUV)
				{
					LinearDimensionUV linDim = (LinearDimensionUV)entity;
					// Each dimension end becomes a reference point on the sheet first, and the
					// dimension is created against these reference points.
					IReferencePointUV startPoint = draftingSession.newReferencePoint(linDim.getStartPoint());
					IReferencePointUV endPoint = draftingSession.newReferencePoint(linDim.getEndPoint());
					draftingSession.newCartesianDimension(linDim, startPoint, endPoint, null, null, false);
				}
				else if (entity is AngularDimensionUV)
				{
					AngularDimensionUV angDim = (AngularDimensionUV)entity;
					IReferencePointUV startPoint = draftingSession.newReferencePoint(angDim.getStartPointHolder().getPoint());
					IReferencePointUV endPoint = draftingSession.newReferencePoint(angDim.getEndPointHolder().getPoint());
					IReferenceAxisUV startAxis = draftingSession.newReferenceAxis(angDim.getStartAxisHolder().getAxis());
					IReferenceAxisUV endAxis = draftingSession.newReferenceAxis(angDim.getEndAxisHolder().getAxis());
					draftingSession.newAngularDimension(angDim, startAxis, endAxis, startPoint, endPoint, false);
				}
				else if (entity is CircularDimensionUV)
				{
					CircularDimensionUV cirDim = (CircularDimensionUV)entity;
					PointUV center = cirDim.getCenterHolder().getPoint();
					// A point one radius to the right of the center defines the circle: center
					// (10, 5) with radius 3 gives (13, 5).
					PointUV radiusPoint = new PointUV(center.u + cirDim.getRadius(), center.v);
					IReferencePointUV refPoint = draftingSession.newReferencePoint(center);
					// The reference circle comes from the definition's constraint context, not
					// from the drafting session.
					IReferenceCircleUV refCircle = getDefinition().getConstraintContext().newReferenceCircle(center, radiusPoint);
					draftingSession.newCircularDimension(cirDim, refCircle, refPoint, false);
				}
				else if (entity is Annotation)
				{
					Annotation annot = (Annotation)entity;
					// The anchor is scaled in place on the annotation before it is wrapped and
					// added to the sheet. With factor 25.4, an anchor at (2, 1) moves to (50.8,
					// 25.4).
					annot.setAnchorPoint(annot.getAnchorPoint().getPoint().scale(conversionFactor));
					((DrawingSheet)draftingSession.getSheet()).addAbstractAnnotationHolder(new AnnotationHolder(annot));
				}
				else if (entity is TaggedFieldDefinition)
				{
					TaggedFieldDefinition tfd = (TaggedFieldDefinition) entity;
					bool preset = tfd.isPreset();
					string defaultValue = tfd.getDefaultValue();
					PointUV pos = tfd.getPositionPoint().scale(conversionFactor);
					string prompt = tfd.getPrompt(); 
					string tag = tfd.getTag();
					string designTag = tfd.getDesignTag();
					int designTagType = tfd.getDesignTagType();
					// MemberwiseClone gives a shallow copy. The new field gets its own bundle
					// object, while anything that bundle refers to is still shared.
					TextBundle bundle = (TextBundle)tfd.getTextBundle().MemberwiseClone();
					AngleUV rotation = tfd.getRotationAngle();
					EntityHeaderProperties headerProperties = tfd.getHeaderProperties();
					draftingSession.newTaggedFieldDefinition(preset, defaultValue, pos, prompt, tag, designTag, designTagType, bundle, rotation, headerProperties);
				}
				else if (entity is Hatch)
				{
					Hatch dwgHatch = (Hatch) entity;
					// The transform changes the hatch's own figure, so the caller's hatch is
					// altered. That same hatch, not a copy, is then added.
					dwgHatch.getFigure().applyTransform(TransformUV.newScale(conversionFactor));
					dwgHatch.setHatchingScale(dwgHatch.getHatchingScale());
					draftingSession.addHatch(dwgHatch);
				}
			}
			/// <summary>
			/// Block instances are not added to drawing sheets.
			/// </summary>
			public virtual void  addInstance(BlockInstance instance)
			{
			}
		}
		
		/// <summary>
		/// Sends model-space output into a sketch. Each created primitive and each block instance
		/// is recorded in the shared children list, which becomes insertDwgSketch's result.
		/// </summary>
		private class DesignDraftingSession : IDwgDraftingSession
		{
			private DesignSketchSession designSketchSession;
			private Sequence firstLevelChildren;
			
			public DesignDraftingSession(DesignSketchSession designSketchSession, Sequence firstLevelChildren)
			{
				this.designSketchSession = designSketchSession;
				this.firstLevelChildren = firstLevelChildren;
			}
			public virtual void  newImportedPrimitive(FigureUV figure, bool display, EntityHeaderProperties headerProperties)
			{
				firstLevelChildren.add(designSketchSession.newImportedPrimitive(figure, display, headerProperties));
			}
			public virtual BlockDefinition getDefinition()
			{
				object temp_object_10 = (BlockDefinition)designSketchSession.getDefinition();
				return (BlockDefinition)(temp_object_10);
			}
			
			public virtual ReferencePointUV newReferencePoint(PointUV basePoint)
			{
				object temp_object_11 = (ReferencePointUV)designSketchSession.newReferencePoint(basePoint);
				return (ReferencePointUV)(temp_object_11);
			}
			/// <summary>
			/// Dimensions, annotations, tagged fields and hatches are not carried into a sketch.
			/// </summary>
			public virtual void  newObject(object entity, double conversionFactor)
			{
			}
			public virtual void  addInstance(BlockInstance instance)
			{
					firstLevelChildren.add(instance);
			}
		}
		
		/// <summary>
		/// Collects primitives as display primitives of a block definition that belongs to this
		/// session alone.
		/// </summary>
		private class InsertDraftingSession : IDwgDraftingSession
		{
			private BlockDefinition blockDefinition;
			public InsertDraftingSession()
			{
				// Each instance makes a new block workspace and keeps the block it owns.
				this.blockDefinition = BlockWorkspace.newBlockWorkspace().getOwnedBlockLocal();
			}    
			
			public virtual void  newImportedPrimitive(FigureUV figure, bool display, EntityHeaderProperties headerProperties)
			{
				blockDefinition.addDisplayPrimitive(new BlockPrimitive(figure, headerProperties));
			}
			public virtual BlockDefinition getDefinition()
			{
				return this.blockDefinition;
			}
			/// <summary>
			/// Returns null, so callers get no reference point in a block built here.
			/// </summary>
			public virtual ReferencePointUV newReferencePoint(PointUV basePoint)
			{
				return null;
			}
			public virtual void  newObject(object entity, double conversionFactor)
			{
			}
			public virtual void  addInstance(BlockInstance instance)
			{
			}
		}
		/// <summary>
		/// Session view over a DrawingSession. Every call reaches the session's workspace, cast to
		/// DrawingWorkspace, or the drawing it owns, and the file's properties and units are
		/// written through to that workspace.
		/// </summary>
		[InnerAttribute()]
		public class SessionInner : IDwgSession
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
            private DwgConverter outerConverter;
			[JavaFlags(16)]
			public readonly DrawingSession drawingSession;
			public virtual MeasurementFactory getAngleFactory()
			{
				object temp_object_12 = ((DrawingWorkspace)drawingSession.getWorkspace()).getAngleFactory();
				return (MeasurementFactory)temp_object_12;
			}
			
			public virtual object getProperty(string key)
			{
				object temp_object_13 = ((DrawingWorkspace)drawingSession.getWorkspace());
				DrawingWorkspace drawingWorkspace = (DrawingWorkspace)(temp_object_13);
				return drawingWorkspace.getProperty(key);
			}
			
			public virtual void  setProperty(string key, object value)
			{
				object temp_object_15 = ((DrawingWorkspace)drawingSession.getWorkspace());
				DrawingWorkspace drawingWorkspace = (DrawingWorkspace)(temp_object_15);
				drawingWorkspace.setProperty(key, value);
			}
			
			public virtual void  setWorkspaceProperties(Profile tempProfile)
			{
				object temp_object_16 = ((DrawingWorkspace)drawingSession.getWorkspace());
				DrawingWorkspace drawingWorkspace = (DrawingWorkspace)(temp_object_16);
				drawingWorkspace.setProperties(tempProfile);
			}
			
			public virtual void  setWorkspaceDistanceProperties(string defaultDistanceUnitString, int displayDistanceExternalUnitIndex)
			{
				object temp_object_17 = ((DrawingWorkspace)drawingSession.getWorkspace());
				DrawingWorkspace drawingWorkspace = (DrawingWorkspace)(temp_object_17);
				drawingWorkspace.setDistanceProperties(defaultDistanceUnitString, displayDistanceExternalUnitIndex);
			}
			
			public virtual AnnotationOptions getAnnotationOptions()
			{
				object temp_object_18 = drawingSession.getAnnotationOptions();
				return (AnnotationOptions)(temp_object_18);
			}
			
			public virtual MeasurementFactory getDistanceFactory()
			{
				object temp_object_19 = ((DrawingWorkspace)drawingSession.getWorkspace()).getDistanceFactory();
				return (MeasurementFactory)(temp_object_19);
			}
			
			public virtual EntityLayerManager getEntityLayerManager()
			{
				object temp_object_20 = ((DrawingWorkspace)drawingSession.getWorkspace()).getOwnedDrawing();
				Drawing drawing = (Drawing)(temp_object_20);
				object temp_object_21 = drawing.getEntityLayerManager();
				return (EntityLayerManager)(temp_object_21);
			}
			
			/// <summary>
			/// Adds an empty sheet named after the layout, looks it up again by that name, makes it
			/// active and wraps its drafting session, so each layout gets its own sheet.
			/// </summary>
			public virtual IDwgDraftingSession createPaperSpaceDraftingSession(string layoutName, UserContext userContext)
			{
				object temp_object_22 = ((DrawingWorkspace)drawingSession.getWorkspace()).getOwnedDrawing();
				Drawing drawing = (Drawing)(temp_object_22);
				drawingSession.newEmptySheet(layoutName, null, 0, false, new com.fenvovio.jgl.Array(),1, 1, null, userContext, ExtentUV.EMPTY_UV, false, true);
				object temp_object_23 = drawing.findSheet(layoutName);
				DrawingSheet sheet = (DrawingSheet)(temp_object_23);
				drawingSession.setActiveSheet(sheet);
				object temp_object_24 = drawingSession.getDraftingSessionForComponent(sheet);
				DraftingSession ds = (DraftingSession)(temp_object_24);
				return new DrawingDraftingSession(ds);
			}
			
			public virtual IDwgDraftingSession createModelSpaceDraftingSession()
			{
				object temp_object_25 = ((DrawingWorkspace)drawingSession.getWorkspace()).getOwnedDrawing();
				Drawing drawing = (Drawing)(temp_object_25);
				// at(0) assumes the drawing already has a sheet; importDWGFile resets the drawing
				// before it creates this adapter. Renaming and activating that sheet makes it the
				// model sheet.
				object temp_object_26 = ((DrawingSheet)drawing.getSheets().at(0));
				DrawingSheet sheet = (DrawingSheet)(temp_object_26);
				sheet.setName(LString.getLocalizedString("SERVER_MODEL"));
				drawingSession.setActiveSheet(sheet);
				object temp_object_27 = drawingSession.getDraftingSessionForComponent(sheet);
				DraftingSession ds = (DraftingSession)(temp_object_27);
				return new DrawingDraftingSession(ds);
			}
			
			public virtual IDwgDraftingSession createInsertDraftingSession()
			{
				object temp_object_28 = ((DrawingWorkspace)drawingSession.getWorkspace()).getOwnedDrawing();
				Drawing drawing = (Drawing)(temp_object_28);
				object temp_object_29 = ((DrawingSheet)drawing.getSheets().at(0));
				DrawingSheet sheet = (DrawingSheet)(temp_object_29);
				
				// The new block gets a drafting session bound to the first sheet, but which sheet
				// is active is left unchanged.
				object temp_object_30 = BlockWorkspace.newBlockWorkspace().getOwnedBlockLocal();
				BlockDefinition blockDef = (BlockDefinition)temp_object_30;
				return new DrawingDraftingSession(DraftingSession.newInstance(drawingSession, sheet, null, blockDef));
			}
			
			public SessionInner(DwgConverter enclosing_instance, DrawingSession drawingSession)
			{
                this.outerConverter = enclosing_instance;
				this.drawingSession = drawingSession;
			}
		}
		/// <summary>
		/// Session view over a design session and sketch, like SketchSessionInner, except that
		/// property reads, the layer manager and paper-space sessions all return null. Callers must
		/// handle null from those.
		/// </summary>
		[InnerAttribute()]
		public class DesignSessionInner : IDwgSession
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private DwgConverter outerConverter;
			[JavaFlags(16)]
			public readonly DesignSession designSession;
			[JavaFlags(16)]
			public readonly DesignSketchSession designSketchSession;
			[JavaFlags(16)]
			public readonly Sequence firstLevelChildren;
			public virtual MeasurementFactory getAngleFactory()
			{
				object temp_object_32 = designSession.getWorkspace();
				DesignWorkspace designWorkspace = (DesignWorkspace)(temp_object_32);
				object temp_object_33 = designWorkspace.getAngleFactory();
				return (MeasurementFactory)temp_object_33;
			}
			
			public virtual void  setProperty(string key, object value)
			{
			}
			
			public virtual void  setWorkspaceProperties(Profile tempProfile)
			{
			}
			
			public virtual void  setWorkspaceDistanceProperties(string defaultDistanceUnitString, int displayDistanceExternalUnitIndex)
			{
			}
			
			public virtual object getProperty(string key)
			{
				return null;
			}
			
			public virtual AnnotationOptions getAnnotationOptions()
			{
				return designSession.getAnnotationOptions();
			}
			
			public virtual MeasurementFactory getDistanceFactory()
			{
				object temp_object_34 = designSession.getWorkspace();
				DesignWorkspace designWorkspace = (DesignWorkspace)(temp_object_34);
				object temp_object_35 = designWorkspace.getDistanceFactory();
				return (MeasurementFactory)(temp_object_35);
			}
			
			public virtual EntityLayerManager getEntityLayerManager()
			{    
				return null;
			}
			
			public virtual IDwgDraftingSession createPaperSpaceDraftingSession(string layoutName, UserContext userContext)
			{
				return null;
			}
			
			public virtual IDwgDraftingSession createModelSpaceDraftingSession()
			{
				object temp_object_36 = firstLevelChildren;
				object temp_object_37 = designSketchSession;
				return new DesignDraftingSession((DesignSketchSession)temp_object_37, (Sequence)temp_object_36);
			}
			
			public virtual IDwgDraftingSession createInsertDraftingSession()
			{
				return new InsertDraftingSession();
			}
            public DesignSessionInner(DwgConverter enclosing_instance, DesignSession designSession, DesignSketchSession designSketchSession, Sequence firstLevelChildren)
			{
                this.outerConverter = enclosing_instance;
				this.designSession = designSession;
				this.designSketchSession = designSketchSession;
				this.firstLevelChildren = firstLevelChildren;
			}
		}
	}
}

/*
 * Keeps an in-memory copy of the general options held in a user profile, so option dialogs and
 * other callers can read and change them without touching the profile until a commit. The
 * constructor passes the general options key to the base mediator, then
 * initializeMediatorVariables copies each profile entry into a field. A missing integer entry
 * falls back to a constant, and a boolean entry that is missing or not a Boolean reads as false.
 * Setters change only their field, and most also raise the doc flag that hasChanged reports.
 * commitPendingChanges writes every field back under its key, clears the flag, runs the base
 * commit and then calls noteChanges. The static setDefaults fills a profile with starting values
 * and does not depend on any instance.
 */
using System;
namespace com.renvonix.design.app
{

	/// <summary>
	/// Each option lives in two places: a key string in the profile and a field here. A new option
	/// needs the identical key in setDefaults, initializeMediatorVariables and
	/// commitPendingChanges, or it will lack a default, fail to load or fail to save, because every
	/// lookup is by exact string.
	/// </summary>
	public class GeneralOptionsMediator : com.renvonix.client.ProfileMediator
	{

		/// <summary>
		/// Fallback for numberOfViews when the profile has no "Number of Views" entry, and also the
		/// value setDefaults stores under that key.
		/// </summary>
		private const int DEFAULT_NUMBER_OF_VIEWS = 64;

		/// <summary>
		/// Used both as the value setDefaults stores for plane axis thickness and as the load
		/// fallback when that entry is missing.
		/// </summary>
		private const int DEFAULT_PLANE_AXIS_SKETCH_THICKNESS = 1;

		/// <summary>
		/// setDefaults stores this under "Light Group", and initializeMediatorVariables uses it
		/// when that entry is null.
		/// </summary>
		private const int DEFAULT_LIGHT_GROUP = 1;

		/// <summary>
		/// Used here only as the load fallback for "Design Sketch Node Size". setDefaults never
		/// writes that key, so a profile filled only by setDefaults loads a design node size of 4.
		/// </summary>
		public const int DEFAULT_DESIGN_SKETCH_NODE_SIZE = 4;

		/// <summary>
		/// Load fallback for "Drawing Sketch Node Size". setDefaults does not write that key
		/// either, so a fresh profile loads 1.
		/// </summary>
		public const int DEFAULT_DRAWING_SKETCH_NODE_SIZE = 1;

		/// <summary>
		/// Load fallback for "Drawing Sketch Node Color". The class stores and returns this as a
		/// plain int and never interprets it.
		/// </summary>
		public const int DEFAULT_DRAWING_SKETCH_NODE_COLOR = -8355712;

		/// <summary>
		/// Change flag. Starts false, so a freshly loaded mediator reports no change. Most setters
		/// set it to true, commitPendingChanges sets it back to false, and hasChanged returns it.
		/// </summary>
		private bool doc;

		private bool reorientOnExtrude;

		private bool showFlatShading;

		private int lightGroup;

		private bool showSilhouetteEdges;

		private bool alertOnErrors;

		private bool alertOnNewerVersion;

		private bool alertOnNewerVersionForDrawings;

		private bool alertOnEditSketch;

		private bool alertOnSketchOffFace;

		private bool alertOnMissingParameterXRef;

		private int planeAxisSketchThickness;

		private int designNodeSize;

		private int drawingNodeSize;

		private int drawingNodeColor;

		private bool showComponentLayers;

		private bool showCursorHints;

		private bool showDOFHints;

		private bool showLocationHints;

		private bool showStatusHints;

		private bool showPlanes;

		private bool showSurfaces;

		private bool showAnnotations;

		private bool show3DAnnotations;

		private bool showRedlines;

		private bool showSketches;

		private bool showRotateView;

		private bool showCalloutInsertionDialog;

		private bool dragAlignAnnotations;

		private bool alertOnDragAnnotations;

		/// <summary>
		/// This and the next two suppressed-display fields have no accessors in this class. They
		/// are loaded from the profile and written back unchanged on every commit, so their stored
		/// values survive a commit.
		/// </summary>
		private bool showSuppressedFeatures;

		private bool showSuppressedAssmConstraints;

		private bool showSuppressedAssmComponents;

		private bool defaultSizeReferenceGeometries;

		private bool saveMassOnExport;

		/// <summary>
		/// setNumberOfViews accepts only values above 1, but loading takes whatever integer the
		/// profile holds, so this can still end up 1 or less.
		/// </summary>
		private int numberOfViews;

		private bool keepModelInView;

		/// <summary>
		/// Decides whether commitPendingChanges ends with noteChanges. It starts true, and no
		/// member of this class assigns it again.
		/// </summary>
		private bool shouldNoteChanges = true;

		private bool shadeRefPlanes;

		private bool showPlaneNormals;

		/// <summary>
		/// Like showOrientationGlyph below, this has no accessor and is only round-tripped between
		/// loading and commit.
		/// </summary>
		private bool showCoordinateSystem;

		private bool showOrientationGlyph;

		private bool showLargeConstraintSymbols;

		private bool animateViewAndPartTransform;

		/// <summary>
		/// The initializer does not last. The constructor's load replaces it, and because
		/// setDefaults never writes "Autosave Enabled", a profile without that entry loads false.
		/// </summary>
		private bool autosaveEnabled = true;

		/// <summary>
		/// Replaced during construction by the stored "Autosave Time", or by 20 when that entry is
		/// missing.
		/// </summary>
		private int autosaveTime = 0;

		/// <summary>
		/// Like the next two initializers, this is replaced during construction by the profile
		/// value, with false when the entry is missing. setDefaults stores true for all three keys.
		/// </summary>
		private bool autoAnalyzeSketch = true;

		private bool analyzeForComplexFigurePrimitives = true;

		private bool persistConstraintDialog = false;

		/// <summary>
		/// The base constructor receives the general options key. After it runs, getValue() yields
		/// the Profile that the load reads, so the load has to come after base construction.
		/// </summary>
		public GeneralOptionsMediator() : base(com.renvonix.client.IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY)
		{
			planeAxisSketchThickness = DEFAULT_PLANE_AXIS_SKETCH_THICKNESS;
			designNodeSize = 1;
			drawingNodeSize = DEFAULT_DRAWING_SKETCH_NODE_SIZE;
			drawingNodeColor = DEFAULT_DRAWING_SKETCH_NODE_COLOR;
			// No other member calls the loader. The fields therefore reflect the profile only as
			// it was when this instance was built; later edits made directly to the profile are
			// not seen here.
			this.initializeMediatorVariables();
		}

		/// <summary>
		/// Writes starting values straight into the given profile and touches no mediator fields.
		/// Some keys written here, such as the import, cell size and deviation entries and the 3D
		/// sketch guide and glyph entries, have no field in this class, so load and commit pass
		/// over them.
		/// </summary>
		public static void  setDefaults(com.renvonix.utils.Profile profile)
		{
			profile.setValue("Alert on Errors", true);
			profile.setValue("Alert on Newer Version", false);
			profile.setValue("Alert on Newer Version For Drawings", true);
			profile.setValue("Alert on Edit Sketch", true);
			profile.setValue("Alert on Sketch off Face", true);
			profile.setValue("Alert on missing parameter xref", true);
			profile.setValue("Cursor Hints", true);
			profile.setValue("Location Hints", true);
			profile.setValue("Status Hints", true);
			profile.setValue("Dof Hints", true);
			profile.setValue("Show Callout Insertion Dialog", true);

			profile.setValue("Keep model in view", false);
			// "Show Markups" is the key that backs the showRedlines field and get/setShowRedlines.
			profile.setValue("Show Markups", true);
			profile.setValue("Show Planes", true);
			profile.setValue("Show Surfaces", true);
			profile.setValue("Show Sketches", true);
			profile.setValue("Show Annotations", true);
			profile.setValue("Show 3D Annotations", true);
			profile.setValue("Show Coordinate system", true);
			profile.setValue("Show Orientation Glyph", true);
			profile.setValue("Show 3D Sketch Guide Lines", true);
			profile.setValue("Show 3D Sketch CCS Glyph", true);
			
			profile.setValue("Show Flat Shading", false);
			profile.setValue("Light Group", DEFAULT_LIGHT_GROUP);
			profile.setValue("Show Silhouette Edges", true);

			profile.setValue("Reorient on Extrude", true);
			profile.setValue("Heal on Import", false);
			profile.setValue("Save Mass Properties on Export", false);
			profile.setValue("Maximum Cell Size", (double) 0.0);
			profile.setValue("Normal Deviation", (double) 10.0);
			profile.setValue("Surface Deviation", (double) 0.0);
			// "rotate view" backs the showRotateView field, read and written through
			// get/setRotateView.
			profile.setValue("rotate view", true);
			// Stored wrapped as a java.lang.Integer, the type the loader casts "Number of Views"
			// to.
			profile.setValue("Number of Views", new java.lang.Integer(DEFAULT_NUMBER_OF_VIEWS));

			profile.setValue("Default size reference geometries", false);
			profile.setValue("Shade Reference planes", true);
			profile.setValue("Show plane normals", true);
			profile.setValue("Show large constraint symbols", false);
			// Also wrapped as a java.lang.Integer, because the loader casts this entry to that
			// type.
			profile.setValue("Plane Axis Sketch Display Thickness", new java.lang.Integer(DEFAULT_PLANE_AXIS_SKETCH_THICKNESS));
			profile.setValue("Show suppressed features", true);
			profile.setValue("Show suppressed assm constraints", true);
			profile.setValue("Show suppressed assm components", true);
			profile.setValue("Show component layers", true);

			// "Auto Analyze Enabled" is the key behind autoAnalyzeSketch and
			// get/setAutoAnalyzeSketch.
			profile.setValue("Auto Analyze Enabled", true);
			profile.setValue("AnalyzeForComplexFigurePrimitives", true);
			
			profile.setValue("Drag Align Annotations", true);
			profile.setValue("Alert on Drag Annotations", false);

			// setDefaults stores true here, while the field initializer is false. The loaded
			// profile value is what takes effect.
			profile.setValue("Persist Constraint Dialog", true);
			// "Animate View Transform" backs animateViewAndPartTransform.
			profile.setValue("Animate View Transform", true);
		}

		public virtual bool getShowFlatShading()
		{
			return showFlatShading;
		}

		public virtual bool getShowSilhouetteEdges()
		{
			return showSilhouetteEdges;
		}

		public virtual bool getReorientOnExtrude()
		{
			return reorientOnExtrude;
		}

		public virtual bool getAlertOnErrors()
		{
			return alertOnErrors;
		}

		public virtual bool getAlertOnDragAnnotations()
		{
			return alertOnDragAnnotations;
		}

		public virtual bool getShowCalloutInsertionDialog()
		{
			return showCalloutInsertionDialog;
		}

		public virtual bool getDragAlignAnnotations()
		{
			return dragAlignAnnotations;
		}

		public virtual bool getShowLargeConstraintSymbols()
		{
			return showLargeConstraintSymbols;
		}

		/// <summary>
		/// Like every setter here except the two autosave ones, this stores the value and raises
		/// doc. Nothing reaches the profile until commitPendingChanges runs.
		/// </summary>
		public virtual void setShowCalloutInsertionDialog(bool value)
		{
			showCalloutInsertionDialog = value;
			doc = true;
		}

		public virtual void setDragAlignAnnotations(bool value)
		{
			dragAlignAnnotations = value;
			doc = true;
		}

		public virtual void setAlertOnDragAnnotations(bool value)
		{
			alertOnDragAnnotations = value;
			doc = true;
		}

		public virtual void setShowFlatShading(bool value)
		{
			showFlatShading = value;
			doc = true;
		}

		public virtual void setShowSilhouetteEdges(bool value)
		{
			showSilhouetteEdges = value;
			doc = true;
		}

		public virtual void setReorientOnExtrude(bool value)
		{
			reorientOnExtrude = value;
			doc = true;
		}

		public virtual void setAlertOnErrors(bool value)
		{
			alertOnErrors = value;
			doc = true;
		}

		public virtual bool getAlertOnNewerVersion()
		{
			return alertOnNewerVersion;
		}

		public virtual bool getAlertOnNewerVersionForDrawings()
		{
			return alertOnNewerVersionForDrawings;
		}

		/// <summary>
		/// Kept separate from the drawings variant below. Each has its own key, and setDefaults
		/// gives them different starting values.
		/// </summary>
		public virtual void setAlertOnNewerVersion(bool value)
		{
			alertOnNewerVersion = value;
			doc = true;
		}

		public virtual void setAlertOnNewerVersionForDrawings(bool value)
		{
			alertOnNewerVersionForDrawings = value;
			doc = true;
		}

		public virtual bool getCursorHints()
		{
			return showCursorHints;
		}

		public virtual void setCursorHints(bool value)
		{
			showCursorHints = value;
			doc = true;
		}

		public virtual bool getDOFHints()
		{
			return showDOFHints;
		}

		public virtual void setDOFHints(bool value)
		{
			showDOFHints = value;
			doc = true;
		}

		public virtual bool getSaveMassOnExport()
		{
			return saveMassOnExport;
		}

		public virtual void setSaveMassOnExport(bool value)
		{
			saveMassOnExport = value;
			doc = true;
		}

		public virtual bool getKeepModelInView()
		{
			return keepModelInView;
		}

		/// <summary>
		/// Persisted under "Keep model in view".
		/// </summary>
		public virtual void setKeepModelInView(bool keepInView)
		{
			keepModelInView = keepInView;
			doc = true;
		}

		public virtual void setAnimateViewAndPartTransform(bool value)
		{
			animateViewAndPartTransform = value;
			doc = true;
		}

		public virtual bool getAnimateViewAndPartTransform()
		{
			return animateViewAndPartTransform;
		}

		public virtual bool getLocationHints()
		{
			return showLocationHints;
		}

		public virtual void setLocationHints(bool value)
		{
			showLocationHints = value;
			doc = true;
		}

		/// <summary>
		/// No range check is made; any int is kept and later written back as the "Light Group"
		/// entry.
		/// </summary>
		public virtual void setLightGroup(int targetLightGroup)
		{
			lightGroup = targetLightGroup;
			doc = true;
		}

		public virtual int getLightGroup()
		{
			return lightGroup;
		}

		/// <summary>
		/// No range check is made; the value is saved under "Plane Axis Sketch Display Thickness"
		/// on commit.
		/// </summary>
		public virtual void  setPlaneAxisSketchThickness(int targetThickness)
		{
			planeAxisSketchThickness = targetThickness;
			doc = true;
		}

		public virtual int getPlaneAxisSketchThickness()
		{
			return planeAxisSketchThickness;
		}

		/// <summary>
		/// isDrawing selects which of two independent sizes to change, and doc is raised either
		/// way. For example, setNodeSize(3, true) changes only drawingNodeSize, so
		/// getNodeSize(false) still returns the design size.
		/// </summary>
		public virtual void setNodeSize(int targetSize, bool isDrawing)
		{
			if (isDrawing) 
			{
				drawingNodeSize = targetSize;
			}
			else 
			{
				designNodeSize = targetSize;
			}
			doc = true;
		}

		/// <summary>
		/// Returns the drawing size when isDrawing is true, otherwise the design size. Each comes
		/// from its own profile key at load time.
		/// </summary>
		public virtual int getNodeSize(bool isDrawing)
		{
			if (isDrawing) 
			{
				return drawingNodeSize;
			}
			else 
			{
				return designNodeSize;
			}
		}

		/// <summary>
		/// Kept as an unchecked int and written back under "Drawing Sketch Node Color".
		/// </summary>
		public virtual void setDrawingNodeColor(int targetColor)
		{
			drawingNodeColor = targetColor;
			doc = true;
		}

		public virtual int getDrawingNodeColor()
		{
			return drawingNodeColor;
		}

		public virtual bool getStatusHints()
		{
			return showStatusHints;
		}

		public virtual void  setStatusHints(bool value)
		{
			showStatusHints = value;
			doc = true;
		}

		public virtual void  setShowPlanes(bool value)
		{
			showPlanes = value;
			doc = true;
		}

		public virtual bool getShowPlanes()
		{
			return showPlanes;
		}

		public virtual void  setShowSurfaces(bool value)
		{
			showSurfaces = value;
			doc = true;
		}

		public virtual bool getShowSurfaces()
		{
			return showSurfaces;
		}

		public virtual void  setDefaultSizeReferenceGeometries(bool value)
		{
			defaultSizeReferenceGeometries = value;
			doc = true;
		}

		public virtual void  setShadeRefPlanes(bool value)
		{
			shadeRefPlanes = value;
			doc = true;
		}

		public virtual void setShowLargeConstraintSymbols(bool value)
		{
			showLargeConstraintSymbols = value;
			doc = true;
		}

		public virtual void  setShowPlaneNormals(bool value)
		{
			showPlaneNormals = value;
			doc = true;
		}

		public virtual bool getDefaultSizeReferenceGeometries()
		{
			return defaultSizeReferenceGeometries;
		}

		public virtual bool getShadeRefPlanes()
		{
			return shadeRefPlanes;
		}

		public virtual bool getShowPlaneNormals()
		{
			return showPlaneNormals;
		}

		public virtual void  setShowAnnotations(bool value)
		{
			showAnnotations = value;
			doc = true;
		}

		public virtual bool getShowAnnotations()
		{
			return showAnnotations;
		}

		public virtual void  setShow3DAnnotations(bool value)
		{
			show3DAnnotations = value;
			doc = true;
		}

		public virtual bool getShow3DAnnotations()
		{
			return show3DAnnotations;
		}

		/// <summary>
		/// The field is named for redlines, but commit writes it under "Show Markups".
		/// </summary>
		public virtual void  setShowRedlines(bool value)
		{
			showRedlines = value;
			doc = true;
		}

		public virtual bool getShowRedlines()
		{
			return showRedlines;
		}

		public virtual void  setShowSketches(bool value)
		{
			showSketches = value;
			doc = true;
		}

		public virtual bool getShowSketches()
		{
			return showSketches;
		}

		/// <summary>
		/// Stores into showRotateView, which is saved under "rotate view".
		/// </summary>
		public virtual void  setRotateView(bool rotateView)
		{
			showRotateView = rotateView;
			doc = true;
		}

		public virtual bool getRotateView()
		{
			return showRotateView;
		}

		/// <summary>
		/// Stores into alertOnEditSketch, which is persisted as "Alert on Edit Sketch".
		/// getEditPrompt reads the same field.
		/// </summary>
		public virtual void setEditPrompt(bool editPrompt)
		{
			alertOnEditSketch = editPrompt;
			doc = true;
		}

		public virtual void setShowComponentLayers(bool value)
		{
			showComponentLayers = value;
			doc = true;
		}

		/// <summary>
		/// Backs the "Alert on missing parameter xref" entry through alertOnMissingParameterXRef.
		/// </summary>
		public virtual void setMissingParameterXRefPrompt(bool missingXRefPrompt)
		{
			alertOnMissingParameterXRef = missingXRefPrompt;
			doc = true;
		}

		/// <summary>
		/// Backs "Alert on Sketch off Face" through alertOnSketchOffFace.
		/// </summary>
		public virtual void setSketchOffFacePrompt(bool sketchPrompt)
		{
			alertOnSketchOffFace = sketchPrompt;
			doc = true;
		}

		public virtual void setAutoAnalyzeSketch(bool autoAnalyze)
		{
			autoAnalyzeSketch = autoAnalyze;
			doc = true;
		}

		/// <summary>
		/// Stores into analyzeForComplexFigurePrimitives, which is persisted as
		/// "AnalyzeForComplexFigurePrimitives".
		/// </summary>
		public virtual void setAnalyzeForComplexFigurePrimtives(bool analyze)
		{
			analyzeForComplexFigurePrimitives = analyze;
			doc = true;
		}

		public virtual void setPersistConstraintDialog(bool value)
		{
			persistConstraintDialog = value;
			doc = true;
		}

		/// <summary>
		/// Values of 1 or less are ignored entirely: both the field and doc stay untouched, and the
		/// caller gets no signal. For example, setNumberOfViews(1) keeps the previous count and
		/// hasChanged does not change, while setNumberOfViews(2) stores 2 and raises doc.
		/// </summary>
		public virtual void setNumberOfViews(int numberOfViews)
		{
			// The parameter shadows the field, so the assignment below needs "this.".
			if (numberOfViews > 1)
			{
				this.numberOfViews = numberOfViews;
				doc = true;
			}
		}

		public virtual int getNumberOfViews()
		{
			return numberOfViews;
		}

		public virtual bool getEditPrompt()
		{
			return alertOnEditSketch;
		}

		public virtual bool getShowComponentLayers()
		{
			return showComponentLayers;
		}

		public virtual bool getMissingParameterXRefPrompt()
		{
			return alertOnMissingParameterXRef;
		}

		public virtual bool getSketchOffFacePrompt()
		{
			return alertOnSketchOffFace;
		}

		/// <summary>
		/// Unlike the other setters, this one and setAutosaveTime leave doc alone. If only autosave
		/// values change, hasChanged stays false, yet the new values are still written on the next
		/// commitPendingChanges.
		/// </summary>
		public virtual void setAutosaveEnabled(bool autosaveEnabled)
		{
			this.autosaveEnabled = autosaveEnabled;
		}

		/// <summary>
		/// No range check is made, and doc is not raised. The loader supplies 20 only when the
		/// entry is missing, not when it is zero or negative.
		/// </summary>
		public virtual void setAutosaveTime(int autosaveTime)
		{
			this.autosaveTime = autosaveTime;
		}

		public virtual bool getAutosaveEnabled()
		{
			return autosaveEnabled;
		}

		public virtual int getAutosaveTime()
		{
			return autosaveTime;
		}

		public virtual bool getAutoAnalyzeSketch()
		{
			return autoAnalyzeSketch;
		}

		public virtual bool getAnalyzeForComplexFigurePrimitives()
		{
			return analyzeForComplexFigurePrimitives;
		}

		public virtual bool getPersistConstraintDialog()
		{
			return persistConstraintDialog;
		}

		/// <summary>
		/// Reports only changes made through the setters that raise doc. Autosave changes and
		/// direct edits to the profile are not reflected.
		/// </summary>
		public override bool hasChanged()
		{
			return doc;
		}

		/// <summary>
		/// Writes every mirrored field back whether or not it changed, using new Boolean or Integer
		/// wrappers, then finishes with the steps below. It does not consult doc first, so it works
		/// even when hasChanged is false.
		/// </summary>
		public override void commitPendingChanges()
		{
			((com.renvonix.utils.Profile) getValue()).setValue("Show Flat Shading", new java.lang.Boolean(showFlatShading));
			((com.renvonix.utils.Profile) getValue()).setValue("Light Group", new java.lang.Integer(lightGroup));
			((com.renvonix.utils.Profile) getValue()).setValue("Show Silhouette Edges", new java.lang.Boolean(showSilhouetteEdges));
			((com.renvonix.utils.Profile) getValue()).setValue("Reorient on Extrude", new java.lang.Boolean(reorientOnExtrude));
			((com.renvonix.utils.Profile) getValue()).setValue("Alert on Errors", new java.lang.Boolean(alertOnErrors));
			((com.renvonix.utils.Profile) getValue()).setValue("Keep model in view", new java.lang.Boolean(keepModelInView));
			((com.renvonix.utils.Profile) getValue()).setValue("Alert on Newer Version", new java.lang.Boolean(alertOnNewerVersion));
			((com.renvonix.utils.Profile) getValue()).setValue("Alert on Newer Version For Drawings", new java.lang.Boolean(alertOnNewerVersionForDrawings));
			((com.renvonix.utils.Profile) getValue()).setValue("Alert on Edit Sketch", new java.lang.Boolean(alertOnEditSketch));
			((com.renvonix.utils.Profile) getValue()).setValue("Alert on Sketch off Face", new java.lang.Boolean(alertOnSketchOffFace));
			((com.renvonix.utils.Profile) getValue()).setValue("Alert on missing parameter xref", new java.lang.Boolean(alertOnMissingParameterXRef));
			((com.renvonix.utils.Profile) getValue()).setValue("Cursor Hints", new java.lang.Boolean(showCursorHints));
			((com.renvonix.utils.Profile) getValue()).setValue("Dof Hints", new java.lang.Boolean(showDOFHints));
			((com.renvonix.utils.Profile) getValue()).setValue("Location Hints", new java.lang.Boolean(showLocationHints));
			((com.renvonix.utils.Profile) getValue()).setValue("Status Hints", new java.lang.Boolean(showStatusHints));
			((com.renvonix.utils.Profile) getValue()).setValue("Show Planes", new java.lang.Boolean(showPlanes));
			((com.renvonix.utils.Profile) getValue()).setValue("Show Surfaces", new java.lang.Boolean(showSurfaces));
			((com.renvonix.utils.Profile) getValue()).setValue("Show Annotations", new java.lang.Boolean(showAnnotations));
			((com.renvonix.utils.Profile) getValue()).setValue("Show 3D Annotations", new java.lang.Boolean(show3DAnnotations));
			((com.renvonix.utils.Profile) getValue()).setValue("Show Coordinate system", new java.lang.Boolean(showCoordinateSystem));
			((com.renvonix.utils.Profile) getValue()).setValue("Show Orientation Glyph", new java.lang.Boolean(showOrientationGlyph));
			((com.renvonix.utils.Profile) getValue()).setValue("Show Markups", new java.lang.Boolean(showRedlines));
			((com.renvonix.utils.Profile) getValue()).setValue("Show Sketches", new java.lang.Boolean(showSketches));
			((com.renvonix.utils.Profile) getValue()).setValue("rotate view", new java.lang.Boolean(showRotateView));
			((com.renvonix.utils.Profile) getValue()).setValue("Save Mass Properties on Export", new java.lang.Boolean(saveMassOnExport));
			((com.renvonix.utils.Profile) getValue()).setValue("Number of Views", new java.lang.Integer(numberOfViews));

			((com.renvonix.utils.Profile) getValue()).setValue("Default size reference geometries", new java.lang.Boolean(defaultSizeReferenceGeometries));
			((com.renvonix.utils.Profile) getValue()).setValue("Shade Reference planes", new java.lang.Boolean(shadeRefPlanes));
			((com.renvonix.utils.Profile) getValue()).setValue("Show plane normals", new java.lang.Boolean(showPlaneNormals));
			((com.renvonix.utils.Profile) getValue()).setValue("Show large constraint symbols", new java.lang.Boolean(showLargeConstraintSymbols));
			((com.renvonix.utils.Profile) getValue()).setValue("Plane Axis Sketch Display Thickness", new java.lang.Integer(planeAxisSketchThickness));
			((com.renvonix.utils.Profile) getValue()).setValue("Design Sketch Node Size", new java.lang.Integer(designNodeSize));
			((com.renvonix.utils.Profile) getValue()).setValue("Drawing Sketch Node Size", new java.lang.Integer(drawingNodeSize));
			((com.renvonix.utils.Profile) getValue()).setValue("Drawing Sketch Node Color", new java.lang.Integer(drawingNodeColor));
			((com.renvonix.utils.Profile) getValue()).setValue("Shade Reference planes", new java.lang.Boolean(shadeRefPlanes));
			((com.renvonix.utils.Profile) getValue()).setValue("Show plane normals", new java.lang.Boolean(showPlaneNormals));
			((com.renvonix.utils.Profile) getValue()).setValue("Show Callout Insertion Dialog", new java.lang.Boolean(showCalloutInsertionDialog));
			((com.renvonix.utils.Profile) getValue()).setValue("Drag Align Annotations", new java.lang.Boolean(dragAlignAnnotations));
			((com.renvonix.utils.Profile) getValue()).setValue("Alert on Drag Annotations", new java.lang.Boolean(alertOnDragAnnotations));
			((com.renvonix.utils.Profile) getValue()).setValue("Show suppressed features", new java.lang.Boolean(showSuppressedFeatures));
			((com.renvonix.utils.Profile) getValue()).setValue("Show suppressed assm constraints", new java.lang.Boolean(showSuppressedAssmConstraints));
			((com.renvonix.utils.Profile) getValue()).setValue("Show suppressed assm components", new java.lang.Boolean(showSuppressedAssmComponents));
			((com.renvonix.utils.Profile) getValue()).setValue("Show component layers", new java.lang.Boolean(showComponentLayers));

			((com.renvonix.utils.Profile) getValue()).setValue("Autosave Enabled", new java.lang.Boolean(autosaveEnabled));
			((com.renvonix.utils.Profile) getValue()).setValue("Autosave Time", new java.lang.Integer(autosaveTime));

			((com.renvonix.utils.Profile) getValue()).setValue("Auto Analyze Enabled", new java.lang.Boolean(autoAnalyzeSketch));
			((com.renvonix.utils.Profile) getValue()).setValue("AnalyzeForComplexFigurePrimitives", new java.lang.Boolean(analyzeForComplexFigurePrimitives));

			((com.renvonix.utils.Profile) getValue()).setValue("Persist Constraint Dialog", new java.lang.Boolean(persistConstraintDialog));
			((com.renvonix.utils.Profile) getValue()).setValue("Animate View Transform", new java.lang.Boolean(animateViewAndPartTransform));
			// The flag is cleared before the base commit and the notification, so anything those
			// calls do that asks hasChanged already sees false.
			doc = false;
			// Runs after all values are in the profile, so the base commit sees the complete
			// updated set.
			base.commitPendingChanges();
			// noteChanges comes last, once the profile holds the new values and the base commit
			// has run.
			if (shouldNoteChanges) 
			{
                this.noteChanges();
			}
		}
		/// <summary>
		/// Reads every option from the profile. A boolean entry becomes true only when it equals
		/// Boolean.TRUE. An integer entry is cast to java.lang.Integer and replaced by its default
		/// constant when null.
		/// </summary>
		private void  initializeMediatorVariables()
		{
			// Boolean.TRUE.Equals gives false for a missing (null) entry and for any non-Boolean
			// value, so an absent key reads as false rather than throwing.
			reorientOnExtrude = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Reorient on Extrude"));
			keepModelInView = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Keep model in view"));
			showFlatShading = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Show Flat Shading"));
			// The explicit cast throws InvalidCastException if the stored value is some other
			// non-null type. Only null takes the fallback branch.
			java.lang.Integer lg = (java.lang.Integer) ((com.renvonix.utils.Profile) getValue()).getValue("Light Group");
			if (lg != null)
			{
				lightGroup = lg.intValue();
			}
			else
			{
				lightGroup = DEFAULT_LIGHT_GROUP;
			}
			showSilhouetteEdges = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Show Silhouette Edges"));
			alertOnErrors = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Alert on Errors"));
			alertOnNewerVersion = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Alert on Newer Version"));
			alertOnNewerVersionForDrawings = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Alert on Newer Version For Drawings"));
			alertOnEditSketch = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Alert on Edit Sketch"));
			alertOnSketchOffFace = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Alert on Sketch off Face"));
			alertOnMissingParameterXRef = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Alert on missing parameter xref"));
			showCursorHints = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Cursor Hints"));
			showDOFHints = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Dof Hints"));
			showLocationHints = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Location Hints"));
			showStatusHints = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Status Hints"));
			showPlanes = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Show Planes"));
			showSurfaces = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Show Surfaces"));
			showAnnotations = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Show Annotations"));
			show3DAnnotations = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Show 3D Annotations"));
			// The field is loaded from the "Show Markups" key.
			showRedlines = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Show Markups"));
			showSketches = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Show Sketches"));
			showRotateView = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("rotate view"));
			showCalloutInsertionDialog = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Show Callout Insertion Dialog"));
			dragAlignAnnotations = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Drag Align Annotations"));
			alertOnDragAnnotations = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Alert on Drag Annotations"));
			
			showCoordinateSystem = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Show Coordinate system"));
			showOrientationGlyph = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Show Orientation Glyph"));
			// Unlike setNumberOfViews, no "greater than 1" check is applied here. For example, a
			// stored 1 loads as 1, and a missing entry loads as 64.
			java.lang.Integer nv = (java.lang.Integer) ((com.renvonix.utils.Profile) getValue()).getValue("Number of Views");
			if (nv != null)
			{
				numberOfViews = nv.intValue();
			}
			else
			{
				numberOfViews = DEFAULT_NUMBER_OF_VIEWS;
			}

			saveMassOnExport = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Save Mass Properties on Export"));
			defaultSizeReferenceGeometries = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Default size reference geometries"));
			shadeRefPlanes = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Shade Reference planes"));
			showPlaneNormals = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Show plane normals"));
			showLargeConstraintSymbols = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Show large constraint symbols"));

			// The local variable has the same name as the field, which is why the assignments
			// below use "this.". The same pattern repeats for the node sizes, the node color and
			// the autosave time.
			java.lang.Integer planeAxisSketchThickness = (java.lang.Integer) ((com.renvonix.utils.Profile)getValue()).getValue("Plane Axis Sketch Display Thickness");
			if (planeAxisSketchThickness != null)
			{
				this.planeAxisSketchThickness = planeAxisSketchThickness.intValue();
			}
			else
			{
				this.planeAxisSketchThickness = DEFAULT_PLANE_AXIS_SKETCH_THICKNESS;
			}

			// With no stored entry, this yields DEFAULT_DESIGN_SKETCH_NODE_SIZE, which is 4.
			java.lang.Integer designNodeSize = (java.lang.Integer) ((com.renvonix.utils.Profile)getValue()).getValue("Design Sketch Node Size");
			if (designNodeSize != null)
			{
				this.designNodeSize = designNodeSize.intValue();
			}
			else
			{
				this.designNodeSize = DEFAULT_DESIGN_SKETCH_NODE_SIZE;
			}

			java.lang.Integer drawingNodeSize = (java.lang.Integer) ((com.renvonix.utils.Profile)getValue()).getValue("Drawing Sketch Node Size");
			if (drawingNodeSize != null)
			{
				this.drawingNodeSize = drawingNodeSize.intValue();
			}
			else
			{
				this.drawingNodeSize = DEFAULT_DRAWING_SKETCH_NODE_SIZE;
			}

			java.lang.Integer drawingNodeColor = (java.lang.Integer) ((com.renvonix.utils.Profile)getValue()).getValue("Drawing Sketch Node Color");
			if (drawingNodeColor != null)
			{
				this.drawingNodeColor = drawingNodeColor.intValue();
			}
			else
			{
				this.drawingNodeColor = DEFAULT_DRAWING_SKETCH_NODE_COLOR;
			}

			showSuppressedFeatures = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Show suppressed features"));
			showSuppressedAssmConstraints = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Show suppressed assm constraints"));
			showSuppressedAssmComponents = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Show suppressed assm components"));
			showComponentLayers = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Show component layers"));

			// setDefaults writes no "Autosave Enabled" entry, so unless one was committed earlier,
			// this loads false and overrides the field's true initializer.
			autosaveEnabled = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Autosave Enabled"));

			// On the first commit, autosave time and enabled flag are written to the profile, so
			// later loads take the stored values instead of the fallbacks.
			java.lang.Integer autosaveTime = (java.lang.Integer) ((com.renvonix.utils.Profile)getValue()).getValue("Autosave Time");
			if (autosaveTime != null)
			{
				this.autosaveTime = autosaveTime.intValue();
			}
			else
			{
				// Fallback used only when no "Autosave Time" entry exists. setDefaults never
				// writes that entry.
				this.autosaveTime = 20;
			}

			autoAnalyzeSketch = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Auto Analyze Enabled"));
			analyzeForComplexFigurePrimitives = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("AnalyzeForComplexFigurePrimitives"));

			persistConstraintDialog = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Persist Constraint Dialog"));
			// The field name and the key differ: animateViewAndPartTransform is stored as "Animate
			// View Transform".
			animateViewAndPartTransform = java.lang.Boolean.TRUE.Equals(((com.renvonix.utils.Profile) getValue()).getValue("Animate View Transform"));
		}
	}
}

/*
 * Rebuilds drawing views from stored entity objects through a chain of sponsor classes.
 * DrawingViewSponsorRC1 supplies readers for each stored attribute, DependentViewSponsorRC1 adds
 * the reference view and annotation options, and AlignedViewSponsorRC1 adds the view transform.
 * Each concrete sponsor's importObject feeds these readers into a view constructor, then sets the
 * workspace, original text points and block definition on the new view. Detailing and annotation
 * options come from the sponsor that handles the converter's root object, with fresh default
 * options otherwise. Static fields for the viewing sheet, serialization mode and repository
 * reference map are shared by every instance, so callers set them around an import.
 */
using System;

namespace com.renvonix.drawing.rose.rc1 {
	using TransformXYZ = com.renvonix.geometry.TransformXYZ;
	using RoseObject = com.renvonix.rose.RoseObject;
	using AuxiliaryView = com.renvonix.drawing.server.AuxiliaryView;
	using AlignedView = com.renvonix.drawing.server.AlignedView;
	using DependentView = com.renvonix.drawing.server.DependentView;
	using DetailView = com.renvonix.drawing.server.DetailView;
	using DrawingView = com.renvonix.drawing.server.DrawingView;
	using DesignWorkspaceSponsor = com.renvonix.design.rose.DesignWorkspaceSponsor;
	using PointUV = com.renvonix.geometry.PointUV;
	using PlaneHolderXYZ = com.renvonix.geometry.PlaneHolderXYZ;
	using Sequence = com.fenvovio.jgl.Sequence;
	using FigureUV = com.renvonix.geometry.FigureUV;
	using CircleUV = com.renvonix.geometry.CircleUV;
	using AngleUV = com.renvonix.geometry.AngleUV;
	using PrincipalView = com.renvonix.drawing.server.PrincipalView;
	using RepositoryVersionReference = com.renvonix.repository.RepositoryVersionReference;
	using HashMap = com.fenvovio.jgl.HashMap;

	/// <summary>A sponsor that serializes and restores an aligned drawing view. </summary>

	public abstract class AlignedViewSponsorRC1 : DependentViewSponsorRC1 {

		public AlignedViewSponsorRC1(com.renvonix.rose.STEPConverter converter, java.lang.Class sponsorClass, String entityName) : base(converter, sponsorClass, entityName) {
		}

		/// <summary>
		/// Runs the dependent-view export first, which writes "referenceView", then adds the
		/// transform under "transform" so getImportedTransformXYZ can read it back with the same
		/// key.
		/// </summary>
		public override void exportObject(RoseObject entity, Object source) {
			base.exportObject(entity, source);

			AlignedView view = (AlignedView) source;
			entity.putObject(getExportObject(view.getTransform()), "transform");
		}

		/// <summary>
		/// A null stored object casts to null; any non-TransformXYZ result makes the cast throw
		/// InvalidCastException.
		/// </summary>
		public virtual TransformXYZ getImportedTransformXYZ(RoseObject entity) {

			return (TransformXYZ) getImportObject(entity.getObject("transform"));
		}
	}

	/// <summary>A sponsor that serializes and restores an auxiliary drawing view. </summary>

	public sealed class AuxiliaryViewSponsorRC1 : AlignedViewSponsorRC1 {
		public AuxiliaryViewSponsorRC1(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(AuxiliaryView)), "AuxiliaryView") {
		}

		public sealed override void exportObject(RoseObject entity, Object source) {
		}

		public sealed override Object importObject(RoseObject entity) {

			// Every constructor argument is read from the entity first, because AuxiliaryView
			// takes them all at once.
			TransformXYZ alignedViewTransform = getImportedTransformXYZ(entity);
			DrawingView referenceView = getImportedReferenceView(entity);
			PointUV viewOrigin = getImportedViewOrigin(entity);
			String viewName = getImportedName(entity);
			PlaneHolderXYZ planeHolder = getImportedPlaneHolder(entity);

			int configID = getActiveConfigurationID(entity);
			AuxiliaryView result = new AuxiliaryView(referenceView, getDetailingOptions(), alignedViewTransform, viewOrigin, planeHolder, configID, viewName, true, false, false, false, false, false, false);

			// The workspace is whatever DrawingWorkspaceSponsor holds statically at this moment,
			// so the result depends on that state being set before views are read.
			result.setWorkspace(DrawingWorkspaceSponsor.getImportedWorkspace());
			result.setOriginalTextPoints(getImportedTextPoints(entity));
			// Unlike DetailView, which takes scale in its constructor, this view gets its scale
			// through setters after it is built.
			result.setScaleNumerator(getImportedScaleNumerator(entity));
			result.setScaleDenominator(getImportedScaleDenominator(entity));
			setBlockDefinition(entity, result);
			return result;
		}
	}

	/// <summary>A sponsor that serializes and restores a dependent drawing view. </summary>

	public abstract class DependentViewSponsorRC1 : DrawingViewSponsorRC1 {

		public DependentViewSponsorRC1(com.renvonix.rose.STEPConverter converter, java.lang.Class sponsorClass, String entityName) : base(converter, sponsorClass, entityName) {
		}

		public override void exportObject(RoseObject entity, Object source) {
			base.exportObject(entity, source);

			DependentView view = (DependentView) source;
			// The reference view is stored as an object reference and not inline, so
			// getImportedReferenceView resolves it back through getImportObject.
			entity.putObject(getExportObject(view.getReferenceView()), "referenceView");
		}

		public virtual DrawingView getImportedReferenceView(RoseObject entity) {

			return (DrawingView) getImportObject(entity.getObject("referenceView"));
		}

		/// <summary>
		/// Finds the sponsor for the converter's root object and takes its annotation options, so
		/// the result depends on which workspace type the file was rooted at.
		/// </summary>
		public com.renvonix.engineering.AnnotationOptions getAnnotationOptions() {
            //
            // Get the workspace and use it for serialization options
            //
            String workspaceID = getConverter().getRootObject();
            com.renvonix.rose.ConversionSponsor workspaceSponsor = getConversionSponsor(workspaceID);
            com.renvonix.engineering.AnnotationOptions result;
            // The design workspace is tested before the drawing workspace. A null sponsor fails
            // both "is" tests and falls through to default options.
            if (workspaceSponsor is DesignWorkspaceSponsor)
            {
                result = ((DesignWorkspaceSponsor)workspaceSponsor).getAnnotationOptions();
            }
            else if (workspaceSponsor is DrawingWorkspaceSponsor)
            {
                result = ((DrawingWorkspaceSponsor)workspaceSponsor).getAnnotationOptions();
            }
            else
            {
                result = new com.renvonix.engineering.AnnotationOptions();
            }
            return result;
		}
	}

	/// <summary>A sponsor that serializes and restores a detail drawing view. </summary>

	public sealed class DetailViewSponsorRC1 : DependentViewSponsorRC1 {
		public DetailViewSponsorRC1(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(DetailView)), "DetailView") {
		}

		public sealed override void exportObject(RoseObject entity, Object source) {
		}

		public sealed override Object importObject(RoseObject entity) {
            com.renvonix.engineering.AnnotationOptions annotationOptions = getAnnotationOptions();
			DrawingView referenceView = getImportedReferenceView(entity);
			PointUV viewOrigin = getImportedViewOrigin(entity);
			double scaleNumerator = getImportedScaleNumerator(entity);
			double scaleDenominator = getImportedScaleDenominator(entity);
			String viewName = getImportedName(entity);
			PlaneHolderXYZ planeHolder = getImportedPlaneHolder(entity);

			int configID = getActiveConfigurationID(entity);
			// The bounded figure must be a CircleUV. Any other figure type makes the cast throw,
			// while a missing figure passes through as null.
			com.renvonix.geometry.FigureUV figure = (com.renvonix.geometry.FigureUV) getImportObject(entity.getObject("boundedFigure"));
			// The header properties (0, null) and the 45-degree angle are fixed values and are not
			// read from the entity.
			DetailViewAnnotation annotation = new DetailViewAnnotation(annotationOptions, getDetailingOptions(), new com.renvonix.engineering.EntityHeaderProperties(0, null), (com.renvonix.geometry.CircleUV) figure, com.renvonix.geometry.AngleUV.fromDegrees(45), viewName);

			// getDetailingOptions runs again here. When the root is not a drawing workspace
			// sponsor, the annotation and the view each get their own separate default
			// DetailingOptions object.
			DetailView result = new DetailView(referenceView, getDetailingOptions(), annotation, viewOrigin, planeHolder, configID, scaleNumerator, scaleDenominator, viewName, true, false, false, true, false, false, false);
			result.setWorkspace(DrawingWorkspaceSponsor.getImportedWorkspace());
			result.setOriginalTextPoints(getImportedTextPoints(entity));
			setBlockDefinition(entity, result);
			return result;
		}
	}

	/// <summary>A base sponsor that serializes drafting components. </summary>

	public abstract class DrawingViewSponsorRC1 : DraftingComponentSponsor {
		/// <summary>
		/// Static, so every drawing view sponsor shares one sheet. setViewingSheet overwrites it,
		/// and getDrawingSheet returns the last value set, or null if none was set.
		/// </summary>
		private static com.renvonix.drawing.server.DrawingSheet viewingSheet;

		public DrawingViewSponsorRC1(com.renvonix.rose.STEPConverter converter, java.lang.Class sponsorClass, String entityName) : base(converter, sponsorClass, entityName) {
		}

		public override void exportObject(RoseObject entity, Object source) {
		}

		/// <summary>
		/// Uses the same root-object lookup as getAnnotationOptions, but only a drawing workspace
		/// sponsor supplies options. Any other root gets new defaults.
		/// </summary>
		public com.renvonix.engineering.DetailingOptions getDetailingOptions() {
            //
            // Get the workspace and use it for serialization options
            //
            String worksapceID = getConverter().getRootObject();
            com.renvonix.rose.ConversionSponsor worksapceSponsor = getConversionSponsor(worksapceID);
            com.renvonix.engineering.DetailingOptions result;
            if (worksapceSponsor is DrawingWorkspaceSponsor)
            {
                result = ((DrawingWorkspaceSponsor)worksapceSponsor).getDetailingOptions();
            }
            else
            {
                result = new com.renvonix.engineering.DetailingOptions();
            }
            return result;
		}

		public virtual String getImportedName(RoseObject entity) {
			return entity.getString("name");
		}

		public virtual PlaneHolderXYZ getImportedPlaneHolder(RoseObject entity) {
			// The stored PlaneXYZ is wrapped in a new holder on each call, so each view gets its
			// own holder.
			return new PlaneHolderXYZ((com.renvonix.geometry.PlaneXYZ) getImportObject(entity.getObject("plane")));
		}

		public virtual double getImportedScaleNumerator(RoseObject entity) {
			return entity.getDouble("scaleNumerator");
		}

		public virtual double getImportedScaleDenominator(RoseObject entity) {
			return entity.getDouble("scaleDenominator");
		}

		public virtual Sequence getImportedTextPoints(RoseObject entity) {

			// A new Array is built on each call, and getImportAggregate fills it from the
			// "originalTextPoints" aggregate. Callers therefore never share a sequence.
			Sequence result = new com.fenvovio.jgl.Array();
			getImportAggregate(entity.getAggregate("originalTextPoints"), result);
			return result;
		}

		public virtual PointUV getImportedViewOrigin(RoseObject entity) {

			return (PointUV) getImportObject(entity.getObject("viewOrigin"));
		}

		public virtual bool getShowHiddenLines(RoseObject entity) {
			return entity.getBoolean("showHiddenLines");
		}

		public virtual bool getShowTangentEdges(RoseObject entity) {
			return entity.getBoolean("showTangentEdges");
		}

		public virtual bool getShowWithPerspective(RoseObject entity) {
			return entity.getBoolean("showWithPerspective");
		}

		/// <summary>
		/// The value is stored under "viewActiveConfigurationID" and not under a key that matches
		/// the method name.
		/// </summary>
		public virtual int getActiveConfigurationID(RoseObject entity) {
			return entity.getInteger("viewActiveConfigurationID");
		}

		public static void setViewingSheet(com.renvonix.drawing.server.DrawingSheet sheet) {
			viewingSheet = sheet;
		}

		public static com.renvonix.drawing.server.DrawingSheet getDrawingSheet() {
			return viewingSheet;
		}
	}

	/// <summary>A sponsor that serializes a principal drawing view. </summary>

	public sealed class PrincipalViewSponsorRC1 : DrawingViewSponsorRC1 {
		public PrincipalViewSponsorRC1(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(PrincipalView)), "PrincipalView") {
		}

		/// <summary>
		/// 0 is the default mode and 1 is set by setExportMode. Because the field is static, the
		/// mode applies to every instance at once.
		/// </summary>
		private static int serializationMode = 0;

		/// <summary>
		/// When non-null, importObject takes repository references from this map, keyed by the
		/// entity, instead of reading them from the entity.
		/// </summary>
		private static HashMap roseObjectRepositoryVersionReferenceMap = null;

		public sealed override void exportObject(RoseObject entity, Object source) {
		}

		public sealed override Object importObject(RoseObject entity) {

			PointUV viewOrigin = getImportedViewOrigin(entity);
			double scaleNumerator = getImportedScaleNumerator(entity);
			double scaleDenominator = getImportedScaleDenominator(entity);
			String viewName = getImportedName(entity);
			PlaneHolderXYZ planeHolder = getImportedPlaneHolder(entity);
			RepositoryVersionReference repoVersionRef = null;

			int configID = getActiveConfigurationID(entity);
			// With a map installed, the stored "repoVersionReference" attribute is ignored
			// entirely for every principal view imported until the map is reset.
			if (roseObjectRepositoryVersionReferenceMap != null) {
				repoVersionRef = (RepositoryVersionReference) roseObjectRepositoryVersionReferenceMap.get(entity);
			} else {
				repoVersionRef = (RepositoryVersionReference) getImportObject(entity.getObject("repoVersionReference"));
			}
			// The first argument is null because a principal view has no reference view, unlike
			// the dependent views above.
			PrincipalView result = new PrincipalView(null, getDetailingOptions(), repoVersionRef, configID, planeHolder, viewOrigin, scaleNumerator, scaleDenominator, viewName, true, false, false, false, false, false, false);

			result.setWorkspace(DrawingWorkspaceSponsor.getImportedWorkspace());
			result.setOriginalTextPoints(getImportedTextPoints(entity));
			setBlockDefinition(entity, result);
			return result;
		}

		public static void setExportMode() {
			serializationMode = 1;
		}

		public static void setDefaultSerializationMode() {
			serializationMode = 0;
		}

		/// <summary>
		/// Stays in effect for all later imports in the process until
		/// reSetRoseObjectRepositoryVersionReferenceMap clears it.
		/// </summary>
		public static void setRoseObjectRepositoryVersionReferenceMap(HashMap map) {
			roseObjectRepositoryVersionReferenceMap = map;
		}

		public static void reSetRoseObjectRepositoryVersionReferenceMap() {
			roseObjectRepositoryVersionReferenceMap = null;
		}
	}

	/// <summary>A sponsor that serializes and restores a section drawing view. </summary>

	public sealed class SectionViewSponsorRC1 : AlignedViewSponsorRC1 {
		public SectionViewSponsorRC1(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.drawing.server.SectionView)), "SectionView") {
		}

		public sealed override void exportObject(RoseObject entity, Object source) {
		}

		public sealed override Object importObject(RoseObject entity) {
			return new System.Object();
		}
	}
}

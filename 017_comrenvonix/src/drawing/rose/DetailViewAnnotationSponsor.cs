/*
 * Writes a detail view annotation's defining circle, leader length, leader angle and name on top
 * of the shared annotation fields, and rebuilds the annotation from them on import. Import builds
 * the annotation with options taken from the root workspace sponsor. It then applies the anchor
 * point, leaders and leader flag read through the inherited helpers.
 */
#region

using System;
using com.renvonix.design.rose;
using com.renvonix.drawing.rose;
using com.renvonix.engineering;
using com.renvonix.geometry;
using com.renvonix.rose;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;
using java.lang;
using Class = java.lang.Class;
using com.renvonix.drawing.server;

#endregion

namespace com.renvonix.drawing.rose
{
///	 DetailViewAnnotationSponsor deals with saving and loading
///	 DetailViewAnnotation

	public class DetailViewAnnotationSponsor : AnnotationSponsor
	{

        /// 
	    /// Initialize a DetailViewAnnotationSponsor object
	    /// 
	    ///             the converter
	    [JavaFlags(0)]
		public DetailViewAnnotationSponsor(STEPConverter converter)
			: base(converter, Class.FromType(typeof(DetailViewAnnotation)), "DetailViewAnnotation")
		{

		}

				/// Exports the given object's settings.
				/// 
				///             Rosetta file's entity for annotation
				/// 
				///             the object to export settings from
				[JavaFlags(4)]
		public override void exportObject(RoseObject entity, Object source)
		{
			 base.exportObject(entity, source);

			DetailViewAnnotation detailViewAnnotation = (DetailViewAnnotation)source;

			// The circle and the angle are stored as links to their own entities, while the length
			// and the name are written as plain values.
			entity.putObject(getExportObject(detailViewAnnotation.getViewDefinitionFigure()), "detailViewCircle");
			entity.putDouble(detailViewAnnotation.getLeaderLength(), "leaderLength");
			entity.putObject(getExportObject(detailViewAnnotation.getLeaderAngle()), "detailViewLeaderAngle");
			entity.putString(detailViewAnnotation.getName(), "name");
		}

				/// Gets the imported circle and creates a new detail view annotation
				/// 
				///             Rosetta file's entity for annotation
				[JavaFlags(4)]
		public override Object importObject(RoseObject entity)
		{
			
			CompositeFigureUV circle = (CompositeFigureUV)getImportObject(entity.getObject("detailViewCircle"));
			double leaderLength = entity.getDouble("leaderLength");

			// A zero length is replaced by five times TEXT_OFFSET_PADDING, so a padding of p gives
			// a leader of 5p rather than a leader with no length.
			if (leaderLength == 0)
			{
				leaderLength = DetailViewAnnotation.TEXT_OFFSET_PADDING * 5;
			}

			AngleUV position = (AngleUV)getImportObject(entity.getObject("detailViewLeaderAngle"));
			System.String name = entity.getString("name");

			// Annotation and detailing options come from the root workspace sponsor, not from this
			// entity.
			DetailViewAnnotation annotation = new DetailViewAnnotation(getAnnotationOptions(),
																getDetailingOptions(),
																getImportedHeaderProperties(entity),
                                                                circle,
																position,
																leaderLength,
																name);

			// These setters run after construction because the constructor takes none of these
			// values.
			annotation.setAnchorPoint(getImportedAnchorPoint(entity));
			annotation.setLeaders(getImportedLeaders(entity));
			annotation.setHasLeader(getImportedHasLeader(entity));

			return annotation;
		}

		[JavaFlags(20)]
		public DetailingOptions getDetailingOptions()
		{
			System.String rootObject = getConverter().getRootObject();
			ConversionSponsor rootObjectSponsor = getConversionSponsor(rootObject);

			DetailingOptions detailingOptions;

			// Only a drawing workspace root supplies detailing options. Every other root,
			// including a design workspace, gets a new DetailingOptions object.
			if (rootObjectSponsor is DrawingWorkspaceSponsor)
			{
				detailingOptions = ((DrawingWorkspaceSponsor)rootObjectSponsor).getDetailingOptions();
			}
			else
			{
				detailingOptions = new DetailingOptions();
			}
			return detailingOptions;
		}
	}
}

/*
 * Declares the read side of a block definition. It hands out Sequences of display, guide,
 * decorator and degenerate primitives, dimensions, annotations, hatches, instances and reference
 * points, figures built from them, extents, and point location within a tolerance. Many queries
 * take a LineStyle together with an EntityLayerManager, so results are selected by line style
 * under a given layer manager. It extends IRemoteNameProducer and gives access to its owning
 * IBlockDefinitionOwner and its IBlockWorkspace.
 */
using com.renvonix.utils;
using com.renvonix.net;
using com.fenvovio.jgl;
using com.renvonix.geometry;
using java.io;
using com.renvonix.constraint;

namespace com.renvonix.engineering
{
	public interface IBlockDefinition :IRemoteNameProducer
	{
		int countDisplayPrimitives();
		
		Sequence getAnnotations();
		
		HashMap getAnnotationHolders();
		
		Sequence getAttachedPrimitives(IBlockPrimitive seedPrimitive, int typeFlag);

		Sequence getBlockInstancesByLineStyle(LineStyle lineStyle, EntityLayerManager layerManager);
		
		Sequence getDecoratorsByLineStyle(LineStyle lineStyle, EntityLayerManager layerManager);
		
		Sequence getDisplayPrimitivesByLineStyle(LineStyle lineStyle, EntityLayerManager layerManager);
		
		Sequence getTaggedFieldDefinitions();

		Sequence getDimensions();
		
		/// <summary>
		/// Overload that also takes a Sequence named clipperSet and a paper-space scale; the
		/// parameterless getDimensions above takes neither.
		/// </summary>
		Sequence getDimensions(Sequence clipperSet, double paperSpaceScale);
		
		Sequence getDecoratorPrimitives();
		
		Sequence getDegeneratePrimitives();
		
		bool hasNormalAndComplexFigureDisplayPrimitives();
		
		bool hasNodePrimitiveForRefPoint(IReferencePointUV referencePoint);
		
		Sequence getDisplayPrimitives();
		
		/// <summary>
		/// Takes a jgl UnaryPredicate, so the caller chooses which display primitives come back
		/// instead of getting the whole Sequence from the parameterless overload.
		/// </summary>
		Sequence getDisplayPrimitives(UnaryPredicate blockCoponentPredicate);
		
		Sequence getDisplayNodeUVs();
		
		ExtentUV getExtents();

		FigureUV getFigure();
		
		FigureUV getFigureWithSweepSignitures(int sketchID);
		
		FigureUV getFigureByLineStyle(LineStyle lineStyle, EntityLayerManager layerManager);
		
		FigureUV getGuideFigure();
		
		Sequence getGuidePrimitives();

		Sequence getHatches();
		
		Sequence getInstances();
		
		Sequence getInstancesByLineStyle(LineStyle lineStyle, EntityLayerManager layerManager);
		
		Sequence getLineStyles(EntityLayerManager layerManager);
		
		IBlockDefinitionOwner getOwner();
		
		FigureUV getFigureByOverriddenLineStyle(LineStyle lineStyle, EntityLayerManager layerManager);
		
		FigureUV getNonOverriddenFigure();

		Sequence getOverriddenLineStyles(EntityLayerManager layerManager);
		
		Sequence getPrimitivesByLineStyle(LineStyle lineStyle, EntityLayerManager layerManager);
		
		Sequence getReferencePoints();
		
		PointUV getSnapPoint();
		
		IReferencePointUV getSnapReferencePoint();
		
		ITaggedFieldDefinition getTaggedFieldDefinition(string tag);
		
		IBlockWorkspace getWorkspace();
				
		ExtentUV getTaggedFieldDefinitionExtents(double adjustedScale);
		bool hasDegeneratePrimitives();
		
		/// <summary>
		/// Both locate methods take a point and a double tolerance; this one returns an
		/// IBlockPrimitive and locateReferencePoint returns an IReferencePointUV.
		/// </summary>
		IBlockPrimitive locate(PointUV locatePoint, double tolerance);
		
		IReferencePointUV locateReferencePoint(PointUV locatePoint, double tolerance);
		
		Sequence findAttachedPrimitives(IBlockPrimitive blockPrimitive, PointUV figureEndPt);
		
		bool arePrimitivesTangential(IBlockPrimitive primitive1, IBlockPrimitive primitive2);
	}
}

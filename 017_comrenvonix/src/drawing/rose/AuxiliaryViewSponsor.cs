/*
 * Converts auxiliary drawing views. Export adds nothing to the aligned view sponsor. Import reads
 * all stored view settings with the inherited helpers, builds the view, and then applies the
 * remaining state through setters. Some of those setters need the new view itself.
 */
using System;
using com.renvonix.drawing.server;
using com.renvonix.geometry;
using com.renvonix.rose;
namespace com.renvonix.drawing.rose
{
	
	/// <summary></summary>
	public sealed class AuxiliaryViewSponsor:AlignedViewSponsor
	{
		public AuxiliaryViewSponsor(STEPConverter converter):base(converter, java.lang.Class.FromType(typeof(AuxiliaryView)), "AuxiliaryView")
		{
		}
		
		/// <summary> 
		/// </summary>
		public override sealed void  exportObject(RoseObject entity, System.Object source)
		{
			// No fields beyond those of AlignedViewSponsor are written for an auxiliary view.
			base.exportObject(entity, source);
		}
		
		/// <summary> 
		/// </summary>
		public override sealed System.Object importObject(RoseObject entity)
		{
			bool dummyTrue = true;
			TransformXYZ xform = getImportedTransformXYZ(entity);
			DrawingView refView = getImportedReferenceView(entity);
			PointUV origin = getImportedViewOrigin(entity);
			System.String title = getImportedViewTitle(entity);
			PlaneHolderXYZ pOrientation = getImportedPlaneHolder(entity);
			bool showHiddenLines = getShowHiddenLines(entity);
			bool showCenterMarksAndLines = getShowCenterMarksAndLines(entity);
			bool showTangentEdges = getShowTangentEdges(entity);
			bool showWithPerspective = getShowWithPerspective(entity);
			bool showViewTitle = getShowViewTitle(entity);
			bool showExploded = getShowExploded(entity);
			bool showExplodedViewAuxData = getShowExplodedViewAuxData(entity);
			bool showAsFlatPattern = getShowAsFlatPattern(entity);
			bool showScale = getShowScale(entity);
			bool isAligned = getImportedViewAlignment(entity);
			int activeConfigurationID = getActiveConfigurationID(entity);
			
			AuxiliaryView av = new AuxiliaryView(refView, getDetailingOptions(), xform, origin, pOrientation, activeConfigurationID, title, showHiddenLines, showTangentEdges, showWithPerspective, showViewTitle, showExploded, showAsFlatPattern, showScale);
			
			// The workspace comes from a static getter on DrawingWorkspaceSponsor, not from this
			// entity.
			av.setWorkspace(DrawingWorkspaceSponsor.getImportedWorkspace());
			
			av.setScaleNumerator(getImportedScaleNumerator(entity));
			av.setScaleDenominator(getImportedScaleDenominator(entity));
			av.setName(getImportedName(entity));
			
			av.setEdgeSegmentPropertyAdapters(getImportedEdgeSegmentPropertyAdapters(entity));
			av.setInstancePropertyAdapters(getImportedInstancePropertyAdapters(entity));
			FigureUV figureUV = getImportedClippingFigure(entity);
			// A clipping figure is set only when one was stored; otherwise the view keeps its
			// default.
			if (figureUV != null)
			{
				av.setClippingFigureForPersistence(figureUV);
			}
			av.setViewBreakerSet(getImportedViewBreakers(entity));
			// The projected edges and vertices are read with the new view as an argument, so they
			// can only be imported after the constructor call.
			av.setProjectedEdges(getImportedProjectedEdges(entity, av));
			av.setProjectedVertices(getImportedProjectedVertices(entity, av));
			av.setAssemblyExplodedViewAdapter(getImportedAssemblyExplodedViewAdapter(entity), showExplodedViewAuxData);
			av.setAlignment(isAligned);
			av.setVisible(getIsVisible(entity));
			// XOR with true negates the flag. A stored true gives setIsProjected(false), and a
			// stored false gives true.
			av.setIsProjected(getIsProjected(entity) ^ dummyTrue);
			
			av.setViewConfigurationName(getViewConfigurationName(entity));
			setImportedAnnotations(entity, av);
			setImportedRedlines(entity, av);
			setBlockDefinition(entity, av);
			
			return av;
		}
	}
}

/*
 * Exports a composite figure by passing each child figure, in sequence order, back to
 * DwgExporter.export with the same block, layer, line type, color and scale. Import produces no
 * geometry and returns null.
 */
using System;

using com.ms.vjsharp.cor;

using DWGUTILSLib;


namespace com.renvonix.dwg
{
	sealed public class CompositeFigureConverter:EntityConverter
	{
		public CompositeFigureConverter():base(- 1, java.lang.Class.FromType(typeof(com.renvonix.geometry.CompositeFigureUV)))
		{
		}
		
		[JavaFlags(17)]
		public sealed override void  exportEntity(IDWGPlaceHolder blockHandle, IDWGPlaceHolder layerHandle, IDWGPlaceHolder overrideLineTypeHandle, int overrideColorIndex, double lineTypeScale, System.Object exportObject)
		{
			com.renvonix.geometry.CompositeFigureUV composFigure = (com.renvonix.geometry.CompositeFigureUV) exportObject;
			com.fenvovio.jgl.Sequence figureList = composFigure.getFigures();
			// An empty figure list writes nothing; children are exported one per iteration, in the
			// order the sequence returns them.
			for (com.fenvovio.jgl.ForwardIterator iter = figureList.start(); !iter.atEnd(); )
			{
				com.renvonix.geometry.FigureUV pFigureUV = (com.renvonix.geometry.FigureUV) iter.nextElement();
				DwgExporter.export(blockHandle, layerHandle, overrideLineTypeHandle, overrideColorIndex, lineTypeScale, pFigureUV);
			}
		}
		
		[JavaFlags(17)]
		public sealed override System.Object importEntity(DwgEntity entity)
		{
			// don't do anything for this.
			return null;
		}
	}
}

/*
 * Places the items produced by a DWG/DXF sketch import under the mouse. initContext sorts the
 * returned top-level items into block primitives and block instances and merges all their figures
 * into one preview figure, whose centroid becomes the reference point. While the mouse moves, a
 * copy of that figure is shifted so the centroid sits on the cursor. A click applies the same
 * shift to the real primitives and instance positions through the session, refreshes the view and
 * returns the listener to its default plugin.
 */
#define GenDebugOut1
#define GenDebugOut2
using System;
using System.Windows.Forms;
using com.ms.win32;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;
using com.ms.wfc.data;
using com.ms.wfc.io;
using com.ms.com;
using java.util;

using com.renvonix.client;
using com.renvonix.engineering;
using com.renvonix.engineering.app;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.net.dom;
using com.renvonix.net;
using com.fenvovio.jgl;

namespace com.renvonix.design.app
{
	/// <summary> Command listener for insertDwgSketch command</summary>
	public class InsertDwgSketchPlugin:BlockDefinitionPlugin
	{
		public virtual String getDefaultCursorID()
		{
			return "EDITSKETCH_CURSOR";
		}
		/// <summary>
		/// The two lists are filled only by initContext; until it runs, they and previewFigure stay
		/// empty and the centroid stays at the origin.
		/// </summary>
		private Sequence blockPrimitives;
		private Sequence blockInstances;
		private CompositeFigureUV previewFigure;
		private PointUV previewCentroid;
		
		public InsertDwgSketchPlugin()
		{
			blockPrimitives = new com.fenvovio.jgl.Array();
			blockInstances = new com.fenvovio.jgl.Array();
			previewFigure = new CompositeFigureUV();
			previewCentroid = PointUV.ORIGIN_UV;
		}
		
		public virtual void  initContext(Sequence firstLevelChidren)
		{
			// Items that are neither primitives nor instances are ignored; calling this again
			// appends to the lists already held.
			ForwardIterator results = firstLevelChidren.start();
			while (!results.atEnd())
			{
				Object next = results.nextElement();
				if (next is IBlockPrimitive)
				{
					blockPrimitives.add(next);
				}
				else if (next is IBlockInstance)
				{
					blockInstances.add(next);
				}
			}
			
			ForwardIterator itr = blockPrimitives.start();
			while (!itr.atEnd())
			{
				IBlockPrimitive blockPrimitive = (IBlockPrimitive) itr.nextElement();
				previewFigure.addFigure(blockPrimitive.getFigure());
			}
			
			ForwardIterator itr2 = blockInstances.start();
			while (!itr2.atEnd())
			{
				IBlockInstance blockInstance = (IBlockInstance) itr2.nextElement();
				previewFigure.addFigure(blockInstance.getFigure());
			}
			// All later moves and the final placement are measured from this point.
			previewCentroid = previewFigure.getCentroid();
		}
		
		public override void  updateMoveLocation(int currentX, int currentY)
		{
			PointUV currentPoint = this.getListener().getPoint(currentX, currentY);
			// Working on a copy keeps previewFigure at its original position, so every move
			// computes its offset from the same centroid.
			FigureUV displayFigure = this.previewFigure.copy();
			
			// With the centroid at (10,5) and the cursor at (30,25), the copy is shifted by
			// (20,20).
			displayFigure.applyTransform(TransformUV.newTranslation(currentPoint.subtract(previewCentroid)));
			this.getListener().updatePreview(displayFigure);
		}

        public override void click(int currentX, int currentY)
        {
            PointUV currentPoint = this.getListener().getPoint(currentX, currentY);
            TransformUV transformMatrix = TransformUV.newTranslation(currentPoint.subtract(previewCentroid));

            // Primitives move as a group through the session with the translation built from the
            // click point.
            getSession().transformPrimitivesTranslation(blockPrimitives, transformMatrix, false, false, false);
            // Instances are moved by resetting their position points rather than by the transform.
            this.modifyBlockInstances(currentPoint);
            // The view is refreshed only after both primitives and instances have been moved.
            this.getListener().updateAll();
            this.shutdownPlugin();
        }

		
		private void  modifyBlockInstances(PointUV currentPoint)
		{
			ForwardIterator itr = blockInstances.start();
			while (!itr.atEnd())
			{
				IBlockInstance blockInstance = (IBlockInstance) itr.nextElement();
				
				PointUV instancePointUV = blockInstance.getPositionPoint();
				
				// An instance at (12,7), with centroid (10,5) and click (30,25), moves to (32,27),
				// the same shift as the primitives.
				PointUV newInstancePointUV = instancePointUV.subtract(previewCentroid).add(currentPoint);

                this.getSession().modifyBlockInstancePositionPoint(blockInstance, newInstancePointUV);
			}
		}
		
		public virtual void  shutdownPlugin()
		{
			// Hands mouse handling back to the listener's default plugin, ending placement after
			// one click.
			this.getListener().setDefaultPlugin();
		}
	}
}

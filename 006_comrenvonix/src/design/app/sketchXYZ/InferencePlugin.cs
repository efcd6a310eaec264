/*
 * Adds inference handling to sketch plugins: it reads the listener's current inferences to build
 * preview symbols for a figure in progress, and turns inferences into sketch relations on newly
 * made primitives. Only inferences with no source primitive are used for preview icons, and only
 * those with neither a source primitive nor a source reference figure become relations. A key
 * press on the tested key code clears all inferences. getInferencedPrimitives and
 * constrainToInference are empty hooks for subclasses.
 */
using System;
using java.util;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.constraint;
using com.renvonix.design.client.sketchXYZ;
using com.renvonix.design.sketchXYZ;
using com.renvonix.engineering.app;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.utils;
using com.ms.wfc.app;
using com.ms.wfc.ui;
using com.fenvovio.jgl;

namespace com.renvonix.design.app.sketchXYZ
{
	public abstract class InferencePlugin : SketchXYZPlugin
	{
		[JavaFlags(0)]
		public virtual Sequence getInferencedPrimitives(IFigurePrimitiveXYZ newPrimitive)
		{
			com.fenvovio.jgl.Array inferencedPrimitives = new com.fenvovio.jgl.Array();
			return inferencedPrimitives;
		}

		[JavaFlags(0)]
		public override bool processKeyPress(KeyEvent @event)
		{
			bool handled;
			// Only this key is handled; the event is marked handled so it is not processed
			// further, and every other key returns false.
			bool isXKey = @event.keyData == 88;
			if (isXKey)
			{
				@event.handled = true;
				this.getListener().clearInferences();
				handled = true;
			}
			else
			{
				handled = false;
			}
			return handled;
		}

		/// <summary>
		/// Empty hook for subclasses.
		/// </summary>
		[JavaFlags(4)]
		public virtual void constrainToInference(Sequence items)
		{
		}

		/// <summary>
		/// Builds the preview for a figure in progress: the solid preview symbol carrying
		/// constraint icons placed at free positions on the figure. A null figure yields an empty
		/// sequence.
		/// </summary>
		[JavaFlags(4)]
		public virtual Sequence getPreviewDisplaySymbols(FigureXYZ newFigure)
		{
			com.fenvovio.jgl.Array displaySymbols = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array imageIds = new com.fenvovio.jgl.Array();
			ConstraintSymbolFrameBuilder constraintSymbolFrameBuilder = this.getListener().getConstraintSymbolFrameBuilder();
			Sequence inferences = this.getListener().getInferenceConsort().getInferences();
			com.fenvovio.jgl.HashMap hashMap = new com.fenvovio.jgl.HashMap();
			ForwardIterator forwardIterator = inferences.start();
			while (!forwardIterator.atEnd())
			{
				SketchXYZInference sketchXYZInference = (SketchXYZInference)forwardIterator.nextElement();
				IFigurePrimitiveXYZ sourcePrimitive = sketchXYZInference.getSourcePrimitive();
				// Only inferences with no source primitive add an icon, and only when a known
				// image exists, meaning the ID is not -1.
				bool noSourcePrimitive = sourcePrimitive == null;
				if (noSourcePrimitive)
				{
					int imageID_XYZ = constraintSymbolFrameBuilder.getImageID_XYZ(sketchXYZInference.getConstraintType());
					bool hasImage = imageID_XYZ != -1;
					if (hasImage)
					{
						imageIds.add(new java.lang.Integer(imageID_XYZ));
					}
				}
			}
			bool noFigure = newFigure == null;
			Sequence result;
			if (noFigure)
			{
				result = displaySymbols;
			}
			else
			{
				DisplaySymbolXYZ previewSolidSymbol = this.getPreviewSolidSymbol(newFigure);
				Sequence sequence = new com.fenvovio.jgl.Array();
				bool hasImages = !imageIds.isEmpty();
				if (hasImages)
				{
					Sequence availablePositionsOnSource = constraintSymbolFrameBuilder.getAvailablePositionsOnSource(newFigure);
					int iconCount = 0;
					ForwardIterator forwardIterator2 = imageIds.start();
					while (!forwardIterator2.atEnd())
					{
						java.lang.Integer @integer = (java.lang.Integer)forwardIterator2.nextElement();
						iconCount++;
						// Icons are paired in order with available positions; icons beyond the
						// last position are dropped. For example, three images and two positions
						// give pairs (image 1, position 0) and (image 2, position 1).
						bool hasPosition = iconCount <= availablePositionsOnSource.size();
						if (hasPosition)
						{
							sequence.add(new Pair(@integer, availablePositionsOnSource.at(iconCount - 1)));
						}
					}
				}
				previewSolidSymbol.setImages(sequence);
				displaySymbols.add(previewSolidSymbol);
				result = displaySymbols;
			}
			return result;
		}

		/// <summary>
		/// Does nothing when either the primitive list or the inference list is empty.
		/// </summary>
		[JavaFlags(20)]
		public void processInferences(Sequence primitives)
		{
			ISketchXYZSession session = this.getSession();
			SketchXYZInferenceConsort inferenceConsort = this.getListener().getInferenceConsort();
			Sequence inferences = inferenceConsort.getInferences();
			bool hasPrimitivesAndInferences = !primitives.isEmpty() && !inferences.isEmpty();
			if (hasPrimitivesAndInferences)
			{
				Enumeration enumeration = inferences.elements();
				while (enumeration.hasMoreElements())
				{
					SketchXYZInference sketchXYZInference = (SketchXYZInference)enumeration.nextElement();
					IReferenceFigureXYZ referenceFigureXYZ = null;
					IFigurePrimitiveXYZ sourcePrimitive = sketchXYZInference.getSourcePrimitive();
					bool noSourcePrimitive = sourcePrimitive == null;
					if (noSourcePrimitive)
					{
						// The reference figure is fetched only when there is no source primitive,
						// because an inference that has a primitive is already excluded by the
						// next test.
						referenceFigureXYZ = sketchXYZInference.getSourceReferenceFigure();
					}
					bool noSource = sourcePrimitive == null && referenceFigureXYZ == null;
					if (noSource)
					{
						// A relation of the inference's constraint type is added over all the
						// given primitives together, once for each qualifying inference; for
						// example, two unsourced inferences add two relation calls over the same
						// list.
						session.addSketchRelations(sketchXYZInference.getConstraintType(), primitives, true);
					}
				}
			}
		}
	}
}

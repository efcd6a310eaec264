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
	/// <summary>
	/// Base for tools that preview and apply inferred relations. Only inferences without a source
	/// primitive or source reference figure are shown or applied here.
	/// </summary>
	public abstract class InferencePlugin : SketchXYZPlugin
	{
		[JavaFlags(0)]
		public virtual Sequence getInferencedPrimitives(IFigurePrimitiveXYZ newPrimitive)
		{
			com.fenvovio.jgl.Array array = new com.fenvovio.jgl.Array();
			Sequence sequence = array;
			return sequence;
		}

		[JavaFlags(0)]
		public override bool processKeyPress(KeyEvent @event)
		{
			bool flag;
			// Key code 88 is the X key. It clears the current inferences and marks the key as
			// handled.
			bool flag2 = @event.keyData == 88;
			if (flag2)
			{
				@event.handled = true;
				this.getListener().clearInferences();
				flag = true;
			}
			else
			{
				flag = false;
			}
			return flag;
		}

		[JavaFlags(4)]
		public virtual void constrainToInference(Sequence items)
		{
		}

		[JavaFlags(4)]
		public virtual Sequence getPreviewDisplaySymbols(FigureXYZ newFigure)
		{
			com.fenvovio.jgl.Array array = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.Array array2 = new com.fenvovio.jgl.Array();
			ConstraintSymbolFrameBuilder constraintSymbolFrameBuilder = this.getListener().getConstraintSymbolFrameBuilder();
			Sequence inferences = this.getListener().getInferenceConsort().getInferences();
			com.fenvovio.jgl.HashMap hashMap = new com.fenvovio.jgl.HashMap();
			ForwardIterator forwardIterator = inferences.start();
			while (!forwardIterator.atEnd())
			{
				SketchXYZInference sketchXYZInference = (SketchXYZInference)((Enumeration)forwardIterator).nextElement();
				IFigurePrimitiveXYZ sourcePrimitive = sketchXYZInference.getSourcePrimitive();
				bool flag = sourcePrimitive == null;
				if (flag)
				{
					int imageID_XYZ = constraintSymbolFrameBuilder.getImageID_XYZ(sketchXYZInference.getConstraintType());
					bool flag2 = imageID_XYZ != -1;
					if (flag2)
					{
						array2.add(new java.lang.Integer(imageID_XYZ));
					}
				}
			}
			// Without a figure, the icons gathered above are dropped and an empty sequence is
			// returned.
			bool flag3 = newFigure == null;
			Sequence result;
			if (flag3)
			{
				result = array;
			}
			else
			{
				DisplaySymbolXYZ previewSolidSymbol = this.getPreviewSolidSymbol(newFigure);
				Sequence sequence = new com.fenvovio.jgl.Array();
				bool flag4 = !array2.isEmpty();
				if (flag4)
				{
					Sequence availablePositionsOnSource = constraintSymbolFrameBuilder.getAvailablePositionsOnSource(newFigure);
					int num = 0;
					ForwardIterator forwardIterator2 = array2.start();
					while (!forwardIterator2.atEnd())
					{
						java.lang.Integer @integer = (java.lang.Integer)((Enumeration)forwardIterator2).nextElement();
						// Icons are paired with free positions in order. Any icons beyond the
						// available positions are left out: with 3 icons and 2 positions, only the
						// first two are shown.
						num++;
						bool flag5 = num <= availablePositionsOnSource.size();
						if (flag5)
						{
							sequence.add(new Pair(@integer, availablePositionsOnSource.at(num - 1)));
						}
					}
				}
				previewSolidSymbol.setImages(sequence);
				array.add(previewSolidSymbol);
				result = array;
			}
			return result;
		}

		[JavaFlags(20)]
		public void processInferences(Sequence primitives)
		{
			ISketchXYZSession session = this.getSession();
			SketchXYZInferenceConsort inferenceConsort = this.getListener().getInferenceConsort();
			Sequence inferences = inferenceConsort.getInferences();
			// Nothing is added when there are no primitives or no inferences.
			bool flag = !primitives.isEmpty() && !inferences.isEmpty();
			if (flag)
			{
				Enumeration enumeration = inferences.elements();
				while (enumeration.hasMoreElements())
				{
					SketchXYZInference sketchXYZInference = (SketchXYZInference)enumeration.nextElement();
					IReferenceFigureXYZ referenceFigureXYZ = null;
					IFigurePrimitiveXYZ sourcePrimitive = sketchXYZInference.getSourcePrimitive();
					bool flag2 = sourcePrimitive == null;
					if (flag2)
					{
						referenceFigureXYZ = sketchXYZInference.getSourceReferenceFigure();
					}
					bool flag3 = sourcePrimitive == null && referenceFigureXYZ == null;
					if (flag3)
					{
						// Each remaining inference adds its relation type across all the given
						// primitives.
						session.addSketchRelations(sketchXYZInference.getConstraintType(), primitives, true);
					}
				}
			}
		}
	}
}

/*
 * Holds the constraint captured while a radius point was being picked and applies it to the
 * session once the figure is created.
 */
using System;
using com.renvonix.constraint;
using com.renvonix.engineering.client;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.app
{
	public abstract class EllipticalFigurePlugin : BlockPrimitivePlugin
	{
		[JavaFlags(4)]
		public IReferencePointUV constrainedRefCenter;
		[JavaFlags(4)]
		public IReferencePointUV constrainedRadiusPoint;
		[JavaFlags(4)]
		public int constraintType;
		[JavaFlags(4)]
		public virtual void addConstrainToInference()
		{
			// Only constraint types 1 and 2 are turned into block relations; -1 means no
			// constraint was captured.
			if (this.constraintType == 1 || this.constraintType == 2)
			{
				Sequence sequence = new com.fenvovio.jgl.Array();
				if (this.constrainedRefCenter != null)
				{
					sequence.add(this.constrainedRefCenter);
				}
				if (this.constrainedRadiusPoint != null)
				{
					sequence.add(this.constrainedRadiusPoint);
				}
				if (!sequence.isEmpty())
				{
                    this.getSession().addBlockRelations(this.constraintType, sequence, true);
				}
			}
		}
		[JavaFlags(4)]
		public virtual void setupConstrainToInference(IReferencePointUV refCenter, IReferencePointUV refMajorRadius)
		{
			this.constrainedRefCenter = refCenter;
			this.constrainedRadiusPoint = refMajorRadius;
			Sequence inferences = this.getListener().getInferenceConsort().getInferences();
			// Takes the type from the first inference only; with no inferences, constraintType
			// keeps its previous value.
			if (!inferences.isEmpty())
			{
				BlockInference blockInference = (BlockInference)inferences.front();
				this.constraintType = blockInference.getConstraintType();
			}
		}

		public EllipticalFigurePlugin() {
			this.constraintType = -1;
		}
	}
}

/*
 * Rebuilds an equal-distance UV constraint from a stored entity. It scans the entity's reference
 * figures for an axis parallel to U or V to pick an axis index. It then gathers the start and end
 * help data in that order and creates the constraint. Finally it hands the constraint the help
 * data, then the reference figures.
 */
namespace com.renvonix.design.rose
{
	using System;
	using com.ms.vjsharp.cor;

	using com.fenvovio.jgl;
	using java.lang;

	using Array = com.fenvovio.jgl.Array;

	using com.renvonix.constraint.server;
	using com.renvonix.dcm;
	using com.renvonix.geometry;
	using com.renvonix.rose;
	using com.renvonix.utils;


	public sealed class ConstraintEqualDistanceSponsorUVV11 : ConstraintSponsorUV
	{
		public ConstraintEqualDistanceSponsorUVV11(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(com.renvonix.constraint.server.ConstraintEqualDistanceUV)), "ConstraintEqualDistanceUV")
		{
		}

		[JavaFlags(0x4)]
		public override void exportObject(com.renvonix.rose.RoseObject entity, object source)
		{
		}
		[JavaFlags(0x4)]
		public override object importObject(com.renvonix.rose.RoseObject entity)
		{
			// Stays 0 when no reference axis lies along U or V, and non-axis figures never change
			// it; with several matching axes the last one scanned wins.
			int axisIndex = 0;
			Sequence importRefFigures = getImportReferenceFigures(entity);
			ForwardIterator iter = importRefFigures.start();
			while (!iter.atEnd())
			{
				ReferenceFigureUV refFigure = (ReferenceFigureUV) iter.nextElement();
				if (refFigure is ReferenceAxisUV)
				{
					VectorUV direction = ((ReferenceAxisUV) refFigure).getDirection().normalize();
					// Normalizing first lets axes of any length match. Comparing the reverse too
					// makes an axis pointing the opposite way give the same index.
					if (direction.Equals(VectorUV.UNIT_NORMAL_U) || direction.reverse().Equals(VectorUV.UNIT_NORMAL_U))
					{
						axisIndex = 1;
					}
					else if (direction.Equals(VectorUV.UNIT_NORMAL_V) || direction.reverse().Equals(VectorUV.UNIT_NORMAL_V))
					{
						axisIndex = 2;
					}
				}
			}
			Sequence helpData = new Array();
			// Start help data is added before end help data, so it sits first in the sequence.
			helpData.add(getImportObject(entity.getObject("startHelpData")));
			helpData.add(getImportObject(entity.getObject("endHelpData")));
			DCMConstraintEqualDistanceUV constraint = new DCMConstraintEqualDistanceUV(null, axisIndex);
			constraint.setHelpData(helpData);
			constraint.preApplyReferenceFigures(importRefFigures);
			return constraint;
		}
	}
}

/*
 * Keeps a list of reference figures included in a set and mirrors each inclusion and removal into
 * the dimension system through moveToSet, passing callback wrappers of the figure's geometry and
 * of this set. Including adds a reference to both the set and the figure's geometry unless told
 * not to; removing drops one from each and moves the geometry to no set. Figures must implement
 * IApplicationGeometryHolderUV, since their geometry is obtained by that cast.
 */
using System;
using com.ms.vjsharp.cor;
using com.fenvovio.jgl;
using Array = com.fenvovio.jgl.Array;
using java.util;
using com.renvonix.constraint;
using com.renvonix.geometry;
using com.renvonix.constraint.server;

namespace com.renvonix.dcm
{
	[JavaInterfaces("1;com/renvonix/dcm/IApplicationSetUV;")]
	public class ApplicationSetUV : ApplicationGeometryUV, IApplicationSetUV
	{
		public ApplicationSetUV(com.renvonix.dcm.DimensionSystemAdapterUV context, ReferenceSetUV refSet)
			:
			base(context, refSet, 7)
		{
		}

		public virtual Sequence getIncludedFigures()
		{
			Sequence included;

			included = this.refFigures != null ? (Sequence) this.refFigures.MemberwiseClone() : new Array();
			return included;
		}

		public virtual void includeFigure(ReferenceFigureUV refFigure)
		{
			includeFigure(refFigure, true);
		}

		public virtual void includeFigure(ReferenceFigureUV refFigure, bool incrementReferenceCount)
		{
			// Including a figure already in the list does nothing, so its references are not
			// counted twice.
			if ((this.refFigures != null) && this.refFigures.contains(refFigure))
			{
				return;
			}

			ApplicationGeometryUV geom;

			geom = ((IApplicationGeometryHolderUV) refFigure).getGeometry();

			// Include geometry in the system.
			if (incrementReferenceCount)
			{
				// System references this set.
				this.addReference();
				// Set and figure reference each other.
				geom.addReference();
			}

			// Tell the system to inforcement the moving of geometry from figure
			// to set.
			getOwner().getSystem().moveToSet(COMCallbackWrappers.dcm.ApplicationGeometryUVCallback.newInstance(geom), COMCallbackWrappers.dcm.ApplicationGeometryUVCallback.newInstance(this));

			primitiveInclude(refFigure);
		}

		public virtual void includeFigures(Sequence refFigures, bool incrementReferenceCount)
		{
			ForwardIterator iter;

			iter = refFigures.start();
			while (!iter.atEnd())
			{
				this.includeFigure((ReferenceFigureUV) iter.nextElement(), incrementReferenceCount);
			}
		}

		public virtual void includeFigures(Sequence refFigures)
		{
			includeFigures(refFigures, true);
		}

		public virtual void primitiveInclude(ReferenceFigureUV figure)
		{
			if (this.refFigures == null)
			{
				this.refFigures = new Array();
			}

			this.refFigures.add(figure);
		}

		public virtual void removeIncludedFigure(ReferenceFigureUV refFigure)
		{
			ApplicationGeometryUV geom;

			geom = ((IApplicationGeometryHolderUV) refFigure).getGeometry();
			getOwner().getSystem().moveToSet(COMCallbackWrappers.dcm.ApplicationGeometryUVCallback.newInstance(geom), null);
			geom.removeReference();
			this.removeReference();
			// Assumes the figure was included earlier; refFigures is created only by
			// primitiveInclude.
			this.refFigures.remove(refFigure);
		}

		public virtual void removeAllIncludedFigures()
		{
			Sequence incl;
			ForwardIterator iter;

			// Iterates over the sequence from getIncludedFigures rather than refFigures itself,
			// because each removeIncludedFigure call removes from refFigures.
			incl = this.getIncludedFigures();
			iter = incl.start();
			while (!iter.atEnd())
			{
				this.removeIncludedFigure((ReferenceFigureUV) iter.nextElement());
			}
		}

		[JavaFlags(0)]
		public override void reApply(com.renvonix.dcm.DimensionSystemAdapterUV context, ReferenceFigureUV refFigure)
		{
			base.reApply(context, refFigure);
			if (this.refFigures != null)
			{
				// We discard the current set of include figures and reinclude them
				// to setup references correctly.
				Sequence figs;
				ForwardIterator iter;

				figs = this.refFigures;
				// Clearing the list first also matters because includeFigure returns early for any
				// figure it already holds; without this, no figure would be registered again with
				// the system or have its references added again.
				this.refFigures = null;		// This nulls the old set so we do not have to reallocate in include().
				iter = figs.start();
				while (!iter.atEnd())
				{
					this.includeFigure((ReferenceFigureUV) iter.nextElement());
				}
			}
		}

		[JavaFlags(4)]
		public override void implementTransform(TransformUV transform)
		{
		}

		private Sequence refFigures;
	}
}

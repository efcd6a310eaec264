/*
 * Annotation that draws a stored figure with a stored sequence of text objects and can carry an
 * item thumbnail. The base class asks for these through getAnnotationFigure and createTextObjects,
 * which hand the fields back unchanged.
 */
using java.io;
using java.lang;
using java.util;
using com.renvonix.geometry;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.renvonix.parametrics;
using com.fenvovio.jgl;
using com.renvonix.repository;

namespace com.renvonix.engineering
{
	public class SymbolAnnotation : Annotation
	{
		private FigureUV figure;

		private Sequence text;

		private ItemThumbnail itemThumbnail;

		public SymbolAnnotation(AnnotationOptions options, EntityHeaderProperties headerProperties, IPointProducerXYZ anchorPoint, Sequence leaders) : base(options, anchorPoint, leaders, headerProperties)
		{
		}

		public SymbolAnnotation(AnnotationOptions options, EntityHeaderProperties headerProperties) : base(options, headerProperties)
		{
		}

		/// <summary>
		/// The figure is copied and the text sequence is carried to the copy, but the thumbnail is not.
		/// </summary>
		public override Annotation copyTransform(Sequence roots, PointXYZ shoulder)
		{
			// The copy is anchored at the shoulder point, with leaders transformed from roots and
			// a copy of the header properties; superCopy then carries the base class state across.
			SymbolAnnotation copy = new SymbolAnnotation(getAnnotationOptions(), getHeaderProperties().copy(), new PointHolderXYZ(shoulder), leadersCopyTransform(roots, shoulder));
			superCopy(copy);
			copy.figure = figure == null ? null : figure.copy();
			copy.text = text;
			return copy;
		}

		public virtual ItemThumbnail getItemThumbnail()
		{
			return itemThumbnail;
		}

		public virtual void setFigure(FigureUV figure)
		{
			this.figure = figure;
		}

		public virtual void setItemThumbnail(ItemThumbnail itemThumbnail)
		{
			this.itemThumbnail = itemThumbnail;
		}

		public virtual void setText(Sequence text)
		{
			this.text = text;
			// Text changes clear cached data because createTextObjects returns this field.
			// setFigure stores its figure without such a reset.
			resetCachedData();
		}
		[JavaFlags(4)]
		public override Sequence createTextObjects()
		{
			return text;
		}
		[JavaFlags(4)]
		public override FigureUV getAnnotationFigure()
		{
			return figure;
		}
	}
}

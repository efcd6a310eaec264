/*
 * Adapts annotation editing for external thread callouts: setting a source holder stages a shallow
 * copy of its annotation as the new one, and text size is applied as the callout's scale.
 */
namespace com.renvonix.drawing.client
{
	using com.renvonix.client;
	using com.renvonix.engineering;
	using com.renvonix.engineering.client;
	using com.renvonix.geometry;
	
	
	public class ExternalThreadCalloutMediator : AnnotationMediator
	{
		public ExternalThreadCalloutMediator(DrawingContext context) : base(context)
		{
		}
		
		public virtual FigureUV getFigure()
		{
			return null;
		}
		
		public override void  setSourceAnnotationHolder(IAnnotationHolder sourceAnnotationHolder)
		{
			internalSetSourceAnnotationHolder(sourceAnnotationHolder);
			if (sourceAnnotationHolder != null)
			{
				internalSetNewAnnotation((Annotation) sourceAnnotationHolder.getAnnotation().MemberwiseClone());
			}
		}
		
		/// <summary>
		/// Requires that the current annotation is an ExternalThreadCallout, since it is cast
		/// before setting the scale.
		/// </summary>
		public virtual void  setTextSize(double textSize)
		{
			((ExternalThreadCallout) getAnnotation()).setScale(textSize);
		}
	}
}

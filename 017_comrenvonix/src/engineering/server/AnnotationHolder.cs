/*
 * Narrows the generic holder to a concrete Annotation. The annotation is stored through the base
 * class and read back with a cast, and header properties and the text form are passed straight to
 * it. Cutting or copying is allowed only for five annotation kinds.
 */
using com.ms.vjsharp.cor;
using com.renvonix.engineering.server;
using com.renvonix.drawing;
using com.renvonix.drawing.server;

namespace com.renvonix.engineering.server
{
	[JavaInterfaces("1;com/renvonix/engineering/IAnnotationHolder;")]
	public class AnnotationHolder : AbstractAnnotationHolder, IAnnotationHolder
	{

		public AnnotationHolder(Annotation	annotation)  : base(annotation)
		{
			return ;
		} //AnnotationHolder

		public virtual bool canCutorCopy()
		{
			Annotation localAnnotation = this.getAnnotation();
			// Non-short-circuit | runs every type test; a null annotation fails all five and
			// yields false.
			return localAnnotation is com.renvonix.engineering.TextNote | localAnnotation is com.renvonix.engineering.DatumTargetAnnotation | localAnnotation is com.renvonix.engineering.GDTAnnotation | localAnnotation is com.renvonix.engineering.FinishAnnotation | localAnnotation is com.renvonix.engineering.WeldAnnotation;
		} //canCutorCopy

		public virtual com.renvonix.engineering.Annotation getAnnotation()
		{
			// Throws InvalidCastException if the base setAbstractAnnotation stored an annotation
			// that is not an Annotation.
			return (com.renvonix.engineering.Annotation)this.getAbstractAnnotation();
		} //getAnnotation

		public virtual com.renvonix.engineering.EntityHeaderProperties getHeaderProperties()
		{
			// Unlike the base class queries, this and the header setter and ToString below throw
			// NullReferenceException when no annotation is held.
			return this.getAnnotation().getHeaderProperties();
		} //getHeaderProperties

		public virtual void setAnnotation(com.renvonix.engineering.Annotation	annotation)
		{
			this.setAbstractAnnotation(annotation);
			return ;
		} //setAnnotation

		public virtual void setHeaderProperties(com.renvonix.engineering.EntityHeaderProperties	headerProperties)
		{
			this.getAnnotation().setHeaderProperties(headerProperties);
			return ;
		} //setHeaderProperties

		public override string ToString()
		{
			return this.getAnnotation().ToString();
		} //toString

	} //AnnotationHolder
}

/*
 * Lets a caller edit a hole annotation through the annotation mediator: most accessors cast
 * getAnnotation() to HoleAnnotation and forward to it, so any other annotation type makes them
 * throw InvalidCastException. setSourceAnnotationHolder gives the mediator a shallow copy of the
 * source annotation to edit.
 */
namespace com.renvonix.engineering.client {
	public class HoleCalloutMediator : AnnotationMediator {
		private com.renvonix.geometry.AngleUV leaderAngle;
		public HoleCalloutMediator(EngineeringContext context) : base(context) {
		}
		public virtual com.fenvovio.jgl.Sequence getCalloutStructure() {
			return ((HoleAnnotation)getAnnotation()).getCalloutStructure();
		}
		public virtual com.fenvovio.jgl.Sequence getCustomStrings() {
			return ((HoleAnnotation)getAnnotation()).getCustomStrings();
		}
		public virtual IHoleInfoProvider getHoleInfoProvider() {
			return ((HoleAnnotation)getAnnotation()).getHoleInfoProvider();
		}
		public virtual com.renvonix.geometry.FigureUV getFigure() {
			return (null);
		}
		/// <summary>
		/// The text angle lives only in this field and is never passed to the annotation; it is
		/// null until setTextAngle is called.
		/// </summary>
		public virtual com.renvonix.geometry.AngleUV getTextAngle() {
			return leaderAngle;
		}
		public virtual void setCalloutStructure(com.fenvovio.jgl.Sequence calloutStructure, bool clearAnnotationText) {
			((HoleAnnotation)getAnnotation()).setCalloutStructure(calloutStructure, clearAnnotationText);
		}
		public virtual void setCustomStrings(com.fenvovio.jgl.Sequence customStrings, bool clearAnnotationText) {
			((HoleAnnotation)getAnnotation()).setCustomStrings(customStrings, clearAnnotationText);
		}
		public virtual void setHoleInfoProvider(IHoleInfoProvider holeInfoProvider) {
			((HoleAnnotation)getAnnotation()).setHoleInfoProvider(holeInfoProvider);
		}
		/// <summary>
		/// MemberwiseClone is shallow, so the copy's reference-type fields still point at the
		/// source annotation's objects. A null holder is recorded, but no new annotation is set.
		/// </summary>
		public override void setSourceAnnotationHolder(IAnnotationHolder sourceAnnotationHolder) {
			internalSetSourceAnnotationHolder(sourceAnnotationHolder);
			if (sourceAnnotationHolder != null) {
				internalSetNewAnnotation((Annotation)sourceAnnotationHolder.getAnnotation().MemberwiseClone());
			}
		}
		public virtual void setTextAngle(com.renvonix.geometry.AngleUV leaderAngle) {
			this.leaderAngle = leaderAngle;
		}
		public virtual void setTextSize(double textSize) {
			((HoleAnnotation)getAnnotation()).setScale(textSize);
		}
	}
}

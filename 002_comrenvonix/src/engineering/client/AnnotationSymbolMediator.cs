/*
 * Builds the inputs for placing a symbol annotation: the symbol's geometry, taken from a chosen
 * block definition and shifted so its snap point sits at the origin, and the text of its preset
 * tagged fields. setSymbolBlockDefinition must run before getFigure or getText, since both read
 * that definition and would fail on null. setSourceAnnotationHolder decides whether a copy of an
 * existing annotation or a new SymbolAnnotation is being edited.
 */
namespace com.renvonix.engineering.client
{
	using System;
	using Geometry = com.renvonix.geometry;
	using FigureUV = com.renvonix.geometry.FigureUV;
	using com.renvonix.repository;
	using RepositoryIdentifier = com.renvonix.repository.RepositoryIdentifier;
	using Sequence = com.fenvovio.jgl.Sequence;
	public class AnnotationSymbolMediator : AnnotationMediator
	{
        public AnnotationSymbolMediator(EngineeringContext context) : base(context)
        {
        }

        public virtual FigureUV getFigure()
        {
            FigureUV localFigure = new com.renvonix.geometry.CompositeFigureUV();
            double scaleX = 1.0;
            double scaleY = 1.0;
            Geometry.AngleUV angle = Geometry.AngleUV.fromDegrees(0.0);
            FigureUV modelFigure = symbolBlockDefinition.getFigure();
            // Translating by the reversed snap point moves the snap point to the origin: a snap
            // point of (3, 4) gives a translation of (-3, -4).
            modelFigure.applyTransform(Geometry.TransformUV.newTranslation(symbolBlockDefinition.getSnapPoint().asVector().reverse().asPoint()));
            // With the rotation at 0 degrees, the translation to (0, 0) and both scales at 1.0,
            // this step and the next leave the figure unchanged.
            modelFigure.applyTransform(Geometry.TransformUV.newTranslation(new Geometry.PointUV(0.0, 0.0)).multiply(Geometry.TransformUV.newRotation(angle)));
            modelFigure.applyTransform(Geometry.TransformUV.newScale(scaleX, scaleY));
            ((com.renvonix.geometry.CompositeFigureUV)localFigure).addFigure(modelFigure);
            return localFigure;
        }

        public virtual RepositoryIdentifier getRepositoryIdentifier()
        {
            return this.repositoryIdentifier;
        }

        public virtual IBlockDefinition getSymbolBlockDefinition()
        {
            return symbolBlockDefinition;
        }

        public override void setSourceAnnotationHolder(IAnnotationHolder sourceAnnotationHolder)
        {
            this.internalSetSourceAnnotationHolder(sourceAnnotationHolder);
            if (sourceAnnotationHolder != null)
            {
                // Edits go to a MemberwiseClone of the source annotation, a shallow copy, so the
                // holder's annotation object is not itself the one being edited.
                this.internalSetNewAnnotation((Annotation)sourceAnnotationHolder.getAnnotation().MemberwiseClone());
            }
            else
            {
                // With no source, a new SymbolAnnotation starts from the context's current
                // annotation options and is placed on the current entity layer.
                this.internalSetNewAnnotation(new SymbolAnnotation(this.getEngineeringContext().getAnnotationOptions(), AnnotationSymbolMediator.getHeaderProperties(this.getEngineeringContext())));
            }
        }

        public virtual void setSymbolBlockDefinition(IBlockDefinition symbolBlockDefinition)
        {
            this.symbolBlockDefinition = symbolBlockDefinition;
            this.noteChanges();
        }

        public virtual Sequence getText()
        {
            Sequence taggedFieldDefinitions = this.symbolBlockDefinition.getTaggedFieldDefinitions();
            Sequence sequence = new com.fenvovio.jgl.Array();
            com.fenvovio.jgl.ForwardIterator forwardIterator = taggedFieldDefinitions.start();
            while (!forwardIterator.atEnd())
            {
                ITaggedFieldDefinition iTaggedFieldDefinition = (ITaggedFieldDefinition)forwardIterator.nextElement();
                // Only preset fields yield Text entries, each built from the field's position,
                // text bundle and tag. An empty list, or one with no preset fields, gives an empty
                // sequence.
                if (iTaggedFieldDefinition.isPreset())
                {
                    sequence.add(new Text(iTaggedFieldDefinition.getPositionPoint(), iTaggedFieldDefinition.getTextBundle(), iTaggedFieldDefinition.getTag()));
                }
            }
            return sequence;
        }

        private static EntityHeaderProperties getHeaderProperties(EngineeringContext context)
        {
            return new EntityHeaderProperties(context.getCurrentEntityLayerId(), null);
        }

        private IBlockDefinition symbolBlockDefinition;
        private RepositoryIdentifier repositoryIdentifier;
	}
}

using System;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.renvonix.utils;
using com.renvonix.geometry;

namespace com.renvonix.engineering.client
{
	/// <summary> Label text.
	///    This class extends a Mediator to place label text 
	///    in a block definition. 
	/// </summary>	
	public class LabelTextMediator : BlockDefinitionMediator
	{		
		/// <summary>
		/// One millimetre in typographic points: 72 points per inch divided by 25.4 mm per inch
		/// gives 2.834646.
		/// </summary>
		public readonly double MM_TO_POINT = 2.834646;
				
		private bool isPreset = true;
        private System.String labelText = "";
        private PointUV positionPoint = PointUV.ORIGIN_UV;
        private AngleUV rotationAngle = AngleUV.ZERO;
        private TextBundle textBundle;

		/// <summary> Constructor.
		/// </summary>
		/// <param name="context">Context
		/// </param>
		public LabelTextMediator(BlockDefinitionContext context):base(context)
		{
            // The text bundle starts from the context's annotation font; resetAttribute sets it
            // back to that font after each apply or cancel.
            this.textBundle = new TextBundle(context.getAnnotationOptions().annotationFont);
		}

        /// <summary> Applies changes, resets attribute, and cleans up.
        /// 
        /// </summary>
		public virtual void  apply()
		{
			// Commit comes before the reset, since commitPendingChanges reads the current text,
			// position and bundle.
			commitPendingChanges();
            this.resetAttribute();
			deactivate();
		}

        /// <summary> cancel Apply, clean up.
        /// </summary>
		public virtual void  cancelApply()
		{
			cancelPendingChanges();
            this.resetAttribute();
            deactivate();
		}   


        /// <summary> Whether the apply button is enabled.
        /// </summary>
		public override bool canCommit()
		{
			// The apply button stays disabled while the label text is empty; setLabelText with
			// null would make this throw.
			return this.labelText.Length != 0;
		}

        /// <summary> gets position PointUV
        /// </summary>
        /// <returns> PointUV
        /// </returns>
        public virtual PointUV getPositionPoint()
		{
			return this.positionPoint;
		}

        /// <summary> gets label text
        /// </summary>
        /// <returns> System.String
        /// </returns>
        public virtual System.String getLabelText()
        {
            return this.labelText;
        }

        /// <summary> gets rotation angle
        /// </summary>
        /// <returns> AngleUV
        /// </returns>
        public virtual AngleUV getRotationAngle()
        {
            return this.rotationAngle;
        }

        /// <summary> gets text bundle
        /// </summary>
        /// <returns> TextBundle
        /// </returns>
        public virtual TextBundle getTextBundle()
        {
            return this.textBundle;
        }

        /// <summary> gets text height
        /// </summary>
        /// <returns> double
        /// </returns>
        public virtual double getTextHeight()
        {
            // The text height is the bundle's font size, not a separate setting.
            return this.textBundle.getFont().getSize();
        }

        /// <summary> sets is preset?
        /// </summary>
        /// <param name="isPreset">boolean
        /// </param>
        public virtual void setIsPreset(bool isPreset)
        {
            // Unlike the other setters this one does not call noteChanges, so the views are not
            // told about it.
            this.isPreset = isPreset;
        }

		/// <summary> Sets position point
		/// </summary>
		/// <param name="positionPoint">PointUV
		/// </param>
        public virtual void setPositionPoint(PointUV positionPoint)
        {
            this.positionPoint = positionPoint;
            noteChanges();
        }

        /// <summary> Sets rotation angle
        /// </summary>
        /// <param name="rotationAngle">AngleUV
        /// </param>
        public virtual void setRotationAngle(AngleUV rotationAngle)
        {
            this.rotationAngle = rotationAngle;
            noteChanges();
        }

        /// <summary> Sets label text
        /// </summary>
        /// <param name="labelText">System.String
        /// </param>
        public virtual void setLabelText(System.String labelText)
        {
            this.labelText = labelText;
            noteChanges();
        }

		/// <summary> Sets text bundle
		/// </summary>
		/// <param name="textBundle">TextBundle
		/// </param>
        public virtual void setTextBundle(TextBundle textBundle)
        {
            this.textBundle = textBundle;
            noteChanges();
        }        
		
		/// <summary> Creates the field.
		/// </summary>
		[JavaFlags(4)]
		public override void  commitPendingChanges()
		{
            getContext().getSession().newTaggedFieldDefinition(this.isPreset, this.labelText,
                this.positionPoint, this.labelText, this.labelText, "", -1, this.textBundle, this.rotationAngle,
				new EntityHeaderProperties(getContext().getCurrentEntityLayerId(), null));
		}
		
		/// <summary> Resets attribute and text bundle to an initial settings.
		/// </summary>
		private void  resetAttribute()
		{
            // A new point is made from the origin rather than sharing it; the rotation angle and
            // the preset flag are not reset.
            this.positionPoint = new PointUV(PointUV.ORIGIN_UV);
            this.labelText = "";
            this.textBundle = new TextBundle(getContext().getAnnotationOptions().annotationFont);
		}

	}
}

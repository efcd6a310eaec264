/*
 * A label that takes part in localization through a LocalizableControlAggregate, which stores its
 * control ID. It switches between bold and normal fonts, using fallbacks when no font was given.
 * It accepts either alignment kind and reduces it to left, right or centre. Its mnemonic moves the
 * selection to the next control.
 */
using System;


using com.ms.com;
using com.ms.vjsharp.cor;
using com.ms.wfc.app;
using com.ms.wfc.core;
using com.ms.wfc.ui;

namespace com.renvonix.ui
{
    [JavaInterfaces("1;com/renvonix/ui/ILocalizableControl;")]
    public class FlatLabel : Label, ILocalizableControl 
{
		private readonly LocalizableControlAggregate aggregate;

		private Font normalFont;

		private Font boldFont;
        
		/**
		 * Label constructor comment.
		 */
		public FlatLabel() : base()
        {
            
            aggregate = new LocalizableControlAggregate(this);
            
        } //end Label()
        
        public virtual int getAttributes()
        {
            return 2;
        } //end getAttributes
        
        public virtual String getControlID()
        {
            return aggregate.getControlID();
        } //end getControlID

        /// <summary>
        /// Background painting requests from containers are accepted and dropped.
        /// </summary>
        public virtual void setBackgroundPainter(PaintEventHandler handler) 
        {
            //Ignore this for flat label
        } //end setBackgroundPainter

        public virtual void setControlID(String controlID)
        {
            aggregate.setControlID(controlID);
        } //end setControlID

        /// <summary>
        /// A font given through setBoldFont or setNormalFont takes priority. Without one, the
        /// shared StandardPage fonts are used.
        /// </summary>
        public virtual void setBold(bool bold) 
        {
            
            if (bold) 
                this.setFont(boldFont == null ? 
                    StandardPage.BOLD_FONT : boldFont);
            else 
                this.setFont(normalFont == null ? 
                    StandardPage.NORMAL_FONT : normalFont);
            
            this.invalidate();
        } //end setBold

        public virtual void setBoldFont(Font boldFont) 
        {
            this.boldFont = boldFont;
        } //end setBoldFont

        public virtual void setNormalFont(Font normalFont)
        {
            this.normalFont = normalFont;
        } //end setNormalFont



		/// <summary>
		/// A valid LeftRightAlignment value is checked first and passed through as it is. Content
		/// alignments map by their top row: TOP_RIGHT becomes RIGHT and TOP_CENTER becomes CENTER.
		/// Any other value, including every middle and bottom alignment, becomes LEFT.
		/// </summary>
		public override void setTextAlign(int val) 
		{
			if (LeftRightAlignment.valid(val)) 
            {
				base.setTextAlign(val);
			} //end if
            else if (ContentAlignment.valid(val)) 
            {
				if (ContentAlignment.TOP_LEFT == val) 
                {
					base.setTextAlign(LeftRightAlignment.LEFT);
				} //end if
                else if (ContentAlignment.TOP_RIGHT == val) 
                {
					base.setTextAlign(LeftRightAlignment.RIGHT);
				} //end elseif
                else if (ContentAlignment.TOP_CENTER == val) 
                {
					base.setTextAlign(LeftRightAlignment.CENTER);
				} //end elseif
                else 
                {
					base.setTextAlign(LeftRightAlignment.LEFT);
                }
			} //end elseif
            else 
            {
				base.setTextAlign(LeftRightAlignment.LEFT);
            } //end else
		} //end setTextAlign


		[JavaFlags(4)]
        public override bool processMnemonic(char c)
        {
            // A matching mnemonic has an effect only while the label is enabled and visible. It
            // moves the selection forward from this label within its parent. It returns true even
            // when there is no parent, so the key still counts as handled.
            if (Control.isMnemonic(c, getText()) 
                    && getEnabled() && getVisible())
            {
                Control parent = getParent();
                if (parent != null) 
                        parent.selectNextControl(this, true, false, true, false);
                return true;
            }

            //--else
            return false;
        } //end processMnemonic
        

        [JavaFlags(41)]
        public class ClassInfo : Label.ClassInfo
        {private static readonly PropertyInfo style;
            
            /// <summary>
            /// Adds the control ID property alongside the base label properties, so it is listed
            /// for the control.
            /// </summary>
            public override void getProperties(IProperties properties)
            {
                base.getProperties(properties);
                properties.add(style);
                properties.add(LocalizableControlAggregate.PROPERTY_CONTROL_ID);
            }
            
            public ClassInfo()
                : base()
            {

            }
            
    } //end ClassInfo
    
    } //end FlatLabel

}//end namespace com.renvonix.ui

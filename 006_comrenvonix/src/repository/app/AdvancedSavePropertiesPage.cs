/*
 * Shows a property page with two group boxes: one for item properties (name, number and
 * description) and one for version properties (comment). The constructor builds every control in
 * InitForm, applies the white background and the caller's title, then disables the name field.
 * After that, callers fill and read the page only through the get and set methods, which read or
 * write the text of the matching edit control. dispose releases the base page first and then the
 * private components container.
 */
using System;
using com.renvonix.ui;
using com.renvonix.executive.locale;
using com.ms.wfc.ui;
using com.ms.wfc.core;

namespace com.renvonix.repository.app
{
    public class AdvancedSavePropertiesPage : StandardPage
    {
        public AdvancedSavePropertiesPage( String title )
        {
            // The mode value is passed through as is; the controls built next read their label
            // text through LString.getLocalizedString.
            setLocalizationMode( 2 );
            InitForm();
            initUIScheme();
            setText( title );
            // Disabling the name edit leaves setName as the only way to fill it; the user can see
            // the name but not type into it.
            nameEdit.setEnabled( false );
            this.setLayout(0);
        }
        
        /// <summary>
        /// This method does nothing here; because it is virtual, a subclass can override it.
        /// </summary>
        public virtual void initializeItemProperties()
        {
        }

        public override void dispose()
        {
            base.dispose();
            components.dispose();
        }
        
        public virtual String getComment()
        {
            System.Object temp_Object;
            // The value is whatever the comment edit holds; right after construction that is the
            // empty string InitForm set, until setComment or the user changes it.
            temp_Object = commentEdit.getText();
            return ((String) temp_Object);
        }
        
        public virtual String getDescription()
        {
            return this.descriptionEdit.getText();
        }
        
        /// <summary>
        ///  Performs get number from the view (or other container).
        /// </summary>
        public virtual String getNumber()
        {
            return this.numberEdit.getText();
        }
        
        /// <summary>
        ///  Performs set comment in the view (or other container).
        /// </summary>
        /// <param name="comment"> The comment to set. </param>
        public virtual void setComment( String comment )
        {
            this.commentEdit.setText( comment );
        }
        
        /// <summary>
        ///  Performs set description in the view (or other container).
        /// </summary>
        /// <param name="description"> The description to set. </param>
        public virtual void setDescription( String description )
        {
            this.descriptionEdit.setText( description );
        }
        
        /// <summary>
        ///  Performs set name in the view (or other container).
        /// </summary>
        /// <param name="name"> The name to set. </param>
        public override void setName( String name )
        {
            // This override writes the value into nameEdit and does not call the base setName.
            nameEdit.setText( name );
        }

        /// <summary>
        ///  Performs set number in the view (or other container).
        /// </summary>
        /// <param name="number"> The number to set. </param>
        public virtual void setNumber( String number )
        {
            this.numberEdit.setText( number );
        }
        
        private void initUIScheme()
        {
            setBackColor( DIALOG_BACKGROUND );
        }

        /// <summary>
        /// Positions are relative to the group box that each control is later placed in. The item
        /// box spans y 2 to 146 and the version box starts at 156 and ends at 276, so both fit
        /// inside the 278-pixel-high client area with a 10-pixel gap between them.
        /// </summary>
        private void InitForm()
        {
            this.setAutoScaleBaseSize( new Point( 5, 13 ) );
            this.setClientSize( new Point( 350, 278 ) );
            
            // Tab indexes inside the item box go numberLabel 0, numberEdit 1, nameLabel 2,
            // nameEdit 3, descriptionLabel 4, descriptionEdit 5, so focus visits the number field
            // before the name field.
            numberEdit.setControlID( "numberEdit" );
            numberEdit.setBackColor( Color.WHITE );
            numberEdit.setForeColor( Color.BLACK );
            numberEdit.setLocation( new Point( 68, 38 ) );
            numberEdit.setSize( new Point( 256, 20 ) );
            numberEdit.setTabIndex( 1 );
            numberEdit.setText( "" );
            numberEdit.setAcceptsReturn( false );
            // The field is multiline, but because it does not accept Return, pressing Enter does
            // not insert a line break.
            numberEdit.setMultiline( true );
            // Linking the caption label ties numberLabel to this edit as its caption.
            numberEdit.setCaptionLabel( numberLabel );
            
            descriptionLabel.setControlID( "descriptionLabel" );
            descriptionLabel.setLocation( new Point( 12, 62 ) );
            descriptionLabel.setSize( new Point( 80, 16 ) );
            descriptionLabel.setTabIndex( 4 );
            descriptionLabel.setTabStop( false );
            descriptionLabel.setText( LString.getLocalizedString( "RENVONIX_DESCRIPTIO" ) );
            descriptionLabel.setTextAlign( ContentAlignment.MIDDLE_LEFT );
            
            descriptionEdit.setControlID( "descriptionEdit" );
            descriptionEdit.setFont( Font.DEFAULT_GUI );
            descriptionEdit.setForeColor( Color.WINDOWTEXT );
            descriptionEdit.setLocation( new Point( 12, 78 ) );
            descriptionEdit.setSize( new Point( 312, 56 ) );
            descriptionEdit.setTabIndex( 5 );
            descriptionEdit.setText( "" );
            descriptionEdit.setAcceptsReturn( false );
            descriptionEdit.setMultiline( true );
            descriptionEdit.setCaptionLabel( descriptionLabel );
            
            numberLabel.setControlID( "numberLabel" );
            numberLabel.setLocation( new Point( 12, 38 ) );
            numberLabel.setSize( new Point( 48, 16 ) );
            numberLabel.setTabIndex( 0 );
            numberLabel.setTabStop( false );
            numberLabel.setText( LString.getLocalizedString( "RENVONIX_NUMBER_1" ) );
            numberLabel.setTextAlign( ContentAlignment.MIDDLE_LEFT );
            
            nameEdit.setControlID( "nameEdit" );
            nameEdit.setLocation( new Point( 68, 14 ) );
            nameEdit.setSize( new Point( 256, 20 ) );
            nameEdit.setTabIndex( 3 );
            nameEdit.setText( "" );
            nameEdit.setCaptionLabel( nameLabel );
            
            nameLabel.setControlID( "nameLabel" );
            nameLabel.setLocation( new Point( 12, 14 ) );
            nameLabel.setSize( new Point( 48, 20 ) );
            nameLabel.setTabIndex( 2 );
            nameLabel.setTabStop( false );
            nameLabel.setText( LString.getLocalizedString( "RENVONIX_NAME_1" ) );
            nameLabel.setTextAlign( ContentAlignment.MIDDLE_LEFT );
            
            itemProperties.setControlID( "itemProperties" );
            itemProperties.setLocation( new Point( 8, 2 ) );
            itemProperties.setSize( new Point( 336, 144 ) );
            itemProperties.setTabIndex( 1 );
            itemProperties.setTabStop( false );
            itemProperties.setText( LString.getLocalizedString( "RENVONIX_ITEM_PROPERTIES" ) );
            
            versionProperties.setControlID( "versionProperties" );
            versionProperties.setLocation( new Point( 8, 156 ) );
            versionProperties.setSize( new Point( 336, 120 ) );
            versionProperties.setTabIndex( 0 );
            versionProperties.setTabStop( false );
            versionProperties.setText( LString.getLocalizedString( "RENVONIX_VERSION_PROPERTIES" ) );
            
            commentLabel.setControlID( "commentLabel" );
            // These coordinates are inside versionProperties, not the page, because commentLabel
            // is added to that box at the end of InitForm.
            commentLabel.setLocation( new Point( 12, 16 ) );
            commentLabel.setSize( new Point( 112, 16 ) );
            commentLabel.setTabIndex( 1 );
            commentLabel.setTabStop( false );
            commentLabel.setText( LString.getLocalizedString( "RENVONIX_COMMENT_1" ) );
            commentLabel.setTextAlign( ContentAlignment.MIDDLE_LEFT );
            
            commentEdit.setControlID( "commentEdit" );
            commentEdit.setLocation( new Point( 12, 32 ) );
            commentEdit.setSize( new Point( 312, 76 ) );
            commentEdit.setTabIndex( 2 );
            commentEdit.setText( "" );
            // Unlike the number and description edits, AcceptsReturn is left unset here.
            commentEdit.setMultiline( true );
            commentEdit.setCaptionLabel( commentLabel );
            // Only the two group boxes become direct children of the page; the labels and edits
            // are added to the boxes, which is why their locations are box-relative.
            this.setNewControls( new Control[] {this.versionProperties, this.itemProperties} );
            this.itemProperties.setNewControls( new Control[] {this.nameLabel, this.nameEdit, this.descriptionLabel, this.numberLabel, this.descriptionEdit, this.numberEdit} );
            this.versionProperties.setNewControls( new Control[] {this.commentEdit, this.commentLabel} );
        }
        
        private Container components = new Container();
        private FlatEdit numberEdit = new FlatEdit();
        private FlatLabel descriptionLabel = new FlatLabel();
        private FlatEdit descriptionEdit = new FlatEdit();
        private FlatLabel numberLabel = new FlatLabel();
        private FlatEdit nameEdit = new FlatEdit();
        private FlatLabel nameLabel = new FlatLabel();
        
        public FlatGroupBox itemProperties = new FlatGroupBox();
        
        public FlatGroupBox versionProperties = new FlatGroupBox();
        
        public FlatLabel commentLabel = new FlatLabel();
        
        public FlatEdit commentEdit = new FlatEdit();
        /// <summary>
        /// This shared static colour (255, 255, 255) is what initUIScheme applies as the page
        /// background.
        /// </summary>
        private static Color DIALOG_BACKGROUND = new Color( 255, 255, 255 );
    }
}

using System;
using com.renvonix.drawing.client;
using com.renvonix.drawing.ui;
using com.renvonix.utils;
using com.renvonix.engineering.app;
using com.renvonix.engineering;
using com.renvonix.executive.locale;

namespace com.renvonix.drawing.app
{
    /// <summary>
    /// This is the plugin used to place an image to be used as a background drawing image,
    /// or for other use, over the drawing area.
    /// </summary>
    public class ImageViewPlugin : ViewInsertionPlugin
    {
        SerializableImage image;
        private bool initializing = true;

        public ImageViewPlugin(SerializableImage image, IBusyBodyContextObject busyBodyContext) : base(busyBodyContext)
        {
            this.image = image;
        }

        public override void initialize(BlockListener listener)
        {
            base.initialize(listener, "ACTION_BOMViewPlugin");
        }

        public override com.fenvovio.jgl.Sequence createViews()
        {
            com.fenvovio.jgl.Sequence createdViews = new com.fenvovio.jgl.Array();

            // create the image using the image start point
            IImageView imageView = getDrawingContext().getSession().addImage(image, getViewPlacementStartPoint());

            createdViews.add(imageView);

            return createdViews;
        }

        public override void initHints()
        {
            base.initHints();
            setCurrentInterestAreaAndStartMode(PICK_FINAL_VIEW_LOCATION);
            DraftingListener listener = (DraftingListener)getListener();
            listener.addHintString(PICK_FINAL_VIEW_LOCATION, LString.getLocalizedString("DLG_ImageViewPlugin_LocateImage"));
            listener.updateHint(getCurrentInterestArea());
        }

        public override void updateMoveLocation(int currentX, int currentY) 
        {
            // The first mouse move sets up the placement context at the cursor; isFirstMove stays
            // true until then.
            if (initializing)
            {
                initializing = false;
                setupContext(currentX, currentY);
            }

            // See which hint we should update and set the appropriate translation
            InterestArea currentInterestArea = getCurrentInterestArea();

            // Update the translation as neccesary
            if (currentInterestArea == PICK_FINAL_VIEW_LOCATION)
            {
                updateViewPreviewLocation(currentX, currentY);
            }

            // Send a message to the hint window with the correct text
            getListener().updateHint(currentInterestArea);
        }

        public override bool isClickingOnRightObject(Object rolloverObject)
        {
            //all objects are OK!
            return true;
        }

        public override bool isFirstMove() { return initializing; }

        public override void terminate()
        {
            if (!isShuttingDownPlugin())
            {
                cancelChangeTransaction();

                // If we have created the image already, cancel the change transaction as well
                if (!isFirstMove())
                    getDrawingContext().getSession().cancelChangeTransaction();

                cleanupViewPlacementFrame();
            }

            // forces us to not block on close or abort methods
            shuttingDownPlugin = true;
            base.terminate();
            shuttingDownPlugin = false;
        }
    }
}

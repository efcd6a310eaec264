/*
 * Extends the view insertion tool with a step for cycling the first view through candidate
 * orientations. Setup starts on the first mouse move: SetupForMovement asks the subclass for
 * orientations, runs setupContext to build the views and preview, and optionally opens a small
 * tool window. Clicks then alternate between steps. A click while placing commits the position and
 * moves to the orientation step, and a click there rebuilds the preview and returns to placing.
 * The rotate button advances the orientation cyclically, and the finish button commits if placing
 * and shuts the tool down.
 */
namespace com.renvonix.drawing.app {
    public abstract class ViewOrientationPlugin : ViewInsertionPlugin {

        /// <summary>
        /// Interest area for the step between placements, where the finish button is enabled and
        /// rotation applies to the placed view.
        /// </summary>
        public static readonly com.renvonix.utils.InterestArea PICK_VIEW_ORIENTATION = new com.renvonix.utils.InterestArea();

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public bool hasDialogControl;
        private com.renvonix.drawing.app.ViewOrientationPlugin.EditControls controls;
        private com.fenvovio.jgl.Array viewTransforms;
        private int viewTransformIndex;
        /// <summary>
        /// True until the first mouse move triggers SetupForMovement, so the heavy setup runs once
        /// per tool activation.
        /// </summary>
        private bool awaitingFirstMove;

        [com.ms.vjsharp.cor.JavaFlags(1028)]
        public abstract void setupPotentialViewOrientations();

        [System.Runtime.InteropServices.DllImport("USER32", EntryPoint = "GetDialogBaseUnits", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
        [com.ms.vjsharp.cor.JavaFlags(265)]
        public static extern int GetDialogBaseUnits();

        public ViewOrientationPlugin(
              com.renvonix.utils.IBusyBodyContextObject busyBodyContext) : base(busyBodyContext) {
            this.hasDialogControl = true;
            this.awaitingFirstMove = true;
        }

        public ViewOrientationPlugin() : this(
           null) {
        }

        /// <summary>
        /// Always reports false, so the tool never enters the pick-figure behaviour of the base
        /// class.
        /// </summary>
        public override bool isInPickStartMode() {
            return false;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void click(int currentX, int currentY) {
            // Committing requires views. The state then flips to orientation, and the next click
            // re-enters placement with a fresh preview at the click point.
            if (this.getCurrentInterestArea() == com.renvonix.drawing.app.ViewInsertionPlugin.PICK_FINAL_VIEW_LOCATION) {
               if (this.getViews() != null) {
                   this.commitDrawingViewPosition();
               }
               this.setCurrentInterestArea(com.renvonix.drawing.app.ViewOrientationPlugin.PICK_VIEW_ORIENTATION);
            }
            else if (this.getCurrentInterestArea() ==
               com.renvonix.drawing.app.ViewOrientationPlugin.PICK_VIEW_ORIENTATION) {
               this.setupPlacementPreview(currentX, currentY);
               this.setCurrentInterestArea(com.renvonix.drawing.app.ViewInsertionPlugin.PICK_FINAL_VIEW_LOCATION);
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override com.renvonix.utils.InterestArea getCurrentInterestArea() {
            return base.getCurrentInterestArea();
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual com.renvonix.geometry.TransformXYZ getCurrentViewTransform() {
            // viewTransforms must have been supplied through setViewTransforms before this is
            // read.
            com.renvonix.geometry.TransformXYZ transformXYZ = 
               (com.renvonix.geometry.TransformXYZ)this.viewTransforms.at(this.viewTransformIndex);
            return transformXYZ;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual bool getDialogControl() {
            return this.hasDialogControl;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override bool isClickingOnRightObject(object rolloverObject) {
            return false;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override bool isFirstMove() {
            return false;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void setupOrientationControls(int currentX, int currentY) {
            // The window is owned by the standard browser form and placed at the screen position
            // of the browser contents' location.
            this.controls = new com.renvonix.drawing.app.ViewOrientationPlugin.EditControls(this);

            com.renvonix.ui.StandardBrowser standardBrowser = 
               this.getListener().getEditor().getStandardBrowser();

            standardBrowser.addOwnedForm((com.ms.wfc.ui.Form)this.controls);

            com.ms.wfc.ui.Control control = standardBrowser.getContents();
            com.ms.wfc.ui.Point point = 
               control.pointToScreen(control.getLocation());

            this.controls.setLocation(point.x, point.y);
            this.controls.show();
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public virtual void setViewTransforms(com.fenvovio.jgl.Array viewTransforms) {
            // Restarts at the first transform whenever a new list is given.
            this.viewTransforms = viewTransforms;
            this.viewTransformIndex = 0;
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void terminate() {
            // The window is closed only when dialog control is on and the window was created, then
            // the base terminate applies its shutdown guard.
            if (this.getDialogControl() && this.controls != null) {
                this.controls.close();
            }
            base.terminate();
        }

        [com.ms.vjsharp.cor.JavaFlags(4)]
        public override void updateMoveLocation(int currentX, int currentY) {
            // The first move runs the setup before the normal move handling, so the preview exists
            // when updateViewPreviewLocation is called.
            if (this.awaitingFirstMove) {
                this.SetupForMovement(currentX, currentY);
            }
            com.renvonix.utils.InterestArea currentInterestArea = 
               this.getCurrentInterestArea();
            bool atFinalLocation = 
               currentInterestArea == 
                  com.renvonix.drawing.app.ViewInsertionPlugin.PICK_FINAL_VIEW_LOCATION; 
            if (atFinalLocation) {
                 this.updateViewPreviewLocation(currentX, currentY);
            }
            this.getListener().updateHint(currentInterestArea);
            if (this.getDialogControl()) {
                 // The finish button is enabled only in the orientation step. Right after setup
                 // the tool is placing, so it starts disabled until the first placement click.
                 this.controls.finishButton.setEnabled(currentInterestArea == 
                    com.renvonix.drawing.app.ViewOrientationPlugin.PICK_VIEW_ORIENTATION);
            }
        }

        private void bumpViewOrientation() {
            // The index wraps around: with four transforms, index 3 becomes 4 % 4 = 0. The list
            // must not be empty.
            this.viewTransformIndex++;
            this.viewTransformIndex %= this.viewTransforms.size();
            com.renvonix.geometry.PlaneXYZ planeXYZ = 
               this.getCurrentViewTransform().transform(
                  com.renvonix.geometry.PlaneXYZ.PLANE_XY);
            com.renvonix.drawing.IDrawingView iDrawingView = 
               (com.renvonix.drawing.IDrawingView)this.getViews().front();
            // The center is captured before the plane change so the view can be re-centered on the
            // same point afterwards.
            com.renvonix.geometry.PointUV pointUV =
               iDrawingView.getEdgeExtents().getCenter();
            com.renvonix.drawing.IDrawingSessionReplicated iDrawingSessionReplicated =
               this.getDrawingContext().getSession();
            com.renvonix.drawing.IDrawingSessionReplicated iDrawingSessionReplicated2 =
               iDrawingSessionReplicated;
            iDrawingSessionReplicated2.setSheetInhabitantPlane(iDrawingView, planeXYZ);
            iDrawingSessionReplicated.centerDrawingViewOnPoint(iDrawingView, pointUV);
        }

        private void SetupForMovement(int currentX, int currentY) {
            this.setupPotentialViewOrientations();
            this.awaitingFirstMove = false;
            // Orientations are prepared and awaitingFirstMove is cleared before setupContext, so
            // later moves skip this setup.
            this.setupContext(currentX, currentY);
            if (this.getDialogControl()) {
               this.setupOrientationControls(currentX, currentY);
            }
        }

        [com.ms.vjsharp.cor.JavaFlags(34)]
        [com.ms.vjsharp.cor.InnerAttribute]
        private class EditControls : com.renvonix.ui.ResourceForm {

            [com.ms.vjsharp.cor.JavaFlags(4)]
            public com.renvonix.ui.FlatButton finishButton;
            private com.renvonix.ui.FlatButton rotateButton;

            [com.ms.vjsharp.cor.JavaFlags(32770)]
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            private ViewOrientationPlugin plugin;

            [com.ms.vjsharp.cor.JavaFlags(0)]
            public EditControls(ViewOrientationPlugin owner) {
                plugin = owner;
                this.finishButton = new com.renvonix.ui.FlatButton();
                this.rotateButton = new com.renvonix.ui.FlatButton();
                this.setBorderStyle(com.ms.wfc.ui.FormBorderStyle.FIXED_TOOLWINDOW);
                this.setShowInTaskbar(false);
                this.setStartPosition(com.ms.wfc.ui.FormStartPosition.MANUAL);
                this.setMinimizeBox(false);
                this.setMaximizeBox(false);
                this.setControlBox(false);
                // The finish button serves as both accept and cancel button, so Enter and Escape
                // in the window both trigger it.
                this.setAcceptButton(this.finishButton);
                this.setCancelButton(this.finishButton);
                this.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ViewOrientationPlugin_848"));
                this.rotateButton.setLocation(0, 0);
                this.rotateButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_MateDesignsPage_648"));
                this.rotateButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onRotateClick"));
                this.finishButton.setLocation(this.rotateButton.getWidth(), 0);
                this.finishButton.setText(com.renvonix.executive.locale.LString.getLocalizedString("DLG_ViewOrientationPlugin_849"));
                this.finishButton.addOnClick(new com.ms.wfc.core.EventHandler(this, "onFinishClick"));
                this.finishButton.setEnabled(false);
                this.setClientSize(this.rotateButton.getWidth() + this.finishButton.getWidth(), this.rotateButton.getHeight());
                this.setNewControls(new com.ms.wfc.ui.Control[] { this.rotateButton, this.finishButton });
            }

            public override com.ms.wfc.ui.CreateParams getCreateParams() {
                com.ms.wfc.ui.CreateParams createParams = base.getCreateParams();
                createParams.classStyle = 2048;
                return createParams;
            }

            private void onFinishClick(System.Object sender, com.ms.wfc.core.Event @event) {
                if (this.plugin.getCurrentInterestArea() ==
                      com.renvonix.drawing.app.ViewInsertionPlugin.PICK_FINAL_VIEW_LOCATION) {
                    this.plugin.commitDrawingViewPosition();
                }
                // Finishing always shuts the tool down and reactivates the default tool; the
                // position is committed only if a placement was in progress.
                this.plugin.shutdownPlugin();
            }

            private void onRotateClick(System.Object sender, com.ms.wfc.core.Event @event) {
                this.plugin.bumpViewOrientation();
            }
        }
    }
}

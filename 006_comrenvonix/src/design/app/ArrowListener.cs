/*
 * Lets a collaborating user rotate their participant arrow in the scene. Mouse moves keep the
 * hint, rollover and cursor current, and hand control to the default listener once collaboration
 * is off. A drag begun on the tail handle of the editor's participant arrow rotates that arrow
 * live and, on release, sends its interest point and orientation to the editor; other drags leave
 * the arrow alone. isRotating and selectedArrow carry that drag state from startDragging to
 * stopDragging.
 */
using com.renvonix.collaboration;
using com.renvonix.design.client;
using com.renvonix.design.ui;
using com.renvonix.engineering.client;
using static com.renvonix.engineering.ui.SceneBuilder;
using com.renvonix.executive.locale;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.wfc.ui;
using System;
namespace com.renvonix.design.app
{
    public class ArrowListener : DesignListener
    {
        private static readonly Cursor arrowCursor = (Cursor) LImage.getLocalizedImage("REF_ARROW_CURSOR");
        
        private static readonly Cursor moveCursor = (Cursor) LImage.getLocalizedImage("MOVE_REF_ARROW_CURSOR");

        private static readonly Cursor rotateCursor = (Cursor) LImage.getLocalizedImage("ROTATE_REF_ARROW_CURSOR");
        public static readonly InterestArea PLACE_ARROW = new InterestArea();

        private const double DEFAULT_AXIS_DEGREES = -30;

		private DesignEditor browser;
        private bool isRotating;
        private ParticipantArrow selectedArrow;

        public ArrowListener(DesignEditor editor)
            : base(editor.getActiveSceneViewer(), "ACTION_ArrowListener")
        {
            browser = editor;
            activate();
        }

        [JavaFlags(4)]
        public override void executeClickCommand(int currentX, int currentY)
        {
        }

        [JavaFlags(4)]
        public override void initHints()
        {
            addHintString(PLACE_ARROW, LString.getLocalizedString("DLG_ArrowListener_332"));
            updateHint(PLACE_ARROW);
        }

        [JavaFlags(4)]
        public override void onActivate()
        {
			base.onActivate();
			disableSelection();
            getContext().clearSelection();
            // Puts the arrow cursor, with no cursor text, on every canvas, because the per-move
            // logic in setCursor only changes the last canvas.
            processAllCanvases(new ArrowListener.ArrowCursorFunction(this));
        }

        [JavaFlags(4)]
        public override void onDeactivate()
        {
			base.onDeactivate();
        }

        [JavaFlags(4)]
        public override void updateMoveLocation(int currentX, int currentY)
        {
	        // The listener only serves collaboration; once that ends it hands control back to the
	        // default listener and skips the hint and cursor work.
	        if (!getContext().isCollaborating())
	        {
		        activateDefault();
		        return;
	        }
	        updateHint(PLACE_ARROW);
	        object rolloverObject = getRollover(currentX, currentY);
	        setCursor(rolloverObject);
        }
	        
        private object getRollover(int currentX, int currentY)
        {
	        // Picks the best object near the pointer and makes it the context's rollover, which
	        // startDragging later reads to decide whether a rotation begins.
	        object rolloverObject = getSceneBuilder().findBestObject(currentX, currentY, 96);
            getContext().rollover(rolloverObject);
	        return rolloverObject;
        }
	        
        private void setCursor(object rolloverObject)
        {
	        Cursor desiredCursor = arrowCursor;
            if (rolloverObject == browser.getParticipantArrow())
            {
                desiredCursor = rotateCursor;
            }
	        else if (rolloverObject is FaceInstance)
	        {
		        desiredCursor = moveCursor;
	        }
			getLastCanvas().setCursor(desiredCursor);
        }

        [JavaFlags(4)]
        public override void updateDragLocation(int currentX, int currentY)
        {
            if (!isRotating || selectedArrow == null)
                return;
            try
            {
				// selectedArrow is the editor's participant arrow, so this keeps the rotate cursor
				// up for the whole drag.
				setCursor(selectedArrow);
				rotateArrow(selectedArrow, currentX, currentY);
				GeometryCanvas geometryCanvas = getActiveCanvas();
				// Refreshes the arrow's visual and repaints so the rotation shows while dragging;
				// the editor itself is told only in stopDragging.
				geometryCanvas.getVisualForObject(selectedArrow).updateSource();
				geometryCanvas.invalidate();
            }
            catch (Exception e)
            {
                // Failures are wrapped and sent to the problem reporter instead of escaping the
                // mouse handler, and the drag stays active.
                java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                ApplicationContext.getSingleton().getProblemReporter().report(t);
            }
        }

        [JavaFlags(4)]
        public override void startDragging(int currentX, int currentY)
        {
            selectedArrow = browser.getParticipantArrow();
            object rolloverObject = getContext().getRollover();

            // Rotation starts only when the rollover is a tail handle whose arrow is the editor's
            // current participant arrow; a drag from anywhere else leaves isRotating false, so
            // updateDragLocation and stopDragging leave the arrow alone.
            isRotating = rolloverObject is ArrowTailHandle && ((ArrowTailHandle)rolloverObject).arrow.Equals(selectedArrow);
            if (isRotating)
                getContext().rollover(null);
        }

        [JavaFlags(4)]
        public override void stopDragging(int currentX, int currentY)
        {
            if (isRotating && selectedArrow != null)
            {
                try
                {
                    // Runs once per drag, with the active canvas's scene transform.
                    browser.moveArrow(selectedArrow.getInterestPoint(), selectedArrow.getOrientation(), getActiveCanvas().getSceneTransform());
                }
                catch (Exception e)
                {
                    java.lang.Throwable t = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e);
                    ApplicationContext.getSingleton().getProblemReporter().report(t);
                }
            }
            // State is reset whether or not a rotation happened, and updateMoveLocation then
            // rebuilds hint, rollover and cursor at the release point, including the switch to the
            // default listener if collaboration has ended.
            selectedArrow = null;
            isRotating = false;
			updateMoveLocation(currentX, currentY);
        }

        public class ArrowCursorFunction : GeometryCanvasFunction
        {
            private ArrowListener listener;

            public override void executeCanvas(GeometryCanvas canvas)
            {
                canvas.setCursor(arrowCursor);
                canvas.setCursorText(null);
            }

	        public ArrowCursorFunction(ArrowListener listener)
	        {
                this.listener = listener;
	        }
	    }
    }
}

/*
 * Drives interactive placement of a sketch pattern point through a mediator taken from the block
 * definition context. Initialization resets the mediator to pattern-point picking unless it is
 * editing. It then attaches an observer that redraws the preview on changes, or falls back to the
 * default plugin once the mediator goes inactive. Mouse moves slide the pattern point under the
 * cursor until a click fixes it; a double click with a valid pattern and shape commits. The
 * interest area lives in the mediator, so the plugin's getter and setter both go through it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using com.ms.wfc.data;
using com.ms.wfc.core;
using com.ms.wfc.ui;

using com.renvonix.geometry;
using com.renvonix.constraint;
using com.renvonix.utils;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.server;
using com.renvonix.ui.directX;
using com.renvonix.engineering.client;
 
namespace com.renvonix.engineering.app
{
    public abstract class SketchPatternPlugin : BlockPrimitivePlugin
    {
        /// <summary>
        /// Set in initialize from the context and may be null; outside the null tests in
        /// initialize, reInitialize, initHints and updatePreview, the members dereference it
        /// directly.
        /// </summary>
        public SketchPatternMediator				sketchPatternMediator;
		/// <summary>
		/// Created in initMediator and kept so terminate can pass the same instance to
		/// deleteObserver.
		/// </summary>
		private	MediatorObserver                    helper;
 
		public override bool reInitialize()
		{
			base.reInitialize();
			if (sketchPatternMediator != null && !sketchPatternMediator.isInEditingMode())
				setCurrentInterestArea(SketchPatternMediator.PICK_PATTERN_POINT);

			// The hint is refreshed after the possible reset so it matches the mediator's area;
			// the method returns true whatever the base call did.
			getListener().updateHint(getCurrentInterestArea());

			return true;
		}

		/// <summary>
		/// Turns a raw UV point into a session reference point and makes it both the listener's
		/// relative point and the mediator's pattern point.
		/// </summary>
		public override void previewSelectedPoint(PointUV	selectedPoint)
		{
			IReferencePointUV refPoint;
			refPoint = getSession().newReferencePoint(selectedPoint);
			getListener().setRefRelativePoint(refPoint);
			sketchPatternMediator.setPatternPoint(refPoint.getPoint());
		}

		public override String getDefaultCursorID()
		{
			// Only the relative-point picking area gets the relative cursor; every other area uses
			// the plain point cursor.
			if (getCurrentInterestArea() == PICK_RELATIVE_POINT)return getRelativePointPickCursorID();
			else return "POINT_CURSOR";
		}
		
		public override void doubleClick(int currentX, int currentY)
		{
			// Nothing is committed unless pattern and shape are both valid. The point under the
			// cursor is processed first so the commit includes it; an edit session commits
			// outright, otherwise only pending changes are committed.
			if(sketchPatternMediator.isPatternValid() &&
				sketchPatternMediator.isShapeValid()){
				processPoint(getReferencePoint(currentX, currentY), false);
				if (sketchPatternMediator.isInEditingMode())
					sketchPatternMediator.commit();
				else
					sketchPatternMediator.commitPendingChanges();
			}
		}
		public override void click(int currentX, int currentY)
		{
			// While editing, single clicks are ignored and only a double click places a point.
			if(!sketchPatternMediator.isInEditingMode())
				processPoint(getReferencePoint(currentX, currentY), false);
		}
		public override InterestArea getCurrentInterestArea()
		{
			return sketchPatternMediator.getCurrentInterestArea();
		}
		/// <summary>
		/// The mediator comes from the context and may be null. When it is not editing, this tries
		/// to restore the point of a block pattern primitive so the preview opens there.
		/// initMediator is only called when the mediator is set.
		/// </summary>
		public override void initialize(BlockListener listener)
		{
			base.initialize(listener, "ACTION_NodePlugin");

			sketchPatternMediator = getContext().getSketchPatternMediator();
			if (sketchPatternMediator != null && !sketchPatternMediator.isInEditingMode()) {
				setCurrentInterestArea(SketchPatternMediator.PICK_PATTERN_POINT);
				if(sketchPatternMediator.getEditingPrimitive() is IBlockPatternPrimitive) {
					Standard2DShapePattern pattern = sketchPatternMediator.getEditingPrimitive().getPattern();
					PointUV point = pattern.getPatternPointHolder().getPoint();
					previewSelectedPoint(point);
				}
			}
			// initMediator runs after the area reset and point preview, so its first updatePreview
			// already reflects them.
			if (sketchPatternMediator != null)
				initMediator();
		}

		public override void terminate()
		{
			// Removing the observer first means nothing the mediator reports during cancel reaches
			// this plugin.
			sketchPatternMediator.deleteObserver(helper);
			sketchPatternMediator.cancel();
			base.terminate();
		}
		public override void initHints() 
		{
			base.initHints();
			BlockListener listener = getListener();

			// Registers the localized hint that updateHint shows while the area is pattern-point
			// picking.
			listener.addHintString(SketchPatternMediator.PICK_PATTERN_POINT, LString.getLocalizedString("DLG_NodePlugin_1096"));
			if (sketchPatternMediator != null && !sketchPatternMediator.isInEditingMode())
				setCurrentInterestArea(SketchPatternMediator.PICK_PATTERN_POINT);
		}
		//edit sketch processing specific to this case
		public virtual void updateCurrentPattern(IReferencePointUV refPoint)
		{
			sketchPatternMediator.setPatternPoint(refPoint.getPoint());
		}

		// process the selected worldZ point
		// figure at point indicates whether the point is the result of a surface pick by intersection 
		// with a figure - in this case, the selected plane takes on the normal of the figure where the point lies
		public override void processPoint(com.renvonix.constraint.IReferencePointUV refPoint, bool isFigureAtPoint)
		{
			getListener().setRefRelativePoint(refPoint);
			// Switching to the relative area stops updateMoveLocation from moving the pattern
			// point, so the clicked point stays fixed.
			setCurrentInterestArea(SketchPatternMediator.RELATIVE_PATTERN_POINT);
			updateCurrentPattern(refPoint);
		}

		public override void setCurrentInterestArea(com.renvonix.utils.InterestArea currentInterestArea)
		{
			m_vpss_canSelectRelativePoint = true;
			// Both the base and the mediator record the area, which keeps them in step because
			// getCurrentInterestArea reads the mediator.
			base.setCurrentInterestArea(currentInterestArea);
			sketchPatternMediator.setCurrentInterestArea(currentInterestArea);
		}
		public override void updateMoveLocation(int currentX, int currentY)
		{
			base.updateMoveLocation(currentX, currentY);

			// Until a click fixes the point, the pattern follows the cursor; the hint is refreshed
			// on every move either way.
			if (getCurrentInterestArea() != SketchPatternMediator.RELATIVE_PATTERN_POINT) {
				IReferencePointUV refPoint = getListener().getReferencePoint(currentX, currentY );
				updateCurrentPattern(refPoint);
			}
			getListener().updateHint(getCurrentInterestArea());
		}

		public virtual void updatePreview()
        {
            // Draws nothing when there is no mediator or no pattern instance yet; otherwise only
            // the pattern's figure is turned into display symbols.
            if(sketchPatternMediator != null)
            {
                Standard2DShapePattern currentPattern = sketchPatternMediator.getPatternInstance();
                if(currentPattern != null)
                {
                    com.renvonix.geometry.FigureUV oneFigure = currentPattern.getFigure();
                    getListener().updatePreview(getPreviewDisplaySymbols(oneFigure));
                }
            }
        }

		private void initMediator()
		{
			sketchPatternMediator.activate();
			helper = new PatternMediatorObserver(this, sketchPatternMediator);
			updatePreview();
		}

		public class PatternMediatorObserver : MediatorObserver
		{
			public override void updateMediatorObserver(Mediator target, Object argument)
			{
				// An inactive mediator ends the session: the preview is cleared and the listener
				// returns to its default plugin.
				if (!plugin.sketchPatternMediator.isActive())
				{
					plugin.getListener().clearPreview();
					plugin.getListener().setDefaultPlugin();
				}
				else
				{
					plugin.updatePreview();
					plugin.getListener().updateHint(plugin.sketchPatternMediator.getCurrentInterestArea());
				}
			}

			public PatternMediatorObserver(SketchPatternPlugin owner, Mediator mediator) : base(mediator)
			{
				plugin = owner;
			}


			[EditorBrowsable(EditorBrowsableState.Never)] private SketchPatternPlugin plugin;
		}
    }
}

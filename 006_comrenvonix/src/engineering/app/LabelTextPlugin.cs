/*
 * Runs an interactive tool that previews a text label while the user places it. The tool takes the
 * context's tagged-field mediator, activates it and seeds the position from the centre of the
 * active canvas. Each click sends a new position to the mediator, and PreviewObserver reacts to
 * mediator updates by rebuilding the preview. When the mediator becomes inactive, the observer
 * erases the preview and hands control back to the default plugin. terminate unhooks the observer,
 * cancels the mediator and clears the preview frame.
 */
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;

using com.renvonix.executive.locale;
using com.renvonix.geometry;

using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.utils;

namespace com.renvonix.engineering.app
{
public sealed class LabelTextPlugin: SelectionPlugin
{
	override public void  initialize(
			BlockListener  listener)
	{
		base.initialize(listener
		    , "ACTION_LabelTextPlugin");
		// The mediator is set up only after the base class has been initialized with the listener,
		// because initMediator reads the listener's preview frame and active canvas.
		initMediator();
	}
	
	private TaggedFieldDefinitionMediator mediator;
	private MediatorObserver helper;

	private FrameAdapter previewFrame;

	private TaggedFieldAdapter   textFrame;

	/// <summary>
	/// Becomes true once the definition being edited has been hidden in the scene builder, so that
	/// updatePreview hides it only once per session.
	/// </summary>
	public bool hiddenOriginal;
	
	override public void  click(
			int  currentX
			, int  currentY)
	{
		// The false argument to setPositionPoint here differs from the true used for the initial
		// centred position in initMediator.
		setPickStartMode(false);
		mediator
		.setPositionPoint(getListener()
			.getPoint(currentX
				, currentY)
			, false);
	}
	
	override  public void  terminate()
	{
		// The observer is detached before cancel, so the cancellation's notification cannot
		// rebuild a preview that is about to be erased.
		mediator
		.deleteObserver(helper);
		mediator.cancel();
		erasePreview();
		base.terminate();
	}
	
	private void  erasePreview()
	{
		// Both references may still be null if termination happens before any preview was drawn.
		if (textFrame != null)
		{
			textFrame.remove();
		}
		if (previewFrame != null)
		{
			previewFrame
			.removeAllChildren();
		}
	}
	
	private void  initMediator()
	{
		// All preview geometry is created under this child frame, so erasePreview can clear it
		// with removeAllChildren.
		previewFrame = getListener().getSubScenePreviewFrame().newChild();
		
		mediator
		= getContext().getTaggedFieldDefinitionMediator();
		
		mediator.activate();
		
		hiddenOriginal = false;
		
		helper
		= new PreviewObserver(this, mediator);
		
		GeometryCanvas
		canvas
			= getListener()
			.getActiveCanvas()
			;
		// For example, on an 800 by 600 canvas the screen point (400, 300) is converted to world
		// space and then reduced to 2D.
		PointXYZ
		origin
			= canvas
			.pointToWorld(canvas
				.getWidth()
				/ 2
				, canvas
				.getHeight()
				/ 2
			);
		mediator
		.setPositionPoint(origin
			.get2DPoint()
			, true);
	}
	
	private void  updatePreview()
	{
		// Each update throws away the previous preview and builds a new one from the mediator's
		// current text, position, alignment and angle.
		erasePreview();
		if (!hiddenOriginal
			&& (mediator
				.getTaggedFieldDefinition()
				!= null))
		{
			getListener()
			.getSceneBuilder()
			.setHidden(mediator
				.getTaggedFieldDefinition());
			hiddenOriginal = true;
		}
		
		textFrame
		= new PreviewTextAdapter
		(this
		 , getListener()
			.getSceneBuilder()
			.getCanvas()
		 , mediator
		 .getDefaultValue()
		 , mediator
		 .getPositionPoint()
		 , mediator
		 .getVerticalAlignment()
		 , mediator
		 .getRotationAngle()
		 , previewFrame)
		;
		
		textFrame
		.setDefaultMeshID(33554432);
		
		textFrame
		.setBlockDefinitionScaleFactor(getListener()
			.getArrowScaleFactor());
		
		textFrame.updateSource();
		
		getListener().invalidateAllCanvases();
	}

	public class PreviewObserver:
			com.renvonix.utils.MediatorObserver
	{
		private readonly LabelTextPlugin plugin;

		/// <summary>
		/// Nothing happens once the plugin has lost its listener.
		/// </summary>
		public override void updateMediatorObserver(
			com.renvonix.utils.Mediator mediator
			, object     argument)
		{
			if (plugin.getListener() == null)
			{
			}
			else if (!mediator.isActive())
			{
				// The preview is only torn down and the default plugin restored while the plugin's
				// context is still active.
				if (plugin.getContext().isActive())
				{
					plugin.erasePreview();
					plugin.getListener().setDefaultPlugin();
				}
			}
			else
			{
				plugin.updatePreview();
			}
		}

		public PreviewObserver
		(LabelTextPlugin plugin, com.renvonix.utils.Mediator mediator):
			base(mediator)
		{
			this.plugin = plugin;
		}
	}

	public class PreviewTextAdapter:
			com.renvonix.engineering.ui.TaggedFieldAdapter
	{
		private readonly LabelTextPlugin plugin;

		/// <summary>
		/// Text is drawn as a decal except when the scene builder produces drawings.
		/// </summary>
		override public bool useDecal()
		{
			return !plugin.getListener()
			.getSceneBuilder()
			.isForDrawings();
		}

		public PreviewTextAdapter
		(LabelTextPlugin    plugin, com.renvonix.ui.directX.GeometryCanvas canvas, string text, com.renvonix.geometry.PointUV position, int verticalAlignment, com.renvonix.geometry.AngleUV rotation, com.renvonix.ui.directX.FrameAdapter frame)
			:
			base(canvas
		        , text
		        , position
		        , verticalAlignment
		        , rotation
		        , frame)
		{
			this.plugin = plugin;
		}
	}
}
}

/*
 * Lets the user place a tagged field by clicking, showing a live text preview while they do.
 * initialize obtains the context's tagged-field mediator, activates it, attaches a
 * TaggedFieldObserver to it and seeds the position with the world point under the centre of the
 * active canvas. Clicks hand new positions to the same mediator. The observer rebuilds the preview
 * while the mediator is active; once it is inactive and the context is active, it erases the
 * preview and switches the listener back to the default plugin. terminate detaches the observer
 * before cancelling the mediator and clearing the preview.
 */
namespace com.renvonix.engineering.app
{
	using com.renvonix.engineering.ui;
	using com.renvonix.geometry;
	using com.renvonix.ui.directX;
	using com.renvonix.utils;
	using com.renvonix.addon;
	using com.renvonix.constraint;
	using com.renvonix.engineering;
	using com.renvonix.engineering.client;
	using com.renvonix.executive;
	using com.renvonix.executive.locale;
	using com.renvonix.ui;
	using java.awt;
	using com.ms.wfc.core;
	using com.ms.wfc.io;
	using com.ms.wfc.ui;
	

	//-----application plugin: tagged field definition-----

	/// <summary>
	/// Handle User action for creating a new tagged field definition.
	/// </summary>
	public sealed class TaggedFieldDefinitionPlugin : SelectionPlugin
	{
		private TaggedFieldDefinitionMediator mediator;
		private MediatorObserver helper;

		private FrameAdapter previewFrame = null;
		private TaggedFieldAdapter textFrame = null;
		/// <summary>
		/// Records that the definition being edited has been hidden in the scene, so setHidden is
		/// called once per activation; initMediator resets it.
		/// </summary>
		public bool hiddenOriginal = false;

		public override void click(int currentX, int currentY)
		{
			// Pick-start mode is switched off before the new position goes to the mediator.
			setPickStartMode(false);
			mediator.setPositionPoint(getListener().getPoint(currentX, currentY), false);
		}

		public override void initialize(BlockListener listener)
		{
			base.initialize(listener, "ACTION_TaggedFieldDefinitionPlugin");
			initMediator();
		}

		public override void terminate()
		{
			// The observer is detached before cancel, so a notification sent during cancel cannot
			// reach updateMediatorObserver and switch plugins while this one shuts down.
			mediator.deleteObserver(helper);
			mediator.cancel();
			erasePreview();
			base.terminate();
		}

		private void erasePreview()
		{
			// The null checks let this run before any preview exists, for example on the first
			// updatePreview call.
			if (textFrame != null)
			{
				textFrame.remove();
			}
			if (previewFrame != null)
			{
				previewFrame.removeAllChildren();
			}
		}

		private void initMediator()
		{
			// The preview gets its own child frame under the sub-scene preview frame, so
			// erasePreview can clear it with removeAllChildren.
			this.previewFrame = getListener().getSubScenePreviewFrame().newChild();
			mediator = getContext().getTaggedFieldDefinitionMediator();
			mediator.activate();
			hiddenOriginal = false;

			// define the mediator helper class
			helper = new TaggedFieldObserver(this, mediator);

			// find the middle of the display
			GeometryCanvas glc = getListener().getActiveCanvas();
			// Integer division picks the centre pixel, e.g. a 801 by 600 canvas gives (400, 300),
			// which is then mapped to world space.
			PointXYZ p = glc.pointToWorld(glc.getWidth() / 2, glc.getHeight() / 2);

			// set the initial point to display
			mediator.setPositionPoint(p.get2DPoint(), true);
		}

		private void updatePreview()
		{
			erasePreview();

			// The original definition is hidden so that only the preview copy shows at the new
			// position.
			if (!(this.hiddenOriginal) && (mediator.getTaggedFieldDefinition() != null))
			{
				getListener().getSceneBuilder().setHidden(mediator.getTaggedFieldDefinition());
				this.hiddenOriginal = true;
			}

			// The preview is rebuilt from scratch from the mediator's current tag, position, text
			// format and rotation each time.
			this.textFrame = new PreviewTextFrame(this, getListener().getSceneBuilder().getCanvas(), mediator.getTag(), mediator.getPositionPoint(), mediator.getTextBundle().getFormat(), mediator.getRotationAngle(), previewFrame);
			textFrame.setDefaultMeshID(33554432);
			textFrame.setBlockDefinitionScaleFactor(getListener().getArrowScaleFactor());
			textFrame.updateSource();
			getListener().invalidateAllCanvases();
		}

		/// <summary>
		/// Mediator observer class.
		/// </summary>
		public class TaggedFieldObserver : MediatorObserver
		{
			private TaggedFieldDefinitionPlugin plugin;

			public override void updateMediatorObserver(Mediator mediator, object argument)
			{
				// Notifications are ignored when the plugin has no listener.
				if (plugin.getListener() != null)
				{
					if (mediator.isActive())
					{
						plugin.updatePreview();
					}
					else
					{
						if (plugin.getContext().isActive())
						{
							plugin.erasePreview();
							plugin.getListener().setDefaultPlugin();
						}
					}
				}
			}

			public TaggedFieldObserver(TaggedFieldDefinitionPlugin owner, Mediator observed):base(observed)
			{
				plugin = owner;
			}
		}

		/// <summary>
		/// Preview text frame for the tagged field.
		/// </summary>
		public class PreviewTextFrame : TaggedFieldAdapter
		{
			private TaggedFieldDefinitionPlugin plugin;
			
			public override bool useDecal()
			{
				return !plugin.getListener().getSceneBuilder().isForDrawings();
			}

			public PreviewTextFrame(TaggedFieldDefinitionPlugin owner, GeometryCanvas canvas, System.String tag, PointUV position, System.Int32 format, AngleUV angle, FrameAdapter frame):base(canvas, tag, position, format, angle, frame)
			{
				plugin = owner;
			}
		}
	}
}

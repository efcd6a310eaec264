/*
 * Provides the rollover status text and viewer setup for a face-removal tool, driven by the shared
 * RemoveFaceMediator. On activation it saves the viewer's selection filter, turns on rollover
 * comparison and switches the filter; on deactivation it undoes both. findRolloverStatus chooses a
 * status from the mediator's recognition mode and the face under the cursor, sometimes asking the
 * mediator to recognize a fillet chain. Of the preview hooks, only updatePreview does anything.
 */
namespace com.renvonix.design.app;

using com.renvonix.design.ui;
using com.renvonix.engineering.ui;
using com.renvonix.executive.locale;
using com.renvonix.ui.directX;
using com.renvonix.utils;
using com.fenvovio.jgl;
using java.util;

public sealed class RemoveFaceListener : PreviewTopologyListener
{
	private readonly RolloverStatus STATUS_SELECTION_FACE = new RolloverStatus(com.renvonix.executive.locale.LString.getLocalizedString("PUSH_PULL_SELECTION_FACE"), com.renvonix.executive.locale.LString.getLocalizedString("PUSH_PULL_SELECTION_FACE_S"));
	
	private readonly RolloverStatus STATUS_SELECTION_POCKET = new RolloverStatus(com.renvonix.executive.locale.LString.getLocalizedString("PUSH_PULL_SELECTION_POCKET"), com.renvonix.executive.locale.LString.getLocalizedString("PUSH_PULL_SELECTION_POCKET_S"));
	
	private readonly RolloverStatus STATUS_SELECTION_REFERENCE = new RolloverStatus(com.renvonix.executive.locale.LString.getLocalizedString("PUSH_PULL_SELECTION_REFERENCE"), com.renvonix.executive.locale.LString.getLocalizedString("PUSH_PULL_SELECTION_REFERENCE_S"));
	
	private readonly RolloverStatus STATUS_SELECTION_FILLET_CHAIN = new RolloverStatus(com.renvonix.executive.locale.LString.getLocalizedString("PUSH_PULL_SELECTION_FILLETCHAIN"), com.renvonix.executive.locale.LString.getLocalizedString("PUSH_PULL_SELECTION_FILLETCHAIN_S"));
	
	private readonly RolloverStatus STATUS_SELECTION_FILLET_ONFACE = new RolloverStatus(com.renvonix.executive.locale.LString.getLocalizedString("PUSH_PULL_SELECTION_FILLETONFACE"), com.renvonix.executive.locale.LString.getLocalizedString("PUSH_PULL_SELECTION_FILLETONFACE_S"));
	
	private readonly RolloverStatus STATUS_HOTSPOT = new RolloverStatus(com.renvonix.executive.locale.LString.getLocalizedString("PUSH_PULL_SELECTION_HOTSPOT"), com.renvonix.executive.locale.LString.getLocalizedString("PUSH_PULL_SELECTION_HOTSPOT_S"));
	
	/// <summary>
	/// Returned whenever no more specific status applies, including for objects that are not faces.
	/// </summary>
	private readonly RolloverStatus STATUS_NULL = new RolloverStatus("", "");
	
	/// <summary>
	/// Holds the viewer's filter from before onActivate so that onDeactivate can put it back. This
	/// relies on the two calls coming in pairs.
	/// </summary>
	private int lastSelectionFilter;

	private MediatorObserver helper;

	private com.renvonix.design.client.RemoveFaceMediator mediator;

	[com.ms.vjsharp.cor.JavaFlags(4)]
	public override void initPreview(FrameAdapter previewBaseFrame)
	{
	}

	[com.ms.vjsharp.cor.JavaFlags(4)]
	public override void erasePreview(FrameAdapter previewBaseFrame)
	{
	}

	[com.ms.vjsharp.cor.JavaFlags(4)]
	public override void updatePreview(FrameAdapter previewBaseFrame)
	{
		// Re-enabled on every preview update rather than once, so multi-selection stays on for as
		// long as previews are refreshed.
		setMultiSelecting(true);
	}

	[com.ms.vjsharp.cor.JavaFlags(4)]
	public override void onActivate()
	{
		base.onActivate();
		// Read before the filter is overwritten below; reversing these lines would lose the
		// previous filter.
		lastSelectionFilter = getViewer().getSelectionFilter();
		getViewer().getRolloverHelper().setCompareRollover(true);
		getViewer().setSelectionFilter(32);
	}

	[com.ms.vjsharp.cor.JavaFlags(4)]
	public override void onDeactivate()
	{
		base.onDeactivate();
		getViewer().getRolloverHelper().setCompareRollover(false);
		getViewer().setSelectionFilter(lastSelectionFilter);
	}

	[com.ms.vjsharp.cor.JavaFlags(4)]
	public override RolloverStatus findRolloverStatus(object rolledOverObject)
	{
		// Trace: with recognition off, any face gives STATUS_SELECTION_FACE. Pocket mode takes
		// precedence over fillet mode. With recognition on but neither mode set, the result falls
		// through to STATUS_NULL, and so does a fillet check that recognizes no chain.
		if (rolledOverObject is com.renvonix.design.client.FaceInstance)
		{
			if (mediator.isEnableRecognition())
			{
				if (mediator.isPocketRecognition())
				{
					return STATUS_SELECTION_POCKET;
				}
				if (mediator.isFilletsRecognition())
				{
					com.renvonix.topology.IFace surface = ((com.renvonix.design.client.FaceInstance)rolledOverObject).getFace();
					// A face with no topology face behind it skips the on-face test and goes
					// straight to chain recognition.
					if (surface != null && surface.hasNormalPlane())
					{
						return STATUS_SELECTION_FILLET_ONFACE;
					}
					// The mediator expects a collection, so the single rolled-over face is wrapped
					// in a one-element list; one or more recognized results count as a chain.
					Array selected = new Array();
					selected.add(rolledOverObject);
					if (mediator.recognizeFilletChain(selected).size() >= 1)
					{
						return STATUS_SELECTION_FILLET_CHAIN;
					}
				}
			}
			else
			{
				return STATUS_SELECTION_FACE;
			}
		}
		return STATUS_NULL;
	}

	/// <summary>
	/// Looks up the mediator once from the viewer's context so that the base class and this
	/// listener hold the same instance.
	/// </summary>
	public RemoveFaceListener(DesignSceneViewer viewer)
		: this(viewer, viewer.getContext().getRemoveFaceMediator())
	{
	}

	private RemoveFaceListener(DesignSceneViewer viewer, com.renvonix.design.client.RemoveFaceMediator mediator)
		: base(viewer, mediator, "ACTION_RemoveFaceListener")
	{
		// Stored before activate() so that rollover lookups after activation can reach the
		// mediator.
		this.mediator = mediator;
		activate();
	}
}

/*
 * Runs an insertion mode in which designs from a version list follow the pointer as a preview and
 * are committed at a clicked point. The constructor calls activate. onActivate builds the preview
 * page and a one-second timer, forces the point frame's z-buffer override and a selection filter,
 * and saves the values it replaces. When showPreview is on, setupPreview adds preview inclusions
 * at the origin. updatePreview then translates them to the pointer's hit on a plane through
 * centroidPoint, and each timer tick passes that move on to the other session participants. A
 * click commits one inclusion per version inside a change session. The isCommiting flag, guarded
 * by the same monitor as onTimer, stops preview updates while a commit runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using java.awt;
using java.util;
using java.io;
using java.net;
using com.ms.vjsharp.cor;

using com.ms.wfc.ui;
using com.ms.wfc.core;
using com.ms.wfc.app;
using com.renvonix.ui;
using com.renvonix.ui.directX;
using com.renvonix.design.app;

using com.renvonix.design.app;
using com.renvonix.design.client;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.engineering.ui;
using com.renvonix.executive;
using com.renvonix.executive.locale;
using com.renvonix.geometry;
using com.renvonix.repository;
using com.renvonix.topology;
using com.renvonix.utils;
using com.fenvovio.jgl;
using ApplicationContext = com.renvonix.utils.ApplicationContext;

namespace com.renvonix.design.ui 
{
	public partial class PreviewListener : DesignListener, IPreviewModeContext 
{
		// FIELDS
		private const int TRANSFORM_GENERAL = 1;
		/// <summary>
		/// Set up in onActivate and disposed in onDeactivate. While it runs, each tick replicates
		/// the latest pointer position, and it stops itself once the pointer has not moved since
		/// the last tick.
		/// </summary>
		[JavaFlags(4)]
		public com.ms.wfc.app.Timer timer;
		[JavaFlags(4)]
		public PreviewModePage previewModePage;
		[JavaFlags(4)]
		public bool showPreview;
		[JavaFlags(4)]
		public Sequence versionList;
		[JavaFlags(4)]
		public DesignEditor editor;
		/// <summary>
		/// Preview inclusions created by setupPreview and removed by cleanupPreview.
		/// </summary>
		[JavaFlags(4)]
		public com.fenvovio.jgl.Array inclusions;
		/// <summary>
		/// Point that the pointer plane passes through; the constructor sets it to the origin.
		/// </summary>
		[JavaFlags(4)]
		public PointXYZ centroidPoint;
		/// <summary>
		/// Last pointer position passed on to other participants. It starts as null, so the first
		/// tick always replicates.
		/// </summary>
		[JavaFlags(4)]
		public com.ms.wfc.ui.Point lastPointReplicated;
		/// <summary>
		/// These hold the viewer and canvas settings found in onActivate, so they can be restored
		/// in onDeactivate; commitInsertion also restores the two remedial flags.
		/// </summary>
		private bool originalZBufferSetting;
		private bool isCommiting;
		private int originalSelectionFilter;
		private java.lang.Integer selectedConfigID;
		private bool wasRemedialRendering;
		private bool wasWantRemedial;
		// CONSTRUCTORS
		public PreviewListener(DesignSceneViewer viewer, Sequence versionList, 
			java.lang.Integer selectedConfigID, DesignEditor editor) : base(viewer, 
			"ACTION_InsertDesignListener") 
{
			this.inclusions = new com.fenvovio.jgl.Array();
			this.centroidPoint = PointXYZ.ORIGIN_XYZ;
			this.originalZBufferSetting = false;
			this.isCommiting = false;
			this.originalSelectionFilter = 0;
			this.versionList = versionList;
			this.selectedConfigID = selectedConfigID;
			this.editor = editor;
			this.activate();
			// With an empty version list there is nothing to insert, so the default listener is
			// activated instead.
			if ((versionList != null) && (versionList.size() == 0)) 
{
				this.activateDefault();
			}
		}

		// METHODS
		public virtual void finish() 
{
			this.activateLast();
		}

		public virtual bool getShowPreview() 
{
			return this.showPreview;
		}

		public virtual bool setShowPreview(bool showPreview) 
{
			// Only a change of state does anything: true to false removes the preview, and false
			// to true builds it and returns whether any inclusion was added. Any other call
			// returns true. The field takes the requested value even when setup adds nothing.
			bool rst = true;
			if (this.showPreview && !showPreview) 
{
				this.cleanupPreview();
			}
			else
				if (!this.showPreview) 
{
					if (showPreview) 
{
						rst = this.setupPreview();
					}
				}
			this.showPreview = showPreview;
			return rst;
		}

		public override bool isStackable() 
{
			return true;
		}

		[JavaFlags(4)]
		public override bool executePopupMenuCommand(int currentX, int currentY) 
{
			return false;
		}

		[JavaFlags(4)]
		public virtual void onTimer(object source, com.ms.wfc.core.Event @event) 
{
			// Takes the same monitor as the synchronized getIsCommiting and setIsCommiting.
			// Because the monitor is reentrant, the check below does not block this thread.
			System.Object __monitor = this;
			System.Threading.Monitor.Enter(__monitor);
			try 
{
				if (this.getIsCommiting()) 
{
					return;
				}
				com.ms.wfc.ui.Point currentPoint;
				lock (this.timer) 
{
					currentPoint = this.getCurrentLocation();
					// Comparing with the last replicated point means a tick only sends a position
					// that has actually changed.
					if (!currentPoint.Equals((object)this.lastPointReplicated)) 
{
						this.updatePreview(currentPoint.x, currentPoint.y, 
							true);
						this.lastPointReplicated = currentPoint;
					}
					else 
{
						this.timer.stop();
					}
				}
			}
			finally 
{
				System.Threading.Monitor.Exit(__monitor);
			}
		}

		[JavaFlags(4)]
		public override void executeClickCommand(int currentX, int 
			currentY) 
{
			if (this.getIsCommiting()) 
{
				return;
			}
			object rolloverEntity = this.getContext()
                .getRollover();
			PointXYZ clickedPoint = PointXYZ.ORIGIN_XYZ;
			// A point under the pointer is used exactly. Anywhere else, the point comes from the
			// plane through centroidPoint.
			if (rolloverEntity is PointInstance) 
{
				clickedPoint = ((PointInstance)rolloverEntity
					).getPoint();
			}
			else 
{
				clickedPoint = this.getPointOnCenterPlane(currentX, 
					currentY);
			}
			this.commitInsertion(clickedPoint);
		}

		[JavaFlags(4)]
		public override com.ms.wfc.ui.Cursor getCurrentCursor() 
{
			com.ms.wfc.ui.Cursor cursor = (com.ms.wfc.ui.Cursor)(object)LImage.getLocalizedImage(
				"INSERTDESIGN_CURSOR");
			return cursor;
		}

		[JavaFlags(4)]
		public override void onActivate() 
{
			base.onActivate();
			this.setupPreviewDialog();
			this.timer = new com.ms.wfc.app.Timer();
			// Interval in milliseconds, so replication happens at most once a second while the
			// pointer moves.
			this.timer.setInterval(1000);
			this.timer.addOnTimer(new com.ms.wfc.core.EventHandler(this, "onTimer"));
			GeometryCanvas canvas = this.getActiveCanvas();
			canvas.focus();
			this.originalZBufferSetting = this.getViewer(
				).getDesignSceneBuilder().getPointFrame(
				).getZBufferOverride();
			this.getViewer().getDesignSceneBuilder(
				).getPointFrame().setZBufferOverride(true);
			this.originalSelectionFilter = this.getViewer()
                .getSelectionFilter();
			// The filter in place before this is saved in originalSelectionFilter above.
			this.getViewer().setSelectionFilter(131072);
			// Saved so that commitInsertion and onDeactivate can put the canvas's remedial
			// rendering back.
			this.wasRemedialRendering = canvas.isRemedialRenderingEnabled();
			this.wasWantRemedial = canvas.getWantRemedial();
		}

		[JavaFlags(4)]
		public virtual void setupPreviewDialog() 
{
			this.previewModePage = new PreviewModePage(this, this.editor);
		}

		[JavaFlags(4)]
		public override void onDeactivate() 
{
			// The preview inclusions are removed while the session and page still exist; then the
			// saved viewer and canvas settings are restored, and the base class deactivates last.
			if (this.showPreview) 
{
				this.cleanupPreview();
			}
			if (this.previewModePage != null) 
{
				this.previewModePage.dispose();
				this.previewModePage = null;
			}
			if (this.timer != null) 
{
				this.timer.dispose();
				this.timer = null;
			}
			this.getViewer().getDesignSceneBuilder().getPointFrame(
				).setZBufferOverride(this.originalZBufferSetting);
			this.getViewer().setSelectionFilter(this.originalSelectionFilter
				);
			GeometryCanvas canvas = this.getActiveCanvas();
			canvas.enableRemedialRendering(this.wasRemedialRendering);
			canvas.setWantRemedial(this.wasWantRemedial);
			base.onDeactivate();
		}

		[JavaFlags(4)]
		public override void updateMoveLocation(int currentX, int currentY
			) 
{
			// Local moves update the preview without replication; sending the position to others
			// is left to the timer.
			base.updateMoveLocation(currentX, currentY);
			if (this.getIsCommiting()) 
{
				return;
			}
			this.updatePreview(currentX, currentY, false);
		}

		private void commitInsertion(PointXYZ clickedPoint) 
{
			GeometryCanvas canvas = this.getActiveCanvas();
			IDesignSession session = this.editor.getCurrentSession();
			try 
{
				// The flag is set before the session changes, so timer ticks and pointer moves
				// return early until the finally block clears it.
				this.setIsCommiting(true);
                session.noteStartChange();
                session
                    .startChangingSession();
				ForwardIterator startIterator = this.versionList.start();
				while (!startIterator.atEnd()) 
{
					RepositoryVersionReference versionRef = 
						(RepositoryVersionReference)
                         startIterator.nextElement(
                        );
					try 
{
						// Inclusions are placed by a pure translation from the origin. For
						// example, a click at (10, 5, 0) gives the vector (10, 5, 0).
						VectorXYZ translation = new VectorXYZ(
							PointXYZ.ORIGIN_XYZ, clickedPoint);
						TransformXYZ transform = 
							TransformXYZ.newTranslation(translation);
                        session
                            .newVersionInclusion(versionRef, 
							this.selectedConfigID, transform);
					}
					catch (System.Exception e) 
{
						// A failure for one version is reported and the loop goes on, so the other
						// versions are still inserted.
						System.Exception t = e;
						ApplicationContext.getSingleton(
							).getProblemReporter().report(t);
					}
				}
			}
			finally 
{
				// Runs even on failure. It restores rendering, closes the change session in the
				// reverse order of its opening, and then clears the commit flag.
				canvas.enableRemedialRendering(
					this.wasRemedialRendering);
				canvas.setWantRemedial(this.wasWantRemedial);
                session
                    .stopChangingSession();
                session.noteStopChange(
					);
				this.setIsCommiting(false);
			}
		}

		/// <summary>
		/// Adds a preview inclusion of each design to insert, at the origin; updatePreview then moves
		/// it with the pointer. False (problems reported) when none could be added.
		/// </summary>
		private bool setupPreview()
		{
			IDesignSessionReplicated session = this.editor.getCurrentSession();
			// The list is cleared first, so a repeated setup does not keep stale inclusions. An
			// inclusion that comes back null is skipped.
			this.inclusions.clear();
			for (ForwardIterator each = this.versionList.start(); !each.atEnd(); )
			{
				RepositoryVersionReference versionRef = (RepositoryVersionReference)each.nextElement();
				try
				{
					IDesignInclusion inclusion = session.newVersionInclusionPreview(versionRef, this.selectedConfigID, PointXYZ.ORIGIN_XYZ);
					if (inclusion != null)
					{
						this.inclusions.add(inclusion);
					}
				}
				catch (System.Exception e)
				{
					ApplicationContext.getSingleton().getProblemReporter().report(e);
				}
			}
			// The result is false only when no version produced an inclusion, whether because of
			// nulls or because of reported failures.
			return !this.inclusions.isEmpty();
		}

		/// <summary>Takes the preview inclusions out of the session.</summary>
		private void cleanupPreview()
		{
			IDesignSessionReplicated session = this.editor.getCurrentSession();
			for (int i = 0; i < this.inclusions.size(); i++)
			{
				// Each inclusion is removed before the list is cleared, so none is left in the
				// session.
				session.removeInclusionPreview((IDesignInclusion)this.inclusions.at(i));
			}
			this.inclusions.clear();
		}

		/// <summary>
		/// Moves the preview to where it would be inserted for the pointer (see commitInsertion);
		/// replicate also hands the move on to the other participants of the session.
		/// </summary>
		private void updatePreview(int currentX, int currentY, bool replicate)
		{
			// No work is done while the preview is off or a commit is running.
			if (!this.showPreview || this.getIsCommiting())
			{
				return;
			}
			IDesignSessionReplicated session = this.editor.getCurrentSession();
			// Built the same way as in commitInsertion, so the preview sits exactly where a click
			// at this position would insert.
			TransformXYZ transform = TransformXYZ.newTranslation(new VectorXYZ(PointXYZ.ORIGIN_XYZ, this.getPointOnCenterPlane(currentX, currentY)));
			for (int i = 0; i < this.inclusions.size(); i++)
			{
				for (ForwardIterator members = ((IDesignInclusion)this.inclusions.at(i)).getMembers().start(); !members.atEnd(); )
				{
					IDesignMember member = (IDesignMember)members.nextElement();
					if (replicate)
					{
						// The replicated setter is used for timer ticks; pointer moves use the
						// plain setter below.
						session.setPreviewMemberTransformReplicated(member, transform);
					}
					else
					{
						((IDesignSession)session).setPreviewMemberTransform(member, transform);
					}
				}
			}
			// The canvas is redrawn so the moved preview shows.
			this.getActiveCanvas().invalidate();
		}

		private PointXYZ getPointOnCenterPlane(int currentX, int currentY
			) 
{
			bool TRUE = true;
			RayXYZ dragRay = this.getActiveCanvas().getSelectionRay(
				currentX, currentY);
			// The plane's normal is the reverse of the ray direction, so it faces the viewer and
			// always meets the ray.
			PlaneXYZ dragPlane = new PlaneXYZ(this.centroidPoint, dragRay
				.getVector().reverse());
			PointXYZ clickedPoint = dragPlane.getRayIntersectXYZ(dragRay
				);
			// In a design boolean context, the hit is mapped into the last edited design's local
			// coordinates. For example, if that design is translated by (100, 0, 0), a hit at
			// (110, 0, 0) becomes (10, 0, 0).
			if (this.getContext().getIsDesignBooleanContext() == TRUE) 
{
				TransformXYZ inverseTransform = this.getContext(
					).getLastEditedDesign().getTransform().invert();
				PointXYZ newClickedPoint = inverseTransform.transform(
					clickedPoint);
				clickedPoint = newClickedPoint;
			}
			return clickedPoint;
		}

		/// <summary>
		/// Synchronized on the instance, which is the same monitor onTimer holds, so the flag is
		/// read consistently across the timer and UI calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private bool getIsCommiting() 
{
			return this.isCommiting;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		private void setIsCommiting(bool isCommiting) 
{
			this.isCommiting = isCommiting;
		}
	}
}

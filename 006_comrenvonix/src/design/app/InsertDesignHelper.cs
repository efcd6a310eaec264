using System;
using com.renvonix.design.client;
using com.renvonix.design.ui;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.geometry;
using com.renvonix.repository;
using com.fenvovio.jgl;
using com.ms.wfc.ui;
using com.ms.vjsharp.lang;
using java.util;
using Array = com.fenvovio.jgl.Array;

namespace com.renvonix.design.app
{
	
	/// <summary> Helper class for active insert mode
	/// </summary>
	public partial class InsertDesignHelper
	{
		public bool showPreview;
		public Sequence versionList;
		public Array inclusions;
		public Sequence previewMembers;
		public TransformXYZ latestTransform;
		public DesignEditor editor;
		public PointXYZ centroidPoint;
		public Point lastPointReplicated;
		private bool originalZBufferSetting;
		private int originalSelectionFilter;
		private bool commiting;
		private java.lang.Integer selectedConfigID;
		private DesignListener owner;

		virtual public void  startInsertingDesigns(Sequence versionList, java.lang.Integer selectedConfigID)
		{
			this.versionList = versionList;
			this.selectedConfigID = selectedConfigID;
			previewMembers = new Array();
			setupPreview();
		}
		
		virtual public bool isPreviewingInsert()
		{
			// A null or empty preview list both mean no insert is being previewed.
			return !(previewMembers == null || previewMembers.isEmpty());
		}
		
		virtual public void  stopInsertingDesigns()
		{
			// The preview is removed before the lists are cleared and dropped, and each list is
			// checked for null, so calling this twice does no harm.
			cleanupPreview();
			if (versionList != null)
			{
				versionList.clear();
				versionList = null;
			}
			if (previewMembers != null)
			{
				previewMembers.clear();
				previewMembers = null;
			}
		}
		// Commits the insertion at the current rollover if it is a PointInstance,
		// otherwise at the point on the center plane under the mouse position.
		public virtual void commitInsertion(int currentX, int currentY)
		{
			System.Object rollover = getContext().getRollover();
			PointXYZ nextCenter = PointXYZ.ORIGIN_XYZ;
			// Hovering a point snaps the insertion to it; otherwise the mouse ray is projected
			// onto the plane through the centroid.
			if (rollover is PointInstance)
			{
				nextCenter = ((PointInstance) rollover).getPoint();
			}
			else
			{
				nextCenter = getPointOnCenterPlane(currentX, currentY);
			}
			commitInsertion(nextCenter);
		}
		
		public InsertDesignHelper(DesignListener owner)
		{
			inclusions = new Array();
			centroidPoint = PointXYZ.ORIGIN_XYZ;
			originalZBufferSetting = false;
			originalSelectionFilter = 0;
			commiting = false;
			this.owner = owner;
		}

		/// <summary>
		/// Adds a preview inclusion of each design to insert (an entry is a version, or a version, transform
		/// and configuration id for a copy, which is shown where its original is); its members are
		/// the previewing members.
		/// </summary>
		private void setupPreview()
		{
			IDesignSession session = getSession();
			inclusions.clear();
			for (ForwardIterator it = versionList.start(); !it.atEnd(); )
			{
				System.Object next = it.nextElement();
				System.Object[] entry = next as System.Object[];
				RepositoryVersionReference version = (RepositoryVersionReference) (entry != null ? entry[0] : next);
				java.lang.Integer configID = entry != null ? (java.lang.Integer) entry[2] : selectedConfigID;
				try
				{
					IDesignInclusion inclusion = session.newVersionInclusionPreview(version, configID, PointXYZ.ORIGIN_XYZ);
					if (inclusion == null)
						continue;
					inclusions.add(inclusion);
					for (ForwardIterator members = inclusion.getMembers().start(); !members.atEnd(); )
					{
						IDesignMember member = (IDesignMember)members.nextElement();
						if (entry != null && entry[1] != null)
							session.setPreviewMemberTransform(member, (TransformXYZ) entry[1]);
						previewMembers.add(member);
					}
				}
				catch (System.Exception e)
				{
					com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(e);
				}
			}
		}

		/// <summary>Takes the preview inclusions out of the session.</summary>
		private void cleanupPreview()
		{
			IDesignSessionReplicated session = getSession();
			for (int i = 0; i < inclusions.size(); i++)
			{
				session.removeInclusionPreview((IDesignInclusion) inclusions.at(i));
			}
			inclusions.clear();
		}

		/// <summary>
		/// Moves the previewing members by the transform (added to where they are when incremental);
		/// replicate also hands the move on to the other participants of the session.
		/// </summary>
		public virtual void updatePreview(TransformXYZ transform, bool isTransformIncremental, bool replicate)
		{
			if (previewMembers == null || isCommiting())
				return;
			latestTransform = transform;
			IDesignSession session = getSession();
			for (ForwardIterator it = previewMembers.start(); !it.atEnd(); )
			{
				IDesignMember member = (IDesignMember)it.nextElement();
				if (replicate)
                    session.setPreviewMemberTransformReplicated(member, isTransformIncremental ? member.getTransform().multiply(transform) : transform);
				else
					session.setPreviewMemberTransform(member, transform, isTransformIncremental);
			}
		}

		/// <summary>
		/// Inserts the designs for good, each where its preview stands, moved so that the centroid of
		/// the insertion lands on the point.
		/// </summary>
		private void commitInsertion(PointXYZ point)
		{
			IDesignSession session = getSession();
			TransformXYZ move = TransformXYZ.newTranslation(new VectorXYZ(centroidPoint, point));
			setCommiting(true);
			try
			{
                session.noteStartChange();
                session.startChangingSession();
				for (int i = 0; i < inclusions.size(); i++)
				{
					IDesignInclusion preview = (IDesignInclusion) inclusions.at(i);
					Sequence members = preview.getMembers();
					TransformXYZ transform = members.isEmpty() ? preview.getTransform() : ((IDesignMember) members.at(0)).getTransform();
					try
					{
                        session.newVersionInclusion(preview.getVersion(), preview.getDesignConfigurationId(), transform.multiply(move));
					}
					catch (System.Exception e)
					{
						com.renvonix.utils.ApplicationContext.getSingleton().getProblemReporter().report(e);
					}
				}
			}
			finally
			{
                session.stopChangingSession();
                session.noteStopChange();
				setCommiting(false);
			}
		}

		public virtual IDesignSession getSession()
		{
			return owner.getSession();
		}
		
		public virtual DesignContext getContext()
		{
			return owner.getContext();
		}

		/// <summary> This method determines the intersection point between a ray constructed from the current mouse 
		/// position and a plane centered at the centroidPoint and perpendicular to the plane's normal,
		/// translated back to the coordinate system of the target.
		/// </summary>
		private PointXYZ getPointOnCenterPlane(int currentX, int currentY)
		{
			bool MOVE_POINT_BACK_TO_DESIGN_ORIGIN = true; // This is an easier-to-read Boolean that is passed, always true
			RayXYZ selectionRay = owner.getActiveCanvas().getSelectionRay(currentX, currentY);
			// The plane faces the viewer: its normal is the reversed ray direction, so the ray
			// always meets it.
			PlaneXYZ centerPlane = new PlaneXYZ(centroidPoint, selectionRay.getVector().reverse());
			PointXYZ intersectPoint = centerPlane.getRayIntersectXYZ(selectionRay);
			// In a design boolean context the point is mapped through the inverse of the last
			// edited design's transform into that design's own space.
			if (getContext().getIsDesignBooleanContext() == MOVE_POINT_BACK_TO_DESIGN_ORIGIN)
			{
				TransformXYZ toRootSpace = getContext().getLastEditedDesign().getTransform().invert();
				PointXYZ pointInRootSpace = toRootSpace.transform(intersectPoint);
				intersectPoint = pointInRootSpace;
			}
			return intersectPoint;
		}

		//===============================================
		// Thread-safe method.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		private bool isCommiting()
		{
			lock (this)
			{
				return commiting;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		private void  setCommiting(bool isCommiting)
		{
			lock (this)
			{
				commiting = isCommiting;
			}
		}

		virtual public Sequence getPreviewingMembers()
		{
			// A clone is returned under the lock so callers can iterate it while the preview list
			// keeps changing.
			lock (previewMembers)
			{
				return (Sequence) previewMembers.MemberwiseClone();
			}
		}
		
		public virtual void  startInsertingCopies(Sequence members)
		{
			// An empty selection is ignored, and no insert mode is started.
			if (members.isEmpty())
				return ;
			
			Sequence versionList = new Array();
			Sequence includedMembers = new Array();
			for (ForwardIterator it = members.start(); !it.atEnd(); )
			{
				IDesignMember member = (IDesignMember)it.nextElement();
				IDesignInclusion inclusion = member.getInclusion();
				RepositoryVersionReference version = inclusion.getVersion();
				// Several members can share one inclusion; each inclusion is added once, carrying
				// its version, transform and configuration id.
				if (includedMembers.indexOf(inclusion) == - 1)
				{
					TransformXYZ xform = inclusion.getTransform();
					System.Object[] entry = {version, xform, inclusion.getDesignConfigurationId()};
					includedMembers.add(inclusion);
					versionList.add(entry);
				}
			}
			includedMembers.clear();
			
			// A null configuration id is passed because each entry already carries its own.
			startInsertingDesigns(versionList, null);
		}
	}
}

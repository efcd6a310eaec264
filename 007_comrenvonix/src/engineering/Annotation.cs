/*
 * Holds the shared state and behaviour of an annotation: an anchor point, a list of leaders,
 * rotation, visibility, and default annotation options with per-property overrides. Getters for
 * the arrow head, font and bent leader read from a lazily created copy of the defaults only when
 * the matching override bit is set in overrideFlags. Changes to these properties set the bit,
 * write the copy and reset cached data. Moving the anchor point also moves the leaders' start
 * points through updateLeaderPoint. When the annotation is hidden, the figure, leaders and text
 * objects are hidden too. newScale and setTransformedFigure derive a screen figure from getFigure.
 */
using System;
using com.renvonix.geometry;
using com.renvonix.utils;
namespace com.renvonix.engineering
{
	[Serializable]
	public abstract class Annotation:AbstractAnnotation, System.ICloneable
	{
		/// <summary>
		/// Values returned by containsRichText.
		/// </summary>
		public const int DOES_NOT_CONTAIN_RICH_TEXT = 0;
		public const int MAY_CONTAIN_RICH_TEXT = 1;
		public const int DOES_CONTAIN_RICH_TEXT = 2;
		public const double SHOULDER_LENGTH_RATIO = 1.5;
		/// <summary>
		/// Bit values that are combined into overrideFlags. For example, setting the arrow and then
		/// the font gives flags of 3.
		/// </summary>
		public const int OVERRIDE_ARROW = 1;
		public const int OVERRIDE_FONT = 2;
		public const int OVERRIDE_BENT_LEADER = 4;
		public const int UNKNOWN_MOVE_MODE = 0;
		public const int DETAIL_ANNO_MOVE_FIGURE_MODE = 1;
		public const int DETAIL_ANNO_MOVE_LEADER_MODE = 2;
		public const int SECTION_ANNO_MOVE_FIGURE_MODE = 3;
		public const int SECTION_ANNO_MOVE_START_LABEL_MODE = 4;
		public const int SECTION_ANNO_MOVE_END_LABEL_MODE = 5;
		public const int PARTIAL_ANNO_MOVE_FIGURE_MODE = 6;
		
		/// <summary>
		/// Starts as an empty list, so methods that read leaders during construction see no
		/// elements.
		/// </summary>
		private com.fenvovio.jgl.Sequence leaders = new com.fenvovio.jgl.Array();
		private bool smart = false;
		private int currentAttachmentOption = - 1;
		private AngleUV rotationAngle = AngleUV.ZERO;
		private bool visible = true;
		private int overrideFlags = 0;
		/// <summary>
		/// Created from defaultAnnotationOptions on first use by getOverrideAnnotationOptions, and
		/// read only for properties whose override bit is set.
		/// </summary>
		private AnnotationOptions overrideAnnotationOptions;
		private EntityHeaderProperties headerProperties;
		private EntityHeaderProperties cachedHeaderProperties;
		private bool leaderEnabled = false;
		/// <summary>
		/// Not serialized, so after deserialization it is null until setDefaultAnnotationOptions is
		/// called, and getAnnotationOptions then asserts and returns fresh options.
		/// </summary>
		[NonSerialized]
		private AnnotationOptions defaultAnnotationOptions;
		[NonSerialized]
		private FigureUV transformedFigure;
		[NonSerialized]
		private int status = 0;
		
		public abstract Annotation copyTransform(com.fenvovio.jgl.Sequence roots, PointXYZ shoulder);
		
		public abstract FigureUV getAnnotationFigure();
		
		public Annotation(AnnotationOptions defaultAnnotationOptions, EntityHeaderProperties headerProperties)
		{
			this.headerProperties = headerProperties;
			this.defaultAnnotationOptions = defaultAnnotationOptions;
		}
		
		/// <summary>
		/// setAnchorPoint runs while leaders is still the empty initial list, so it does not change
		/// the supplied leaders' start points.
		/// </summary>
		public Annotation(AnnotationOptions defaultAnnotationOptions, com.renvonix.geometry.IPointProducerXYZ anchorPoint, com.fenvovio.jgl.Sequence leaders, EntityHeaderProperties headerProperties)
		{
			setAnchorPoint(anchorPoint);
			this.leaders = leaders;
			this.headerProperties = headerProperties;
			setDefaultAnnotationOptions(defaultAnnotationOptions);
		}
		
		public virtual void  addLeader(Leader leader)
		{
			leaders.add(leader);
		}
		
		public virtual void  applyTransform(TransformUV transform)
		{
			applyTransform(transform, false);
		}
		
		/// <summary>
		/// Moves each leader's start point, optionally its end point, and then the anchor. A start
		/// point is read as UV from its x and y, dropping z, and is replaced with a new holder. An
		/// end point that is a holder is transformed in place, keeping its link; any other end
		/// point is replaced. Because this class's updateLeaderWithAnchorPt returns true, the final
		/// setAnchorPoint then resets every start point to the anchor plus the attachment point.
		/// </summary>
		public virtual void  applyTransform(TransformUV transform, bool transformOnlyShoulderEnd)
		{
			if (getLeaders().size() > 0)
			{
				for (int i = 0; i < getLeaders().size(); i++)
				{
					Leader leader = (Leader) getLeaders().at(i);
					PointXYZ from3DPoint = leader.getFromPoint().getPoint();
					PointUV from2DPoint = new PointUV(from3DPoint.x, from3DPoint.y);
					PointUV transformedPoint = transform.transform(from2DPoint);
					leader.setFromPoint(new PointHolderXYZ(transformedPoint.asXYZ()));
					if (!transformOnlyShoulderEnd)
					{
						com.renvonix.geometry.IPointProducerXYZ to = leader.getToPoint();
						if (to is com.renvonix.geometry.IPointHolderXYZ)
						{
							com.renvonix.geometry.IPointHolderXYZ toHolder = (com.renvonix.geometry.IPointHolderXYZ) to;
							toHolder.applyTransformToHolder(transform.asXYZ());
						}
						else
						{
							PointUV to2DPoint = leader.getToPoint().getPoint().get2DPoint();
							PointUV transformedToPoint = transform.transform(to2DPoint);
							leader.setToPoint(new PointHolderXYZ(transformedToPoint.asXYZ()));
						}
					}
				}
			}
			PointUV anchorPointUV = getAnchorPoint().getPoint().get2DPoint();
			setAnchorPoint(transform.transform(anchorPointUV).asXYZ());
		}
		
		public virtual bool bentLeader()
		{
			// Without a leader there is nothing to bend, so this is false even if the options say
			// otherwise.
			return hasLeader() && getAnnotationOptions(OVERRIDE_BENT_LEADER).annotationBentLeader;
		}
		
		public virtual int containsRichText()
		{
			return DOES_NOT_CONTAIN_RICH_TEXT;
		}
		
		/// <summary>
		/// Copies the annotation shallowly, then gives the copy its own list of cloned leaders and
		/// its own clone of the override options, so that editing those on the copy leaves this
		/// annotation unchanged. Other references, such as the header properties and the default
		/// options, stay shared. If cloning fails, the problem is reported and null is returned.
		/// </summary>
		virtual public System.Object MemberwiseClone()
		{
			try
			{
				Annotation annotationCopy = (Annotation) base.MemberwiseClone();
				com.fenvovio.jgl.Sequence annotationLeaders = new com.fenvovio.jgl.Array();
				com.fenvovio.jgl.ForwardIterator leadersOutForwardIter = leaders.start();
				while (!leadersOutForwardIter.atEnd())
				{
					Leader tempLeader = (Leader) ((Leader)leadersOutForwardIter.nextElement()).MemberwiseClone();
					annotationLeaders.add(tempLeader);
				}
				annotationCopy.setLeaders(annotationLeaders);
				if (overrideAnnotationOptions != null)
				{
					annotationCopy.overrideAnnotationOptions = (AnnotationOptions) overrideAnnotationOptions.MemberwiseClone();
				}
				return annotationCopy;
			}
			catch (java.lang.CloneNotSupportedException cns)
			{
				ApplicationContext.getSingleton().getProblemReporter().report(cns);
			}
			return null;
		}
		
		public virtual bool deriveSmartAnchorPoint()
		{
			return smart;
		}
		
		public virtual com.fenvovio.jgl.Sequence getAllLeaders()
		{
			return leaders;
		}
		
		public virtual AnnotationOptions getAnnotationOptions()
		{
			// Null options trigger an assertion, and a fresh AnnotationOptions is returned as a
			// fallback so that callers get a non-null value.
			if (defaultAnnotationOptions == null)
			{
				com.renvonix.utils.ErrorHandling.assert(defaultAnnotationOptions != null, System.Convert.ToString(new System.Text.StringBuilder("AnnotationOptions not set for ").Append(this.ToString())));
			}
			return (defaultAnnotationOptions != null)?defaultAnnotationOptions:new AnnotationOptions();
		}
		
		protected internal virtual AnnotationOptions getAnnotationOptionsInternal()
		{
			return defaultAnnotationOptions;
		}
		
		public virtual ArrowHead getArrowHead()
		{
			// The override copy is used only when the arrow bit is set and the copy can be
			// obtained; otherwise the default options are used.
			AnnotationOptions annotationOption = ((getOverrideFlags() & OVERRIDE_ARROW) != OVERRIDE_ARROW || getOverrideAnnotationOptions() == null)?getAnnotationOptions():getOverrideAnnotationOptions();
			return annotationOption.annotationArrowHead;
		}
		
		public virtual int getAttachmentPointIndex()
		{
			return currentAttachmentOption;
		}
		
		public virtual PointUV getAttachmentPoint()
		{
			return null;
		}
		
		public virtual com.fenvovio.jgl.Sequence getChildAnnotations()
		{
			return null;
		}
		
		/// <summary>
		/// Takes the text extents, places them at the anchor and rotates them about the anchor.
		/// When a leader is enabled, it then widens the box to include every leader's start and end
		/// points.
		/// </summary>
		public virtual ExtentUV getExtents()
		{
			ExtentUV extents = getExtentsInMillimetersWithoutLeader();
			PointUV anchorPoint = getAnchorPoint().getPoint().get2DPoint();
			TransformUV transform = TransformUV.newRotationAboutPoint(getRotationAngle(), anchorPoint);
			extents = transform.transform(extents.offset(anchorPoint));
			com.fenvovio.jgl.Array annotationPoints = new com.fenvovio.jgl.Array();
			if (hasLeader())
			{
				com.fenvovio.jgl.ForwardIterator it = getLeaders().start();
				while (!it.atEnd())
				{
					Leader leader = (Leader)it.nextElement();
					annotationPoints.add(leader.getFromPoint().getPoint().get2DPoint());
					annotationPoints.add(leader.getToPoint().getPoint().get2DPoint());
				}
			}
			extents = extents.union(ExtentUV.fromPoints(annotationPoints));
			return extents;
		}
		
		public override FigureUV getFigure()
		{
			return (visible) ? getAnnotationFigure() : null;
		}
		
		public virtual FontDescription getFont()
		{
			FontDescription result;
			if ((getOverrideFlags() & OVERRIDE_FONT) == OVERRIDE_FONT && getOverrideAnnotationOptions() != null)
			{
				result = getOverrideAnnotationOptions().annotationFont;
			}
			else
			{
				result = getAnnotationOptions().annotationFont;
			}
			return result;
		}
		
		public virtual EntityHeaderProperties getHeaderProperties()
		{
			return headerProperties;
		}
		
		public virtual EntityHeaderProperties getCachedHeaderProperties()
		{
			return cachedHeaderProperties;
		}
		
		public virtual ExtentUV getHighlightExtents()
		{
			ExtentUV extentsInMillimetersWithoutLeader = getExtentsInMillimetersWithoutLeader();
			// Grows the box by 5% of its smaller side, so a 20 by 8 box grows by 0.4 on each side.
			double overallSize = System.Math.Min(extentsInMillimetersWithoutLeader.getWidth(), extentsInMillimetersWithoutLeader.getHeight());
			return extentsInMillimetersWithoutLeader.expand(overallSize * 0.05);
		}
		
		public virtual ExtentUV getHighlightExtents(ExtentUV extentsInMillimetersWithoutLeader)
		{
			double overallSize = System.Math.Min(extentsInMillimetersWithoutLeader.getWidth(), extentsInMillimetersWithoutLeader.getHeight());
			return extentsInMillimetersWithoutLeader.expand(overallSize * 0.05);
		}
		
		public virtual System.String getImageID()
		{
			com.fenvovio.jgl.Pair details = getPropertyDetails();
			// Reads the second element of getPropertyDetails, which is null here unless a subclass
			// overrides it.
			return (details == null)?null:(System.String) details.second;
		}
		
		public virtual com.fenvovio.jgl.Sequence getLeaders()
		{
			// A hidden annotation returns a new empty list, so anything added to the result is not
			// kept; getAllLeaders returns the stored list whatever the visibility.
			return (leaders != null && visible)?leaders:new com.fenvovio.jgl.Array();
		}
		
		public virtual com.fenvovio.jgl.Sequence getLeadersRoots()
		{
			com.fenvovio.jgl.Sequence results = new com.fenvovio.jgl.Array();
			if (hasLeader())
			{
				com.fenvovio.jgl.Sequence leaderOut = getLeaders();
				com.fenvovio.jgl.ForwardIterator iter = leaderOut.start();
				while (!iter.atEnd())
				{
					PointXYZ point = ((Leader)iter.nextElement()).getToPoint().getPoint();
					// New points are built, so callers cannot change the leaders' end points
					// through this list.
					results.add(new PointXYZ(point.x, point.y, point.z));
				}
			}
			return results;
		}
		
		public virtual CompositeFigureUV getOverriddenLeaderFigure()
		{
			return null;
		}
		
		public virtual com.fenvovio.jgl.Sequence getOverriddenLeaders()
		{
			return null;
		}
		
		public virtual AnnotationOptions getOverrideAnnotationOptions()
		{
			// The first call clones the defaults, so overrides start from the current default
			// values and later changes to the defaults do not reach an existing copy.
			if (overrideAnnotationOptions == null && defaultAnnotationOptions != null)
			{
				overrideAnnotationOptions = (AnnotationOptions) defaultAnnotationOptions.MemberwiseClone();
			}
			return overrideAnnotationOptions;
		}
		
		public virtual int getOverrideFlags()
		{
			return overrideFlags;
		}
		
		public virtual System.String[] getPossibleAttachmentPoints()
		{
			return null;
		}
		
		public virtual com.fenvovio.jgl.Pair getPropertyDetails()
		{
			return null;
		}
		
		public override AngleUV getRotationAngle()
		{
			return rotationAngle;
		}
		
		public override double getScale()
		{
			return getFont().getSizeInPoints();
		}
		
		public virtual PointXYZ getSmartPoint(PlaneXYZ annotationPlane, bool attachToRight)
		{
			return null;
		}
		
		public virtual int getStatus()
		{
			return status;
		}
		
		public override com.fenvovio.jgl.Sequence getTextObjects()
		{
			com.fenvovio.jgl.Sequence result;
			if (isVisible())
			{
				result = base.getTextObjects();
			}
			else
			{
				result = null;
			}
			return result;
		}
		
		public override PointUV getTextPosition(PointUV textPoint)
		{
			// Offsets the text by half a unit in both directions, so (2, 3) becomes (2.5, 3.5).
			return new PointUV(textPoint.u + 0.5, textPoint.v + 0.5);
		}
		
		public override FigureUV getTransformedFigure()
		{
			return transformedFigure;
		}
		
		public virtual bool hasLeader()
		{
			return leaderEnabled;
		}
		
		public virtual bool hasAssociatedLeader()
		{
			if (getLeaders().size() > 0)
			{
				for (int i = 0; i < getLeaders().size(); i++)
				{
					Leader leader = (Leader) getLeaders().at(i);
					com.renvonix.geometry.IPointProducerXYZ to = leader.getToPoint();
					// True if any visible leader ends on an associated holder; a hidden annotation
					// has no leaders here and so gives false.
					if (to is com.renvonix.geometry.IAssociatedPointHolderXYZ)
					{
						return true;
					}
				}
			}
			return false;
		}
		
		public virtual bool hasChildAnnotations()
		{
			return false;
		}
		
		public virtual bool hasOverriddenLeaderFigure()
		{
			return false;
		}
		
		public virtual bool isLeaderToTheRight()
		{
			return false;
		}
		
		public virtual bool isLeaderToTheCenter()
		{
			return false;
		}
		
		public virtual bool isVisible()
		{
			return visible;
		}
		
		public virtual bool regenerateFigureAfterLeaderChange()
		{
			return false;
		}
		
		public virtual void  removeLeader(Leader leader)
		{
			leaders.remove(leader);
		}
		
		/// <summary>
		/// Pushes the current effective arrow head onto every stored leader, whether visible or
		/// not.
		/// </summary>
		public virtual void  resetLeader()
		{
			if (leaders == null)
			{
				return ;
			}
            com.fenvovio.jgl.ForwardIterator leadersOutForwardIter = leaders.start();
			while (leadersOutForwardIter.hasMoreElements())
			{
				Leader tempLeader = (Leader) leadersOutForwardIter.nextElement();
				tempLeader.setArrowHead(getArrowHead());
			}
		}
		
		public virtual void  restoreCachedHeaderProperties()
		{
			if (cachedHeaderProperties != null)
			{
				setHeaderProperties(cachedHeaderProperties);
				// Clearing the cache means a second call does nothing until new properties are
				// cached.
				cachedHeaderProperties = null;
			}
		}
		
		public override void  setAnchorPoint(com.renvonix.geometry.IPointProducerXYZ anchorPoint)
		{
			base.setAnchorPoint(anchorPoint);
			if (updateLeaderWithAnchorPt() && getLeaders().size() > 0)
			{
				updateLeaderPoint(anchorPoint);
			}
		}
		
		public virtual void  updateLeaderPoint(com.renvonix.geometry.IPointProducerXYZ anchorPoint)
		{
			updateLeaderPoint(PlaneXYZ.PLANE_XY, anchorPoint, 1.0);
		}
		
		/// <summary>
		/// Sets every leader's start point to the anchor offset by the attachment point times
		/// scale, measured in the annotation plane. For example, anchor UV (10, 5), attachment (2,
		/// -1) and scale 3 give (16, 2). A null plane does nothing, a null anchor falls back to the
		/// current anchor, and a missing attachment point counts as the origin. All leaders share
		/// the one new holder.
		/// </summary>
		public virtual void  updateLeaderPoint(PlaneXYZ annotationPlane, com.renvonix.geometry.IPointProducerXYZ anchorPoint, double scale)
		{
			if (annotationPlane == null)
			{
				return ;
			}
			if (anchorPoint == null)
			{
				anchorPoint = getAnchorPoint();
			}
			PointUV attachmentPointInMM = (getAttachmentPoint() != null)?getAttachmentPoint():PointUV.ORIGIN_UV;
			PointUV anchorPointUV = annotationPlane.mapXYZtoUV(anchorPoint.getPoint());
			PointHolderXYZ leaderFromPoint = new PointHolderXYZ(annotationPlane.mapUVtoXYZ(anchorPointUV.add(attachmentPointInMM.scale(scale))));
			com.fenvovio.jgl.ForwardIterator leadersOutForwardIter = getLeaders().start();
			while (!leadersOutForwardIter.atEnd())
			{
				Leader tempLeader = (Leader) leadersOutForwardIter.nextElement();
				tempLeader.setFromPoint(leaderFromPoint);
			}
		}
		
		public virtual void  setDefaultAnnotationOptions(AnnotationOptions defaultAnnotationOptions)
		{
			this.defaultAnnotationOptions = defaultAnnotationOptions;
			resetCachedData();
		}
		
		public virtual void  setArrowHead(ArrowHead arrowHead)
		{
			ArrowHead currentArrowHead = getArrowHead();
			if (!currentArrowHead.Equals(arrowHead))
			{
				setOverrideFlags(OVERRIDE_ARROW);
				getAnnotationOptions(OVERRIDE_ARROW).annotationArrowHead = arrowHead;
				resetLeader();
				resetCachedData();
			}
		}
		
		public virtual void  setAttachmentPointIndex(int choice)
		{
			currentAttachmentOption = choice;
			resetCachedData();
		}

		/// <summary>
		/// The comparison uses bentLeader, which is false without a leader, so setting false on an
		/// annotation without a leader is a no-op.
		/// </summary>
		public virtual void setBentLeader(bool bentLeader)
        {
            if (this.bentLeader() != bentLeader)
            {
                setOverrideFlags(OVERRIDE_BENT_LEADER);
                getOverrideAnnotationOptions().annotationBentLeader = bentLeader;
            }
        }
		
		public virtual void  setHasLeader(bool hasLeader)
		{
			// Whenever the flag changes, either way, the first leader is given the anchor as its
			// end point if it has none.
			if (leaderEnabled != hasLeader)
			{
				leaderEnabled = hasLeader;
				if (!leaders.isEmpty())
				{
					Leader leader = (Leader) leaders.front();
					if (leader.getToPoint() == null)
					{
						leader.setToPoint(getAnchorPoint());
					}
				}
			}
		}
		
		public virtual void  setHeaderProperties(EntityHeaderProperties headerProperties)
		{
			this.headerProperties = headerProperties;
		}
		
		public virtual void  setCachedHeaderProperties(EntityHeaderProperties headerProperties)
		{
			cachedHeaderProperties = headerProperties;
		}
		
		public virtual void  setLeaders(com.fenvovio.jgl.Sequence leaders)
		{
			// Null becomes an empty list. Leaders whose start point is null or equal to (1, 1, 1)
			// are given the anchor point.
			this.leaders = (leaders != null)?leaders:new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.ForwardIterator leadersOutForwardIter = this.leaders.start();
			while (!leadersOutForwardIter.atEnd())
			{
				Leader tempLeader = (Leader) leadersOutForwardIter.nextElement();
				if (tempLeader.getFromPoint() == null || tempLeader.getFromPoint().getPoint().Equals(new PointXYZ(1, 1, 1)))
				{
					tempLeader.setFromPoint(getAnchorPoint());
				}
			}
		}
		
		public virtual void  setRoot(PointUV root)
		{
		}
		
		public virtual void  setRotationAngle(AngleUV angle)
		{
			rotationAngle = angle;
			resetCachedData();
		}
		
		public virtual void  setSmartAnchor(bool smartAnchor)
		{
			smart = smartAnchor;
			resetCachedData();
		}
		
		public virtual void  setStatus(int status)
		{
			this.status = status;
		}
		
		public override void  setTransformedFigure(PointUV screenPoint, double scale)
		{
			// Rebuilds the scaled figure first, then moves it to the screen point; a hidden
			// annotation has no figure, so nothing is moved.
			newScale(scale);
			if (transformedFigure != null)
			{
				transformedFigure.applyTransform(TransformUV.newTranslation(screenPoint));
			}
		}
		
		public virtual void  setVisible(bool isVisible)
		{
			this.visible = isVisible;
		}

		public virtual void setFont(FontDescription font)
        {
            if (!getFont().Equals(font))
            {
                setOverrideFlags(OVERRIDE_FONT);
                getOverrideAnnotationOptions().annotationFont = font;
                resetCachedData();
            }
        }

		public virtual bool showBentLeader()
		{
			return bentLeader();
		}
		
		public virtual bool smartAnchor()
		{
			return smart;
		}
		
		public virtual void  superCopy(Annotation newAnnotation)
		{
			// Plain fields are copied first, so that the setters below compare against the
			// target's copied leader state and shared defaults. The setters set the target's
			// override bits only where its current value differs. The default options object is
			// shared, not cloned.
			newAnnotation.leaderEnabled = leaderEnabled;
			newAnnotation.smart = smart;
			newAnnotation.rotationAngle = rotationAngle;
			newAnnotation.defaultAnnotationOptions = defaultAnnotationOptions;
			newAnnotation.setBentLeader(bentLeader());
			newAnnotation.setArrowHead(getArrowHead());
			newAnnotation.setFont(getFont());
		}

		protected internal virtual AnnotationOptions getAnnotationOptions(int overrideFlag)
		{
			// Unlike getAnnotationOptions(), this returns the raw default field, which may be
			// null, when the bit is not set. Calling getOverrideAnnotationOptions here also
			// creates the override copy when it is missing.
			return ((getOverrideFlags() & overrideFlag) == overrideFlag && getOverrideAnnotationOptions() != null)?overrideAnnotationOptions:defaultAnnotationOptions;
		}
		
		protected internal virtual com.fenvovio.jgl.Sequence leadersCopyTransform(com.fenvovio.jgl.Sequence roots, PointXYZ shoulder)
		{
			// Leader i is paired with root i, so roots must hold at least as many points as there
			// are leaders.
			if (leaders == null || roots.isEmpty())
			{
				return null;
			}
			com.fenvovio.jgl.Sequence leaderDependentAnnotationLeaders = new com.fenvovio.jgl.Array();
			for (int i = 0; i < leaders.size(); i++)
			{
				leaderDependentAnnotationLeaders.add(((Leader) leaders.at(i)).copyTransform((PointXYZ) roots.at(i), shoulder));
			}
			return leaderDependentAnnotationLeaders;
		}
		
		public override void  newScale(double scale)
		{
			FigureUV origFigure = getFigure();
			if (origFigure == null)
			{
				transformedFigure = null;
				return ;
			}
			else
			{
				// Works on a copy so that the stored figure is not changed. After scaling, the v
				// axis is flipped by the (1, -1) scale.
				transformedFigure = origFigure.copy();
				transformedFigure.applyTransform(TransformUV.newScale(scale));
				transformedFigure.applyTransform(TransformUV.newScale(1, - 1));
			}
		}
		
		protected internal virtual void  setOverrideFlags(int overrideBits)
		{
			// Bits are only added, never cleared, so an override stays in force once set.
			overrideFlags |= overrideBits;
		}
		
		public virtual bool updateLeaderWithAnchorPt()
		{
			return true;
		}
	}
}

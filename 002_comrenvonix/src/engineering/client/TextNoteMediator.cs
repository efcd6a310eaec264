/*
 * Coordinates the editing of a single text note annotation and decides when it may be committed.
 * setSourceAnnotationHolder seeds the mediator with either a shallow copy of an existing note or a
 * new note on the current layer. The setters then change that note and report each change through
 * noteChanges. setTextNoteString switches the interest area between partial and full commit, and
 * canCommit reads that area. After a commit, setupNewAnnotation clones the note's transform into a
 * blank note ready for the next placement.
 */
namespace com.renvonix.engineering.client
{
	using AbstractAnnotation = com.renvonix.engineering.AbstractAnnotation;
	using Annotation = com.renvonix.engineering.Annotation;
	using Leader = com.renvonix.engineering.Leader;
	using TextNote = com.renvonix.engineering.TextNote;
	using EntityHeaderProperties = com.renvonix.engineering.EntityHeaderProperties;
	using JavaFlags = com.ms.vjsharp.cor.JavaFlagsAttribute;
	public class TextNoteMediator : AnnotationMediator
	{
		private string[] noteText;
		
		private string textNoteString;
		
		/// <summary>
		/// Typed view of the base class's current annotation, kept in step by
		/// internalSetNewAnnotation.
		/// </summary>
		private TextNote textNote;
		
		public TextNoteMediator(EngineeringContext context) : base(context)
		{
		}

		public override bool canCommit()
		{
			TextNoteMediator mediator = this;
			bool bRet;
			
			if (base.canCommit())
			{
				
				// A note without a leader and without text is refused before any other check.
				if (!mediator.isValidNote())
				{
					bRet = false;
					
					return bRet;
				}
				
				// When editing an existing note outside designs, the result depends only on
				// whether the annotation was edited, not on the interest area.
				if (!isForDesigns() && checkForEdit && getSourceAnnotationHolder() != null)
				{
					
					return isAnnotationEdited();
				}
				
				if (getCurrentInterestArea() == AnnotationMediator.COMMIT_ANNOTATION || isValidAnnotationForDesigns())
				{
					bRet = true;
					
					return bRet;
				}
				// Partial commit is also accepted here, so a note may be committed while still in
				// the partial state.
				if (getCurrentInterestArea() == AnnotationMediator.PARTIAL_COMMIT_ANNOTATION)
				{
					bRet = true;
					
					return bRet;
				}
			}
			bRet = false;
			
			return bRet;
		}
		
		public override void  commitCurrentAnnotation()
		{
			
			if (canCommit())
			{
				
				//
				// If we already have an anchor point, use it as the
				// annotation's default attachment point
				//
				
				com.renvonix.geometry.PointHolderXYZ anchorPt = getLastClickedAnchorPt();
				
				// Reapplies the points recorded by setSourceAnnotationHolder or by clicks, so the
				// committed note keeps its placement.
				if (anchorPt != null)
					textNote.setAnchorPoint(anchorPt);
				if (textNote.hasLeader())
				{
					
					// Leader has been targeted, set the toPoint before
					// committing the annotation
					com.renvonix.geometry.IPointProducerXYZ toPoint = getLastClickedLeaderPt();
					
					if (toPoint != null)
						((Leader) textNote.getLeaders().front()).setToPoint(toPoint);
				}
				
				commitPendingChanges();
				
				// This amounts to "not for designs, or not modifying", so a design edit of an
				// existing annotation keeps its state after the commit.
				if (!isForDesigns() || (isForDesigns() && !isModifyingAnnotation()))
				{
					//
					// Get ready for the next note
					//
					
					setModificationMode(false);
					
					setupNewAnnotation(false);
				}
			}
		}
		
		public virtual void  ensureCleanAnnotation()
		{
			setupNewAnnotation(true);
		}
		
		public virtual TextNote getTextNote()
		{
			
			return textNote;
		}
		
		public virtual string getTextNoteString()
		{
			
			return textNoteString;
		}
		
		public virtual string getNoteText()
		{
			
			// Returns the rich text on the note, which can differ from the string kept by
			// setTextNoteString and used for validity.
			return textNote.getRichTextString();
		}
		
		public virtual com.renvonix.geometry.AngleUV getRotationAngle()
		{
			
			return getAnnotation().getRotationAngle();
		}
		
		public virtual com.renvonix.geometry.IPointProducerXYZ getAnchorPoint()
		{
			
			return textNote.getAnchorPoint();
		}
		
		public virtual double getTextHeight()
		{
			
			// The note's scale is reported as the text height.
			return textNote.getScale();
		}
		
		public virtual double getWordWrapWidth()
		{
			
			return textNote.getWordWrapWidth();
		}
		
		public virtual void  setAnchorPoint(com.renvonix.geometry.IPointProducerXYZ targetPoint)
		{
			textNote.setAnchorPoint(targetPoint);
			noteChanges();
		}
		
		public override void  setLeaderFromPoint(com.renvonix.geometry.IPointProducerXYZ targetPoint)
		{
			if (textNote.hasLeader())
			{
				com.fenvovio.jgl.ForwardIterator iter = textNote.getLeaders().start();
				
				while (!iter.atEnd())
				{
					Leader element = (Leader)iter.nextElement();
					
					element.setFromPoint(targetPoint);
				}
			}
			// Changes are reported even when the note has no leader and nothing was set.
			noteChanges();
		}
		
		public virtual void  setNoteText(string noteText)
		{
			textNote.setRichTextString(noteText);
			// Re-registers the same note so that the base class and the typed field stay in step
			// after the text change.
			internalSetNewAnnotation(textNote);
			isEdited = true;
			noteChanges();
		}
		
		public override void  setSourceAnnotationHolder(IAnnotationHolder sourceAnnotationHolder)
		{
			internalSetSourceAnnotationHolder(sourceAnnotationHolder);
			
			if (sourceAnnotationHolder != null)
			{
				// We have a source annotation
				Annotation textNote = sourceAnnotationHolder.getAnnotation();
				
				// Works on a shallow MemberwiseClone so that edits do not touch the source until
				// they are committed.
				internalSetNewAnnotation((Annotation) textNote.MemberwiseClone());

				if (!isForDesigns())
				{
					//
					// If we already have an anchor point, use it as the
					// annotation's default attachment point
					//
					setLastClickedAnchorPt((com.renvonix.geometry.PointHolderXYZ)textNote.getAnchorPoint());

					if (textNote.hasLeader())
					{
						setLastClickedLeaderPt(((Leader) textNote.getLeaders().front()).getToPoint());
					}
				}

			}
			else
			{
				// We can add new text notes
				TextNote textNote = new TextNote(getEngineeringContext().getAnnotationOptions(), getHeaderProperties(getEngineeringContext()));
				
				internalSetNewAnnotation(textNote);
			}

			// A freshly loaded note counts as unedited, so canCommit refuses an unchanged edit.
			isEdited = false;
		}
		
		public virtual void  setTextNoteString(string textNoteString)
		{
			TextNoteMediator mediator = this;
			this.textNoteString = textNoteString;
			
			// Moves between partial and full commit as the note becomes valid or invalid. For
			// example, "" with no leader drops COMMIT to PARTIAL_COMMIT.
			if (mediator.isValidNote() && getCurrentInterestArea() == AnnotationMediator.PARTIAL_COMMIT_ANNOTATION)
				setCurrentInterestArea(AnnotationMediator.COMMIT_ANNOTATION);
			if (!mediator.isValidNote() && getCurrentInterestArea() == AnnotationMediator.COMMIT_ANNOTATION)
				setCurrentInterestArea(AnnotationMediator.PARTIAL_COMMIT_ANNOTATION);
		}
		
		public virtual void  setTextHeight(double textHeight)
		{
			noteChanges();
		}
		
		public virtual void  setWordWrapWidth(double wordWrapWidth)
		{
			textNote.setWordWrapWidth(wordWrapWidth);
			noteChanges();
		}
		
		public virtual void  setRotationAngle(com.renvonix.geometry.AngleUV rotationAngle)
		{
			textNote.setRotationAngle(rotationAngle);
			isEdited = true;
			noteChanges();
		}
		
		[JavaFlags(4)]
		public override void  internalSetNewAnnotation(Annotation annotation)
		{
			
			base.internalSetNewAnnotation(annotation);
			// Throws InvalidCastException if the annotation is not a TextNote.
			textNote = (TextNote) annotation;
		}
		
		[JavaFlags(4)]
		public override void  setupNewAnnotation(bool initAnnotation)
		{
			bool at = true;
			TextNote textNote = (TextNote) getAnnotation();
			// The new note copies the current note's transform, leader roots and anchor, so
			// repeated notes inherit the last placement.
			TextNote newTextNote = (TextNote) textNote.copyTransform(textNote.getLeadersRoots(), textNote.getAnchorPoint().getPoint());
			
			//
			// Text Notes can be copied/cut/pasted/moved in which case we Use the values copied from the original Annotation
			//
			
			newTextNote.setRichTextString("");
			// Clears the validity string as well; the interest area is set again further down.
			setTextNoteString("");
			
			// Reset the anchor point to its default position.
			if (initAnnotation || isForDesigns())
			{
				newTextNote.setAnchorPoint(getDefaultPosition());

				// Because at is true, the XOR sets smart anchoring to the opposite of
				// disableSmartAnchor().
				newTextNote.setSmartAnchor(disableSmartAnchor() ^ at);
			}
			else if (newTextNote.hasLeader())
			{
				((Leader) newTextNote.getLeaders().front()).setToPoint(newTextNote.getAnchorPoint());
			}
			
			// The reinitialise flag is on only while setNewAnnotation runs for a follow-on note,
			// and it is cleared afterwards.
			if (!initAnnotation)
				setReInitializeAnnotation(true);
			
			if (isForDesigns())
				setCurrentInterestArea(!newTextNote.hasLeader()?AnnotationMediator.SELECT_PLACEMENT:AnnotationMediator.SELECT_TARGET);
			else
				setCurrentInterestArea(!newTextNote.hasLeader()?AnnotationMediator.SELECT_PLACEMENT_NEW_NOTE:AnnotationMediator.SELECT_TARGET_NEW_NOTE);
			
			setNewAnnotation(newTextNote);
			setReInitializeAnnotation(false);
		}
		
		private bool isValidNote()
		{
			
			bool bRet;
			
			// Valid when a leader exists or the string is non-empty. For example, a leader with
			// null text is valid, while "" with no leader is not.
			if (!textNote.hasLeader() && (textNoteString == null || com.ms.vjsharp.lang.StringImpl.length(textNoteString) == 0))
				bRet = false;
			else
				bRet = true;
			
			return bRet;
		}
		
		private static EntityHeaderProperties getHeaderProperties(EngineeringContext context)
		{
			
			// Places new notes on the context's current entity layer.
			EntityHeaderProperties headerProperties = new EntityHeaderProperties(context.getCurrentEntityLayerId(), null);
			
			return headerProperties;
		}
	}
}

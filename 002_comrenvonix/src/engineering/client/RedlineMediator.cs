/*
 * Edits a single redline (figure, optional note text, colour, pen width, orientation and scale)
 * and adds it to the engineering session on commit. Activation starts in the target-selection
 * interest area. Each setter writes straight into the current Redline and then calls noteChanges.
 * setSourceRedlineHolder picks what is edited: a copy of a holder's redline, or a fresh Redline
 * seeded from the remembered colour and pen width. Note text takes its font from the context's
 * annotation options at a fixed size, and its anchor and alignment from the last
 * setTextAnchorPoint call.
 */
using System;

using com.renvonix.geometry;
using com.renvonix.utils;
using com.renvonix.server;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.client
{
	public class RedlineMediator:EngineeringMediator
	{
		//========================================================================
		// STATICS 
		//========================================================================
		
	
		/// <summary>
		/// The interest area corresponding to selecting the target surfaces for the redlines.
		/// </summary>
		public static readonly InterestArea SELECT_TARGET          = new InterestArea("Annotate.interest.selecttarget");
	
	
		/// <summary>
		/// The interest area corresponding to defining the placement of the given redline.
		/// </summary>
		public static readonly InterestArea SELECT_PLACEMENT = new InterestArea("Annotate.interest.selectplacement");
		
		
		//========================================================================
		// FIELDS
		//========================================================================
		
		public const int REDLINE_FONT_SIZE = 15;
		/// <summary>
		/// Holder whose redline was copied for editing; null while a new redline is being drawn.
		/// </summary>
		private IRedlineHolder                  sourceRedlineHolder;
			
		private Sequence                  arrowStyles;
			
		[NonSerialized]
		private IAdapter                  faceInstance;
		[NonSerialized]
		private bool                  isOriginalRedlineRemoved;
		[NonSerialized]
		private bool                  hasCommitted;
			
		private Redline redline;
		/// <summary>
		/// Colour and pen width are mirrored here so that a fresh Redline made by
		/// setSourceRedlineHolder(null) keeps the user's current choices.
		/// </summary>
		private int color;
		private int penWidth;
		/// <summary>
		/// When true, canCommit also demands at least one text object.
		/// </summary>
		private bool                  requiresText;
		/// <summary>
		/// Anchor and alignment used by the next setNoteText; onDeactivate resets them to the
		/// origin and 0.
		/// </summary>
		private PointUV               textAnchorPoint;
		private int               textAlign;

		
		//========================================================================
		// CONSTRUCTORS
		//========================================================================
	
	
		public RedlineMediator(EngineeringContext context):this(context, new Redline())
		{
		}
	
	
		public RedlineMediator(EngineeringContext context, Redline redline):base(context)
		{
			// DEFAULTS
			requiresText = false;
			textAnchorPoint = PointUV.ORIGIN_UV;
			textAlign = 0;
			
			
			this.redline = redline;
				
			// With a null redline, colour and pen width stay 0, and a later reset to a new redline
			// starts from those.
			if (redline != null)
			{
	
				penWidth = redline.getPenWidth();
				color = redline.getColor();
			
			}
			
		}
			
		//========================================================================
		// PUBLIC METHODS
		//========================================================================
	
		
		public override bool canCommit()
		{
			// Commit needs a figure and, when text is required, at least one text object; e.g. a
			// drawn figure with no note passes only while requiresText is false.
			return (
				base.canCommit()
				&& ( redline.getFigure() != null )
				&& ( 
					(!requiresText)
					||
					(redline.getTextObjects().size () > 0  )
					)
				);		
		}
	
	
		public virtual int getColor()
		{
	
			return redline.getColor();
	
		}
			
	
		public virtual FigureUV getFigure()
		{
	
			return redline.getFigure();
	
		}
	
	
		public virtual TransformXYZ getOrientation()
		{
			
			return redline.getOrientation();
		}
	
	
		public virtual String getNoteText()
		{
	
			Sequence list = redline.getTextObjects();
	
			// Only the first text object counts; with none the result is the empty string.
			return list.isEmpty()?"":((Text)list.front()).getString();
	
		}
			
	
	
		public virtual int getPenWidth()
		{
	
			return redline.getPenWidth();
	
		}

		

		public virtual bool getRequiresText()
		{
			return requiresText;
	
		}
	
		public virtual Redline getRedline()
		{
			return redline;
						
			
		}
	
		public virtual PointUV getTextAnchorPoint()
		{
			return textAnchorPoint;
		}
	
	
		 
		public override void onDeactivate()
		{
	
			base.onDeactivate();
	
			// Replaces the edited redline with a fresh one in the current colour and pen width, so
			// the next activation starts from an empty redline.
			setSourceRedlineHolder(null);
	
			// DEFAULTS
			textAnchorPoint = PointUV.ORIGIN_UV;
			textAlign = 0;
				
		}
			
	
	
		public virtual void setColor(int color)
		{	
	
			this.color = color;
			redline.setColor(color);
			this.noteChanges();	
		}
			
	
		public virtual void setCreator(String creatorName)
		{
			redline.setCreator(creatorName);
			this.noteChanges();	
		}
			
	
		public virtual void setFigure(FigureUV figure)
		{
			redline.setFigure(figure );
			this.noteChanges();	
		}
	
	
	
		public virtual void setNoteText(String noteText)
		{
			var figure = getFigure();

			var annotationOptions = getEngineeringContext().getAnnotationOptions(); 
			
			
			var optionFont = new FontDescription(annotationOptions.annotationFont);
			
			// The size is forced to REDLINE_FONT_SIZE whatever the annotation options hold.
			optionFont.setSize(REDLINE_FONT_SIZE);
			
			
			// Uses the anchor and alignment current at this moment. A later setTextAnchorPoint
			// call replaces the text with a moved copy.
			Text text = new Text(textAnchorPoint, new TextBundle(optionFont, textAlign), 
			                     noteText);
			
			redline.setText(text);
			this.noteChanges();	
			
		}
	
	
		public virtual void setOrientation(TransformXYZ orientation)
		{
			redline.setOrientation(orientation);
			this.noteChanges();	
		}
			
	
		public virtual void setPenWidth(int penWidth)
		{
	
			this.penWidth = penWidth;
			redline.setPenWidth(penWidth);
			this.noteChanges();	
		}
			
	
		public virtual void setRequiresText(bool requiresText)
		{
			this.requiresText = requiresText;
			// Switching the text requirement drops the current redline, figure and text included,
			// for a fresh one.
			setSourceRedlineHolder(null);
			
			
			this.noteChanges();	
		}
			
	
		public virtual void setSourceRedlineHolder(IRedlineHolder sourceRedlineHolder)
		{
	
			this.internalSetSourceRedlineHolder(sourceRedlineHolder);
				
			// Null means a new redline: colour and pen width carry over from the fields.
			if (sourceRedlineHolder == null)
			{
	
				redline = new Redline();
				redline.setColor(color);
				redline.setPenWidth(penWidth);
			
			}
			else
			{
	
				// Redline.MemberwiseClone copies the figure and the date, but the text object stays
				// shared with the holder's redline, so edits replace the text rather than change it.
				redline = (Redline) sourceRedlineHolder.getRedline().MemberwiseClone();
				// Adopt the copy's colour and pen width so a later reset to a new redline
				// continues with them.
				color = redline.getColor();
				penWidth = redline.getPenWidth();
			
			}
	
			// The field already holds the new redline here; the call routes it through the
			// overridable setter.
			this.internalSetNewRedline(redline);
		}
	
			
		public virtual void setTextAnchorPoint(PointUV anchorPoint, int textAlign)
		{
			
			// A null anchor changes nothing but still calls noteChanges.
			if (anchorPoint != null)
			{
				this.textAnchorPoint = anchorPoint;
				this.textAlign = textAlign;
	
				Sequence list  = redline.getTextObjects();
			
				if (!list.isEmpty()) {
	
					Text text = (Text) list.front();
	
					// The first text is rebuilt at the new anchor from a copy of its bundle,
					// keeping its string; with no text yet, only the stored anchor and alignment
					// change, for the next setNoteText.
					TextBundle bundle = new TextBundle(text.getBundle());
					
					bundle.setFormat(textAlign);
					bundle.getFont().setSize(REDLINE_FONT_SIZE);
					
					redline.setText(new Text(anchorPoint, bundle, text.getString()));
	
				}
	
			}
	
			this.noteChanges();	
		}
			
	
		
		public virtual void setZoomScale(double zoomScale)
		{
			redline.setScale(zoomScale);
			this.noteChanges();	
		}
			
		//========================================================================
		// PROTECTED METHODS
		//========================================================================
		
	
		public override void commitPendingChanges()
		{
            // Adds the mediator's current Redline object itself to the session and records that a
            // commit happened.
            getEngineeringSession().addRedline(redline);	
			hasCommitted = true;
		}
	
	
		public override void onActivate()
		{			
			base.onActivate();
			
			// Interaction begins with choosing target surfaces; SELECT_PLACEMENT is the other
			// defined area.
			this.setCurrentInterestArea(SELECT_TARGET); 
		}
			
	
	
		public virtual void internalSetNewRedline(Redline redline) {
	
			this.redline = redline;
		}
			
	
	
		public virtual void internalSetSourceRedlineHolder(IRedlineHolder sourceRedlineHolder) {
	
			this.sourceRedlineHolder = sourceRedlineHolder;
	
		}

			
	}
}

/*
 * Drives the placement and editing of callout annotations on a drawing. On activation it gathers
 * the item numbers of the drawing's BOM table in numeric order and reads the user profile to
 * decide whether the insertion dialog shows. Editing an existing callout works on a shallow copy
 * of its annotation, while a new one starts from a fresh callout on the current layer. canCommit
 * checks the item number, the override and the custom text. commitCurrentCallout commits and at
 * once prepares the next callout with the same style, so several can be placed in a row.
 */
using System;
using IAnnotationHolder = com.renvonix.engineering.IAnnotationHolder;
using com.renvonix.client;
using com.renvonix.BOM;
using com.renvonix.engineering;
using com.renvonix.engineering.client;
using com.renvonix.utils;
using com.fenvovio.jgl;
using com.fenvovio.jgl.algorithms;
namespace com.renvonix.drawing.client
{
	/// <summary> Mediator that works in connection with DraftCalloutHandler to present
	/// callout appearance properties to user
	/// </summary>
	public class CalloutAnnotationMediator:AnnotationMediator
	{
		public static readonly InterestArea APPLY_CALLOUT = new InterestArea("APPLY_CALLOUT");
		/// <summary>
		/// Holds the item numbers of the current BOM table. onActivate fills it in ascending
		/// numeric order and onDeactivate empties it.
		/// </summary>
		private Sequence bomItemNumbers;
		/// <summary> Indicator whether we are showing a dialog to the user or not.</summary>
		private bool showingDialog;
		public CalloutAnnotationMediator(DrawingContext context):base(context)
		{
			bomItemNumbers = new com.fenvovio.jgl.Array();
		}
		
		/// <summary> Returns true if generated callout is valid.
		/// 
		/// </summary>
		public override bool canCommit()
		{
			if (!base.canCommit())
				return false;
			
			CalloutAnnotation l_calloutAnnotation = getCallout();
			if (l_calloutAnnotation == null)
				return false;
			
			System.String itemNumber = l_calloutAnnotation.getItemNumber();
			System.String itemNumberOverride = l_calloutAnnotation.getItemNumberOverride();
			System.String customText = l_calloutAnnotation.getCustomText();
			int style = l_calloutAnnotation.getStyle();
			// Without an override, the callout needs a non-empty item number, and also non-empty
			// custom text when the style is 1.
			if (!(l_calloutAnnotation.getOverride()))
			{
				if (itemNumber == null || itemNumber.Length == 0 || (style == 1 && (customText == null || customText.Length == 0)))
				{
					return false;
				}
			}
			else
			{
				// With an override, the override text must also be non-empty and must differ from
				// the item number. Item 3 overridden with 3 is rejected; overridden with 3A it is
				// accepted.
				if (itemNumber == null || itemNumber.Length == 0 || itemNumberOverride == null || itemNumberOverride.Length == 0 || itemNumber.Equals(itemNumberOverride) || (style == 1 && (customText == null || customText.Length == 0)))
				{
					return false;
				}
			}
			return true;
		}
		
		/// <summary> Temporarily commit current annotation if it's correct, and switch to
		/// drawing another callout on drawing. If current callout isn't valid, this
		/// command does nothing
		/// </summary>
		/// <seealso cref="EngineeringMediator.commitPendingChanges()">
		/// </seealso>
		public virtual void  commitCurrentCallout()
		{
			// Order matters here. The current callout is committed before setupNewCallout replaces
			// it, and listeners are told only once the new callout is in place.
			commitPendingChanges();
			setupNewCallout();
			
			//let listeners know that state has changed
			noteChanges();
		}
		/// <summary> Retrieves CalloutAnnotation that is being edited.
		///  </summary>
		///  <returns> callout
		///  </returns>
		public virtual CalloutAnnotation getCallout()
		{
			return (CalloutAnnotation) getAnnotation();
		}
		
		public virtual bool isShowingDialog()
		{
			return showingDialog;
		}
		public virtual Sequence getBOMItemNumbers()
		{
			return bomItemNumbers;
		}

		/// <summary> Obtain the currently assigned BOMTable, or null if none assigned.</summary>
		public virtual IBOMTable getBOMTable()
		{
			CalloutAnnotationMediator l_this = this;
			IBOMTableSession bomTableSession = l_this.getContext().getSession().getBOMTableSession();
			// Returns null when the session has no BOM table session; otherwise it returns the
			// table owned by that session's workspace.
			return (bomTableSession == null)?null:bomTableSession.getBOMTableWorkspace().getOwnedBOMTable();
		}
		
		/// <summary> Here any time we add additional state, we need to worry about copying
		/// over takeover instructions such as new Annotation
		///  
		/// </summary>
		public override void  setSourceAnnotationHolder(IAnnotationHolder sourceAnnotationHolder)
		{
			CalloutAnnotationMediator l_this = this;
			internalSetSourceAnnotationHolder(sourceAnnotationHolder);
			if (sourceAnnotationHolder != null)
			{
				// Editing an existing callout works on a MemberwiseClone, which is a shallow copy.
				// Value fields are duplicated, but objects they refer to are shared with the
				// holder's annotation.
				internalSetNewAnnotation((Annotation) sourceAnnotationHolder.getAnnotation().MemberwiseClone());
			}
			else
			{
				// A null holder means a brand new callout, built from the workspace's annotation
				// options on the current entity layer.
				internalSetNewAnnotation(new CalloutAnnotation(l_this.getWorkspace().getAnnotationOptions(), getHeaderProperties(l_this.getContext())));
			}
		}
		
		public virtual void  setupNewCallout()
		{
			CalloutAnnotationMediator l_this = this;
			CalloutAnnotation newAnnotation = new CalloutAnnotation(l_this.getWorkspace().getAnnotationOptions(), getHeaderProperties(l_this.getContext()));
			//sets properties of new annotation to point to old annotation
			getAnnotation().superCopy(newAnnotation);
			//retain style as set by the user
			newAnnotation.setStyle(getCallout().getStyle());
			//not able to commit, which would mean nothing to show
			setCommitStatus(false);
			//set interest to create new callout
			setCurrentInterestArea(SELECT_TARGET);
			//dissociate current callout from underlying holder
			internalSetSourceAnnotationHolder(null);
			internalSetNewAnnotation(newAnnotation);
		}
		public override void  onActivate()
		{
			CalloutAnnotationMediator l_this = this;
			base.onActivate();
			l_this.setDisableSmartAnchor(true);
			l_this.collectBOMItemNumbers();
			// Retrieve a boolean from the user's profile, which determines
			// if the callout insertion dialog is shown.

			Profile userProfile = ClientContext.getSingleton().getUserProfile();
			Profile generalProfile = (Profile) userProfile.getValue(IUserProfileKeys.GENERAL_OPTIONS_PROFILE_KEY);
			object option = generalProfile.getValue("Show Callout Insertion Dialog");
			// A missing or non-Boolean profile value counts as true, so the dialog is shown unless
			// the option is explicitly false.
			bool showCalloutInsertionDialog = (!(option is java.lang.Boolean)) || ((java.lang.Boolean) option).booleanValue();
			
			// Modifying an existing callout always shows the dialog, whatever the profile option
			// says.
			l_this.showingDialog = ((isModifyingAnnotation() == true) || (showCalloutInsertionDialog == true));
		}
		public override void  onDeactivate()
		{
			base.onDeactivate();
			
			// Clearing the list here lets the next activation rebuild it from the BOM table as it
			// stands then.
			bomItemNumbers.clear();
			showingDialog = false;
		}
		
		private void  collectBOMItemNumbers()
		{
			// The list is cleared first so that repeated activations never add duplicate entries.
			// Without a BOM table it stays empty.
			bomItemNumbers.clear();
			IBOMTable bomTable = getBOMTable();
			if (bomTable != null)
			{
				ForwardIterator itemNumbers = bomTable.getRecords(false).start();
				while (!itemNumbers.atEnd())
				{
					bomItemNumbers.add(((IBOMRecord) itemNumbers.nextElement()).getItemNumber());
				}
				// ItemNumberOrder parses each entry with Integer.parseInt, so an item number that
				// is not a whole number throws during the sort.
				Sorting.sort(bomItemNumbers, new ItemNumberOrder(this));
			}
		}
		
		private DrawingContext getContext()
		{
			return (DrawingContext) getEngineeringContext();
		}
		
		private static EntityHeaderProperties getHeaderProperties(DrawingContext context)
		{
			// The new annotation goes on the context's current entity layer; the second header
			// value is left null.
			return new EntityHeaderProperties(context.getCurrentEntityLayerId(), null);
		}
		
		/// <returns> workspace
		/// </returns>
		private IDrawingWorkspace getWorkspace()
		{
			CalloutAnnotationMediator l_this = this;
			return l_this.getContext().getWorkspace();
		}
		public class ItemNumberOrder : BinaryPredicate
		{
			private CalloutAnnotationMediator mediator;
			
			public ItemNumberOrder(CalloutAnnotationMediator mediator)
			{
				this.mediator = mediator;
			}

			/// <summary>BOM item numbers are whole numbers written as text; they sort by value, so "2" comes before "10".</summary>
			public virtual bool execute(object first, object second)
			{
				// Strict less-than gives the ordering the sort expects. Equal numbers such as "07"
				// and "7" compare false both ways and so count as equal.
				return java.lang.Integer.parseInt((string) first) < java.lang.Integer.parseInt((string) second);
			}
		}
	}
}

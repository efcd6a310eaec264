namespace com.renvonix.drawing.client
{
	using com.renvonix.admin;
	using com.renvonix.client;
	using com.renvonix.engineering;
	using com.renvonix.engineering.client;
	using com.renvonix.geometry;
	using com.renvonix.repository;
	using com.renvonix.repository.client;
	using com.renvonix.utils;
	using com.fenvovio.jgl;
	using System;
	
	
	/// <summary>
	/// Holds the sheet choices made in the template dialog: template, blank sheet, scale, size,
	/// orientation and name. It can commit only once both a template thumbnail and its block
	/// definition are set.
	/// </summary>
	public class DrawingTemplateMediator : EngineeringMediator
	{
		public DrawingTemplateMediator(DrawingContext context) : base(context)
		{
			// Temporary workspaces gathered here are terminated and dropped in onDeactivate, so
			// each one added must be a drawing or block workspace to be released.
			this.temporaryWorkspaces = new com.fenvovio.jgl.Array();
			// A scale of 1/1 is the starting point until setUpForModification copies the scale of
			// an existing sheet.
			this.numerator = 1;
			this.denominator = 1;
			this.sheetName = com.renvonix.executive.locale.LString.getLocalizedString("SERVER_NEW_SHEET1");
			this.isModifyingSheet = false;
			// The MRU helper is bound to the user present at construction, so remembered templates
			// are per user.
			mruHelper = new MRUHelper(ClientContext.getSingleton().getUserContext().getUser());
		}
		
		/// <summary>
		/// Looks only in the "Drawing Templates" folder under the system files directory. Returns
		/// null when no matching template is found or the folder can't be read.
		/// </summary>
		public static ItemThumbnail getSystemDefaultTemplate()
		{
			return getRequiredTemplateInFileDirectory(ApplicationContext.getSystemFilesDirectoryPath() + java.io.File.separator + "Drawing Templates");
		}
		
		/// <summary>
		/// Get the default drawing template that ships with the install.
		/// </summary>
		/// <param name="directory"> the directory where the default templates will be found.</param>
		/// <returns> An <code>ItemThumbnail</code> representing the system default template.</returns>
		private static ItemThumbnail getRequiredTemplateInFileDirectory(string directory)
		{
			// Picks the ISO template name when the locale uses metric and the ANSI name otherwise.
			// The first item whose name matches exactly is returned.
			UserContext userContext = ClientContext.getSingleton().getUserContext();
			RepositoryReference repositoryReference;
			try
			{
				repositoryReference = RepositoryReference.createReferenceFromFilePath(directory);
				RepositoryIdentifier repIdent = repositoryReference.getRepositoryIdentifier();
				IRepository repository = RepositoryProviderManager.getSingleton().getRepository(userContext, repIdent);
				bool useMetric = com.renvonix.executive.locale.Localizer.useMetric();
				
				// This check runs after the reference has already been used on the line above, so
				// it only guards the folder lookup.
				if (repositoryReference != null)
				{
					FolderThumbnail folder = repository.getFolder(userContext, repositoryReference.getItemReference());
					if (folder != null)
					{
						Sequence items = folder.getItems();
						// An empty or missing folder falls through to the null return instead of
						// failing.
						if (!(items.isEmpty()))
						{
							ForwardIterator iterator = items.start();
							while (!iterator.atEnd())
							{
								ItemThumbnail element = (ItemThumbnail)iterator.nextElement();
								if(useMetric)
								{
									if (element.getName().Equals(DEFAULT_ISO_TEMPLATE_NAME))
									{
										return element;
									}
								}
								else
								{
									if(element.getName().Equals(DEFAULT_ANSI_TEMPLATE_NAME))
									{
										return element;
									}
								}
							}
						}
					}
				}
			}
				// we're not going to throw an exception here because we're denied access sometimes to the
				// system files folders - we don't want the validation to throw
				// everytime, so we have to be silent on this one.
			catch (RepositoryException e)
			{
				ApplicationContext.logException(e);
			}
			// Null here means no system default template, and onActivate then falls back to a
			// blank sheet.
			return null;
		}

		/// <summary>
		/// Determines whether or not the mediator's contents are appropriate for commit to the server.
		/// </summary>
		/// <returns> <code>true</code> if commit is allowed, <code>false</code> otherwise </returns>
		public override bool canCommit()
		{
			// Setting a new template thumbnail clears the block definition, so a commit is blocked
			// until a matching definition is set again.
			return templateThumbnail != null && templateBlockDefinition != null ? true : false;
		}
		
		/// <summary>
		/// Gets the scale denominator for the sheet.
		/// </summary>
		/// <returns> a <code>double</code> representing the sheet scale denominator </returns>
		public virtual double getDenominator()
		{
			return denominator;
		}
		
		/// <summary>
		/// Gets the entity layers for this document.
		/// </summary>
		/// <returns> a <code>Sequence</code> of the layers </returns>
		public virtual Sequence getEntityLayers()
		{
			return entityLayers;
		}
		
		/// <summary>
		/// Determines whether or not a sheet is being replaced, or added to a document.
		/// </summary>
		/// <returns> <code>true</code> if we are to be replacing a document's sheet,
		/// <code>false</code> if we are to be adding a new sheet. </returns>
		public virtual bool getIsModifyingSheet()
		{
			return isModifyingSheet;
		}
		
		/// <summary>
		/// Gets the height of the sheet.
		/// </summary>
		/// <returns> a <code>double</code> containing the sheet's height </returns>
		public virtual double getPageHeight()
		{
			return pageHeight;
		}
		
		/// <summary>
		/// Gets the sheet size
		/// </summary>
		/// <returns> an <code>ExtentUV</code> describing the sheet size </returns>
		public virtual ExtentUV getPageSize()
		{
			// The extent always starts at the origin. For example, a width of 420 and a height of
			// 297 give the corners (0,0) and (420,297).
			return new ExtentUV(PointUV.ORIGIN_UV, new PointUV(pageWidth, pageHeight));
		}
		
		/// <summary>
		/// Gets the page landscape flag
		/// </summary>
		/// <returns> a <code>boolean</code> indicating the sheet orientation. </returns>
		public virtual bool getPageLandscape()
		{
			return landscape;
		}
		
		/// <summary>
		/// Gets the sheet width.
		/// </summary>
		/// <returns> a <code>double</code> containing the sheet width </returns>
		public virtual double getPageWidth()
		{
			return pageWidth;
		}
		
		/// <summary>
		/// Gets the scale numerator for the sheet.
		/// </summary>
		/// <returns> a <code>double</code> representing the sheet scale numerator </returns>
		public virtual double getNumerator()
		{
			return numerator;
		}
		
		/// <summary>
		/// Gets the template's profile.
		/// </summary>
		/// <returns> a <code>Profile</code> representing the selected template </returns>
		public virtual Profile getProperties()
		{
			return properties;
		}
		
		/// <summary>
		/// Gets the sheet name.
		/// </summary>
		/// <returns> a <code>String</code> representing the sheet name </returns>
		public virtual string getSheetName()
		{
			return sheetName;
		}
		
		/// <summary>
		/// Gets an <code>OrderedMap</code> whos keys are <code>EntityLayer</code>s that
		/// are a. being added, or b. clashing with existing <code>EntityLayer<code>s on the
		/// destination sheet. The values to the key/value pairs in the map are <code>Boolean</code>s
		/// where a value of <code>true</code> indicates that the corresponding <code>EntityLayer<code>
		/// on the source sheet clashes with one already on the destination. 
		/// </summary>
		/// <param name="newLayersNames"> a <code>Sequence</code> of <code>String</code> names of entity layers about to be added
		/// to the sheet
		/// <returns> an <code>OrderedMap</code> in which the key/value pairs contains EntityLayers that are being added to 
		/// the destination sheet and that the value is <code>Boolean</code> that indicates whether or not
		/// the source <code>EntityLayer</code> clashes with an existing <code>EntityLayer</coe> on the destination. </returns>
		public virtual OrderedMap getClashingAndNewEntityLayers(Sequence newLayersNames)
		{
			// Map keys are the source drawing's layers that aren't already in the current layer
			// list. The value is true when a layer's name appears in newLayersNames. Key order
			// follows the source drawing.
			OrderedMap returnMap = new OrderedMap();
			com.renvonix.engineering.IEngineeringWorkspace sourceWorkspace = getEngineeringContext().getEngineeringSession().getEngineeringWorkspace();
			Sequence sourceEntityLayers = ((IDrawingWorkspace) sourceWorkspace).getOwnedDrawing().getEntityLayers();
			java.util.Enumeration destinationEntityLayers = sourceEntityLayers.elements();
			Sequence currentEntityLayers = getEntityLayers();
			while (destinationEntityLayers.hasMoreElements())
			{
				EntityLayer el = (EntityLayer) destinationEntityLayers.nextElement();
				// Layers already in the current list are left out altogether, so they are neither
				// new nor clashing.
				if (!currentEntityLayers.contains(el))
				{
					if (newLayersNames.contains(el.getName()))
					{
						returnMap.add(el, new java.lang.Boolean(true));
					}
					else
					{
						returnMap.add(el, new java.lang.Boolean(false));
					}
				}
			}
			return returnMap;
		}
		
		/// <summary>
		/// Gets a <code>Sequence</code> of the names of <code>EntityLayer</code>s determined to be clashing - 
		/// that is, names that represent <code>EntityLayer</code>s that already exist on the destination sheet.
		/// Those that do are returned.
		/// </summary>
		/// <param name="clashingAndNewEntityLayers"> an <code>OrderedMap</code> in which the key/value is
		/// an <code>EntityLayer</code> that is being added or clashes with one existing on the
		/// destination sheet, and whose value indicates which clash
		/// </param>
		/// <returns> a <code>Sequence</code> of names of clashing <code>EntityLayer</code>s </returns>
		public virtual Sequence getClashingEntityLayers(OrderedMap clashingAndNewEntityLayers)
		{
			// Returns names, not layers, and keeps the map's order.
			Sequence clashingEntityLayers = new com.fenvovio.jgl.Array();
			java.util.Enumeration toCheck = clashingAndNewEntityLayers.keys();
			// Keys and values are read in step from two enumerations, which relies on both walking
			// the map in the same order.
			java.util.Enumeration clashing = clashingAndNewEntityLayers.elements();
			while (toCheck.hasMoreElements())
			{
				EntityLayer enl = (EntityLayer) toCheck.nextElement();
				if (((java.lang.Boolean) clashing.nextElement()).booleanValue())
				{
					clashingEntityLayers.add(enl.getName());
				}
			}
			return clashingEntityLayers;
		}
		
		/// <summary>
		/// The template's dimension styles that have the name of one of the drawing's own, keyed
		/// by their id in the template.
		/// </summary>
		public virtual OrderedMap getClashingTemplateDimStyles()
		{
			OrderedMap clashing = new OrderedMap();
			if (templateBlockDefinition == null || templateBlockDefinition.getWorkspace() == null)
				return clashing;
			OrderedMap existing = getEngineeringContext().getEngineeringSession().getEngineeringWorkspace().getDimStyles();
			HashSet existingNames = new HashSet();
			for (java.util.Enumeration e = existing.elements(); e.hasMoreElements(); )
				existingNames.add(((DimensionStyle) e.nextElement()).getName());
			OrderedMap templateStyles = templateBlockDefinition.getWorkspace().getDimStyles();
			java.util.Enumeration ids = templateStyles.keys();
			java.util.Enumeration styles = templateStyles.elements();
			while (ids.hasMoreElements())
			{
				object id = ids.nextElement();
				DimensionStyle style = (DimensionStyle) styles.nextElement();
				if (existingNames.get(style.getName()) != null)
					clashing.add(id, style);
			}
			return clashing;
		}
		
		/// <summary>
		/// Gets the template's thumbnail.
		/// </summary>
		/// <returns> an <code>ItemThumbnail</code> representing the current selected template </returns>
		public virtual ItemThumbnail getTemplateThumbnail()
		{
			return templateThumbnail;
		}
		
		/// <summary>
		/// Determines whether or not to use a blank sheet for the new document.
		/// </summary>
		/// <returns> <code>true</code> if a blank sheet is to be used, <code>false</code>
		/// otherwise </returns>
		public virtual bool useBlankSheet()
		{
			return blankSheetUsed;
		}
		
		/// <summary>
		/// Called when the mediator has been activated for user manipulation.
		/// </summary>
		public override void  onActivate()
		{
			// Restores the last choices each time the dialog opens. When replacing a sheet they
			// come from that sheet, and when adding one they come from the user's MRU settings.
			base.onActivate();
		    RepositoryContext repositoryContext = RepositoryContext.getSingleton();
		    IDrawingSheet sourceSheet = ((DrawingContext) getEngineeringContext()).getActiveDrawingSheet();
		    
		    try
		    {
		        // The block definition is cleared first so canCommit stays false until a
		        // definition for the restored template is supplied.
		        templateBlockDefinition = null;
				
		        string mruRefString;
		        if (isModifyingSheet)
					mruRefString = sourceSheet.getTemplateStringReference();
				else
					mruRefString = mruHelper.getDrawingTemplateMRU();
		        
		        RepositoryReference mruReference;
				// A null or empty stored string means there is nothing to restore and no
				// repository lookup is made.
				if (mruRefString != null && mruRefString.Length > 0)
					mruReference = RepositoryVersionReference.fromString(mruRefString);
				else
					mruReference = null;

		        // A file reference is rebuilt with a file repository identifier made from the
		        // stored name, keeping the relative path, GUID and item type.
		        if (mruReference != null && mruReference.isFileReference())
		        {
		            ReferenceParser parser = new ReferenceParser(mruRefString);
		            RepositoryIdentifier newRepIdent = RepositoryIdentifier.newFileRepositoryIdentifier(mruReference.getRepositoryIdentifier().name);
		            RepositoryReference repittyRefitty = new RepositoryReference(newRepIdent,mruReference.getRelativeItemReference(),mruReference.getGuid());
		            repittyRefitty.setItemType(mruReference.getItemType());
		            mruReference = repittyRefitty;
		        }
		    
		        if (mruReference != null)
		        {
		            UserContext userContext = ClientContext.getSingleton().getUserContext();
		            IRepository repository = RepositoryProviderManager.getSingleton().getRepository(userContext, mruReference.getRepositoryIdentifier());
		            templateThumbnail = repository.getItem(userContext, mruReference);
		        }
		    }
		    catch (RepositoryException e)
		    {
		        // A failed lookup is reported and treated like no MRU template, so the system
		        // default is tried next.
		        templateThumbnail = null;
		        ApplicationContext.report(e);
		    }
		    
		    // These are read outside the try block, so they are restored even when the template
		    // lookup failed.
		    this.blankSheetIndex = (isModifyingSheet)?sourceSheet.getBlankSheetIndex():mruHelper.getDrawingBlankIndex();
		    this.blankSheetUsed = (isModifyingSheet)?sourceSheet.getUseBlankSheet():mruHelper.getDrawingUseBlank();
		    
		    // The fallback order is the MRU or sheet template, then the system default, then a
		    // blank sheet.
		    if (templateThumbnail == null)
		        templateThumbnail = getSystemDefaultTemplate();
		    
		    if (templateThumbnail == null)
		        setUseBlankSheet(true);
		}

		/// <summary>
		/// Called when the mediator is deactivated for user manipulation.
		/// </summary>
		public override void  onDeactivate()
		{
			base.onDeactivate();
			
			// Every temporary workspace is terminated before the list is cleared, so none outlives
			// the dialog.
			ForwardIterator iterator = this.temporaryWorkspaces.start();
			while (! iterator.atEnd())
			{
				com.renvonix.engineering.IEngineeringWorkspace workspace = (com.renvonix.engineering.IEngineeringWorkspace) iterator.nextElement();
				if (workspace is IDrawingWorkspace)
				{
					((IDrawingWorkspace) workspace).terminate();
				}
				else if (workspace is com.renvonix.engineering.IBlockWorkspace)
				{
					((com.renvonix.engineering.IBlockWorkspace) workspace).terminate();
				}
			}
			this.temporaryWorkspaces.clear();
		}
		
		/// <summary>
		/// Saves the template reference along with the blank sheet index and blank flag for the
		/// next onActivate. A null template is saved as a null reference.
		/// </summary>
		public virtual void  persistMRU()
		{
			try
			{
				string refString = null;
				if (templateThumbnail != null)
				{
					RepositoryReference reference = getTemplateThumbnail().getRepositoryReference();
					
					// Repository items are saved by the reference of their current version, while
					// file items keep their own reference.
					if (!reference.isFileReference())
						reference = getTemplateThumbnail().getCurrentVersion().getRepositoryReference();
					refString = reference.toArchivableString();
				}
				mruHelper.setDrawingTemplateMRU(refString, blankSheetIndex, blankSheetUsed);
			}
			catch (Exception ignored)
			{
			}
		}
		
		/// <summary>
		/// Sets the template's blank sheet index
		/// </summary>
		/// <param name="blankSheetIndex"> A <code>int</code> representing the template's blank sheet index. </param>
		public virtual void  setBlankSheetIndex(int blankSheetIndex)
		{
			this.blankSheetIndex = blankSheetIndex;
		}
		
		/// <summary>
		/// Gets the template's blank sheet index
		/// </summary>
		/// <returns> A <code>int</code> representing the template's blank sheet index. </returns>
		public virtual int getBlankSheetIndex()
		{
			return blankSheetIndex;
		}
		
		/// <summary>
		/// Sets the scale denominator for the sheet.
		/// </summary>
		/// <param name="denominator"> the value to use for the denominator of the sheet's scale </param>
		public virtual void  setDenominator(double denominator)
		{
			// noteChanges fires only on a real change, so setting the same value again doesn't
			// mark the mediator dirty. The other guarded setters follow the same rule.
			if (this.denominator != denominator)
			{
				this.denominator = denominator;
				noteChanges();
			}
		}
		
		/// <summary>
		/// Sets the scale numerator for the sheet.
		/// </summary>
		/// <param name="numerator"> the value to use for the numerator of the sheet's scale </param>
		public virtual void  setNumerator(double numerator)
		{
			if (this.numerator != numerator)
			{
				this.numerator = numerator;
				noteChanges();
			}
		}
		
		/// <summary>
		/// Determines whether or not to replace a sheet, or add a new sheet to a document.
		/// </summary>
		/// <param name="isModifyingSheet"> <code>true</code> if we are to be replacing a document's sheet,
		/// <code>false</code> if we are to be adding a new sheet. </param>
		public virtual void  setIsModifyingSheet(bool isModifyingSheet)
		{
			this.isModifyingSheet = isModifyingSheet;
		}
		
		/// <summary>
		/// Sets the sheet height.
		/// </summary>
		/// <param name="pageHeight"> the value to use for the sheet height </param>
		public virtual void  setPageHeight(double pageHeight)
		{
			if (this.pageHeight != pageHeight)
			{
				this.pageHeight = pageHeight;
				noteChanges();
			}
		}
		
		/// <summary>
		/// Sets the sheet's landscape flag 
		/// </summary>
		/// <param name="landscape"> a <code>boolean</code> indicating landscape </param>
		public virtual void  setPageLandscape(bool landscape)
		{
			if (this.landscape != landscape)
			{
				this.landscape = landscape;
				noteChanges();
			}
		}
		
		/// <summary>
		/// Sets the sheet width.
		/// </summary>
		/// <param name="pageWidth"> the value to use for the sheet width </param>
		public virtual void  setPageWidth(double pageWidth)
		{
			if (this.pageWidth != pageWidth)
			{
				this.pageWidth = pageWidth;
				noteChanges();
			}
		}
		
		/// <summary>
		/// Sets the template's profile.
		/// </summary>
		/// <param name="properties"> a <code>Profile</code> representing the selected template </param>
		public virtual void  setProperties(Profile properties)
		{
			this.properties = properties;
		}
		
		/// <summary>
		/// Sets the sheet name.
		/// </summary>
		/// <param name="sheetName"> the value to use for the sheet name </param>
		public virtual void  setSheetName(string sheetName)
		{
			this.sheetName = sheetName;
		}
		
		public virtual com.renvonix.engineering.IBlockDefinition getTemplateBlockDefinition()
		{
			return templateBlockDefinition;
		}
		
		public virtual void  setTemplateBlockDefinition(com.renvonix.engineering.IBlockDefinition templateBlockDefinition)
		{
			if (this.templateBlockDefinition != templateBlockDefinition)
			{
				this.templateBlockDefinition = templateBlockDefinition;
				noteChanges();
			}
		}
		
		/// <summary>
		/// Sets the template's thumbnail.
		/// </summary>
		/// <param name="templateThumbnail"> an <code>ItemThumbnail</code> representing
		/// the selected template. </param>
		public virtual void  setTemplateThumbnail(ItemThumbnail templateThumbnail)
		{
			if (this.templateThumbnail != templateThumbnail)
			{
				this.templateThumbnail = templateThumbnail;
				// A new template makes the old block definition stale. Clearing it here forces a
				// new one to be set before canCommit returns true.
				this.templateBlockDefinition = null;
				noteChanges();
			}
		}
		
		/// <summary>
		/// Sets whether a blank sheet is to be used.
		/// </summary>
		/// <param name="useBlankSheet"> <code>true</code> if a blank sheet should be used,
		/// <code>false</code> otherwise. </param>
		public virtual void  setUseBlankSheet(bool useBlankSheet)
		{
			if (blankSheetUsed != useBlankSheet)
			{
				blankSheetUsed = useBlankSheet;
				noteChanges();
			}
		}
		
		/// <summary>
		/// Prepares the mediator for modification, used when replacing a sheet instead of
		/// adding a new drawing sheet to the document.
		/// </summary>
		/// <param name="sheet"> an <code>IDrawingSheet</code> to be replaced in the</code>Document</code>. </param>
		public virtual void  setUpForModification(IDrawingSheet sheet)
		{
			sheetName = sheet.getName();
			numerator = sheet.getScaleNumerator();
			denominator = sheet.getScaleDenominator();
		}
		
		private static string DEFAULT_ISO_TEMPLATE_NAME = "ISO";
		
		private static string DEFAULT_ANSI_TEMPLATE_NAME = "ANSI";
		
		private Sequence temporaryWorkspaces;
		
		private Profile properties;
		
		private com.renvonix.engineering.IBlockDefinition templateBlockDefinition;
		
		/// <summary>
		/// A <code>Sequence</code> of <code>EntityLayer</code> that is relevant to this drawing.
		/// </summary>
		private Sequence entityLayers;
		
		/// <summary>
		/// An <code>ItemThumbnail</code> representing the selected template.
		/// </summary>
		private ItemThumbnail templateThumbnail;
		
		private int blankSheetIndex;
		
		/// <summary>
		/// This sheet's width.
		/// </summary>
		private double pageWidth;
		
		/// <summary>
		/// This sheet's height.
		/// </summary>
		private double pageHeight;
		
		/// <summary>
		/// The numerator of the scale for this sheet.
		/// </summary>
		private double numerator;
		
		/// <summary>
		/// The denominator of the scale for this sheet.
		/// </summary>
		private double denominator;
		
		/// <summary>
		/// Determines whether or not this sheet is in landscape.
		/// </summary>
		private bool landscape;
		
		/// <summary>
		/// Determines whether or not a blank sheet is to be used.
		/// </summary>
		private bool blankSheetUsed;
		
		/// <summary>
		/// The name of this sheet.
		/// </summary>
		private string sheetName;
		
		private MRUHelper mruHelper;
		
		private bool isModifyingSheet;
	}
}

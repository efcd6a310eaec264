/*
 * Represents one sheet of a drawing: it holds the views, BOM views, image views and other sheet
 * inhabitants placed on it, an optional template block with its own inhabitants, a list of tables,
 * and the scale and paper size. Most queries walk the inhabitants list and either filter it by
 * type or pass the call on to each inhabitant. The template inhabitants list is a subset of the
 * inhabitants list, and the two are kept in step by addTemplateInhabitants, removeInhabitant and
 * the InhabitantRemovalRestorer that undoes a removal. Several methods cast the owner to Drawing,
 * so setOwner must be called with a Drawing before removal, BOM version or restore paths are used.
 * terminate sets inhabitants to null, so the sheet cannot be queried afterwards.
 */
using System;
using com.renvonix.geometry;
using java.lang;
using com.renvonix.repository;

namespace com.renvonix.drawing.server
{
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/drawing/IDrawingSheet;")]
	public class DrawingSheet : com.renvonix.drawing.server.DraftingComponent, com.renvonix.drawing.IDrawingSheet
	{
		/// <summary>
		/// Paper extent in sheet units; the constructor always overwrites this 300 by 200 default
		/// with its argument, so a null argument leaves the size null.
		/// </summary>
		private com.renvonix.geometry.ExtentUV drawingSheetSize = new com.renvonix.geometry.ExtentUV(0.0, 0.0, 300.0, 200.0);
		/// <summary>
		/// Every inhabitant placed on the sheet, template ones included; duplicates are kept out by
		/// contains checks in addInhabitant and addTemplateInhabitants.
		/// </summary>
		private com.fenvovio.jgl.DList inhabitants;
		/// <summary>
		/// Inhabitants that came with the current template; each entry is also in inhabitants, and
		/// its position here is what a removal restorer puts back.
		/// </summary>
		private com.fenvovio.jgl.DList templateInhabitants;
		/// <summary>
		/// Tables are kept apart from inhabitants and are not visited by the extent, version or
		/// search methods.
		/// </summary>
		private com.fenvovio.jgl.Sequence tables;
		/// <summary>
		/// Set only through setOwner; the constructor takes the drawing for its workspace but does
		/// not store it here.
		/// </summary>
		private com.renvonix.drawing.IDrawing owner;
		private double scaleNumerator;
		private double scaleDenominator;
		/// <summary>
		/// ID of the fixed block instance that setTemplate adds to the sheet's local block
		/// definition; removeTemplate looks the instance up by this ID.
		/// </summary>
		private int templateInstanceId;
		private System.String templateStringReference = null;
		private int blankSheetIndex = 0;
		private bool useBlankSheet = false;
		private com.renvonix.repository.RepositoryVersionReference designVersion = null;
		private java.lang.Integer designVersionConfigID = null;
		
		public DrawingSheet(com.renvonix.drawing.server.Drawing drawing, System.String name, com.renvonix.engineering.server.BlockDefinition template, com.fenvovio.jgl.Sequence templateInhabitants, double scaleNumerator, double scaleDenominator, com.fenvovio.jgl.Sequence taggedFieldInstances, com.renvonix.geometry.ExtentUV drawingSheetSize) : base(drawing.getWorkspace())
		{
			this.inhabitants = new com.fenvovio.jgl.DList();
			this.templateInhabitants = new com.fenvovio.jgl.DList();
			this.tables = new com.fenvovio.jgl.Array();
			this.setName(name);
			// Without a template the sheet starts with no template instance and empty template
			// lists.
			if (template != null)
				this.setTemplate(template, taggedFieldInstances, templateInhabitants);
			this.scaleNumerator = scaleNumerator;
			this.scaleDenominator = scaleDenominator;
			this.drawingSheetSize = drawingSheetSize;
		}
		
		public virtual com.fenvovio.jgl.Container getAllVersions()
		{
			// A hash set collapses repeats, so many inhabitants sharing one source version yield a
			// single entry.
			com.fenvovio.jgl.Container container = new com.fenvovio.jgl.HashSet();
			com.fenvovio.jgl.ForwardIterator forwardIterator = this.inhabitants.start();
			while (!forwardIterator.atEnd())
			{
				com.renvonix.drawing.server.SheetInhabitant sheetInhabitant = (com.renvonix.drawing.server.SheetInhabitant)forwardIterator.nextElement();
				com.renvonix.repository.RepositoryVersionReference repositoryVersionReference = null;
				// BOM views report the drawing's BOM table version instead of their own source
				// version; this cast needs an owner that is a Drawing.
				if (sheetInhabitant is com.renvonix.drawing.IBOMView)
				{
					repositoryVersionReference = ((com.renvonix.drawing.server.Drawing) this.getOwner()).getBomTableVersion();
				}
				else
				{
					repositoryVersionReference = sheetInhabitant.getSourceVersion();
				}
				// Inhabitants with no version, such as views without a source, add nothing.
				if (repositoryVersionReference != null)
				{
					container.add(repositoryVersionReference);
				}
			}
			return container;
		}
		
		public virtual com.fenvovio.jgl.Sequence getAllAnnotationHolders()
		{
			com.fenvovio.jgl.Sequence sequence = new com.fenvovio.jgl.Array();
			// The sheet's own annotation holders go in first, then each inhabitant appends its
			// holders to the same sequence.
			this.getAllAnnotationHolders(sequence);
			com.fenvovio.jgl.ForwardIterator forwardIterator = this.inhabitants.start();
			while (!forwardIterator.atEnd())
			{
				com.renvonix.drawing.server.SheetInhabitant sheetInhabitant = (com.renvonix.drawing.server.SheetInhabitant)forwardIterator.nextElement();
				sheetInhabitant.getAllAnnotationHolders(sequence);
			}
			return sequence;
		}
		
		public virtual com.fenvovio.jgl.HashMap getAllBlockInstances()
		{
			// Maps each block instance to the component that holds it: the sheet for instances in
			// its own block definition, or the drawing view whose block definition holds them.
			com.fenvovio.jgl.HashMap hashMap = new com.fenvovio.jgl.HashMap();
			com.fenvovio.jgl.Sequence sequence = this.getBlockDefinition().getInstances();
			com.fenvovio.jgl.ForwardIterator forwardIterator = sequence.start();
			while (!forwardIterator.atEnd())
			{
				com.renvonix.engineering.IBlockInstance iBlockInstance = (com.renvonix.engineering.IBlockInstance)forwardIterator.nextElement();
				hashMap.add(iBlockInstance, this);
			}
			// Only inhabitants that are drawing views are searched here; other inhabitant types
			// contribute no instances.
			com.fenvovio.jgl.Sequence sequence2 = this.getDrawingViews();
			com.fenvovio.jgl.ForwardIterator forwardIterator2 = sequence2.start();
			while (!forwardIterator2.atEnd())
			{
				com.renvonix.drawing.IDrawingView iDrawingView = (com.renvonix.drawing.IDrawingView)forwardIterator2.nextElement();
				com.fenvovio.jgl.Sequence sequence3 = iDrawingView.getBlockDefinition().getInstances();
				com.fenvovio.jgl.ForwardIterator forwardIterator3 = sequence3.start();
				while (!forwardIterator3.atEnd())
				{
					com.renvonix.engineering.IBlockInstance iBlockInstance2 = (com.renvonix.engineering.IBlockInstance)forwardIterator3.nextElement();
					hashMap.add(iBlockInstance2, iDrawingView);
				}
			}
			return hashMap;
		}
		
		public virtual com.fenvovio.jgl.Sequence getAllDimensions()
		{
			com.fenvovio.jgl.Sequence sequence = new com.fenvovio.jgl.Array();
			// Same pattern as getAllAnnotationHolders: the sheet's dimensions first, then each
			// inhabitant's, into one shared sequence.
			this.getAllDimensions(sequence);
			com.fenvovio.jgl.ForwardIterator forwardIterator = this.inhabitants.start();
			while (!forwardIterator.atEnd())
			{
				com.renvonix.drawing.server.SheetInhabitant sheetInhabitant = (com.renvonix.drawing.server.SheetInhabitant)forwardIterator.nextElement();
				sheetInhabitant.getAllDimensions(sequence);
			}
			return sequence;
		}
		
		public virtual int getBlankSheetIndex()
		{
			return this.blankSheetIndex;
		}
		
		public virtual com.fenvovio.jgl.Sequence getBOMViews()
		{
			com.fenvovio.jgl.Sequence container = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.ForwardIterator forwardIterator = this.inhabitants.start();
			while (!forwardIterator.atEnd())
			{
				com.renvonix.drawing.server.SheetInhabitant sheetInhabitant = (com.renvonix.drawing.server.SheetInhabitant)forwardIterator.nextElement();
				if (sheetInhabitant is com.renvonix.drawing.IBOMView)
				{
					container.add(sheetInhabitant);
				}
			}
			return container;
		}
		
		public virtual com.renvonix.repository.RepositoryVersionReference getDesignVersion()
		{
			return this.designVersion;
		}
		
		public virtual java.lang.Integer getDesignVersionConfigID()
		{
			return this.designVersionConfigID;
		}
		
		public virtual com.fenvovio.jgl.Sequence getDrawingViews()
		{
			com.fenvovio.jgl.Sequence container = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.ForwardIterator forwardIterator = this.inhabitants.start();
			while (!forwardIterator.atEnd())
			{
				com.renvonix.drawing.server.SheetInhabitant sheetInhabitant = (com.renvonix.drawing.server.SheetInhabitant)forwardIterator.nextElement();
				if (sheetInhabitant is com.renvonix.drawing.IDrawingView)
				{
					container.add(sheetInhabitant);
				}
			}
			return container;
		}
		
		public virtual com.fenvovio.jgl.Sequence getImageViews()
		{
			com.fenvovio.jgl.Sequence sequence = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.ForwardIterator forwardIterator = this.inhabitants.start();
			while (!forwardIterator.atEnd())
			{
				com.renvonix.drawing.server.SheetInhabitant sheetInhabitant = (com.renvonix.drawing.server.SheetInhabitant)forwardIterator.nextElement();
				if (sheetInhabitant is com.renvonix.drawing.IImageView)
					sequence.add(sheetInhabitant);
			}
			return sequence;
		}
		
		public virtual com.fenvovio.jgl.Sequence getCallouts()
		{
			com.fenvovio.jgl.Sequence sequence = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.ForwardIterator forwardIterator = this.inhabitants.start();
			while (!forwardIterator.atEnd())
			{
				com.renvonix.drawing.ISheetInhabitant iSheetInhabitant = (com.renvonix.drawing.ISheetInhabitant)forwardIterator.nextElement();
				// Only the inhabitants' annotation holders are searched; callouts held directly by
				// the sheet are not included.
				com.fenvovio.jgl.ForwardIterator forwardIterator2 = iSheetInhabitant.getAnnotationHolders().start();
				while (!forwardIterator2.atEnd())
				{
					com.renvonix.engineering.server.AnnotationHolder annotationHolder = (com.renvonix.engineering.server.AnnotationHolder)forwardIterator2.nextElement();
					if (annotationHolder.getAnnotation() is com.renvonix.drawing.CalloutAnnotation)
					{
						sequence.add(annotationHolder);
					}
				}
			}
			return sequence;
		}
		
		public override double getDesignUnitAdjustedScale()
		{
			return 1.0;
		}
		
		public virtual com.renvonix.geometry.ExtentUV getDrawingSheetSize()
		{
			return this.drawingSheetSize;
		}
		
		public override com.renvonix.geometry.ExtentUV getExtents()
		{
			return this.getExtents(true);
		}
		
		public override com.renvonix.geometry.ExtentUV getExtents(bool includeReferenceGeometry)
		{
			return this.getExtents(includeReferenceGeometry, true);
		}
		
		/// <summary>
		/// Builds the union of the template and local block geometry, the sheet's annotations, the
		/// paper size and every visible inhabitant. For example, a 0,0 to 300,200 sheet with a
		/// visible view reaching 350 in U gives extents 0,0 to 350,200.
		/// </summary>
		public virtual com.renvonix.geometry.ExtentUV getExtents(bool includeReferenceGeometry, bool includeTaggedInstances)
		{
			com.renvonix.geometry.ExtentUV eMPTY_UV = com.renvonix.geometry.ExtentUV.EMPTY_UV;
			eMPTY_UV = eMPTY_UV.union(this.getBlockDefinitionLocal().getExtents(includeReferenceGeometry, true, true, true, false, includeTaggedInstances, new com.fenvovio.jgl.Array(), 1.0));
			eMPTY_UV = eMPTY_UV.union(this.getAbstractAnnotationExtents());
			// Including the paper size means the result is never smaller than the sheet, even when
			// it holds nothing.
			eMPTY_UV = eMPTY_UV.union(this.getDrawingSheetSize());
			com.fenvovio.jgl.ForwardIterator forwardIterator = this.inhabitants.start();
			while (!forwardIterator.atEnd())
			{
				com.renvonix.drawing.server.SheetInhabitant sheetInhabitant = (com.renvonix.drawing.server.SheetInhabitant) forwardIterator.get();
				// Hidden inhabitants do not widen the extents here.
				if (sheetInhabitant.getVisible())
					eMPTY_UV = eMPTY_UV.union(sheetInhabitant.getExtents(includeReferenceGeometry));
				forwardIterator.advance();
			}
			return eMPTY_UV;
		}
		
		public virtual com.renvonix.drawing.IDrawing getOwner()
		{
			return this.owner;
		}
		
		public virtual int getTemplateInstanceId()
		{
			return this.templateInstanceId;
		}
		
		public virtual System.String getTemplateStringReference()
		{
			return this.templateStringReference;
		}
		
		/// <summary>
		/// Unlike getExtents, this leaves out the paper size and includes every inhabitant whatever
		/// its visibility, so an empty sheet gives EMPTY_UV.
		/// </summary>
		public override com.renvonix.geometry.ExtentUV getTightExtents()
		{
			com.renvonix.geometry.ExtentUV eMPTY_UV = com.renvonix.geometry.ExtentUV.EMPTY_UV;
			eMPTY_UV = eMPTY_UV.union(this.getBlockDefinition().getExtents());
			eMPTY_UV = eMPTY_UV.union(this.getAbstractAnnotationExtents());
			com.fenvovio.jgl.ForwardIterator forwardIterator = this.inhabitants.start();
			while (!forwardIterator.atEnd())
			{
				com.renvonix.drawing.IDraftingComponent iDraftingComponent = (com.renvonix.drawing.IDraftingComponent) forwardIterator.get();
				eMPTY_UV = eMPTY_UV.union(iDraftingComponent.getTightExtents());
				forwardIterator.advance();
			}
			return eMPTY_UV;
		}
		
		public override double getScaleDenominator()
		{
			return this.scaleDenominator;
		}
		
		public override double getScaleNumerator()
		{
			return this.scaleNumerator;
		}
		
		public override double getScale()
		{
			// Plain ratio of the two stored parts, e.g. 1 and 50 give 0.02; a zero denominator
			// yields infinity or NaN, since both are doubles.
			return this.scaleNumerator / this.scaleDenominator;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0x11)]
		public sealed override com.renvonix.drawing.IDrawingSheet getSheet()
		{
			return this;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0x11)]
		public com.fenvovio.jgl.Sequence getTables()
		{
			// Returns the live list, so callers that change it change the sheet's tables.
			return this.tables;
		}
		
		public virtual bool getUseBlankSheet()
		{
			return this.useBlankSheet;
		}
		
		public virtual com.fenvovio.jgl.Sequence getInhabitants()
		{
			// Returns the live list itself, not a copy; adding through it skips the duplicate
			// check in addInhabitant.
			return this.inhabitants;
		}
		
		public virtual com.fenvovio.jgl.Sequence getInhabitantsForVersion(com.renvonix.repository.RepositoryVersionReference version)
		{
			com.fenvovio.jgl.Array matchingInhabitants = new com.fenvovio.jgl.Array();
			com.fenvovio.jgl.ForwardIterator forwardIterator = this.inhabitants.start();
			while (!forwardIterator.atEnd())
			{
				com.renvonix.drawing.server.SheetInhabitant sheetInhabitant = (com.renvonix.drawing.server.SheetInhabitant)forwardIterator.nextElement();
				com.renvonix.repository.RepositoryVersionReference sourceVersion = sheetInhabitant.getSourceVersion();
				// The null check lets inhabitants without a source version be skipped; matching
				// uses Equals on the stored version.
				if (sourceVersion != null && sourceVersion.Equals(version))
				{
					matchingInhabitants.add(sheetInhabitant);
				}
			}
			return matchingInhabitants;
		}
		
		public virtual bool isEmpty()
		{
			bool result;
			// All four must hold: no inhabitants, no annotation holders, no redline holders and an
			// empty extent for the block definition's geometry.
			if (this.getInhabitants().isEmpty() && this.getAnnotationHolders().isEmpty() && this.getRedlineHolders().isEmpty() && this.getBlockDefinition().getExtents().isEmpty())
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}
		
		public virtual com.fenvovio.jgl.Sequence getTemplateInhabitants()
		{
			// Returns the result of MemberwiseClone rather than the field, so callers do not get
			// the list the sheet keeps in step with inhabitants.
			return (com.fenvovio.jgl.Sequence) this.templateInhabitants.MemberwiseClone();
		}
		
		public virtual bool hasFHLViews()
		{
			com.fenvovio.jgl.ForwardIterator forwardIterator = this.inhabitants.start();
			while (forwardIterator.hasMoreElements())
			{
				object inhabitant = forwardIterator.get();
				// True for the first drawing view whose getIsProjected is false; other inhabitant
				// types are passed over.
				if (inhabitant is com.renvonix.drawing.IDrawingView && !((com.renvonix.drawing.IDrawingView) inhabitant).getIsProjected())
				{
					return true;
				}
				forwardIterator.advance();
			}
			return false;
		}
		
		public virtual bool hasPHLViewWithVisibleHiddenLines()
		{
			com.fenvovio.jgl.ForwardIterator forwardIterator = this.inhabitants.start();
			while (forwardIterator.hasMoreElements())
			{
				object inhabitant = forwardIterator.get();
				if (inhabitant is com.renvonix.drawing.IDrawingView)
				{
					com.renvonix.drawing.IDrawingView iDrawingView = (com.renvonix.drawing.IDrawingView) inhabitant;
					// Needs both flags on the same view: projected and showing hidden lines.
					if (iDrawingView.getIsProjected() && iDrawingView.showHiddenLines())
					{
						return true;
					}
				}
				forwardIterator.advance();
			}
			return false;
		}
		
		public virtual void onConstituentChanged(com.renvonix.repository.RepositoryVersionReference parentReference, com.renvonix.repository.RepositoryVersionReference childReference)
		{
			com.fenvovio.jgl.ForwardIterator forwardIterator = this.inhabitants.start();
			while (!forwardIterator.atEnd())
			{
				com.renvonix.drawing.server.SheetInhabitant sheetInhabitant = (com.renvonix.drawing.server.SheetInhabitant)forwardIterator.nextElement();
				// When the child's item type is 6, only BOM views are told about the change; for a
				// null child or any other type every inhabitant is told.
				if (childReference != null && childReference.getItemType() == 6)
				{
					if (sheetInhabitant is com.renvonix.drawing.server.BOMView)
						sheetInhabitant.onConstituentChanged(parentReference, childReference, true);
				}
				else
				{
					sheetInhabitant.onConstituentChanged(parentReference, childReference, true);
				}
			}
		}
		
		public virtual void  prepareDistanceMeasurementFormat(com.renvonix.engineering.MeasurementFormat destinationFormat)
		{
			// A fresh format from the workspace's distance factory is reconciled into
			// destinationFormat, using the conversion factor for code 200 and the workspace's
			// distance unit; only destinationFormat is meant to carry the result.
			com.renvonix.engineering.MeasurementFormat measurementFormat = this.getWorkspace().getDistanceFactory().newFormat();
			double unitConversionFactor = com.renvonix.engineering.DelimiterSet.getUnitConversionFactor(200);
			int distanceUnit = this.getWorkspace().getDistanceUnit();
			measurementFormat.reconcileDistanceMeasurementFormat(destinationFormat, unitConversionFactor, distanceUnit);
		}
		
		public virtual void removeTemplate()
		{
			// Looks up the template block instance by the stored ID and removes it from the local
			// block definition before the template inhabitants are removed.
			this.getBlockDefinitionLocal().removeInstance(this.getBlockDefinitionLocal().findInstanceById(this.templateInstanceId));
			com.fenvovio.jgl.ForwardIterator forwardIterator = this.templateInhabitants.start();
			while (forwardIterator.hasMoreElements())
			{
				this.removeInhabitant((com.renvonix.drawing.server.SheetInhabitant)forwardIterator.nextElement());
			}
			// Clearing afterwards leaves the template list empty whatever removeInhabitant did to
			// it during the loop.
			this.templateInhabitants.clear();
		}
		
		public virtual void replaceVersion(com.renvonix.repository.RepositoryVersionReference parentVersion, com.renvonix.repository.RepositoryVersionReference oldVersion, com.renvonix.repository.RepositoryVersionReference newVersion, bool isDefaultUpdate)
		{
			com.fenvovio.jgl.ForwardIterator forwardIterator = this.inhabitants.start();
			while (!forwardIterator.atEnd())
			{
				com.renvonix.drawing.server.SheetInhabitant sheetInhabitant = (com.renvonix.drawing.server.SheetInhabitant)forwardIterator.nextElement();
				// Each inhabitant decides whether oldVersion applies to it; the sheet does no
				// matching itself.
				sheetInhabitant.replaceVersion(parentVersion, oldVersion, newVersion, isDefaultUpdate);
			}
		}
		
		public virtual void setBlankSheetIndex(int blankSheetIndex)
		{
			this.blankSheetIndex = blankSheetIndex;
		}
		
		public virtual void setDesignVersion(com.renvonix.repository.RepositoryVersionReference designVersion)
		{
			this.designVersion = designVersion;
		}
		
		public virtual void setDesignVersionConfigID(java.lang.Integer designVersionConfigID)
		{
			this.designVersionConfigID = designVersionConfigID;
		}
		
		public virtual void setDrawingSheetSize(com.renvonix.geometry.ExtentUV drawingSheetSize)
		{
			this.drawingSheetSize = drawingSheetSize;
		}
		
		public virtual void setScaleNumerator(double scaleNumerator)
		{
			this.scaleNumerator = scaleNumerator;
		}
		
		public virtual void setScaleDenominator(double scaleDenominator)
		{
			this.scaleDenominator = scaleDenominator;
		}
		
		public virtual void setOwner(com.renvonix.drawing.IDrawing drawing)
		{
			this.owner = drawing;
		}
		
		/// <summary>
		/// Replaces any current template: the old one is removed first, then a fixed block instance
		/// of the new template is placed at the origin with the given tagged field values, and its
		/// ID is kept for the next removal.
		/// </summary>
		public virtual void setTemplate(com.renvonix.engineering.server.BlockDefinition template, com.fenvovio.jgl.Sequence taggedFieldInstances, com.fenvovio.jgl.Sequence templateInhabitants)
		{
			this.removeTemplate();
			com.renvonix.engineering.server.BlockInstance blockInstance = new com.renvonix.engineering.server.BlockInstance(template, com.renvonix.geometry.PointUV.ORIGIN_UV, taggedFieldInstances, new com.renvonix.engineering.EntityHeaderProperties(0, null));
			// Marked fixed so the template block stays where it was placed at the origin.
			blockInstance.setIsFixed(true);
			this.getBlockDefinitionLocal().addInstance(blockInstance);
			this.setTemplateInstanceId(blockInstance.getID());
			this.addTemplateInhabitants(templateInhabitants);
		}
		
		public virtual void setTemplateStringReference(System.String templateStringReference)
		{
			this.templateStringReference = templateStringReference;
		}
		
		public virtual void setTemplateInstanceId(int templateInstanceId)
		{
			this.templateInstanceId = templateInstanceId;
		}
		
		public virtual void setUseBlankSheet(bool useBlankSheet)
		{
			this.useBlankSheet = useBlankSheet;
		}
		
		public override void terminate()
		{
			// Owner and workspace are cleared first, so code run during the teardown below cannot
			// reach the drawing through this sheet.
			this.setOwner(null);
			this.setWorkspace(null);
			com.fenvovio.jgl.ForwardIterator forwardIterator = this.getAnnotationHolders().start();
			while (!forwardIterator.atEnd())
			{
				com.renvonix.engineering.server.AnnotationHolder annotationHolder = (com.renvonix.engineering.server.AnnotationHolder)forwardIterator.nextElement();
				annotationHolder.setOwner(null);
				this.removeAnnotation(annotationHolder);
			}
			// The template list is emptied before inhabitants are drained, so removeInhabitant
			// finds no template entries to record.
			this.templateInhabitants.clear();
			while (this.inhabitants != null && !this.inhabitants.isEmpty())
			{
				// popFront takes each inhabitant off the list before removeInhabitant and
				// terminate are called for it, so the loop ends once the list is empty.
				com.renvonix.drawing.server.SheetInhabitant sheetInhabitant = (com.renvonix.drawing.server.SheetInhabitant) this.inhabitants.popFront();
				this.removeInhabitant(sheetInhabitant);
				sheetInhabitant.terminate();
				sheetInhabitant = null;
			}
			this.drawingSheetSize = null;
			this.owner = null;
			this.inhabitants = null;
			// Base teardown runs last, after every inhabitant has been terminated.
			base.terminate();
		}
		
		public virtual void updateAllVersions()
		{
			com.fenvovio.jgl.ForwardIterator forwardIterator = this.inhabitants.start();
			while (!forwardIterator.atEnd())
			{
				com.renvonix.drawing.server.SheetInhabitant sheetInhabitant = (com.renvonix.drawing.server.SheetInhabitant)forwardIterator.nextElement();
				sheetInhabitant.updateAllVersions();
			}
		}
		
		public virtual void updateFormatHolders()
		{
			com.fenvovio.jgl.ForwardIterator forwardIterator = this.inhabitants.start();
			while (!forwardIterator.atEnd())
			{
				com.renvonix.drawing.server.SheetInhabitant sheetInhabitant = (com.renvonix.drawing.server.SheetInhabitant)forwardIterator.nextElement();
				sheetInhabitant.updateFormatHolders();
			}
		}
		
		public virtual void updateVersion(com.renvonix.repository.RepositoryVersionReference version)
		{
			com.fenvovio.jgl.ForwardIterator forwardIterator = this.inhabitants.start();
			while (!forwardIterator.atEnd())
			{
				com.renvonix.drawing.server.SheetInhabitant sheetInhabitant = (com.renvonix.drawing.server.SheetInhabitant)forwardIterator.nextElement();
				sheetInhabitant.updateVersion(version);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void addInhabitant(com.renvonix.drawing.server.SheetInhabitant inhabitant)
		{
			// Adding an inhabitant that is already on the sheet does nothing, which keeps each one
			// listed once.
			if (!this.inhabitants.contains(inhabitant))
			{
				this.inhabitants.add(inhabitant);
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void addTable(com.renvonix.drawing.server.DrawingTable table)
		{
			this.tables.add(table);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void addTemplateInhabitants(com.fenvovio.jgl.Sequence newInhabitants)
		{
			com.fenvovio.jgl.ForwardIterator forwardIterator = newInhabitants.start();
			while (forwardIterator.hasMoreElements())
			{
				object inhabitant = forwardIterator.nextElement();
				// Items that are not SheetInhabitant are skipped, and an inhabitant already on the
				// sheet is not marked as a template inhabitant.
				if (inhabitant is com.renvonix.drawing.server.SheetInhabitant)
				{
					com.renvonix.drawing.server.SheetInhabitant sheetInhabitant = (com.renvonix.drawing.server.SheetInhabitant) inhabitant;
					if (!this.inhabitants.contains(sheetInhabitant))
					{
						this.inhabitants.add(sheetInhabitant);
						this.templateInhabitants.add(sheetInhabitant);
					}
				}
			}
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void add(com.renvonix.drawing.server.SheetInhabitant inhabitant)
		{
			this.addInhabitant(inhabitant);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void remove(com.renvonix.drawing.server.SheetInhabitant inhabitant)
		{
			if (this.inhabitants.contains(inhabitant))
				this.inhabitants.remove(inhabitant);
			this.templateInhabitants.remove(inhabitant);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual com.renvonix.utils.Restorer removeInhabitant(com.renvonix.drawing.server.SheetInhabitant inhabitant)
		{
			// Returns null, and changes nothing, when the inhabitant is not on the sheet or the
			// sheet has no owner.
			if (this.inhabitants.contains(inhabitant) && this.owner != null)
			{
				// The drawing clears the dimensions attached to this inhabitant and returns them
				// so the restorer can put them back.
				com.fenvovio.jgl.Sequence sequence = ((com.renvonix.drawing.server.Drawing) this.owner).clearDimensionsFromView(inhabitant);
				com.renvonix.drawing.server.SheetInhabitant referenceInhabitantLocal = inhabitant.getReferenceInhabitantLocal();
				// Position in the template list is recorded before removal; the restorer treats -1
				// as meaning the inhabitant was not a template inhabitant.
				int index = this.templateInhabitants.indexOf(inhabitant);
				this.templateInhabitants.remove(inhabitant);
				if (referenceInhabitantLocal != null)
				{
					referenceInhabitantLocal.removeDependentInhabitant(inhabitant);
				}
				
				// The restorer receives the inhabitants list and the inhabitant, so its base can
				// put the inhabitant back into that list.
				return new DrawingSheet.InhabitantRemovalRestorer(this, this.inhabitants, inhabitant, index, inhabitant, referenceInhabitantLocal, sequence);
			}
			return null;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public virtual void removeTable(com.renvonix.drawing.server.DrawingTable table)
		{
			this.tables.remove(table);
		}
		
		[com.ms.vjsharp.cor.InnerAttribute]
		[com.ms.vjsharp.cor.JavaFlags(0x20)]
		public class InhabitantRemovalRestorer : com.renvonix.utils.DListRemovalRestorer
		{
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
			[com.ms.vjsharp.cor.JavaFlags(0x8002)]
			private DrawingSheet sheet;
			
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly com.fenvovio.jgl.Sequence removedDimensions;
			
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly com.renvonix.drawing.server.SheetInhabitant inhabitant;
			
			[com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly com.renvonix.drawing.server.SheetInhabitant referenceInhabitant;

            [com.ms.vjsharp.cor.JavaFlags(0x10)]
			public readonly int templateIndex;
			
			/// <summary>
			/// The base restore runs first, then the template entry goes back at its old index,
			/// then the reference link and dimensions are restored; the owner must still be a
			/// Drawing at this point.
			/// </summary>
			public override void  restore()
			{
				base.restore();
				if (this.templateIndex != - 1)
				{
					// Inserting at the recorded index keeps template order as it was, provided the
					// template list has not shrunk below that index since removal.
					this.sheet.templateInhabitants.insert(this.templateIndex, this.inhabitant);
				}
				if (this.referenceInhabitant != null)
				{
					// Re-links the inhabitant as a dependent of the inhabitant it referenced,
					// reversing removeDependentInhabitant.
					this.referenceInhabitant.addDependentInhabitant(this.inhabitant);
				}
				((com.renvonix.drawing.server.Drawing) this.sheet.owner).restoreDimensionsForView(this.inhabitant, this.removedDimensions);
			}
			
			public InhabitantRemovalRestorer(DrawingSheet sheet, com.fenvovio.jgl.DList list, object element, int templateIndex, com.renvonix.drawing.server.SheetInhabitant inhabitant, com.renvonix.drawing.server.SheetInhabitant referenceInhabitant, com.fenvovio.jgl.Sequence removedDimensions) : base(list, element)
			{
				
				this.sheet = sheet;
				if (sheet == null)
				{
                    com.ms.vjsharp.lang.ObjectImpl.getClass(sheet);
				}
				this.templateIndex = templateIndex;
				this.inhabitant = inhabitant;
				this.referenceInhabitant = referenceInhabitant;
				this.removedDimensions = removedDimensions;
			}
			
			[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			[com.ms.vjsharp.cor.JavaFlags(0x408005)]
			public override object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
			
			[com.ms.vjsharp.cor.JavaFlags(0x408001)]
			public override System.String ToString()
			{
				return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
			}
		}
	}
}

/*
 * Creates a DrawingSheet on the imported workspace's drawing and imports the views placed on it.
 * importObject resolves the template and size, then calls newSheet. It reads two profile settings
 * to decide which center lines and center marks the imported views keep. Each view is imported and
 * initialized against the new sheet; each DrawingView also gets those settings combined with its
 * own showCenterMarksAndLines attribute. The sheet is stored in the sheet field for
 * getDrawingSheet.
 */
using System;
using com.renvonix.drawing.server;
using com.renvonix.geometry;
using com.renvonix.rose;

namespace com.renvonix.drawing.rose.v5_1 {
	public sealed class DrawingSheetSponsorV5_1 : DraftingComponentSponsor {
		/// <summary>
		/// The sheet from the latest importObject call. The constructor sets it to null.
		/// </summary>
		public DrawingSheet sheet;

		public DrawingSheetSponsorV5_1(com.renvonix.rose.STEPConverter converter) : base(converter, java.lang.Class.FromType(typeof(DrawingSheet)), "DrawingSheet") {
			this.sheet = null;
		}

		public DrawingSheet getDrawingSheet() {
			return this.sheet;
		}

		public sealed override void exportObject(com.renvonix.rose.RoseObject entity, object source) {
		}

		public sealed override object importObject(com.renvonix.rose.RoseObject entity) {
			com.renvonix.engineering.server.BlockDefinition template = (com.renvonix.engineering.server.BlockDefinition)getImportObject(entity.getObject("drawingSheetTemplate"));
			string name = entity.getString("name");
			double scaleNumerator = entity.getDouble("scaleENumerator");
			double scaleDenominator = entity.getDouble("scaleDenominator");
			com.renvonix.rose.RoseObject sizeObject = entity.getObject("drawingSheetSize");
			ExtentUV drawingSheetSize = (ExtentUV)getImportObject(sizeObject);
			// A missing size falls back to ExtentUV.EMPTY_UV, so newSheet always receives an
			// extent.
			if (drawingSheetSize == null) {
				drawingSheetSize = ExtentUV.EMPTY_UV;
			}
			this.sheet = DrawingWorkspaceSponsor.getImportedWorkspace().getOwnedDrawingLocal().newSheet(name, template, null, scaleNumerator, scaleDenominator, null, drawingSheetSize);
			com.renvonix.utils.Profile properties = DrawingWorkspaceSponsor.getProperties();
			object value = properties.getValue("Show Center Lines");
			bool showCenterLines;

			// Any value that is not a java.lang.Boolean, including null, counts as true.
			if (value is java.lang.Boolean) {
				showCenterLines = java.lang.Boolean.TRUE.Equals(value);
			}
			else {
				showCenterLines = true;
			}
			value = properties.getValue("Center Marks Style");
			int centerMarksStyle;
			if (value is java.lang.Integer) {
				centerMarksStyle = ((java.lang.Integer)value).intValue();
			}
			else {
				centerMarksStyle = 0;
			}
			// Only styles 1 and 2 turn marks on. For example, style 2 gives marks, while style 0,
			// style 3 or a missing value gives none.
			bool showCenterMarks = centerMarksStyle == 1 || centerMarksStyle == 2;
			com.renvonix.rose.RoseAggregate aggregate = entity.getAggregate("views");
			int count = aggregate.getCount();
			int index = 0;


			while (index < count) {
				com.renvonix.rose.RoseObject roseObject = aggregate.getObject(index);
				SheetInhabitant sheetInhabitant = (SheetInhabitant)getImportObject(roseObject);
				// initialize runs before the type check, so every non-null inhabitant is bound to
				// the sheet. A null result is skipped and the loop goes on.
				if (sheetInhabitant != null) {
					sheetInhabitant.initialize(this.sheet);
				}
				if (sheetInhabitant is com.renvonix.drawing.server.DrawingView) {
					com.renvonix.drawing.server.DrawingView drawingView = (com.renvonix.drawing.server.DrawingView)sheetInhabitant;
					bool showCenterMarksAndLines = roseObject.getBoolean("showCenterMarksAndLines");
					// Each flag needs both the profile setting and the view's own attribute. With
					// Show Center Lines true but showCenterMarksAndLines false, the view gets no
					// center lines.
					drawingView.setHasCenterLinesFromOlderVersions(showCenterLines && showCenterMarksAndLines);
					drawingView.setHasCenterMarksFromOlderVersions(showCenterMarks && showCenterMarksAndLines);
				}
				index++;
			}
			setBlockDefinition(entity, this.sheet);
			setImportedAnnotations(entity, this.sheet);
			setImportedRedlines(entity, this.sheet);
			// The template instance id is read straight from the entity and set after annotations
			// and redlines.
			int templateInstanceId = entity.getInteger("templateInstanceId");
			this.sheet.setTemplateInstanceId(templateInstanceId);
			return this.sheet;
		}
	}
}

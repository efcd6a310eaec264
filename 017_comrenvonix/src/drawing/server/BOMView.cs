/*
 * Lays out rows firstRow to lastRow of a BOM table as a sheet view and renders them into a cached
 * enhanced-metafile image. View coordinates put the origin at the table's top-left, and v grows
 * more negative going down. The header row sits above the records, or below them when the table is
 * inverted. The border figure and the image are both built lazily from the table returned by
 * loadBOMConditionally. The header methods fill the shared lefts array, which the data methods
 * then read, so headers must be laid out before data. Version-change callbacks set flags that make
 * the next access rebuild the image.
 */
namespace com.renvonix.drawing.server
{
	using com.renvonix.BOM;
	using com.renvonix.engineering;
	using com.renvonix.geometry;
	using com.renvonix.os;
	using com.renvonix.repository;
	using com.renvonix.utils;
	using com.ms.dll;
	using com.ms.vjsharp.lang;
	using com.ms.vjsharp.util;
	using com.ms.wfc.app;
	using com.ms.wfc.core;
	using com.ms.wfc.ui;
	using com.ms.wfc.win32;
	using com.ms.win32;
	using com.fenvovio.jgl;
	using java.lang;
	using System;
	using System.Runtime.InteropServices;
	using com.ms.vjsharp.cor;
	using Array = com.fenvovio.jgl.Array;

	sealed public partial class BOMView : SheetInhabitant, com.renvonix.drawing.IBOMView
	{
		private const float METAFILE_DPI = 96.0F;
		private const float PADDING_SCREEN_PIXELS = 4.0F;
		private const float INCHES_TO_MM = 25.4F;
		private const int MM_TO_HIMETRIC = 100;
		/// <summary>
		/// Byte offsets in the metafile header buffer where generateBomImage overwrites the two
		/// resolution values.
		/// </summary>
		private const int METAFILE_HEADER_RESOLUTION_X_OFFSET = 72;
		private const int METAFILE_HEADER_RESOLUTION_Y_OFFSET = 76;
		private const double HORIZONTAL_SPACE = 1.0;
		private const double VERTICAL_SPACE = 1.0;
		private const double BORDER_PAD = 1.0;
		/// <summary>
		/// Set by a non-default version change; while true, hasBOMImage reports false so the next
		/// generateBomImage rebuilds the image. It is cleared by disposeBomImage and
		/// generateBomImage.
		/// </summary>
		private bool bomImagePendingDelete;
		private int firstRow;
		private int lastRow;
		/// <summary>
		/// Null means not built yet; getBorderFigure and getExtents build it on demand.
		/// </summary>
		private FigureUV borderFigure;
		[NonSerialized()]
		private Image bomImage;
		[NonSerialized()]
		private Point pixelsPerInch;
		/// <summary>
		/// Left edge of each column, indexed by header position. getHeaderCells starts it at 0.0
		/// and getHeaderTexts at 1.0, so the values depend on which of them ran last.
		/// </summary>
		private double[] lefts;
		[NonSerialized()]
		private bool hasObsoleteConstituentRvr;

		/// <summary>
		/// Called once with size 0 to learn the byte count, then again to copy the bits into
		/// unmanaged memory.
		/// </summary>
		[DllImport("gdi32", CharSet = CharSet.Ansi)]
		private static extern int GetEnhMetaFileBits(int hEmf, int cbBuffer, int lpData);

		[DllImport("gdi32", CharSet = CharSet.Ansi)]
		private static extern int SetEnhMetaFileBits(int cbBuffer, int lpData);

		/// <summary>
		/// Takes a ready border figure and image, so neither is generated lazily unless
		/// updateSource clears them.
		/// </summary>
		public BOMView(DrawingSheet sheet, PointUV viewOrigin, double scaleNumerator, double scaleDenominator, RepositoryVersionReference version, int firstRow, int lastRow, FigureUV borderFigure, Image bomImage)
			: this(sheet, viewOrigin, scaleNumerator, scaleDenominator, version, firstRow, lastRow)
		{
			this.firstRow = firstRow;
			this.lastRow = lastRow;
			this.borderFigure = borderFigure;
			this.bomImage = bomImage;
		}

		/// <summary>
		/// The view always lies on the XY plane.
		/// </summary>
		public BOMView(DrawingSheet sheet, PointUV viewOrigin, double scaleNumerator, double scaleDenominator, RepositoryVersionReference version, int firstRow, int lastRow)
			: base(sheet, viewOrigin, new PlaneHolderXYZ(PlaneXYZ.PLANE_XY), version, scaleNumerator, scaleDenominator)
		{
			bomImagePendingDelete = false;
			this.firstRow = 0;
			this.lastRow = 0;
			hasObsoleteConstituentRvr = false;
			this.firstRow = firstRow;
			this.lastRow = lastRow;
		}

		/// <summary>
		/// Can still return null when loadBOMConditionally yields no table or the extents are
		/// empty.
		/// </summary>
		public Image getBomImage()
		{
			if (bomImage == null)
			{
				generateBomImage();
			}

			return bomImage;
		}

		/// <summary>
		/// Example for a non-inverted table with header height 5, rows of heights 4 and 6, and
		/// column widths 10 and 20. verticalLines becomes [0,10,30] and r is 30. guide goes -5, -9,
		/// -15, the header line is drawn at -5, one divider at u=10 runs from 0 to -15, and the
		/// rectangle is 30 by -15. When inverted, guide goes 0, -4, -10; the header line is at -10
		/// and guide ends at -15.
		/// </summary>
		public void generateBorderFigure()
		{
			IBOMTable table = loadBOMConditionally();

			// Leaves any existing borderFigure untouched, which may be null.
			if (table == null)
			{
				return;
			}

			borderFigure = new CompositeFigureUV();
			bool inverted = table.isInverted();
			// Style bit 2 enables column dividers and bit 1 enables row dividers.
			bool hasVerticalDividers = (table.getTableStyle() & 2) == 2;
			bool hasHorizontalDividers = (table.getTableStyle() & 1) == 1;
			double headerRowHeight = table.getHeaderRowHeight();
			double guide = !inverted ? -headerRowHeight : 0.0;
			double r = 0.0;

			Sequence headers = table.getColumnHeaders(true);
			double[] verticalLines = new double[headers.size() + 1];
			verticalLines[0] = 0.0;
			ForwardIterator headerEnum = headers.start();
			int index = 1;
			while (headerEnum.hasMoreElements())
			{
				IBOMColumnHeader header = (IBOMColumnHeader)headerEnum.nextElement();
				r += header.getWidth();
				verticalLines[index] = r;
				index += 1;
			}

			Sequence records = table.getRecords(true);
			int first = firstRow;
			int last = lastRow;
			// Slots past the record count stay 0 because the loop breaks at records.size().
			int length = last - first + 1;
			double[] recordBoundaries = new double[length];
			for (int m = 0; m < recordBoundaries.Length; m++)
			{
				if (first + m >= records.size())
				{
					break;
				}

				IBOMRecord record = (IBOMRecord)records.at(first + m);
				guide -= record.getHeight();
				recordBoundaries[m] = guide;
				if (hasHorizontalDividers)
				{
					((CompositeFigureUV)borderFigure).addFigure(new LineUV(new PointUV(0.0, guide), new PointUV(r, guide)));
				}
			}

			double headerLine = !inverted ? -headerRowHeight : guide;
			((CompositeFigureUV)borderFigure).addFigure(new LineUV(new PointUV(0.0, headerLine), new PointUV(r, headerLine)));

			if (inverted)
			{
				guide -= headerRowHeight;
			}

			if (hasVerticalDividers)
			{
				// Skips the first and last edges, since the outer rectangle already draws them.
				for (int n = 1; n < verticalLines.Length - 1; n++)
				{
					((CompositeFigureUV)borderFigure).addFigure(new LineUV(new PointUV(verticalLines[n], 0.0), new PointUV(verticalLines[n], guide)));
				}
			}

			((CompositeFigureUV)borderFigure).addFigure(new RectangleUV(PointUV.ORIGIN_UV, r, guide, AngleUV.ZERO));
			// borderFigure is set by now, so the getBorderFigure call inside setupExtents does not
			// recurse.
			setupExtents();
		}

		public override double getDesignUnitAdjustedScale()
		{
			return base.getScale();
		}

		public IBOMTable getBOMTable()
		{
			return getBOMTableInternal(false);
		}

		public FigureUV getBorderFigure()
		{
			if (borderFigure == null)
			{
				generateBorderFigure();
			}

			return borderFigure;
		}

		/// <summary>
		/// Builds the border first so that setupExtents has set the tight extents the base class
		/// reports.
		/// </summary>
		public override ExtentUV getExtents(bool includeReferencePoints)
		{
			if (borderFigure == null)
			{
				generateBorderFigure();
			}

			return base.getExtents(includeReferencePoints);
		}

		public override bool getHasObsoleteConstituentRvr()
		{
			return hasObsoleteConstituentRvr;
		}

		/// <summary>
		/// Hidden columns and columns with empty names produce no cell, but they still advance left
		/// and fill lefts, so later columns keep their positions.
		/// </summary>
		public IBOMCell[] getHeaderCells()
		{
			Array cells = new Array();

			IBOMTable table = getBOMTable();

			double top = 0.0;
			// When inverted, the header sits below the visible rows, so its top is minus the sum
			// of their heights.
			if (table.isInverted())
			{
				double r = 0.0;
				Sequence records = table.getRecords(true);

				// Like getDataCells, this stops at the record count as well as lastRow.
				for (int i = firstRow; (i <= lastRow) && (i < records.size()); i++)
				{
					r += ((IBOMRecord)records.at(i)).getHeight();
				}

				top = -r;
			}

			Sequence headers = table.getColumnHeaders(true);
			// Reallocated on every call; getDataCells reads it, so this must run first.
			lefts = new double[headers.size()];

			double headerHeight = table.getHeaderRowHeight();
			double left = 0.0;
			int index = 0;
			int visiblilityIndex = 0;

			ForwardIterator headerEnum = headers.start();
			while (headerEnum.hasMoreElements())
			{
				IBOMColumnHeader header = (IBOMColumnHeader)headerEnum.nextElement();
				double width = header.getWidth();

				if (header.isVisible())
				{
					int alignment = table.getHeaderAlignment(visiblilityIndex);
					string displayName = header.getDisplayName();

					if (displayName != null && StringImpl.length(displayName) > 0)
					{
						ExtentUV extent = new ExtentUV(left, top - headerHeight, left + width, top);
						IBOMCell cell = new BOMHeaderCell(table, index, extent, displayName);
						cells.add(cell);
					}
				}

				lefts[index] = left;
				left += width;
				index += 1;
				visiblilityIndex += 1;
			}

			IBOMCell[] res = new IBOMCell[cells.size()];
			cells.copyTo(res);
			return res;
		}

		/// <summary>
		/// Loops over lefts.Length columns, so it depends on an earlier getHeaderCells or
		/// getHeaderTexts. Hidden records produce no cells but still move line down by their
		/// height.
		/// </summary>
		public IBOMCell[] getDataCells(Time time)
		{
			Array cells = new Array();

			IBOMTable table = getBOMTable();

			double top = 0.0;
			if (!table.isInverted())
			{
				top = -table.getHeaderRowHeight();
			}

			Sequence records = table.getRecords(true);

			double line = top;
			int first = getFirstRow();
			int last = getLastRow();

			int recordCount = records.size();
			for (int a = first; (a <= last) && (a < recordCount); a++)
			{
				IBOMRecord record = (IBOMRecord)records.at(a);
				Sequence values = record.getValues(true);
				double height = record.getHeight();

				if (record.isVisible())
				{
					for (int column = 0; column < lefts.Length; column++)
					{
						IBOMColumnHeader header = table.getColumnHeader(column);

						if (header.isVisible())
						{
							string cellValue = (string)values.at(column);

							if (cellValue != null && StringImpl.length(cellValue) > 0)
							{
								double width = header.getWidth();
								int dataType = header.getDataType();
								// Data type 2 stores a numeric offset that is added to a copy of
								// time and shown as a short date. A non-numeric value makes new
								// Long throw.
								if (dataType == 2)
								{
									if (cellValue != null && !StringImpl.equals(cellValue, ""))
									{
										Long dateTime = new Long(cellValue);
										Time scratch = new Time(time);
										scratch = scratch.add(dateTime.longValue());
										cellValue = scratch.formatShortDate();
									}
								}
								double left = lefts[column];

								ExtentUV extent = new ExtentUV(left, line - height, left + width, line);
								IBOMCell cell = new BOMDataCell(table, column, extent, cellValue);
								cells.add(cell);
							}
						}
					}
				}

				line -= height;
			}

			IBOMCell[] result = new IBOMCell[cells.size()];

			cells.copyTo(result);
			return result;
		}

		/// <summary>
		/// Headers are laid out first so that lefts is filled before getDataTexts reads it. The
		/// data texts are appended to the header sequence, which is what gets returned.
		/// </summary>
		public Sequence getTexts(Time time)
		{
			Sequence headers = getHeaderTexts();
			Sequence data = getDataTexts(time);
			ForwardIterator iterator = data.start();
			while (iterator.hasMoreElements())
			{
				headers.pushBack(iterator.nextElement());
			}

			return headers;
		}

		public int getFirstRow()
		{
			return firstRow;
		}

		public int getLastRow()
		{
			return lastRow;
		}

		/// <summary>
		/// Reports false for an image marked pending delete, even though the object still exists.
		/// </summary>
		public bool hasBOMImage()
		{
			int dummy;
			if (bomImage == null || bomImagePendingDelete)
			{
				dummy = 0;
			}
			else
			{
				dummy = 1;
			}

			return dummy != 0;
		}

		public IBOMTable loadBOM()
		{
			return getBOMTableInternal(true);
		}

		/// <summary>
		/// Returns null only when the source has changed and a live image exists, which keeps the
		/// old image. If the source changed and there is no image, it clears the flag and loads.
		/// Otherwise it loads.
		/// </summary>
		public IBOMTable loadBOMConditionally()
		{
			IBOMTable table;
			if (hasSourceChanged())
			{
				if (!hasBOMImage())
				{
					setSourceChanged(false);
					table = loadBOM();
				}
				else
				{
					table = null;
				}
			}
			else
			{
				table = loadBOM();
			}

			return table;
		}

		/// <summary>
		/// Dropping the cached figure and image makes both regenerate for the new row range.
		/// </summary>
		public void setRowBounds(int firstRow, int lastRow)
		{
			this.firstRow = firstRow;
			this.lastRow = lastRow;
			updateSource();
		}

		public void updateSource()
		{
			borderFigure = null;
			disposeBomImage();
		}

		/// <summary>
		/// Without removal, generateBomImage does nothing while a live image exists.
		/// </summary>
		public void updateBOMImageData(bool removeCurrentImage)
		{
			if (removeCurrentImage)
			{
				disposeBomImage();
			}

			generateBorderFigure();
			generateBomImage();
		}

		public override void updateAllVersions()
		{
			// In projection mode 3, the figure and image are left as they are.
			if (getWorkspace().getOwnedDrawingLocal().getViewProjectionMode() != 3)
			{
				generateBorderFigure();
				generateBomImage();
			}
		}

		public override void updateVersion(RepositoryVersionReference version)
		{
		}

		public override void replaceVersion(RepositoryVersionReference parentReference, RepositoryVersionReference oldVersion, RepositoryVersionReference newVersion, bool isDefaultUpdate)
		{
			base.replaceVersion(parentReference, oldVersion, newVersion, isDefaultUpdate);
			// With no parent reference, only the base handling runs.
			if (parentReference == null)
			{
				return;
			}

			onVersionChangeInternal(parentReference, oldVersion, newVersion, isDefaultUpdate);
		}

		[JavaFlags(4)]
		public override void onConstituentChanged(RepositoryVersionReference parentVersion, RepositoryVersionReference childVersion, bool isDefaultUpdate)
		{
			onVersionChangeInternal(parentVersion, childVersion, childVersion, isDefaultUpdate);
		}

		/// <summary>
		/// The border extents are in view units. They are scaled by the view scale, then moved to
		/// the projected world origin.
		/// </summary>
		[JavaFlags(4)]
		public override void setupExtents()
		{
			ExtentUV extent = getBorderFigure().getExtents();
			extent = extent.scale(getDesignUnitAdjustedScale());
			extent = extent.offset(base.getProjectedWorldOrigin());
			setTightExtents(extent);
		}

		/// <summary>
		/// The pending flag is reset only when an image was actually disposed.
		/// </summary>
		private void disposeBomImage()
		{
			if (bomImage != null)
			{
				bomImage.dispose();
				bomImage = null;
				bomImagePendingDelete = false;
			}
		}

		/// <summary>
		/// Builds positioned Text objects for every header, visible or not, and skips only those
		/// whose scaled extents are empty.
		/// </summary>
		private Sequence getHeaderTexts()
		{
			Sequence texts = new Array();

			double top = 0.0;
			IBOMTable table = getBOMTable();
			if (table.isInverted())
			{
				double r = 0.0;
				Sequence records = table.getRecords(true);

				for (int i = firstRow; (i <= lastRow) && (i < records.size()); i += 1)
				{
					r += ((IBOMRecord)records.at(i)).getHeight();
				}

				top = -r;
			}

			Sequence headers = table.getColumnHeaders(true);
			lefts = new double[headers.size()];

			double headerHeight = table.getHeaderRowHeight();
			double left = 1.0;
			int index = 0;
			int visibleIndex = 0;

			ForwardIterator headerEnum = headers.start();
			while (headerEnum.hasMoreElements())
			{
				IBOMColumnHeader header = (IBOMColumnHeader)headerEnum.nextElement();
				int alignment = table.getHeaderAlignment(visibleIndex);
				string displayName = header.getDisplayName();
				double width = header.getWidth();
				Text aText = new Text(PointUV.ORIGIN_UV, new TextBundle(table.getHeaderFont(), 34), displayName);

				// The fixed factor converts the text's measured extent into view units.
				ExtentUV textExtent = aText.getExtents().scale(0.35277777777777775);

				if (!textExtent.isEmpty())
				{
					// Centres the text vertically. For example, top 0, header height 5 and text
					// height 3 give y = -1.
					double y = top - (headerHeight - textExtent.getHeight()) / 2.0;
					double x = left;

					// Alignment 2 centres the text, 4 right-aligns it with a gap of 1, and
					// anything else left-aligns it with a gap of 1. For a column 20 wide and text
					// 6 wide, the offsets are 7, 13 and 1.
					switch (alignment)
					{
						case 2:
							x += (width - textExtent.getWidth()) / 2.0;
							break;

						case 4:
							x += width - textExtent.getWidth() - 1.0;
							break;

						default:
							x += 1.0;
							break;
					};

					PointUV anchor = new PointUV(x, y);
					aText.setAnchorPoint(anchor);
					texts.pushBack(aText);
				}

				lefts[index] = left;
				left += width;
				index += 1;
				visibleIndex += 1;
			}

			return texts;
		}

		/// <summary>
		/// Unlike getDataCells, this places text for every record and column regardless of
		/// visibility, using the alignment and vertical centring rule from getHeaderTexts.
		/// </summary>
		private Sequence getDataTexts(Time time)
		{
			Sequence texts = new Array();

			IBOMTable table = getBOMTable();

			double top = 0.0;
			if (!table.isInverted())
			{
				top = -table.getHeaderRowHeight();
			}

			double line = top;
			int first = getFirstRow();
			int last = getLastRow();
			Sequence records = table.getRecords(true);
			for (int a = first; (a <= last) && (a < records.size()); a += 1)
			{
				IBOMRecord record = (IBOMRecord)records.at(a);
				Sequence values = record.getValues(true);
				double height = record.getHeight();

				for (int i = 0; i < lefts.Length; i += 1)
				{
					string cellValue = (string)values.at(i);
					IBOMColumnHeader header = table.getColumnHeader(i);
					int alignment = table.getDataAlignment(i);
					double width = header.getWidth();
					int dataType = header.getDataType();
					if (dataType == 2)
					{
						if (cellValue != null && !StringImpl.equals(cellValue, ""))
						{
							Long dateTime = new Long(cellValue);
							Time scratch = new Time(time);
							scratch = scratch.add(dateTime.longValue());
							cellValue = scratch.formatShortDate();
						}
					}
					Text aText = new Text(PointUV.ORIGIN_UV, new TextBundle(table.getDataFont(), 34), cellValue);
					ExtentUV textExtent = aText.getExtents().scale(0.35277777777777775);
					if (!textExtent.isEmpty())
					{
						double x = lefts[i];
						double y = line - (height - textExtent.getHeight()) / 2.0;

						switch (alignment)
						{
							case 2:
								x += (width - textExtent.getWidth()) / 2.0;
								break;

							case 4:
								x += width - textExtent.getWidth() - 1.0;
								break;

							default:
								x += 1.0;
								break;
						};

						PointUV anchor = new PointUV(x, y);
						aText.setAnchorPoint(anchor);
						texts.pushBack(aText);
					}
				}

				line -= height;
			}

			return texts;
		}

		/// <summary>
		/// Rebuilds the font from family, pitch, size and style without a face name, so the system
		/// picks a matching font of that family.
		/// </summary>
		private Font replaceFont(Font font)
		{
			return new Font(font.getFamily(), font.getPitch(), font.getSize(), font.getUnits(), font.getWeight(), font.getItalic(), font.getUnderline(), font.getStrikeout());
		}

		/// <summary>
		/// Also caches the screen DPI in pixelsPerInch. Example: 96 DPI on a display 1920 pixels
		/// across and 508 mm wide gives 3.78 px/mm, and 96 / 3.78 / 25.4 = 1.0.
		/// </summary>
		private PointUV getLogicalToPhysicalDisplayScaleFactor()
		{
			Graphics graphics;
			graphics = Graphics.createScreenGraphics();

			pixelsPerInch = new Point(graphics.getLogicalSizeX(1.0F), graphics.getLogicalSizeY(1.0F));
			int horizontalRes = Windows.GetDeviceCaps(graphics.getHandle(), GraphicsCaps.HORZRES);
			int horizontalSize = Windows.GetDeviceCaps(graphics.getHandle(), GraphicsCaps.HORZSIZE);
			int verticalRes = Windows.GetDeviceCaps(graphics.getHandle(), GraphicsCaps.VERTRES);
			int verticalSize = Windows.GetDeviceCaps(graphics.getHandle(), GraphicsCaps.VERTSIZE);
			double horizontalScale = horizontalRes / ((double)horizontalSize);
			double verticalScale = verticalRes / ((double)verticalSize);

			PointUV logicalToPhysicalScale = new PointUV((pixelsPerInch.x / horizontalScale) / 25.4, (pixelsPerInch.y / verticalScale) / 25.4);
			graphics.dispose();
			return logicalToPhysicalScale;
		}

		/// <summary>
		/// Does nothing while a live image exists. Otherwise it records draw output into a new
		/// enhanced metafile, rewrites the resolution in its header, and replaces bomImage with the
		/// result.
		/// </summary>
		private void generateBomImage()
		{
			if (!hasBOMImage())
			{
				IBOMTable table = loadBOMConditionally();

				if (table == null)
				{
					return;
				}

				// These flags are reset before the empty-extents check, so they are cleared even
				// when no image is produced.
				bomImagePendingDelete = false;
				setDefaultUpdateChosen(false);
				setHasObsoleteConstituentRvr(false);

				ExtentUV extents = getExtents();
				if (extents.isEmpty())
				{
					return;
				}

				// Prepare to create metafile
				PointUV displayScale = getLogicalToPhysicalDisplayScaleFactor();
				Graphics screenGraphics = Graphics.createScreenGraphics();

				// Create the emf
				screenGraphics.setCoordinateSystem(CoordinateSystem.HIMETRIC);
				// Extents in mm times 100 give HIMETRIC, so 30 by 15 mm becomes 3000 by 1500.
				RECT rect = new RECT(0, 0, Utilities.doubleToInt(extents.getWidth() * MM_TO_HIMETRIC), Utilities.doubleToInt(extents.getHeight() * MM_TO_HIMETRIC));
				StringBuffer sb = new StringBuffer();
				sb.append("Renvonix Design");
				// The metafile description is the application name and the view name, each
				// terminated by a null, with an extra null ending the list, as CreateEnhMetaFile
				// expects.
				sb.append('\0');
				sb.append(getName());
				sb.append('\0');
				sb.append('\0');
				int emfHandle = Gdi32.CreateEnhMetaFile(screenGraphics.getHandle(), null, rect, sb.ToString());

				if (emfHandle == 0)
				{
					throw new WFCWin32Exception(Windows.GetLastError());
				}

				// Draw bom stuff into the emf graphics
				Graphics emfGraphics = new Graphics(emfHandle);
				draw(emfGraphics, displayScale);

				emfGraphics.dispose();

				// Ends recording and returns the handle of the finished metafile.
				int newEmfHandle = Gdi32.CloseEnhMetaFile(emfHandle);

				// Some funny stuff with code pages in some versions of windows require us to reset the
				// resolution for the metafile.  More info available at the url below:
				// http://support.microsoft.com/default.aspx?scid=kb;en-us;175450
				int sizeNeeded = GetEnhMetaFileBits(newEmfHandle, 0, 0);
				int buffer = 0;
				int resetCode = 0;
				int returnCode;
				float horizontalSize, verticalSize;
				int intHorizontalRes;
				int intVerticalRes;
				try
				{
					buffer = DllLib.allocHGlobal(sizeNeeded);
					returnCode = GetEnhMetaFileBits(newEmfHandle, sizeNeeded, buffer);

					if (returnCode == 0)
					{
						throw new WFCWin32Exception(Windows.GetLastError());
					}

					// The original metafile is deleted once its bytes are copied; the image is
					// rebuilt from the edited bytes.
					if (!Gdi32.DeleteEnhMetaFile(newEmfHandle))
					{
						throw new WFCWin32Exception(Windows.GetLastError());
					}

					horizontalSize = Gdi32.GetDeviceCaps(screenGraphics.getHandle(), GraphicsCaps.HORZSIZE);
					verticalSize = Gdi32.GetDeviceCaps(screenGraphics.getHandle(), GraphicsCaps.VERTSIZE);
					// Resolution is 96 times the screen size in mm divided by 25.4, so 508 mm
					// gives 1920.
					intHorizontalRes = Utilities.floatToInt(METAFILE_DPI * horizontalSize / INCHES_TO_MM);
					intVerticalRes = Utilities.floatToInt(METAFILE_DPI * verticalSize / INCHES_TO_MM);
					DllLib.write4(buffer, METAFILE_HEADER_RESOLUTION_X_OFFSET, intHorizontalRes);
					DllLib.write4(buffer, METAFILE_HEADER_RESOLUTION_Y_OFFSET, intVerticalRes);

					resetCode = SetEnhMetaFileBits(sizeNeeded, buffer);
					if (resetCode == 0)
					{
						throw new WFCWin32Exception(Windows.GetLastError());
					}
				}
				finally
				{
					// Runs on both success and failure; SetEnhMetaFileBits has already built its
					// own metafile from the buffer.
					DllLib.freeHGlobal(buffer);
				}

				Metafile image = new Metafile(resetCode);
				screenGraphics.dispose();
				if (image != null)
				{
					// The previous image is disposed before being replaced.
					disposeBomImage();
					bomImage = image;
				}
			}
		}

		/// <summary>
		/// Draws cells with a transparent background and a null brush, so the rectangles are
		/// outlines only. The font and brush are restored afterwards.
		/// </summary>
		private void draw(Graphics graphics, PointUV displayFactor)
		{
			Font savedFont = graphics.getFont();

			graphics.setOpaque(false);
			graphics.setBackColor(Color.BLACK);
			Brush savedBrush = graphics.getBrush();
			graphics.setBrush(null);

			graphics.setCoordinateSystem(CoordinateSystem.HIMETRIC);
			Point pScale = graphics.getPageScale();
			Point dScale = graphics.getDeviceScale();

			// On Windows 9x, the scales read under HIMETRIC are reapplied to the TEXT coordinate
			// system.
			if (OSAdapter.getSingleton().isWindows9x())
			{
				graphics.setCoordinateSystem(CoordinateSystem.TEXT);
				graphics.setCoordinateScale(pScale, dScale);
			}

			// Start printing.
			drawCellSet(graphics, getHeaderCells(), displayFactor);
			drawCellSet(graphics, getDataCells(new Time(0)), displayFactor);

			graphics.setFont(savedFont);
			graphics.setBrush(savedBrush);
		}

		/// <summary>
		/// When a table reference exists, the workspace can light-load, and a constituent is
		/// obsolete, the view becomes markup-only with no table. Otherwise it is markup-only
		/// exactly when no table is found.
		/// </summary>
		private IBOMTable getBOMTableInternal(bool forceCreation)
		{
			RepositoryVersionReference bomTableReference = getWorkspace().getOwnedDrawingLocal().getBomTableVersion();
			IBOMTable result;
			if ((bomTableReference != null) && getWorkspace().isLightLoadCapable() && anyConstituentsObsolete())
			{
				setIsMarkupOnly(true);
				result = null;
			}
			else
			{
				IBOMTable table = bomTableReference == null ? null : getWorkspace().getBOMTableForVersion(bomTableReference, forceCreation);
				{
					int dummy;
					if (table != null)
					{
						dummy = 0;
					}
					else
					{
						dummy = 1;
					}

					setIsMarkupOnly(dummy != 0);
				}
				result = table;
			}

			return result;
		}

		/// <summary>
		/// Acts only when the change concerns this view. A non-default update marks the image for
		/// rebuild and, if the versions differ, flags an obsolete constituent. A default update to
		/// the same version and item name (ignoring case) is ignored. All other cases record the
		/// default-update choice and mark the source changed.
		/// </summary>
		private void onVersionChangeInternal(RepositoryVersionReference parentVersion, RepositoryVersionReference oldVersion, RepositoryVersionReference newVersion, bool isDefaultUpdate)
		{
			if (isFoundInThisView(parentVersion, oldVersion, newVersion))
			{
				if (!isDefaultUpdate)
				{
					bomImagePendingDelete = true;
					if (!oldVersion.equals(newVersion, false))
					{
						setHasObsoleteConstituentRvr(true);
					}
				}
				else
				{
					if (oldVersion.equals(newVersion, false) && StringImpl.equalsIgnoreCase(oldVersion.getItemName(), newVersion.getItemName()))
					{
						return;
					}

					setDefaultUpdateChosen(true);
				}

				setSourceChanged(true);
			}
		}

		private void setHasObsoleteConstituentRvr(bool hasObsoleteConstituentRvr)
		{
			this.hasObsoleteConstituentRvr = hasObsoleteConstituentRvr;
		}

		/// <summary>
		/// Draws each cell in HIMETRIC units (the cells' millimetres times 100): its border, then
		/// its text in the cell's font and colour, placed as getTexts places it (2 centred, 4
		/// right, else left). The font is scaled by the display factor so that the text keeps its
		/// size in the metafile; a font that is not installed is replaced by one of its family.
		/// </summary>
		private void drawCellSet(Graphics graphics, IBOMCell[] cells, PointUV displayFactor)
		{
			for (int i = 0; i < cells.Length; i++)
			{
				ExtentUV extents = cells[i].getExtents();
				// The rectangle starts at the cell's upper edge with a negative height, because v
				// decreases downward. A cell from v -5 to -9 gives top -500 and height -400.
				Rectangle bounds = new Rectangle(Utilities.doubleToInt(extents.lower.u * MM_TO_HIMETRIC), Utilities.doubleToInt(extents.upper.v * MM_TO_HIMETRIC), Utilities.doubleToInt(extents.getWidth() * MM_TO_HIMETRIC), -Utilities.doubleToInt(extents.getHeight() * MM_TO_HIMETRIC));
				graphics.drawRect(bounds);
				Font font = cells[i].getFont().getFont(displayFactor.v);
				if (!validateFont(graphics, font))
				{
					font = replaceFont(font);
				}
				graphics.setFont(font);
				graphics.setTextColor(new Color(cells[i].getFontColor()));
				int alignment = cells[i].getAlignment();
				// Uses the same alignment codes as the text methods: 2 centres and 4 right-aligns.
				int format = TextFormat.SINGLELINE | TextFormat.VERTICALCENTER | ((alignment == 2) ? TextFormat.HORIZONTALCENTER : ((alignment == 4) ? TextFormat.RIGHT : 0));
				graphics.drawString(cells[i].getText(), bounds, format);
			}
		}

		/// <summary>
		/// True when at least one installed font matches both the font's name and its character
		/// set.
		/// </summary>
		private bool validateFont(Graphics graphics, Font font)
		{
			FontDescriptor[] fonts = graphics.getFontDescriptors(font.getCharacterSet(), font.getName());
			int dummy;
			if (fonts.Length == 0)
			{
				dummy = 0;
			}
			else
			{
				dummy = 1;
			}

			return dummy != 0;
		}
	}
}

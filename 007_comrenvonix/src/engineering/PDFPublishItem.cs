/*
 * Holds the settings for publishing one item to PDF: model bounds, page size and margins, the
 * template choice, the exploded view selection, property IDs, saved view names, and the text, font
 * and colour of the title, footer, steps and two free text blocks. The constructor fills every
 * field with defaults that mirror the DEFAULT_ constants. Callers then write the public fields
 * directly or through the two add methods. Equals compares a fixed subset of the fields, and
 * GetHashCode returns a constant so it always agrees with that comparison.
 */
using System.Runtime.CompilerServices;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

using com.fenvovio.jgl;
using com.ms.wfc.ui;

namespace com.renvonix.engineering {
    public class PDFPublishItem {
        /// <summary>
        /// Rectangle of the 3D model area; all four edges start at 0.
        /// </summary>
        public double model3DLeft;
        public double model3DTop;
        public double model3DRight;
        public double model3DBottom;
        /// <summary>
        /// Page size, starting at 800 by 600 to match DEFAULT_PAGE_WIDTH and DEFAULT_PAGE_HEIGHT.
        /// </summary>
        public double pageWidth;
        public double pageHeight;
        public string posterImageFileName;
        public string posterPDFFilePath;
        /// <summary>
        /// Margins, each starting at 36 to match the DEFAULT_PAGE_MARGIN_ constants.
        /// </summary>
        public int marginLeft;
        public int marginTop;
        public int marginRight;
        public int marginBottom;
        public bool publishInExplodedState;
        public Font stepsTextFont;
        public Color stepsTextColor;
        public bool addSteps;
        public bool publishDesignProperties;
        public bool publishPhysicalProperties;
        /// <summary>
        /// Boxed integer property IDs, filled by addPhysicalAndDesignProperties with the physical
        /// IDs first.
        /// </summary>
        public Array propsIDsList;
        /// <summary>
        /// Saved view names, appended by addSavedViewNames and compared as a whole in Equals.
        /// </summary>
        public Array savedViewNames;
        public bool isExplodedView;
        public string explodedViewName;
        public string explodedViewID;
        /// <summary>
        /// Starts at -1.
        /// </summary>
        public int configID;
        /// <summary>
        /// Holds one of the template constants below; it starts at NO_TEMPLATE.
        /// </summary>
        public int selectedTemplate;
        public string modelTitle;
        public Font modelTitleFont;
        public Color modelTitleColor;
        public string footer;
        public Font footerFont;
        public Color footerColor;
        public string text1;
        public Font text1Font;
        public Color text1Color;
        public string text2;
        public Font text2Font;
        public Color text2Color;
        public string imageToBePublished;
        public string logoToBePublished;
        /// <summary>
        /// The template codes come in groups: 1 to 5 for model layouts, 8 and 9 for exploded view
        /// only, 16 to 18 for exploded view with steps, 128 and 129 for drawing, 512 and 513 for
        /// BOM, and 2048 to 2050 for cover, image and text pages.
        /// </summary>
        public const int NO_TEMPLATE = 0;
        public const int MODEL_ONLY_FULL_PAGE_TEMPLATE = 1;
        public const int MODEL_ONLY_HALF_PAGE_TEMPLATE = 2;
        public const int MODEL_WITH_ONE_TEXT_BOX_TEMPLATE = 3;
        public const int MODEL_WITH_TWO_TEXT_BOXES_TEMPLATE = 4;
        public const int MODEL_WITH_INTERACTIVE_BOM_TEMPLATE = 5;
        public const int EXPLODED_VIEW_ONLY_FULL_PAGE_TEMPLATE = 8;
        public const int EXPLODED_VIEW_ONLY_HALF_PAGE_TEMPLATE = 9;
        public const int EXPLODED_VIEW_WITH_STEPS_HALF_PAGE_TEMPLATE = 16;
        public const int EXPLODED_VIEW_WITH_STEPS_ON_LEFT_TEMPLATE = 17;
        public const int EXPLODED_VIEW_WITH_STEPS_ON_LEFT_AND_TEXT_TEMPLATE = 18;
        public const int DRAWING_ONLY_FULL_PAGE_TEMPLATE = 128;
        public const int DRAWING_ONLY_HALF_PAGE_AND_TEXT_TEMPLATE = 129;
        public const int BOM_ONLY_FULL_PAGE_TEMPLATE = 512;
        public const int BOM_ONLY_HALF_PAGE_AND_TEXT_TEMPLATE = 513;
        public const int COVER_PAGE_TEMPLATE = 2048;
        public const int IMAGE_AND_TEXT_TEMPLATE = 2049;
        public const int TEXT_ONLY_FULL_PAGE_TEMPLATE = 2050;
        /// <summary>
        /// PRINTER_UNKNOWN and PDF_OTHER share -1, and PRINTER_ADOBE_PDF and PDF_LANDSCAPE share 0,
        /// so a value alone does not tell which set it belongs to.
        /// </summary>
        public const int PRINTER_UNKNOWN = -1;
        public const int PRINTER_ADOBE_PDF = 0;
        public const int PRINTER_PDF_CREATOR = 1;
        public const int PRINTER_PDF_995 = 2;
        public const int PDF_OTHER = -1;
        public const int PDF_LANDSCAPE = 0;
        public const int PDF_POTRAIT = 1;
        public const int DEFAULT_PAGE_WIDTH = 800;
        public const int DEFAULT_PAGE_HEIGHT = 600;
        public const double DEFAULT_TEXT_SIZE_FOR_STEP_INFORMATION = 8.0;
        public const int DEFAULT_PAGE_MARGIN_LEFT = 36;
        public const int DEFAULT_PAGE_MARGIN_TOP = 36;
        public const int DEFAULT_PAGE_MARGIN_RIGHT = 36;
        public const int DEFAULT_PAGE_MARGIN_BOTTOM = 36;
        /// <summary>
        /// The same font the constructor assigns to every font field.
        /// </summary>
        public static readonly Font DEFAULT_TEXT_FONT = Font.DEFAULT_GUI;
        
        /// <summary>
        /// Defaults: publishing in exploded state is on, while steps and property publishing are
        /// off. All texts and paths are null, all fonts are DEFAULT_GUI, all colours are black, and
        /// both lists start empty.
        /// </summary>
        public PDFPublishItem() {
            this.model3DLeft = 0;
            this.model3DTop = 0;
            this.model3DRight = 0;
            this.model3DBottom = 0;
            this.pageWidth = 800;
            this.pageHeight = 600;
            this.posterImageFileName = null;
            this.posterPDFFilePath = null;
            this.marginLeft = 36;
            this.marginTop = 36;
            this.marginRight = 36;
            this.marginBottom = 36;
            this.publishInExplodedState = true;
            this.stepsTextFont = Font.DEFAULT_GUI;
            this.stepsTextColor = Color.BLACK;
            this.addSteps = false;
            this.publishDesignProperties = false;
            this.publishPhysicalProperties = false;
            this.propsIDsList = new Array();
            this.savedViewNames = new Array();
            this.isExplodedView = false;
            this.explodedViewName = null;
            this.explodedViewID = null;
            this.configID = -1;
            this.selectedTemplate = 0;
            this.modelTitle = null;
            this.modelTitleFont = Font.DEFAULT_GUI;
            this.modelTitleColor = Color.BLACK;
            this.footer = null;
            this.footerFont = Font.DEFAULT_GUI;
            this.footerColor = Color.BLACK;
            this.text1 = null;
            this.text1Font = Font.DEFAULT_GUI;
            this.text1Color = Color.BLACK;
            this.text2 = null;
            this.text2Font = Font.DEFAULT_GUI;
            this.text2Color = Color.BLACK;
            this.imageToBePublished = null;
            this.logoToBePublished = null;
        }
        
        /// <summary>
        /// Checks groups in order: model bounds, configID and isExplodedView first, then page size
        /// and publishing flags, then the template, fonts, colours and both lists, and finally each
        /// optional string. A null argument returns false. Margins, both poster fields and
        /// explodedViewID take no part in the comparison.
        /// </summary>
        public override bool Equals(object otherItem) {
            PDFPublishItem oi;
            if (otherItem != null) {
                oi = ((PDFPublishItem) (otherItem));
                if ((((((oi.model3DBottom == this.model3DBottom) && 
                            (oi.model3DLeft == this.model3DLeft)) && 
                        (oi.model3DRight == this.model3DRight)) && 
                        (oi.model3DTop == this.model3DTop)) && 
                        (oi.configID == this.configID)) && 
                        (oi.isExplodedView == this.isExplodedView)) {
                    if ((((((oi.pageHeight == this.pageHeight) && 
                                (oi.pageWidth == this.pageWidth)) && 
                                (oi.publishDesignProperties == 
                                    this.publishDesignProperties)) && 
                                (oi.publishInExplodedState == 
                                    this.publishInExplodedState)) && 
                            (oi.addSteps == this.addSteps)) && 
                            (oi.publishPhysicalProperties == this.publishPhysicalProperties)) {
                        if (((((((((((((((((oi.selectedTemplate == 
                                            this.selectedTemplate) && 
                                            oi.stepsTextFont.Equals(this.stepsTextFont)) && 
                                            oi.stepsTextColor.Equals(this.stepsTextColor)) && 
                                            oi.footerFont.Equals(this.footerFont)) && 
                                            oi.footerColor.Equals(this.footerColor)) && 
                                            oi.modelTitleFont.Equals(this.modelTitleFont)) && 
                                            oi.modelTitleColor.Equals(this.modelTitleColor)) && 
                                            oi.text1Font.Equals(this.text1Font)) && 
                                            oi.text1Color.Equals(this.text1Color)) && 
                                            oi.text2Font.Equals(this.text2Font)) && 
                                            oi.text2Color.Equals(this.text2Color)) && 
                                            oi.savedViewNames.equals(this.savedViewNames)) && 
                                            oi.propsIDsList.equals(this.propsIDsList)))))) {
                            // Two non-null names must compare equal with compareTo; otherwise both
                            // must be null. The same pattern repeats for each string below.
                            if (((this.explodedViewName != null) && 
                                        (oi.explodedViewName != null))) {
                                if ((StringImpl.compareTo(this.explodedViewName, oi.explodedViewName) != 0)) {
                                    return false;
                                }
                            }
                            else {
                                if (!(((this.explodedViewName == null) && 
                                            (oi.explodedViewName == null)))) {
                                    return false;
                                }
                            }
                            if (((this.modelTitle != null) && 
                                        (oi.modelTitle != null))) {
                                if ((StringImpl.compareTo(this.modelTitle, oi.modelTitle) != 0)) {
                                    return false;
                                }
                            }
                            else {
                                if (!(((this.modelTitle == null) && 
                                            (oi.modelTitle == null)))) {
                                    return false;
                                }
                            }
                            if (((this.footer != null) && 
                                        (oi.footer != null))) {
                                if ((StringImpl.compareTo(this.footer, oi.footer) != 0)) {
                                    return false;
                                }
                            }
                            else {
                                if (!(((this.footer == null) && 
                                            (oi.footer == null)))) {
                                    return false;
                                }
                            }
                            if (((this.text1 != null) && 
                                        (oi.text1 != null))) {
                                if ((StringImpl.compareTo(this.text1, oi.text1) != 0)) {
                                    return false;
                                }
                            }
                            else {
                                if (!(((this.text1 == null) && 
                                            (oi.text1 == null)))) {
                                    return false;
                                }
                            }
                            if (((this.text2 != null) && 
                                        (oi.text2 != null))) {
                                if ((StringImpl.compareTo(this.text2, oi.text2) != 0)) {
                                    return false;
                                }
                            }
                            else {
                                if (!(((this.text2 == null) && 
                                            (oi.text2 == null)))) {
                                    return false;
                                }
                            }
                            if (((this.imageToBePublished != null) && 
                                        (oi.imageToBePublished != null))) {
                                if ((StringImpl.compareTo(this.imageToBePublished, oi.imageToBePublished) != 0)) {
                                    return false;
                                }
                            }
                            else {
                                if (!(((this.imageToBePublished == null) && 
                                            (oi.imageToBePublished == null)))) {
                                    return false;
                                }
                            }
                            // The logo is the last field compared, so its outcome is the method's
                            // result.
                            if ((this.logoToBePublished != null) 
                                        && (oi.logoToBePublished != null)) {
                                if ((StringImpl.compareTo(this.logoToBePublished, oi.logoToBePublished) != 
                                        0)) {
                                    return false;
                                }
                                else {
                                    return true;
                                }
                            }
                            else {
                                if ((this.logoToBePublished == 
                                            null) 
                                            && (oi.logoToBePublished == 
                                                null)) {
                                    return true;
                                }
                                else {
                                    return false;
                                }
                            }
                        }
                        else {
                            return false;
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Every instance hashes to 1, which agrees with Equals whatever fields it compares; the
        /// attribute takes a lock on the instance for the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public override int GetHashCode() {
            return 1;
        }
        
        /// <summary>
        /// Replaces the list: it clears it, then appends the physical IDs and then the design IDs
        /// as boxed integers. Null or empty arrays add nothing. For example, {3, 7} and {2} give 3,
        /// 7, 2, and duplicates across the arrays are kept.
        /// </summary>
        public virtual void addPhysicalAndDesignProperties(int[] phyPropIDs, int[] dsnPropIDs) {
            this.propsIDsList.clear();
            if (((phyPropIDs != null) 
                        && (phyPropIDs.Length > 0))) {
                for (int i = 0; (i < phyPropIDs.Length); i = (i 
                            + 1)) {
                    this.propsIDsList.add(new java.lang.Integer(phyPropIDs[i]));
                }
            }
            if (((dsnPropIDs != null) 
                        && (dsnPropIDs.Length > 0))) {
                for (int i = 0; (i < dsnPropIDs.Length); i = (i 
                            + 1)) {
                    this.propsIDsList.add(new java.lang.Integer(dsnPropIDs[i]));
                }
            }
        }
        
        /// <summary>
        /// Appends without clearing, so repeated calls accumulate names; a null or empty sequence
        /// is ignored. The loop ends only because nextElement advances the iterator.
        /// </summary>
        public virtual void addSavedViewNames(Sequence viewNames) {
            if (((viewNames != null) 
                        && (viewNames.size() > 0))) {
                ForwardIterator fi = viewNames.start();
                while (!(fi.atEnd())) {
                    this.savedViewNames.add(fi.nextElement());
                }
            }
        }
        
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
        public virtual object MemberwiseClone() {
            object obj = this;
            ObjectImpl.clone(obj);
            return base.MemberwiseClone();
        }
        
        [JavaFlags(4227073)]
        public override string ToString() {
            return ObjectImpl.jloToString(this);
        }
    }
}

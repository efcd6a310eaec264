/*
 * Shows a healing report for an imported file as text in a read-only, scrollable rich-edit control
 * on a page. The report is built from a flat array of doubles held by the mediator's import file
 * report. An array of 31 values or fewer yields an analysis-only text, and a longer array yields a
 * full text that pairs each analysis count with its post-fix count. The constructor builds the
 * control, lays it out, and fills it once if the import options ask for a healing report. It then
 * creates a nested helper that rebuilds the text whenever the mediator reports that the file
 * report changed.
 */
namespace com.renvonix.design.app
{
    using System;
    using com.renvonix.design.client;
    using com.renvonix.design.ui;
    using com.renvonix.executive.locale;
    using com.renvonix.ui;
    using com.ms.wfc.ui;

    public class ImportFileHealAnalysisReportPage : StandardPage
    {
        /// <summary>
        /// Page helper bound to this page; its update hook rebuilds the report text only when the
        /// mediator flags the file report as changed, so an unchanged report is not rebuilt on
        /// every update.
        /// </summary>
        public class HealAnalysisPageHelper : PageHelper
        {
            private ImportFileHealAnalysisReportPage page;
            /// <summary>
            /// The argument is ignored; the nested class reads the page's private mediator field
            /// directly, which C# allows for nested types.
            /// </summary>
            public override void updatePageHelper(object argument) {
                if (page.mediator.getFileReportChanged()) {
                    page.updateHealAnalysisDescription();
                }
            }

            /// <summary>
            /// Passes the control and mediator to the PageHelper base and keeps the owning page so
            /// updatePageHelper can reach its mediator and refresh method.
            /// </summary>
            public HealAnalysisPageHelper(ImportFileHealAnalysisReportPage owner, UserControl control, com.renvonix.utils.Mediator pageMediator) : base(control, pageMediator) {
                page = owner;
            }
        }


        /// <summary>
        /// Source of both the import options and the import file report whose healing analysis
        /// array this page formats.
        /// </summary>
        private ImportFileReportMediator mediator;
        /// <summary>
        /// Holds the helper created in initMediator for as long as the page exists.
        /// </summary>
        private PageHelper helper;
        /// <summary>
        /// Offsets into the healing analysis array; the generators use matching literal indices. 18
        /// and 19 are the stitch tolerances, 23 to 29 the simplification input counts and 30 their
        /// tolerance, 48 to 55 the resulting topology counts, and 56 to 62 the converted counts,
        /// each 33 above its input (23 pairs with 56).
        /// </summary>
        public const int STITCH_ANAL_BASE = 18;
        public const int SIMPLIFY_ANAL_BASE = 23;
        /// <summary>
        /// Geometry-building output values sit 31 above their inputs: edges bad input at 1 pairs
        /// with bad output at 32, and the good-geometry percentage at 16 pairs with its output at
        /// 47.
        /// </summary>
        public const int GEOMBUILD_FIX_BASE = 31;
        /// <summary>
        /// Also the cut-off used by generateHealDescription: an array of at most this many values
        /// gets the analysis-only text.
        /// </summary>
        public const int ANALYSIS_REPORT_LENGTH = 31;
        public const int STITCH_FIX_BASE = 48;
        public const int SIMPLIFY_FIX_BASE = 56;

        /// <summary>
        /// The order of these steps matters. The mediator must be stored before initResources reads
        /// it, and initResources must come after initForm, since initForm writes placeholder text
        /// that would otherwise replace the generated report.
        /// </summary>
        public ImportFileHealAnalysisReportPage(ImportFileReportMediator importReportMediator) {
            this.components = new com.ms.wfc.core.Container();
            healAnalysisDescriptionEdit = new com.renvonix.ui.FlatRichEdit();
            setLocalizationMode(2);
            mediator = importReportMediator;
            initForm();
            initResources();
            initMediator();
            setLayout(com.ms.wfc.ui.DockStyle.FILL);
        }

        /// <summary>
        /// Fills the text only when the import options request a healing report; otherwise the
        /// placeholder from initForm remains until the helper sees a changed report.
        /// </summary>
        private void initResources() {
            if (mediator.getImportFileOptions().getCreateHealingReport()) {
                updateHealAnalysisDescription();
            }
        }

        /// <summary>
        /// Creates the helper with this page serving as both the owner and the control.
        /// </summary>
        private void initMediator() {
            helper = new HealAnalysisPageHelper(this, this, mediator);
        }

        /// <summary>
        /// Rebuilds the whole text from the current healing analysis array and replaces the
        /// control's content; clear runs first so no earlier report remains.
        /// </summary>
        private void updateHealAnalysisDescription() {
            java.lang.StringBuffer stringbuffer = null;
            // Reads the array from the mediator's current report on each call, so the text
            // reflects whichever report the mediator holds at that moment.
            stringbuffer = generateHealDescription(mediator.getImportFileReport().getHealingAnalysis());
            // The entire report, embedded newlines included, is passed as one element of the lines
            // array.
            var ary = new System.String[1];
            ary[0] = stringbuffer.ToString();
            healAnalysisDescriptionEdit.clear();
            healAnalysisDescriptionEdit.setLines(ary);
        }

        /// <summary>
        /// Picks the layout by array length, comparing against 31 as a float. An array of 31 or
        /// fewer values gives the analysis-only text, which reads indices 0 to 17. Any longer array
        /// gets the full text, which reads up to index 62 and so needs at least 63 values.
        /// </summary>
        private static java.lang.StringBuffer generateHealDescription(double[] healAnlysisDoubles) {
            java.lang.StringBuffer stringbuffer;
            if (healAnlysisDoubles.Length <= 31f) {
                stringbuffer = generateHealAnalysisDescription(healAnlysisDoubles);
            } else {
                stringbuffer = generateHealAnalysisAndResultsDescription(healAnlysisDoubles);
            }
            return stringbuffer;
        }

        /// <summary>
        /// Builds the full report in three sections: geometry simplification, stitching results and
        /// geometry building. Counts are printed with no fraction digits by a default-locale number
        /// instance. Each tolerance line raises the limit to 10 digits and then drops it back to 0,
        /// so a tolerance of 0.00025 prints in full instead of rounding to 0, while the counts
        /// after it stay whole.
        /// </summary>
        private static java.lang.StringBuffer generateHealAnalysisAndResultsDescription(double[] healAnlysisDoubles) {
            var stringbuffer = new java.lang.StringBuffer();
            var numberformat = java.text.NumberFormat.getNumberInstance();
            numberformat.setMaximumFractionDigits(0);
            System.String s = LString.getLocalizedString("RENVONIX_N_GEOMETRY_SIMPLIFICA");
            stringbuffer.append(s);
            s = " ===============================\n\n";
            stringbuffer.append(s);
            // A simplification tolerance of zero or less leaves this line out.
            if (healAnlysisDoubles[30] > 0d) {
                numberformat.setMaximumFractionDigits(10);
                s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_SIMPLIFICA_TOLERANCE_0", numberformat.format(healAnlysisDoubles[30]))).append("\n\n").ToString();
                stringbuffer.append(s);
                numberformat.setMaximumFractionDigits(0);
            }
            // Each surface type prints its input count (23 to 29), then its converted count 33
            // places later: splines 23 with 56 and analytics 24 with 57, through tori 29 with 62.
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_SPLINES__INPUT_0", numberformat.format(healAnlysisDoubles[23]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_CONVERTED_0", numberformat.format(healAnlysisDoubles[56]))).append("\n\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_ANALYTICS__INPUT_0", numberformat.format(healAnlysisDoubles[24]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_CONVERTED_0", numberformat.format(healAnlysisDoubles[57]))).append("\n\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_PLANES__INPUT_0", numberformat.format(healAnlysisDoubles[25]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_CONVERTED_0", numberformat.format(healAnlysisDoubles[58]))).append("\n\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_SPHERES__INPUT_0", numberformat.format(healAnlysisDoubles[26]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_CONVERTED_0", numberformat.format(healAnlysisDoubles[59]))).append("\n\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_CYLINDERS__INPUT_0", numberformat.format(healAnlysisDoubles[27]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_CONVERTED_0", numberformat.format(healAnlysisDoubles[60]))).append("\n\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_CONES__INPUT_0", numberformat.format(healAnlysisDoubles[28]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_CONVERTED_0", numberformat.format(healAnlysisDoubles[61]))).append("\n\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_TORI__INPUT_0", numberformat.format(healAnlysisDoubles[29]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_CONVERTED_0", numberformat.format(healAnlysisDoubles[62]))).append("\n\n").ToString();
            stringbuffer.append(s);
            s = LString.getLocalizedString("RENVONIX_STITCHING_RESULTSN");
            stringbuffer.append(s);
            s = " =================\n\n";
            stringbuffer.append(s);
            // The two stitch tolerances print only together; if either one is negative, both lines
            // are skipped.
            if (healAnlysisDoubles[18] >= 0d && healAnlysisDoubles[19] >= 0d) {
                numberformat.setMaximumFractionDigits(10);
                s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_MINIMUN_STITCH_TOLERANCE_0", numberformat.format(healAnlysisDoubles[18]))).append("\n").ToString();
                stringbuffer.append(s);
                s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_MAXIMUM_STITCH_TOLERANCE_0", numberformat.format(healAnlysisDoubles[19]))).append("\n\n").ToString();
                stringbuffer.append(s);
                numberformat.setMaximumFractionDigits(0);
            }
            s = LString.getLocalizedString("RENVONIX_RESULTING_TOPOLOGY_N");
            stringbuffer.append(s);
            // Resulting topology counts are read in order from indices 48 to 55.
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_SOLID_LUMPS_0", numberformat.format(healAnlysisDoubles[48]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_SHEET_LUMPS_0", numberformat.format(healAnlysisDoubles[49]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_FREE_FACES_0", numberformat.format(healAnlysisDoubles[50]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_CLOSED_SOLIDS_0", numberformat.format(healAnlysisDoubles[51]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_OPEN_SOLIDS_0", numberformat.format(healAnlysisDoubles[52]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_UNSHARED_EDGES_0", numberformat.format(healAnlysisDoubles[53]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_INVALID_UNSHARED_EDGES_0", numberformat.format(healAnlysisDoubles[54]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_VALID_UNSHARD_EDGES_0", numberformat.format(healAnlysisDoubles[55]))).append("\n").ToString();
            stringbuffer.append(s);
            // Geometry building section: the good-geometry percentage first, then the optional
            // solver tolerance, then per-entity input and output counts.
            s = LString.getLocalizedString("RENVONIX_N_GEOMETRY_BUILDING");
            stringbuffer.append(s);
            s = " =========================\n\n";
            stringbuffer.append(s);
            // Good-geometry percentage before (16) and after (47) fixing, each followed by a
            // percent sign.
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_PERCENTAGE_GOOD_GEOMETRY_0", numberformat.format(healAnlysisDoubles[16]))).append(" %\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_OUTPUT_0", numberformat.format(healAnlysisDoubles[47]))).append(" %\n\n").ToString();
            stringbuffer.append(s);
            // A negative solver tolerance at index 17 leaves this line out.
            if (healAnlysisDoubles[17] >= 0d) {
                numberformat.setMaximumFractionDigits(10);
                s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_ANALYTIC_SOLVER_TOLERANCE_0", numberformat.format(healAnlysisDoubles[17]))).append("\n\n").ToString();
                stringbuffer.append(s);
                numberformat.setMaximumFractionDigits(0);
            }
            // From here, each item prints its analysis value at index i and its post-fix value at
            // i + 31; for example, coedges bad input is at 3 and bad output at 34. Totals such as
            // index 2 have no output line.
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_COEDGES__TOTAL_0", numberformat.format(healAnlysisDoubles[2]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_BAD_INPUT_0", numberformat.format(healAnlysisDoubles[3]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_BAD_OUTPUT_0", numberformat.format(healAnlysisDoubles[34]))).append("\n\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_VERTICES__TOTAL_0", numberformat.format(healAnlysisDoubles[4]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_BAD_INPUT_0", numberformat.format(healAnlysisDoubles[5]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_BAD_OUTPUT_0", numberformat.format(healAnlysisDoubles[36]))).append("\n\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_SURFACES__TOTAL_0", numberformat.format(healAnlysisDoubles[14]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_DISCONTINU_INPUT_0", numberformat.format(healAnlysisDoubles[15]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_DISCONTINU_OUTPUT_0", numberformat.format(healAnlysisDoubles[46]))).append("\n\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_EDGES__TOTAL_0", numberformat.format(healAnlysisDoubles[0]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_BAD_INPUT_0", numberformat.format(healAnlysisDoubles[1]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_BAD_OUTPUT_0", numberformat.format(healAnlysisDoubles[32]))).append("\n\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_BAD_TANGENT_EDGES_0", numberformat.format(healAnlysisDoubles[6]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_TOTAL_OUTPUT_0", numberformat.format(healAnlysisDoubles[37]))).append("\n\n").ToString();
            stringbuffer.append(s);
            // Breakdown of bad tangent edges by category, with inputs at indices 7 to 13 and
            // outputs at 38 to 44.
            s = LString.getLocalizedString("RENVONIX_BAD_TANGENT_EDGE");
            stringbuffer.append(s);
            s = "         --------------------------\n";
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_ANALYTIC__INPUT_0", numberformat.format(healAnlysisDoubles[7]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_OUTPUT__1_0", numberformat.format(healAnlysisDoubles[38]))).append("\n\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_G1_ANALYTIC_0", numberformat.format(healAnlysisDoubles[8]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_OUTPUT__1_0", numberformat.format(healAnlysisDoubles[39]))).append("\n\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_UV__UV_0", numberformat.format(healAnlysisDoubles[9]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_OUTPUT__1_0", numberformat.format(healAnlysisDoubles[40]))).append("\n\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_BOUNDARY_UV_0", numberformat.format(healAnlysisDoubles[10]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_OUTPUT__1_0", numberformat.format(healAnlysisDoubles[41]))).append("\n\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_UV__NONUV_0", numberformat.format(healAnlysisDoubles[11]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_OUTPUT__1_0", numberformat.format(healAnlysisDoubles[42]))).append("\n\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_NONUV__NONUV_0", numberformat.format(healAnlysisDoubles[12]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_OUTPUT__1_0", numberformat.format(healAnlysisDoubles[43]))).append("\n\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_3_AND_4_0", numberformat.format(healAnlysisDoubles[13]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_OUTPUT__1_0", numberformat.format(healAnlysisDoubles[44]))).append("\n\n").ToString();
            stringbuffer.append(s);
            return stringbuffer;
        }

        /// <summary>
        /// Builds the analysis-only report from indices 0 to 17: the good-geometry percentage, an
        /// optional solver tolerance, totals with their bad counts, and the bad tangent edge
        /// breakdown. It formats with the same rule as the full report: whole-number counts, with
        /// 10 fraction digits only for the tolerance.
        /// </summary>
        private static java.lang.StringBuffer generateHealAnalysisDescription(double[] healAnlysisDoubles) {
            var stringbuffer = new java.lang.StringBuffer();
            var numberformat = java.text.NumberFormat.getNumberInstance();
            numberformat.setMaximumFractionDigits(0);
            System.String s = LString.getLocalizedString("RENVONIX_N_GEOMETRY_ANLYSISN");
            stringbuffer.append(s);
            s = " ================\n\n";
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_PERCENTAGE_GOOD_GEOMETRY_1_0", numberformat.format(healAnlysisDoubles[16]))).append(" %\n\n").ToString();
            stringbuffer.append(s);
            // As in the full report, a negative value at index 17 suppresses the tolerance line.
            if (healAnlysisDoubles[17] >= 0d) {
                numberformat.setMaximumFractionDigits(10);
                s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_ANALYTIC_SOLVER_TOLERANCE_1_0", numberformat.format(healAnlysisDoubles[17]))).append("\n\n").ToString();
                stringbuffer.append(s);
                numberformat.setMaximumFractionDigits(0);
            }
            // Unlike the full report, each bad count is followed by a blank line and has no output
            // counterpart.
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_COEDGES__TOTAL_1_0", numberformat.format(healAnlysisDoubles[2]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_BAD_0", numberformat.format(healAnlysisDoubles[3]))).append("\n\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_VERTICES__TOTAL_1_0", numberformat.format(healAnlysisDoubles[4]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_BAD_0", numberformat.format(healAnlysisDoubles[5]))).append("\n\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_SURFACES__TOTAL_1_0", numberformat.format(healAnlysisDoubles[14]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_DISCONTINU_0", numberformat.format(healAnlysisDoubles[15]))).append("\n\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_EDGES__TOTAL_1_0", numberformat.format(healAnlysisDoubles[0]))).append("\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_BAD_0", numberformat.format(healAnlysisDoubles[1]))).append("\n\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_BAD_TANGENT_EDGES_1_0", numberformat.format(healAnlysisDoubles[6]))).append("\n\n").ToString();
            stringbuffer.append(s);
            s = LString.getLocalizedString("RENVONIX_BAD_TANGENT_EDGE_1");
            stringbuffer.append(s);
            s = LString.getLocalizedString("RENVONIX__2");
            stringbuffer.append(s);
            // Each category ends with a blank line, since there is no post-fix value to pair it
            // with.
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_ANALYTIC__0", numberformat.format(healAnlysisDoubles[7]))).append("\n\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_G1_ANALYTIC__1_0", numberformat.format(healAnlysisDoubles[8]))).append("\n\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_UV__UV_1_0", numberformat.format(healAnlysisDoubles[9]))).append("\n\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_BOUNDARY_UV__1_0", numberformat.format(healAnlysisDoubles[10]))).append("\n\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_UV__NONUV_1_0", numberformat.format(healAnlysisDoubles[11]))).append("\n\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_NONUV__NONUV_1_0", numberformat.format(healAnlysisDoubles[12]))).append("\n\n").ToString();
            stringbuffer.append(s);
            s = new java.lang.StringBuffer().append(LString.getLocalizedString("RENVONIX_3_AND_4_1_0", numberformat.format(healAnlysisDoubles[13]))).append("\n\n").ToString();
            stringbuffer.append(s);
            return stringbuffer;
        }

        /// <summary>
        /// Lays out the page at 600 by 180 with a single edit control inset at (16, 24) and sized
        /// 575 by 150.
        /// </summary>
        private void initForm() {
            setSize(new com.ms.wfc.ui.Point(600, 180));
            setText(LString.getLocalizedString("RENVONIX_HEALING_ANALYSIS_REPORT"));
            healAnalysisDescriptionEdit.setControlID("healAnalysisDescriptionEdit");
            healAnalysisDescriptionEdit.setLocation(new com.ms.wfc.ui.Point(16, 24));
            healAnalysisDescriptionEdit.setSize(new com.ms.wfc.ui.Point(575, 150));
            healAnalysisDescriptionEdit.setTabIndex(0);
            // Placeholder text that stays until initResources or the helper writes a report.
            healAnalysisDescriptionEdit.setText("TODO:  Populate with Healing Anlysis Report");
            // Multiline, read-only and scrollable in both directions, so users can read but not
            // edit the report.
            healAnalysisDescriptionEdit.setMultiline(true);
            healAnalysisDescriptionEdit.setReadOnly(true);
            healAnalysisDescriptionEdit.setScrollBars(com.ms.wfc.ui.ScrollBars.BOTH);
            // Lucida Console is a fixed-width font, so every character of the report takes the
            // same width.
            healAnalysisDescriptionEdit.setFont(new com.ms.wfc.ui.Font("Lucida Console", 10f));
            // Registers the edit control as the page's only child control.
            setNewControls(new Control[]
                           {
                               healAnalysisDescriptionEdit
                           });
        }

        /// <summary>
        /// Created first in the constructor.
        /// </summary>
        public com.ms.wfc.core.Container components;
        /// <summary>
        /// Text control that displays the report; it is created in the constructor before initForm
        /// configures it.
        /// </summary>
        private FlatRichEdit healAnalysisDescriptionEdit;
    }
}

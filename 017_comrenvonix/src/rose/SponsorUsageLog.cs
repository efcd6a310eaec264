/*
 * Reports through trace output which conversion sponsors did work for the current file, and which
 * have done none since the process started. The classes of used sponsors build up in two static
 * sets, one for export and one for import, so the unused list shrinks over successive calls. The
 * sponsors' flags are only read here, never reset.
 */
namespace com.renvonix.rose {

    public class SponsorUsageLog {

        /// <summary>
        /// Classes of sponsors seen with their export flag set, kept for the life of the process;
        /// usedImportSponsors does the same for import.
        /// </summary>
        private static com.fenvovio.jgl.Set usedExportSponsors = new com.fenvovio.jgl.HashSet();

        private static com.fenvovio.jgl.Set usedImportSponsors = new com.fenvovio.jgl.HashSet();

        public static void outputExportCoverage(com.fenvovio.jgl.Sequence sponsors) {
            // Nothing is reported before ApplicationContext is initialized.
            if (!com.renvonix.utils.ApplicationContext.isClassInitialized()) {
                return;
            }
            com.renvonix.utils.ApplicationContext.trace(new java.lang.StringBuffer().append("EXPORT sponsors used for current file (total = ").append(sponsors.size()).append(" )").ToString());
            // Lists the sponsors whose export flag is set and adds their classes to the set kept
            // for the session.
            int usedSize = outputCurrentlyUsedSponsors(sponsors, new SponsorUsageLog.ExportFlagPredicate(), usedExportSponsors);
            com.renvonix.utils.ApplicationContext.trace(new java.lang.StringBuffer().append("EXPORT sponsors used for current file ").append(usedSize).append("\n").ToString());
            com.renvonix.utils.ApplicationContext.trace("EXPORT sponsors unUsed:  (for the session )");
            com.renvonix.utils.ApplicationContext.trace(new java.lang.StringBuffer().append("EXPORT sponsors unUsed for the session ").append(outputUnusedSponsors(sponsors, usedExportSponsors)).ToString());
            return;
        }

        public static void outputImportCoverage(com.fenvovio.jgl.Sequence sponsors) {
            if (!com.renvonix.utils.ApplicationContext.isClassInitialized()) {
                return;
            }
            com.renvonix.utils.ApplicationContext.trace(new java.lang.StringBuffer().append("Import sponsors used for current file (total = ").append(sponsors.size()).append(" )").ToString());
            int usedSize = outputCurrentlyUsedSponsors(sponsors, new SponsorUsageLog.ImportFlagPredicate(), usedImportSponsors);
            com.renvonix.utils.ApplicationContext.trace(new java.lang.StringBuffer().append("Import sponsors used for current file ").append(usedSize).append("\n").ToString());
            com.renvonix.utils.ApplicationContext.trace("Import sponsors unUsed");
            com.renvonix.utils.ApplicationContext.trace(new java.lang.StringBuffer().append("IMPORT sponsors unUsed for the session  ").append(outputUnusedSponsors(sponsors, usedImportSponsors)).ToString());
            return;
        }

        /// <summary>
        /// Traces and counts each sponsor that matches the predicate and adds its class to hitSet.
        /// Sponsors of the same class are counted separately but share one set entry.
        /// </summary>
        private static int outputCurrentlyUsedSponsors(com.fenvovio.jgl.Sequence sponsors, com.fenvovio.jgl.UnaryPredicate unaryPredicate, com.fenvovio.jgl.Set hitSet) {
            int usedSize = 0;
            com.fenvovio.jgl.ForwardIterator it = sponsors.start();
            for (; !it.atEnd(); ) {
                ConversionSponsor sponsor = (ConversionSponsor)it.nextElement();
                if (unaryPredicate.execute(sponsor)) {
                    com.renvonix.utils.ApplicationContext.trace(new java.lang.StringBuffer().append(" ----> ").append(com.ms.vjsharp.lang.ObjectImpl.getClass(sponsor).getName()).ToString());
                    hitSet.add(com.ms.vjsharp.lang.ObjectImpl.getClass(sponsor));
                    usedSize++;
                }
            }
            return usedSize;
        }

        /// <summary>
        /// A sponsor counts as unused when its class has never been added to hitSet, which is
        /// tested by a null result from get on the set.
        /// </summary>
        private static int outputUnusedSponsors(com.fenvovio.jgl.Sequence sponsors, com.fenvovio.jgl.Set hitSet) {
            int unUsedSize = 0;
            com.fenvovio.jgl.ForwardIterator it = sponsors.start();
            for (; !it.atEnd(); ) {
                object sponsor = it.nextElement();
                if (hitSet.get(com.ms.vjsharp.lang.ObjectImpl.getClass(sponsor)) == null) {
                    com.renvonix.utils.ApplicationContext.trace(new java.lang.StringBuffer().append(" ----> ").append(com.ms.vjsharp.lang.ObjectImpl.getClass(sponsor).getName()).ToString());
                    unUsedSize++;
                }
            }
            return unUsedSize;
        }

        public SponsorUsageLog() {
        }

        /// <summary>
        /// Selects sponsors whose export flag is set, which getExportObject does after a sponsor's
        /// first export.
        /// </summary>
        public class ExportFlagPredicate : com.fenvovio.jgl.UnaryPredicate {

            public virtual bool execute(object @object) {
                return ((ConversionSponsor)@object).getExportFlag();
            }

            public ExportFlagPredicate() {
            }
        }

        /// <summary>
        /// Selects sponsors whose import flag is set, which getImportObject does after any
        /// conversion attempt.
        /// </summary>
        public class ImportFlagPredicate : com.fenvovio.jgl.UnaryPredicate {

            public virtual bool execute(object @object) {
                return ((ConversionSponsor)@object).getImportFlag();
            }

            public ImportFlagPredicate() {
            }
        }
    }
}

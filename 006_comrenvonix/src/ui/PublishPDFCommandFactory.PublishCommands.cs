/*
 * Three publish commands for a StandardBrowser that share one pattern. isAvailable asks
 * BasePDFPublishCommand.internalIsAvailable whether publishing of a given kind is possible.
 * execute checks isAvailable again before handing the browser and the same kind to
 * internalExecute. Because of that check, a call that arrives after conditions have changed does
 * nothing rather than publishing.
 */
using com.renvonix.ui;
using com.renvonix.executive.locale;
using com.renvonix.utils;

namespace com.renvonix.ui
{
    public partial class PublishPDFCommandFactory
    {
        /// <summary>
        /// The three publish commands differ only in the kind passed, PUBLISH_TO_PDF, CONTINUE_PUBLISHING or PUBLISH_TO_HTML, to the shared
        /// base helpers.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class FirstPublishPDFCommand : PublishPDFCommandFactory.BasePDFPublishCommand
        {
            /// <summary>
            /// Browser passed to both base helpers; it is set once in the constructor.
            /// </summary>
            private StandardBrowser standardBrowser;

            public FirstPublishPDFCommand(StandardBrowser standardBrowser)
            {
                this.standardBrowser = standardBrowser;
            }
            
            override public void execute()
            {
                // Availability is checked again at execution, so executing while unavailable does
                // nothing and reports nothing.
                if (this.isAvailable())
                {
                    PublishPDFCommandFactory.BasePDFPublishCommand.internalExecute(this.standardBrowser, PublishPDFCommandFactory.PUBLISH_TO_PDF);
                }
            }
                     
            override public bool isAvailable()
            {
                bool available;
                // Uses PUBLISH_TO_PDF, the same kind execute passes, so availability matches what gets
                // published.
                available = PublishPDFCommandFactory.BasePDFPublishCommand.internalIsAvailable(this.standardBrowser, PublishPDFCommandFactory.PUBLISH_TO_PDF);
                return available;
            }
        }
        
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class SecondPublishPDFCommand : PublishPDFCommandFactory.BasePDFPublishCommand
        {
            private StandardBrowser standardBrowser;

            public SecondPublishPDFCommand(StandardBrowser standardBrowser)
            {
                this.standardBrowser = standardBrowser;
            }
            
            override public void execute()
            {
                if (this.isAvailable())
                {
                    // CONTINUE_PUBLISHING must match the kind in isAvailable below.
                    PublishPDFCommandFactory.BasePDFPublishCommand.internalExecute(this.standardBrowser, PublishPDFCommandFactory.CONTINUE_PUBLISHING);
                }
            }

            override public bool isAvailable()
            {
                bool available;
                // Called both for the command's own state and from execute's guard, so this result
                // alone decides whether continuing runs at all.
                available = PublishPDFCommandFactory.BasePDFPublishCommand.internalIsAvailable(this.standardBrowser, PublishPDFCommandFactory.CONTINUE_PUBLISHING);
                return available;
            }
        }
        
        [com.ms.vjsharp.cor.InnerAttribute]
        [com.ms.vjsharp.cor.JavaFlags(32)]
        public class ThirdPublishPDFCommand : PublishPDFCommandFactory.BasePDFPublishCommand
        {
            private StandardBrowser standardBrowser;

            public ThirdPublishPDFCommand(StandardBrowser standardBrowser)
            {
                this.standardBrowser = standardBrowser;
            }
            
            override public void execute()
            {
                // Same guard as the other two commands: HTML publishing starts only if
                // availability holds at this moment.
                if (this.isAvailable())
                {
                    // PUBLISH_TO_HTML must match the kind in isAvailable below.
                    PublishPDFCommandFactory.BasePDFPublishCommand.internalExecute(this.standardBrowser, PublishPDFCommandFactory.PUBLISH_TO_HTML);
                }
            }

            override public bool isAvailable()
            {
                bool available;
                // Availability for the HTML kind is decided by the same base helper used for PDF;
                // only the kind value differs.
                available = PublishPDFCommandFactory.BasePDFPublishCommand.internalIsAvailable(this.standardBrowser, PublishPDFCommandFactory.PUBLISH_TO_HTML);
                return available;
            }
        }
    }
}

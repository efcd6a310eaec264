using com.renvonix.ui;
using com.renvonix.executive.locale;
using com.renvonix.utils;

namespace com.renvonix.ui
{
    public partial class PublishPDFCommandFactory
    {
        /// <summary>
        /// The three publish commands differ only in the index passed, 0, 1 or 2, to the shared
        /// base helpers.
        /// </summary>
        [com.ms.vjsharp.cor.JavaFlags(32)]
        [com.ms.vjsharp.cor.InnerAttribute]
        public class FirstPublishPDFCommand : PublishPDFCommandFactory.BasePDFPublishCommand
        {
            private StandardBrowser standardBrowser;

            public FirstPublishPDFCommand(StandardBrowser standardBrowser)
            {
                this.standardBrowser = standardBrowser;
            }
            
            override public void execute()
            {
                // Availability is checked again at execute so the command does nothing if state
                // changed since the menu was enabled.
                if (this.isAvailable())
                {
                    PublishPDFCommandFactory.BasePDFPublishCommand.internalExecute(this.standardBrowser, 0);
                }
            }
                     
            override public bool isAvailable()
            {
                bool available;
                // Uses index 0, the same value execute passes, so availability matches what gets
                // published.
                available = PublishPDFCommandFactory.BasePDFPublishCommand.internalIsAvailable(this.standardBrowser, 0);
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
                    // Index 1 must match the index in isAvailable below.
                    PublishPDFCommandFactory.BasePDFPublishCommand.internalExecute(this.standardBrowser, 1);
                }
            }

            override public bool isAvailable()
            {
                bool available;
                available = PublishPDFCommandFactory.BasePDFPublishCommand.internalIsAvailable(this.standardBrowser, 1);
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
                if (this.isAvailable())
                {
                    // Index 2 must match the index in isAvailable below.
                    PublishPDFCommandFactory.BasePDFPublishCommand.internalExecute(this.standardBrowser, 2);
                }
            }

            override public bool isAvailable()
            {
                bool available;
                available = PublishPDFCommandFactory.BasePDFPublishCommand.internalIsAvailable(this.standardBrowser, 2);
                return available;
            }
        }
    }
}

/*
 * Status display contract: it adds text substitutions, clears everything, records that state is
 * changing, and waits on a nested provider whose isDone may throw. Properties set the active
 * state, the one-shot texts and defaults, the range, value and text of one progress bar, and one
 * status line.
 */
using System;

namespace com.renvonix.utils
{
	[ComExtensions.JavaInterface]
	public interface IStandardStatusHandler
	{
        void addSubstitution(string token, string substitute);

        void clearAll();

		void noteStateChanging(bool isChanging);
        
        [ComExtensions.JavaThrownExceptions("1;java/lang/Exception;")]
		void wait(IWaitUntilProvider waitUntilProvider);

        [ComExtensions.JavaInterface, com.ms.vjsharp.cor.JavaFlags(1545)]
		public interface IWaitUntilProvider
		{
			[ComExtensions.JavaThrownExceptions("1;java/lang/Exception;")]
			bool isDone();
        }

        /// <summary>
        /// Most properties are write-only; only Handle and the three OneShotNSet flags can be read.
        /// </summary>
        bool Active { set; }

	    int CancelOneShot { set; }

	    int DefaultOneShot { set; }

	    int Handle { get; }

	    bool OneShot1Set { get; }

	    bool OneShot2Set { get; }

	    bool OneShot3Set { get; }

	    string OneShot1Text { set; }

	    string OneShot2Text { set; }

	    string OneShot3Text { set; }

	    int Progress1Maximum { set; }

	    int Progress1Minimum { set; }

	    string Progress1Text { set; }

	    int Progress1Value { set; }

	    string Status1Text { set; }

        void resetOneShots();

	}
}

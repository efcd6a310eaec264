using System;
using com.ms.vjsharp.cor;
using java.io;
using com.ms.vjsharp.lang;

namespace com.renvonix.executive
{
	/**
	 * Callback used while extracting the files from a CAB cabinet (*.cab).
	 */
	[JavaInterface]public interface ICabExtractorCallback
	{
		/**
		* close an output stream given by a previous openOutputStream and optionally set the date/time.
		* @param success true if the variable controlling normal flow was still true on return from call to extractorPtr() -
		* special case - this is NOT binary the success of extractorPtr().
		*/
		[JavaThrownExceptions("1;java/lang/Throwable;")]
		void  closeOutputStream(OutputStream/*!!Ljava/io/OutputStream;!!*/ stream, bool/*!!Z!!*/ success);


		/**
		* open an output stream for a given filename..  Closely analogous to fopen(szFilename, "wb") in the C version.
		* @param String name parm on ExtractorCallback::FILENOTIFY
		* @return an output stream for the file name
		*/
		[JavaThrownExceptions("1;java/lang/Throwable;")]
		OutputStream/*!!Ljava/io/OutputStream;!!*/ openOutputStream(String/*!!Ljava/lang/String;!!*/ fileName);
	}
}

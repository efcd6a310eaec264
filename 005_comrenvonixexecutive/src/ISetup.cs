/*
 * Declares the setup operations: executing, preparing and launching, listing and verifying an
 * installation, loading a document, uninstalling, and creating or updating the executive database
 * and the versions after a patch. Every method carries the attribute naming java.lang.Throwable as
 * its thrown exception, so callers must be ready for any throwable.
 */
using System;
using com.ms.vjsharp.cor;

namespace com.renvonix.executive
{
	[JavaInterface]public interface ISetup
	{
		[JavaThrownExceptions("1;java/lang/Throwable;")]
		void  execute();
		/// <summary>
		/// This launch takes a startup page URL, whereas ISetup2's launch takes none.
		/// </summary>
		[JavaThrownExceptions("1;java/lang/Throwable;")]
		void  launch(String/*!!Ljava/lang/String;!!*/ startupPageUrl);
		[JavaThrownExceptions("1;java/lang/Throwable;")]
		void  listInstallation(java.util.Vector/*!!Ljava/util/Vector;!!*/ list);
		[JavaThrownExceptions("1;java/lang/Throwable;")]
		void  loadDocument(String/*!!Ljava/lang/String;!!*/ url);
		[JavaThrownExceptions("1;java/lang/Throwable;")]
		void  postInstallNoLaunch();
		[JavaThrownExceptions("1;java/lang/Throwable;")]
		void  prepareToLaunch();
		[JavaThrownExceptions("1;java/lang/Throwable;")]
		void  uninstall();
		[JavaThrownExceptions("1;java/lang/Throwable;")]
		bool/*!!Z!!*/ verifyInstallation(java.util.Vector/*!!Ljava/util/Vector;!!*/ problemLog);

		[JavaThrownExceptions("1;java/lang/Throwable;")]
		void  createExecutiveDatabase(String/*!!Ljava/lang/String;!!*/ releaseLocation);
		[JavaThrownExceptions("1;java/lang/Throwable;")]
		void  updateExecutiveDatabase();
		[JavaThrownExceptions("1;java/lang/Throwable;")]
		void  updateVersionsAfterPatch();
	}
}

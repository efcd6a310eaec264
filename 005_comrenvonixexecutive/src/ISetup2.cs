/*
 * Declares nearly the same setup operations as ISetup in a different order, except that launch
 * takes no startup page URL, loadDocument is absent and isSwappingExecutive is added.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.executive
{
	/**
	 * Define the outbound features of the setup.
	 */
	[JavaInterface]public interface ISetup2
	{
		[JavaThrownExceptions("1;java/lang/Throwable;")]
		void  createExecutiveDatabase(String/*!!Ljava/lang/String;!!*/ releaseLocation);

		[JavaThrownExceptions("1;java/lang/Throwable;")]
		void  execute();

		/// <summary>
		/// isSwappingExecutive is the only member here without a thrown-exceptions attribute, so it
		/// declares no java.lang.Throwable.
		/// </summary>
		bool/*!!Z!!*/ isSwappingExecutive();

		[JavaThrownExceptions("1;java/lang/Throwable;")]
		void  launch();

		[JavaThrownExceptions("1;java/lang/Throwable;")]
		void  listInstallation(java.util.Vector/*!!Ljava/util/Vector;!!*/ list);

		[JavaThrownExceptions("1;java/lang/Throwable;")]
		void  postInstallNoLaunch();

		[JavaThrownExceptions("1;java/lang/Throwable;")]
		void  prepareToLaunch();

		[JavaThrownExceptions("1;java/lang/Throwable;")]
		bool/*!!Z!!*/ verifyInstallation(java.util.Vector/*!!Ljava/util/Vector;!!*/ problemLog);

		[JavaThrownExceptions("1;java/lang/Throwable;")]
		void  updateExecutiveDatabase();

		[JavaThrownExceptions("1;java/lang/Throwable;")]
		void  updateVersionsAfterPatch();

		[JavaThrownExceptions("1;java/lang/Throwable;")]
		void  uninstall();
	}
}

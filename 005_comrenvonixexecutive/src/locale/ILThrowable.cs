/*
 * Declares what a localizable throwable exposes: a resource ID, its localized message as an
 * LStringWithArguments, nonlocalized and default message text, an inner Throwable, and default
 * message and stack-trace output to a PrintWriter.
 */
using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using java.io;

namespace com.renvonix.executive.locale
{
	[JavaInterface]public interface ILThrowable
	{
		String/*!!Ljava/lang/String;!!*/ defaultGetMessage();

		void  defaultPrintStackTrace(PrintWriter/*!!Ljava/io/PrintWriter;!!*/ writer);

		String/*!!Ljava/lang/String;!!*/ getDefaultMessage();

		Throwable/*!!Ljava/lang/Throwable;!!*/ getInnerException();

		LStringWithArguments/*!!Lcom/renvonix/executive/locale/LStringWithArguments;!!*/ getLocalizedMessageLString();

		String/*!!Ljava/lang/String;!!*/ getMessage();

		String/*!!Ljava/lang/String;!!*/ getNonlocalizedMessage();

		String/*!!Ljava/lang/String;!!*/ getResourceID();
	}
}

/*
 * Declares the replicated drawing-session operations. They start a drawing as empty, as an
 * imported file or from a repository version, prepare a transfer and record changes to drafting
 * components. An empty drawing takes a template version, a scale given as a numerator and a
 * denominator, and a sheet extent. For example, 1 and 2 give a half-size scale.
 */
using System;
using com.renvonix.net.collaboration;
namespace com.renvonix.drawing.server
{
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/net/collaboration/IReplicatedMethods;")]
	public interface IDrawingSessionReplicatedInternal
		: com.renvonix.net.collaboration.IReplicatedMethods
	{
		void initializeEmptyDrawing(com.renvonix.utils.Profile userProfile, System.String defaultName, com.renvonix.repository.RepositoryVersionReference template, System.Double scaleNumerator, System.Double scaleDenominator, com.renvonix.geometry.ExtentUV drawingSheetSize);
		
		void initializeImportedWorkspace(com.renvonix.utils.Profile userProfile, com.renvonix.net.RemoteFile remoteFile, com.renvonix.engineering.ImportFileOperationOptions importFileOptions, com.renvonix.net.Out @out);
		/// <summary>
		/// The transfer size is passed as a 64-bit Int64, so sizes past the 32-bit range fit.
		/// </summary>
		void initializeTransfer(System.Int64 size);
		void initializeRepositoryWorkspace(com.renvonix.repository.RepositoryVersionReference version);
		void noteDraftingChange(IDraftingComponent component);
	}
}

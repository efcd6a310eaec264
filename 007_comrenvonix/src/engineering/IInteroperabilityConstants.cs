/*
 * Holds fixed message texts for solid-body transformation, repository loading and version
 * problems; the two repository messages differ only by the dependency hint.
 */
using System;
using com.ms.lang;
namespace com.renvonix.engineering
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface IInteroperabilityConstants
	{
		public static readonly System.String MSG_UNSUPPORTED_SOLID_BODY_TYPE = @"TransformationError: Cant transform unsupported solid body type";
		public static readonly System.String MSG_ERROR_FAILED_LOADING_FROM_REPOSITORY = @"repository load error";
		public static readonly System.String MSG_WARNING_PROBLEMS_LOADING_FROM_REPOSITORY = @"repository load error - check dependencies";
		public static readonly System.String MSG_UNSUPPORTED_VERSION = @"problem with version";
	}
}

/*
 * Lists four visibility levels as integer constants from 0 to 3, in order HIDDEN, STEALTH,
 * TRANSPARENT, SHOW.
 */
using com.ms.vjsharp.cor;
using System;

namespace com.renvonix.drawing.cgm
{
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaFlags(1544)]
	public interface Visibility
	{
		public const System.Int32 HIDDEN = 0;
		public const System.Int32 STEALTH = 1;
		public const System.Int32 TRANSPARENT = 2;
		public const System.Int32 SHOW = 3;
	}
}

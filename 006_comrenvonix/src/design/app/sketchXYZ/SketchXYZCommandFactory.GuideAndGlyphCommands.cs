/*
 * Two modal commands toggle the 3D sketch guide lines and the CCS glyph, each stored as a system
 * property of the editor's context. isActive reads the current value and caches it in the command,
 * and execute writes the inverse of that cached value.
 */
namespace com.renvonix.design.app.sketchXYZ
{
using com.renvonix.engineering.client;
using com.renvonix.executive.locale;
using com.renvonix.utils;
using com.ms.wfc.ui;
using com.fenvovio.jgl;
public partial class SketchXYZCommandFactory
{
	[com.ms.vjsharp.cor.JavaFlags(32), com.ms.vjsharp.cor.InnerAttribute]
	public partial class ShowGuideLinesCommand : SketchXYZCommandFactory.ModalCommand
	{
		private DesignEditor _enclosing;
		/// <summary>The property value last read by isActive.</summary>
		private bool isPropertyShown;
		public override void  execute()
{
			bool status = true;
                // XOR with true negates the cached value, so true becomes false; this relies on
                // isActive having run first, otherwise the field's default of false makes execute
                // write true.
                this._enclosing.getContext().setSystemProperty("Show 3D Sketch Guide Lines", isPropertyShown^status);
		}
		public override bool isActive()
{
			return isPropertyShown = this._enclosing.getContext().getShowStatus("Show 3D Sketch Guide Lines");
		}
		public ShowGuideLinesCommand(DesignEditor dummy0, DesignEditor _enclosing) : base(dummy0)
{
			this._enclosing = _enclosing;
		}
	}
	[com.ms.vjsharp.cor.InnerAttribute, com.ms.vjsharp.cor.JavaFlags(32)]
	public partial class ShowCcsGlyphCommand : SketchXYZCommandFactory.ModalCommand
	{
		private DesignEditor _enclosing;
		/// <summary>The property value last read by isActive.</summary>
		private bool isPropertyShown;
		public override void  execute()
{
			bool status = true;
                this._enclosing.getContext().setSystemProperty("Show 3D Sketch CCS Glyph", isPropertyShown^status);
		}
		public override bool isActive()
{
			// The assignment refreshes the cached value that execute inverts.
			return isPropertyShown = this._enclosing.getContext().getShowStatus("Show 3D Sketch CCS Glyph");
		}
		public ShowCcsGlyphCommand(DesignEditor dummy0, DesignEditor _enclosing) : base(dummy0)
{
			this._enclosing = _enclosing;
		}
	}
}
}

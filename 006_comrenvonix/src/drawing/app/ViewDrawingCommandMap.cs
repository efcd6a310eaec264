using System.Windows.Forms;
using com.renvonix.ui;
using com.renvonix.drawing.ui;
using com.fenvovio.jgl;
namespace com.renvonix.drawing.app {
/**
 * This is the drawing command map for the drawing viewer.
 * Commands are mapped into factory objects. The factory objects can be executed
 * by a user interface or internal module to carry out a self contained unit
 * of work called a command.
 */

public class ViewDrawingCommandMap : DrawingCommandMap {
	/**
	 * Map the simple string, enumeration name, into the appropriate factory method for
	 * accomplishing the necessary command.
	 */
	public ViewDrawingCommandMap() : base() {
		// Callers look commands up by these exact strings, so renaming a key breaks every caller
		// that uses the old name.
		addCommand("SAVE_DESIGN", new SaveDesignFactory());

		addCommand("SAVE_DESIGN_AS", new SaveDesignAsFactory());

		addCommand("SAVE_ALL", new SaveAllFactory());

		addCommand("DRAWING_PROPERTIES", new DrawingPropertiesFactory());

		addCommand("EXPORT_FILE", new ExportFileFactory());

		// The redline factories all delegate to DrawingCommandFactory, which decides how each
		// markup command is built.
		addCommand("REDLINE_CIRCLE", new RedlineCircleFactory());

		addCommand("REDLINE_RECTANGLE", new RedlineRectangleFactory());

		addCommand("REDLINE_FREEHAND", new RedlineFreehandFactory());

		addCommand("REDLINE_NOTE", new RedlineNoteFactory());

		addCommand("REDLINE_COLOR", new RedlineColorFactory());

		addCommand("REDLINE_WIDTH", new RedlineWidthFactory());

		addCommand("REPLAY_SESSION", new ReplaySessionFactory());
	} //ViewDrawingCommandMap()

	public class SaveDesignFactory : UnaryFunction {
		/// <summary>
		/// Each call builds a new command, so no state is shared between runs of the same command
		/// name.
		/// </summary>
		public virtual object execute(object browser) {
			// The two flags are the only difference between the three save factories: false,false
			// here, true,false for save as, and true,true for save all. Keep the combinations
			// distinct.
			return new SaveDrawingCommand((DrawingBrowser)browser, false, false);
		}
	} //SaveDesignFactory

	public class SaveDesignAsFactory : UnaryFunction {
		public virtual object execute(object browser) {
			return new SaveDrawingCommand((DrawingBrowser)browser, true, false);
		}
	} //SaveDesignAsFactory

	public class SaveAllFactory : UnaryFunction {
		public virtual object execute(object browser) {
			return new SaveDrawingCommand((DrawingBrowser)browser, true, true);
		}
	} //SaveAllFactory

	public class DrawingPropertiesFactory : UnaryFunction {
		public virtual object execute(object browser) {
			// Drawing properties are built through ViewCommandFactory rather than constructed
			// here.
			return com.renvonix.drawing.ui.ViewCommandFactory.newDrawingProperties((DrawingBrowser)browser);
		}
	} //DrawingPropertiesFactory

	public class ExportFileFactory : UnaryFunction {
		public virtual object execute(object browser) {
			return new ExportFileCommand((DrawingBrowser)browser);
		}
	} //ExportFileFactory

	public class RedlineCircleFactory : UnaryFunction {
		public virtual object execute(object browser) {
			// The circle command is built by the ellipse factory method.
			return DrawingCommandFactory.newInsertRedlineEllipse((DrawingBrowser)browser);
		}
	} //RedlineCircleFactory

	public class RedlineRectangleFactory : UnaryFunction {
		public virtual object execute(object browser) {
			return DrawingCommandFactory.newInsertRedlineRectangle((DrawingBrowser)browser);
		}
	} //RedlineRectangleFactory

	public class RedlineFreehandFactory : UnaryFunction {
		public virtual object execute(object browser) {
			return DrawingCommandFactory.newInsertRedlineFreehand((DrawingBrowser)browser);
		}
	} //RedlineFreehandFactory

	public class RedlineNoteFactory : UnaryFunction {
		public virtual object execute(object browser) {
			return DrawingCommandFactory.newInsertRedlineNote((DrawingBrowser)browser);
		}
	} //RedlineNoteFactory

	public class RedlineColorFactory : UnaryFunction {
		public virtual object execute(object browser) {
			return DrawingCommandFactory.newRedlineColor((DrawingBrowser)browser);
		}
	} //RedlineColorFactory

	public class RedlineWidthFactory : UnaryFunction {
		public virtual object execute(object browser) {
			return DrawingCommandFactory.newRedlineWidth((DrawingBrowser)browser);
		}
	} //RedlineWidthFactory

	public class ReplaySessionFactory : UnaryFunction {
		public virtual object execute(object browser) {
			// Only this factory casts to StandardBrowser rather than DrawingBrowser, so it accepts
			// any StandardBrowser; the other factories throw InvalidCastException unless given a
			// DrawingBrowser.
			return com.renvonix.ui.BrowserCommandFactory.newReplaySession((com.renvonix.ui.StandardBrowser)browser);
		}
	} //ReplaySessionFactory
} //ViewDrawingCommandMap
} //com.renvonix.drawing.app

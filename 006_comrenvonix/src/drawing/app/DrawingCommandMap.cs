/*
 * Maps string command keys for the drawing browser to small function objects that build command
 * objects when called. The constructor registers forty-one keys through the inherited addCommand,
 * each paired with a nested UnaryFunction. Each function's execute casts its single argument to a
 * browser type and hands it to a static factory method or constructor, returning what that
 * produces. Most functions cast to DrawingBrowser; the PDF publishing, continue publishing and log
 * window functions cast to StandardBrowser. The nine selection filter functions differ only in
 * which of two factory methods they call and the integer they pass with the browser.
 */
namespace com.renvonix.drawing.app
{
	using System;
	using com.renvonix.ui;
	using com.fenvovio.jgl;
	
	/// <summary> Sets up commands for the drawing browser</summary>
	/// <seealso cref="com.renvonix.ui.CommandMap">
	/// </seealso>
	public class DrawingCommandMap:CommandMap
	{
		/// <summary>
		/// The base constructor runs before these registrations, as C# requires. Only the function
		/// objects are built here, so building the map creates no command and uses no browser;
		/// commands are made later, each time a function's execute runs. Keys are plain strings
		/// that must be spelled exactly as registered, including the CMD_ prefix that some keys
		/// carry and others lack.
		/// </summary>
		public DrawingCommandMap():base()
		{
			{
				// The key says design but the factory method says drawing, so search by key and by
				// factory name separately when tracing a command.
				addCommand("OPEN_DESIGN", new AnonymousClassUnaryFunction1(this));
				

				
				addCommand("CLOSE_WINDOW", new AnonymousClassUnaryFunction2(this));
				

				
				addCommand("IMPORT_FILE", new AnonymousClassUnaryFunction3(this));
				

				
				// These two keys share PublishPDFCommandFactory, and their functions accept any
				// StandardBrowser rather than only a DrawingBrowser.
				addCommand("CMD_PUBLISH_TO_PDF_FILE", new AnonymousClassUnaryFunction4(this));
				

				
				addCommand("CMD_CONTINUE_PUBLISHING", new AnonymousClassUnaryFunction5(this));
				

				
				addCommand("CMD_PRINT_PREVIEW", new AnonymousClassUnaryFunction6(this));
				

				
				addCommand("PRINT_DRAWING", new AnonymousClassUnaryFunction7(this));
				

				
				addCommand("COPY", new AnonymousClassUnaryFunction8(this));
				

				
				addCommand("SELECTALL", new AnonymousClassUnaryFunction9(this));
				

				
				// The keys from SELECT_MODE through SPLIT_BOTH_WAYS, and the four TOGGLE_ keys
				// further down, are all served by ViewCommandFactory in com.renvonix.drawing.ui, a
				// different class from the DrawingCommandFactory used for the open, print,
				// toolbar, filter and refresh keys.
				addCommand("SELECT_MODE", new AnonymousClassUnaryFunction10(this));
				

				
				addCommand("PAN_MODE", new AnonymousClassUnaryFunction11(this));
				

				
				addCommand("ZOOM_MODE", new AnonymousClassUnaryFunction12(this));
				

				
				addCommand("ZOOM_SELECTION", new AnonymousClassUnaryFunction13(this));
				

				
				addCommand("ZOOM_RECTANGLE", new AnonymousClassUnaryFunction14(this));
				

				
				addCommand("ZOOM_FIT", new AnonymousClassUnaryFunction15(this));
				

				
				addCommand("PREVIOUS_VIEW", new AnonymousClassUnaryFunction16(this));
				

				
				addCommand("NEXT_VIEW", new AnonymousClassUnaryFunction17(this));
				

				
				addCommand("PROFILE_OPTIONS", new AnonymousClassUnaryFunction18(this));
				

				
				addCommand("GRID_OPTIONS", new AnonymousClassUnaryFunction19(this));
				

				
				// The four split keys form a group: NO_SPLIT maps to newUnSplitViewer, and the
				// horizontal, vertical and both-ways keys map to the horizontal, vertical and
				// four-way split factory methods in that order.
				addCommand("NO_SPLIT", new AnonymousClassUnaryFunction20(this));
				

				
				addCommand("SPLIT_HORIZONTAL", new AnonymousClassUnaryFunction21(this));
				

				
				addCommand("SPLIT_VERTICAL", new AnonymousClassUnaryFunction22(this));
				

				
				addCommand("SPLIT_BOTH_WAYS", new AnonymousClassUnaryFunction23(this));
				

				
				// This key is served by EngineeringCommandFactory in the engineering package,
				// though its function still casts to DrawingBrowser.
				addCommand("ADVANCED_PICK", new AnonymousClassUnaryFunction24(this));
				

				
				// Like the two PDF keys, this function casts to StandardBrowser, and its factory
				// is BrowserCommandFactory, the class that also serves CLOSE_WINDOW.
				addCommand("SHOW_LOG_WINDOW", new AnonymousClassUnaryFunction25(this));
				

				
				addCommand("CUSTOM_TOOLBARS", new AnonymousClassUnaryFunction26(this));
				

				
				addCommand("SELECT_TOOLBARS", new AnonymousClassUnaryFunction27(this));
				

				
				addCommand("TOGGLE_ANNOTATIONS", new AnonymousClassUnaryFunction28(this));
				

				
				addCommand("TOGGLE_CONSTRAINTS", new AnonymousClassUnaryFunction29(this));
				

				
				// TOGGLE_REDLINES is served by newToggleMarkups, so the key and the factory method
				// use different words.
				addCommand("TOGGLE_REDLINES", new AnonymousClassUnaryFunction30(this));
				

				
				addCommand("TOGGLE_DRAWING_EXPLORER", new AnonymousClassUnaryFunction31(this));
				

				
				// The nine CMD_FILTER_ keys go to DrawingCommandFactory with an integer. BOM,
				// ANNOTATIONS, REDLINE, SKETCH, DIMENSIONS and VIEWVERTICES use
				// newToggleSelectionFilter. VIEW, ALLSEGMENTS and PART use
				// newSetTopologySelectionFilter. Changing either the method or the integer for a
				// key changes the command it yields.
				addCommand("CMD_FILTER_BOM", new AnonymousClassUnaryFunction32(this));
				

				
				addCommand("CMD_FILTER_VIEW", new AnonymousClassUnaryFunction33(this));
				

				
				addCommand("CMD_FILTER_ANNOTATIONS", new AnonymousClassUnaryFunction34(this));
				

				
				addCommand("CMD_FILTER_REDLINE", new AnonymousClassUnaryFunction35(this));
				

				
				addCommand("CMD_FILTER_SKETCH", new AnonymousClassUnaryFunction36(this));
				

				
				addCommand("CMD_FILTER_DIMENSIONS", new AnonymousClassUnaryFunction37(this));
				

				
				addCommand("CMD_FILTER_ALLSEGMENTS", new AnonymousClassUnaryFunction38(this));
				

				
				addCommand("CMD_FILTER_VIEWVERTICES", new AnonymousClassUnaryFunction39(this));
				

				
				addCommand("CMD_FILTER_PART", new AnonymousClassUnaryFunction40(this));
				

				
				// A new key needs both an addCommand call here and a matching nested UnaryFunction
				// class below.
				addCommand("REFRESH_DRAWING_CANVAS", new AnonymousClassUnaryFunction41(this));
			}
			
		}
		
		/// <summary>
		/// Function for OPEN_DESIGN. A null argument passes the cast unchanged and reaches the
		/// factory as null. An argument of any other type throws InvalidCastException before the
		/// factory runs. Every function below casts the same way, to its own target type.
		/// </summary>
		public class AnonymousClassUnaryFunction1:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return DrawingCommandFactory.newOpenDrawing((DrawingBrowser) object_Renamed);
			}
			public AnonymousClassUnaryFunction1(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		/// <summary>
		/// Function for CLOSE_WINDOW. It builds its command through BrowserCommandFactory in
		/// com.renvonix.ui rather than a drawing factory, but still requires a DrawingBrowser
		/// argument.
		/// </summary>
		public class AnonymousClassUnaryFunction2:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = com.renvonix.ui.BrowserCommandFactory.newCloseWindowCommand(
                    (DrawingBrowser) object_Renamed);
				return result;
			}
			public AnonymousClassUnaryFunction2(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		/// <summary>
		/// Function for IMPORT_FILE, the only one that builds its command with new instead of
		/// calling a factory. Each execute call therefore returns a fresh ImportFileCommand built
		/// from the given browser.
		/// </summary>
		public class AnonymousClassUnaryFunction3:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return new ImportFileCommand((DrawingBrowser) object_Renamed);
			}
			public AnonymousClassUnaryFunction3(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		/// <summary>
		/// Function for CMD_PUBLISH_TO_PDF_FILE. Because the cast is to StandardBrowser, the
		/// argument only has to be a StandardBrowser or derive from it.
		/// </summary>
		public class AnonymousClassUnaryFunction4:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = com.renvonix.ui.PublishPDFCommandFactory.newPublishToPDFCommand(
                    (com.renvonix.ui.StandardBrowser) object_Renamed);
				return result;
			}
			public AnonymousClassUnaryFunction4(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		/// <summary>
		/// Function for CMD_CONTINUE_PUBLISHING, using the same factory class and the same
		/// StandardBrowser cast as the publish function above.
		/// </summary>
		public class AnonymousClassUnaryFunction5:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = com.renvonix.ui.PublishPDFCommandFactory.newContinuePublishingCommand(
                    (com.renvonix.ui.StandardBrowser) object_Renamed);
				return result;
			}
			public AnonymousClassUnaryFunction5(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		/// <summary>
		/// Function for CMD_PRINT_PREVIEW, returning the result of
		/// DrawingCommandFactory.newPrintPreview for the cast browser.
		/// </summary>
		public class AnonymousClassUnaryFunction6:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return DrawingCommandFactory.newPrintPreview((DrawingBrowser) object_Renamed);
			}
			public AnonymousClassUnaryFunction6(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		/// <summary>
		/// Function for PRINT_DRAWING, a separate class from print preview that calls
		/// newPrintDrawing on the same factory.
		/// </summary>
		public class AnonymousClassUnaryFunction7:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return DrawingCommandFactory.newPrintDrawing((DrawingBrowser) object_Renamed);
			}
			public AnonymousClassUnaryFunction7(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		/// <summary>
		/// Function for COPY. It is built by RoutedCommandFactory in com.renvonix.ui, as SELECTALL
		/// is next.
		/// </summary>
		public class AnonymousClassUnaryFunction8:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = com.renvonix.ui.RoutedCommandFactory.newCopy(
                    (DrawingBrowser) object_Renamed);
				return result;
			}
			public AnonymousClassUnaryFunction8(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		public class AnonymousClassUnaryFunction9:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = com.renvonix.ui.RoutedCommandFactory.newSelectAll((DrawingBrowser)
                    object_Renamed);
				return result;
			}
			public AnonymousClassUnaryFunction9(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		/// <summary>
		/// Function for SELECT_MODE, the first of the ViewCommandFactory functions. These pass only
		/// the cast browser and no other argument.
		/// </summary>
		public class AnonymousClassUnaryFunction10:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = com.renvonix.drawing.ui.ViewCommandFactory.newSetSelectMode(
                    (DrawingBrowser) object_Renamed);
				return result;
			}
			public AnonymousClassUnaryFunction10(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		public class AnonymousClassUnaryFunction11:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = com.renvonix.drawing.ui.ViewCommandFactory.newPanMode((DrawingBrowser)
                    object_Renamed);
				return result;
			}
			public AnonymousClassUnaryFunction11(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		public class AnonymousClassUnaryFunction12:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = com.renvonix.drawing.ui.ViewCommandFactory.newZoomMode(
                    (DrawingBrowser) object_Renamed);
				return result;
			}
			public AnonymousClassUnaryFunction12(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		/// <summary>
		/// Function for ZOOM_SELECTION, mapped to newZoomToSelection. ZOOM_RECTANGLE and ZOOM_FIT
		/// follow the same pattern with their own factory methods.
		/// </summary>
		public class AnonymousClassUnaryFunction13:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = com.renvonix.drawing.ui.ViewCommandFactory.newZoomToSelection(
                    (DrawingBrowser) object_Renamed);
				return result;
			}
			public AnonymousClassUnaryFunction13(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		public class AnonymousClassUnaryFunction14:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = com.renvonix.drawing.ui.ViewCommandFactory.newZoomToRectangle(
                    (DrawingBrowser) object_Renamed);
				return result;
			}
			public AnonymousClassUnaryFunction14(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		public class AnonymousClassUnaryFunction15:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = com.renvonix.drawing.ui.ViewCommandFactory.newZoomToFit(
                    (DrawingBrowser) object_Renamed);
				return result;
			}
			public AnonymousClassUnaryFunction15(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		/// <summary>
		/// Function for PREVIOUS_VIEW. It is a separate class from the NEXT_VIEW function, and the
		/// two call newPreviousView and newNextView respectively.
		/// </summary>
		public class AnonymousClassUnaryFunction16:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = com.renvonix.drawing.ui.ViewCommandFactory.newPreviousView((DrawingBrowser)
                    object_Renamed);
				return result;
			}
			public AnonymousClassUnaryFunction16(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		public class AnonymousClassUnaryFunction17:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = com.renvonix.drawing.ui.ViewCommandFactory.newNextView(
                    (DrawingBrowser) object_Renamed);
				return result;
			}
			public AnonymousClassUnaryFunction17(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		/// <summary>
		/// Function for PROFILE_OPTIONS, mapped to newEditProfileOptions. GRID_OPTIONS below has
		/// the same form with newEditGridOptions.
		/// </summary>
		public class AnonymousClassUnaryFunction18:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = com.renvonix.drawing.ui.ViewCommandFactory.newEditProfileOptions(
                    (DrawingBrowser) object_Renamed);
				return result;
			}
			public AnonymousClassUnaryFunction18(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		public class AnonymousClassUnaryFunction19:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = com.renvonix.drawing.ui.ViewCommandFactory.newEditGridOptions(
                    (DrawingBrowser) object_Renamed);
				return result;
			}
			public AnonymousClassUnaryFunction19(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		/// <summary>
		/// Function for NO_SPLIT. It returns the viewer to one pane through newUnSplitViewer rather
		/// than through a split factory method with a count.
		/// </summary>
		public class AnonymousClassUnaryFunction20:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = com.renvonix.drawing.ui.ViewCommandFactory.newUnSplitViewer(
                    (DrawingBrowser) object_Renamed);
				return result;
			}
			public AnonymousClassUnaryFunction20(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		public class AnonymousClassUnaryFunction21:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = com.renvonix.drawing.ui.ViewCommandFactory.newSplitViewerHorizontally(
                    (DrawingBrowser) object_Renamed);
				return result;
			}
			public AnonymousClassUnaryFunction21(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		public class AnonymousClassUnaryFunction22:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = com.renvonix.drawing.ui.ViewCommandFactory.newSplitViewerVertically(
                    (DrawingBrowser) object_Renamed);
				return result;
			}
			public AnonymousClassUnaryFunction22(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		/// <summary>
		/// Function for SPLIT_BOTH_WAYS, mapped to newSplitViewerFourWays.
		/// </summary>
		public class AnonymousClassUnaryFunction23:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = com.renvonix.drawing.ui.ViewCommandFactory.newSplitViewerFourWays(
                    (DrawingBrowser) object_Renamed);
				return result;
			}
			public AnonymousClassUnaryFunction23(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		/// <summary>
		/// Function for ADVANCED_PICK, the only function here that uses
		/// com.renvonix.engineering.app.EngineeringCommandFactory.
		/// </summary>
		public class AnonymousClassUnaryFunction24:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = com.renvonix.engineering.app.EngineeringCommandFactory.newAdvancedPick(
                    (DrawingBrowser) object_Renamed);
				return result;
			}
			public AnonymousClassUnaryFunction24(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		/// <summary>
		/// Function for SHOW_LOG_WINDOW, which casts to StandardBrowser before calling
		/// newLogWindow.
		/// </summary>
		public class AnonymousClassUnaryFunction25:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = com.renvonix.ui.BrowserCommandFactory.newLogWindow((com.renvonix.ui.StandardBrowser)
                    object_Renamed);
				return result;
			}
			public AnonymousClassUnaryFunction25(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		/// <summary>
		/// Function for CUSTOM_TOOLBARS. This function and the one for SELECT_TOOLBARS return the
		/// DrawingCommandFactory result directly without a local variable; the returned value is
		/// the same either way.
		/// </summary>
		public class AnonymousClassUnaryFunction26:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return DrawingCommandFactory.newCustomToolbars((DrawingBrowser) object_Renamed);
			}
			public AnonymousClassUnaryFunction26(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		public class AnonymousClassUnaryFunction27:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				return DrawingCommandFactory.newSelectToolbars((DrawingBrowser) object_Renamed);
			}
			public AnonymousClassUnaryFunction27(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		/// <summary>
		/// Function for TOGGLE_ANNOTATIONS, the first of the four ViewCommandFactory toggle
		/// functions that run through TOGGLE_DRAWING_EXPLORER.
		/// </summary>
		public class AnonymousClassUnaryFunction28:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = com.renvonix.drawing.ui.ViewCommandFactory.newToggleAnnotations((DrawingBrowser)
                    object_Renamed);
				return result;
			}
			public AnonymousClassUnaryFunction28(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		public class AnonymousClassUnaryFunction29:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = com.renvonix.drawing.ui.ViewCommandFactory.newToggleConstraints(
                    (DrawingBrowser) object_Renamed);
				return result;
			}
			public AnonymousClassUnaryFunction29(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		public class AnonymousClassUnaryFunction30:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = com.renvonix.drawing.ui.ViewCommandFactory.newToggleMarkups(
                    (DrawingBrowser) object_Renamed);
				return result;
			}
			public AnonymousClassUnaryFunction30(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		/// <summary>
		/// Function for TOGGLE_DRAWING_EXPLORER, mapped to newToggleDrawingExplorer.
		/// </summary>
		public class AnonymousClassUnaryFunction31:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = com.renvonix.drawing.ui.ViewCommandFactory.newToggleDrawingExplorer(
                    (DrawingBrowser) object_Renamed);
				return result;
			}
			public AnonymousClassUnaryFunction31(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		/// <summary>
		/// Function for CMD_FILTER_BOM. For a DrawingBrowser b, execute(b) returns
		/// newToggleSelectionFilter(b, 1); the integer is a literal fixed in this class, so each
		/// filter needs its own class.
		/// </summary>
		public class AnonymousClassUnaryFunction32:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = DrawingCommandFactory.newToggleSelectionFilter(
                    (DrawingBrowser) object_Renamed, 1);
				return result;
			}
			public AnonymousClassUnaryFunction32(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		/// <summary>
		/// Function for CMD_FILTER_VIEW. It calls newSetTopologySelectionFilter rather than the
		/// toggle method, passing 2.
		/// </summary>
		public class AnonymousClassUnaryFunction33:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = DrawingCommandFactory.newSetTopologySelectionFilter((DrawingBrowser)
                    object_Renamed, 2);
				return result;
			}
			public AnonymousClassUnaryFunction33(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		/// <summary>
		/// Function for CMD_FILTER_ANNOTATIONS, passing the literal 32784 unchanged to
		/// newToggleSelectionFilter.
		/// </summary>
		public class AnonymousClassUnaryFunction34:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = DrawingCommandFactory.newToggleSelectionFilter((DrawingBrowser)
                    object_Renamed, 32784);
				return result;
			}
			public AnonymousClassUnaryFunction34(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		/// <summary>
		/// Function for CMD_FILTER_REDLINE, passing 32 to newToggleSelectionFilter.
		/// </summary>
		public class AnonymousClassUnaryFunction35:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = DrawingCommandFactory.newToggleSelectionFilter((DrawingBrowser)
                    object_Renamed, 32);
				return result;
			}
			public AnonymousClassUnaryFunction35(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		/// <summary>
		/// Function for CMD_FILTER_SKETCH, passing 2048 to newToggleSelectionFilter.
		/// </summary>
		public class AnonymousClassUnaryFunction36:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = DrawingCommandFactory.newToggleSelectionFilter((DrawingBrowser)
                    object_Renamed, 2048);
				return result;
			}
			public AnonymousClassUnaryFunction36(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		/// <summary>
		/// Function for CMD_FILTER_DIMENSIONS. For a DrawingBrowser b, execute(b) returns
		/// newToggleSelectionFilter(b, 256).
		/// </summary>
		public class AnonymousClassUnaryFunction37:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = DrawingCommandFactory.newToggleSelectionFilter((DrawingBrowser)
                    object_Renamed, 256);
				return result;
			}
			public AnonymousClassUnaryFunction37(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}
 
		/// <summary>
		/// Function for CMD_FILTER_ALLSEGMENTS. It calls newSetTopologySelectionFilter with the
		/// literal 25216, unlike the toggle filters around it.
		/// </summary>
		public class AnonymousClassUnaryFunction38:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = DrawingCommandFactory.newSetTopologySelectionFilter((DrawingBrowser)
                    object_Renamed, 25216);
				return result;
			}
			public AnonymousClassUnaryFunction38(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		/// <summary>
		/// Function for CMD_FILTER_VIEWVERTICES, passing 1024 to newToggleSelectionFilter.
		/// </summary>
		public class AnonymousClassUnaryFunction39:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = DrawingCommandFactory.newToggleSelectionFilter((DrawingBrowser)
                    object_Renamed, 1024);
				return result;
			}
			public AnonymousClassUnaryFunction39(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		/// <summary>
		/// Function for CMD_FILTER_PART, the last of the three set-topology filters, passing 4 to
		/// newSetTopologySelectionFilter.
		/// </summary>
		public class AnonymousClassUnaryFunction40:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = DrawingCommandFactory.newSetTopologySelectionFilter((DrawingBrowser)
                    object_Renamed, 4);
				return result;
			}
			public AnonymousClassUnaryFunction40(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}

		/// <summary>
		/// Function for REFRESH_DRAWING_CANVAS, the last key registered. It returns
		/// DrawingCommandFactory.newRefreshDrawingCanvas for the cast browser and passes no other
		/// argument.
		/// </summary>
		public class AnonymousClassUnaryFunction41:UnaryFunction
		{
			private DrawingCommandMap enclosingInstance;
			public virtual System.Object execute(System.Object object_Renamed)
			{
				System.Object result = DrawingCommandFactory.newRefreshDrawingCanvas((DrawingBrowser)
                    object_Renamed);
				return result;
			}
			public AnonymousClassUnaryFunction41(DrawingCommandMap enclosingInstance)
			{
				this.enclosingInstance = enclosingInstance;
			}
		}
	}
}

/*
 * Builds the lookup table that turns action key strings into command-producing functions. The
 * constructor calls the inherited addCommand thirty times, and each call pairs a key with a new
 * instance of one of the nested UnaryFunction classes below. Each function's execute casts its one
 * argument to CommandCenter or com.renvonix.ui.StandardBrowser and passes it to a factory method
 * or command constructor. The result of that call is what execute returns. The numbered families,
 * MRU_0 to MRU_9 and OPENED_WINDOW_0 to OPENED_WINDOW_5, differ only in the fixed index they pass
 * on. Every function keeps a reference to the map that created it.
 */
using System;
using System.ComponentModel;
using com.ms.vjsharp;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.renvonix.app{
	/// <summary>
	/// The map holds no fields of its own in the code shown. Its behavior comes entirely from the
	/// key-to-function pairs that the constructor hands to the inherited addCommand.
	/// </summary>
	public class CommandCenterCommandMap:com.renvonix.ui.CommandMap{
		
	   /// <summary>
	   /// The thirty registrations run in a fixed order and every key string is distinct. A key is
	   /// the only link between a caller's request and the function that serves it, so renaming a
	   /// key means changing every caller that asks for it.
	   /// </summary>
	   [JavaFlags(0x4)]
	   public CommandCenterCommandMap(): base() {
	      
	      // The functions expect different argument types. OPEN_DESIGN, both import keys,
	      // COMMANDCENTER_OPTIONS, SEND_EMAIL, PUBLISH_REPOSITORY, the three COMMUNITY keys and
	      // SHOW_CONSTITUENTS cast to CommandCenter. All other keys cast to
	      // com.renvonix.ui.StandardBrowser, so a caller must pass an object that satisfies the
	      // cast for the key it uses.
	      this.addCommand("COMMANDCENTER_OPEN_DESIGN", new OpenDesignFunction(this));
	      this.addCommand("COMMANDCENTER_IMPORT_FILE", new CommandCenterImportFileFunction(this));
	      // IMPORT_FILE and COMMANDCENTER_IMPORT_FILE are served by two separate classes with
	      // identical execute bodies. Both keys therefore yield a new ImportFileCommand for the
	      // same CommandCenter argument.
	      this.addCommand("IMPORT_FILE", new ImportFileFunction(this));
	      // MRU_0 through MRU_9 map to ten classes that differ only in the literal index they pass
	      // to newMruCommand. For example, a request for MRU_3 reaches Mru3Function, which calls
	      // newMruCommand(browser, 3). An eleventh slot would need both a new class and a new line
	      // here.
	      this.addCommand("MRU_0", new Mru0Function(this));
	      this.addCommand("MRU_1", new Mru1Function(this));
	      this.addCommand("MRU_2", new Mru2Function(this));
	      this.addCommand("MRU_3", new Mru3Function(this));
	      this.addCommand("MRU_4", new Mru4Function(this));
	      this.addCommand("MRU_5", new Mru5Function(this));
	      this.addCommand("MRU_6", new Mru6Function(this));
	      this.addCommand("MRU_7", new Mru7Function(this));
	      this.addCommand("MRU_8", new Mru8Function(this));
	      this.addCommand("MRU_9", new Mru9Function(this));
	      // SHOW_LOG_WINDOW, EXIT_APPLICATION and CLOSE_ALL take a StandardBrowser, while
	      // COMMANDCENTER_OPTIONS between them takes a CommandCenter. Neighboring keys can
	      // therefore reject the same argument object.
	      this.addCommand("SHOW_LOG_WINDOW", new ShowLogWindowFunction(this));
	      this.addCommand("EXIT_APPLICATION", new ExitApplicationFunction(this));
	      this.addCommand("COMMANDCENTER_OPTIONS", new OptionsFunction(this));
	      this.addCommand("CLOSE_ALL", new CloseAllFunction(this));
	      // OPENED_WINDOW_0 through OPENED_WINDOW_5 cover indices 0 to 5, which are passed to
	      // newWorkspaceIsOpenCommand. Unlike the MRU family, this family has no key for index 6
	      // or above.
	      this.addCommand("OPENED_WINDOW_0", new OpenedWindow0Function(this));
	      this.addCommand("OPENED_WINDOW_1", new OpenedWindow1Function(this));
	      this.addCommand("OPENED_WINDOW_2", new OpenedWindow2Function(this));
	      this.addCommand("OPENED_WINDOW_3", new OpenedWindow3Function(this));
	      this.addCommand("OPENED_WINDOW_4", new OpenedWindow4Function(this));
	      this.addCommand("OPENED_WINDOW_5", new OpenedWindow5Function(this));
	      this.addCommand("WINDOW_LIST", new WindowListFunction(this));
	      // SEND_EMAIL and PUBLISH_REPOSITORY both go through newUserCommand. Each of their
	      // functions passes its own string literal equal to its key, so the key text appears in
	      // two places, and the two copies must change together.
	      this.addCommand("SEND_EMAIL", new SendEmailFunction(this));
	      this.addCommand("PUBLISH_REPOSITORY", new PublishRepositoryFunction(this));
	      this.addCommand("COMMUNITY_BACK", new CommunityBackFunction(this));
	      this.addCommand("COMMUNITY_FORWARD", new CommunityForwardFunction(this));
	      this.addCommand("COMMUNITY_HOME", new CommunityHomeFunction(this));
          // SHOW_CONSTITUENTS is the last registration. Its function hands the CommandCenter to
          // CommandCenterCommandFactory.showFileConstituents.
          this.addCommand("SHOW_CONSTITUENTS", new ShowConstituentsFunction(this));
	   }


	/// <summary>
	/// Serves COMMANDCENTER_OPEN_DESIGN. Like every function here it is a public nested class, so
	/// code outside the map can create one, but its constructor must be given a map instance.
	/// </summary>
	[JavaFlags(0x20)][JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
	[InnerAttribute]
	public class OpenDesignFunction:com.fenvovio.jgl.UnaryFunction{
		/// <summary>
		/// Holds the owning map and is assigned in the constructor before the null check runs.
		/// EditorBrowsable(Never) only keeps the field out of editor completion lists.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never),JavaFlags(0x8002)]
		
	   private CommandCenterCommandMap commandMap;
	   
	   /// <summary>
	   /// Casts the argument to CommandCenter and returns whatever
	   /// BrowserCommandFactory.newOpenCommand builds from it. An argument of another type makes
	   /// the cast throw InvalidCastException before the factory is reached. A null argument passes
	   /// the cast and reaches the factory as null.
	   /// </summary>
	   public virtual Object execute(Object @object) {
	      
	      return com.renvonix.ui.BrowserCommandFactory.newOpenCommand((CommandCenter)@object);
	   }
	   
	   /// <summary>
	   /// Takes the enclosing map as an explicit parameter, because a C# nested class has no
	   /// implicit reference to an outer instance.
	   /// </summary>
	   public OpenDesignFunction(CommandCenterCommandMap this_inner):base() {
	      
	      this.commandMap = this_inner;
	      // The field is already assigned when this check runs. For a null map, the branch only
	      // calls ObjectImpl.getClass on that null reference, so the outcome depends on how that
	      // helper treats null.
	      if (this_inner == null) {
	         
	         ObjectImpl.getClass(this_inner);
	      }
	   }



	   /// <summary>
	   /// Declared virtual without override, so it hides the inherited MemberwiseClone rather than
	   /// overriding it. ObjectImpl.clone(this) runs first and its result is not kept. If that call
	   /// throws, no copy is made; otherwise the returned object comes from base.MemberwiseClone.
	   /// </summary>
	   [JavaFlags(0x408005)][JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	   public virtual Object MemberwiseClone() {
	      
	      ObjectImpl.clone(this);
	      return base.MemberwiseClone();
	   }
	   

	   /// <summary>
	   /// Replaces the default .NET type-name output with whatever text ObjectImpl.jloToString
	   /// produces for this instance.
	   /// </summary>
	   [JavaFlags(0x408001)]
	   public override String ToString() {
	      
	      return ObjectImpl.jloToString(this);
	   }
	}

	/// <summary>
	/// Serves COMMANDCENTER_IMPORT_FILE.
	/// </summary>
	[InnerAttribute][JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")][JavaFlags(0x20)]
	public class CommandCenterImportFileFunction:com.fenvovio.jgl.UnaryFunction{
		[  EditorBrowsable(EditorBrowsableState.Never),JavaFlags(0x8002)]
		
	   private CommandCenterCommandMap commandMap;
	   
	   /// <summary>
	   /// Builds the command with new rather than through a factory, so each call yields a distinct
	   /// ImportFileCommand bound to the given CommandCenter.
	   /// </summary>
	   public virtual Object execute(Object @object) {
	      
	      return new ImportFileCommand((CommandCenter)@object);
	   }
	   
	   public CommandCenterImportFileFunction(CommandCenterCommandMap this_inner):base() {
	      
	      this.commandMap = this_inner;
	      // Same null check as in OpenDesignFunction: the map is stored before it is tested.
	      if (this_inner == null) {
	         
	         ObjectImpl.getClass(this_inner);
	      }
	   }



	   /// <summary>
	   /// Same clone pair as in OpenDesignFunction: ObjectImpl.clone runs, then
	   /// base.MemberwiseClone supplies the returned object.
	   /// </summary>
	   [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")][JavaFlags(0x408005)]
	   public virtual Object MemberwiseClone() {
	      
	      ObjectImpl.clone(this);
	      return base.MemberwiseClone();
	   }
	   

	   [JavaFlags(0x408001)]
	   public override String ToString() {
	      
	      return ObjectImpl.jloToString(this);
	   }
	}


	/// <summary>
	/// Serves IMPORT_FILE. Its body matches CommandCenterImportFileFunction line for line, so a
	/// change to import behavior must be made in both classes to keep the two keys alike.
	/// </summary>
	[ InnerAttribute,JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"),JavaFlags(0x20)]
	public class ImportFileFunction:com.fenvovio.jgl.UnaryFunction{
		[EditorBrowsable(EditorBrowsableState.Never),JavaFlags(0x8002)]
		
	   private CommandCenterCommandMap commandMap;
	   
	   /// <summary>
	   /// Same cast-then-construct path: a CommandCenter argument becomes a new ImportFileCommand,
	   /// and any other type fails at the cast.
	   /// </summary>
	   public virtual Object execute(Object @object) {
	      
	      return new ImportFileCommand((CommandCenter)@object);
	   }
	   
	   /// <summary>
	   /// Like every function constructor in this map, it stores the map before testing it for
	   /// null.
	   /// </summary>
	   public ImportFileFunction(CommandCenterCommandMap this_inner):base() {
	      
	      this.commandMap = this_inner;
	      if (this_inner == null) {
	         
	         ObjectImpl.getClass(this_inner);
	      }
	   }



	   [JavaFlags(0x408005)][JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	   public virtual Object MemberwiseClone() {
	      
	      ObjectImpl.clone(this);
	      return base.MemberwiseClone();
	   }
	   
	   
	   [JavaFlags(0x408001)]
	   public override String ToString() {
	      
	      return ObjectImpl.jloToString(this);
	   }
	}


	/// <summary>
	/// Serves MRU_0, the first of the ten-entry MRU family. The nine classes after it repeat this
	/// shape with indices 1 to 9.
	/// </summary>
	[ InnerAttribute,JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"),JavaFlags(0x20)]
	public class Mru0Function:com.fenvovio.jgl.UnaryFunction{
		[EditorBrowsable(EditorBrowsableState.Never),JavaFlags(0x8002)]
		
	   private CommandCenterCommandMap commandMap;
	   
	   /// <summary>
	   /// Casts to com.renvonix.ui.StandardBrowser rather than CommandCenter and passes index 0 to
	   /// newMruCommand. Any range check on the index is left to that factory.
	   /// </summary>
	   public virtual Object execute(Object @object) {
	      
	      return com.renvonix.ui.BrowserCommandFactory.newMruCommand((com.renvonix.ui.StandardBrowser)@object, 0);
	   }
	   
	   public Mru0Function(CommandCenterCommandMap this_inner):base() {
	      
	      this.commandMap = this_inner;
	      if (this_inner == null) {
	         
	         ObjectImpl.getClass(this_inner);
	      }
	   }



	   /// <summary>
	   /// The clone pair here and in every later class matches OpenDesignFunction's.
	   /// </summary>
	   [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")][JavaFlags(0x408005)]
	   public virtual Object MemberwiseClone() {
	      
	      ObjectImpl.clone(this);
	      return base.MemberwiseClone();
	   }
	   
	   
	   [JavaFlags(0x408001)]
	   public override String ToString() {
	      
	      return ObjectImpl.jloToString(this);
	   }
	}


	/// <summary>
	/// Serves MRU_1. The literal 1 passed by execute is its only difference from Mru0Function.
	/// </summary>
	[InnerAttribute,JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"),JavaFlags(0x20)]
	public class Mru1Function:com.fenvovio.jgl.UnaryFunction{
		[JavaFlags(0x8002), EditorBrowsable(EditorBrowsableState.Never)]
		
	   private CommandCenterCommandMap commandMap;
	   
	   public virtual Object execute(Object @object) {
	      
	      return com.renvonix.ui.BrowserCommandFactory.newMruCommand((com.renvonix.ui.StandardBrowser)@object, 1);
	   }
	   
	   public Mru1Function(CommandCenterCommandMap this_inner):base() {
	      
	      this.commandMap = this_inner;
	      if (this_inner == null) {
	         
	         ObjectImpl.getClass(this_inner);
	      }
	   }



	   [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")][JavaFlags(0x408005)]
	   public virtual Object MemberwiseClone() {
	      
	      ObjectImpl.clone(this);
	      return base.MemberwiseClone();
	   }
	   
	   
	   [JavaFlags(0x408001)]
	   public override String ToString() {
	      
	      return ObjectImpl.jloToString(this);
	   }
	}


	/// <summary>
	/// Serves MRU_2 and passes index 2 to newMruCommand.
	/// </summary>
	[JavaFlags(0x20)][JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")][InnerAttribute]
	public class Mru2Function:com.fenvovio.jgl.UnaryFunction{
		[EditorBrowsable(EditorBrowsableState.Never),JavaFlags(0x8002)]
		
	   private CommandCenterCommandMap commandMap;
	   
	   public virtual Object execute(Object @object) {
	      
	      // Like the other MRU functions, a non-StandardBrowser argument fails at the cast.
	      return com.renvonix.ui.BrowserCommandFactory.newMruCommand((com.renvonix.ui.StandardBrowser)@object, 2);
	   }
	   
	   public Mru2Function(CommandCenterCommandMap this_inner):base() {
	      
	      this.commandMap = this_inner;
	      if (this_inner == null) {
	         
	         ObjectImpl.getClass(this_inner);
	      }
	   }



	   [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")][JavaFlags(0x408005)]
	   public virtual Object MemberwiseClone() {
	      
	      ObjectImpl.clone(this);
	      return base.MemberwiseClone();
	   }
	   
	   
	   [JavaFlags(0x408001)]
	   public override String ToString() {
	      
	      return ObjectImpl.jloToString(this);
	   }
	}


	/// <summary>
	/// Serves MRU_3. This registration is what makes newMruCommand(browser, 3) reachable from a
	/// key.
	/// </summary>
	[InnerAttribute,JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"),JavaFlags(0x20)]
	public class Mru3Function:com.fenvovio.jgl.UnaryFunction{
		[EditorBrowsable(EditorBrowsableState.Never),JavaFlags(0x8002)]
		
	   private CommandCenterCommandMap commandMap;
	   
	   public virtual Object execute(Object @object) {
	      
	      return com.renvonix.ui.BrowserCommandFactory.newMruCommand((com.renvonix.ui.StandardBrowser)@object, 3);
	   }
	   
	   public Mru3Function(CommandCenterCommandMap this_inner):base() {
	      
	      this.commandMap = this_inner;
	      if (this_inner == null) {
	         
	         ObjectImpl.getClass(this_inner);
	      }
	   }



	   [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")][JavaFlags(0x408005)]
	   public virtual Object MemberwiseClone() {
	      
	      ObjectImpl.clone(this);
	      return base.MemberwiseClone();
	   }
	   
	   
	   [JavaFlags(0x408001)]
	   public override String ToString() {
	      
	      return ObjectImpl.jloToString(this);
	   }
	}


	/// <summary>
	/// Serves MRU_4 and passes index 4.
	/// </summary>
	[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"),JavaFlags(0x20)][InnerAttribute]
	public class Mru4Function:com.fenvovio.jgl.UnaryFunction{
		[EditorBrowsable(EditorBrowsableState.Never),JavaFlags(0x8002)]
		
	   private CommandCenterCommandMap commandMap;
	   
	   public virtual Object execute(Object @object) {
	      
	      return com.renvonix.ui.BrowserCommandFactory.newMruCommand((com.renvonix.ui.StandardBrowser)@object, 4);
	   }
	   
	   public Mru4Function(CommandCenterCommandMap this_inner):base() {
	      
	      this.commandMap = this_inner;
	      if (this_inner == null) {
	         
	         ObjectImpl.getClass(this_inner);
	      }
	   }



	   [JavaFlags(0x408005)][JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	   public virtual Object MemberwiseClone() {
	      
	      ObjectImpl.clone(this);
	      return base.MemberwiseClone();
	   }
	   
	   
	   [JavaFlags(0x408001)]
	   public override String ToString() {
	      
	      return ObjectImpl.jloToString(this);
	   }
	}


	/// <summary>
	/// Serves MRU_5 and passes index 5.
	/// </summary>
	[ InnerAttribute,JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"),JavaFlags(0x20)]
	public class Mru5Function:com.fenvovio.jgl.UnaryFunction{
		[ EditorBrowsable(EditorBrowsableState.Never),JavaFlags(0x8002)]
		
	   private CommandCenterCommandMap commandMap;
	   
	   public virtual Object execute(Object @object) {
	      
	      return com.renvonix.ui.BrowserCommandFactory.newMruCommand((com.renvonix.ui.StandardBrowser)@object, 5);
	   }
	   
	   public Mru5Function(CommandCenterCommandMap this_inner):base() {
	      
	      this.commandMap = this_inner;
	      if (this_inner == null) {
	         
	         ObjectImpl.getClass(this_inner);
	      }
	   }



	   [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")][JavaFlags(0x408005)]
	   public virtual Object MemberwiseClone() {
	      
	      ObjectImpl.clone(this);
	      return base.MemberwiseClone();
	   }
	   
	   
	   [JavaFlags(0x408001)]
	   public override String ToString() {
	      
	      return ObjectImpl.jloToString(this);
	   }
	}


	/// <summary>
	/// Serves MRU_6 and passes index 6.
	/// </summary>
	[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"),InnerAttribute,JavaFlags(0x20)]
	public class Mru6Function:com.fenvovio.jgl.UnaryFunction{
		[EditorBrowsable(EditorBrowsableState.Never),JavaFlags(0x8002)]
		
	   private CommandCenterCommandMap commandMap;
	   
	   public virtual Object execute(Object @object) {
	      
	      return com.renvonix.ui.BrowserCommandFactory.newMruCommand((com.renvonix.ui.StandardBrowser)@object, 6);
	   }
	   
	   public Mru6Function(CommandCenterCommandMap this_inner):base() {
	      
	      this.commandMap = this_inner;
	      if (this_inner == null) {
	         
	         ObjectImpl.getClass(this_inner);
	      }
	   }



	   [JavaFlags(0x408005)][JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	   public virtual Object MemberwiseClone() {
	      
	      ObjectImpl.clone(this);
	      return base.MemberwiseClone();
	   }
	   
	   
	   [JavaFlags(0x408001)]
	   public override String ToString() {
	      
	      return ObjectImpl.jloToString(this);
	   }
	}


	/// <summary>
	/// Serves MRU_7 and passes index 7.
	/// </summary>
	[InnerAttribute,JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"),JavaFlags(0x20)]
	public class Mru7Function:com.fenvovio.jgl.UnaryFunction{
		[JavaFlags(0x8002), EditorBrowsable(EditorBrowsableState.Never)]
		
	   private CommandCenterCommandMap commandMap;
	   
	   public virtual Object execute(Object @object) {
	      
	      return com.renvonix.ui.BrowserCommandFactory.newMruCommand((com.renvonix.ui.StandardBrowser)@object, 7);
	   }
	   
	   public Mru7Function(CommandCenterCommandMap this_inner):base() {
	      
	      this.commandMap = this_inner;
	      if (this_inner == null) {
	         
	         ObjectImpl.getClass(this_inner);
	      }
	   }

		


	   [JavaFlags(0x408005)][JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	   public virtual Object MemberwiseClone() {
	      
	      ObjectImpl.clone(this);
	      return base.MemberwiseClone();
	   }
	   
	   
	   [JavaFlags(0x408001)]
	   public override String ToString() {
	      
	      return ObjectImpl.jloToString(this);
	   }
	}


	/// <summary>
	/// Serves MRU_8 and passes index 8.
	/// </summary>
	[InnerAttribute,JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"),JavaFlags(0x20)]
	public class Mru8Function:com.fenvovio.jgl.UnaryFunction{
		[EditorBrowsable(EditorBrowsableState.Never),JavaFlags(0x8002)]
		
	   private CommandCenterCommandMap commandMap;
	   
	   public virtual Object execute(Object @object) {
	      
	      return com.renvonix.ui.BrowserCommandFactory.newMruCommand((com.renvonix.ui.StandardBrowser)@object, 8);
	   }
	   
	   public Mru8Function(CommandCenterCommandMap this_inner):base() {
	      
	      this.commandMap = this_inner;
	      if (this_inner == null) {
	         
	         ObjectImpl.getClass(this_inner);
	      }
	   }



	   [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")][JavaFlags(0x408005)]
	   public virtual Object MemberwiseClone() {
	      
	      ObjectImpl.clone(this);
	      return base.MemberwiseClone();
	   }
	   
	   
	   [JavaFlags(0x408001)]
	   public override String ToString() {
	      
	      return ObjectImpl.jloToString(this);
	   }
	}


	/// <summary>
	/// Serves MRU_9, the highest MRU index registered. No key in this map reaches newMruCommand
	/// with 10 or more.
	/// </summary>
	[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"),InnerAttribute,JavaFlags(0x20)]
	public class Mru9Function:com.fenvovio.jgl.UnaryFunction{
		[JavaFlags(0x8002), EditorBrowsable(EditorBrowsableState.Never)]
		
	   private CommandCenterCommandMap commandMap;
	   
	   public virtual Object execute(Object @object) {
	      
	      return com.renvonix.ui.BrowserCommandFactory.newMruCommand((com.renvonix.ui.StandardBrowser)@object, 9);
	   }
	   
	   public Mru9Function(CommandCenterCommandMap this_inner):base() {
	      
	      this.commandMap = this_inner;
	      if (this_inner == null) {
	         
	         ObjectImpl.getClass(this_inner);
	      }
	   }



	   [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")][JavaFlags(0x408005)]
	   public virtual Object MemberwiseClone() {
	      
	      ObjectImpl.clone(this);
	      return base.MemberwiseClone();
	   }
	   
	   
	   [JavaFlags(0x408001)]
	   public override String ToString() {
	      
	      return ObjectImpl.jloToString(this);
	   }
	}


	/// <summary>
	/// Serves SHOW_LOG_WINDOW.
	/// </summary>
	[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"),InnerAttribute,JavaFlags(0x20)]
	public class ShowLogWindowFunction:com.fenvovio.jgl.UnaryFunction{
		[JavaFlags(0x8002), EditorBrowsable(EditorBrowsableState.Never)]
		
	   private CommandCenterCommandMap commandMap;
	   
	   /// <summary>
	   /// Passes the StandardBrowser to newLogWindow and returns that result unchanged. The
	   /// function adds no state of its own beyond the stored map.
	   /// </summary>
	   public virtual Object execute(Object @object) {
	      
	      return com.renvonix.ui.BrowserCommandFactory.newLogWindow((com.renvonix.ui.StandardBrowser)@object);
	   }
	   
	   public ShowLogWindowFunction(CommandCenterCommandMap this_inner):base() {
	      
	      this.commandMap = this_inner;
	      if (this_inner == null) {
	         
	         ObjectImpl.getClass(this_inner);
	      }
	   }



	   [JavaFlags(0x408005)][JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	   public virtual Object MemberwiseClone() {
	      
	      ObjectImpl.clone(this);
	      return base.MemberwiseClone();
	   }
	   

	   [JavaFlags(0x408001)]
	   public override String ToString() {
	      
	      return ObjectImpl.jloToString(this);
	   }
	}


	/// <summary>
	/// Serves EXIT_APPLICATION.
	/// </summary>
	[JavaFlags(0x20)][InnerAttribute,JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
	public class ExitApplicationFunction:com.fenvovio.jgl.UnaryFunction{
		[JavaFlags(0x8002), EditorBrowsable(EditorBrowsableState.Never)]
		
	   private CommandCenterCommandMap commandMap;
	   
	   /// <summary>
	   /// Constructs an ApplicationExitCommand directly from the StandardBrowser, making a new
	   /// instance on each call. Nothing in execute itself ends the application; it only returns
	   /// the object.
	   /// </summary>
	   public virtual Object execute(Object @object) {
	      
	      return new ApplicationExitCommand((com.renvonix.ui.StandardBrowser)@object);
	   }
	   
	   public ExitApplicationFunction(CommandCenterCommandMap this_inner):base() {
	      
	      this.commandMap = this_inner;
	      if (this_inner == null) {
	         
	         ObjectImpl.getClass(this_inner);
	      }
	   }



	   [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")][JavaFlags(0x408005)]
	   public virtual Object MemberwiseClone() {
	      
	      ObjectImpl.clone(this);
	      return base.MemberwiseClone();
	   }
	   
	   
	   [JavaFlags(0x408001)]
	   public override String ToString() {
	      
	      return ObjectImpl.jloToString(this);
	   }
	}


	/// <summary>
	/// Serves COMMANDCENTER_OPTIONS. Unlike the browser-side keys registered around it, it goes
	/// through CommandCenterCommandFactory with a CommandCenter argument.
	/// </summary>
	[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"),JavaFlags(0x20),InnerAttribute]
	public class OptionsFunction:com.fenvovio.jgl.UnaryFunction{
		[JavaFlags(0x8002), EditorBrowsable(EditorBrowsableState.Never)]
		
	   private CommandCenterCommandMap commandMap;
	   
	   public virtual Object execute(Object @object) {
	      
	      return CommandCenterCommandFactory.newOptionsCommand((CommandCenter)@object);
	   }
	   
	   public OptionsFunction(CommandCenterCommandMap this_inner):base() {
	      
	      this.commandMap = this_inner;
	      if (this_inner == null) {
	         
	         ObjectImpl.getClass(this_inner);
	      }
	   }



	   [JavaFlags(0x408005)][JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	   public virtual Object MemberwiseClone() {
	      
	      ObjectImpl.clone(this);
	      return base.MemberwiseClone();
	   }
	   
	   
	   [JavaFlags(0x408001)]
	   public override String ToString() {
	      
	      return ObjectImpl.jloToString(this);
	   }
	}


	/// <summary>
	/// Serves CLOSE_ALL by calling newCloseAllWindows with the StandardBrowser.
	/// </summary>
	[InnerAttribute,JavaFlags(0x20),JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
	public class CloseAllFunction:com.fenvovio.jgl.UnaryFunction{
		[EditorBrowsable(EditorBrowsableState.Never),JavaFlags(0x8002)]
		
	   private CommandCenterCommandMap commandMap;
	   
	   public virtual Object execute(Object @object) {
	      
	      return com.renvonix.ui.BrowserCommandFactory.newCloseAllWindows((com.renvonix.ui.StandardBrowser)@object);
	   }
	   
	   /// <summary>
	   /// The constructor follows the same store-then-check order as the others.
	   /// </summary>
	   public CloseAllFunction(CommandCenterCommandMap this_inner):base() {
	      
	      this.commandMap = this_inner;
	      if (this_inner == null) {
	         
	         ObjectImpl.getClass(this_inner);
	      }
	   }



	   [JavaFlags(0x408005)][JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	   public virtual Object MemberwiseClone() {
	      
	      ObjectImpl.clone(this);
	      return base.MemberwiseClone();
	   }
	   
	   
	   [JavaFlags(0x408001)]
	   public override String ToString() {
	      
	      return ObjectImpl.jloToString(this);
	   }
	}


	/// <summary>
	/// Serves OPENED_WINDOW_0, the first of six window slots. The next five classes differ only in
	/// the index.
	/// </summary>
	[JavaFlags(0x20),JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"),InnerAttribute]
	public class OpenedWindow0Function:com.fenvovio.jgl.UnaryFunction{
		[JavaFlags(0x8002), EditorBrowsable(EditorBrowsableState.Never)]
		
	   private CommandCenterCommandMap commandMap;
	   
	   public virtual Object execute(Object @object) {
	      
	      // Passes index 0 to newWorkspaceIsOpenCommand. For OPENED_WINDOW_4, the same call is
	      // made with 4.
	      return com.renvonix.ui.BrowserCommandFactory.newWorkspaceIsOpenCommand((com.renvonix.ui.StandardBrowser)@object, 0);
	   }
	   
	   public OpenedWindow0Function(CommandCenterCommandMap this_inner):base() {
	      
	      this.commandMap = this_inner;
	      if (this_inner == null) {
	         
	         ObjectImpl.getClass(this_inner);
	      }
	   }



	   [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")][JavaFlags(0x408005)]
	   public virtual Object MemberwiseClone() {
	      
	      ObjectImpl.clone(this);
	      return base.MemberwiseClone();
	   }
	   
	   
	   [JavaFlags(0x408001)]
	   public override String ToString() {
	      
	      return ObjectImpl.jloToString(this);
	   }
	}


	/// <summary>
	/// Serves OPENED_WINDOW_1 and passes index 1.
	/// </summary>
	[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"),InnerAttribute,JavaFlags(0x20)]
	public class OpenedWindow1Function:com.fenvovio.jgl.UnaryFunction{
		[ EditorBrowsable(EditorBrowsableState.Never),JavaFlags(0x8002)]
		
	   private CommandCenterCommandMap commandMap;
	   
	   public virtual Object execute(Object @object) {
	      
	      return com.renvonix.ui.BrowserCommandFactory.newWorkspaceIsOpenCommand((com.renvonix.ui.StandardBrowser)@object, 1);
	   }
	   
	   public OpenedWindow1Function(CommandCenterCommandMap this_inner):base() {
	      
	      this.commandMap = this_inner;
	      if (this_inner == null) {
	         
	         ObjectImpl.getClass(this_inner);
	      }
	   }



	   [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")][JavaFlags(0x408005)]
	   public virtual Object MemberwiseClone() {
	      
	      ObjectImpl.clone(this);
	      return base.MemberwiseClone();
	   }
	   
	   
	   [JavaFlags(0x408001)]
	   public override String ToString() {
	      
	      return ObjectImpl.jloToString(this);
	   }
	}


	/// <summary>
	/// Serves OPENED_WINDOW_2 and passes index 2.
	/// </summary>
	[JavaFlags(0x20),JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"),InnerAttribute]
	public class OpenedWindow2Function:com.fenvovio.jgl.UnaryFunction{
		[EditorBrowsable(EditorBrowsableState.Never),JavaFlags(0x8002)]
		
	   private CommandCenterCommandMap commandMap;
	   
	   public virtual Object execute(Object @object) {
	      
	      return com.renvonix.ui.BrowserCommandFactory.newWorkspaceIsOpenCommand((com.renvonix.ui.StandardBrowser)@object, 2);
	   }
	   
	   public OpenedWindow2Function(CommandCenterCommandMap this_inner):base() {
	      
	      this.commandMap = this_inner;
	      if (this_inner == null) {
	         
	         ObjectImpl.getClass(this_inner);
	      }
	   }



	   [JavaFlags(0x408005)][JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	   public virtual Object MemberwiseClone() {
	      
	      ObjectImpl.clone(this);
	      return base.MemberwiseClone();
	   }
	   
	   
	   [JavaFlags(0x408001)]
	   public override String ToString() {
	      
	      return ObjectImpl.jloToString(this);
	   }
	}


	/// <summary>
	/// Serves OPENED_WINDOW_3 and passes index 3.
	/// </summary>
	[JavaFlags(0x20),JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"),InnerAttribute]
	public class OpenedWindow3Function:com.fenvovio.jgl.UnaryFunction{
		[EditorBrowsable(EditorBrowsableState.Never),JavaFlags(0x8002)]
		
	   private CommandCenterCommandMap commandMap;
	   
	   public virtual Object execute(Object @object) {
	      
	      return com.renvonix.ui.BrowserCommandFactory.newWorkspaceIsOpenCommand((com.renvonix.ui.StandardBrowser)@object, 3);
	   }
	   
	   public OpenedWindow3Function(CommandCenterCommandMap this_inner):base() {
	      
	      this.commandMap = this_inner;
	      if (this_inner == null) {
	         
	         ObjectImpl.getClass(this_inner);
	      }
	   }



	   [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")][JavaFlags(0x408005)]
	   public virtual Object MemberwiseClone() {
	      
	      ObjectImpl.clone(this);
	      return base.MemberwiseClone();
	   }
	   
	   
	   [JavaFlags(0x408001)]
	   public override String ToString() {
	      
	      return ObjectImpl.jloToString(this);
	   }
	}


	/// <summary>
	/// Serves OPENED_WINDOW_4 and passes index 4.
	/// </summary>
	[InnerAttribute,JavaFlags(0x20),JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
	public class OpenedWindow4Function:com.fenvovio.jgl.UnaryFunction{
		[EditorBrowsable(EditorBrowsableState.Never),JavaFlags(0x8002)]
		
	   private CommandCenterCommandMap commandMap;
	   
	   public virtual Object execute(Object @object) {
	      
	      return com.renvonix.ui.BrowserCommandFactory.newWorkspaceIsOpenCommand((com.renvonix.ui.StandardBrowser)@object, 4);
	   }
	   
	   public OpenedWindow4Function(CommandCenterCommandMap this_inner):base() {
	      
	      this.commandMap = this_inner;
	      if (this_inner == null) {
	         
	         ObjectImpl.getClass(this_inner);
	      }
	   }



	   [JavaFlags(0x408005)][JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	   public virtual Object MemberwiseClone() {
	      
	      ObjectImpl.clone(this);
	      return base.MemberwiseClone();
	   }
	   

	   [JavaFlags(0x408001)]
	   public override String ToString() {
	      
	      return ObjectImpl.jloToString(this);
	   }
	}


	/// <summary>
	/// Serves OPENED_WINDOW_5, the highest window index registered. No key reaches
	/// newWorkspaceIsOpenCommand with 6 or more.
	/// </summary>
	[InnerAttribute,JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"),JavaFlags(0x20)]
	public class OpenedWindow5Function:com.fenvovio.jgl.UnaryFunction{
		[EditorBrowsable(EditorBrowsableState.Never),JavaFlags(0x8002)]
		
	   private CommandCenterCommandMap commandMap;
	   
	   public virtual Object execute(Object @object) {
	      
	      return com.renvonix.ui.BrowserCommandFactory.newWorkspaceIsOpenCommand((com.renvonix.ui.StandardBrowser)@object, 5);
	   }
	   
	   public OpenedWindow5Function(CommandCenterCommandMap this_inner):base() {
	      
	      this.commandMap = this_inner;
	      if (this_inner == null) {
	         
	         ObjectImpl.getClass(this_inner);
	      }
	   }



	   [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")][JavaFlags(0x408005)]
	   public virtual Object MemberwiseClone() {
	      
	      ObjectImpl.clone(this);
	      return base.MemberwiseClone();
	   }
	   
	   
	   [JavaFlags(0x408001)]
	   public override String ToString() {
	      
	      return ObjectImpl.jloToString(this);
	   }
	}


	/// <summary>
	/// Serves WINDOW_LIST. It passes no index, unlike the numbered OPENED_WINDOW keys, and calls
	/// newWindowListCommand with the StandardBrowser.
	/// </summary>
	[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"),JavaFlags(0x20),InnerAttribute]
	public class WindowListFunction:com.fenvovio.jgl.UnaryFunction{
		[EditorBrowsable(EditorBrowsableState.Never),JavaFlags(0x8002)]
		
	   private CommandCenterCommandMap commandMap;
	   
	   public virtual Object execute(Object @object) {
	      
	      return com.renvonix.ui.BrowserCommandFactory.newWindowListCommand((com.renvonix.ui.StandardBrowser)@object);
	   }
	   
	   public WindowListFunction(CommandCenterCommandMap this_inner):base() {
	      
	      this.commandMap = this_inner;
	      if (this_inner == null) {
	         
	         ObjectImpl.getClass(this_inner);
	      }
	   }



	   [JavaFlags(0x408005)][JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	   public virtual Object MemberwiseClone() {
	      
	      ObjectImpl.clone(this);
	      return base.MemberwiseClone();
	   }
	   
	   
	   [JavaFlags(0x408001)]
	   public override String ToString() {
	      
	      return ObjectImpl.jloToString(this);
	   }
	}


	/// <summary>
	/// Serves SEND_EMAIL.
	/// </summary>
	[InnerAttribute,JavaFlags(0x20),JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
	public class SendEmailFunction:com.fenvovio.jgl.UnaryFunction{
		[EditorBrowsable(EditorBrowsableState.Never),JavaFlags(0x8002)]
		
	   private CommandCenterCommandMap commandMap;
	   
	   /// <summary>
	   /// Passes the literal SEND_EMAIL to newUserCommand. It is a separate copy of the
	   /// registration key, so renaming only the key leaves the string the factory receives
	   /// unchanged.
	   /// </summary>
	   public virtual Object execute(Object @object) {
	      
	      return CommandCenterCommandFactory.newUserCommand((CommandCenter)@object, "SEND_EMAIL");
	   }
	   
	   public SendEmailFunction(CommandCenterCommandMap this_inner):base() {
	      
	      this.commandMap = this_inner;
	      if (this_inner == null) {
	         
	         ObjectImpl.getClass(this_inner);
	      }
	   }



	   [JavaFlags(0x408005)][JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	   public virtual Object MemberwiseClone() {
	      
	      ObjectImpl.clone(this);
	      return base.MemberwiseClone();
	   }
	   

	   [JavaFlags(0x408001)]
	   public override String ToString() {
	      
	      return ObjectImpl.jloToString(this);
	   }
	}


	/// <summary>
	/// Serves PUBLISH_REPOSITORY through the same newUserCommand path as SendEmailFunction.
	/// </summary>
	[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"),JavaFlags(0x20),InnerAttribute]
	public class PublishRepositoryFunction:com.fenvovio.jgl.UnaryFunction{
		[EditorBrowsable(EditorBrowsableState.Never),JavaFlags(0x8002)]
		
	   private CommandCenterCommandMap commandMap;
	   
	   public virtual Object execute(Object @object) {
	      
	      // The literal PUBLISH_REPOSITORY is the only argument that distinguishes this request
	      // from SEND_EMAIL in the call to newUserCommand.
	      return CommandCenterCommandFactory.newUserCommand((CommandCenter)@object, "PUBLISH_REPOSITORY");
	   }
	   
	   public PublishRepositoryFunction(CommandCenterCommandMap this_inner):base() {
	      
	      this.commandMap = this_inner;
	      // The map is stored first, then checked for null, as in every constructor here.
	      if (this_inner == null) {
	         
	         ObjectImpl.getClass(this_inner);
	      }
	   }



	   [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")][JavaFlags(0x408005)]
	   public virtual Object MemberwiseClone() {
	      
	      ObjectImpl.clone(this);
	      return base.MemberwiseClone();
	   }
	   
	   
	   [JavaFlags(0x408001)]
	   public override String ToString() {
	      
	      return ObjectImpl.jloToString(this);
	   }
	}


	/// <summary>
	/// Serves COMMUNITY_BACK. It and the forward and home functions after it each call their own
	/// CommandCenterCommandFactory method with the CommandCenter argument.
	/// </summary>
	[JavaFlags(0x20),JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"),InnerAttribute]
	public class CommunityBackFunction:com.fenvovio.jgl.UnaryFunction{
		[JavaFlags(0x8002), EditorBrowsable(EditorBrowsableState.Never)]
		
	   private CommandCenterCommandMap commandMap;
	   
	   public virtual Object execute(Object @object) {
	      
	      return CommandCenterCommandFactory.newCommunityBack((CommandCenter)@object);
	   }
	   
	   public CommunityBackFunction(CommandCenterCommandMap this_inner):base() {
	      
	      this.commandMap = this_inner;
	      if (this_inner == null) {
	         
	         ObjectImpl.getClass(this_inner);
	      }
	   }



	   [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")][JavaFlags(0x408005)]
	   public virtual Object MemberwiseClone() {
	      
	      ObjectImpl.clone(this);
	      return base.MemberwiseClone();
	   }
	   
	   
	   [JavaFlags(0x408001)]
	   public override String ToString() {
	      
	      return ObjectImpl.jloToString(this);
	   }
	}



	/// <summary>
	/// Serves COMMUNITY_FORWARD through CommandCenterCommandFactory.newCommunityForward.
	/// </summary>
	[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"),InnerAttribute,JavaFlags(0x20)]
	public class CommunityForwardFunction:com.fenvovio.jgl.UnaryFunction{
		[JavaFlags(0x8002), EditorBrowsable(EditorBrowsableState.Never)]
		
	   private CommandCenterCommandMap commandMap;
	   
	   public virtual Object execute(Object @object) {
	      
	      return CommandCenterCommandFactory.newCommunityForward((CommandCenter)@object);
	   }
	   
	   public CommunityForwardFunction(CommandCenterCommandMap this_inner):base() {
	      
	      this.commandMap = this_inner;
	      if (this_inner == null) {
	         
	         ObjectImpl.getClass(this_inner);
	      }
	   }



	   [JavaFlags(0x408005)][JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	   public virtual Object MemberwiseClone() {
	      
	      ObjectImpl.clone(this);
	      return base.MemberwiseClone();
	   }
	   
	   
	   [JavaFlags(0x408001)]
	   public override String ToString() {
	      
	      return ObjectImpl.jloToString(this);
	   }
	}


	/// <summary>
	/// Serves COMMUNITY_HOME through CommandCenterCommandFactory.newCommunityHome.
	/// </summary>
	[JavaFlags(0x20),JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"),InnerAttribute]
	public class CommunityHomeFunction:com.fenvovio.jgl.UnaryFunction{
		[EditorBrowsable(EditorBrowsableState.Never),JavaFlags(0x8002)]
		
	   private CommandCenterCommandMap commandMap;
	   
	   public virtual Object execute(Object @object) {
	      
	      return CommandCenterCommandFactory.newCommunityHome((CommandCenter)@object);
	   }
	   
	   public CommunityHomeFunction(CommandCenterCommandMap this_inner):base() {
	      
	      this.commandMap = this_inner;
	      if (this_inner == null) {
	         
	         ObjectImpl.getClass(this_inner);
	      }
	   }



	   [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")][JavaFlags(0x408005)]
	   public virtual Object MemberwiseClone() {
	      
	      ObjectImpl.clone(this);
	      return base.MemberwiseClone();
	   }
	   
	   
	   [JavaFlags(0x408001)]
	   public override String ToString() {
	      
	      return ObjectImpl.jloToString(this);
	   }
	}


	/// <summary>
	/// Serves SHOW_CONSTITUENTS, the last key registered in the constructor.
	/// </summary>
	[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;"),JavaFlags(0x20),InnerAttribute]
	public class ShowConstituentsFunction:com.fenvovio.jgl.UnaryFunction{
		[EditorBrowsable(EditorBrowsableState.Never),JavaFlags(0x8002)]
		
	   private CommandCenterCommandMap commandMap;
	   
	   public virtual Object execute(Object @object) {
	      
	      // The factory method here is named showFileConstituents rather than new-something, but
	      // execute still returns its result as the value for the key.
	      return CommandCenterCommandFactory.showFileConstituents((CommandCenter)@object);
	   }
	   
	   /// <summary>
	   /// Takes the enclosing map, like every other function constructor in this file.
	   /// </summary>
	   public ShowConstituentsFunction(CommandCenterCommandMap this_inner):base() {
	      
	      this.commandMap = this_inner;
	      if (this_inner == null) {
	         
	         ObjectImpl.getClass(this_inner);
	      }
	   }



	   /// <summary>
	   /// Last copy of the shared clone pair: ObjectImpl.clone runs, then base.MemberwiseClone
	   /// supplies the returned object.
	   /// </summary>
	   [JavaFlags(0x408005)][JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	   public virtual Object MemberwiseClone() {
	      
	      ObjectImpl.clone(this);
	      return base.MemberwiseClone();
	   }
	   
	   
	   /// <summary>
	   /// Text output goes through ObjectImpl.jloToString here, as in every nested function.
	   /// </summary>
	   [JavaFlags(0x408001)]
	   public override String ToString() {
	      
	      return ObjectImpl.jloToString(this);
	   }
	}

	}



}

/*
 * Maps command name strings to small function objects that build design-editor commands. The
 * constructor registers seven names through the inherited addCommand, each paired with a new
 * instance of one nested UnaryFunction class that receives this map. When a registered function's
 * execute is called with the current DesignEditor, it casts the argument and returns whatever the
 * matching DesignCommandFactory method builds, so every call asks the factory anew. The nested
 * classes share one shape and differ only in the factory call they make.
 */
using System.ComponentModel;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;

namespace com.renvonix.design.app
{
	public class DesignBooleanViewCommandMap : ViewCommandMap
	{
		/// <summary>
		/// Registration runs once per map instance and each name gets its own function object, so
		/// two maps never share function instances.
		/// </summary>
		public DesignBooleanViewCommandMap()
		{
			// Keys are plain strings, so a lookup must use exactly these spellings, including the
			// _2 suffixes.
			addCommand("SELECT_COLOR", new DesignBooleanViewCommandMap.MemberColorFunction(this));
			addCommand("EDIT_PARTS_SUBASSEM_CONTEXT", new DesignBooleanViewCommandMap.LaunchEditPartFunction(this));
			addCommand("EDIT_ROOT_ASSEMBLY", new DesignBooleanViewCommandMap.EditRootAssemblyFunction(this));
			// The plain and _2 names stay separate entries, each bound to a class that calls a
			// different factory method.
			addCommand("CMD_BOOLEAN_OPERATION_COMMIT", new DesignBooleanViewCommandMap.CommitBooleanOperationFunction(this));
			addCommand("CMD_BOOLEAN_OPERATION_COMMIT_2", new DesignBooleanViewCommandMap.CommitBooleanOperation2Function(this));
			addCommand("CMD_BOOLEAN_OPERATION_DISCARD", new DesignBooleanViewCommandMap.DiscardBooleanOperationFunction(this));
			addCommand("CMD_BOOLEAN_OPERATION_DISCARD_2", new DesignBooleanViewCommandMap.DiscardBooleanOperation2Function(this));
		}

		/// <summary>
		/// Wraps DesignCommandFactory.newMemberColor so the map can treat it as a UnaryFunction;
		/// the sibling classes below follow the same pattern with a different factory call.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute()]
		public class MemberColorFunction : UnaryFunction
		{
			/// <summary>
			/// Back-reference to the map that created this function, set in the constructor.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private DesignBooleanViewCommandMap owner;
			/// <summary>
			/// The argument must be a DesignEditor or null; any other type makes the cast throw
			/// InvalidCastException before the factory is reached, while null passes the cast and
			/// reaches the factory as null.
			/// </summary>
			public virtual object execute(object object_)
			{
				return DesignCommandFactory.newMemberColor((DesignEditor)object_);
			}

			/// <summary>
			/// Assigns owner before the null branch, so the field is set whether or not map is
			/// null.
			/// </summary>
			public MemberColorFunction(DesignBooleanViewCommandMap map)
				: base()
			{
				this.owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}

			/// <summary>
			/// base.MemberwiseClone makes a shallow copy, so the clone refers to the same owning
			/// map as this instance rather than a copy of it.
			/// </summary>
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			/// <summary>
			/// The text comes from ObjectImpl.jloToString rather than the default .NET type name.
			/// </summary>
			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute()]
		public class LaunchEditPartFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private DesignBooleanViewCommandMap owner;
			/// <summary>
			/// Unlike the other wrappers, this one passes a second argument to the factory, always
			/// false, along with the editor.
			/// </summary>
			public virtual object execute(object object_)
			{
				return DesignCommandFactory.newLaunchEditPart((DesignEditor)object_, false);
			}

			public LaunchEditPartFunction(DesignBooleanViewCommandMap map)
				: base()
			{
				this.owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Wraps DesignCommandFactory.newEditRootAssembly and is registered under
		/// EDIT_ROOT_ASSEMBLY.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute()]
		public class EditRootAssemblyFunction : UnaryFunction
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private DesignBooleanViewCommandMap owner;
			public virtual object execute(object object_)
			{
				return DesignCommandFactory.newEditRootAssembly((DesignEditor)object_);
			}

			public EditRootAssemblyFunction(DesignBooleanViewCommandMap map)
				: base()
			{
				this.owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Bound to CMD_BOOLEAN_OPERATION_COMMIT; builds its command through the factory's first
		/// commit method.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute()]
		public class CommitBooleanOperationFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private DesignBooleanViewCommandMap owner;
			public virtual object execute(object object_)
			{
				return DesignCommandFactory.newCommitDesignBooleanOperationCommand((DesignEditor)object_);
			}

			public CommitBooleanOperationFunction(DesignBooleanViewCommandMap map)
				: base()
			{
				this.owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute()]
		public class CommitBooleanOperation2Function : UnaryFunction
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private DesignBooleanViewCommandMap owner;
			/// <summary>
			/// Differs from CommitBooleanOperationFunction only in calling
			/// newCommitDesignBooleanOperationCommand2, so which commit variant runs depends solely
			/// on which command name was looked up.
			/// </summary>
			public virtual object execute(object object_)
			{
				return DesignCommandFactory.newCommitDesignBooleanOperationCommand2((DesignEditor)object_);
			}

			public CommitBooleanOperation2Function(DesignBooleanViewCommandMap map)
				: base()
			{
				this.owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		/// <summary>
		/// Bound to CMD_BOOLEAN_OPERATION_DISCARD and paired with the commit wrappers above; it
		/// keeps the same cast rule for its argument.
		/// </summary>
		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute()]
		public class DiscardBooleanOperationFunction : UnaryFunction
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			[JavaFlags(32770)]
			private DesignBooleanViewCommandMap owner;
			public virtual object execute(object object_)
			{
				return DesignCommandFactory.newDiscardDesignBooleanOperationCommand((DesignEditor)object_);
			}

			public DiscardBooleanOperationFunction(DesignBooleanViewCommandMap map)
				: base()
			{
				this.owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}

			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}

		[JavaFlags(32)]
		[JavaInterfaces("1;com/fenvovio/jgl/UnaryFunction;")]
		[InnerAttribute()]
		public class DiscardBooleanOperation2Function : UnaryFunction
		{
			[JavaFlags(32770)]
			[EditorBrowsable(EditorBrowsableState.Never)]
			private DesignBooleanViewCommandMap owner;
			public virtual object execute(object object_)
			{
				// Second discard variant, reached only through CMD_BOOLEAN_OPERATION_DISCARD_2.
				return DesignCommandFactory.newDiscardDesignBooleanOperationCommand2((DesignEditor)object_);
			}

			public DiscardBooleanOperation2Function(DesignBooleanViewCommandMap map)
				: base()
			{
				this.owner = map;
				if (map == null)
				{
					ObjectImpl.getClass(map);
				}
			}

			/// <summary>
			/// Same shallow copy as in the other wrappers: the copy keeps a reference to the same
			/// owning map.
			/// </summary>
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual object MemberwiseClone()
			{
				ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}

			[JavaFlags(4227073)]
			public override string ToString()
			{
				return ObjectImpl.jloToString(this);
			}
		}
	}
}

/*
 * Describes one tool in a tree of tools: a name, a boolean operation, a tool type code from the
 * constants below, child tools, and the hidden, missing, missing-configuration and suppressed
 * flags. Most of this data is in public fields that are also reached through accessors, so both
 * routes read and write the same state. Children are kept in an Array that getChildTools returns
 * directly.
 */
using System;

namespace  com.renvonix.design
{
	#region //Using List directives...
	using lang = com.ms.vjsharp.lang;
	using cor = com.ms.vjsharp.cor;
	#endregion
	
	[Serializable]
	public class ToolInfoHolder
	{
		// compile-time: implements java.io.Serializable
		
		public const int PART_TOOL_TYPE = 0;
		public const int ASSEMBLY_TOOL_TYPE = 1;
		public const int SHEET_METAL_TOOL_TYPE = 2;
		public const int CIRCULAR_PATTERN_TOOL_TYPE = 3;
		public const int LINEAR_PATTERN_TOOL_TYPE = 4;
		
		public System.String name = null;
		/// <summary>
		/// Each instance starts with its own empty Array of children.
		/// </summary>
		public com.fenvovio.jgl.Sequence childToolInfoHolders = new com.fenvovio.jgl.Array();
		/// <summary>
		/// Starts as PART_TOOL_TYPE; setToolType stores any int without checking it against the
		/// constants.
		/// </summary>
		private int toolType = PART_TOOL_TYPE;
		public bool hidden = false;
		public bool missing = false;
		public bool missingConfiguration = false;
		public bool suppressed = false;
		public IDesignBooleanOperation operation = null;
		
		public ToolInfoHolder(System.String name, IDesignBooleanOperation operation)
		{
			this.name = name;
			this.operation = operation;
		}
		
		public virtual void  addChildTool(ToolInfoHolder childTool)
		{
			// Appends without checking for duplicates.
			childToolInfoHolders.add(childTool);
		}
		
		public virtual com.fenvovio.jgl.Sequence getChildTools()
		{
			return childToolInfoHolders;
		}
		
		public virtual System.String getName()
		{
			return name;
		}
		
		public virtual int getToolType()
		{
			return toolType;
		}
		
		public virtual void  setToolType(int targetToolType)
		{
			toolType = targetToolType;
		}
		
		public virtual bool isHidden()
		{
			return hidden;
		}
		
		public virtual void  setIsHidden(bool isHidden)
		{
			hidden = isHidden;
		}
		
		public virtual void  setIsMissing(bool isMissing)
		{
			missing = isMissing;
		}
		
		public virtual bool isMissing()
		{
			return missing;
		}
		
		public virtual void  setIsMissingConfiguration(bool target)
		{
			missingConfiguration = target;
		}
		
		public virtual bool isMissingConfiguration()
		{
			return missingConfiguration;
		}
		
		public virtual void  setIsSuppressed(bool target)
		{
			suppressed = target;
		}
		
		public virtual bool isSuppressed()
		{
			return suppressed;
		}
		
		public virtual IDesignBooleanOperation getOperation()
		{
			return operation;
		}
		
		[cor.JavaFlags(4227077), cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			lang.ObjectImpl.clone(this);
			// base.MemberwiseClone makes a shallow copy: the clone shares the childToolInfoHolders
			// Array and the operation with the original.
			return base.MemberwiseClone();
		}
		
		[cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return lang.ObjectImpl.jloToString(this);
		}
	}
}

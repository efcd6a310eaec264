/*
 * Keeps a block definition owned by the clipboard, together with the source workspace and the
 * model unit conversion factor and units index it was copied with. Offsets for repeated pastes
 * grow with each call.
 */
namespace com.renvonix.engineering.server
{
	
	using com.renvonix.utils;
	using com.fenvovio.jgl;
    using com.renvonix.repository;
	
	[System.Serializable()]
	public class BlockClipboardWorkspace : BlockWorkspace, IBlockClipboardWorkspace
	{
		
		private int pasteCount = 0;
		
		private double modelUnitConversionFactor;
		private int modelUnitsIndex;
		
		/// <summary>
		/// Not serialized, so a deserialized clipboard returns null from getSourceWorkspace.
		/// </summary>
		[System.NonSerialized()]
		private BlockWorkspace source;
		
		private BlockClipboardWorkspace (RepositoryVersionReference originalVersion, 
						double modelUnitConversionFactor,
						int modelUnitsIndex) :
				base (originalVersion)
		{
			this.modelUnitConversionFactor = modelUnitConversionFactor;
			this.modelUnitsIndex = modelUnitsIndex;
		}
		
		
		
		
		public static BlockClipboardWorkspace newBlockClipboardWorkspace (BlockWorkspace source,
						double modelUnitConversionFactor, int modelUnitsIndex) {
						
			BlockClipboardWorkspace workspace = new BlockClipboardWorkspace (
						new RepositoryVersionReference("", new Guid (), -1),
						modelUnitConversionFactor, modelUnitsIndex);
						
			workspace.initialize (new BlockDefinition (workspace), source);
			
			return workspace;
		
		}
		
		public virtual double getModelUnitConversionFactor() {
			return this.modelUnitConversionFactor;
		}
		
		public virtual int getModelUnitsIndex() {
			return this.modelUnitsIndex;
		}
		
		public virtual IBlockWorkspace getSourceWorkspace () {
			return this.source;
		}
		
		/// <summary>
		/// Each call increases the count before it is used. Example: an extent diagonal of 40 gives
		/// offsets of 10, then 20, then 30; empty extents always give 10.
		/// </summary>
		public virtual double getPasteOffset () {
			pasteCount++;
			 
			com.renvonix.geometry.ExtentUV extent = getOwnedBlockLocal().getExtents();
			double offset = (!extent.isEmpty ()) ? extent.lower.distance (extent.upper) * 0.25 * pasteCount : 10;
		
			return offset;
		}
		
		public virtual bool hasEntitiesToPaste () {
			IBlockDefinition definition = getOwnedBlock();
			// True when any of display primitives, guide primitives, tagged field definitions or
			// instances is non-empty.
			return (definition.getDisplayPrimitives().isEmpty () == false ||
						definition.getGuidePrimitives().isEmpty () == false ||
						definition.getTaggedFieldDefinitions().isEmpty () == false ||
						definition.getInstances().isEmpty () == false) ? true : false;
		
		}
		
		
		private void initialize (BlockDefinition definition, BlockWorkspace source) {
			// The source is recorded before base initialization runs.
			this.source = source;
			
			base.initialize(definition);
		}
	}
}

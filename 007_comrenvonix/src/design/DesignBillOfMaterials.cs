/*
 * Builds a raw-material record list for a design. For a part it writes one record, and for an
 * assembly it writes one record per distinct included item reference, with repeated inclusions
 * counted in the quantity. The list is built in the constructor and rebuilt on each update call.
 */
using System;
using com.fenvovio.jgl;

namespace com.renvonix.design
{
	public class DesignBillOfMaterials
	{
		private IDesign design;
		private Sequence records;
		
		public DesignBillOfMaterials(IDesign design)
		{
			records = new com.fenvovio.jgl.Array();
			this.design = design;
			update();
		}
		
		public virtual void addRecord(IDesignWorkspace workspace, System.String itemReference)
		{
			System.String number = ((System.String) (workspace.getProperty("number")));
			System.String name = ((System.String) (workspace.getProperty("name")));
			// A new record always starts at quantity 1, with three empty string fields, the
			// workspace's number and name, and the given item reference.
			records.add(new RawMatlRecord(1, number, name, "", "", "", itemReference));
		}
		
		public virtual IDesign getDesign()
		{
			return design;
		}
		
		public virtual Sequence getRecords()
		{
			// Callers get a shallow MemberwiseClone of the sequence object, not the field itself.
			return (Sequence) records.MemberwiseClone();
		}
		
		public virtual RawMatlRecord findRecord(System.String itemReference)
		{
			ForwardIterator iterator = records.start();
			while (!iterator.atEnd())
			{
				RawMatlRecord record = (RawMatlRecord) iterator.nextElement();
				// The scan returns the first match in insertion order and null if nothing matches.
				// A null itemReference throws because Equals is called on it.
				if (itemReference.Equals(record.getItemReference()))
				{
					return record;
				}
			}
			return null;
		}
		
		public virtual void removeRecord(RawMatlRecord record)
		{
			records.remove(record);
		}
		
		public virtual void update()
		{
			records.clear();
			// A design that is neither a part nor an assembly leaves this empty list as the
			// result.
			records = new com.fenvovio.jgl.Array();
			if (design is IDesignPart)
			{
				// A part's single record uses an empty item reference.
				addRecord(design.getOwner(), "");
			}
			else if (design is IDesignAssembly)
			{
				IDesignAssembly assembly = (IDesignAssembly) design;
				Sequence inclusions = assembly.getInclusions();
				ForwardIterator iterator = inclusions.start();
				while (!iterator.atEnd())
				{
					IDesignInclusion inclusion = (IDesignInclusion) iterator.nextElement();
					RawMatlRecord record = findRecord(inclusion.getVersion().getItemReference());
					if (record == null)
					{
						addRecord(inclusion.getIncludedDesign().getOwner(), inclusion.getVersion().getItemReference());
					}
					else
					{
						// Example: inclusions A, B, A give record A with quantity 2 and record B
						// with quantity 1.
						record.setQuantity(record.getQuantity() + 1);
					}
				}
			}
		}
	}
}

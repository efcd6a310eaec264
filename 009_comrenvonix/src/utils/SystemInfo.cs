/*
 * Holds a serializable snapshot of host details: operating system name, memory size, fixed disk
 * drives and process ID, all fixed at construction. It also keeps an open list of named extra
 * values that can be added later. Those values stay in insertion order and are searched linearly.
 * dump prints everything to standard output and expands array values one element per line.
 */
using cor = com.ms.vjsharp.cor;   // for embedded Java VJ# annotations
using jcore = com.ms.vjsharp.lang;
using java.lang;
using com.fenvovio.jgl;

namespace com.renvonix.utils
{
	
	[ System.Serializable ]
	 public class SystemInfo
	{
		/// <summary>
		/// Version stamp used by Java-style serialization to check that stored and loaded forms
		/// match.
		/// </summary>
		private const System.Int64 serialVersionUID = 5L;

		public readonly DiskDriveInfo[] diskDriveInfo;

		public readonly System.Int32 memory;

		public readonly System.String operatingSystem;

		public readonly System.Int32 processID;

		/// <summary>
		/// Ordered list of Pair(identifier, value). Duplicates are not rejected, so one identifier
		/// may appear more than once.
		/// </summary>
		private readonly Array extendedInfoPairs;

		public SystemInfo(System.String operatingSystem, System.Int32 memory, DiskDriveInfo[] diskDriveInfo, System.Int32 processID) {
			this.extendedInfoPairs = new Array();
			{

				this.operatingSystem = operatingSystem;

				this.memory = memory;

				this.diskDriveInfo = diskDriveInfo;

				this.processID = processID;

			}
		}

		/// <summary>
		/// Appends without checking for an existing identifier, so a later value with the same
		/// identifier is shadowed by the earlier one in getExtendedInfo.
		/// </summary>
		public virtual void addExtendedInfo(System.String identifier, System.Object value) {
			this.extendedInfoPairs.add(new Pair(identifier, value));
		}

		public virtual void dump() {
			java.lang.System.@out.println("----- System Info Dump (begin) --------------------------------------------");
			java.lang.System.@out.println(new java.lang.StringBuffer().append("Operating System: ").append(this.operatingSystem).ToString());
			java.lang.System.@out.println(new java.lang.StringBuffer().append("Memory (bytes): ").append(this.memory).ToString());
			java.lang.System.@out.println("Fixed Disk Drives: ");
			for (System.Int32 i = 0; i < this.diskDriveInfo.Length;) {
				java.lang.System.@out.println(new java.lang.StringBuffer().append("  ").append(this.diskDriveInfo[i]).ToString());
				++i;
			}
			java.lang.System.@out.println(new java.lang.StringBuffer().append("Process ID: ").append(this.processID).ToString());
			java.lang.System.@out.println("Extended Info:");
			for (System.Int32 i = 0; i < this.extendedInfoPairs.size ();) {
				Pair p = (Pair)this.extendedInfoPairs.at(i);
				// Null and non-array values print on one line. An array value prints one line per
				// element, so identifier "ids" holding {7, 9} prints "ids[0] = 7" and then "ids[1]
				// = 9".
				if (p.second == null || !jcore.ObjectImpl.getClass(p.second).isArray())
					java.lang.System.@out.println(new java.lang.StringBuffer().append("  ").append(p.first).append(" = ").append(p.second).ToString());
				else {
					System.Object[] objectArray = (System.Object[])p.second;
					for (System.Int32 j = 0; j < objectArray.Length;) {
						java.lang.System.@out.println(new java.lang.StringBuffer().append("  ").append(p.first).append("[").append(j).append("] = ").append(objectArray[j]).ToString());
						++j;
					}
				}
				++i;
			}
			java.lang.System.@out.println("----- System Info Dump (end) ----------------------------------------------");
		}

		/// <summary>
		/// Returns the value of the first pair whose identifier equals the given one, or null when
		/// none matches. A stored null value also yields null.
		/// </summary>
		public virtual System.Object getExtendedInfo(System.String identifier) {
			for (System.Int32 i = 0; i < this.extendedInfoPairs.size ();) {
				Pair p = (Pair)this.extendedInfoPairs.at(i);
				if (p.first.Equals(identifier))
					return p.second;
				++i;
			}
			return null;
		}

		/// <summary>
		/// Identifiers in insertion order, repeated if one was added more than once. The array
		/// length always equals the number of stored pairs.
		/// </summary>
		public virtual System.String[] getExtendedInfoIdentifiers() {
			System.String[] stringArray = new System.String[this.extendedInfoPairs.size()];
			for (System.Int32 i = 0; i < this.extendedInfoPairs.size ();) {
				Pair p = (Pair)this.extendedInfoPairs.at(i);
				stringArray[i] = (System.String)p.first;
				++i;
			}
			return stringArray;
		}
		[cor.JavaFlags(4227077)]

		public virtual System.Object MemberwiseClone() {
			jcore.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[cor.JavaFlags(4227073)]

		public override System.String ToString() {
			return jcore.ObjectImpl.jloToString(this);
		}

	}// end of class

}   // end of namespace

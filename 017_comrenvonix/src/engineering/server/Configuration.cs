/*
 * Abstract base for a replicated configuration. It owns a GUID, a colour and a line pattern.
 * Subclasses store the name, hidden and locked flags, comment and inhabitants. modifyConfiguration
 * first replaces the inhabitants and then the attributes, both through subclass methods.
 */
using com.renvonix.geometry;
using com.renvonix.net;
using com.renvonix.net.collaboration;
using com.renvonix.os;
using com.renvonix.utils;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;

namespace com.renvonix.engineering.server
{
	[System.Serializable, JavaInterfaces("1;com/renvonix/engineering/IConfiguration;")]
	public abstract class Configuration : ReplicatableObject, IConfiguration
	{
		private Guid id;
		private LinePattern linePattern;
		private int color;

		public virtual void modifyConfiguration(Sequence inhabitants, string name, bool isHidden, bool isLocked, int color, LinePattern linePattern, string comment)
		{
			modifyInhabitants(inhabitants);
			modifyAttributes(name, isHidden, isLocked, color, linePattern, comment);
		}

		[JavaFlags(4)]
		public virtual void modifyAttributes(int color, LinePattern linePattern)
		{
			// The high byte is forced to 0xFF, so 0x00336699 is stored as 0xFF336699. A value that
			// already has the high byte set is kept as it is.
			this.color = color | unchecked((int)0xFF000000);
			this.linePattern = linePattern;
		}

		public Configuration(int color, LinePattern linePattern) : base()
		{
			// The ID is assigned once at construction from the OS adapter, and no member shown
			// here changes it.
			id = OSAdapter.getSingleton().createNewGuid();
			modifyAttributes(color, linePattern);
		}

		public abstract void addInhabitant(object inhabitant);

		[JavaFlags(1024)]
		public abstract void removeInhabitant(object inhabitant);

		[JavaFlags(1024)]
		public abstract void modifyAttributes(string name, bool isHidden, bool isLocked, int color, LinePattern linePattern, string comment);

		public virtual Guid getID()
		{
			return id;
		}

		[JavaFlags(1024)]
		public abstract void modifyInhabitants(Sequence inhabitants);

		public abstract string getComment();

		public abstract Sequence getInhabitants();

		public abstract string getName();

		public virtual int getColor()
		{
			return color;
		}

		public virtual LinePattern getLinePattern()
		{
			return linePattern;
		}

		public abstract bool includesInhabitant(IRemote p0);

		public abstract bool isDefault();

		public abstract bool isHidden();

		public abstract bool isLocked();

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), JavaFlags(4227077)]
		public override object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return (base.MemberwiseClone());
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}

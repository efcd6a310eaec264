/*
 * An empty class; MemberwiseClone gives a shallow copy, ToString uses jloToString.
 */
namespace com.renvonix.drawing {

	public class FieldAttribute {

		public new virtual object MemberwiseClone() {
			return base.MemberwiseClone();
		}

		public override string ToString() {
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}

// Stand-in for the J# runtime (com.ms.dll, com.ms.com, com.ms.util), written for this project.
namespace com.ms.com.JCW
{
	/// <summary>Hands the .NET IEnumVARIANT calls of a wrapper (EnumVariant_NCW) on to the J# com.ms.com.IEnumVariant it wraps.</summary>
	public sealed class __IEnumVariant_NCW_Helper
	{
		private __IEnumVariant_NCW_Helper()
		{
		}

		/// <summary>Fetches up to celt items: the first into item (a single VARIANT slot), the count into fetched.</summary>
		public static void Next(global::com.ms.com.IEnumVariant e, uint celt, ref object item, ref uint fetched)
		{
			global::com.ms.com.Variant[] values = new global::com.ms.com.Variant[System.Math.Max(1, (int)celt)];
			int[] count = new int[1];
			e.Next((int)celt, values, count);
			fetched = (uint)count[0];
			item = count[0] > 0 && values[0] != null ? values[0].toObject() : null;
		}

		public static void Skip(global::com.ms.com.IEnumVariant e, uint celt) => e.Skip((int)celt);

		public static void Reset(global::com.ms.com.IEnumVariant e) => e.Reset();

		public static System.Collections.IEnumerator Clone(global::com.ms.com.IEnumVariant e) => new Enumerator(e.Clone());

		/// <summary>A .NET enumerator over a J# IEnumVariant.</summary>
		private sealed class Enumerator : System.Collections.IEnumerator
		{
			private readonly global::com.ms.com.IEnumVariant e;

			private object current;

			internal Enumerator(global::com.ms.com.IEnumVariant e) => this.e = e;

			public object Current => current;

			public bool MoveNext()
			{
				global::com.ms.com.Variant[] v = new global::com.ms.com.Variant[1];
				int[] n = new int[1];
				e.Next(1, v, n);
				current = n[0] > 0 && v[0] != null ? v[0].toObject() : null;
				return n[0] > 0;
			}

			public void Reset() => e.Reset();
		}
	}
}

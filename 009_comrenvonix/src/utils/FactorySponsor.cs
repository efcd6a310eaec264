/*
 * Abstract base that holds a class given at construction, which getSponsorClass returns, while
 * each subclass supplies newInstance to build an object from an argument.
 */
namespace com.renvonix.utils
{
	using com.ms.vjsharp.cor;
	
	
	public abstract class FactorySponsor
	{
		/// <summary>
		/// Set once by the constructor and never changed here, so getSponsorClass always returns
		/// the constructor's argument, null included.
		/// </summary>
		private java.lang.Class sponsorClass;
		
		public FactorySponsor(java.lang.Class sponsorClass)
		{
			this.sponsorClass = sponsorClass;
		}

		public abstract object newInstance(object argument);

		public virtual java.lang.Class getSponsorClass()
		{
			return sponsorClass;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}

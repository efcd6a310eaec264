// Stand-in for WFC (com.ms.wfc.ui), written for this project: a progress bar over System.Windows.Forms.ProgressBar.
namespace com.ms.wfc.ui
{
	using WF = System.Windows.Forms;

	public class ProgressBar : Control
	{
		protected override WF.Control createPeer()
		{
			return new WF.ProgressBar();
		}

		private WF.ProgressBar bar()
		{
			return (WF.ProgressBar)getPeer();
		}

		public virtual int getMinimum()
		{
			return bar().Minimum;
		}

		public virtual void setMinimum(int value)
		{
			bar().Minimum = value;
		}

		public virtual int getMaximum()
		{
			return bar().Maximum;
		}

		public virtual void setMaximum(int value)
		{
			bar().Maximum = value;
		}

		public virtual int getValue()
		{
			return bar().Value;
		}

		/// <summary>Sets the position, kept between the minimum and the maximum.</summary>
		public virtual void setValue(int value)
		{
			bar().Value = System.Math.Max(bar().Minimum, System.Math.Min(bar().Maximum, value));
		}

		public virtual void setStep(int value)
		{
			bar().Step = value;
		}
	}
}

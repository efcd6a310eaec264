using com.ms.wfc.ui;

namespace com.renvonix.ui
{
	/*
	**	An abstract base UserControl
	*/

  public abstract class StandardUserControl : UserControl
  {
    /// <summary>
    /// Adds nothing to the base constructor.
    /// </summary>
    public StandardUserControl () : base()
    {
    }
  }

}

// Stand-in for the OLE picture object (IPicture) that OleCreatePictureIndirect makes, written for this project:
// OLE is not under Mono, so the "picture" is this object holding the WFC image it was made of.
namespace com.ms.wfc.win32
{
	public class OlePicture : global::com.ms.com.IUnknown
	{
		private readonly object image;

		public OlePicture(object image)
		{
			this.image = image;
		}
	}
}

// Stand-in for the add-on COM interop library (RenvonixAddOn), written for this project: the site the client hands to an add-on command (the client's AddOnCommandSite).
namespace RenvonixAddOn
{
	public interface IADAddOnCommandSite
	{
	}
}

// Stand-in for the CAB library (Renvonix.CabDotNet) written for this project.
namespace Renvonix.CabDotNet
{
    public delegate void NotifyEventHandler(object sender, NotifyEventArgs e);
}

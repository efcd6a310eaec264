/*
 * Presents an ACIS shell handle as an IShell and keeps one adapter per non-zero handle in each
 * part. newInstance looks the handle up in the part's shell cache and creates and registers an
 * adapter only when the lookup misses. Edge, face and vertex queries pass the part, the attached
 * surface body and the shell handle to inherited helpers. The lump is fetched from the kernel
 * part, and getSolidBody returns null while getOwningBody resolves the body.
 */
using jgl = com.fenvovio.jgl;
using com.renvonix.executive.locale;
using com.renvonix.topology;

using com.renvonix.topology.server;

namespace com.renvonix.acis
{
    public sealed class ACISShellAdapter : ACISEntityAdapter, IShell, IACISShellAdapter
    {
        /// <summary>
        /// Stays null unless the three-argument newInstance assigns it. The sequence queries pass
        /// it on either way.
        /// </summary>
        private ACISSurfaceBodyAdapter surfaceBody;
        private int shell;

        public ACISShellAdapter(ACISPartAdapter part, int shell)
            : base(part, shell)
        {
            this.shell = shell;
        }

        public static /*package*/ ACISShellAdapter newInstance(ACISPartAdapter part, int shell)
        {
            ACISShellAdapter result = part.findShell(shell);
            // A handle of 0 yields null and is never cached.
            if ((result == null) && (shell != 0))
            {
                part.addShell(result = new ACISShellAdapter(part, shell));
            }
            return result;
        }

        public static /*package*/ ACISShellAdapter newInstance(ACISPartAdapter part, ACISSurfaceBodyAdapter surfaceBody, int shell)
        {
            ACISShellAdapter result = newInstance(part, shell);
            // A shell handle of 0 gives null. The surface body is replaced on a shared, already
            // registered adapter.
            if (result != null)
            {
                result.surfaceBody = surfaceBody;
            }
            return result;
        }

        public override bool belongsToSurface()
        {
            return false;
        }

        public jgl.Sequence getEdges()
        {
            return getEdgesForEntity(getPart(), surfaceBody, shell);
        }

        public jgl.Sequence getFaces()
        {
            return getFacesForEntity(getPart(), surfaceBody, shell);
        }

        public jgl.Sequence getFacesForStateIDs(jgl.Sequence stateIDs)
        {
            return getFacesForEntityStateIDs(getPart(), surfaceBody, stateIDs, shell);
        }

        public jgl.Sequence getVertices()
        {
            return getVerticesForEntity(getPart(), surfaceBody, shell);
        }

        public ILump getLump()
        {
            try
            {                
                // The kernel call can throw ComException, which is rethrown as
                // ACISRuntimeException.
                int lump = getPart().getPart().shellGetLump(shell);
                // The lump adapter receives this shell's surface body.
                return ACISLumpAdapter.newInstance(getPart(), surfaceBody, lump);
            }
            catch (com.ms.com.ComException exception)
            {
                throw new ACISRuntimeException(exception);
            }
        }

        public ISolidBody getSolidBody()
        {
            return null;
        }

        public ISolidBody getOwningBody()
        {
            return getBody();
        }
        
        public ACISBodyAdapter getBody()
        {
            return getBodyForEntity(getPart(), shell);
        }
    }
}

/*
 * Extends IAdapter with updateSource and release, and defines single-bit flags from 1 to 4096 that
 * can be ORed together.
 */
namespace com.renvonix.ui.directX {
    [com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/utils/IAdapter;")]
    [com.ms.vjsharp.cor.JavaInterface]
    public interface IVisualAdapter: com.renvonix.utils.IAdapter {
        public const int FRAME_HANDLE = 1;
        public const int MESH_HANDLE = 2;
        public const int FRAME_IDENTITY_HASH = 4;
        public const int MESH_IDENTITY_HASH = 8;
        public const int FRAME_VISUAL_MESHES = 16;
        public const int FRAME_VISUAL_FRAMES = 32;
        public const int FRAME_CHILD_FRAMES = 64;
        public const int MESH_ID = 128;
        public const int FRAME_ID = 256;
        public const int MESH_SOURCE = 512;
        public const int FRAME_SOURCE = 1024;
        public const int FRAME_VIEWERS = 2048;
        public const int FRAME_MESH_COUNT = 4096;
        /// <summary>
        /// 4095 is the OR of every flag from 1 to 2048, which is all of them except
        /// FRAME_MESH_COUNT.
        /// </summary>
        public const int DEBUG_GRAPH_VERBOSE = 4095;
        /// <summary>
        /// 4192 is FRAME_MESH_COUNT, FRAME_CHILD_FRAMES and FRAME_VISUAL_FRAMES combined: 4096 + 64
        /// + 32.
        /// </summary>
        public const int DEBUG_GRAPH_COMPACT = 4192;
        void updateSource();
        void release();
    }
}

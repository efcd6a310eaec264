/*
 * Maps a design session's COM selection filter onto the integer bit mask of one scene viewer,
 * which is located once at construction and then read and rewritten on every call. The boolean
 * properties each own a single bit and change it only when the requested state differs, so setting
 * a value twice leaves the mask alone. The Solid and Surface properties fold several bits into one
 * option value: the getters pick the first matching option in a fixed priority order, and the
 * setters turn on the option's bits and turn off its siblings in one write. Exceptions from the
 * viewer go to the ExceptionMap handler; invalid option values instead throw a custom exception to
 * the caller.
 */
namespace com.renvonix.automation {
    [System.Runtime.InteropServices.ComVisible(true)]
    [com.ms.vjsharp.cor.JavaInterfaces("1;ValreVo/IADDesignSelectionFilter;")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class ObnoFenSelectionFilter : ValreVo.IADDesignSelectionFilter {
        /// <summary>
        /// Session type value that selects the part branch of get_Solid and set_Solid; every other
        /// session type takes the second branch.
        /// </summary>
        private const ValreVo.ADObjectSubType PartSession = (ValreVo.ADObjectSubType)2;
        private const ValreVo.ADSelectionFilterOption OptionNone = 0;
        private const ValreVo.ADSelectionFilterOption OptionVertices = (ValreVo.ADSelectionFilterOption)1;
        private const ValreVo.ADSelectionFilterOption OptionEdges = (ValreVo.ADSelectionFilterOption)2;
        private const ValreVo.ADSelectionFilterOption OptionFaces = (ValreVo.ADSelectionFilterOption)3;
        private const ValreVo.ADSelectionFilterOption OptionFacesAndEdges = (ValreVo.ADSelectionFilterOption)4;
        private const ValreVo.ADSelectionFilterOption OptionFacesEdgesAndVertices = (ValreVo.ADSelectionFilterOption)5;
        private const ValreVo.ADSelectionFilterOption OptionParts = (ValreVo.ADSelectionFilterOption)6;
        private const ValreVo.ADSelectionFilterOption OptionSurfaceBodies = (ValreVo.ADSelectionFilterOption)7;
        private const ValreVo.ADSelectionFilterOption OptionFeatures = (ValreVo.ADSelectionFilterOption)8;
        private const ValreVo.ADSelectionFilterOption OptionSolidBodies = (ValreVo.ADSelectionFilterOption)9;
        /// <summary>
        /// Error code passed to ExceptionMap when a setter receives an option not accepted in the
        /// current branch.
        /// </summary>
        private const int InvalidArgumentError = -2147220693;

        /// <summary>
        /// Kept so that get_Solid and set_Solid can ask for the session type on each call instead
        /// of caching it.
        /// </summary>
        private ObnoFenSession ownerSession;
        /// <summary>
        /// Every property reads and writes this viewer's selection filter mask, so all of them
        /// depend on the lookup made in the constructor.
        /// </summary>
        private com.renvonix.design.ui.DesignSceneViewer viewer;
        /// <summary>
        /// Walks the client shell's browsers looking for an engineering browser whose engineering
        /// session is the same object as the one behind designSession, then takes that browser's
        /// active scene viewer. If the shell singleton is null, no search happens and viewer stays
        /// null.
        /// </summary>
        public ObnoFenSelectionFilter(ObnoFenSession designSession) {
            ownerSession = designSession;
            com.renvonix.ui.StandardBrowser browser = null;
            com.renvonix.engineering.IEngineeringSession engineeringSession = designSession.getEngineeringSession();
            com.renvonix.app.ClientShell shell = com.renvonix.app.CommandCenter.getSingleton();
            if (shell != null) {
                com.fenvovio.jgl.Sequence browsers = shell.getBrowsers();
                java.util.Enumeration elements = browsers.elements();
                while (elements.hasMoreElements()) {
                    browser = (com.renvonix.ui.StandardBrowser)elements.nextElement();
                    if (browser != null && browser is com.renvonix.engineering.app.EngineeringBrowser) {
                        com.renvonix.engineering.IEngineeringSession browserSession = ((com.renvonix.engineering.app.EngineeringBrowser)browser).getEngineeringContext().getEngineeringSession();
                        // The comparison is by reference, so only the browser holding this exact
                        // session object matches.
                        if (engineeringSession == browserSession) {
                            // If no engineering browser matches the session, or the matching
                            // browser is not a design editor, no viewer is taken and viewer stays
                            // null.
                            if (browser is com.renvonix.design.app.DesignEditor) {
                                viewer = ((com.renvonix.design.app.DesignEditor)(object)browser).getActiveSceneViewer();
                            }
                            // The loop stops at the first matching browser even when it is not a
                            // design editor, so later browsers are never checked.
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reads the mask and returns one option by priority, so a mask with several groups of bits
        /// set still yields a single value. For example, a part-session mask of 32 | 32768 = 32800
        /// has no body or feature bit, so it returns OptionFacesAndEdges.
        /// </summary>
        public virtual ValreVo.ADSelectionFilterOption get_Solid() {
            try {
                int filter = viewer.getSelectionFilter();
                // Part sessions use body, feature, face and edge bits. Other sessions use part,
                // face, edge and vertex bits, and only face and edge share bit values with the
                // part branch.
                if (ownerSession.get_SessionType().Equals(PartSession)) {
                    bool bodies = (1 & filter) > 0;
                    bool features = (4 & filter) > 0;
                    bool faces = (32 & filter) > 0;
                    bool edges = (32768 & filter) > 0;
                    // Bodies outrank features, so a mask with bits 1 and 4 both set reports
                    // OptionSolidBodies.
                    if (bodies) {
                        return OptionSolidBodies;
                    }
                    if (features) {
                        return OptionFeatures;
                    }
                    if (faces && edges) {
                        return OptionFacesAndEdges;
                    }
                    if (faces) {
                        return OptionFaces;
                    }
                    if (edges) {
                        return OptionEdges;
                    }
                    return OptionNone;
                }
                // Here the part bit outranks the others, and the face, edge and vertex
                // combinations are tested from largest to smallest so the fullest match wins.
                bool parts = (8 & filter) > 0;
                bool assemblyFaces = (32 & filter) > 0;
                bool assemblyEdges = (32768 & filter) > 0;
                bool vertices = (524288 & filter) > 0;
                if (parts) {
                    return OptionParts;
                }
                if (assemblyFaces && assemblyEdges && vertices) {
                    return OptionFacesEdgesAndVertices;
                }
                if (assemblyFaces && assemblyEdges) {
                    return OptionFacesAndEdges;
                }
                if (assemblyFaces) {
                    return OptionFaces;
                }
                if (assemblyEdges) {
                    return OptionEdges;
                }
                if (vertices) {
                    return OptionVertices;
                }
                return OptionNone;
            } catch (System.Exception e) {
                ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
            }
            return OptionNone;
        }
        /// <summary>
        /// Options are accepted per branch: OptionParts, OptionVertices and
        /// OptionFacesEdgesAndVertices throw in a part session, and OptionSolidBodies and
        /// OptionFeatures throw otherwise.
        /// </summary>
        public virtual void set_Solid(ValreVo.ADSelectionFilterOption value) {
            if (ownerSession.get_SessionType().Equals(PartSession)) {
                switch (value) {
                    case OptionSolidBodies:
                        // Bit 65536 is cleared by every part option except OptionFacesAndEdges,
                        // which turns it on. get_Solid never reads it, so it does not affect which
                        // option is reported back.
                        setFilters(new int[] { 1 }, new int[] { 65536, 4, 32, 32768 });
                        break;
                    case OptionFeatures:
                        setFilters(new int[] { 4 }, new int[] { 65536, 1, 32, 32768 });
                        break;
                    case OptionFacesAndEdges:
                        // Worked example: a mask of 5 (bits 1 and 4) becomes 5 + 65536 + 32 +
                        // 32768 = 98341 after enabling, then 98336 after disabling 1 and 4.
                        setFilters(new int[] { 65536, 32, 32768 }, new int[] { 1, 4 });
                        break;
                    case OptionFaces:
                        setFilters(new int[] { 32 }, new int[] { 65536, 1, 4, 32768 });
                        break;
                    case OptionEdges:
                        setFilters(new int[] { 32768 }, new int[] { 65536, 1, 4, 32 });
                        break;
                    case OptionNone:
                        setFilters(new int[0], new int[] { 65536, 1, 4, 32, 32768 });
                        break;
                    // Unlike the filter bit helpers, this exception is thrown directly and is not
                    // routed through the handler.
                    default:
                        throw ExceptionMap.getSingleton().getCustomException(InvalidArgumentError);
                }
            } else {
                switch (value) {
                    case OptionParts:
                        setFilters(new int[] { 8 }, new int[] { 65536, 32, 32768, 524288 });
                        break;
                    case OptionFacesEdgesAndVertices:
                        // In this branch bit 65536 is turned on by both combined face and edge
                        // options and cleared by the single-kind options and by OptionNone.
                        setFilters(new int[] { 32, 32768, 524288, 65536 }, new int[] { 8 });
                        break;
                    case OptionFacesAndEdges:
                        setFilters(new int[] { 32, 32768, 65536 }, new int[] { 8, 524288 });
                        break;
                    case OptionFaces:
                        setFilters(new int[] { 32 }, new int[] { 8, 65536, 32768, 524288 });
                        break;
                    case OptionEdges:
                        setFilters(new int[] { 32768 }, new int[] { 8, 65536, 32, 524288 });
                        break;
                    case OptionVertices:
                        setFilters(new int[] { 524288 }, new int[] { 8, 65536, 32768, 32 });
                        break;
                    case OptionNone:
                        setFilters(new int[0], new int[] { 8, 65536, 32, 32768, 524288 });
                        break;
                    default:
                        throw ExceptionMap.getSingleton().getCustomException(InvalidArgumentError);
                }
            }
        }
        /// <summary>
        /// Uses its own face, edge and vertex bits (16, 16384, 262144), separate from the solid
        /// ones, and does not depend on the session type.
        /// </summary>
        public virtual ValreVo.ADSelectionFilterOption get_Surface() {
            try {
                int filter = viewer.getSelectionFilter();
                bool bodies = (2 & filter) > 0;
                bool faces = (16 & filter) > 0;
                bool edges = (16384 & filter) > 0;
                bool vertices = (262144 & filter) > 0;
                // Surface bodies outrank the face, edge and vertex combinations, which are tested
                // from the fullest to the single-kind ones.
                if (bodies) {
                    return OptionSurfaceBodies;
                }
                if (faces && edges && vertices) {
                    return OptionFacesEdgesAndVertices;
                }
                if (faces && edges) {
                    return OptionFacesAndEdges;
                }
                if (faces) {
                    return OptionFaces;
                }
                if (edges) {
                    return OptionEdges;
                }
                if (vertices) {
                    return OptionVertices;
                }
                return OptionNone;
            } catch (System.Exception e) {
                ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
            }
            return OptionNone;
        }
        /// <summary>
        /// Each option enables its own bits and disables the rest of the four surface bits, so
        /// reading back with get_Surface returns the same option.
        /// </summary>
        public virtual void set_Surface(ValreVo.ADSelectionFilterOption value) {
            switch (value) {
                case OptionSurfaceBodies:
                    setFilters(new int[] { 2 }, new int[] { 16, 16384, 262144 });
                    break;
                case OptionFacesEdgesAndVertices:
                    // Enabling faces, edges and vertices together clears bit 2, which would
                    // otherwise win in get_Surface.
                    setFilters(new int[] { 16, 16384, 262144 }, new int[] { 2 });
                    break;
                case OptionFacesAndEdges:
                    setFilters(new int[] { 16, 16384 }, new int[] { 2, 262144 });
                    break;
                case OptionFaces:
                    setFilters(new int[] { 16 }, new int[] { 2, 16384, 262144 });
                    break;
                case OptionEdges:
                    setFilters(new int[] { 16384 }, new int[] { 2, 16, 262144 });
                    break;
                case OptionVertices:
                    setFilters(new int[] { 262144 }, new int[] { 2, 16, 16384 });
                    break;
                case OptionNone:
                    setFilters(new int[0], new int[] { 2, 16, 16384, 262144 });
                    break;
                default:
                    throw ExceptionMap.getSingleton().getCustomException(InvalidArgumentError);
            }
        }
        public virtual bool get_Planes() {
            return getFilter(128);
        }
        /// <summary>
        /// Does the same compare-then-toggle as setFilter, with bit 128 written out inline.
        /// </summary>
        public virtual void set_Planes(bool value) {
            try {
                int filter = viewer.getSelectionFilter();
                if (value != ((128 & filter) > 0)) {
                    // XOR is applied only when the current state differs, so here it always acts
                    // as a plain set or clear of bit 128.
                    filter ^= 128;
                    viewer.setSelectionFilter(filter);
                }
            } catch (System.Exception e) {
                ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
            }
        }
        public virtual bool get_Axes() {
            return getFilter(256);
        }
        public virtual void set_Axes(bool value) {
            setFilter(value, 256);
        }
        public virtual bool get_Points() {
            return getFilter(131072);
        }
        public virtual void set_Points(bool value) {
            setFilter(value, 131072);
        }
        public virtual bool get_Sketches2D() {
            return getFilter(8192);
        }
        public virtual void set_Sketches2D(bool value) {
            setFilter(value, 8192);
        }
        public virtual bool get_Sketches3D() {
            return getFilter(4096);
        }
        public virtual void set_Sketches3D(bool value) {
            setFilter(value, 4096);
        }
        public virtual bool get_Dimensions() {
            return getFilter(1024);
        }
        public virtual void set_Dimensions(bool value) {
            setFilter(value, 1024);
        }
        public virtual bool get_Annotations() {
            return getFilter(512);
        }
        public virtual void set_Annotations(bool value) {
            setFilter(value, 512);
        }
        public virtual bool get_Redlines() {
            return getFilter(1048576);
        }
        public virtual void set_Redlines(bool value) {
            setFilter(value, 1048576);
        }
        /// <summary>
        /// Any nonzero overlap counts as set. On an exception, after the handler runs, the result
        /// is false.
        /// </summary>
        private bool getFilter(int ID) {
            try {
                int filter = viewer.getSelectionFilter();
                return (ID & filter) > 0;
            } catch (System.Exception e) {
                ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
            }
            return false;
        }
        /// <summary>
        /// Toggles ID only when its current state differs from state, and writes the mask back only
        /// in that case. For example, a mask of 0 with ID 256 and state true becomes 256, and a
        /// second call with true makes no write.
        /// </summary>
        private void setFilter(bool state, int ID) {
            try {
                int filter = viewer.getSelectionFilter();
                if (state != ((ID & filter) > 0)) {
                    filter ^= ID;
                    viewer.setSelectionFilter(filter);
                }
            } catch (System.Exception e) {
                ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
            }
        }
        /// <summary>
        /// Both lists are applied to one copy of the mask, which is written once at the end, so the
        /// viewer never sees a partly updated mask.
        /// </summary>
        private void setFilters(int[] enable, int[] disable) {
            try {
                int filter = viewer.getSelectionFilter();
                if (enable != null) {
                    for (int i = 0; i < enable.Length; i++) {
                        // A toggle here only sets the bit because it runs when the bit is clear.
                        // This holds because every value passed in is a single bit.
                        if ((enable[i] & filter) <= 0) {
                            filter ^= enable[i];
                        }
                    }
                }
                // Disabling runs after enabling, so a bit listed in both arrays ends up cleared.
                if (disable != null) {
                    for (int i = 0; i < disable.Length; i++) {
                        if ((disable[i] & filter) > 0) {
                            filter ^= disable[i];
                        }
                    }
                }
                // The mask is written even when no bit changed.
                viewer.setSelectionFilter(filter);
            } catch (System.Exception e) {
                ExceptionMap.getSingleton().handleException(com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(e));
            }
        }
        /// <summary>
        /// The explicit interface members forward to the get_ and set_ methods, and with
        /// ClassInterfaceType.None COM clients reach the class only through this interface.
        /// </summary>
        bool ValreVo.IADDesignSelectionFilter.Annotations { get { return get_Annotations(); } set { set_Annotations(value); } }
        bool ValreVo.IADDesignSelectionFilter.Axes { get { return get_Axes(); } set { set_Axes(value); } }
        bool ValreVo.IADDesignSelectionFilter.Dimensions { get { return get_Dimensions(); } set { set_Dimensions(value); } }
        bool ValreVo.IADDesignSelectionFilter.Planes { get { return get_Planes(); } set { set_Planes(value); } }
        bool ValreVo.IADDesignSelectionFilter.Points { get { return get_Points(); } set { set_Points(value); } }
        bool ValreVo.IADDesignSelectionFilter.Redlines { get { return get_Redlines(); } set { set_Redlines(value); } }
        bool ValreVo.IADDesignSelectionFilter.Sketches2D { get { return get_Sketches2D(); } set { set_Sketches2D(value); } }
        bool ValreVo.IADDesignSelectionFilter.Sketches3D { get { return get_Sketches3D(); } set { set_Sketches3D(value); } }
        /// <summary>
        /// Solid and Surface pass option values through unchanged, so an invalid value set through
        /// the interface raises the custom exception from set_Solid or set_Surface.
        /// </summary>
        ValreVo.ADSelectionFilterOption ValreVo.IADDesignSelectionFilter.Solid { get { return get_Solid(); } set { set_Solid(value); } }
        ValreVo.ADSelectionFilterOption ValreVo.IADDesignSelectionFilter.Surface { get { return get_Surface(); } set { set_Surface(value); } }
    }
}

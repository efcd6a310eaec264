/*
 * Keeps a tree of named settings in which a key containing backslashes walks down nested Profile
 * objects, and a key missing at some level falls back to a chain of prototype profiles. setValue
 * splits the path in setValueAndPath, creating sub-profiles as needed, marking each level modified
 * and notifying observers. getValue walks the same path and retries the whole path on the
 * prototype when a level has no value. Methods such as getValue, setValue and addPrototype first
 * run removeCircularReferences, which once per instance prunes any sub-profile or prototype link
 * that loops back to a profile above it; addPrototype instead refuses such a loop up front by
 * throwing. Copies, flattening and the debug dump all recurse through both sub-profiles and
 * prototypes.
 */
using java.lang;
using java.util;
using com.renvonix.xml;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.util;
using com.ms.vjsharp.lang;
using com.fenvovio.jgl;

namespace com.renvonix.utils {
    
    public partial class Profile : com.renvonix.utils.Alerter, System.ICloneable, IXmlSerializable {
		/// <summary>
		/// Goes through the MemberwiseClone override below, so the ICloneable copy is that
		/// entry-by-entry copy rather than a plain field copy.
		/// </summary>
		object global::System.ICloneable.Clone() { return MemberwiseClone(); }

        /// <summary>
        /// Separates path components in keys given to setValue and getValue. Stored keys never
        /// contain it, because setValueAndPath only puts a key into mapping once no separator is
        /// left.
        /// </summary>
        public const char PATH_SEPARATOR = '\\';
        private new const long serialVersionUID = 8773624403882178873;
        public const System.String BUILD_NUMBER_STRING = "BUILD_NUMBER";
        public const int BUILD_NUMBER = 6033;
        public const System.String USER_PROFILE_VERSION_STRING = "UserProfileVersion";
        public const int REQUIRED_USER_PROFILE_VERSION = 1;
        /// <summary>
        /// This profile's own entries. Each key is a single path component, and each value is
        /// either a leaf object or a nested Profile that holds deeper components.
        /// </summary>
        private com.renvonix.utils.LinearMap mapping;
        /// <summary>
        /// Fallback consulted for keys this profile lacks. A prototype may itself have a prototype,
        /// forming a chain that addPrototype extends at its end.
        /// </summary>
        private com.renvonix.utils.Profile prototype;
        /// <summary>
        /// Set by every change to this profile and cleared only by clearModified. It is not
        /// serialized, so a restored profile starts unmodified.
        /// </summary>
        [System.NonSerialized][JavaFlags(130)]
        private bool modified;
        /// <summary>
        /// Set once removeAnyCircularReferences has visited this profile, either as the root of the
        /// check or as a descendant, so later calls skip the walk. It is not serialized, so a
        /// deserialized tree is checked again on first use.
        /// </summary>
        [System.NonSerialized][JavaFlags(130)]
        private bool havePerformedInitialCircularReferenceCheck;
        
        public Profile() {
            mapping = new com.renvonix.utils.LinearMap();
        }
        
        /// <summary>
        /// Starts empty with the given profile as fallback; unlike addPrototype, no cycle check is
        /// made here.
        /// </summary>
        public Profile(com.renvonix.utils.Profile prototype) {
            mapping = new com.renvonix.utils.LinearMap();
            this.prototype = prototype;
        }
        /// <summary>
        /// Command-line dump: loads a profile object from the one file named in the arguments and
        /// prints it with debugDumpProfile. A wrong argument count or any read failure is caught
        /// and printed, and cleanupAfterMainReturns runs in either case.
        /// </summary>
        public static new void main(System.String[] arguments) {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(com.ms.vjsharp.lang.ObjectImpl).TypeHandle);
            try {
                if (arguments.Length != 1)
                    throw new java.lang.Exception("usage: Profile <profile-file-name>");
                com.renvonix.utils.Profile profile = (com.renvonix.utils.Profile) com.renvonix.utils.FileHelper.readObjectFromFile(arguments[0]);
                profile.debugDumpProfile();
            }
            catch (System.Exception exception) {
                Throwable throwable = com.ms.vjsharp.lang.ThrowableWrapper.wrapThrowable(exception);
                System.Console.Out.WriteLine(throwable);
            }
            Utilities.cleanupAfterMainReturns();
        }
        
        public virtual com.renvonix.utils.LinearMap Mapping {
            get {
                return this.mapping;
            }
            // Replaces the map directly, without marking the profile modified or notifying
            // observers; the serialization surrogate restores profiles through this setter.
            set {
                this.mapping = value;
            }
        }
        
        public virtual com.renvonix.utils.Profile Prototype {
            get {
                return this.prototype;
            }
            // Sets the field directly, skipping both addPrototype's cycle check and the modified
            // flag. A loop made this way is pruned by removeCircularReferences only if this
            // instance has not run that check yet.
            set {
                this.prototype = value;
            }
        }
        
        public virtual void onXmlSerializedClassRegistration() {
        }
        /// <summary>
        /// Appends newPrototype to the end of the prototype chain instead of replacing the current
        /// prototype: with A→B, A.addPrototype(C) recurses into B and yields A→B→C. Passing null
        /// instead cuts this profile off from its whole chain.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void addPrototype(com.renvonix.utils.Profile newPrototype) {
            removeCircularReferences();
            if (newPrototype == null)
                prototype = null;
            else {
                SList anscestorProfileStack = new SList();
                addPrototypeInternal(newPrototype, anscestorProfileStack);
            }
        }
        
        /// <summary>
        /// Pushes this profile so the cycle check counts it as an ancestor of newPrototype. If
        /// newPrototype's sub-profiles or prototypes reach this profile, a
        /// CircularReferenceException is thrown before the link is set. Each level walked through
        /// on the way is marked modified.
        /// </summary>
        private void addPrototypeInternal(com.renvonix.utils.Profile newPrototype, SList anscestorProfileStack) {
            anscestorProfileStack.pushBack(this);
            if (prototype == null) {
                newPrototype.checkForCircularReferencesBeforeAdding(anscestorProfileStack, null);
                prototype = newPrototype;
            }
            else {
                prototype.addPrototype(newPrototype);
            }
            modified = true;
        }
        /// <summary>
        /// Clears the flag here and along the whole prototype chain. Sub-profiles keep their own
        /// flags, which isModified never reads.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void clearModified() {
            removeCircularReferences();
            modified = false;
            if (prototype != null)
                prototype.clearModified();
        }
        /// <summary>
        /// Builds a fresh Profile and copies this one's entries into it through setValues, which
        /// clones each nested profile in turn. Leaf values are shared, the copy has no prototype,
        /// and it reports modified if any entry was copied.
        /// </summary>
        public override System.Object MemberwiseClone() {
            removeCircularReferences();
            com.renvonix.utils.Profile profile = new com.renvonix.utils.Profile();
            profile.setValues(this);
            return profile;
        }
        /// <summary>
        /// Dumps the whole tree, printing every leaf key with its class and hash.
        /// </summary>
        public virtual void debugDumpProfile() {
            debugDumpProfile(0, "key", null, null);
        }
        /// <summary>
        /// Prints the search keys first, then dumps the tree showing only leaves whose key contains
        /// one of them as a substring. A null array prints everything, like the no-argument form.
        /// </summary>
        public virtual void debugDumpProfile(Array targetNames) {
            System.Console.Out.WriteLine(" ***** Profile.debugDumpProfile() ***** ");
            if (targetNames != null) {
                System.Console.Out.WriteLine("   Searching for keys:");
                Enumeration targetNamesEnum = targetNames.elements();
                while (targetNamesEnum.hasMoreElements()) {
                    System.String candidateKey = ((System.String) targetNamesEnum.nextElement());
                    System.Console.Out.WriteLine(new System.Text.StringBuilder().Append("      [").Append(candidateKey).Append("]").ToString());
                }
            }
            debugDumpProfile(0, "key", null, targetNames);
        }
        
        /// <summary>
        /// Recursive worker that indents three columns per depth with a dot at the start of each
        /// group, so depth 2 gives ".  .  ". pathString carries the backslash-joined route from the
        /// top, where " " stands for the root, and a prototype adds a PROTOTYPE segment: the
        /// prototype of sub-profile a is labelled " \a\PROTOTYPE".
        /// </summary>
        private void debugDumpProfile(int currentDepth, System.String keyString, System.String pathString, Array targetNames) {
            System.Text.StringBuilder indent = new System.Text.StringBuilder();
            for (int column = 0; column < currentDepth * 3; column++) {
                if (column % 3 == 0)
                    indent.Append('.');
                else
                    indent.Append(' ');
            }
            System.String indentString = indent.ToString();
            System.String pathInMe = pathString != null ? (System.String) pathString.Clone() : " ";
            System.Console.Out.WriteLine(new System.Text.StringBuilder().Append(indentString).Append("=== START === ").Append(pathInMe).Append(" (").Append(ApplicationContext.getShortClassNameAndHash(this)).Append(")").ToString());
            Sequence keys = mapping.getKeys();
            if (keys != null) {
                ForwardIterator keyIterator = keys.start();
                while (!keyIterator.atEnd()) {
                    System.Object key = keyIterator.get();
                    System.String keyAsString = (System.String) key;
                    System.Object value = mapping.get(key);
                    // Nested profiles are always descended into, whatever the targets, so matching
                    // leaves deep in the tree are still found.
                    if (value is com.renvonix.utils.Profile) {
                        com.renvonix.utils.Profile curProfile = (com.renvonix.utils.Profile) value;
                        System.Console.Out.WriteLine(new System.Text.StringBuilder().Append(indentString).Append(keyString).Append(" = ").Append(key).Append(", Profile ...").ToString());
                        System.String remainingPath = new System.Text.StringBuilder().Append(pathInMe).Append('\\').Append(keyAsString).ToString();
                        curProfile.debugDumpProfile(currentDepth + 1, keyString, remainingPath, targetNames);
                    }
                    else if (targetNames != null) {
                        bool found = false;
                        Enumeration targetNamesEnum = targetNames.elements();
                        while (targetNamesEnum.hasMoreElements()) {
                            System.String candidateKey = (System.String) targetNamesEnum.nextElement();
                            if (com.ms.vjsharp.lang.StringImpl.indexOf(keyAsString, candidateKey) >= 0)
                            {
                                found = true;
                                break;
                            }
                        }
                        if (found) {
                            System.Console.Out.WriteLine(new System.Text.StringBuilder().Append(indentString).Append(keyString).Append(" = ").Append(key).Append(", value = (").Append(ApplicationContext.getShortClassNameAndHash(value)).Append(")").ToString());
                            System.Console.Out.WriteLine(new System.Text.StringBuilder().Append(indentString).Append(keyString).Append(" = ").Append(key).Append(", value = ").Append(value).ToString());
                        }
                    }
                    else
                        System.Console.Out.WriteLine(new System.Text.StringBuilder().Append(indentString).Append(keyString).Append(" = ").Append(key).Append(", value = (").Append(ApplicationContext.getShortClassNameAndHash(value)).Append(")").ToString());
                    keyIterator.advance();
                }
            }
            if (prototype != null) {
                System.Console.Out.WriteLine(new System.Text.StringBuilder().Append(indentString).Append(".prototype ...").ToString());
                prototype.debugDumpProfile(currentDepth + 1, "proto-key", new System.Text.StringBuilder().Append(pathInMe).Append('\\').Append("PROTOTYPE").ToString(), targetNames);
            }
            else
                System.Console.Out.WriteLine(new System.Text.StringBuilder().Append(indentString).Append("prototype = null").ToString());
            System.Console.Out.WriteLine(new System.Text.StringBuilder().Append(indentString).Append("==== END ==== ").Append(pathInMe).Append(" (").Append(ApplicationContext.getShortClassNameAndHash(this)).Append(")").ToString());
        }
        /// <summary>
        /// Looks up the BUILD_NUMBER entry through the normal path and prototype lookup, so it
        /// returns null when no level stores one.
        /// </summary>
        public virtual System.Object getBuildNumber() {
            return getValue(BUILD_NUMBER_STRING);
        }
        public virtual Enumeration getKeys() {
            return getKeys(null);
        }
        /// <summary>
        /// Gathers this profile's keys, or only the keys mapping.keys reports for the given value,
        /// then appends those of the whole prototype chain. Own keys come first and nothing is
        /// merged, so a key overridden here is listed once for each level that has it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual Enumeration getKeys(System.Object value) {
            removeCircularReferences();
            SList result = new SList();
            Sequence valueKeys = value != null ? mapping.keys(value) : mapping.getKeys();
            if (valueKeys != null) {
                ForwardIterator keyIterator = valueKeys.start();
                while (!keyIterator.atEnd()) {
                    System.Object key = keyIterator.get();
                    result.add(key);
                    keyIterator.advance();
                }
            }
            if (prototype != null) {
                Enumeration prototypeKeys = value != null ? prototype.getKeys(value) : prototype.getKeys();
                while (prototypeKeys.hasMoreElements()) {
                    System.Object key = prototypeKeys.nextElement();
                    result.add(key);
                }
            }
            return result.elements();
        }
        /// <summary>
        /// True when this profile or any profile in its prototype chain has changed since its last
        /// clearModified.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual bool isModified() {
            removeCircularReferences();
            return !modified ? prototype != null ? prototype.isModified() : false : true;
        }
        /// <summary>
        /// Drops all local entries so that every lookup falls through to the prototype. A profile
        /// without a prototype keeps its entries but is still marked modified.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void resetProfile() {
            if (prototype != null)
                mapping.clear();
            modified = true;
        }
        /// <summary>
        /// Detaches and returns the whole prototype chain, so later lookups see only local entries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual com.renvonix.utils.Profile removePrototype() {
            com.renvonix.utils.Profile result = prototype;
            prototype = null;
            modified = true;
            return result;
        }
        /// <summary>
        /// Sets the value under its key. A key with backslashes names nested profiles, which are
        /// made when missing; each component passed is added to currentPath. The observers are told the
        /// key and value as a NameValuePair.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private void setValueAndPath(NameValuePair nvp, SList currentPath) {
            // Worked example: setValue("a\b\c", 5) puts sub-profile a here, b inside a, and c = 5
            // inside b, leaving currentPath [a, b, c]. Each level notes its change only after the
            // recursive call returns, so observers hear c first, then b\c, then a\b\c.
            System.String path = nvp.getName();
            int indexOfPathSeparator = com.ms.vjsharp.lang.StringImpl.indexOf(path, PATH_SEPARATOR);
            if (indexOfPathSeparator == -1) {
                currentPath.pushBack(path);
                mapping.put(path, nvp.getValue());
            }
            else {
                System.String currentComponent = com.ms.vjsharp.lang.StringImpl.substring(path, 0, indexOfPathSeparator);
                System.String nextPath = com.ms.vjsharp.lang.StringImpl.substring(path, indexOfPathSeparator + 1);
                currentPath.pushBack(currentComponent);
                // The as-cast treats a non-profile value stored under this component like a
                // missing one, so that value is replaced by a new empty sub-profile.
                com.renvonix.utils.Profile subProfile = mapping.get(currentComponent) as com.renvonix.utils.Profile;
                if (subProfile == null) {
                    subProfile = new com.renvonix.utils.Profile();
                    mapping.put(currentComponent, subProfile);
                }
                subProfile.setValueAndPath(new NameValuePair(nextPath, nvp.getValue()), currentPath);
            }
            modified = true;
            noteChanges(nvp);
        }
        /// <summary>
        /// Removes the local entry only when a prototype exists to fall back on.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void resetEntry(System.String key) {
            resetEntry(key, true);
        }
        /// <summary>
        /// The key is not split on PATH_SEPARATOR, so only a direct entry of this profile can be
        /// removed. With requirePrototype false, the entry is removed even without a prototype;
        /// either way the profile is marked modified and observers are notified with null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void resetEntry(System.String key, bool requirePrototype) {
            if (!requirePrototype || prototype != null)
                mapping.remove(key);
            modified = true;
            noteChanges(null);
        }
        /// <summary>
        /// Runs the one-time cycle repair, then stores the value along its backslash path through
        /// setValueAndPath. The other overloads differ only in wrapping a primitive first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void setValue(System.String key, System.Object value) {
            removeCircularReferences();
            SList currentPath = new SList();
            NameValuePair nvp = new NameValuePair(key, value);
            setValueAndPath(nvp, currentPath);
        }
        /// <summary>
        /// Stores a java.lang.Boolean, so getValue later returns that wrapper rather than a C#
        /// bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void setValue(System.String key, bool value) {
            removeCircularReferences();
            SList currentPath = new SList();
            System.Object boolObject = new Boolean(value);
            NameValuePair nvp = new NameValuePair(key, boolObject);
            setValueAndPath(nvp, currentPath);
        }
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void setValue(System.String key, double value) {
            removeCircularReferences();
            SList currentPath = new SList();
            System.Object dblObject = new Double(value);
            NameValuePair nvp = new NameValuePair(key, dblObject);
            setValueAndPath(nvp, currentPath);
        }
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void setValue(System.String key, int value) {
            removeCircularReferences();
            SList currentPath = new SList();
            System.Object intObject = new Integer(value);
            NameValuePair nvp = new NameValuePair(key, intObject);
            setValueAndPath(nvp, currentPath);
        }
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void setValue(System.String key, short value) {
            removeCircularReferences();
            SList currentPath = new SList();
            System.Object shortObject = new Short(value);
            NameValuePair nvp = new NameValuePair(key, shortObject);
            setValueAndPath(nvp, currentPath);
        }
        /// <summary>
        /// Merges another profile's own entries into this one. Entries absent from the source stay,
        /// matching keys are overwritten, nested profiles are cloned so the two trees share no
        /// sub-profile, and the source's prototype is ignored. When both maps are equal nothing is
        /// copied, so p.setValues(p) does nothing apart from the final notification.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual void setValues(com.renvonix.utils.Profile profile) {
            removeCircularReferences();
            LinearMap soMapping = profile.mapping;
            if (!mapping.Equals(soMapping)) {
                ForwardIterator entryIterator = soMapping.start();
                while (!entryIterator.atEnd()) {
                    Pair entry = (Pair) entryIterator.get();
                    System.String key = (System.String) entry.first;
                    System.Object value = entry.second;
                    if (value is com.renvonix.utils.Profile) {
                        com.renvonix.utils.Profile subProfile = (com.renvonix.utils.Profile) value;
                        value = subProfile.MemberwiseClone();
                    }
                    SList currentPath = new SList();
                    NameValuePair kvp = new NameValuePair(key, value);
                    setValueAndPath(kvp, currentPath);
                    entryIterator.advance();
                }
            }
            noteChanges(null);
        }
        /// <summary>
        /// Nested profiles found in a prototype are handed out as copies, so setValue on the result
        /// changes the copy and leaves the shared prototype untouched. Locally stored sub-profiles
        /// are returned as they are.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual System.Object getValue(System.String path) {
            bool[] fromPrototype = new bool[1];
            fromPrototype[0] = false;
            System.Object value = getValue(path, fromPrototype);
            System.Object result;
            if (value != null && fromPrototype[0] && value is com.renvonix.utils.Profile)
                result = ((com.renvonix.utils.Profile) value).MemberwiseClone();
            else
                result = value;
            return result;
        }
        /// <summary>
        /// fromPrototype is a one-element array used as an out flag that lasts through the
        /// recursion. It turns true when any level, including a nested sub-profile, finds the value
        /// only through a prototype.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private System.Object getValue(System.String path, bool[] fromPrototype) {
            removeCircularReferences();
            System.Object value = null;
            int indexOfPathSeparator = com.ms.vjsharp.lang.StringImpl.indexOf(path, 92);
            if (indexOfPathSeparator == -1)
                value = mapping.get(path);
            else {
                System.String currentComponent = com.ms.vjsharp.lang.StringImpl.substring(path, 0, indexOfPathSeparator);
                System.String nextPath = com.ms.vjsharp.lang.StringImpl.substring(path, indexOfPathSeparator + 1);
                // This plain cast, unlike the as-cast in setValueAndPath, throws if a leaf rather
                // than a profile sits under the component.
                com.renvonix.utils.Profile subProfile = (com.renvonix.utils.Profile) mapping.get(currentComponent);
                if (subProfile != null)
                    value = subProfile.getValue(nextPath, fromPrototype);
            }
            // A key missing here, nested or not, is looked up by its full path in the prototype.
            if (value == null && prototype != null) {
                // Example: for a\b, if sub-profile a and its own prototypes lack b, this level
                // retries a\b on its prototype.
                value = prototype.getValue(path, fromPrototype);
                if (value != null)
                    fromPrototype[0] = true;
            }
            return value;
        }
        /// <summary>
        /// Returns a NameValuePair for every leaf reachable through sub-profiles and prototypes,
        /// keyed by its backslash-joined path, such as (a\b, 1) for leaf b inside sub-profile a.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl (System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public virtual Sequence getFlattenedProfile() {
            removeCircularReferences();
            Sequence flattenedProfile = new Array();
            flatten(flattenedProfile, null, this);
            return flattenedProfile;
        }
        
        /// <summary>
        /// superPath is null at the top, so top-level keys get no leading separator. Keys come from
        /// getKeys, so a key listed by several prototype levels yields one pair per listing, each
        /// with the value getValue resolves.
        /// </summary>
        private void flatten(Container flat, System.String superPath, com.renvonix.utils.Profile profile) {
            Enumeration keys = profile.getKeys();
            while (keys.hasMoreElements()) {
                System.String key = (System.String) keys.nextElement();
                System.Object value = profile.getValue(key);
                if (value is com.renvonix.utils.Profile) {
                    flatten(flat, superPath == null ? key : new System.Text.StringBuilder().Append(superPath).Append('\\').Append(key).ToString(), (com.renvonix.utils.Profile) value);
                }
                else
                    flat.add(new NameValuePair(superPath == null ? key : new System.Text.StringBuilder().Append(superPath).Append('\\').Append(key).ToString(), value));
            }
        }
        
        /// <summary>
        /// Runs the full pruning walk only on the first call for this instance; descendants visited
        /// by that walk are flagged too and skip their own.
        /// </summary>
        private void removeCircularReferences() {
            if (!havePerformedInitialCircularReferenceCheck) {
                SList anscestorProfileStack = new SList();
                removeAnyCircularReferences(anscestorProfileStack);
            }
        }
        
        /// <summary>
        /// Depth-first walk carrying the current chain of ancestors. A sub-profile or prototype
        /// already on the chain is removed (its map entry, or the prototype link set to null) and
        /// reported through advise; otherwise it is walked in turn. Only the current path is on the
        /// stack, so a profile shared by two separate branches is not treated as a loop.
        /// </summary>
        private void removeAnyCircularReferences(SList anscestorProfileStack) {
            anscestorProfileStack.pushBack(this);
            try {
                Sequence keys = mapping.getKeys();
                if (keys != null) {
                    ForwardIterator keyIterator = keys.start();
                    while (!keyIterator.atEnd()) {
                        System.Object key = keyIterator.get();
                        System.Object value = mapping.get(key);
                        if (value is com.renvonix.utils.Profile) {
                            com.renvonix.utils.Profile childProfile = (com.renvonix.utils.Profile) value;
                            if (anscestorProfileStack.contains(childProfile)) {
                                mapping.remove(key);
                                ApplicationContext.advise("Profile.removeAnyCircularReferences: profile circular reference detected and removed");
                            }
                            else
                                childProfile.removeAnyCircularReferences(anscestorProfileStack);
                        }
                        keyIterator.advance();
                    }
                }
                if (prototype != null)
                    if (anscestorProfileStack.contains(prototype)) {
                        prototype = null;
                        ApplicationContext.advise("Profile.removeAnyCircularReferences: prototype circular reference detected and removed");
                    }
                    else
                        prototype.removeAnyCircularReferences(anscestorProfileStack);
            }
            finally {
                // Popping in finally keeps the stack matched to the current path even if a step
                // throws.
                anscestorProfileStack.popBack();
                havePerformedInitialCircularReferenceCheck = true;
            }
        }
        
        /// <summary>
        /// Throws CircularReferenceException as soon as a profile already on the ancestor stack is
        /// reached again through a sub-profile or prototype link. thisKey is the key the profile
        /// was reached under, null for prototype links, and only feeds the message. The check
        /// changes nothing.
        /// </summary>
        private void checkForCircularReferencesBeforeAdding(SList ancestorProfileStack, System.Object thisKey) {
            if (ancestorProfileStack.contains(this))
                throwCircularReferenceException(ancestorProfileStack, thisKey);
            ancestorProfileStack.pushBack(this);
            try {
                Sequence keys = mapping.getKeys();
                if (keys != null) {
                    ForwardIterator keyIterator = keys.start();
                    while (!keyIterator.atEnd()) {
                        System.Object key = keyIterator.get();
                        System.Object value = mapping.get(key);
                        if (value is com.renvonix.utils.Profile) {
                            com.renvonix.utils.Profile childProfile = (com.renvonix.utils.Profile) value;
                            childProfile.checkForCircularReferencesBeforeAdding(ancestorProfileStack, key);
                        }
                        keyIterator.advance();
                    }
                }
                if (prototype != null)
                    prototype.checkForCircularReferencesBeforeAdding(ancestorProfileStack, null);
            }
            finally {
                ancestorProfileStack.popBack();
            }
        }
        
        /// <summary>
        /// Builds the message from the ancestor stack, looking up for each step the key under which
        /// the previous profile holds the next one. With stack [A, B], where A holds B under x and
        /// B holds A under y, it reads (Top Level)(hash of A)-&gt;x(hash of B)-&gt;y(hash of A). A
        /// step with no key found prints only the hash, and a null thisKey prints null.
        /// </summary>
        private void throwCircularReferenceException(SList ancestorProfileStack, System.Object thisKey) {
            System.Text.StringBuilder e_error_mesg = new System.Text.StringBuilder();
            e_error_mesg.Append("Attempt to create a circular profile reference detected: ");
            com.renvonix.utils.Profile lastProfile = null;
            ForwardIterator bi = ancestorProfileStack.begin();
            while (!bi.atEnd()) {
                com.renvonix.utils.Profile nextProfile = (com.renvonix.utils.Profile) bi.get();
                if (lastProfile == null)
                    e_error_mesg.Append("(Top Level)");
                else {
                    Enumeration profileKeys = lastProfile.getKeys(nextProfile);
                    if (profileKeys.hasMoreElements()) {
                        e_error_mesg.Append("->");
                        e_error_mesg.Append(profileKeys.nextElement());
                    }
                }
                if (nextProfile != null) {
                    e_error_mesg.Append('(');
                    e_error_mesg.Append(ObjectImpl.hashCode(nextProfile));
                    e_error_mesg.Append(')');
                }
                lastProfile = nextProfile;
                bi.advance();
            }
            e_error_mesg.Append("->");
            e_error_mesg.Append(thisKey != null ? thisKey.ToString() : "null");
            e_error_mesg.Append('(');
            e_error_mesg.Append(ObjectImpl.hashCode(this));
            e_error_mesg.Append(')');
            throw new CircularReferenceException(e_error_mesg.ToString(), false);
        }
    }
}

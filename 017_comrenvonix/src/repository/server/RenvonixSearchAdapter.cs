/*
 * Filters repository search results by item and version properties. Each public search stage takes
 * and returns sequences shaped Pair(Pair(ItemThumbnail, Sequence of StoreVersion), StoreItem).
 * Text criteria are matched either as whole words by searchItemsForTextProperties or as '*'
 * patterns by searchItemPropertiesUsingWildCharSearch, whose pieces and start/end flags come in
 * WildCardSearchParametersHolder values with the shape getSubStringsForWildCardSearch produces.
 * Time and size bounds go through searchItemsForAdditionalSearchParameters. Each per-item check
 * gets the item's versions in a one-element array and may replace them with a narrower sequence,
 * so a kept item carries only the versions that passed its criteria. A property counts as a
 * version property whenever the StoreItem itself has no value for it.
 */
using System;

using com.fenvovio.jgl;
using com.ms.wfc.app;
using com.renvonix.repository.store;

using Array = com.fenvovio.jgl.Array;
using Double = java.lang.Double;

namespace com.renvonix.repository.server
{
    /// <summary>
    /// Apart from searchFiles, every member is static. The only shared state is the two key lists,
    /// which only the static constructor writes; after that they are only read.
    /// </summary>
    public class RenvonixSearchAdapter
    {
        /// <summary>
        /// Criterion names that checkIfPropertyIsTextProperty accepts besides the Custom_Property_
        /// prefix. Membership decides whether searchItemsForTextProperties filters at all, and
        /// which keys checkItemForTextProperties and checkVersionsForProperty treat as word-matched
        /// text.
        /// </summary>
        private static Sequence textPropertiesList;
        /// <summary>
        /// Criterion names of time and size bounds. searchItemsForAdditionalSearchParameters
        /// returns its input untouched unless at least one criterion name is in this list.
        /// </summary>
        private static Sequence additionalPropertiesList;

        /// <summary>
        /// The criteria keys the client's search page (RepositorySearchPage) sends, split by how
        /// they are searched: the time and size bounds of RenvonixSearchConstants are the
        /// additional parameters; every other key it sends names a stored item or version property
        /// whose text is matched (by words, or by pattern when the value holds "*"). Keys starting
        /// with "Custom_Property_" are text properties without being listed.
        /// </summary>
        static RenvonixSearchAdapter()
        {
            // Array is the com.fenvovio.jgl alias from the using directives, not System.Array, and
            // it serves as the growable Sequence implementation throughout. Order in both lists
            // does not matter because they are only queried with contains.
            textPropertiesList = new Array();
            String[] textKeys = new String[] {
                RenvonixSearchConstants.ITEM_NAME, "Creation_Author", "Last_Accessed_Author",
                "Last_Modification_Author", "LockUserID", "Version_Comment", "Note_Subject",
                "Note_Text", "description", "number" };
            for (int i = 0; i < textKeys.Length; i++)
            {
                textPropertiesList.add(textKeys[i]);
            }
            additionalPropertiesList = new Array();
            // checkItemForSecondaryCriteria does not use these constants; it recognises the same
            // criteria by literal names such as "ITEM_CREATION_TIME_FROM" and turns each from/to
            // pair into one range check.
            String[] additionalKeys = new String[] {
                RenvonixSearchConstants.ITEM_CREATION_TIME_FROM, RenvonixSearchConstants.ITEM_CREATION_TIME_TO,
                RenvonixSearchConstants.ITEM_LAST_MODIFIED_TIME_FROM, RenvonixSearchConstants.ITEM_LAST_MODIFIED_TIME_TO,
                RenvonixSearchConstants.ITEM_LAST_ACCESSED_TIME_FROM, RenvonixSearchConstants.ITEM_LAST_ACCESSED_TIME_TO,
                RenvonixSearchConstants.ITEM_CHECKED_OUT_TIME_FROM, RenvonixSearchConstants.ITEM_CHECKED_OUT_TIME_TO,
                RenvonixSearchConstants.ITEM_SIZE_LESS_THAN, RenvonixSearchConstants.ITEM_SIZE_GREATER_THAN_EQUAL_TO };
            for (int i = 0; i < additionalKeys.Length; i++)
            {
                additionalPropertiesList.add(additionalKeys[i]);
            }
        }
        /// <summary>
        /// Both the search text and the property values are split into words at these characters by
        /// separateWordsByDelimiter. '*', '-', '_', '+' and '=' are not among them, so a value like
        /// "part_01-a" stays one word and a query must contain that whole token to match it.
        /// </summary>
        public const String SEARCH_WORDS_DELIMITERS = " \r\n~`!@#$%^&(){}[]|\\\"':;>.<,?/";


        public RenvonixSearchAdapter():base()
        {
        }

        public virtual void searchFiles(Sequence searchCriteria, Sequence extensions, String underFolder, bool searchSubFolders, Sequence[] filePaths, Sequence[] repoReferences, Sequence[] repoIndexedData)
        {
        }//public virtual void searchFiles(Sequence searchCriteria, Sequence extensions, String underFolder, bool searchSubFolders, Sequence[] filePaths, Sequence[] repoReferences, Sequence[] repoIndexedData)

        /// <summary>
        /// Splits a pattern at each occurrence of the single wildcard character into trimmed,
        /// non-empty pieces and reports through the one-element arrays whether the pattern begins
        /// or ends with the wildcard. "ab*cd" gives ["ab","cd"] with both flags false, "*ab" gives
        /// ["ab"] with only the start flag set, and "*ab*cd*" gives ["ab","cd"] with both flags
        /// set. A pattern without the wildcard, an empty pattern, or a wildcard argument not
        /// exactly one character long yields an empty sequence. Callers must pass arrays of at
        /// least one element.
        /// </summary>
        public static Sequence getSubStringsForWildCardSearch(String wildCardCharacter, String stringToBeSeparated, bool[] searchStartsWithWildCard, bool[] searchEndsWithWildCard)
        {
            // The flags are cleared before the guard, so callers see false for input the guard
            // rejects.
            Sequence searchSequence = new Array();
            searchStartsWithWildCard[0] = false;
            searchEndsWithWildCard[0] = false;

            if (((stringToBeSeparated != null) && (stringToBeSeparated.Length > 0)) && ((wildCardCharacter != null) && (wildCardCharacter.Length == 1)))
            {
                // Position is the next wildcard and TotalPosition is the start of the text not yet
                // consumed. The loop ends when no wildcard remains at or after TotalPosition.
                int Position = stringToBeSeparated.IndexOf(wildCardCharacter);
                int TotalPosition = 0;
                while (Position != -1)
                {
                    // A wildcard at index 0 sets only the start flag, even when it is also the
                    // last index. A lone "*" therefore gives an empty sequence with just the start
                    // flag set.
                    if (Position == 0)
                    {
                        searchStartsWithWildCard[0] = true;
                    }
                    else if (Position == (stringToBeSeparated.Length - 1))
                    {
                        searchEndsWithWildCard[0] = true;
                    }

                    // If this wildcard character is not at the beginning then any character till here are part of substring for the search.
                    // Donot consider 0-length substrings for search.
                    if (TotalPosition != Position)
                    {
                        // For "ab*cd", Position 2 and TotalPosition 0 push "ab".
                        searchSequence.pushBack(stringToBeSeparated.Substring(TotalPosition, Position-TotalPosition).Trim());
                    }
                    else
                    {
                        // If the rest of the string has no further wildcard characters it is the last substring for the search.
                        String leftOverString = stringToBeSeparated.Substring(TotalPosition+1);
                        // This branch is reached when the wildcard sits at TotalPosition, meaning
                        // index 0 or directly after another wildcard. If no wildcard follows, the
                        // rest is the final piece and the loop stops early. For "a**b", the second
                        // '*' at index 2 takes "b" here, so the result is ["a","b"].
                        if (
                            (leftOverString != null) && 
                            (leftOverString.Length > 0) && 
                            (leftOverString.IndexOf(wildCardCharacter)) == -1
                            )
                        {
                            searchSequence.pushBack(stringToBeSeparated.Substring(TotalPosition+1).Trim());
                            break;
                        }
                    }

                    // The next search starts just past this wildcard.
                    TotalPosition = Position + 1;
                    Position = stringToBeSeparated.IndexOf(wildCardCharacter, TotalPosition);

                    // When no wildcard is left, any remaining text is the last piece; for "ab*cd"
                    // this pushes "cd". A pattern ending in the wildcard leaves TotalPosition
                    // equal to the length, so nothing is added.
                    if((Position == -1) && (TotalPosition < stringToBeSeparated.Length))
                    {
                        searchSequence.pushBack(stringToBeSeparated.Substring(TotalPosition).Trim());
                    }
                }//while(Position != -1)
            }//if(input.size() > 0
            return searchSequence;
        }//public static Sequence getSubStringsForWildCardSearch(String wildCardCharacter, String stringToBeSeparated)

        /// <summary>
        /// Keeps each item whose properties all match their wildcard parameters and rebuilds every
        /// kept entry with the version sequence that checkItemPropertyUsingWildCardSearch narrowed
        /// it to. A wrongly shaped entry, or any other exception, stops the loop, and the items
        /// kept so far are returned.
        /// </summary>
        public static Sequence searchItemPropertiesUsingWildCharSearch(Sequence items, bool currentVersionOnly, HashMap itemPropertyKeyToWildCardSearchParametersMap, Repository repository)
        {
            Sequence searchResult = new Array();

            try
            {
                ForwardIterator itemsIterator = items.start();
                while (!itemsIterator.atEnd())
                {
                    Pair item = (Pair)itemsIterator.nextElement();
                    Pair repoItem = (Pair)item.first;
                    ItemThumbnail itemThumbnail = (ItemThumbnail)repoItem.first;
                    Sequence versions = (Sequence)repoItem.second;
                    StoreItem storeItem = (StoreItem)item.second;

                    // A one-element array lets the per-item check hand back a replaced version
                    // sequence. The item's own versions sequence is passed in, not a copy.
                    Sequence[] filteredVersions = new Sequence[] { versions };
                    if (checkItemPropertyUsingWildCardSearch(itemThumbnail, storeItem, currentVersionOnly, itemPropertyKeyToWildCardSearchParametersMap, repository, filteredVersions))
                    {
                        searchResult.pushBack(new Pair(new Pair(itemThumbnail, filteredVersions[0]), storeItem));
                    }
                }//while(itemIterator != null     
            }
            catch(System.Exception)
            {
            }
            return searchResult;
        }//public static Sequence searchItemPropertiesUsingWildCharSearch(

        /// <summary>
        /// Returns true when every key in the map matches, reading each map value as a
        /// WildCardSearchParametersHolder. Item-level keys, and every key when currentVersionOnly
        /// is set, are checked on one value: the one on the StoreItem, or on the version in
        /// filteredVersions[0] whose number is the item's active version. Otherwise, version keys
        /// remove non-matching versions from filteredVersions[0]. An empty map returns true with
        /// the versions unchanged.
        /// </summary>
        public static bool checkItemPropertyUsingWildCardSearch(ItemThumbnail item, StoreItem storeItem, 
            bool currentVersionOnly, HashMap itemPropertyKeyToWildCardSearchParametersMap, 
            Repository repository,
            Sequence[] filteredVersions)
        {
            // An item with no versions to carry fails every wildcard search, even one with an
            // empty map.
            if((filteredVersions[0] == null) || (filteredVersions[0].size() <= 0))
            {
                return false;
            }
                                
            bool check = true;                
            // Each key works on the versions that earlier keys left, so a version must match every
            // version key to stay.
            HashMapIterator mapIterator = itemPropertyKeyToWildCardSearchParametersMap.begin();
            while(!mapIterator.atEnd())
            {
                //An item qualifies when all primary properties meet their search criteria
                String key = (String)mapIterator.key();

                //determine if the property is in the version storage                                        
                bool propertyIsVersionProperty = isVersionProperty(storeItem, key);

                //If currentVersionOnly is false then version related properties are checked on all filtered versions.
                if (currentVersionOnly || !propertyIsVersionProperty)
                {
                    //get the latest version of this item
                    StoreVersion currentVersion = null;
                    currentVersion = isCurrentVersionAvailable(storeItem, filteredVersions[0]);
                    // This is null when the active version has already been filtered out of
                    // filteredVersions[0]. Without currentVersionOnly, this branch only serves
                    // item-level keys, which read the StoreItem, so a missing current version does
                    // not stop them.
                    if (currentVersion == null)
                    {
                        if (currentVersionOnly)
                        {
                            return false;
                        }
                    }

                    //Get the value of the given property from the appropriate version
                    StoreProperty propVal = null;                
                    if (propertyIsVersionProperty)
                    {
                        propVal = currentVersion.getProperty(key);
                    }
                    else
                    {
                        propVal = storeItem.getProperty(key);
                    }

                    Object o = null;
                    if (propVal != null)
                    {
                        o = propVal.getValue();
                    }

                    // Only string values are matched. A missing property or a non-string value
                    // makes the item fail.
                    if ((o != null) && (o is String))
                    {
                        // add he extension to the NativeItem __ItemName property
                        if (System.String.Compare(key, "__ItemName") == 0)
                        {
                            // __ItemName is matched with the type suffix from
                            // addExtensionToNativeItem appended, so a pattern such as "*.AD_PRT"
                            // can match it. An empty name becomes null, and the match then fails.
                            o = addExtensionToNativeItem(item, (String)o);
                        }
                        //handle the "RENVONIX_INTERNAL_USER" case
                        else if (System.String.Compare(key, "LockUserID") == 0 && (System.String.Compare((String)o, "$$DefaultUser$$", true) == 0))
                        {
                            // A LockUserID equal to "$$DefaultUser$$", ignoring case, is matched
                            // as the text "default user".
                            o = "default user";
                        }

                        //Filter the property list with the wild card characters and versions
                        WildCardSearchParametersHolder holder = (WildCardSearchParametersHolder)mapIterator.value();
                        // The holder's pieces and flags are passed unchanged to the string
                        // overload below.
                        if (!checkItemPropertyUsingWildCardSearch((String)o, holder.subStringsForSearch, holder.searchStartsWithWildCard, holder.searchEndsWithWildCard))
                        {
                            check = false;
                            break;
                        }

                        // With currentVersionOnly, a match replaces whatever filteredVersions[0]
                        // held with just the current version.
                        if (currentVersionOnly)
                        {
                            filteredVersions[0] = new Array();
                            filteredVersions[0].pushBack(currentVersion);
                        }

                        check = true;                        
                    }
                    else
                    {
                        check = false;
                        break;
                    }
                }                
                else
                {
                    // Reached only for version properties when currentVersionOnly is false. Here
                    // the versions are filtered instead of reading a single value.
                    if((filteredVersions[0] == null) || (filteredVersions[0].size() <= 0))
                    {
                        return false;
                    }

                    WildCardSearchParametersHolder holder = (WildCardSearchParametersHolder)mapIterator.value();
                    // Each version key is applied to the survivors of the previous keys.
                    filteredVersions[0] = doWildCardSearchOnVersions(key, filteredVersions[0], holder);
                    if((filteredVersions[0] == null) || (filteredVersions[0].size() <= 0))
                    {
                        return false;
                    }
                }//else - propertyIsVersionProperty
                // Advancing last keeps key() and value() on the same entry for this pass.
                mapIterator.advance();
            }//while(itemPropertyIterator.hasNext())

            // check is still true here only when the loop ended without a failing break.
            return check;
        }//public static bool checkItemPropertyUsingWildCardSearch(

        /// <summary>
        /// Appends a type suffix chosen by the code that RepositoryReference.determineItemType
        /// returns for the thumbnail's profile, unless the uppercased name already contains that
        /// suffix. For code 1, "bracket" becomes "bracket.AD_PRT", while "Bracket.ad_prt" is left
        /// as it is. Codes that are not listed leave the name unchanged. Returns null for a null
        /// item or a null or empty name.
        /// </summary>
        private static String addExtensionToNativeItem(ItemThumbnail item, String input)
        {
            if ((item == null) || (input == null) || (input.Length <= 0))
                return null;

            String result = input;
            int profile = RepositoryReference.determineItemType(item.getProfile());
            switch (profile)
            {
                case 2:
                    // LastIndexOf only tests for presence here, so a name that contains the suffix
                    // anywhere, not only at its end, is left unchanged.
                    if (input.ToUpper().LastIndexOf(".AD_ASM") == -1)
                    {
                        result = input + ".AD_ASM";
                    }
                    break;
                case 6:
                    if (input.ToUpper().LastIndexOf(".AD_BOM") == -1)
                    {
                        result = input + ".AD_BOM";
                    }
                    break;
                case 3:
                    if (input.ToUpper().LastIndexOf(".AD_DRW") == -1)
                    {
                        result = input + ".AD_DRW";
                    }
                    break;
                case 1:
                    if (input.ToUpper().LastIndexOf(".AD_PRT") == -1)
                    {
                        result = input + ".AD_PRT";
                    }
                    break;
                case 7:
                    if (input.ToUpper().LastIndexOf(".AD_SMP") == -1)
                    {
                        result = input + ".AD_SMP";
                    }
                    break;
                case 9:
                    if (input.ToUpper().LastIndexOf(".AD_SCF") == -1)
                    {
                        result = input + ".AD_SCF";
                    }
                    break;
                case 4:
                    if (input.ToUpper().LastIndexOf(".AD_SYM") == -1)
                    {
                        result = input + ".AD_SYM";
                    }
                    break;
                case 8:
                    if (input.ToUpper().LastIndexOf(".AD_PCF") == -1)
                    {
                        result = input + ".AD_PCF";
                    }
                    break;
            }

            return result;
        }


        /// <summary>
        /// Returns a new sequence of the versions whose string value for key matches the holder's
        /// pieces and flags, keeping their order. Versions without the property are skipped. An
        /// empty result makes every caller reject the item.
        /// </summary>
        private static Sequence doWildCardSearchOnVersions(String key,
            Sequence versions, WildCardSearchParametersHolder wildCardSearchParamsHolder)
        {
            Sequence foundVersions = new Array();
            ForwardIterator versionIterator = versions.start();
            while(!versionIterator.atEnd())
            {
                StoreProperty propVal = null;
                // nextElement advances the iterator before the property check, so the continue
                // below cannot revisit the same version.
                StoreVersion version = (StoreVersion)versionIterator.nextElement();
                propVal = version.getProperty(key);
                Object o = null;
                if(propVal == null)
                {
                    continue;
                }

                o = propVal.getValue();                
                if((o != null) && (o is String)
                    && checkItemPropertyUsingWildCardSearch((String)o, 
                        wildCardSearchParamsHolder.subStringsForSearch, 
                        wildCardSearchParamsHolder.searchStartsWithWildCard,
                        wildCardSearchParamsHolder.searchEndsWithWildCard))
                {
                    foundVersions.pushBack(version);
                }
            }//while(versionIterator.hasNext())

            return foundVersions;
        }//private static Sequence doWildCardSearchOnVersions(Sequence versions,

        //This method checks whether the given property satisfies the given wild card search criteria
        public static bool checkItemPropertyUsingWildCardSearch(String propertyValue, 
            Sequence searchStrings,                             
            bool searchStartsWithWildCard, bool searchEndsWithWildCard)
        {
            // Matching ignores case and looks only at first occurrences. Every piece must occur in
            // the value; the first piece must start the value unless the pattern began with a
            // wildcard, and the last piece must end it unless the pattern ended with one. With
            // pieces ["ab","cd"] and no flags, "abXcd" passes, but "xab cd" fails because "ab" is
            // found at index 1. A null or empty value, or an empty piece list, returns false.
            if((propertyValue == null) || (propertyValue.Length <= 0) 
                || (searchStrings == null) || (searchStrings.size() <= 0))
            {
                return false;
            }

            bool searchResult = true;
            int index = 0;
            ForwardIterator iter = searchStrings.start();
            while(!iter.atEnd())
            {
                String searchStr = (String)iter.nextElement();
                // Empty pieces are skipped without advancing index, which counts only the pieces
                // actually tested.
                if((searchStr == null) || (searchStr.Length <= 0))
                    continue;

                int Position = -1;
                if ((Position = (propertyValue.ToLower()).IndexOf(searchStr.ToLower())) != -1)
                {
                    if (!searchStartsWithWildCard)
                    {
                        if((index == 0) && (Position != 0))
                        {
                            searchResult = false;
                            break;
                        }
                    }

                    if (!searchEndsWithWildCard)
                    {
                        // The last piece must appear at the end of the value, wherever else it
                        // may also occur.
                        if ((index == (searchStrings.size()-1)) && 
                            !(propertyValue.ToLower()).EndsWith(searchStr.ToLower()))
                        {
                            searchResult = false;
                            break;
                        }
                    }
                }
                else
                {
                    // A piece missing from the value fails the whole match.
                    searchResult = false;
                    break;
                }

                index++;
            }//while(iter.next())

            return searchResult;
        }//public static bool checkItemPropertyUsingWildCardSearch(String propertyValue, 

        /// <summary>
        /// Applies word criteria on text properties to every item. Null or empty items or criteria
        /// give a new empty sequence. When no text-property criterion is free of "*", the input
        /// sequence itself comes back unfiltered, because checkItemForTextProperties ignores
        /// criteria with "*". Otherwise, only items with a thumbnail that pass
        /// checkItemForTextProperties are kept, each with its narrowed versions.
        /// </summary>
        public static Sequence searchItemsForTextProperties(Sequence itemsToSearch, 
            Sequence searchCriteria, bool currentVersionOnly, Repository repository)
        {
            Sequence searchResult = new Array();
            if((itemsToSearch != null) && (itemsToSearch.size() > 0)
                && (searchCriteria != null) && (searchCriteria.size() > 0))
            {
                bool processRequest = false;
                // Entries must be com.renvonix.utils.NameValuePair, and text keys must carry a
                // String value, because the value is cast and searched for "*".
                for (int index = 0; index < searchCriteria.size(); index++)
                {
                    com.renvonix.utils.NameValuePair searchInfo = (com.renvonix.utils.NameValuePair)searchCriteria.at(index);
                    String key = searchInfo.getName();
                    if (checkIfPropertyIsTextProperty(key))
                    {
                        String criterion = (String)searchInfo.getValue();
                        if (criterion.IndexOf("*") == -1)
                        {
                            //The only reason to proceed with this request is to filter text properties otherwise no point.
                            //Any other criteria and the files in the repository to search from are already determined.
                            processRequest = true;
                            break;
                        }
                    }
                }//for(int index = 0; 

                //neither of the given criteria can be used on the text properties
                if (processRequest == false)
                {
                    // The caller gets back the same sequence object, not a filtered copy.
                    return itemsToSearch;
                }

                ForwardIterator itemIterator = itemsToSearch.start();
                while (!itemIterator.atEnd())
                {
                    Pair o = (Pair)itemIterator.nextElement();
                    Pair repoItem = (Pair)o.first;
                    ItemThumbnail item = (ItemThumbnail)repoItem.first;
                    Sequence versions = (Sequence)repoItem.second;
                    StoreItem storeItem = (StoreItem)o.second;

                    Sequence[] filteredVersions = new Sequence[] { versions };
                    // A null thumbnail drops the item before any property is read.
                    if (item != null && checkItemForTextProperties(item, storeItem, searchCriteria, currentVersionOnly, repository, filteredVersions))
                    {
                        searchResult.pushBack(new Pair(new Pair(item, filteredVersions[0]), storeItem));
                    }
                }//while(itemIterator != null 
            }//if(itemsToSearch != null && itemsToSearch.size() > 0

            return searchResult;
        }//public static Sequence searchItemsForTextProperties(

        /// <summary>
        /// Returns true when every applicable criterion holds; a criterion applies when its key is
        /// a text property and its value is non-empty and has no "*". Other criteria are ignored.
        /// Item-level keys, and every key under currentVersionOnly, are checked on one value.
        /// Otherwise, version keys narrow filteredVersions[0] through checkVersionsForProperty,
        /// each key working on what the previous one left.
        /// </summary>
        public static bool checkItemForTextProperties(ItemThumbnail item, StoreItem storeItem, 
            Sequence searchCriteria, bool currentVersionOnly, Repository repository,
            Sequence[] filteredVersions)
        {
            // An item with no versions fails even when no criterion applies to it.
            if((filteredVersions[0] == null) || (filteredVersions[0].size() <= 0))
            {
                return false;
            }

            ForwardIterator criteriaIterator = searchCriteria.start();
            while (!criteriaIterator.atEnd())
            {
                com.renvonix.utils.NameValuePair searchInfo = (com.renvonix.utils.NameValuePair)criteriaIterator.nextElement();
                String key = searchInfo.getName();
                if (!checkIfPropertyIsTextProperty(key))
                {
                    continue;
                }

                String searchWords = (String)searchInfo.getValue();

                // A null or empty key or value, or a value containing "*", makes the criterion not
                // apply here.
                if ((key != null) && (searchWords != null) 
                    && (key.Length > 0) && (searchWords.Length > 0) 
                    && (!(searchWords.IndexOf("*") > -1)))
                {
                    bool propertyIsVersionProperty = isVersionProperty(storeItem, key);

                    //If currentVersionOnly is false then version related properties are checked on all filtered versions.
                    if (currentVersionOnly || !propertyIsVersionProperty)
                    {
                        //get the latest version of this item                        
                        StoreVersion currentVersion = null;                                                                    
                        // The current version is looked up again for each criterion, because an
                        // earlier version filter may have removed the active version.
                        currentVersion = isCurrentVersionAvailable(storeItem, filteredVersions[0]);
                        if (currentVersion == null)
                        {
                            if (currentVersionOnly)
                            {
                                return false;
                            }
                        }

                        Object propertyValue = null;
                        StoreProperty propVal = null;                    
                        if (propertyIsVersionProperty)
                        {
                            propVal = currentVersion.getProperty(key);
                        }
                        else
                        {
                            propVal = storeItem.getProperty(key);
                        }

                        if (propVal != null)
                        {
                            // __ItemName is checked as a single string with its type suffix added.
                            // A search word such as "ad_prt" can therefore match it once
                            // "bracket.AD_PRT" is split at the '.'.
                            if (System.String.Compare(key, "__ItemName") == 0)
                            {
                                propertyValue = (String)propVal.getValue();
                                propertyValue = addExtensionToNativeItem(item, (String)propertyValue);
                            }
                            else
                            {
                                // getValues may give a String or a Sequence of Strings.
                                // checkTextPropertyValueForCriteria accepts either and fails
                                // anything else.
                                propertyValue = propVal.getValues();
                            }
                        }                                        

                        if (propertyValue != null)
                        {
                            if (!checkTextPropertyValueForCriteria(propertyValue, searchWords))
                            {
                                return false;
                            }

                            // Under currentVersionOnly, a match reduces the carried versions to
                            // the current one.
                            if (currentVersionOnly)
                            {
                                filteredVersions[0] = new Array();
                                filteredVersions[0].pushBack(currentVersion);
                            }
                        }
                        else
                        {
                            // No value at the chosen level fails the item.
                            return false;
                        }
                    }
                    else
                    {
                        //check other versions
                        if ((filteredVersions[0] == null) || (filteredVersions[0].size() <= 0))
                        {
                            return false;
                        }

                        // A version keeps its place only if its own value for key contains all the
                        // search words.
                        filteredVersions[0] = checkVersionsForProperty(filteredVersions[0], key, searchWords, repository);
                        if ((filteredVersions[0] == null) || (filteredVersions[0].size() <= 0))
                        {
                            return false;
                        }
                    }
                }//if
            }//while(criteriaIterator.hasNext())

            return true;
        }//public static bool checkItemForTextProperties(

        /// <summary>
        /// True when at least one string in propertyValue contains every search word as a whole
        /// word. Case is ignored because both sides are lowercased during splitting. "Main Bracket"
        /// becomes ["main","bracket"]: the value "bracket, main (rev)" splits to
        /// ["bracket","main","rev"] and matches, while "brackets main" does not contain the element
        /// "bracket". Search text made only of delimiters, an empty value sequence, or a value that
        /// is neither String nor Sequence gives false.
        /// </summary>
        private static bool checkTextPropertyValueForCriteria(Object propertyValue, String searchWords)
        {
            if (propertyValue == null)
                return false;

            bool result = false;
            Sequence searchWordsSeq = new Array();
            searchWordsSeq = separateWordsByDelimiter(searchWords, SEARCH_WORDS_DELIMITERS);
            if (searchWordsSeq.size() > 0)
            {
                Sequence propertyValues = new Array();
                if (propertyValue is String)
                {
                    propertyValues.pushBack(propertyValue);
                }
                else if (propertyValue is Sequence)
                {
                    // A Sequence value is used as it is, and each element is cast to String below.
                    propertyValues = (Sequence)propertyValue;
                }
                else
                {
                    return false;
                }

                if (propertyValues.size() <= 0)
                {
                    return false;
                }

                ForwardIterator propertyValueEnumerator = propertyValues.start();
                while (!propertyValueEnumerator.atEnd())
                {
                    String propertyValueElement = (String)propertyValueEnumerator.nextElement();
                    Sequence propertyValueWords = separateWordsByDelimiter(propertyValueElement, SEARCH_WORDS_DELIMITERS);
                    // Elements that split into no words are skipped instead of failing the search.
                    if ((propertyValueWords != null) && (propertyValueWords.size() > 0))
                    {
                        bool found = true;
                        ForwardIterator searchWordsEnumerator = searchWordsSeq.start();
                        while (!searchWordsEnumerator.atEnd())
                        {
                            String searchWord = (String)searchWordsEnumerator.nextElement();
                            if ((searchWord != null) && (searchWord.Length > 0))
                            {
                                // Each search word must be an element of this value's word
                                // sequence, not merely a substring of one of its words.
                                if (!propertyValueWords.contains(searchWord))
                                {
                                    found = false;
                                    break;
                                }
                            }
                        }
                        // One matching element is enough, so the remaining elements are not
                        // examined.
                        if (found)
                        {
                            result = true;
                            break;
                        }
                    }
                }//while(propertyValueEnumerator.hasMoreElements())
            }//if(searchWordsSeq.size() > 0

            return result;
        }//private static bool checkTextPropertyValueForCriteria(Object propertyValue, String searchWords)


        //This function will separate the given string into parts that are separated by the given set of characters.
        private static Sequence separateWordsByDelimiter(String words, String delimeters)
        {
            // Lowercases the input and repeatedly cuts it at the earliest delimiter, keeping the
            // trimmed, non-empty text before each cut. "A b.C" gives ["a","b","c"], and ".a..b "
            // gives ["a","b"] because empty pieces are dropped. Null or empty input gives an empty
            // sequence, and null or empty delimiters give null.
            if ((delimeters == null) || (delimeters.Length <= 0))
            {
                return null;
            }

            int startIndex = -1;
            // index never changes from -1, so index + 1 is always 0 and each word is taken from
            // the start of what remains.
            int index = startIndex;

            Sequence searchWords = new Array();
            if (words != null && words.Length > 0)
            {
                String input = words.ToLower();
                do
                {
                    startIndex = -1;
                    int len = input.ToCharArray().Length;
                    // len + 1 is a sentinel larger than any index and means no delimiter was
                    // found.
                    int Position = len + 1;
                    // Every delimiter character is searched for in the whole remaining input, and
                    // the smallest index wins. This costs one scan per delimiter for each word.
                    for (int i = 0; i < delimeters.Length; i++)
                    {
                        startIndex = input.IndexOf(delimeters[i]);
                        if (startIndex != -1)
                        {
                            Position = ((startIndex < Position) ? startIndex : Position);
                        }
                    }//for(int i = 0;

                    startIndex = (Position != (len + 1)) ? Position : -1;

                    String searchWord = null;
                    if (startIndex != -1)
                    {
                        searchWord = input.Substring(index + 1, startIndex-(index + 1)).Trim();
                    }
                    else
                    {
                        searchWord = input.Substring(index + 1).Trim();
                    }

                    if ((searchWord != null) && (searchWord.Length > 0))
                    {
                        searchWords.pushBack(searchWord);
                    }

                    // With no delimiter found, startIndex is -1, so this keeps the input as it is
                    // and the loop condition ends the loop.
                    input = input.Substring(startIndex + 1);
                } while (startIndex != -1);
            }//if(words != null && words.length() > 0

            return searchWords;
        }//private static Sequence separateWordsByDelimiter(String words, String delimeters)

        /// <summary>
        /// Applies time and size bounds to every item. Returns the input sequence itself when no
        /// criterion name is in additionalPropertiesList. Otherwise, keeps the items that pass
        /// checkItemForSecondaryCriteria, each with its narrowed versions. An exception, such as a
        /// failed cast of a criterion value, is shown in a message box, and the items kept so far
        /// are returned.
        /// </summary>
        public static Sequence searchItemsForAdditionalSearchParameters(
            Sequence secondarySearchCriteria, Sequence items,
            bool currentVersionOnly, Repository repository)
        {
            Sequence searchResult = new Array();
            try
            {
                bool processRequest = false;
                // Only the names are checked here; values are read and cast later, once per item.
                for (int index = 0; index < secondarySearchCriteria.size(); index++)
                {
                    com.renvonix.utils.NameValuePair searchInfo = (com.renvonix.utils.NameValuePair)secondarySearchCriteria.at(index);
                    String key = searchInfo.getName();
                    if (additionalPropertiesList.contains(key))
                    {
                        processRequest = true;
                        break;
                    }
                }

                //none of the search criteria can be used on additional properties
                if (processRequest == false)
                {
                    // The same sequence object as the input, not a filtered copy.
                    return items;
                }

                ForwardIterator itemIterator = items.start();
                while (!itemIterator.atEnd())
                {
                    Pair o = (Pair)itemIterator.nextElement();
                    Pair repoItem = (Pair)o.first;
                    ItemThumbnail item = (ItemThumbnail)repoItem.first;
                    Sequence versions = (Sequence)repoItem.second;
                    StoreItem storeItem = (StoreItem)o.second;

                    Sequence[] filteredVersions = new Sequence[] { versions };
                    if (checkItemForSecondaryCriteria(
                        secondarySearchCriteria, item, storeItem, currentVersionOnly, repository, filteredVersions))
                    {
                        searchResult.pushBack(new Pair(new Pair(item, filteredVersions[0]), storeItem));
                    }
                }//while(itemIterator.hasMoreElements()
            }
            catch (System.Exception e)
            {
                // The error is shown to the user with com.ms.wfc.ui.MessageBox, and the method
                // still returns normally.
                com.ms.wfc.ui.MessageBox.show(e.Message);
            }
            return searchResult;
        }//public static Sequence searchItemsForAdditionalSearchParameters(
        
        /// <summary>
        /// Collects the bounds from the criteria, then applies the creation, last-accessed,
        /// last-modified and lock-date ranges, and finally the size bounds, in that order. Each
        /// group narrows filteredVersions[0] for the next one. Groups whose bounds are unset are
        /// skipped, so with no recognised criteria the item passes with its versions unchanged.
        /// Time ranges include both ends and are compared by calendar day only, as compareDates
        /// does.
        /// </summary>
        public static bool checkItemForSecondaryCriteria(
            Sequence secondarySearchCriteria, ItemThumbnail item,            
            StoreItem storeItem,
            bool currentVersionOnly, Repository repository,
            Sequence[] filteredVersions)
        {
            // A null bound leaves that side of the range open. A group runs when at least one of
            // its two bounds is set.
            Time createdAfterTime = null;
            Time createdBeforeTime = null;
            Time lastAccessedAfterTime = null;
            Time lastAccessedBeforeTime = null;
            Time lastModifiedAfterTime = null;
            Time lastModifiedBeforeTime = null;
            Time checkedOutAfterTime = null;
            Time checkedOutBeforeTime = null;
            Double sizeGreaterThanOrEqualTo = null;
            Double sizeLessThan = null;

            ForwardIterator secondaySearchIterator = secondarySearchCriteria.start();
            while (!secondaySearchIterator.atEnd())
            {
                com.renvonix.utils.NameValuePair searchInfo = (com.renvonix.utils.NameValuePair)secondaySearchIterator.nextElement();
                // Names are compared case-sensitively. A repeated name overwrites the earlier
                // bound, and unknown names are ignored.
                if (System.String.Compare(searchInfo.getName(), "ITEM_CREATION_TIME_FROM") == 0)
                {
                    // Time bounds must arrive as com.renvonix.utils.SerializableTime and size
                    // bounds as Double. Any other type throws InvalidCastException out of this
                    // method.
                    createdAfterTime = ((com.renvonix.utils.SerializableTime)searchInfo.getValue()).getTime();
                }
                else if (System.String.Compare(searchInfo.getName(), "ITEM_CREATION_TIME_TO") == 0)
                {
                    createdBeforeTime = ((com.renvonix.utils.SerializableTime)searchInfo.getValue()).getTime();
                }
                else if (System.String.Compare(searchInfo.getName(), "ITEM_LAST_ACCESSED_TIME_FROM") == 0)
                {
                    lastAccessedAfterTime = ((com.renvonix.utils.SerializableTime)searchInfo.getValue()).getTime();
                }
                else if (System.String.Compare(searchInfo.getName(), "ITEM_LAST_ACCESSED_TIME_TO") == 0)
                {
                    lastAccessedBeforeTime = ((com.renvonix.utils.SerializableTime)searchInfo.getValue()).getTime();
                }
                else if (System.String.Compare(searchInfo.getName(), "ITEM_LAST_MODIFIED_TIME_FROM") == 0)
                {
                    lastModifiedAfterTime = ((com.renvonix.utils.SerializableTime)searchInfo.getValue()).getTime();
                }
                else if (System.String.Compare(searchInfo.getName(), "ITEM_LAST_MODIFIED_TIME_TO") == 0)
                {
                    lastModifiedBeforeTime = ((com.renvonix.utils.SerializableTime)searchInfo.getValue()).getTime();
                }
                else if (System.String.Compare(searchInfo.getName(), "ITEM_CHECKED_OUT_TIME_FROM") == 0)
                {
                    checkedOutAfterTime = ((com.renvonix.utils.SerializableTime)searchInfo.getValue()).getTime();
                }
                else if (System.String.Compare(searchInfo.getName(), "ITEM_CHECKED_OUT_TIME_TO") == 0)
                {
                    checkedOutBeforeTime = ((com.renvonix.utils.SerializableTime)searchInfo.getValue()).getTime();
                }
                else if (System.String.Compare(searchInfo.getName(), "ITEM_SIZE_GREATER_THAN_EQUAL_TO") == 0)
                {
                    sizeGreaterThanOrEqualTo = (Double)searchInfo.getValue();
                }
                else if (System.String.Compare(searchInfo.getName(), "ITEM_SIZE_LESS_THAN") == 0)
                {
                    sizeLessThan = (Double)searchInfo.getValue();
                }
            }//while(secondarySearchIterator.hasNext())

            //check for creation time
            if ((createdAfterTime != null) || (createdBeforeTime != null))
            {
                // On the version path, checkVersionsForProperty reads each version's
                // Version_Timestamp for this key.
                String key = "Creation_Time";
                bool creationTimeBelongsToVersion = isVersionProperty(storeItem, key);
                //If currentVersionOnly is false then version related properties are checked on all filtered versions.
                if (!currentVersionOnly && creationTimeBelongsToVersion)
                {
                    //check other versions
                    if ((filteredVersions[0] == null) || (filteredVersions[0].size() <= 0))
                    {
                        return false;
                    }

                    filteredVersions[0] = checkVersionsForProperty(filteredVersions[0], key,
                        new Pair(createdAfterTime, createdBeforeTime), repository);
                    if ((filteredVersions[0] == null) || (filteredVersions[0].size() <= 0))
                    {
                        return false;
                    }
                }
                else
                {
                    //get the latest version of this item                        
                    StoreVersion currentVersion = null;                                        
                    currentVersion = isCurrentVersionAvailable(storeItem, filteredVersions[0]);
                    // Unlike the later time groups, a missing current version fails here only
                    // under currentVersionOnly. An item-level Creation_Time is then read from the
                    // StoreItem.
                    if (currentVersion == null)
                    {
                        if (currentVersionOnly)
                        {
                            return false;
                        }
                    }

                    StoreProperty propVal = null;
                    String creationTime = null;
                    if (creationTimeBelongsToVersion)
                    {
                        propVal = currentVersion.getProperty(key);
                    }
                    else
                    {
                        propVal = storeItem.getProperty(key);
                    }
                    creationTime = (propVal == null) ? null : propVal.getValue() as String;

                    if (creationTime != null)
                    {
                        // The stored time is a string, parsed by the java.util.Date(String)
                        // constructor.
                        java.util.Date dateOfCreation = new java.util.Date(creationTime);
                        if (!checkTimeIsInRange(dateOfCreation, createdAfterTime, createdBeforeTime))
                        {
                            return false;
                        }

                        // Under currentVersionOnly, only the current version is carried forward to
                        // the later groups.
                        if (currentVersionOnly)
                        {
                            filteredVersions[0] = new Array();
                            filteredVersions[0].pushBack(currentVersion);
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }//if(createdAfterTime != null || createdBeforeTime != null)

            //check for last accessed time
            if ((lastAccessedAfterTime != null) || (lastAccessedBeforeTime != null))
            {
                // Same pattern as the creation group, except that a missing current version always
                // fails the item, even for an item-level value.
                String key = "Last_Accessed_Time";
                bool lastAccessTimeBelongsToVersion = isVersionProperty(storeItem, key);                
                //If currentVersionOnly is false then version related properties are checked on all filtered versions.
                if (!currentVersionOnly && lastAccessTimeBelongsToVersion)
                {
                    //check other versions
                    if ((filteredVersions[0] == null) || (filteredVersions[0].size() <= 0))
                    {
                        return false;
                    }

                    filteredVersions[0] = checkVersionsForProperty(filteredVersions[0], key,
                        new Pair(lastAccessedAfterTime, lastAccessedBeforeTime), repository);
                    if ((filteredVersions[0] == null) || (filteredVersions[0].size() <= 0))
                    {
                        return false;
                    }
                }
                else
                {
                    //get the latest version of this item                        
                    StoreVersion currentVersion = null;                    
                    currentVersion = isCurrentVersionAvailable(storeItem, filteredVersions[0]);
                    if (currentVersion == null)
                    {
                        return false;
                    }

                    StoreProperty propVal = null;
                    String lastAccessedTime = null;
                    if (lastAccessTimeBelongsToVersion)
                    {
                        propVal = currentVersion.getProperty(key);
                    }
                    else
                    {
                        propVal = storeItem.getProperty(key);
                    }
                    lastAccessedTime = (propVal == null) ? null : propVal.getValue() as String;

                    if (lastAccessedTime != null)
                    {
                        java.util.Date lastAccessed = new java.util.Date(lastAccessedTime);
                        if (!checkTimeIsInRange(lastAccessed, lastAccessedAfterTime, lastAccessedBeforeTime))
                        {
                            return false;
                        }

                        if (currentVersionOnly)
                        {
                            filteredVersions[0] = new Array();
                            filteredVersions[0].pushBack(currentVersion);
                        }
                    }
                    else
                    {
                        return false;
                    }

                }//if - (!currentVersionOnly && lastAccessTimeBelongsToVersion
            }//if(lastAccessedAfterTime != null || lastAccessedBeforeTime != null)

            //check for last modified time
            if ((lastModifiedAfterTime != null) || (lastModifiedBeforeTime != null))
            {
                // On the current-version path, Last_Modification_Time is read from the current
                // version or the StoreItem, and a missing current version fails the item.
                String key = "Last_Modification_Time";
                bool lastModifiedTimeBelongsToVersion = isVersionProperty(storeItem, key);                
                //If currentVersionOnly is false then version related properties are checked on all filtered versions.
                if (!currentVersionOnly && lastModifiedTimeBelongsToVersion)
                {
                    //check other versions
                    if ((filteredVersions[0] == null) || (filteredVersions[0].size() <= 0))
                    {
                        return false;
                    }

                    filteredVersions[0] = checkVersionsForProperty(filteredVersions[0], "Last_Accessed_Time",
                        new Pair(lastModifiedAfterTime, lastModifiedBeforeTime), repository);
                    if ((filteredVersions[0] == null) || (filteredVersions[0].size() <= 0))
                    {
                        return false;
                    }
                }
                else
                {
                    //get the latest version of this item
                    StoreVersion currentVersion = null;
                    currentVersion = isCurrentVersionAvailable(storeItem, filteredVersions[0]);
                    if (currentVersion == null)
                    {
                        return false;
                    }                    
                    
                    StoreProperty propVal = null;
                    String lastModifiedTime = null;
                    if (lastModifiedTimeBelongsToVersion)
                    {
                        propVal = currentVersion.getProperty(key);
                    }
                    else
                    {
                        propVal = storeItem.getProperty(key);
                    }
                    lastModifiedTime = (propVal == null) ? null : propVal.getValue() as String;
                    
                    if (lastModifiedTime != null)
                    {
                        java.util.Date lastModified = new java.util.Date(lastModifiedTime);
                        if (!checkTimeIsInRange(lastModified, lastModifiedAfterTime, lastModifiedBeforeTime))
                        {
                            return false;
                        }

                        if (currentVersionOnly)
                        {
                            filteredVersions[0] = new Array();
                            filteredVersions[0].pushBack(currentVersion);
                        }
                    }
                    else
                    {
                        return false;
                    }
                }//if - (!currentVersionOnly && lastModifiedTimeBelongsToVersion)
            }//if(lastModifiedAfterTime != null || lastModifiedBeforeTime != null)

            //check for checked out time
            if ((checkedOutAfterTime != null) || (checkedOutBeforeTime != null))
            {
                // Checked-out bounds are applied to the LockDate property, with the same
                // current-version rule as the last-accessed group.
                String key = "LockDate";
                bool checkedOutTimeBelongsToVersion = isVersionProperty(storeItem, key);
                //If currentVersionOnly is false then version related properties are checked on all filtered versions.
                if (!currentVersionOnly && checkedOutTimeBelongsToVersion)
                {
                    //check other versions
                    if ((filteredVersions[0] == null) || (filteredVersions[0].size() <= 0))
                    {
                        return false;
                    }

                    filteredVersions[0] = checkVersionsForProperty(filteredVersions[0], key,
                        new Pair(checkedOutAfterTime, checkedOutBeforeTime), repository);
                    if ((filteredVersions[0] == null) || (filteredVersions[0].size() <= 0))
                    {
                        return false;
                    }
                }
                else
                {
                    //get the latest version of this item
                    StoreVersion currentVersion = null;
                    currentVersion = isCurrentVersionAvailable(storeItem, filteredVersions[0]);
                    if (currentVersion == null)
                    {
                        return false;
                    }
                    
                    StoreProperty propVal = null;
                    String lockDate = null;
                    if (checkedOutTimeBelongsToVersion)
                    {
                        propVal = currentVersion.getProperty(key);
                    }
                    else
                    {
                        propVal = storeItem.getProperty(key);
                    }                    
                    lockDate = (propVal == null) ? null : propVal.getValue() as String;
                    
                    if (lockDate != null)
                    {
                        java.util.Date dateOfCreation = new java.util.Date(lockDate);
                        if (!checkTimeIsInRange(dateOfCreation, checkedOutAfterTime, checkedOutBeforeTime))
                        {
                            return false;
                        }

                        if (currentVersionOnly)
                        {
                            filteredVersions[0] = new Array();
                            filteredVersions[0].pushBack(currentVersion);
                        }
                    }
                    else
                    {
                        return false;
                    }
                }//if - (!currentVersionOnly && checkedOutTimeBelongsToVersion)
            }//if(checkedOutAfterTime != null || checkedOutBeforeTime != null)

            // Sizes are read only from versions, never from the StoreItem.
            if (sizeLessThan != null || sizeGreaterThanOrEqualTo != null)
            {
                if (currentVersionOnly)
                {
                    //get the latest version of this item
                    StoreVersion currentVersion = null;
                    currentVersion = isCurrentVersionAvailable(storeItem, filteredVersions[0]);
                    if (currentVersion == null)
                    {
                        return false;
                    }

                    //set filter version
                    String sizeStr = (String)currentVersion.getProperty("TotalSize").getValue();
                    Double size = Double.valueOf(sizeStr);
                    if ((sizeGreaterThanOrEqualTo != null) && (size.doubleValue() < sizeGreaterThanOrEqualTo.doubleValue()))
                        return false;

                    if ((sizeLessThan != null) && (size.doubleValue() > sizeLessThan.doubleValue()))
                        return false;

                    if (currentVersionOnly)
                    {
                        filteredVersions[0] = new Array();
                        filteredVersions[0].pushBack(currentVersion);
                    }
                }
                else
                {
                    // On this path the lower bound is inclusive and the upper bound exclusive,
                    // following checkVersionsForProperty. With bounds 100 and 200, sizes 100 and
                    // 199.5 pass, while 200 fails.
                    filteredVersions[0] = checkVersionsForProperty(filteredVersions[0], "TotalSize",
                        new Pair(sizeGreaterThanOrEqualTo, sizeLessThan), repository);
                    if ((filteredVersions[0] == null) || (filteredVersions[0].size() <= 0))
                    {
                        return false;
                    }
                }
            }//if(sizeLessThan != null || sizeGreaterThanOrEqualTo != null)

            return true;
        }//public static bool checkItemForSecondaryCriteria(

        /// <summary>
        /// Returns the entry of filteredVersions whose version number equals the item's active
        /// version number. Returns null when the item is null, the sequence is null or empty, or
        /// the active version was filtered out earlier.
        /// </summary>
        private static StoreVersion isCurrentVersionAvailable(StoreItem item, Sequence filteredVersions)
        {
            //get the latest version of this item
            StoreVersion currentVersion = null;
            if ((item != null) && (filteredVersions != null) && (filteredVersions.size() > 0))
            {
                // Versions are matched by number, so the active version counts only while it is
                // still in the sequence.
                int itemActiveVersion = item.getActiveVersionNumber();
                for (int index = 0; index < filteredVersions.size(); index++)
                {
                    StoreVersion versionObj = (StoreVersion)filteredVersions.at(index);
                    if ((versionObj != null) && 
                        (versionObj.getVersionReference().getVersionNumber() == itemActiveVersion))
                    {
                        currentVersion = versionObj;
                        break;
                    }
                }
            }
            return currentVersion;
        }//private static StoreVersion isCurrentVersionAvailable(StoreItem item, Sequence filteredVersions)

        /// <summary>
        /// Returns true whenever the StoreItem has no value for the key, so any key unknown at item
        /// level counts as a version property. The item must not be null.
        /// </summary>
        private static bool isVersionProperty(StoreItem item, String propertyKey)
        {
            Object propObj = null;
            propObj = item.getProperty(propertyKey);            
            return ((propObj == null) ? true : false);
        }//private static bool isVersionProperty(StoreItem item, String propertyKey)

        /// <summary>
        /// Both ends are included, at day granularity: a time on the same calendar day as from or
        /// to is in range. With both bounds null, every time is in range.
        /// </summary>
        private static bool checkTimeIsInRange(java.util.Date time, Time from, Time to)
        {
            if ((from == null) && (to == null))
            {
                return true;
            }

            bool inRange = true;
            if (from != null)
            {
                inRange = (compareDates(time, from) >= 0) ? true : false;
            }

            // The upper bound is tested only if the lower one passed.
            if (inRange && to != null)
            {
                inRange = (compareDates(time, to) <= 0) ? true : false;
            }

            return inRange;
        }//private static bool checkTimeIsInRange(java.util.Date time, Time from, Time to)

        //returns 0. If dates are equal
        //        +1, when date1 is after date2
        //        -1, when date2 is after date1
        private static int compareDates(java.util.Date date1, Time date2)
        {
            // java.util.Date reports a zero-based month and the year minus 1900, so date1 is
            // converted to day of month, month 1 to 12 and full year. These are compared field by
            // field with date2's getDay, getMonth and getYear, as Time returns them. Hours and
            // smaller units are ignored.
            int d1Day = date1.getDate();
            int d1Month = date1.getMonth()+1;
            int d1Year = date1.getYear()+1900;
            int d2Day = date2.getDay();
            int d2Month = date2.getMonth();
            int d2Year = date2.getYear();

            int retVal;
            // Year decides first, then month, then day. For example, the same year and month with
            // day 3 against day 7 gives -1.
            if(d1Year > d2Year)
            {
                retVal = 1;
            }
            else if(d2Year > d1Year)
            {
                retVal = -1;
            }
            else if(d1Month > d2Month)
            {
                retVal = 1;
            }
            else if(d2Month > d1Month)
            {
                retVal = -1;
            }
            else if(d1Day > d2Day)
            {
                retVal = 1;
            }            
            else if(d2Day > d1Day)
            {
                retVal = -1;
            }
            else
            {
                retVal = 0;
            }

            return retVal;
        }//private static int compareDates(java.util.Date date1, Time date2)

        /// <summary>
        /// True for keys that start with "Custom_Property_" (case-sensitive), or for non-empty keys
        /// listed in textPropertiesList.
        /// </summary>
        private static bool checkIfPropertyIsTextProperty(String propertyKey)
        {
            bool textProperty = false;
            if(System.String.Compare(propertyKey, 0, "Custom_Property_", 0, "Custom_Property_".Length, false) == 0)
            {
                textProperty = true;
            }
            else
            {
                if (propertyKey != null && propertyKey.Length > 0)
                {
                    textProperty = textPropertiesList.contains(propertyKey);
                }
            }

            return textProperty;
        }//private static bool checkIfPropertyIsTextProperty(String propertyKey)

        /// <summary>
        /// Returns a new sequence of the versions that pass one criterion, in their original order,
        /// with the test chosen by propertyKey. Time keys expect a Pair of Time bounds, and
        /// TotalSize a Pair of Double bounds (lower inclusive, upper exclusive, either may be
        /// null). Text keys expect a String of search words. Null versions, and any other key,
        /// produce no matches, so the caller then rejects the item.
        /// </summary>
        private static Sequence checkVersionsForProperty(Sequence versions, String propertyKey, 
            Object propertyValue, Repository repository)
        {
            Sequence result = new Array();
            
            ForwardIterator verIter = versions.start();
            while(!verIter.atEnd())
            {
                StoreVersion version = (StoreVersion)verIter.nextElement();
                bool verPassedFilter = false;
                if(version != null)
                {                    
                    //search dates from properties "creation_time", "last_accessed_time" "lockdate"
                    //search date range from version timestamp
                    if(System.String.Compare(propertyKey, "Creation_Time") == 0 
                        || System.String.Compare(propertyKey, "Last_Accessed_Time") == 0
                        || System.String.Compare(propertyKey, "LockDate") == 0
                        || System.String.Compare(propertyKey, "Version_Timestamp") == 0)
                    {
                        String timeStr = null;
                        StoreProperty propVal = null;
                        // A version's creation time is taken from its Version_Timestamp; the other
                        // time keys read the property of the same name.
                        if (System.String.Compare(propertyKey, "Creation_Time") == 0)                        
                        {
                            propVal = version.getProperty("Version_Timestamp");
                            timeStr = (propVal == null) ? null : (String)propVal.getValue();
                        }
                        else
                        {
                            propVal = version.getProperty(propertyKey);
                            timeStr = (propVal == null) ? null : (String)propVal.getValue();
                        }

                        if (timeStr != null)
                        {                            
                            java.util.Date creationTime = new java.util.Date(timeStr);
                            // propertyValue must be a Pair of Time here, and a null side leaves
                            // that end of the range open.
                            Time startDate = (Time)((Pair)propertyValue).first;
                            Time endDate = (Time)((Pair)propertyValue).second;
                            if (checkTimeIsInRange(creationTime, startDate, endDate))
                            {
                                verPassedFilter = true;                                     
                            }
                        }//timeStr != null                        
                        else
                        {
                            verPassedFilter = false;
                        }
                    }//creation_time or last_accessed_time
                    //search ranges:total_size
                    else if(System.String.Compare(propertyKey, "TotalSize") == 0)
                    {
                        StoreProperty propVal = null;
                        propVal = version.getProperty(propertyKey);
                        String sizeStr = null;
                        if (propVal != null)
                        {
                            sizeStr = (String)propVal.getValue();
                        }

                        if (sizeStr != null)
                        {                            
                            Double size = Double.valueOf(sizeStr);
                            Double startSize = (Double)((Pair)propertyValue).first;
                            Double endSize = (Double)((Pair)propertyValue).second;
                            // Starting from true means a Pair of two nulls accepts every version
                            // that has a size.
                            verPassedFilter = true;
                            if (startSize != null)
                            {
                                verPassedFilter = (size.doubleValue() >= startSize.doubleValue()) ? true : false;
                            }

                            if (endSize != null)
                            {
                                if (verPassedFilter)
                                {
                                    // The upper bound is strict: the size must be below endSize.
                                    verPassedFilter = (size.doubleValue() < endSize.doubleValue()) ? true : false;
                                }
                            }                            
                        }//sizeStr != null
                        else
                        {
                            verPassedFilter = false;
                        }
                    }
                    else if(checkIfPropertyIsTextProperty(propertyKey))
                    {                        
                        //search text property
                        if((propertyValue is String))
                        {
                            StoreProperty propVal = null;
                            propVal = version.getProperty(propertyKey);
                            Object propertyValues = null;
                            if (propVal != null)
                            {
                                // getValues may give a String or a Sequence of Strings, both of
                                // which checkTextPropertyValueForCriteria accepts. A non-String
                                // propertyValue leaves every version failing a text key.
                                propertyValues = propVal.getValues();
                            }                                                       
                            
                            if(propertyValues != null)
                            {                                
                                verPassedFilter = checkTextPropertyValueForCriteria(propertyValues, propertyValue.ToString());
                            }
                            else
                            {
                                verPassedFilter = false;
                            }
                        }                        
                    }//if(checkIfPropertyIsTextProperty(propertyKey))
                    else
                    {
                        // Keys that are neither time, size nor text properties never pass.
                        verPassedFilter = false;
                    }

                    if(verPassedFilter)
                    {
                        // Only passing versions are added, and their order is kept.
                        result.pushBack(version);
                    }                    
                }//if version != null
            }//while(verIter.hasMoreElements())

            return result;
        }//private static Sequence checkVersionsForProperty(Sequence versions, String propertyKey, Object propertyValue)
    }//class
}//namespace

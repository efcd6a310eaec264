/*
 * Marks a version in an item's history with a text label; addHistoryItem orders it ahead of that
 * version's other entries.
 */
using System;
using com.renvonix.admin;
using java.util;
using String = System.String;

namespace com.renvonix.repository
{
    public class LabelThumbnail : HistoryThumbnail
    {
        private String label;
        /// <summary>
        /// Fixes the remaining base arguments to null and two zero sizes; only the label text is
        /// added.
        /// </summary>
        public LabelThumbnail(int versionID, Date timestamp, BoundUser user, String label)
            : base(versionID, timestamp, user, null, 0L, 0L)
        {
            this.label = label;
        }

        public virtual String getLabel()
        {
            return label;
        }

        public override void dump()
        {
            base.dump();
            java.lang.System.@out.println(new java.lang.StringBuffer().append("LabelThumbnail:label=").append(label).ToString());
        }
    }
}

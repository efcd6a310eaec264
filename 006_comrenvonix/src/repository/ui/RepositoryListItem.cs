/*
 * Wraps a repository item thumbnail as a row in a multi-column list. setThumbnail copies the name,
 * lock user, lock time, size and a localized type label from the thumbnail into fields, then
 * setTextString turns them into the row's text and sub-item cells. compareTo orders two rows by a
 * column index using those cached fields, so sorting reflects each thumbnail as it was at its last
 * setThumbnail call.
 */
using System;

using com.ms.wfc.ui;

using com.renvonix.admin;
using com.renvonix.executive.locale;
using com.renvonix.repository;
using com.renvonix.ui;
using com.renvonix.utils;

namespace com.renvonix.repository.ui
{
/**
 * A RepositoryListItem is a ListItem whose graphical representation has been extended to display
 * information about repository items.
 */
public class RepositoryListItem : ListItem
{
   /// <summary>
   /// Source of the row; the fields below are copies taken from it by setThumbnail and change only
   /// when setThumbnail runs again.
   /// </summary>
   private ItemThumbnail thumbnail;
   private String itemName;
   private java.util.Date lockTimestamp;
   private BoundUser lockUser;
   private long sizeInBytes;
   private String itemType;

   public RepositoryListItem(ItemThumbnail thumbnail)
      {
      setThumbnail(thumbnail);
      }

   //----------------------------------------------------------------------

   public virtual int compareTo(
         RepositoryListItem listItem, int column)
      {
      // Column numbers follow the cell order built in setTextString: 0 name, 1 lock user, 2 lock
      // time, 3 size, 4 type.
      int result;

      if(column == 0)
         {
         // Both names are upper-cased, so the comparison ignores case.
         String thisItemName = itemName.ToUpper();
         String thatItemName = listItem.itemName.ToUpper();
         result = StringUtil.compare(thisItemName, thatItemName);
         }
      else if(column == 1)
         {
         // An unlocked item takes part in the comparison as the empty string.
         String thisLockedByUserString =
               ( lockUser == null
               ? ""
               : lockUser.toShortestString().ToUpper()
               );

         String thatLockedByUserString =
               ( listItem.lockUser == null
               ? ""
               : listItem.lockUser.toShortestString().ToUpper()
               );

         result = StringUtil.compare(thisLockedByUserString, thatLockedByUserString);
         }
      else if(column == 2)
         {
         // A missing timestamp counts as greater, so unlocked items follow locked ones in
         // ascending order; for example, this item unlocked and the other locked gives 1.
         if( (lockTimestamp == null) && (listItem.lockTimestamp == null) )
            {
            result = 0;
            }
         else if(lockTimestamp == null)
            {
            result = 1;
            }
         else if(listItem.lockTimestamp == null)
            {
            result = -1;
            }
         else if(lockTimestamp.before(listItem.lockTimestamp))
            {
            result = -1;
            }
         else if(lockTimestamp.after(listItem.lockTimestamp))
            {
            result = 1;
            }
         else
            {
            result = 0;
            }
         }
      else if(column == 3)
         {
         // Compares the raw byte count, not the KB text shown in the cell.
         if(sizeInBytes < listItem.sizeInBytes)
            {
            result = -1;
            }
         else if(sizeInBytes == listItem.sizeInBytes)
            {
            result = 0;
            }
         else
            {
            result = +1;
            }
         }
      else if(column == 4)
         {
         // Compares the localized label, so the order of types depends on the current locale
         // rather than on the numeric type code.
         String thisTypeString = itemType.ToUpper();
         String thatTypeString = listItem.itemType.ToUpper();
         result = StringUtil.compare(thisTypeString, thatTypeString);
         }
      else
         {
         // Any column outside 0 to 4 throws, passing the column number along with the error key.
         throw new RepositoryException(
               "ERR_REPO_INVALID_COLUMN_NUMBER",
               new java.lang.Integer(column)
               );
         }

      return result;
      }

   public virtual ItemThumbnail getObject()
      {
      return thumbnail;
      }

   public virtual void setThumbnail(ItemThumbnail thumbnail)
      {
      this.thumbnail = thumbnail;

      // compareTo and setTextString read these copies, which is why the constructor sets them
      // before anything else can use the row.
      itemName = thumbnail.getName();
      lockTimestamp = thumbnail.getLockTimestamp();
      lockUser = thumbnail.getLockUser();
      sizeInBytes = thumbnail.getTotalSizeInBytes();

      // Type codes 1 to 9 get their own labels; every other code, including 0, gets the
      // unknown-type label.
      switch(thumbnail.getItemType())
         {
         case 1:
            itemType = LString.getLocalizedString("FILETYPE_RENVONIX_DESIGN_PART");
            break;
         case 2:
            itemType = LString.getLocalizedString("FILETYPE_RENVONIX_DESIGN_ASSEMBLY");
            break;
         case 3:
            itemType = LString.getLocalizedString("FILETYPE_RENVONIX_DESIGN_DRAWING");
            break;
         case 4:
            itemType = LString.getLocalizedString("FILETYPE_RENVONIX_DESIGN_CUSTOM_SYMBOL");
            break;
         case 5:
            itemType = LString.getLocalizedString("FILETYPE_RENVONIX_DESIGN_DEPOSITED_FILE");
            break;
         case 6:
            itemType = LString.getLocalizedString("FILETYPE_RENVONIX_DESIGN_BILL_OF_MATERIALS");
            break;
         case 7:
            itemType = LString.getLocalizedString("FILETYPE_RENVONIX_DESIGN_SHEET_METAL_PART");
            break;
         case 8:
            itemType = LString.getLocalizedString("FILETYPE_RENVONIX_DESIGN_PART_FEATURE");
            break;
         case 9:
            itemType = LString.getLocalizedString("FILETYPE_RENVONIX_DESIGN_SHEET_METAL_FEATURE");
            break;
         default:
            itemType = LString.getLocalizedString("FILETYPE_UNKNOWN");
            break;
         }

      // Runs last because it reads every field assigned above.
      setTextString();
      }

   //----------------------------------------------------------------------

   private void setTextString()
      {
      com.ms.wfc.app.Time lockTime = null;

      // With no timestamp, lockTime stays null and the lock-time cell is left empty.
      if(lockTimestamp != null)
         {
         lockTime = TimeHelper.dateToTime(lockTimestamp);
         }

      // The order of this array fixes sub-item columns 1 to 4 and must match the column numbers in
      // compareTo.
      String[] strings = new String[]
         {
         lockUser               == null ? "" : lockUser.toShortestString(),
         lockTime               == null ? "" : lockTime.ToString(),
         ControlTextFormatter.getKBStringFromBytes(sizeInBytes),
         itemType,
         };

      // The item name is the row's main text, column 0.
      setText(itemName);
      setSubItems(strings);
      }
}
}

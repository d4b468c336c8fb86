/*
 * Exposes the reader's tag table or queue through one reader handle. inventory fills it, the count
 * and index methods read it, and popItem drains it. createTagHandler or select turn a TagItem into
 * a tag handler object. The count and item queries turn a nonzero native code into
 * UnexpectedReturnValueFromNativeMethodException, while inventory returns the raw code. The
 * index-based overloads first fetch the TagItem through tagItem, so a bad index fails there before
 * any handler is created.
 */
namespace NORTAVIO
{
    using NORTAVIO;
    using NORTAVIO.Internal;
    using NORTAVIO.TagHandler;
    using System;
    using System.Runtime.ConstrainedExecution;
    using System.Security.Permissions;

    public class Hm
    {
        private int readerHandle;

        internal Hm(int readerHandle)
        {
            this.readerHandle = readerHandle;
        }

        public int inventory(bool all, InventoryParam param)
        {
            // The param struct is passed by reference, so native code works on the caller's mode,
            // antennas, response time and transponder list directly.
            return NativeMethods.nortavio_hm_inventory(this.readerHandle, all, ref param.internalInventoryParam);
        }

        public int inventory(bool all)
        {
            InventoryParam param = new InventoryParam();
            return this.inventory(all, param);
        }

        /// <summary>
        /// With no arguments this runs with all set to true and an empty InventoryParam, that is
        /// mode 0 and no transponder list.
        /// </summary>
        public int inventory()
        {
            InventoryParam param = new InventoryParam();
            return this.inventory(true, param);
        }

        public ulong itemCount()
        {
            // The native count is pointer-sized and is widened to ulong, so callers get the same
            // type on 32- and 64-bit processes.
            UIntPtr itemCount = UIntPtr.Zero;
            int rc = NativeMethods.nortavio_hm_itemCount(this.readerHandle, out itemCount);
            if (rc != 0)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(rc, "nortavio_hm_itemCount");
            }
            return itemCount.ToUInt64();
        }

        public uint getTagHandlerType(ulong itemIndex)
        {
            uint type = 0;
            int rc = NativeMethods.nortavio_hm_getTagHandlerType(this.readerHandle, (UIntPtr)itemIndex, out type);
            if (rc != 0)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(rc, "nortavio_hm_getTagHandlerType");
            }
            return type;
        }

        public void clearQueue()
        {
            NativeMethods.nortavio_hm_clearQueue(this.readerHandle);
        }

        public void setQueueMaxItemCount(ulong max)
        {
            NativeMethods.nortavio_hm_setQueueMaxItemCount(this.readerHandle, (UIntPtr)max);
        }

        public ulong queueMaxItemCount()
        {
            UIntPtr itemCount = UIntPtr.Zero;
            int rc = NativeMethods.nortavio_hm_queueMaxItemCount(this.readerHandle, out itemCount);
            if (rc != 0)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(rc, "nortavio_hm_queueMaxItemCount");
            }
            return itemCount.ToUInt64();
        }

        public ulong queueItemCount()
        {
            UIntPtr itemCount = UIntPtr.Zero;
            int rc = NativeMethods.nortavio_hm_queueItemCount(this.readerHandle, out itemCount);
            if (rc != 0)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(rc, "nortavio_hm_queueItemCount");
            }
            return itemCount.ToUInt64();
        }

        public TagItem tagItem(ulong itemIndex)
        {
            TagItem item = new TagItem();
            int rc = NativeMethods.nortavio_hm_tagItem(this.readerHandle, (UIntPtr)itemIndex, ref item.internalTagItem);
            if (rc != 0)
            {
                // Only this code gets its own exception: an invalid index becomes
                // IndexOutOfRangeException naming the index. Every other nonzero code becomes the
                // generic wrapper exception.
                if (rc == -187)
                {
                    throw new IndexOutOfRangeException("Invalid index '" + itemIndex.ToString() + "'");
                }
                throw new UnexpectedReturnValueFromNativeMethodException(rc, "nortavio_hm_tagItem");
            }
            return item;
        }

        public NORTAVIO.TagHandler.ThBase createTagHandler(TagItem tagItem)
        {
            TagHandlerSafeHandle thSafeHandle;
            int rc = NativeMethods.nortavio_hm_createTagHandler(this.readerHandle, ref tagItem.internalTagItem, out thSafeHandle);
            if (rc != 0)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(rc, "nortavio_hm_createTagHandler");
            }
            // The native call only yields a safe handle; TagHandlerHelper turns it into the
            // returned ThBase object.
            return TagHandlerHelper.createTagHandler(thSafeHandle);
        }

        public NORTAVIO.TagHandler.ThBase createTagHandler(uint itemIndex)
        {
            TagItem tagItem = this.tagItem((ulong)itemIndex);
            return this.createTagHandler(tagItem);
        }

        /// <summary>
        /// tagDriver defaults to None. Unlike createTagHandler, this goes through the native select
        /// call, whose safe handle is then wrapped the same way by TagHandlerHelper.
        /// </summary>
        public NORTAVIO.TagHandler.ThBase select(TagItem tagItem, TagDriverForSelect tagDriver = TagDriverForSelect.None)
        {
            TagHandlerSafeHandle thSafeHandle;
            int rc = NativeMethods.nortavio_hm_select(this.readerHandle, ref tagItem.internalTagItem, tagDriver, out thSafeHandle);
            if (rc != 0)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(rc, "nortavio_hm_select");
            }
            return TagHandlerHelper.createTagHandler(thSafeHandle);
        }

        public NORTAVIO.TagHandler.ThBase select(uint itemIndex, TagDriverForSelect tagDriver = TagDriverForSelect.None)
        {
            TagItem tagItem = this.tagItem((ulong)itemIndex);
            return this.select(tagItem, tagDriver);
        }

        public NORTAVIO.TagHandler.ThBase createNonAddressedTagHandler(uint tagHandlerType)
        {
            TagHandlerSafeHandle thSafeHandle;
            int rc = NativeMethods.nortavio_hm_createNonAddressedTagHandler(this.readerHandle, tagHandlerType, out thSafeHandle);
            if (rc != 0)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(rc, "nortavio_hm_createNonAddressedTagHandler");
            }
            return TagHandlerHelper.createTagHandler(thSafeHandle);
        }

        public void setUsageMode(UsageMode mode)
        {
            int rc = NativeMethods.nortavio_hm_setUsageMode(this.readerHandle, mode);
            if (rc != 0)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(rc, "nortavio_hm_setUsageMode");
            }
        }

        public TagItem popItem()
        {
            TagItem item = new TagItem();
            int rc = NativeMethods.nortavio_hm_popItem(this.readerHandle, ref item.internalTagItem);
            // Negative codes are errors and zero means the queue was empty, which yields null. A
            // positive code means item was filled.
            if (rc < 0)
            {
                throw new UnexpectedReturnValueFromNativeMethodException(rc, "nortavio_hm_popItem");
            }
            if (rc == 0)
            {
                return null;
            }
            return item;
        }

        /// <summary>
        /// These numeric values are what setUsageMode hands to nortavio_hm_setUsageMode.
        /// </summary>
        public enum UsageMode
        {
            UseTable = 1,
            UseQueue = 2
        }
    }
}

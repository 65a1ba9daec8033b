/*
 * Event arguments carrying one ItemInfo, returned unchanged by GetItem.
 */
using System;

public sealed class ItemEventArgs : EventArgs {
    private ItemInfo item;

    public ItemEventArgs(ItemInfo item) {
        this.item = item;
    }

    public ItemInfo GetItem() {
        return item;
    }
}

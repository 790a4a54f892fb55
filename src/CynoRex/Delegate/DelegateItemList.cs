/*
 * Declares a callback type that takes one ItemList and returns nothing.
 */
using System;

namespace CynoRex.Delegate {
    public delegate void DelegateItemList(ItemList obj);
}

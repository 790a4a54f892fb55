using System;

namespace CynoRex.Delegate {
    public delegate void DelegateItemList(AldeNix obj);
}

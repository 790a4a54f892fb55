/*
 * Declares a callback type with no parameters and no return value.
 */
using System;

namespace CynoRex.Delegate {
    public delegate void DelegateVoid();
}

/*
 * Declares a callback type that takes one CurrencyObj and returns nothing.
 */
using System;

namespace CynoRex.Delegate {
    public delegate void DelegateCurrencyObj(CynoRex.Data.CurrencyObj obj);
}

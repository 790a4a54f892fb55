/*
 * Declares a callback type that takes one int and returns nothing.
 */
using System;

namespace CynoRex.Delegate
{
	public delegate void DelegateSingleInt(int b);
}

/*
 * Declares a callback type that takes one bool and returns nothing.
 */
using System;
namespace CynoRex.Delegate
{
	 
	public delegate void DelegateSingleBoolean(bool b);
}

/*
 * Declares a callback type that takes one string and returns nothing.
 */
using System;
namespace CynoRex.Delegate
{	
	public delegate void DelegateSingleString(string m);
}

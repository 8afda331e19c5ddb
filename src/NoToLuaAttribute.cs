/*
 * Declares a marker attribute with no members or usage restrictions.
 */
using System;

public class NoToLuaAttribute : Attribute
{
	public NoToLuaAttribute() { }
}

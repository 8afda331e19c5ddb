using System;

public class UIControlAttribute : Attribute
{
}

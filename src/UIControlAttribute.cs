using System;

/// <summary>
/// Marks a page field with the path, under the page body, of the element it stands for.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class UIControlAttribute : Attribute
{
    public string Path { get; private set; }

    public UIControlAttribute(string path)
    {
        Path = path;
    }
}

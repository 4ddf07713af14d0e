/*
 * Marks a module with one integer tag, read through the Tag field.
 */
using System;

[AttributeUsage(AttributeTargets.Module, AllowMultiple = false, Inherited = false)]
[gd]
internal sealed class ModuleTagAttribute : Attribute
{
    public readonly int Tag;

    public ModuleTagAttribute(int tag)
    {
        Tag = tag;
    }
}

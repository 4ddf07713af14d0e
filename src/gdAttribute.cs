using System;

/// <summary>
/// Marks an attribute class of the program's own (ModuleTagAttribute) as one of its tagging
/// attributes; it carries no data.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
internal sealed class gdAttribute : Attribute
{
}

/// <summary>The level of a permission check that the pieces name unqualified: view or edit.</summary>
internal enum AccessLevel
{
    View,
    Edit
}

/// <summary>
/// The edit state of a form that keeps its own state (the journal entry form and the pieces that
/// name the state unqualified): idle, showing a record, adding a new one, or editing one.
/// </summary>
internal enum EditMode
{
    Idle,
    View,
    New,
    Add,
    Edit,
    Edited,
    Modified
}

/// <summary>
/// What a ProgressForm2 window reports on: the caller hands one to the window when it creates it.
/// No member of it is read yet.
/// </summary>
public sealed class ProgressModel
{
}

/// <summary>The inventory document's customer text (DocumentEntryForm): the name its info box shows.</summary>
internal sealed partial class ComboBinder
{
}

/// <summary>How a typed entry is matched when an item is looked up: by its code.</summary>
internal enum InputMode
{
    ByCode
}

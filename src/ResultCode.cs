/// <summary>How LineEditorDialog is being closed: by its exit button (the caller's rows go back as they were) or by OK (the edited rows go back).</summary>
internal enum ResultCode
{
    exit,
    save
}

/// <summary>The part of the program where it was done, for the audit rows of the forms that name it without AuditLog.</summary>
internal enum AuditAction
{
    SaveDocument
}

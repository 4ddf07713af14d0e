/// <summary>What was done to a record, for the audit rows of the forms that name it without AuditLog.</summary>
internal enum AuditSource
{
    Create, Form, Modify
}

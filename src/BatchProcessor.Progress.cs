/// <summary>
/// The other half of BatchProcessor's progress callbacks: each reports one stage of RunBatch to
/// the MainForm that started it.
/// </summary>
internal sealed partial class BatchProcessor
{
    private sealed partial class ProgressState
    {
        public void ShowStarted()
        {
            WorkerReport.Begin(Owner._form, Total);
        }

        public void ShowLockFailed()
        {
            WorkerReport.End(Owner._form, StatusText);
        }

        public void ShowValidationFailed()
        {
            WorkerReport.End(Owner._form, StatusText);
        }

        public void ShowValidated()
        {
            WorkerReport.Add(Owner._form, Message);
        }

        public void ShowCheckResult()
        {
            WorkerReport.Add(Owner._form, Message);
        }

        public void ShowItemResult()
        {
            WorkerReport.Advance(Owner._form, Current, Message);
        }

        public void ShowFinished()
        {
            WorkerReport.End(Owner._form, StatusText);
        }
    }
}

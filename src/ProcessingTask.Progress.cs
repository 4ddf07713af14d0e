/// <summary>
/// The other half of ProcessingTask's progress callbacks: each reports one stage of Execute to
/// the MainForm that started it.
/// </summary>
internal sealed partial class ProcessingTask
{
    private sealed partial class ProgressState
    {
        /// <summary>Started, with the number of chosen tables.</summary>
        public void efc()
        {
            WorkerReport.Begin(owner.form, total);
        }

        /// <summary>The Excel file could not be opened.</summary>
        public void efd()
        {
            WorkerReport.End(owner.form, resultMessage);
        }

        /// <summary>The Excel file could not be read.</summary>
        public void efe()
        {
            WorkerReport.End(owner.form, resultMessage);
        }

        /// <summary>The Excel file was read.</summary>
        public void eff()
        {
            WorkerReport.Add(owner.form, statusText);
        }

        /// <summary>One table was imported.</summary>
        public void efg()
        {
            WorkerReport.Advance(owner.form, processed, statusText);
        }

        /// <summary>Finished.</summary>
        public void efh()
        {
            WorkerReport.End(owner.form, resultMessage);
        }
    }
}

/// <summary>
/// The other half of BatchPostingWorker's progress callbacks: each reports one stage of Run to
/// the MainForm that started it.
/// </summary>
sealed partial class BatchPostingWorker
{
    private sealed partial class WorkerState
    {
        /// <summary>Started, with the number of items to check.</summary>
        public void abva()
        {
            WorkerReport.Begin(Owner.form_asal, TotalCount);
        }

        /// <summary>The package could not be opened.</summary>
        public void abvb()
        {
            WorkerReport.End(Owner.form_asal, Summary);
        }

        /// <summary>The package's scripts failed.</summary>
        public void abvc()
        {
            WorkerReport.End(Owner.form_asal, Summary);
        }

        /// <summary>The package's scripts ran.</summary>
        public void abvd()
        {
            WorkerReport.Add(Owner.form_asal, Message);
        }

        /// <summary>The package-level checks' result.</summary>
        public void abve()
        {
            WorkerReport.Add(Owner.form_asal, Message);
        }

        /// <summary>One item's checks' result.</summary>
        public void abvf()
        {
            WorkerReport.Advance(Owner.form_asal, ProcessedCount, Message);
        }

        /// <summary>Finished.</summary>
        public void abvg()
        {
            WorkerReport.End(Owner.form_asal, Summary);
        }
    }
}

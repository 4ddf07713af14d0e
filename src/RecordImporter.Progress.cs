/// <summary>
/// The other half of RecordImporter's progress callbacks: each reports one stage of
/// RunImportSteps to the MainForm that started it. ShowStepN reports the Nth step in the order
/// the steps run.
/// </summary>
internal sealed partial class RecordImporter {
    /// <summary>The number of import steps RunImportSteps runs, each reported by its ShowStepN.</summary>
    private const int StepCount = 16;
    private sealed partial class StepState {
        public void ShowStarted() {
            WorkerReport.Begin(Owner._form, StepCount);
        }
        public void ShowStep1() {
            ShowStep(1);
        }
        public void ShowStep2() {
            ShowStep(2);
        }
        public void ShowStep3() {
            ShowStep(3);
        }
        public void ShowStep4() {
            ShowStep(4);
        }
        public void ShowStep5() {
            ShowStep(5);
        }
        public void ShowStep6() {
            ShowStep(6);
        }
        public void ShowStep7() {
            ShowStep(7);
        }
        public void ShowStep8() {
            ShowStep(8);
        }
        public void ShowStep9() {
            ShowStep(9);
        }
        public void ShowStep10() {
            ShowStep(10);
        }
        public void ShowStep11() {
            ShowStep(11);
        }
        public void ShowStep12() {
            ShowStep(12);
        }
        public void ShowStep13() {
            ShowStep(13);
        }
        public void ShowStep14() {
            ShowStep(14);
        }
        public void ShowStep15() {
            ShowStep(15);
        }
        public void ShowStep16() {
            ShowStep(16);
        }
        /// <summary>Step number <paramref name="step"/> is done; its message goes into the list.</summary>
        private void ShowStep(int step) {
            Count = step;
            WorkerReport.Advance(Owner._form, Count, Message);
        }
        public void ShowCommitResult() {
            WorkerReport.Add(Owner._form, Message);
        }
        /// <summary>Every step has run: the bar stands full.</summary>
        public void ShowCompleted() {
            ((MainForm)Owner._form).SetProgress(StepCount);
        }
        public void ShowFinished() {
            WorkerReport.End(Owner._form, StatusText);
        }
    }
    private sealed partial class MessageHolder {
        /// <summary>The source could not be prepared: the run stops with this message.</summary>
        public void ShowMessage() {
            WorkerReport.End(State.Owner._form, Text);
        }
    }
    private sealed partial class ValidationState {
        public void ShowError() {
            WorkerReport.Add(Owner._form, ErrorText);
        }
    }
}

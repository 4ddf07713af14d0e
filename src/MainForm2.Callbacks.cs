using System.Windows.Forms;

/// <summary>
/// The other halves of MainForm2's callback classes: what the wizard's worker threads hand to the
/// form's thread through Invoke.
/// </summary>
public sealed partial class MainForm2
{
    private sealed partial class JobState
    {
        /// <summary>
        /// The new database could not be created: the info line says so under the database's
        /// name, and the deploy goes on to the import, whose result decides.
        /// </summary>
        public void ReportCreateFailed()
        {
            owner._lblInfo.Text = StringResolver.Get(-1291905732) + owner._strLdapUser;
        }

        /// <summary>The deploy is done: the wizard closes with exit code 0.</summary>
        public void ReportSuccess()
        {
            Cursor.Current = Cursors.Default;
            owner.HideLoading();
            owner._terminateType = 0;
            owner._isTerminate = true;
            owner.Close();
        }

        /// <summary>
        /// The deploy failed: the reason is shown the way the wizard shows its errors and the
        /// server step can be run again.
        /// </summary>
        public void ReportFailure()
        {
            Cursor.Current = Cursors.Default;
            owner.HideLoading();
            owner.SetInputsEnabled(true);
            MessageBox.Show(message, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }

    private sealed partial class StatusUpdate
    {
        /// <summary>Shows a deploy step in the info line beside the buttons.</summary>
        public void Apply()
        {
            owner._lblInfo.Text = text;
        }
    }

    private sealed partial class HeadingUpdate
    {
        /// <summary>Shows the running check under the progress panel's title.</summary>
        public void Apply()
        {
            owner._lblStatus.Text = heading;
        }
    }

    private sealed partial class LoadContext
    {
        /// <summary>
        /// The sign-in ended: a failure is shown and the login step stays; otherwise the branches
        /// fill the branch list, the found servers the server list, and the wizard moves on to the
        /// server step.
        /// </summary>
        public void Complete()
        {
            if (hasError)
            {
                MessageBox.Show(errorMessage, AppInfo.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            owner._cboBranch.Properties.Items.Clear();
            foreach (object branch in branches)
            {
                owner._cboBranch.Properties.Items.Add(branch);
            }
            owner.PopulateServerMenu();
            owner._curUpdateMethod = 3;
            owner.UpdateStep();
        }
    }

    private sealed partial class CallbackCache
    {
        /// <summary>The deploy has started: the wait cursor shows until it reports back.</summary>
        public void OnDeployStarted()
        {
            Cursor.Current = Cursors.WaitCursor;
        }
    }
}

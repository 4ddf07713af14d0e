/*
 * Runs fixed sequences of SQL scripts against a data context and gathers the error text of every
 * script that fails. A caller builds the object with a Connection, calls SubmitValue with a
 * database path, then calls any of the Validate methods, and finally calls Release. Each Validate
 * method makes a new SettingReader over the stored Connection in sqlite3 mode and passes each
 * script through RunScript, which looks up both the script and its error text by integer keys
 * through StringResolver. The methods differ only in which key pairs they run and in what order,
 * and each returns the result of its last script.
 */
using System.Data.Common;

sealed class ProfileValidator
{
    #region "KHAI BAO BIEN"
    /// <summary>
    /// Created in the constructor and owned here; SubmitValue connects it, every RunScript call
    /// executes on it, and Release disconnects it and sets it to null.
    /// </summary>
    private DataContext m_ADODB;                 // Doi tuong xu ly du lieu
    /// <summary>
    /// Caller-supplied connection, stored as given and used only to build the SettingReader in each
    /// Validate method.
    /// </summary>
    private Connection m_AS;                     // Doi tuong xu ly an
    /// <summary>
    /// Holds the last path given to SubmitValue; it is read only when it is passed to Connect.
    /// </summary>
    private string m_DATABASE_PATH = string.Empty;  // Duong dan toi co so du lieu
    #endregion

    #region "CAC HAM KHOI TAO"
    /// <summary>
    /// Ham khoi tao tham so
    /// </summary>
    /// <param name="pAS">Doi tuong xu ly an du lieu</param>
    public ProfileValidator(Connection pAS)
    {
        m_ADODB = new DataContext();
        m_AS = pAS;
    }

    /// <summary>
    /// Stores the path, passes it to Connect, and then returns the result of the parameterless
    /// Connect, so the caller sees only the second call's result.
    /// </summary>
    public int SubmitValue(string pDBPath)
    {
        m_DATABASE_PATH = pDBPath;
        m_ADODB.Connect(m_DATABASE_PATH);
        return m_ADODB.Connect();
    }

    /// <summary>
    /// Ham huy
    /// </summary>
    public void Release()
    {
        // Release has to be the last call, because m_ADODB is null after it and so SubmitValue,
        // RunScript and a second Release all throw NullReferenceException.
        m_ADODB.Disconnect();
        m_ADODB = null;
    }

    /// <summary>
    /// Runs a script and appends its message to the error text when the script fails.
    /// </summary>
    private int RunScript(SettingReader pReader, int pScriptKey, int pErrorKey, ref string pError)
    {
        // The key is resolved to a setting name and the script text is read from pReader, with
        // string.Empty given as the default.
        string strSQL = pReader.Read(StringResolver.Resolve(pScriptKey), string.Empty);
        int iResult = m_ADODB.ExecuteCommand(strSQL);
        // Any nonzero result from ExecuteCommand counts as failure, and a zero result leaves
        // pError untouched.
        if (iResult != 0)
        {
            string sErr = StringResolver.Resolve(pErrorKey);
            // Error texts are appended in call order with no separator, so if the second and fifth
            // scripts of a run fail, pError ends as their two texts joined end to end.
            pError = pError + sErr;
        }
        return iResult;
    }

    /// <summary>
    /// Runs 18 scripts in order, and a failure does not stop the run. Every script is tried,
    /// failures show only in pError, and the return value comes from the last script alone, so 0
    /// can come back while pError is not empty.
    /// </summary>
    public int ValidateAll(out string pError)
    {
        pError = string.Empty;
        SettingReader oSQliteSyncWrapper = new SettingReader(m_AS, SettingReader.ReadMode.sqlite3);

        RunScript(oSQliteSyncWrapper, -1292812573, -1292200743, ref pError);
        RunScript(oSQliteSyncWrapper, -1292883332, -1292200718, ref pError);
        RunScript(oSQliteSyncWrapper, -1292883423, -1292200832, ref pError);
        RunScript(oSQliteSyncWrapper, -1292885273, -1292200803, ref pError);
        RunScript(oSQliteSyncWrapper, -1292885301, -1292200778, ref pError);
        RunScript(oSQliteSyncWrapper, -1292885261, -1292200893, ref pError);
        RunScript(oSQliteSyncWrapper, -1292884676, -1292200867, ref pError);
        // ValidateStandard runs the first fourteen steps of this sequence except this one, in the
        // same order, and ends there.
        RunScript(oSQliteSyncWrapper, -1292200855, -1292200957, ref pError);
        RunScript(oSQliteSyncWrapper, -1292770577, -1292200931, ref pError);
        RunScript(oSQliteSyncWrapper, -1292881249, -1292200915, ref pError);
        RunScript(oSQliteSyncWrapper, -1292884532, -1292200902, ref pError);
        RunScript(oSQliteSyncWrapper, -1292884939, -1292200493, ref pError);
        RunScript(oSQliteSyncWrapper, -1292884491, -1292200469, ref pError);
        RunScript(oSQliteSyncWrapper, -1292884508, -1292200574, ref pError);
        RunScript(oSQliteSyncWrapper, -1292882956, -1292200560, ref pError);
        RunScript(oSQliteSyncWrapper, -1292883054, -1292200532, ref pError);
        RunScript(oSQliteSyncWrapper, -1292883025, -1292200634, ref pError);
        return RunScript(oSQliteSyncWrapper, -1292883123, -1292200621, ref pError);
    }

    /// <summary>
    /// Runs three scripts, shares only its first pair with ValidateAll, and returns the third
    /// script's result.
    /// </summary>
    public int ValidateBasic(out string pError)
    {
        pError = string.Empty;
        SettingReader oSQliteSyncWrapper = new SettingReader(m_AS, SettingReader.ReadMode.sqlite3);

        RunScript(oSQliteSyncWrapper, -1292812573, -1292200743, ref pError);
        RunScript(oSQliteSyncWrapper, -1292660249, -1292200598, ref pError);
        return RunScript(oSQliteSyncWrapper, -1292883366, -1292200584, ref pError);
    }

    /// <summary>
    /// Thirteen scripts, all taken from ValidateAll and run in the same order; the result is that
    /// of the last one.
    /// </summary>
    public int ValidateStandard(out string pError)
    {
        pError = string.Empty;
        SettingReader oSQliteSyncWrapper = new SettingReader(m_AS, SettingReader.ReadMode.sqlite3);

        RunScript(oSQliteSyncWrapper, -1292812573, -1292200743, ref pError);
        RunScript(oSQliteSyncWrapper, -1292883332, -1292200718, ref pError);
        RunScript(oSQliteSyncWrapper, -1292883423, -1292200832, ref pError);
        RunScript(oSQliteSyncWrapper, -1292885273, -1292200803, ref pError);
        RunScript(oSQliteSyncWrapper, -1292885301, -1292200778, ref pError);
        RunScript(oSQliteSyncWrapper, -1292885261, -1292200893, ref pError);
        RunScript(oSQliteSyncWrapper, -1292884676, -1292200867, ref pError);
        RunScript(oSQliteSyncWrapper, -1292770577, -1292200931, ref pError);
        RunScript(oSQliteSyncWrapper, -1292881249, -1292200915, ref pError);
        RunScript(oSQliteSyncWrapper, -1292884532, -1292200902, ref pError);
        RunScript(oSQliteSyncWrapper, -1292884939, -1292200493, ref pError);
        RunScript(oSQliteSyncWrapper, -1292884491, -1292200469, ref pError);
        return RunScript(oSQliteSyncWrapper, -1292884508, -1292200574, ref pError);
    }

    /// <summary>
    /// Runs the first fourteen steps of ValidateAll unchanged, then runs three pairs of its own in
    /// place of ValidateAll's last four.
    /// </summary>
    public int ValidateExtended(out string pError)
    {
        pError = string.Empty;
        SettingReader oSQliteSyncWrapper = new SettingReader(m_AS, SettingReader.ReadMode.sqlite3);

        RunScript(oSQliteSyncWrapper, -1292812573, -1292200743, ref pError);
        RunScript(oSQliteSyncWrapper, -1292883332, -1292200718, ref pError);
        RunScript(oSQliteSyncWrapper, -1292883423, -1292200832, ref pError);
        RunScript(oSQliteSyncWrapper, -1292885273, -1292200803, ref pError);
        RunScript(oSQliteSyncWrapper, -1292885301, -1292200778, ref pError);
        RunScript(oSQliteSyncWrapper, -1292885261, -1292200893, ref pError);
        RunScript(oSQliteSyncWrapper, -1292884676, -1292200867, ref pError);
        RunScript(oSQliteSyncWrapper, -1292200855, -1292200957, ref pError);
        RunScript(oSQliteSyncWrapper, -1292770577, -1292200931, ref pError);
        RunScript(oSQliteSyncWrapper, -1292881249, -1292200915, ref pError);
        RunScript(oSQliteSyncWrapper, -1292884532, -1292200902, ref pError);
        RunScript(oSQliteSyncWrapper, -1292884939, -1292200493, ref pError);
        RunScript(oSQliteSyncWrapper, -1292884491, -1292200469, ref pError);
        RunScript(oSQliteSyncWrapper, -1292884508, -1292200574, ref pError);
        RunScript(oSQliteSyncWrapper, -1292884575, -1292200696, ref pError);
        RunScript(oSQliteSyncWrapper, -1292884559, -1292200679, ref pError);
        return RunScript(oSQliteSyncWrapper, -1292225588, -1292200650, ref pError);
    }

    /// <summary>
    /// Runs three scripts with their own key pairs; ValidateFull runs the same three with other
    /// scripts between them.
    /// </summary>
    public int ValidateShort(out string pError)
    {
        pError = string.Empty;
        SettingReader oSQliteSyncWrapper = new SettingReader(m_AS, SettingReader.ReadMode.sqlite3);

        RunScript(oSQliteSyncWrapper, -1292812952, -1292201275, ref pError);
        RunScript(oSQliteSyncWrapper, -1292781828, -1292201250, ref pError);
        return RunScript(oSQliteSyncWrapper, -1292781941, -1292201238, ref pError);
    }

    /// <summary>
    /// Runs 34 scripts, including all thirteen of ValidateStandard's pairs in a changed order and
    /// the three pairs of ValidateShort; as elsewhere, every step runs and only the last result is
    /// returned.
    /// </summary>
    public int ValidateFull(out string pError)
    {
        pError = string.Empty;
        SettingReader oSQliteSyncWrapper = new SettingReader(m_AS, SettingReader.ReadMode.sqlite3);

        RunScript(oSQliteSyncWrapper, -1292883423, -1292200832, ref pError);
        RunScript(oSQliteSyncWrapper, -1292883007, -1292201338, ref pError);
        RunScript(oSQliteSyncWrapper, -1292882979, -1292201325, ref pError);
        RunScript(oSQliteSyncWrapper, -1292885273, -1292200803, ref pError);
        RunScript(oSQliteSyncWrapper, -1292885301, -1292200778, ref pError);
        RunScript(oSQliteSyncWrapper, -1292885261, -1292200893, ref pError);
        RunScript(oSQliteSyncWrapper, -1292812573, -1292200743, ref pError);
        RunScript(oSQliteSyncWrapper, -1292883332, -1292200718, ref pError);
        RunScript(oSQliteSyncWrapper, -1292884676, -1292200867, ref pError);
        RunScript(oSQliteSyncWrapper, -1292770577, -1292200931, ref pError);
        RunScript(oSQliteSyncWrapper, -1292881249, -1292200915, ref pError);
        RunScript(oSQliteSyncWrapper, -1292884532, -1292200902, ref pError);
        RunScript(oSQliteSyncWrapper, -1292884939, -1292200493, ref pError);
        RunScript(oSQliteSyncWrapper, -1292884491, -1292200469, ref pError);
        RunScript(oSQliteSyncWrapper, -1292884508, -1292200574, ref pError);
        RunScript(oSQliteSyncWrapper, -1292880966, -1292201301, ref pError);
        RunScript(oSQliteSyncWrapper, -1292881130, -1292201402, ref pError);
        RunScript(oSQliteSyncWrapper, -1292880392, -1292201387, ref pError);
        RunScript(oSQliteSyncWrapper, -1292880566, -1292201371, ref pError);
        RunScript(oSQliteSyncWrapper, -1292507537, -1292201355, ref pError);
        RunScript(oSQliteSyncWrapper, -1292880239, -1292201457, ref pError);
        RunScript(oSQliteSyncWrapper, -1292880269, -1292201433, ref pError);
        RunScript(oSQliteSyncWrapper, -1292225763, -1292201409, ref pError);
        RunScript(oSQliteSyncWrapper, -1292201015, -1292200985, ref pError);
        RunScript(oSQliteSyncWrapper, -1292812952, -1292201275, ref pError);
        RunScript(oSQliteSyncWrapper, -1292783880, -1292200974, ref pError);
        RunScript(oSQliteSyncWrapper, -1292781828, -1292201250, ref pError);
        RunScript(oSQliteSyncWrapper, -1292781941, -1292201238, ref pError);
        // This step reuses the previous step's error key, so a failure in either one adds the same
        // text to pError, and the two cannot be told apart there.
        RunScript(oSQliteSyncWrapper, -1292201088, -1292201238, ref pError);
        RunScript(oSQliteSyncWrapper, -1292802343, -1292201057, ref pError);
        RunScript(oSQliteSyncWrapper, -1292802320, -1292201033, ref pError);
        RunScript(oSQliteSyncWrapper, -1292880809, -1292201137, ref pError);
        RunScript(oSQliteSyncWrapper, -1292883088, -1292201127, ref pError);
        return RunScript(oSQliteSyncWrapper, -1292881308, -1292201097, ref pError);
    }
    #endregion
}

/*
 * Holds a single integer level that callers read and overwrite through a getter and a setter.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

internal sealed class Counter
{
    public int GetLevel()
    {
        return this.level;
    }

    public void SetLevel(int level)
    {
        this.level = level;
    }

    private int level;
}

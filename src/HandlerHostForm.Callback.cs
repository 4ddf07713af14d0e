/*
 * Reads and replaces the form's stored EventHandler; setting overwrites any previous handler
 * rather than combining.
 */
using System;

public sealed partial class HandlerHostForm : DevExpress.XtraEditors.XtraForm
{
    public EventHandler GetHandler()
        {
            return aber;
        }

        public void SetHandler(EventHandler handler)
        {
            aber = handler;
        }
}

// Stand-in piece (item forms): DevExpress.XtraTab.XtraTabPage.PageVisible. A WinForms tab page
// cannot be hidden, so a page that is made invisible leaves its tab control and goes back to its
// place when it is made visible again.
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public partial class XtraTabPage
    {
        TabControl hiddenFrom;

        /// <summary>Whether the page's tab shows.</summary>
        public bool PageVisible
        {
            get { return this.hiddenFrom == null; }
            set
            {
                if (value == this.PageVisible)
                    return;
                if (!value)
                {
                    TabControl owner = this.Parent as TabControl;
                    if (owner == null)
                        return;
                    this.hiddenFrom = owner;
                    this.hiddenIndex = owner.TabPages.IndexOf(this);
                    owner.TabPages.Remove(this);
                }
                else
                {
                    TabControl owner = this.hiddenFrom;
                    this.hiddenFrom = null;
                    owner.TabPages.Insert(System.Math.Min(this.hiddenIndex, owner.TabPages.Count), this);
                }
            }
        }

        int hiddenIndex;
    }
}

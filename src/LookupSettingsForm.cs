using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

public sealed partial class LookupSettingsForm : DevExpress.XtraEditors.XtraForm {
	#region Methods
	/// <summary>
	/// Copies stored configuration values into the selectors, one editor per key. Each key comes
	/// from StringResolver.sen, and the stored value comes back through aexs. Each result is
	/// assigned to EditValue through the BaseEdit cast, so any editor derived from BaseEdit can
	/// take it. The assignments do not depend on each other, so their order carries no meaning. The
	/// editors must already exist, which means this runs only after designer initialization.
	/// Otherwise the first cast meets a null field and throws. Nothing here checks or converts what
	/// aexs returns. If a stored value does not match any item in a selector, the DevExpress editor
	/// still keeps it as its EditValue. Adding a selector needs both an editor field and a matching
	/// key passed through StringResolver.sen.
	/// </summary>
	private void LoadSettings() {
        ((DevExpress.XtraEditors.BaseEdit)aeoq).EditValue = (Object)aexs(StringResolver.sen(-1292805554));
        ((DevExpress.XtraEditors.BaseEdit)aeot).EditValue = (Object)aexs(StringResolver.sen(-1292805539));
        ((DevExpress.XtraEditors.BaseEdit)aeow).EditValue = (Object)aexs(StringResolver.sen(-1292805527));
        ((DevExpress.XtraEditors.BaseEdit)aeos).EditValue = (Object)aexs(StringResolver.sen(-1292805627));
        ((DevExpress.XtraEditors.BaseEdit)aerr).EditValue = (Object)aexs(StringResolver.sen(-1292805615));
        ((DevExpress.XtraEditors.BaseEdit)aeuz).EditValue = (Object)aexs(StringResolver.sen(-1292805579));
        ((DevExpress.XtraEditors.BaseEdit)aevb).EditValue = (Object)aexs(StringResolver.sen(-1292805173));
        ((DevExpress.XtraEditors.BaseEdit)aeux).EditValue = (Object)aexs(StringResolver.sen(-1292805137));
        ((DevExpress.XtraEditors.BaseEdit)aeqy).EditValue = (Object)aexs(StringResolver.sen(-1292805241));
        ((DevExpress.XtraEditors.BaseEdit)aeqw).EditValue = (Object)aexs(StringResolver.sen(-1292805228));
        ((DevExpress.XtraEditors.BaseEdit)aera).EditValue = (Object)aexs(StringResolver.sen(-1292805211));
        ((DevExpress.XtraEditors.BaseEdit)aert).EditValue = (Object)aexs(StringResolver.sen(-1292805198));
        ((DevExpress.XtraEditors.BaseEdit)aewr).EditValue = (Object)aexs(StringResolver.sen(-1292805309));
        ((DevExpress.XtraEditors.BaseEdit)aewp).EditValue = (Object)aexs(StringResolver.sen(-1292805295));
        ((DevExpress.XtraEditors.BaseEdit)aeuf).EditValue = (Object)aexs(StringResolver.sen(-1292805265));
        ((DevExpress.XtraEditors.BaseEdit)aevv).EditValue = (Object)aexs(StringResolver.sen(-1292816011));
        ((DevExpress.XtraEditors.BaseEdit)aeuh).EditValue = (Object)aexs(StringResolver.sen(-1292816100));
        ((DevExpress.XtraEditors.BaseEdit)aevt).EditValue = (Object)aexs(StringResolver.sen(-1292816128));
        ((DevExpress.XtraEditors.BaseEdit)aevy).EditValue = (Object)aexs(StringResolver.sen(-1292816069));
        ((DevExpress.XtraEditors.BaseEdit)aewa).EditValue = (Object)aexs(StringResolver.sen(-1292816083));
        ((DevExpress.XtraEditors.BaseEdit)aeoy).EditValue = (Object)aexs(StringResolver.sen(-1292805252));
        ((DevExpress.XtraEditors.BaseEdit)aepg).EditValue = (Object)aexs(StringResolver.sen(-1292805367));
        ((DevExpress.XtraEditors.BaseEdit)aepb).EditValue = (Object)aexs(StringResolver.sen(-1292805341));
        ((DevExpress.XtraEditors.BaseEdit)aepe).EditValue = (Object)aexs(StringResolver.sen(-1292805316));
        ((DevExpress.XtraEditors.BaseEdit)aepa).EditValue = (Object)aexs(StringResolver.sen(-1292805941));
        ((DevExpress.XtraEditors.BaseEdit)aetu).EditValue = (Object)aexs(StringResolver.sen(-1292805916));
        ((DevExpress.XtraEditors.BaseEdit)aevj).EditValue = (Object)aexs(StringResolver.sen(-1292805902));
        ((DevExpress.XtraEditors.BaseEdit)aepk).EditValue = (Object)aexs(StringResolver.sen(-1292806003));
        ((DevExpress.XtraEditors.BaseEdit)aepi).EditValue = (Object)aexs(StringResolver.sen(-1292805992));
        ((DevExpress.XtraEditors.BaseEdit)aepn).EditValue = (Object)aexs(StringResolver.sen(-1292805964));
        ((DevExpress.XtraEditors.BaseEdit)aepq).EditValue = (Object)aexs(StringResolver.sen(-1292806077));
        ((DevExpress.XtraEditors.BaseEdit)aepm).EditValue = (Object)aexs(StringResolver.sen(-1292806064));
        ((DevExpress.XtraEditors.BaseEdit)aevh).EditValue = (Object)aexs(StringResolver.sen(-1292806033));
        ((DevExpress.XtraEditors.BaseEdit)aerz).EditValue = (Object)aexs(StringResolver.sen(-1292806024));
        ((DevExpress.XtraEditors.BaseEdit)aerx).EditValue = (Object)aexs(StringResolver.sen(-1292806121));
        ((DevExpress.XtraEditors.BaseEdit)aesb).EditValue = (Object)aexs(StringResolver.sen(-1292806109));
        ((DevExpress.XtraEditors.BaseEdit)aevr).EditValue = (Object)aexs(StringResolver.sen(-1292806082));
        ((DevExpress.XtraEditors.BaseEdit)aexl).EditValue = (Object)aexs(StringResolver.sen(-1292805686));
        ((DevExpress.XtraEditors.BaseEdit)aete).EditValue = (Object)aexs(StringResolver.sen(-1292805657));
        ((DevExpress.XtraEditors.BaseEdit)aetc).EditValue = (Object)aexs(StringResolver.sen(-1292805645));
        ((DevExpress.XtraEditors.BaseEdit)aetg).EditValue = (Object)aexs(StringResolver.sen(-1292805748));
        ((DevExpress.XtraEditors.BaseEdit)aewc).EditValue = (Object)aexs(StringResolver.sen(-1292805736));
        ((DevExpress.XtraEditors.BaseEdit)aeut).EditValue = (Object)aexs(StringResolver.sen(-1292805707));
        ((DevExpress.XtraEditors.BaseEdit)aeur).EditValue = (Object)aexs(StringResolver.sen(-1292805824));
        ((DevExpress.XtraEditors.BaseEdit)aeuv).EditValue = (Object)aexs(StringResolver.sen(-1292805796));
        ((DevExpress.XtraEditors.BaseEdit)aevd).EditValue = (Object)aexs(StringResolver.sen(-1292805781));
        ((DevExpress.XtraEditors.BaseEdit)aewe).EditValue = (Object)aexs(StringResolver.sen(-1292812585));
        ((DevExpress.XtraEditors.BaseEdit)aexj).EditValue = (Object)aexs(StringResolver.sen(-1292805887));
        ((DevExpress.XtraEditors.BaseEdit)aeum).EditValue = (Object)aexs(StringResolver.sen(-1292805862));
        ((DevExpress.XtraEditors.BaseEdit)aeuk).EditValue = (Object)aexs(StringResolver.sen(-1292805834));
        ((DevExpress.XtraEditors.BaseEdit)aeuo).EditValue = (Object)aexs(StringResolver.sen(-1292810557));
        ((DevExpress.XtraEditors.BaseEdit)aevf).EditValue = (Object)aexs(StringResolver.sen(-1292810529));
        ((DevExpress.XtraEditors.BaseEdit)aewg).EditValue = (Object)aexs(StringResolver.sen(-1292810510));
        ((DevExpress.XtraEditors.BaseEdit)aepy).EditValue = (Object)aexs(StringResolver.sen(-1292810609));
        ((DevExpress.XtraEditors.BaseEdit)aepw).EditValue = (Object)aexs(StringResolver.sen(-1292810600));
        ((DevExpress.XtraEditors.BaseEdit)aeqb).EditValue = (Object)aexs(StringResolver.sen(-1292810574));
        ((DevExpress.XtraEditors.BaseEdit)aeqe).EditValue = (Object)aexs(StringResolver.sen(-1292810673));
        ((DevExpress.XtraEditors.BaseEdit)aeqa).EditValue = (Object)aexs(StringResolver.sen(-1292810662));
        ((DevExpress.XtraEditors.BaseEdit)aeqr).EditValue = (Object)aexs(StringResolver.sen(-1292810633));
        ((DevExpress.XtraEditors.BaseEdit)aewk).EditValue = (Object)aexs(StringResolver.sen(-1292810751));
        ((DevExpress.XtraEditors.BaseEdit)aetm).EditValue = (Object)aexs(StringResolver.sen(-1292810713));
        ((DevExpress.XtraEditors.BaseEdit)aeto).EditValue = (Object)aexs(StringResolver.sen(-1292810704));
        ((DevExpress.XtraEditors.BaseEdit)aewy).EditValue = (Object)aexs(StringResolver.sen(-1292810290));
        ((DevExpress.XtraEditors.BaseEdit)aetz).EditValue = (Object)aexs(StringResolver.sen(-1292810280));
        ((DevExpress.XtraEditors.BaseEdit)aevp).EditValue = (Object)aexs(StringResolver.sen(-1292810250));
        ((DevExpress.XtraEditors.BaseEdit)aexc).EditValue = (Object)aexs(StringResolver.sen(-1292810367));
        ((DevExpress.XtraEditors.BaseEdit)aeqj).EditValue = (Object)aexs(StringResolver.sen(-1292810336));
        ((DevExpress.XtraEditors.BaseEdit)aeqh).EditValue = (Object)aexs(StringResolver.sen(-1292810305));
        ((DevExpress.XtraEditors.BaseEdit)aeqm).EditValue = (Object)aexs(StringResolver.sen(-1292810421));
        ((DevExpress.XtraEditors.BaseEdit)aeqp).EditValue = (Object)aexs(StringResolver.sen(-1292810394));
        ((DevExpress.XtraEditors.BaseEdit)aeql).EditValue = (Object)aexs(StringResolver.sen(-1292810377));
        ((DevExpress.XtraEditors.BaseEdit)aeqt).EditValue = (Object)aexs(StringResolver.sen(-1292810494));
        ((DevExpress.XtraEditors.BaseEdit)aewn).EditValue = (Object)aexs(StringResolver.sen(-1292810466));
        ((DevExpress.XtraEditors.BaseEdit)aevl).EditValue = (Object)aexs(StringResolver.sen(-1292810442));
        ((DevExpress.XtraEditors.BaseEdit)aerh).EditValue = (Object)aexs(StringResolver.sen(-1292811069));
        ((DevExpress.XtraEditors.BaseEdit)aerf).EditValue = (Object)aexs(StringResolver.sen(-1292811041));
        ((DevExpress.XtraEditors.BaseEdit)aerp).EditValue = (Object)aexs(StringResolver.sen(-1292811029));
        ((DevExpress.XtraEditors.BaseEdit)aeww).EditValue = (Object)aexs(StringResolver.sen(-1292811016));
        ((DevExpress.XtraEditors.BaseEdit)aerk).EditValue = (Object)aexs(StringResolver.sen(-1292811115));
        ((DevExpress.XtraEditors.BaseEdit)aern).EditValue = (Object)aexs(StringResolver.sen(-1292811103));
        ((DevExpress.XtraEditors.BaseEdit)aerj).EditValue = (Object)aexs(StringResolver.sen(-1292811073));
        ((DevExpress.XtraEditors.BaseEdit)aerc).EditValue = (Object)aexs(StringResolver.sen(-1292811189));
        ((DevExpress.XtraEditors.BaseEdit)aewi).EditValue = (Object)aexs(StringResolver.sen(-1292811164));
        ((DevExpress.XtraEditors.BaseEdit)aesx).EditValue = (Object)aexs(StringResolver.sen(-1292811139));
        ((DevExpress.XtraEditors.BaseEdit)aevn).EditValue = (Object)aexs(StringResolver.sen(-1292811242));
        ((DevExpress.XtraEditors.BaseEdit)aewt).EditValue = (Object)aexs(StringResolver.sen(-1292811232));
        ((DevExpress.XtraEditors.BaseEdit)aexa).EditValue = (Object)aexs(StringResolver.sen(-1292811205));
        ((DevExpress.XtraEditors.BaseEdit)aesh).EditValue = (Object)aexs(StringResolver.sen(-1292810787));
        ((DevExpress.XtraEditors.BaseEdit)aesf).EditValue = (Object)aexs(StringResolver.sen(-1292810774));
        ((DevExpress.XtraEditors.BaseEdit)aesl).EditValue = (Object)aexs(StringResolver.sen(-1292810757));
        ((DevExpress.XtraEditors.BaseEdit)aesj).EditValue = (Object)aexs(StringResolver.sen(-1292810859));
        ((DevExpress.XtraEditors.BaseEdit)aesr).EditValue = (Object)aexs(StringResolver.sen(-1292810833));
        ((DevExpress.XtraEditors.BaseEdit)aesp).EditValue = (Object)aexs(StringResolver.sen(-1292810817));
        ((DevExpress.XtraEditors.BaseEdit)aest).EditValue = (Object)aexs(StringResolver.sen(-1292810933));
        ((DevExpress.XtraEditors.BaseEdit)aesv).EditValue = (Object)aexs(StringResolver.sen(-1292810905));
        ((DevExpress.XtraEditors.BaseEdit)aesz).EditValue = (Object)aexs(StringResolver.sen(-1292810896));
        ((DevExpress.XtraEditors.BaseEdit)aetr).EditValue = (Object)aexs(StringResolver.sen(-1292810997));
        ((DevExpress.XtraEditors.BaseEdit)aetw).EditValue = (Object)aexs(StringResolver.sen(-1292810981));
        ((DevExpress.XtraEditors.BaseEdit)aeub).EditValue = (Object)aexs(StringResolver.sen(-1292810965));
        ((DevExpress.XtraEditors.BaseEdit)aeud).EditValue = (Object)aexs(StringResolver.sen(-1292810952));
        ((DevExpress.XtraEditors.BaseEdit)aexg).EditValue = (Object)aexs(StringResolver.sen(-1292811575));
        ((DevExpress.XtraEditors.BaseEdit)aexp).EditValue = (Object)aexs(StringResolver.sen(-1292811546));
        ((DevExpress.XtraEditors.BaseEdit)aexn).EditValue = (Object)aexs(StringResolver.sen(-1292811645));
        // aews and aewq are hidden together with the editors aewr and aewp. Their EditValues were
        // still loaded above, so those values are kept even though the user cannot see or change
        // them. If code elsewhere writes every EditValue back to configuration, these two still
        // carry their loaded values. Clearing them would overwrite what is stored. Hiding must
        // stay paired. Showing an editor without aews or aewq, or the reverse, leaves a selector
        // with no caption or a caption with no selector.
        aews.Visible = false;
        aewq.Visible = false;
        ((System.Windows.Forms.Control)aewr).Visible = false;
        ((System.Windows.Forms.Control)aewp).Visible = false;
    }
	#endregion Methods
}

/*
 * Builds a fixed HALCON string tuple of labelled entries and provides a small helper that joins
 * two tuples; both are members of the partial HDevelopExport class. GetSensitivtyDef fills its out
 * parameter by appending one string literal at a time with HOperatorSet.TupleConcat. The order of
 * those calls is therefore the order of the tuple, and any lookup a caller does by index depends
 * on it. concat_tuple builds a new tuple with the target first and substitutes the integer 0 for
 * an empty source. The two methods share no state and can be called in any order.
 */
using HalconDotNet;

public partial class HDevelopExport
{
    #region defect Sensitivity
    /// <summary>
    /// Each entry has the form name plus a number, a comma, then the same name alone, so splitting
    /// an entry on the comma gives a numbered key and its group name. The tuple is rebuilt on every
    /// call and is handed back only through the out parameter.
    /// </summary>
    public void GetSensitivtyDef(out HTuple hv_Sensitivty)
    {
        // Starts empty so the first TupleConcat yields a one-element tuple; every later call
        // appends exactly one string, giving 120 entries in all.
        hv_Sensitivty = new HTuple();
        // The first 96 entries are twelve groups of eight, numbered 0 to 7. Entry k of group g
        // (both counted from 0) therefore sits at position 8*g + k; for example, index 3 of the
        // sixth group is at 5*8 + 3 = 43.
        HOperatorSet.TupleConcat(hv_Sensitivty, "漏浆0,漏浆", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "漏浆1,漏浆", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "漏浆2,漏浆", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "漏浆3,漏浆", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "漏浆4,漏浆", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "漏浆5,漏浆", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "漏浆6,漏浆", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "漏浆7,漏浆", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "脏污0,脏污", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "脏污1,脏污", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "脏污2,脏污", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "脏污3,脏污", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "脏污4,脏污", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "脏污5,脏污", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "脏污6,脏污", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "脏污7,脏污", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "色斑0,色斑", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "色斑1,色斑", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "色斑2,色斑", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "色斑3,色斑", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "色斑4,色斑", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "色斑5,色斑", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "色斑6,色斑", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "色斑7,色斑", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "色差0,色差", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "色差1,色差", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "色差2,色差", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "色差3,色差", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "色差4,色差", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "色差5,色差", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "色差6,色差", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "色差7,色差", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "划痕0,划痕", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "划痕1,划痕", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "划痕2,划痕", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "划痕3,划痕", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "划痕4,划痕", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "划痕5,划痕", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "划痕6,划痕", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "划痕7,划痕", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "卡点0,卡点", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "卡点1,卡点", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "卡点2,卡点", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "卡点3,卡点", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "卡点4,卡点", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "卡点5,卡点", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "卡点6,卡点", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "卡点7,卡点", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "白点0,白点", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "白点1,白点", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "白点2,白点", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "白点3,白点", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "白点4,白点", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "白点5,白点", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "白点6,白点", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "白点7,白点", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "崩边0,崩边", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "崩边1,崩边", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "崩边2,崩边", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "崩边3,崩边", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "崩边4,崩边", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "崩边5,崩边", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "崩边6,崩边", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "崩边7,崩边", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "缺角0,缺角", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "缺角1,缺角", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "缺角2,缺角", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "缺角3,缺角", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "缺角4,缺角", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "缺角5,缺角", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "缺角6,缺角", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "缺角7,缺角", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "断经0,断经", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "断经1,断经", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "断经2,断经", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "断经3,断经", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "断经4,断经", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "断经5,断经", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "断经6,断经", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "断经7,断经", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "断栅0,断栅", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "断栅1,断栅", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "断栅2,断栅", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "断栅3,断栅", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "断栅4,断栅", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "断栅5,断栅", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "断栅6,断栅", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "断栅7,断栅", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "虚印0,虚印", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "虚印1,虚印", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "虚印2,虚印", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "虚印3,虚印", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "虚印4,虚印", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "虚印5,虚印", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "虚印6,虚印", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "虚印7,虚印", out hv_Sensitivty);
        // This group breaks the eight-per-group pattern. It holds sixteen entries starting at
        // position 96, which shifts the positions of the group that follows it.
        HOperatorSet.TupleConcat(hv_Sensitivty, "粗栅0,粗栅", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "粗栅1,粗栅", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "粗栅2,粗栅", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "粗栅3,粗栅", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "粗栅4,粗栅", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "粗栅5,粗栅", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "粗栅6,粗栅", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "粗栅7,粗栅", out hv_Sensitivty);
        // Numbering resumes at 10 rather than 8, so suffixes 8 and 9 never occur in this group.
        // Entries 10 to 17 occupy positions 104 to 111.
        HOperatorSet.TupleConcat(hv_Sensitivty, "粗栅10,粗栅", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "粗栅11,粗栅", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "粗栅12,粗栅", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "粗栅13,粗栅", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "粗栅14,粗栅", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "粗栅15,粗栅", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "粗栅16,粗栅", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "粗栅17,粗栅", out hv_Sensitivty);
        // The last group fills positions 112 to 119, so its index 7 is the final element.
        HOperatorSet.TupleConcat(hv_Sensitivty, "结点0,结点", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "结点1,结点", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "结点2,结点", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "结点3,结点", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "结点4,结点", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "结点5,结点", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "结点6,结点", out hv_Sensitivty);
        HOperatorSet.TupleConcat(hv_Sensitivty, "结点7,结点", out hv_Sensitivty);
    }
    #endregion

    #region Helper Functions
    /// <summary>
    /// Returns a new tuple holding hv_target followed by hv_source; for example, target [1, 2] with
    /// source [5] gives [1, 2, 5]. An empty source is not skipped but becomes the single value 0.
    /// So target [1, 2] with an empty source gives [1, 2, 0], and an empty target with an empty
    /// source gives [0].
    /// </summary>
    public void concat_tuple(HTuple hv_source, HTuple hv_target, out HTuple hv_target_out)
    {
        // The working value comes from hv_source.Clone(), so the empty-case replacement below
        // rebinds only this local variable and leaves the hv_source parameter variable as it was.
        HTuple hv_source_COPY_INP_TMP = hv_source.Clone();
        // TupleEqual yields a one-element tuple holding 1 or 0. Casting it to int and comparing
        // against 0 turns that into a C# condition that is true only when the source has no
        // elements.
        if ((int)(new HTuple(new HTuple(hv_source_COPY_INP_TMP.TupleLength()).TupleEqual(0))) != 0)
        {
            // The int converts implicitly to a one-element HTuple, so the concatenation below
            // always adds at least one element after the target.
            hv_source_COPY_INP_TMP = 0;
        }
        hv_target_out = new HTuple();
        // The order of the two concatenations fixes the layout: all of hv_target's elements come
        // first, then either the source elements or the substituted 0.
        hv_target_out = hv_target_out.TupleConcat(hv_target);
        hv_target_out = hv_target_out.TupleConcat(hv_source_COPY_INP_TMP);
        return;
    }
    #endregion
}

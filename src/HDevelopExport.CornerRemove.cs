/*
 * Marks regions near object corners. CR_SmallCorner takes four corner points. For each one it
 * slides a thin rotated strip along the columns, records the mean gray value of the region under
 * each shift, and places a longer strip at the shift with the largest jump.
 * CR_BigCornerRemove_COPY_1 cuts a square window around each valid corner, narrows it by two
 * regions and passes it with two border lines to DrawSlideLines_COPY_1. It keeps the window minus
 * that call's second output. Both methods build their output regions internally and leave
 * disposing them to the caller.
 */
using HalconDotNet;

public partial class HDevelopExport
{
    /// <summary>
    /// RowInter, ColInter, Anlge and MoveOrder must each hold at least four values, because indices
    /// 0 to 3 are selected. MoveOrder[i] multiplies every shift of corner i, so its sign sets the
    /// column direction and its size scales the step.
    /// </summary>
    public void CR_SmallCorner(HObject ho_RegionOpening, HObject ho_i_GrayImage4, out HObject
        ho_SlideRegion, HTuple hv_MeanDiameter, HTuple hv_RowInter, HTuple hv_ColInter,
        HTuple hv_Anlge, HTuple hv_MoveOrder)
    {



        // Stack for temporary objects 
        HObject[] OTemp = new HObject[20];

        // Local iconic variables 
        HObject ho_RectangleN = null, ho_RegionMoveN = null;
        HObject ho_RegionIntersectionN = null;

        // Local control variables 

        HTuple hv_ProbeOffset = new HTuple(), hv_Mean = new HTuple();
        HTuple hv_Deviation = new HTuple(), hv_Index5 = new HTuple();
        HTuple hv_Index6 = new HTuple(), hv_Hist = new HTuple();
        HTuple hv_index_i = null, hv_EdgeOffset = new HTuple();

        // Initialize local and output iconic variables 
        HOperatorSet.GenEmptyObj(out ho_SlideRegion);
        HOperatorSet.GenEmptyObj(out ho_RectangleN);
        HOperatorSet.GenEmptyObj(out ho_RegionMoveN);
        HOperatorSet.GenEmptyObj(out ho_RegionIntersectionN);
        ho_SlideRegion.Dispose();
        HOperatorSet.GenEmptyObj(out ho_SlideRegion);
        //四个折角处移动矩形，找到灰度变化最大的位置，在该位置生成滑动区域
        for (hv_index_i = 0; (int)hv_index_i <= 3; hv_index_i = (int)hv_index_i + 1)
        {
            ho_RectangleN.Dispose();
            // The probe strip has half-length 100 and half-width 0.1, which makes it a line about
            // one pixel thick. It is centred on corner i and turned by Anlge[i].
            HOperatorSet.GenRectangle2(out ho_RectangleN, hv_RowInter.TupleSelect(hv_index_i),
                hv_ColInter.TupleSelect(hv_index_i), hv_Anlge.TupleSelect(hv_index_i), 100,
                0.1);
            // Hist is cleared for each corner, so the jump search below never mixes values from
            // different corners.
            hv_Hist = new HTuple();
            // Offsets run from 8 to MeanDiameter + 10 inclusive, in steps of 1. For example, a
            // MeanDiameter of 20 gives offsets 8..30, which is 23 means.
            for (hv_ProbeOffset = 8; hv_ProbeOffset.Continue(hv_MeanDiameter + 10, 1); hv_ProbeOffset = hv_ProbeOffset.TupleAdd(1))
            {
                ho_RegionMoveN.Dispose();
                // The row shift is 0, so the strip moves only along the columns, by MoveOrder[i] *
                // offset.
                HOperatorSet.MoveRegion(ho_RectangleN, out ho_RegionMoveN, 0, hv_MoveOrder.TupleSelect(
                    hv_index_i) * hv_ProbeOffset);
                ho_RegionIntersectionN.Dispose();
                // Only the part of RegionOpening under the shifted strip is measured, and its mean
                // is taken from GrayImage4.
                HOperatorSet.Intersection(ho_RegionOpening, ho_RegionMoveN, out ho_RegionIntersectionN);
                HOperatorSet.Intensity(ho_RegionIntersectionN, ho_i_GrayImage4, out hv_Mean,
                    out hv_Deviation);
                hv_Hist = hv_Hist.TupleConcat(hv_Mean);
            }
            // The loop yields MeanDiameter + 3 means for integer diameters. This test therefore
            // fails only when MeanDiameter is 0 or less, for example offsets 8..10 giving three
            // means.
            if ((int)(new HTuple(new HTuple(hv_Hist.TupleLength()).TupleGreater(3))) != 0)
            {
                // Element j is Hist[j+1] - Hist[j], the change in mean between offsets 8 + j and 9
                // + j.
                hv_Index5 = (hv_Hist.TupleSelectRange(1, new HTuple(hv_Hist.TupleLength()) - 1)) - (hv_Hist.TupleSelectRange(0,
                    new HTuple(hv_Hist.TupleLength()) - 2));
                hv_Index5 = hv_Index5.TupleAbs();
                // TupleFind returns every index whose value equals the maximum. When jumps tie,
                // all indices are kept, and only the first one is used below.
                HOperatorSet.TupleFind(hv_Index5, hv_Index5.TupleMax(), out hv_Index6);
            }
            else
            {
                // -1 marks a profile too short to search, and it sends the code to the fallback
                // offset.
                hv_Index6 = -1;
            }

            if ((int)(new HTuple(hv_Index6.TupleLess(0))) != 0)
            {
                // Without a usable profile, the strip is placed at MeanDiameter columns from the
                // corner.
                hv_EdgeOffset = hv_MeanDiameter.Clone();
            }
            else
            {
                // Example: if the largest jump is between Hist[5] and Hist[6], Index6 is 5 and the
                // offset is 13, the shift just before the jump. With ties, the smallest such
                // offset wins.
                hv_EdgeOffset = 8 + (hv_Index6.TupleSelect(0));
            }
            ho_RectangleN.Dispose();
            // The final strip has the same centre and angle as the probe, but its half-length is
            // 400, four times as long.
            HOperatorSet.GenRectangle2(out ho_RectangleN, hv_RowInter.TupleSelect(hv_index_i),
                hv_ColInter.TupleSelect(hv_index_i), hv_Anlge.TupleSelect(hv_index_i), 400,
                0.1);
            ho_RegionMoveN.Dispose();
            HOperatorSet.MoveRegion(ho_RectangleN, out ho_RegionMoveN, 0, hv_MoveOrder.TupleSelect(
                hv_index_i) * hv_EdgeOffset);
            HObject ExpTmpOutVar_0;
            // A 1-wide, 3-high rectangle leaves the columns unchanged and adds one row above and
            // one below, which thickens the one-pixel strip.
            HOperatorSet.DilationRectangle1(ho_RegionMoveN, out ExpTmpOutVar_0, 1, 3);
            ho_RegionMoveN.Dispose();
            ho_RegionMoveN = ExpTmpOutVar_0;
            HObject ExpTmpOutVar_01;
            // Union2 writes to a temporary first, then the old SlideRegion is disposed and
            // replaced. This avoids overwriting the handle that is still an input to the call and
            // avoids leaking the old one.
            HOperatorSet.Union2(ho_SlideRegion, ho_RegionMoveN, out ExpTmpOutVar_01);
            ho_SlideRegion.Dispose();
            ho_SlideRegion = ExpTmpOutVar_01;
        }
        // Only the locals are released here. SlideRegion is an out value and belongs to the
        // caller.
        ho_RectangleN.Dispose();
        ho_RegionMoveN.Dispose();
        ho_RegionIntersectionN.Dispose();

        return;
    }

    /// <summary>
    /// RowCorner and ColCorner are read as parallel tuples, with one pass per entry. Only indices 0
    /// to 3 have a branch; extra entries build their window but add nothing to RegionRemove.
    /// </summary>
    public void CR_BigCornerRemove_COPY_1(HObject ho_RegionOpening8, HObject ho_o_RegionInter4,
        HObject ho_o_LineL, HObject ho_o_LineU, HObject ho_o_LineR, HObject ho_o_LineD, out HObject ho_RegionRemove,
        HTuple hv_MeanDiameter, HTuple hv_RowCorner, HTuple hv_ColCorner)
    {




        // Stack for temporary objects 
        HObject[] OTemp = new HObject[20];

        // Local iconic variables 
        HObject ho_RectangleN, ho_RegionIntersectionN, ho_RegionIntersectionN2;
        HObject ho_RegionClosingN, ho_RegionRemove1N, ho_RegionDofference;

        // Local control variables 

        HTuple hv_ModeCornerRemove = new HTuple();

        // Initialize local and output iconic variables 
        HOperatorSet.GenEmptyObj(out ho_RegionRemove);
        HOperatorSet.GenEmptyObj(out ho_RectangleN);
        HOperatorSet.GenEmptyObj(out ho_RegionIntersectionN);
        HOperatorSet.GenEmptyObj(out ho_RegionIntersectionN2);
        HOperatorSet.GenEmptyObj(out ho_RegionClosingN);
        HOperatorSet.GenEmptyObj(out ho_RegionRemove1N);
        HOperatorSet.GenEmptyObj(out ho_RegionDofference);
        ho_RegionRemove.Dispose();
        // One empty region, not 0 objects: Union2 yields one result per object of its first input.
        HOperatorSet.GenEmptyRegion(out ho_RegionRemove);
        //根据选中的不同的折角(上下左右)分别用不同的方式
        for (hv_ModeCornerRemove = 0; (int)hv_ModeCornerRemove <= (int)((new HTuple(hv_RowCorner.TupleLength()
            )) - 1); hv_ModeCornerRemove = (int)hv_ModeCornerRemove + 1)
        {
            // A corner whose row or column is below 1, such as 0, is skipped entirely.
            if ((int)(((hv_ColCorner.TupleSelect(hv_ModeCornerRemove)).TupleLess(1)).TupleOr(
                (hv_RowCorner.TupleSelect(hv_ModeCornerRemove)).TupleLess(1))) == 0)
            {
                ho_RectangleN.Dispose();
                // The window is an axis-aligned square with half-lengths of 2 * MeanDiameter. For
                // example, a MeanDiameter of 15 gives a 60 by 60 square centred on the corner.
                HOperatorSet.GenRectangle2(out ho_RectangleN, hv_RowCorner.TupleSelect(hv_ModeCornerRemove),
                    hv_ColCorner.TupleSelect(hv_ModeCornerRemove), 0, 2.0 * hv_MeanDiameter,
                    2.0 * hv_MeanDiameter);
                // The four branches differ only in which lines they pass to DrawSlideLines_COPY_1.
                // Index 0 passes o_LineL and o_LineU, 1 passes o_LineR and o_LineU, 2 passes
                // o_LineL and o_LineD, and 3 passes o_LineR and o_LineD.
                if ((int)(new HTuple(hv_ModeCornerRemove.TupleEqual(0))) != 0)
                {
                    ho_RegionIntersectionN.Dispose();
                    HOperatorSet.Intersection(ho_RectangleN, ho_RegionOpening8, out ho_RegionIntersectionN);
                    ho_RegionIntersectionN2.Dispose();
                    // RegionIntersectionN2 is the window's part of RegionOpening8 that also lies
                    // in o_RegionInter4. The helper receives both this narrower region and the
                    // wider one.
                    HOperatorSet.Intersection(ho_RegionIntersectionN, ho_o_RegionInter4, out ho_RegionIntersectionN2);
                    ho_RegionClosingN.Dispose(); ho_RegionRemove1N.Dispose();
                    DrawSlideLines_COPY_1(ho_RegionIntersectionN, ho_RegionIntersectionN2, ho_o_LineL,
                        ho_o_LineU, out ho_RegionClosingN, out ho_RegionRemove1N, "M", 45, hv_RowCorner.TupleSelect(
                        hv_ModeCornerRemove), hv_ColCorner.TupleSelect(hv_ModeCornerRemove),
                        hv_MeanDiameter);
                    ho_RegionDofference.Dispose();
                    // The part kept for removal is the whole window minus the helper's second
                    // output. Pixels in that output stay out of RegionRemove, and everything else
                    // in the square is added.
                    HOperatorSet.Difference(ho_RectangleN, ho_RegionRemove1N, out ho_RegionDofference);
                    HObject ExpTmpOutVar_0;
                    // RegionRemove starts as one empty region. Each union therefore returns a
                    // single region that merges this corner's part with the earlier corners.
                    HOperatorSet.Union2(ho_RegionRemove, ho_RegionDofference, out ExpTmpOutVar_0);
                    ho_RegionRemove.Dispose();
                    ho_RegionRemove = ExpTmpOutVar_0;
                }
                if ((int)(new HTuple(hv_ModeCornerRemove.TupleEqual(2))) != 0)
                {
                    ho_RegionIntersectionN.Dispose();
                    HOperatorSet.Intersection(ho_RectangleN, ho_RegionOpening8, out ho_RegionIntersectionN);
                    ho_RegionIntersectionN2.Dispose();
                    HOperatorSet.Intersection(ho_RegionIntersectionN, ho_o_RegionInter4, out ho_RegionIntersectionN2);
                    ho_RegionClosingN.Dispose(); ho_RegionRemove1N.Dispose();
                    DrawSlideLines_COPY_1(ho_RegionIntersectionN, ho_RegionIntersectionN2, ho_o_LineL,
                        ho_o_LineD, out ho_RegionClosingN, out ho_RegionRemove1N, "M", 45, hv_RowCorner.TupleSelect(
                        hv_ModeCornerRemove), hv_ColCorner.TupleSelect(hv_ModeCornerRemove),
                        hv_MeanDiameter);
                    ho_RegionDofference.Dispose();
                    HOperatorSet.Difference(ho_RectangleN, ho_RegionRemove1N, out ho_RegionDofference);
                    HObject ExpTmpOutVar_0;
                    HOperatorSet.Union2(ho_RegionRemove, ho_RegionDofference, out ExpTmpOutVar_0);
                    ho_RegionRemove.Dispose();
                    ho_RegionRemove = ExpTmpOutVar_0;
                }
                if ((int)(new HTuple(hv_ModeCornerRemove.TupleEqual(1))) != 0)
                {
                    ho_RegionIntersectionN.Dispose();
                    HOperatorSet.Intersection(ho_RectangleN, ho_RegionOpening8, out ho_RegionIntersectionN);
                    ho_RegionIntersectionN2.Dispose();
                    HOperatorSet.Intersection(ho_RegionIntersectionN, ho_o_RegionInter4, out ho_RegionIntersectionN2);
                    ho_RegionClosingN.Dispose(); ho_RegionRemove1N.Dispose();
                    DrawSlideLines_COPY_1(ho_RegionIntersectionN, ho_RegionIntersectionN2, ho_o_LineR,
                        ho_o_LineU, out ho_RegionClosingN, out ho_RegionRemove1N, "M", 45, hv_RowCorner.TupleSelect(
                        hv_ModeCornerRemove), hv_ColCorner.TupleSelect(hv_ModeCornerRemove),
                        hv_MeanDiameter);
                    ho_RegionDofference.Dispose();
                    HOperatorSet.Difference(ho_RectangleN, ho_RegionRemove1N, out ho_RegionDofference);
                    HObject ExpTmpOutVar_0;
                    HOperatorSet.Union2(ho_RegionRemove, ho_RegionDofference, out ExpTmpOutVar_0);
                    ho_RegionRemove.Dispose();
                    ho_RegionRemove = ExpTmpOutVar_0;
                }
                if ((int)(new HTuple(hv_ModeCornerRemove.TupleEqual(3))) != 0)
                {
                    ho_RegionIntersectionN.Dispose();
                    HOperatorSet.Intersection(ho_RectangleN, ho_RegionOpening8, out ho_RegionIntersectionN);
                    ho_RegionIntersectionN2.Dispose();
                    HOperatorSet.Intersection(ho_RegionIntersectionN, ho_o_RegionInter4, out ho_RegionIntersectionN2);
                    ho_RegionClosingN.Dispose(); ho_RegionRemove1N.Dispose();
                    DrawSlideLines_COPY_1(ho_RegionIntersectionN, ho_RegionIntersectionN2, ho_o_LineR,
                        ho_o_LineD, out ho_RegionClosingN, out ho_RegionRemove1N, "M", 45, hv_RowCorner.TupleSelect(
                        hv_ModeCornerRemove), hv_ColCorner.TupleSelect(hv_ModeCornerRemove),
                        hv_MeanDiameter);
                    ho_RegionDofference.Dispose();
                    HOperatorSet.Difference(ho_RectangleN, ho_RegionRemove1N, out ho_RegionDofference);
                    HObject ExpTmpOutVar_0;
                    HOperatorSet.Union2(ho_RegionRemove, ho_RegionDofference, out ExpTmpOutVar_0);
                    ho_RegionRemove.Dispose();
                    ho_RegionRemove = ExpTmpOutVar_0;
                }
            }
        }
        // The temporaries are released. RegionRemove is an out value and is left for the caller to
        // dispose.
        ho_RectangleN.Dispose();
        ho_RegionIntersectionN.Dispose();
        ho_RegionIntersectionN2.Dispose();
        ho_RegionClosingN.Dispose();
        ho_RegionRemove1N.Dispose();
        ho_RegionDofference.Dispose();

        return;
    }
}

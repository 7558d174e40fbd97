/*
 * Builds a long, thin guide region along a line region so that gaps in the line can be bridged. It
 * first cuts wide blobs out of a private copy of the input. It then keeps the long pieces that lie
 * near the largest one, and fits either a straight strip or a narrow ring through them. If long
 * pieces survive, their union is cut into 20-column strips, and a circle is fitted through the
 * centres of the first, middle and last strip in row order. Otherwise the slim leftover pieces are
 * used the same way, or their orientation and centre give a straight strip. The finally block
 * disposes the copy and every local, but not ho_o_FillRegionLine, so the caller owns the result on
 * every path, including the early returns.
 */
using HalconDotNet;
/// <summary>
/// 修复线条需要的函数
/// </summary>
public partial class HDevelopExport
{
    /// <summary>
    /// hv_i_MaxFillLength is used as a radius in two places. In the slim-piece arc case it dilates
    /// the remaining line, and in the strip arc case it is the radius of a disc around the middle
    /// strip centre. In both cases a larger value lets the fitted ring reach further from existing
    /// line pixels.
    /// </summary>
    public void fill_region_line_COPY_1(HObject ho_i_RegionLine, out HObject ho_o_FillRegionLine, HTuple hv_i_MaxFillLength)
    {
        // Local iconic variables 

        HObject ho_RegionClosing, ho_OpeningRegion, ho_ConnectedRegions;
        HObject ho_SelectedRegions, ho_ObjectSelected;
        HObject ho_Rectangle = null;
        HObject ho_LongPiecesUnion, ho_ConnectedRegions1;
        HObject ho_ConnectedRegions2 = null, ho_SortedRegions = null;
        HObject ho_Circle = null, ho_CircleSmall = null, ho_RegionDifference = null;
        HObject ho_RegionUnion = null, ho_CircleDilation = null;
        HObject ho_RegionErosion = null, ho_RegionDifference1 = null, ho_RegionDilation = null;
        HObject ho_RegionOpening = null, ho_RegionOpening1 = null, ho_RegionIntersection = null;
        HObject ho_RegionClosing1 = null, ho_RegionOpening2 = null, ho_RegionDilation1 = null;
        HObject ho_RegionIntersection1 = null, ho_ConnectedRegions3 = null, ho_ObjectSelected1 = null;
        HObject ho_RegionPartition = null, ho_SortedPartitions = null;
        // Copies all objects of the input (1, -1), so that the later Dispose calls on this
        // variable never release the caller's region.
        HObject ho_i_RegionLine_COPY_INP_TMP = ho_i_RegionLine.CopyObj(1, -1);

        // Local control variables 

        HTuple hv_Row = null, hv_Column = null, hv_Phi = null;
        HTuple hv_Length1 = null, hv_Length2 = null, hv_Number = null;
        HTuple hv_Area = new HTuple(), hv_Row1 = new HTuple(), hv_Column1 = new HTuple();
        HTuple hv_Phi1 = new HTuple(), hv_Length11 = new HTuple(), hv_Length21 = new HTuple();
        HTuple hv_Indices = new HTuple(), hv_Index = new HTuple();
        HTuple hv_RowBegin = new HTuple(), hv_ColBegin = new HTuple();
        HTuple hv_RowEnd = new HTuple(), hv_ColEnd = new HTuple();
        HTuple hv_RowMid = new HTuple(), hv_ColMid = new HTuple();
        HTuple hv_DiffRowEnd = new HTuple(), hv_DiffColEnd = new HTuple();
        HTuple hv_DiffRowMid = new HTuple(), hv_DiffColMid = new HTuple();
        HTuple hv_y1 = new HTuple(), hv_y2 = new HTuple(), hv_Temp = new HTuple();
        HTuple hv_CenterRow = new HTuple(), hv_CenterCol = new HTuple();
        HTuple hv_Angle = new HTuple(), hv_r = new HTuple();
        HTuple hv_PartitionNumber = new HTuple(), hv_PartitionArea = new HTuple();
        HTuple hv_PartitionRow = new HTuple(), hv_PartitionCol = new HTuple();
        HTuple hv_PartitionAngle = new HTuple();
        // Initialize local and output iconic variables 
        HOperatorSet.GenEmptyObj(out ho_o_FillRegionLine);
        HOperatorSet.GenEmptyObj(out ho_RegionClosing);
        HOperatorSet.GenEmptyObj(out ho_OpeningRegion);
        HOperatorSet.GenEmptyObj(out ho_ConnectedRegions);
        HOperatorSet.GenEmptyObj(out ho_SelectedRegions);
        HOperatorSet.GenEmptyObj(out ho_ObjectSelected);
        HOperatorSet.GenEmptyObj(out ho_Rectangle);
        HOperatorSet.GenEmptyObj(out ho_LongPiecesUnion);
        HOperatorSet.GenEmptyObj(out ho_ConnectedRegions1);
        HOperatorSet.GenEmptyObj(out ho_ConnectedRegions2);
        HOperatorSet.GenEmptyObj(out ho_SortedRegions);
        HOperatorSet.GenEmptyObj(out ho_Circle);
        HOperatorSet.GenEmptyObj(out ho_CircleSmall);
        HOperatorSet.GenEmptyObj(out ho_RegionDifference);
        HOperatorSet.GenEmptyObj(out ho_RegionUnion);
        HOperatorSet.GenEmptyObj(out ho_CircleDilation);
        HOperatorSet.GenEmptyObj(out ho_RegionErosion);
        HOperatorSet.GenEmptyObj(out ho_RegionDifference1);
        HOperatorSet.GenEmptyObj(out ho_RegionDilation);
        HOperatorSet.GenEmptyObj(out ho_RegionOpening);
        HOperatorSet.GenEmptyObj(out ho_RegionOpening1);
        HOperatorSet.GenEmptyObj(out ho_RegionIntersection);
        HOperatorSet.GenEmptyObj(out ho_RegionClosing1);
        HOperatorSet.GenEmptyObj(out ho_RegionOpening2);
        HOperatorSet.GenEmptyObj(out ho_RegionDilation1);
        HOperatorSet.GenEmptyObj(out ho_RegionIntersection1);
        HOperatorSet.GenEmptyObj(out ho_ConnectedRegions3);
        HOperatorSet.GenEmptyObj(out ho_ObjectSelected1);
        HOperatorSet.GenEmptyObj(out ho_RegionPartition);
        HOperatorSet.GenEmptyObj(out ho_SortedPartitions);
        try
        {
            //去除线条上的块状区域
            ho_RegionClosing.Dispose();
            // The closing with radius 8.5 merges nearby pixels. The opening with radius 15.5 then
            // keeps only parts that can hold a disc of that radius, so only thick blobs survive in
            // ho_OpeningRegion.
            HOperatorSet.ClosingCircle(ho_i_RegionLine_COPY_INP_TMP, out ho_RegionClosing, 8.5);
            ho_OpeningRegion.Dispose();
            HOperatorSet.OpeningCircle(ho_RegionClosing, out ho_OpeningRegion, 15.5);
            {
                HObject ExpTmpOutVar_0;
                // Grows the blobs by 5.5 so that the difference below also strips the thin fringe
                // around each blob, not just its core.
                HOperatorSet.DilationCircle(ho_OpeningRegion, out ExpTmpOutVar_0, 5.5);
                ho_OpeningRegion.Dispose();
                ho_OpeningRegion = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                // Replaces the working copy through a temporary, disposing the old object first.
                // The same pattern is used wherever an operator's input and output share one
                // variable.
                HOperatorSet.Difference(ho_i_RegionLine_COPY_INP_TMP, ho_OpeningRegion, out ExpTmpOutVar_0);
                ho_i_RegionLine_COPY_INP_TMP.Dispose();
                ho_i_RegionLine_COPY_INP_TMP = ExpTmpOutVar_0;
            }
            ho_ConnectedRegions.Dispose();
            HOperatorSet.Connection(ho_i_RegionLine_COPY_INP_TMP, out ho_ConnectedRegions);
            ho_SelectedRegions.Dispose();
            // Keeps only connected pieces whose largest extent is at least 30 pixels.
            HOperatorSet.SelectShape(ho_ConnectedRegions, out ho_SelectedRegions, "max_diameter",
                "and", 30, 99999);
            ho_ObjectSelected.Dispose();
            // Picks the single piece with the largest area. Its rotated bounding box gives the
            // direction of the main line.
            HOperatorSet.SelectShapeStd(ho_SelectedRegions, out ho_ObjectSelected, "max_area",
                70);
            HOperatorSet.SmallestRectangle2(ho_ObjectSelected, out hv_Row, out hv_Column,
                out hv_Phi, out hv_Length1, out hv_Length2);
            // Phi is empty when no piece passed the diameter filter. In that case the corridor
            // step is skipped and ho_SelectedRegions stays as selected.
            if ((int)(new HTuple((new HTuple(hv_Phi.TupleLength())).TupleGreater(0))) != 0)
            {
                ho_Rectangle.Dispose();
                // Builds a corridor 1200 long and 22 wide (half-lengths 600 and 11) along the
                // largest piece. Long pieces outside it are dropped by the intersection.
                HOperatorSet.GenRectangle2(out ho_Rectangle, hv_Row, hv_Column, hv_Phi, 600,
                    11);
                {
                    HObject ExpTmpOutVar_0;
                    HOperatorSet.Intersection(ho_Rectangle, ho_SelectedRegions, out ExpTmpOutVar_0);
                    ho_SelectedRegions.Dispose();
                    ho_SelectedRegions = ExpTmpOutVar_0;
                }
            }
            ho_LongPiecesUnion.Dispose();
            HOperatorSet.Union1(ho_SelectedRegions, out ho_LongPiecesUnion);
            ho_ConnectedRegions1.Dispose();
            HOperatorSet.Connection(ho_LongPiecesUnion, out ho_ConnectedRegions1);
            // Union and then connection merge long pieces that touch into one component, so Number
            // counts separate long segments.
            HOperatorSet.CountObj(ho_ConnectedRegions1, out hv_Number);

            // No long segment survived, so the fit falls back to all pieces of the blob-free line.
            if ((int)(new HTuple(hv_Number.TupleLess(1))) != 0)
            {
                ho_ConnectedRegions2.Dispose();
                HOperatorSet.Connection(ho_i_RegionLine_COPY_INP_TMP, out ho_ConnectedRegions2);
                //对域排序，因为输入为整条线路，所以要按照距离排序，排序完按理来说拟合出来才会是一条直线
                ho_SortedRegions.Dispose();
                // Sorts ascending by the row of each piece's first point. Index 0 and the last
                // index are therefore the pieces at the two row extremes, which is what the
                // three-point fit below relies on.
                HOperatorSet.SortRegion(ho_ConnectedRegions2, out ho_SortedRegions, "first_point",
                    "true", "row");
                //求各域的面积和中心点
                HOperatorSet.AreaCenter(ho_SortedRegions, out hv_Area, out hv_Row1, out hv_Column1);
                // From here on, Row1 and Column1 hold rotated-rectangle centres, Length11 the
                // half-length and Length21 the half-width of each piece.
                HOperatorSet.SmallestRectangle2(ho_SortedRegions, out hv_Row1, out hv_Column1,
                    out hv_Phi1, out hv_Length11, out hv_Length21);
                ho_o_FillRegionLine.Dispose();
                HOperatorSet.GenEmptyObj(out ho_o_FillRegionLine);
                if ((int)(new HTuple(hv_Row1.TupleGreater(0))) != 0)
                {
                    //挑选细长的域
                    hv_Indices = new HTuple();
                    HTuple end_val = new HTuple(hv_Length21.TupleLength()) - 1;
                    for (hv_Index = 0; (int)hv_Index <= (int)end_val; hv_Index = (int)hv_Index + 1)
                    {
                        // Keeps pieces narrower than a half-width of 4 and longer than a
                        // half-length of 6. For example, half-width 3 with half-length 10 is kept,
                        // while half-width 5 is rejected.
                        if ((int)((new HTuple(hv_Length21.TupleSelect(hv_Index).TupleLess(4))).TupleAnd(
                            new HTuple(hv_Length11.TupleSelect(hv_Index).TupleGreater(6)))) != 0)
                        {
                            hv_Indices = hv_Indices.TupleConcat(hv_Index);
                        }
                    }
                    // A circle needs three points, so three or more slim pieces are required. Two
                    // or fewer go to the orientation-based branch below.
                    if ((int)(new HTuple((new HTuple(hv_Indices.TupleLength())).TupleGreater(2))) != 0)
                    {
                        hv_RowBegin = hv_Row1.TupleSelect(hv_Indices.TupleSelect(0));
                        hv_ColBegin = hv_Column1.TupleSelect(hv_Indices.TupleSelect(0));
                        hv_RowEnd = hv_Row1.TupleSelect(hv_Indices.TupleSelect(
                            new HTuple(hv_Indices.TupleLength()) - 1));
                        hv_ColEnd = hv_Column1.TupleSelect(hv_Indices.TupleSelect(
                            new HTuple(hv_Indices.TupleLength()) - 1));
                        // The middle index uses integer division of the count minus one. Five slim
                        // pieces give index 2, and four give index 1.
                        hv_RowMid = hv_Row1.TupleSelect(hv_Indices.TupleSelect(
                            (new HTuple(hv_Indices.TupleLength()) - 1) / 2));
                        hv_ColMid = hv_Column1.TupleSelect(hv_Indices.TupleSelect(
                            (new HTuple(hv_Indices.TupleLength()) - 1) / 2));
                        hv_DiffRowEnd = hv_RowBegin - hv_RowEnd;
                        hv_DiffColEnd = hv_ColBegin - hv_ColEnd;
                        hv_DiffRowMid = hv_RowBegin - hv_RowMid;
                        hv_DiffColMid = hv_ColBegin - hv_ColMid;
                        // y1 and y2 are the right-hand sides of the equal-distance equations.
                        // Setting |C−Begin|² = |C−End|² and |C−Begin|² = |C−Mid|² gives
                        // Row·DiffRowEnd + Col·DiffColEnd = y1 and Row·DiffRowMid + Col·DiffColMid
                        // = y2.
                        hv_y1 = (((hv_RowBegin * hv_RowBegin) - (hv_RowEnd * hv_RowEnd)) + (
                            (hv_ColBegin * hv_ColBegin) - (hv_ColEnd * hv_ColEnd))) / 2.0;
                        hv_y2 = (((hv_RowBegin * hv_RowBegin) - (hv_RowMid * hv_RowMid)) + (
                            (hv_ColBegin * hv_ColBegin) - (hv_ColMid * hv_ColMid))) / 2.0;
                        // Temp is the negated determinant of that 2×2 system, and it is zero when
                        // the three points are collinear. For example, Begin (0,0), Mid (5,5) and
                        // End (10,10) give (−10)(−5) − (−10)(−5) = 0, so the straight-strip branch
                        // is taken.
                        hv_Temp = (hv_DiffColEnd * hv_DiffRowMid) - (hv_DiffRowEnd * hv_DiffColMid);
                        if ((int)(new HTuple((hv_Temp.TupleFabs()).TupleLess(0.00001))) != 0)
                        {
                            hv_r = -1;
                            hv_CenterRow = 0;
                            hv_CenterCol = 0;
                            HOperatorSet.AngleLx(hv_RowBegin, hv_ColBegin, hv_RowMid, hv_ColMid, out hv_Angle);
                            ho_o_FillRegionLine.Dispose();
                            // Builds a straight strip 2000 long and 3 wide, centred on the first
                            // point and running toward the middle point. The return still runs the
                            // finally block.
                            HOperatorSet.GenRectangle2(out ho_o_FillRegionLine, hv_RowBegin, hv_ColBegin, hv_Angle,
                                1000, 1.5);
                            return;
                        }
                        // Cramer's rule solves the system. For Begin (0,0), Mid (10,10) and End
                        // (0,20): Temp = 200, y1 = −200 and y2 = −100. This gives CenterRow = 0
                        // and CenterCol = 10, and r = 10, which is the distance to all three
                        // points.
                        hv_CenterRow = -((hv_DiffColMid * hv_y1) - (hv_DiffColEnd * hv_y2)) / hv_Temp;
                        hv_CenterCol = -((hv_DiffRowEnd * hv_y2) - (hv_DiffRowMid * hv_y1)) / hv_Temp;
                        hv_r = (((hv_RowBegin - hv_CenterRow) * (hv_RowBegin - hv_CenterRow)) + (
                            (hv_ColBegin - hv_CenterCol) * (hv_ColBegin - hv_CenterCol))).TupleSqrt();
                        //#################此处通过计算半径大小估计角度
                        if ((int)(new HTuple(hv_r.TupleGreater(10000))) != 0)
                        {
                            // A radius above 10000 means the arc is almost flat, so a straight
                            // strip along the begin-to-middle direction is used instead of a ring.
                            HOperatorSet.AngleLx(hv_RowBegin, hv_ColBegin, hv_RowMid, hv_ColMid, out hv_Angle);
                            ho_o_FillRegionLine.Dispose();
                            HOperatorSet.GenRectangle2(out ho_o_FillRegionLine, hv_RowBegin, hv_ColBegin, hv_Angle,
                                1000, 1.5);
                        }
                        else
                        {
                            ho_Circle.Dispose();
                            // Circle has radius r + 1.5 and CircleSmall has r − 1.5. Their
                            // difference is a ring about 3 px wide, centred on the fitted arc.
                            HOperatorSet.GenCircle(out ho_Circle, hv_CenterRow, hv_CenterCol, hv_r + 1.5);
                            ho_CircleSmall.Dispose();
                            HOperatorSet.GenCircle(out ho_CircleSmall, hv_CenterRow, hv_CenterCol, hv_r - 1.5);
                            ho_RegionDifference.Dispose();
                            HOperatorSet.Difference(ho_Circle, ho_CircleSmall, out ho_RegionDifference);
                            ho_RegionUnion.Dispose();
                            // The whole remaining line is merged and dilated by
                            // hv_i_MaxFillLength. Intersecting the ring with it keeps only the
                            // parts of the arc within that distance of existing line pixels.
                            HOperatorSet.Union1(ho_i_RegionLine_COPY_INP_TMP, out ho_RegionUnion);
                            ho_CircleDilation.Dispose();
                            HOperatorSet.DilationCircle(ho_RegionUnion, out ho_CircleDilation, hv_i_MaxFillLength);
                            ho_o_FillRegionLine.Dispose();
                            HOperatorSet.Intersection(ho_CircleDilation, ho_RegionDifference, out ho_o_FillRegionLine
                                );
                        }
                    }
                    else
                    {
                        // Narrows every rectangle tuple to the slim pieces only, so the angle
                        // tests and means below ignore the other pieces.
                        HOperatorSet.TupleSelect(hv_Phi1, hv_Indices, out hv_Phi1);
                        HOperatorSet.TupleSelect(hv_Row1, hv_Indices, out hv_Row1);
                        HOperatorSet.TupleSelect(hv_Column1, hv_Indices, out hv_Column1);
                        HOperatorSet.TupleSelect(hv_Length11, hv_Indices, out hv_Length11);
                        HOperatorSet.TupleSelect(hv_Length21, hv_Indices, out hv_Length21);
                        if ((int)(new HTuple(hv_Length21.TupleGreater(0))) != 0)
                        {
                            if ((int)(new HTuple(hv_Phi1.TupleLess(0))) != 0)
                            {
                                // SmallestRectangle2 gives angles in (−π/2, π/2]. Adding π to
                                // negative values moves the range to [0, π), so near-vertical
                                // pieces sit around 90° instead of splitting between −90° and
                                // +90°.
                                hv_Phi1 = hv_Phi1 + (new HTuple(180)).TupleRad();
                            }
                            // Angles outside 80°–100° are treated as clearly non-vertical. For
                            // example, −0.5 rad becomes about 151°, which is above 100°, so a
                            // 1-pixel-wide strip is laid through the mean centre at the mean
                            // angle.
                            if ((int)(new HTuple((hv_Phi1 - (new HTuple(100)).TupleRad()).TupleGreater(0))) != 0)
                            {
                                ho_o_FillRegionLine.Dispose();
                                HOperatorSet.GenRectangle2(out ho_o_FillRegionLine, hv_Row1.TupleMean(),
                                    hv_Column1.TupleMean(), hv_Phi1.TupleMean(), 1000, 0.5);
                            }
                            else if ((int)(new HTuple((hv_Phi1 - (new HTuple(80)).TupleRad()).TupleLess(0))) != 0)
                            {
                                ho_o_FillRegionLine.Dispose();
                                HOperatorSet.GenRectangle2(out ho_o_FillRegionLine, hv_Row1.TupleMean(),
                                    hv_Column1.TupleMean(), hv_Phi1.TupleMean(), 1000, 0.5);
                            }
                            else
                            {
                                ho_RegionErosion.Dispose();
                                // Near-vertical case. Eroding with a 3×1 rectangle and subtracting
                                // leaves the pixels that lack a left or right neighbour, which are
                                // the horizontal borders of the line.
                                HOperatorSet.ErosionRectangle1(ho_i_RegionLine_COPY_INP_TMP, out ho_RegionErosion, 3,
                                    1);
                                ho_RegionDifference1.Dispose();
                                HOperatorSet.Difference(ho_i_RegionLine_COPY_INP_TMP, ho_RegionErosion, out ho_RegionDifference1);
                                ho_RegionDilation.Dispose();
                                // A vertical 1×3 dilation followed by a 2×1 opening keeps border
                                // marks that are at least 2 pixels wide.
                                HOperatorSet.DilationRectangle1(ho_RegionDifference1, out ho_RegionDilation, 1, 3);
                                ho_RegionOpening.Dispose();
                                HOperatorSet.OpeningRectangle1(ho_RegionDilation, out ho_RegionOpening, 2, 1);
                                ho_RegionErosion.Dispose();
                                // Same as above with the axes swapped: the 1×3 erosion leaves top
                                // and bottom border pixels, which are then thickened horizontally
                                // and opened vertically.
                                HOperatorSet.ErosionRectangle1(ho_i_RegionLine_COPY_INP_TMP, out ho_RegionErosion, 1,
                                    3);
                                ho_RegionDifference1.Dispose();
                                HOperatorSet.Difference(ho_i_RegionLine_COPY_INP_TMP, ho_RegionErosion, out ho_RegionDifference1);
                                ho_RegionDilation.Dispose();
                                HOperatorSet.DilationRectangle1(ho_RegionDifference1, out ho_RegionDilation, 3, 1);
                                ho_RegionOpening1.Dispose();
                                HOperatorSet.OpeningRectangle1(ho_RegionDilation, out ho_RegionOpening1, 1, 2);
                                ho_RegionIntersection.Dispose();
                                // Keeps only pixels that carry both kinds of border marks.
                                HOperatorSet.Intersection(ho_RegionOpening, ho_RegionOpening1, out ho_RegionIntersection);
                                ho_RegionClosing1.Dispose();
                                // Closing with a 31×1 rectangle bridges horizontal gaps of up to
                                // about 30 pixels. Opening with 7×1 then removes runs narrower
                                // than 7, and the 31×31 dilation turns the survivors into a search
                                // mask.
                                HOperatorSet.ClosingRectangle1(ho_RegionIntersection, out ho_RegionClosing1, 31, 1);
                                ho_RegionOpening2.Dispose();
                                HOperatorSet.OpeningRectangle1(ho_RegionClosing1, out ho_RegionOpening2, 7, 1);
                                ho_RegionDilation1.Dispose();
                                HOperatorSet.DilationRectangle1(ho_RegionOpening2, out ho_RegionDilation1, 31, 31);
                                ho_RegionIntersection1.Dispose();
                                // Restricts the border marks to pixels within about 15 pixels of
                                // the surviving runs.
                                HOperatorSet.Intersection(ho_RegionDilation1, ho_RegionIntersection, out ho_RegionIntersection1);
                                ho_ConnectedRegions3.Dispose();
                                HOperatorSet.Connection(ho_RegionIntersection1, out ho_ConnectedRegions3);
                                ho_ObjectSelected1.Dispose();
                                // The largest remaining component defines the strip. Its rotated
                                // box gives the centre and angle of a strip 2000 long and 1 wide.
                                HOperatorSet.SelectShapeStd(ho_ConnectedRegions3, out ho_ObjectSelected1, "max_area",
                                    70);
                                HOperatorSet.SmallestRectangle2(ho_ObjectSelected1, out hv_Row1, out hv_Column1,
                                    out hv_Phi1, out hv_Length11, out hv_Length21);
                                ho_o_FillRegionLine.Dispose();
                                HOperatorSet.GenRectangle2(out ho_o_FillRegionLine, hv_Row1.TupleMean(),
                                    hv_Column1.TupleMean(), hv_Phi1.TupleMean(), 1000, 0.5);
                            }
                        }
                    }
                }
            }
            else
            {
                {
                    HObject ExpTmpOutVar_0;
                    // Merges the long segments back into one region before it is cut into strips.
                    HOperatorSet.Union1(ho_ConnectedRegions1, out ExpTmpOutVar_0);
                    ho_i_RegionLine_COPY_INP_TMP.Dispose();
                    ho_i_RegionLine_COPY_INP_TMP = ExpTmpOutVar_0;
                }
                ho_RegionPartition.Dispose();
                // Cuts the region into pieces 20 columns wide. Each piece then gives one sample
                // point along the line.
                HOperatorSet.PartitionRectangle(ho_i_RegionLine_COPY_INP_TMP, out ho_RegionPartition, 20,
                    1000);
                {
                    HObject ExpTmpOutVar_0;
                    // Drops slivers with an area below 4 pixels, because they would give
                    // unreliable centres.
                    HOperatorSet.SelectShape(ho_RegionPartition, out ExpTmpOutVar_0, "area",
                        "and", 4, 99999);
                    ho_RegionPartition.Dispose();
                    ho_RegionPartition = ExpTmpOutVar_0;
                }
                //求域的数量
                HOperatorSet.CountObj(ho_RegionPartition, out hv_PartitionNumber);
                //对域排序，因为输入为整条线路，所以要按照距离排序，排序完按理来说拟合出来才会是一条直线
                ho_SortedPartitions.Dispose();
                HOperatorSet.SortRegion(ho_RegionPartition, out ho_SortedPartitions, "first_point",
                    "true", "row");
                //求各域的面积和中心点
                HOperatorSet.AreaCenter(ho_SortedPartitions, out hv_PartitionArea, out hv_PartitionRow, out hv_PartitionCol);
                // A circle fit needs at least three strip centres.
                if ((int)(new HTuple((new HTuple(hv_PartitionArea.TupleLength())).TupleLess(3))) != 0)
                {
                    if ((int)(new HTuple((new HTuple(hv_PartitionArea.TupleLength())).TupleGreater(1))) != 0)
                    {
                        // With exactly two strips, the strip is 600 long and 2 wide, runs from the
                        // first centre toward the second, and is centred on the first.
                        HOperatorSet.AngleLx(hv_PartitionRow.TupleSelect(0), hv_PartitionCol.TupleSelect(
                            0), hv_PartitionRow.TupleSelect(1), hv_PartitionCol.TupleSelect(1), out hv_PartitionAngle);
                        ho_o_FillRegionLine.Dispose();
                        HOperatorSet.GenRectangle2(out ho_o_FillRegionLine, hv_PartitionRow.TupleSelect(
                            0), hv_PartitionCol.TupleSelect(0), hv_PartitionAngle, 300, 1);
                    }
                    else
                    {
                        hv_r = -1;
                        hv_CenterRow = 0;
                        hv_CenterCol = 0;
                        ho_o_FillRegionLine.Dispose();
                        // With one strip or none, the merged long segments themselves are
                        // returned.
                        HOperatorSet.Union1(ho_i_RegionLine_COPY_INP_TMP, out ho_o_FillRegionLine);
                    }
                    return;
                }
                //第一个域、最后一个域和中间域的中心点
                hv_RowBegin = hv_PartitionRow.TupleSelect(0);
                hv_ColBegin = hv_PartitionCol.TupleSelect(0);
                // PartitionNumber counts the strips after the area filter, so it matches the
                // length of PartitionRow. The middle index again uses integer division: 5 strips
                // give index 2.
                hv_RowEnd = hv_PartitionRow.TupleSelect(hv_PartitionNumber - 1);
                hv_ColEnd = hv_PartitionCol.TupleSelect(hv_PartitionNumber - 1);
                hv_RowMid = hv_PartitionRow.TupleSelect((hv_PartitionNumber - 1) / 2);
                hv_ColMid = hv_PartitionCol.TupleSelect((hv_PartitionNumber - 1) / 2);
                hv_DiffRowEnd = hv_RowBegin - hv_RowEnd;
                hv_DiffColEnd = hv_ColBegin - hv_ColEnd;
                hv_DiffRowMid = hv_RowBegin - hv_RowMid;
                hv_DiffColMid = hv_ColBegin - hv_ColMid;
                hv_y1 = (((hv_RowBegin * hv_RowBegin) - (hv_RowEnd * hv_RowEnd)) + (
                    (hv_ColBegin * hv_ColBegin) - (hv_ColEnd * hv_ColEnd))) / 2.0;
                hv_y2 = (((hv_RowBegin * hv_RowBegin) - (hv_RowMid * hv_RowMid)) + (
                    (hv_ColBegin * hv_ColBegin) - (hv_ColMid * hv_ColMid))) / 2.0;
                hv_Temp = (hv_DiffColEnd * hv_DiffRowMid) - (hv_DiffRowEnd * hv_DiffColMid);
                // Same collinearity test as in the slim-piece branch. Three aligned centres give a
                // straight strip and leave the method.
                if ((int)(new HTuple((hv_Temp.TupleFabs()).TupleLess(0.00001))) != 0)
                {
                    hv_r = -1;
                    hv_CenterRow = 0;
                    hv_CenterCol = 0;
                    HOperatorSet.AngleLx(hv_RowBegin, hv_ColBegin, hv_RowMid, hv_ColMid, out hv_Angle);
                    ho_o_FillRegionLine.Dispose();
                    HOperatorSet.GenRectangle2(out ho_o_FillRegionLine, hv_RowBegin, hv_ColBegin, hv_Angle,
                        1000, 1.5);
                    return;
                }
                hv_CenterRow = -((hv_DiffColMid * hv_y1) - (hv_DiffColEnd * hv_y2)) / hv_Temp;
                hv_CenterCol = -((hv_DiffRowEnd * hv_y2) - (hv_DiffRowMid * hv_y1)) / hv_Temp;
                hv_r = (((hv_RowBegin - hv_CenterRow) * (hv_RowBegin - hv_CenterRow)) + (
                    (hv_ColBegin - hv_CenterCol) * (hv_ColBegin - hv_CenterCol))).TupleSqrt();
                //#################此处通过计算半径大小估计角度
                if ((int)(new HTuple(hv_r.TupleGreater(10000))) != 0)
                {
                    HOperatorSet.AngleLx(hv_RowBegin, hv_ColBegin, hv_RowMid, hv_ColMid, out hv_Angle);
                    ho_o_FillRegionLine.Dispose();
                    HOperatorSet.GenRectangle2(out ho_o_FillRegionLine, hv_RowBegin, hv_ColBegin, hv_Angle,
                        1000, 1.5);
                }
                else
                {
                    ho_Circle.Dispose();
                    // The ring here runs from radius r out to r + 3, so it lies on and just
                    // outside the fitted circle. This differs from the ±1.5 ring that the
                    // slim-piece branch centres on the circle.
                    HOperatorSet.GenCircle(out ho_Circle, hv_CenterRow, hv_CenterCol, hv_r + 3);
                    ho_CircleSmall.Dispose();
                    HOperatorSet.GenCircle(out ho_CircleSmall, hv_CenterRow, hv_CenterCol, hv_r - 0);
                    ho_RegionDifference.Dispose();
                    HOperatorSet.Difference(ho_Circle, ho_CircleSmall, out ho_RegionDifference);
                    ho_CircleDilation.Dispose();
                    // A disc of radius hv_i_MaxFillLength around the middle strip centre limits
                    // how much of the ring is returned.
                    HOperatorSet.GenCircle(out ho_CircleDilation, hv_RowMid, hv_ColMid, hv_i_MaxFillLength);
                    ho_o_FillRegionLine.Dispose();
                    HOperatorSet.Intersection(ho_CircleDilation, ho_RegionDifference, out ho_o_FillRegionLine
                        );
                }
            }
        }
        finally
        {
            // Releases the working copy and every local iconic object. The output is left alone,
            // so the caller must dispose it.
            ho_i_RegionLine_COPY_INP_TMP.Dispose();
            ho_RegionClosing.Dispose();
            ho_OpeningRegion.Dispose();
            ho_ConnectedRegions.Dispose();
            ho_SelectedRegions.Dispose();
            ho_ObjectSelected.Dispose();
            ho_Rectangle.Dispose();
            ho_LongPiecesUnion.Dispose();
            ho_ConnectedRegions1.Dispose();
            ho_ConnectedRegions2.Dispose();
            ho_SortedRegions.Dispose();
            ho_Circle.Dispose();
            ho_CircleSmall.Dispose();
            ho_RegionDifference.Dispose();
            ho_RegionUnion.Dispose();
            ho_CircleDilation.Dispose();
            ho_RegionErosion.Dispose();
            ho_RegionDifference1.Dispose();
            ho_RegionDilation.Dispose();
            ho_RegionOpening.Dispose();
            ho_RegionOpening1.Dispose();
            ho_RegionIntersection.Dispose();
            ho_RegionClosing1.Dispose();
            ho_RegionOpening2.Dispose();
            ho_RegionDilation1.Dispose();
            ho_RegionIntersection1.Dispose();
            ho_ConnectedRegions3.Dispose();
            ho_ObjectSelected1.Dispose();
            ho_RegionPartition.Dispose();
            ho_SortedPartitions.Dispose();
        }
    }
}

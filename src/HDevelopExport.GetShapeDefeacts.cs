/*
 * Refines three region masks for one inspected object with HALCON morphology: an edge-defect
 * region, a body region that starts from ho_RegionV, and a chip-defect region. Each output starts
 * as a copy of its input. The edge output then gains the parts of ho_ObjectSelected outside
 * ho_RegionY. The body mask is rebuilt from gray-value thresholds of ho_Image1 and ho_GrayImage,
 * and long straight lines inside it extend the edge output. Chip candidates are searched in bright
 * bands along the rebuilt body border, grown, and filtered by sizes read from hv_EdgePar. Inputs
 * are only read; the caller owns the three outputs.
 */
using HalconDotNet;

public partial class HDevelopExport
{
    /// <summary>
    /// Reads hv_EdgePar at indices 2, 3, 4, 5, 6 and 60, so that tuple needs at least 61 elements.
    /// The eight corner coordinates are concatenated into two tuples that are paired with a
    /// four-element radius tuple, so each corner row and column is used as a single value.
    /// hv_scalechip scales the two bright thresholds on ho_GrayImage. Every local object is
    /// disposed before return. The three out parameters are left alive for the caller to dispose.
    /// </summary>
    public void GetShapeDefeacts(HObject ho_ObjectSelected,
        HObject ho_RegionY, HObject ho_RegionEdge, HObject ho_DiffRect, HObject ho_RegionLeft,
        HObject ho_RegionRight, HObject ho_RegionUp, HObject ho_RegionDown, HObject ho_RegionV,
        HObject ho_RegionChip, HObject ho_Image1, HObject ho_DiffEdge, HObject ho_GrayImage,
        out HObject ho_RegionVOut, out HObject ho_RegionEdgeOut, out HObject ho_RegionChipOut,
        HTuple hv_EdgePar, HTuple hv_ciecle_d, HTuple hv_RowUpLeft, HTuple hv_RowDownRight,
        HTuple hv_RowDownLeft, HTuple hv_RowUpRight, HTuple hv_ColUpLeft, HTuple hv_ColDownRight,
        HTuple hv_ColDownLeft, HTuple hv_ColUpRight, HTuple hv_scalechip)
    {
        // Local iconic variables 
        HObject ho_RegionDifference, ho_RegionOpening, ho_RegionRest, ho_Skeleton;
        HObject ho_RegionMoved, ho_RegionShift, ho_RegionOpeningV, ho_RegionOpeningH;
        HObject ho_RegionCorner, ho_RegionClosing, ho_ConnectedRegions, ho_RegionTem1;
        HObject ho_RegionClosingCorner, ho_RegionTem2, ho_RegionTem3, ho_RegionTem4;
        HObject ho_RegionUnion1, ho_RegionUnion2, ho_RegionTem5, ho_RegionBorder;
        HObject ho_RegionCornerDefects, ho_Circles, ho_RegionCornerDilation, ho_RegionEdgeDilation;
        HObject ho_RegionErosion, ho_RegionErosion2, ho_RegionStrip, ho_RegionStripDefects;
        HObject ho_RegionThresh, ho_RegionThresh2, ho_RegionVOpening, ho_RegionChipCandidates;
        HObject ho_RegionChipDilation;

        //Protect point defect
        HObject ho_RegionEdgeDevide = ho_RegionEdge.CopyObj(1, -1);

        // Local control variables 
        HTuple hv_Radius = null;

        // Initialize local and output iconic variables 
        HOperatorSet.GenEmptyObj(out ho_RegionVOut);
        // Every iconic variable, outputs included, first gets an empty object so that each later
        // "Dispose, then assign" step always has a valid object to release, even on its first use.
        HOperatorSet.GenEmptyObj(out ho_RegionEdgeOut);
        HOperatorSet.GenEmptyObj(out ho_RegionChipOut);
        HOperatorSet.GenEmptyObj(out ho_RegionDifference);
        HOperatorSet.GenEmptyObj(out ho_RegionOpening);
        HOperatorSet.GenEmptyObj(out ho_RegionRest);
        HOperatorSet.GenEmptyObj(out ho_Skeleton);
        HOperatorSet.GenEmptyObj(out ho_RegionMoved);
        HOperatorSet.GenEmptyObj(out ho_RegionShift);
        HOperatorSet.GenEmptyObj(out ho_RegionOpeningV);
        HOperatorSet.GenEmptyObj(out ho_RegionOpeningH);
        HOperatorSet.GenEmptyObj(out ho_RegionCorner);
        HOperatorSet.GenEmptyObj(out ho_RegionClosing);
        HOperatorSet.GenEmptyObj(out ho_ConnectedRegions);
        HOperatorSet.GenEmptyObj(out ho_RegionTem1);
        HOperatorSet.GenEmptyObj(out ho_RegionClosingCorner);
        HOperatorSet.GenEmptyObj(out ho_RegionTem2);
        HOperatorSet.GenEmptyObj(out ho_RegionTem3);
        HOperatorSet.GenEmptyObj(out ho_RegionTem4);
        HOperatorSet.GenEmptyObj(out ho_RegionUnion1);
        HOperatorSet.GenEmptyObj(out ho_RegionUnion2);
        HOperatorSet.GenEmptyObj(out ho_RegionTem5);
        HOperatorSet.GenEmptyObj(out ho_RegionBorder);
        HOperatorSet.GenEmptyObj(out ho_RegionCornerDefects);
        HOperatorSet.GenEmptyObj(out ho_Circles);
        HOperatorSet.GenEmptyObj(out ho_RegionCornerDilation);
        HOperatorSet.GenEmptyObj(out ho_RegionEdgeDilation);
        HOperatorSet.GenEmptyObj(out ho_RegionErosion);
        HOperatorSet.GenEmptyObj(out ho_RegionErosion2);
        HOperatorSet.GenEmptyObj(out ho_RegionStrip);
        HOperatorSet.GenEmptyObj(out ho_RegionStripDefects);
        HOperatorSet.GenEmptyObj(out ho_RegionThresh);
        HOperatorSet.GenEmptyObj(out ho_RegionThresh2);
        HOperatorSet.GenEmptyObj(out ho_RegionVOpening);
        HOperatorSet.GenEmptyObj(out ho_RegionChipCandidates);
        HOperatorSet.GenEmptyObj(out ho_RegionChipDilation);

        //异常片-改变
        ho_RegionChipOut.Dispose();
        // The outputs are independent copies, so the many in-place replacements that follow never
        // touch the caller's ho_RegionChip, ho_RegionEdge or ho_RegionV.
        ho_RegionChipOut = ho_RegionChip.CopyObj(1, -1);

        ho_RegionEdgeOut.Dispose();
        ho_RegionEdgeOut = ho_RegionEdgeDevide.CopyObj(1, -1);

        ho_RegionVOut.Dispose();
        ho_RegionVOut = ho_RegionV.CopyObj(1, -1);

        //底线寻找
        ho_RegionDifference.Dispose();
        // Residual of the object not covered by ho_RegionY. The 5x5 opening that follows keeps
        // only the cores that are at least 5 pixels thick in both directions.
        HOperatorSet.Difference(ho_ObjectSelected, ho_RegionY, out ho_RegionDifference);
        ho_RegionOpening.Dispose();
        HOperatorSet.OpeningRectangle1(ho_RegionDifference, out ho_RegionOpening, 5, 5);
        {
            // Each braced block writes the operator result into a fresh temporary, disposes the
            // old object and then re-points the variable. This releases the previous unmanaged
            // region when the same variable is both input and output, instead of losing its
            // handle.
            HObject ExpTmpOutVar_0;
            // Dilating the cores by 17x17 and intersecting with the unopened residual (next block)
            // restores the thin fringe within 8 pixels of a surviving core. For example, a
            // 3-pixel-wide sliver attached to a 5x5 blob stays, while an isolated 3-pixel line
            // with no core nearby is dropped.
            HOperatorSet.DilationRectangle1(ho_RegionOpening, out ExpTmpOutVar_0, 17, 17);
            ho_RegionOpening.Dispose();
            ho_RegionOpening = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionOpening, ho_RegionDifference, out ExpTmpOutVar_0);
            ho_RegionDifference.Dispose();
            ho_RegionDifference = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            // The rescued residual is added to the edge output, which so far is the copy of
            // ho_RegionEdge.
            HOperatorSet.Union2(ho_RegionEdgeOut, ho_RegionDifference, out ExpTmpOutVar_0);
            ho_RegionEdgeOut.Dispose();
            ho_RegionEdgeOut = ExpTmpOutVar_0;
        }

        //边界缺陷通孔凸点检测
        ho_RegionRest.Dispose();
        // Edge pixels inside ho_DiffRect are removed. The rest is split into connected components
        // so that each piece can be judged on its own size.
        HOperatorSet.Difference(ho_RegionEdgeOut, ho_DiffRect, out ho_RegionRest);
        ho_RegionEdgeOut.Dispose();
        HOperatorSet.Connection(ho_RegionRest, out ho_RegionEdgeOut);
        {
            HObject ExpTmpOutVar_0;
            // Keeps components at least element 2 of hv_EdgePar minus 2 pixels wide. For example,
            // a value of 12 keeps widths of 10 and above. The next block applies the same rule to
            // height using element 3, so a component must pass both.
            HOperatorSet.SelectShape(ho_RegionEdgeOut, out ExpTmpOutVar_0,
                "width", "and", hv_EdgePar.TupleSelect(2) - 2, 99999);
            ho_RegionEdgeOut.Dispose();
            ho_RegionEdgeOut = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.SelectShape(ho_RegionEdgeOut, out ExpTmpOutVar_0,
                "height", "and", hv_EdgePar.TupleSelect(3) - 2, 99999);
            ho_RegionEdgeOut.Dispose();
            ho_RegionEdgeOut = ExpTmpOutVar_0;
        }
        ho_RegionDifference.Dispose();
        // From the width- and height-filtered pieces, only those with area 120 to 99999 and a
        // maximum diameter of at least 15 are merged into ho_RegionDifference. ho_RegionEdgeOut
        // itself keeps all pieces that passed the width and height tests.
        HOperatorSet.SelectShape(ho_RegionEdgeOut, out ho_RegionDifference,
            "area", "and", 120, 99999);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.SelectShape(ho_RegionDifference, out ExpTmpOutVar_0, "max_diameter", "and", 15, 99999);
            ho_RegionDifference.Dispose();
            ho_RegionDifference = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union1(ho_RegionDifference, out ExpTmpOutVar_0);
            ho_RegionDifference.Dispose();
            ho_RegionDifference = ExpTmpOutVar_0;
        }
        ho_Skeleton.Dispose();
        HOperatorSet.Skeleton(ho_RegionDifference, out ho_Skeleton);
        {
            HObject ExpTmpOutVar_0;
            // Union1 merges the component list back into a single region before further unions and
            // closings, which operate on the region as a whole.
            HOperatorSet.Union1(ho_RegionEdgeOut, out ExpTmpOutVar_0);
            ho_RegionEdgeOut.Dispose();
            ho_RegionEdgeOut = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionEdgeOut, ho_RegionDifference, out ExpTmpOutVar_0);
            ho_RegionEdgeOut.Dispose();
            ho_RegionEdgeOut = ExpTmpOutVar_0;
        }

        //异常片-改变
        ho_RegionMoved.Dispose();
        // Corner finder, upper-right case. Shifting ho_RegionY by one row down and one column left
        // and subtracting keeps each pixel whose neighbour one row up and one column right lies
        // outside ho_RegionY. For example, (10,20) is kept when (9,21) is not in the region. This
        // yields a boundary strip about one pixel thick on the top and right sides.
        HOperatorSet.MoveRegion(ho_RegionY, out ho_RegionMoved, 1, -1);
        ho_RegionShift.Dispose();
        HOperatorSet.Difference(ho_RegionY, ho_RegionMoved, out ho_RegionShift);
        ho_RegionOpeningV.Dispose();
        // The 1x2 opening keeps strip pixels lying on a vertical run of at least 2. The 2x1
        // opening keeps those on a horizontal run of at least 2.
        HOperatorSet.OpeningRectangle1(ho_RegionShift, out ho_RegionOpeningV, 1, 2);
        ho_RegionOpeningH.Dispose();
        HOperatorSet.OpeningRectangle1(ho_RegionShift, out ho_RegionOpeningH, 2, 1);
        ho_RegionCorner.Dispose();
        // Only pixels that lie on both a vertical and a horizontal run survive the intersection.
        // For an axis-aligned rectangle, this leaves the pixel where the top row meets the right
        // column, that is, its upper-right corner.
        HOperatorSet.Intersection(ho_RegionOpeningV, ho_RegionOpeningH, out ho_RegionCorner);
        ho_RegionClosing.Dispose();
        // A 2x2 closing joins corner fragments that are a pixel apart. After splitting into
        // components, only the component with the largest area is kept as this side's corner.
        HOperatorSet.ClosingRectangle1(ho_RegionCorner, out ho_RegionClosing, 2, 2);
        ho_ConnectedRegions.Dispose();
        HOperatorSet.Connection(ho_RegionClosing, out ho_ConnectedRegions);
        ho_RegionTem1.Dispose();
        HOperatorSet.SelectShapeStd(ho_ConnectedRegions, out ho_RegionTem1, "max_area", 70);

        ho_RegionMoved.Dispose();
        // Same steps with the shift (1, 1). A pixel is kept when its neighbour one row up and one
        // column left is outside, which gives the upper-left corner.
        HOperatorSet.MoveRegion(ho_RegionY, out ho_RegionMoved, 1, 1);
        ho_RegionShift.Dispose();
        HOperatorSet.Difference(ho_RegionY, ho_RegionMoved, out ho_RegionShift);
        ho_RegionOpeningV.Dispose();
        HOperatorSet.OpeningRectangle1(ho_RegionShift, out ho_RegionOpeningV, 1, 2);
        ho_RegionOpeningH.Dispose();
        HOperatorSet.OpeningRectangle1(ho_RegionShift, out ho_RegionOpeningH, 2, 1);
        ho_RegionCorner.Dispose();
        HOperatorSet.Intersection(ho_RegionOpeningV, ho_RegionOpeningH, out ho_RegionCorner);
        ho_RegionClosingCorner.Dispose();
        HOperatorSet.ClosingRectangle1(ho_RegionCorner, out ho_RegionClosingCorner, 2, 2);
        ho_ConnectedRegions.Dispose();
        HOperatorSet.Connection(ho_RegionClosingCorner, out ho_ConnectedRegions);
        ho_RegionTem2.Dispose();
        HOperatorSet.SelectShapeStd(ho_ConnectedRegions, out ho_RegionTem2, "max_area", 70);

        ho_RegionMoved.Dispose();
        // Shift (-1, 1) keeps pixels whose neighbour one row down and one column left is outside,
        // which gives the lower-left corner.
        HOperatorSet.MoveRegion(ho_RegionY, out ho_RegionMoved, -1, 1);
        ho_RegionShift.Dispose();
        HOperatorSet.Difference(ho_RegionY, ho_RegionMoved, out ho_RegionShift);
        ho_RegionOpeningV.Dispose();
        HOperatorSet.OpeningRectangle1(ho_RegionShift, out ho_RegionOpeningV, 1, 2);
        ho_RegionOpeningH.Dispose();
        HOperatorSet.OpeningRectangle1(ho_RegionShift, out ho_RegionOpeningH, 2, 1);
        ho_RegionCorner.Dispose();
        HOperatorSet.Intersection(ho_RegionOpeningV, ho_RegionOpeningH, out ho_RegionCorner);
        ho_RegionClosingCorner.Dispose();
        HOperatorSet.ClosingRectangle1(ho_RegionCorner, out ho_RegionClosingCorner, 2, 2);
        ho_ConnectedRegions.Dispose();
        HOperatorSet.Connection(ho_RegionClosingCorner, out ho_ConnectedRegions);
        ho_RegionTem3.Dispose();
        HOperatorSet.SelectShapeStd(ho_ConnectedRegions, out ho_RegionTem3, "max_area", 70);

        ho_RegionMoved.Dispose();
        // Shift (-1, -1) keeps pixels whose neighbour one row down and one column right is
        // outside, which gives the lower-right corner.
        HOperatorSet.MoveRegion(ho_RegionY, out ho_RegionMoved, -1, -1);
        ho_RegionShift.Dispose();
        HOperatorSet.Difference(ho_RegionY, ho_RegionMoved, out ho_RegionShift);
        ho_RegionOpeningV.Dispose();
        HOperatorSet.OpeningRectangle1(ho_RegionShift, out ho_RegionOpeningV, 1, 2);
        ho_RegionOpeningH.Dispose();
        HOperatorSet.OpeningRectangle1(ho_RegionShift, out ho_RegionOpeningH, 2, 1);
        ho_RegionCorner.Dispose();
        HOperatorSet.Intersection(ho_RegionOpeningV, ho_RegionOpeningH, out ho_RegionCorner);
        ho_RegionClosingCorner.Dispose();
        HOperatorSet.ClosingRectangle1(ho_RegionCorner, out ho_RegionClosingCorner, 2, 2);
        ho_ConnectedRegions.Dispose();
        HOperatorSet.Connection(ho_RegionClosingCorner, out ho_ConnectedRegions);
        ho_RegionTem4.Dispose();
        HOperatorSet.SelectShapeStd(ho_ConnectedRegions, out ho_RegionTem4, "max_area", 70);

        ho_RegionUnion1.Dispose();
        // The four per-corner picks are merged into one region, ho_RegionTem5.
        HOperatorSet.Union2(ho_RegionTem1, ho_RegionTem2, out ho_RegionUnion1);
        ho_RegionUnion2.Dispose();
        HOperatorSet.Union2(ho_RegionTem3, ho_RegionTem4, out ho_RegionUnion2);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionUnion1, ho_RegionUnion2, out ExpTmpOutVar_0);
            ho_RegionUnion2.Dispose();
            ho_RegionUnion2 = ExpTmpOutVar_0;
        }
        ho_RegionTem5.Dispose();
        HOperatorSet.Union1(ho_RegionUnion2, out ho_RegionTem5);

        ho_RegionUnion1.Dispose();
        // The four side regions are merged into one border region. Intersecting it with the corner
        // points keeps only the corner points that lie on that border.
        HOperatorSet.Union2(ho_RegionLeft, ho_RegionRight, out ho_RegionUnion1);
        ho_RegionUnion2.Dispose();
        HOperatorSet.Union2(ho_RegionUp, ho_RegionDown, out ho_RegionUnion2);
        ho_RegionBorder.Dispose();
        HOperatorSet.Union2(ho_RegionUnion1, ho_RegionUnion2, out ho_RegionBorder);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union1(ho_RegionBorder, out ExpTmpOutVar_0);
            ho_RegionBorder.Dispose();
            ho_RegionBorder = ExpTmpOutVar_0;
        }

        ho_RegionCornerDefects.Dispose();
        HOperatorSet.Intersection(ho_RegionBorder, ho_RegionTem5, out ho_RegionCornerDefects);

        // Builds four equal radii of ciecle_d plus 13.5. For example, hv_ciecle_d = 20 gives four
        // circles of radius 33.5.
        HOperatorSet.TupleGenConst(4, hv_ciecle_d + 13.5, out hv_Radius);
        ho_Circles.Dispose();
        // The row and column tuples are concatenated in the same order (up-left, down-right,
        // down-left, up-right), so the i-th row pairs with the i-th column. That pairing yields
        // four circles.
        HOperatorSet.GenCircle(out ho_Circles, hv_RowUpLeft.TupleConcat(hv_RowDownRight).TupleConcat(hv_RowDownLeft).TupleConcat(hv_RowUpRight), hv_ColUpLeft.TupleConcat(hv_ColDownRight).TupleConcat(hv_ColDownLeft).TupleConcat(hv_ColUpRight), hv_Radius);
        {
            HObject ExpTmpOutVar_0;
            // Restricts the border corner points to those inside one of the four circles around
            // the given corner positions.
            HOperatorSet.Intersection(ho_RegionCornerDefects, ho_Circles, out ExpTmpOutVar_0);
            ho_RegionCornerDefects.Dispose();
            ho_RegionCornerDefects = ExpTmpOutVar_0;
        }

        ho_RegionCornerDilation.Dispose();
        HOperatorSet.DilationRectangle1(ho_RegionCornerDefects, out ho_RegionCornerDilation, 31, 31);
        {
            HObject ExpTmpOutVar_0;
            // A 31x31 closing bridges gaps of up to about 30 pixels between edge pieces, so nearby
            // fragments form one region.
            HOperatorSet.ClosingRectangle1(ho_RegionEdgeOut, out ExpTmpOutVar_0, 31, 31);
            ho_RegionEdgeOut.Dispose();
            ho_RegionEdgeOut = ExpTmpOutVar_0;
        }

        ho_RegionEdgeDilation.Dispose();
        HOperatorSet.DilationRectangle1(ho_RegionEdgeOut, out ho_RegionEdgeDilation, 9, 9);
        ho_RegionErosion.Dispose();
        // The 1x71 erosion removes about 35 rows along each top and bottom border. Subtracting it
        // from the body leaves bands about 35 rows thick at the top and bottom, plus around any
        // holes. The 1x51 dilation then thickens these bands vertically.
        HOperatorSet.ErosionRectangle1(ho_RegionVOut, out ho_RegionErosion, 1, 71);
        ho_RegionRest.Dispose();
        HOperatorSet.Difference(ho_RegionVOut, ho_RegionErosion, out ho_RegionRest);
        ho_RegionOpening.Dispose();
        HOperatorSet.DilationRectangle1(ho_RegionRest, out ho_RegionOpening, 1, 51);
        ho_RegionErosion.Dispose();
        // A pixel survives the 1400-wide erosion but not the 2200-wide one when its horizontal run
        // fits a 1400-wide box but not a 2200-wide box. The difference therefore keeps the parts
        // of the bands whose horizontal extent lies between those two widths.
        HOperatorSet.ErosionRectangle1(ho_RegionOpening, out ho_RegionErosion, 2200, 1);
        ho_RegionErosion2.Dispose();
        HOperatorSet.ErosionRectangle1(ho_RegionOpening, out ho_RegionErosion2, 1400, 1);
        ho_RegionStrip.Dispose();
        HOperatorSet.Difference(ho_RegionErosion2, ho_RegionErosion, out ho_RegionStrip);
        {
            HObject ExpTmpOutVar_0;
            // The 1x10 opening drops slivers shorter than 10 rows, and the 1x31 dilation grows
            // what remains by 15 rows up and down.
            HOperatorSet.OpeningRectangle1(ho_RegionStrip, out ExpTmpOutVar_0, 1, 10);
            ho_RegionStrip.Dispose();
            ho_RegionStrip = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.DilationRectangle1(ho_RegionStrip, out ExpTmpOutVar_0, 1, 31);
            ho_RegionStrip.Dispose();
            ho_RegionStrip = ExpTmpOutVar_0;
        }
        ho_RegionStripDefects.Dispose();
        // Band pixels covered by the strip become strip defects, and they are subtracted from the
        // chip output.
        HOperatorSet.Intersection(ho_RegionRest, ho_RegionStrip, out ho_RegionStripDefects);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Difference(ho_RegionChipOut, ho_RegionStripDefects, out ExpTmpOutVar_0);
            ho_RegionChipOut.Dispose();
            ho_RegionChipOut = ExpTmpOutVar_0;
        }

        ho_RegionThresh.Dispose();
        // Dark pixels of ho_Image1, up to element 60 of hv_EdgePar, seed the new body mask.
        HOperatorSet.Threshold(ho_Image1, out ho_RegionThresh, 0, hv_EdgePar.TupleSelect(60));
        ho_RegionErosion.Dispose();
        // The interior of ho_DiffRect, shrunk by 12 pixels per side and limited to the current
        // body, is added so that this area counts as body even where it is not dark.
        HOperatorSet.ErosionRectangle1(ho_DiffRect, out ho_RegionErosion, 25, 25);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionVOut, ho_RegionErosion, out ExpTmpOutVar_0);
            ho_RegionErosion.Dispose();
            ho_RegionErosion = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionThresh, ho_RegionErosion, out ExpTmpOutVar_0);
            ho_RegionThresh.Dispose();
            ho_RegionThresh = ExpTmpOutVar_0;
        }
        ho_RegionThresh2.Dispose();
        // A 51x11 closing bridges horizontal gaps up to about 50 pixels and vertical gaps up to
        // about 10.
        HOperatorSet.ClosingRectangle1(ho_RegionThresh, out ho_RegionThresh2, 51, 11);
        ho_RegionErosion.Dispose();
        // Eroding by 45 and by 47 and subtracting leaves a ring about one pixel wide, lying 22 to
        // 23 pixels inside the closed mask. Adding this ring closes the outline so that FillUp can
        // fill the whole interior.
        HOperatorSet.ErosionRectangle1(ho_RegionThresh2, out ho_RegionErosion, 45, 45);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.ErosionRectangle1(ho_RegionThresh2, out ExpTmpOutVar_0, 47, 47);
            ho_RegionThresh2.Dispose();
            ho_RegionThresh2 = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Difference(ho_RegionErosion, ho_RegionThresh2, out ExpTmpOutVar_0);
            ho_RegionErosion.Dispose();
            ho_RegionErosion = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionThresh, ho_RegionErosion, out ExpTmpOutVar_0);
            ho_RegionThresh.Dispose();
            ho_RegionThresh = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.FillUp(ho_RegionThresh, out ExpTmpOutVar_0);
            ho_RegionThresh.Dispose();
            ho_RegionThresh = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            // After filling, only the largest connected component is kept. Union1 then returns it
            // as a single region.
            HOperatorSet.Connection(ho_RegionThresh, out ExpTmpOutVar_0);
            ho_RegionThresh.Dispose();
            ho_RegionThresh = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.SelectShapeStd(ho_RegionThresh, out ExpTmpOutVar_0, "max_area", 0);
            ho_RegionThresh.Dispose();
            ho_RegionThresh = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union1(ho_RegionThresh, out ExpTmpOutVar_0);
            ho_RegionThresh.Dispose();
            ho_RegionThresh = ExpTmpOutVar_0;
        }
        ho_RegionVOut.Dispose();
        // From here on, ho_RegionVOut is the rebuilt body mask rather than the copy of ho_RegionV,
        // and every later step that reads it sees this mask.
        HOperatorSet.ClosingRectangle1(ho_RegionThresh, out ho_RegionVOut, 21, 21);

        ho_RegionOpening.Dispose();
        // Builds a neighbourhood of 50 pixels around ho_DiffEdge. Inside it the body keeps its
        // exact outline. Outside it the body is replaced by its 41x41 opening, which drops
        // protrusions narrower than 41 pixels.
        HOperatorSet.DilationRectangle1(ho_DiffEdge, out ho_RegionOpening, 101, 101);
        ho_RegionVOpening.Dispose();
        HOperatorSet.OpeningRectangle1(ho_RegionVOut, out ho_RegionVOpening, 41, 41);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Difference(ho_RegionVOpening, ho_RegionOpening, out ExpTmpOutVar_0);
            ho_RegionVOpening.Dispose();
            ho_RegionVOpening = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionVOut, ho_RegionOpening, out ExpTmpOutVar_0);
            ho_RegionVOut.Dispose();
            ho_RegionVOut = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionVOut, ho_RegionVOpening, out ExpTmpOutVar_0);
            ho_RegionVOut.Dispose();
            ho_RegionVOut = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            // A 511x211 closing fills wide gaps, and a 101x101 opening removes every part narrower
            // than 101 pixels, leaving a coarse, smooth body.
            HOperatorSet.ClosingRectangle1(ho_RegionVOut, out ExpTmpOutVar_0, 511, 211);
            ho_RegionVOut.Dispose();
            ho_RegionVOut = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.OpeningRectangle1(ho_RegionVOut, out ExpTmpOutVar_0, 101, 101);
            ho_RegionVOut.Dispose();
            ho_RegionVOut = ExpTmpOutVar_0;
        }

        ho_RegionOpening.Dispose();
        // Pixels of ho_Image1 below 255 that lie more than 3 pixels outside the body are dilated
        // by 51x51. This gives a zone near non-saturated pixels outside the body.
        HOperatorSet.DilationRectangle1(ho_RegionVOut, out ho_RegionOpening, 7, 7);
        ho_RegionThresh.Dispose();
        HOperatorSet.Threshold(ho_Image1, out ho_RegionThresh, 0, 254);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Difference(ho_RegionThresh, ho_RegionOpening, out ExpTmpOutVar_0);
            ho_RegionThresh.Dispose();
            ho_RegionThresh = ExpTmpOutVar_0;
        }
        ho_RegionOpening.Dispose();
        HOperatorSet.DilationRectangle1(ho_RegionThresh, out ho_RegionOpening, 51, 51);
        ho_RegionThresh.Dispose();
        // Outside that zone, the body candidate is ho_GrayImage at 240 or below. Inside the zone,
        // the stricter cut of ho_Image1 at 180 or below is used instead. The two parts are then
        // merged.
        HOperatorSet.Threshold(ho_GrayImage, out ho_RegionThresh, 0, 240);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Difference(ho_RegionThresh, ho_RegionOpening, out ExpTmpOutVar_0);
            ho_RegionThresh.Dispose();
            ho_RegionThresh = ExpTmpOutVar_0;
        }

        ho_RegionThresh2.Dispose();
        HOperatorSet.Threshold(ho_Image1, out ho_RegionThresh2, 0, 180);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionThresh2, ho_RegionOpening, out ExpTmpOutVar_0);
            ho_RegionThresh2.Dispose();
            ho_RegionThresh2 = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionThresh, ho_RegionThresh2, out ExpTmpOutVar_0);
            ho_RegionThresh.Dispose();
            ho_RegionThresh = ExpTmpOutVar_0;
        }

        ho_RegionErosion.Dispose();
        // As before, the shrunk ho_DiffRect interior that lies inside the body is forced into the
        // candidate.
        HOperatorSet.ErosionRectangle1(ho_DiffRect, out ho_RegionErosion, 25, 25);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionVOut, ho_RegionErosion, out ExpTmpOutVar_0);
            ho_RegionErosion.Dispose();
            ho_RegionErosion = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionThresh, ho_RegionErosion, out ExpTmpOutVar_0);
            ho_RegionThresh.Dispose();
            ho_RegionThresh = ExpTmpOutVar_0;
        }
        ho_RegionErosion.Dispose();
        // Eroding by 31 and then by 3 more leaves a ring about one pixel wide, 15 to 16 pixels
        // inside the body outline. Adding it closes the candidate's outline before FillUp.
        HOperatorSet.ErosionRectangle1(ho_RegionVOut, out ho_RegionErosion, 31, 31);
        ho_RegionErosion2.Dispose();
        HOperatorSet.ErosionRectangle1(ho_RegionErosion, out ho_RegionErosion2, 3, 3);
        ho_RegionRest.Dispose();
        HOperatorSet.Difference(ho_RegionErosion, ho_RegionErosion2, out ho_RegionRest);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionThresh, ho_RegionRest, out ExpTmpOutVar_0);
            ho_RegionThresh.Dispose();
            ho_RegionThresh = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            // Fill, split and keep the largest component. The result is the final body mask that
            // the second residual pass subtracts from ho_ObjectSelected.
            HOperatorSet.FillUp(ho_RegionThresh, out ExpTmpOutVar_0);
            ho_RegionThresh.Dispose();
            ho_RegionThresh = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Connection(ho_RegionThresh, out ExpTmpOutVar_0);
            ho_RegionThresh.Dispose();
            ho_RegionThresh = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.SelectShapeStd(ho_RegionThresh, out ExpTmpOutVar_0, "max_area", 0);
            ho_RegionThresh.Dispose();
            ho_RegionThresh = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union1(ho_RegionThresh, out ExpTmpOutVar_0);
            ho_RegionThresh.Dispose();
            ho_RegionThresh = ExpTmpOutVar_0;
        }

        ho_RegionDifference.Dispose();
        // Second residual pass against the final body mask. Here the dilation is only 3x3, so the
        // fringe kept around 5x5 cores is at most 1 pixel wide, compared with 8 in the first pass.
        HOperatorSet.Difference(ho_ObjectSelected, ho_RegionThresh, out ho_RegionDifference);
        ho_RegionOpening.Dispose();
        HOperatorSet.OpeningRectangle1(ho_RegionDifference, out ho_RegionOpening, 5, 5);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.DilationRectangle1(ho_RegionOpening, out ExpTmpOutVar_0, 3, 3);
            ho_RegionOpening.Dispose();
            ho_RegionOpening = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionOpening, ho_RegionDifference, out ExpTmpOutVar_0);
            ho_RegionDifference.Dispose();
            ho_RegionDifference = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionEdgeOut, ho_RegionDifference, out ExpTmpOutVar_0);
            ho_RegionEdgeOut.Dispose();
            ho_RegionEdgeOut = ExpTmpOutVar_0;
        }
        ho_RegionRest.Dispose();
        // Edge pixels outside ho_DiffRect are cleaned with a 2x2 opening, which removes one-pixel
        // lines and specks.
        HOperatorSet.Difference(ho_RegionEdgeOut, ho_DiffRect, out ho_RegionRest);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.OpeningRectangle1(ho_RegionRest, out ExpTmpOutVar_0, 2, 2);
            ho_RegionRest.Dispose();
            ho_RegionRest = ExpTmpOutVar_0;
        }

        ho_RegionOpening.Dispose();
        // Horizontal line search. A 1x5 dilation thickens the pieces, and a 101x1 closing bridges
        // horizontal gaps up to 100 pixels. Components at least 500 wide are kept. For example,
        // two 300-wide segments 80 apart merge into a 680-wide line and are kept.
        HOperatorSet.DilationRectangle1(ho_RegionRest, out ho_RegionOpening, 1, 5);
        ho_RegionClosing.Dispose();
        HOperatorSet.ClosingRectangle1(ho_RegionOpening, out ho_RegionClosing, 101, 1);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Connection(ho_RegionClosing, out ExpTmpOutVar_0);
            ho_RegionClosing.Dispose();
            ho_RegionClosing = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.SelectShape(ho_RegionClosing, out ExpTmpOutVar_0,
                "width", "and", 500, 99999);
            ho_RegionClosing.Dispose();
            ho_RegionClosing = ExpTmpOutVar_0;
        }
        ho_RegionEdgeDevide.Dispose();
        HOperatorSet.Union1(ho_RegionClosing, out ho_RegionEdgeDevide);
        ho_RegionOpening.Dispose();
        // Vertical counterpart: a 5x1 dilation and a 1x101 closing, keeping components at least
        // 500 tall. The union with the horizontal lines leaves all long lines in ho_RegionClosing.
        HOperatorSet.DilationRectangle1(ho_RegionRest, out ho_RegionOpening, 5, 1);
        ho_RegionClosing.Dispose();
        HOperatorSet.ClosingRectangle1(ho_RegionOpening, out ho_RegionClosing, 1, 101);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Connection(ho_RegionClosing, out ExpTmpOutVar_0);
            ho_RegionClosing.Dispose();
            ho_RegionClosing = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.SelectShape(ho_RegionClosing, out ExpTmpOutVar_0,
                "height", "and", 500, 99999);
            ho_RegionClosing.Dispose();
            ho_RegionClosing = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union1(ho_RegionClosing, out ExpTmpOutVar_0);
            ho_RegionClosing.Dispose();
            ho_RegionClosing = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionEdgeDevide, ho_RegionClosing, out ExpTmpOutVar_0);
            ho_RegionClosing.Dispose();
            ho_RegionClosing = ExpTmpOutVar_0;
        }

        ho_RegionEdgeDevide.Dispose();
        // Component filter on the cleaned edge remainder. The width and height rules are the same
        // as in the first pass, but area (at least 60) and maximum diameter (at least 10) are
        // looser than the first pass's 120 and 15.
        HOperatorSet.Connection(ho_RegionRest, out ho_RegionEdgeDevide);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.SelectShape(ho_RegionEdgeDevide, out ExpTmpOutVar_0,
                "width", "and", hv_EdgePar.TupleSelect(2) - 2, 99999);
            ho_RegionEdgeDevide.Dispose();
            ho_RegionEdgeDevide = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.SelectShape(ho_RegionEdgeDevide, out ExpTmpOutVar_0,
                "height", "and", hv_EdgePar.TupleSelect(3) - 2, 99999);
            ho_RegionEdgeDevide.Dispose();
            ho_RegionEdgeDevide = ExpTmpOutVar_0;
        }
        ho_RegionDifference.Dispose();
        HOperatorSet.SelectShape(ho_RegionEdgeDevide, out ho_RegionDifference,
            "area", "and", 60, 99999);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.SelectShape(ho_RegionDifference, out ExpTmpOutVar_0,
                "max_diameter", "and", 10, 99999);
            ho_RegionDifference.Dispose();
            ho_RegionDifference = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union1(ho_RegionDifference, out ExpTmpOutVar_0);
            ho_RegionDifference.Dispose();
            ho_RegionDifference = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            // Survivors grow by one pixel per side. They are added to the merged edge output,
            // closed with 31x31, and finally joined with the long lines found above.
            HOperatorSet.DilationRectangle1(ho_RegionDifference, out ExpTmpOutVar_0, 3, 3);
            ho_RegionDifference.Dispose();
            ho_RegionDifference = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union1(ho_RegionEdgeOut, out ExpTmpOutVar_0);
            ho_RegionEdgeOut.Dispose();
            ho_RegionEdgeOut = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionEdgeOut, ho_RegionDifference, out ExpTmpOutVar_0);
            ho_RegionEdgeOut.Dispose();
            ho_RegionEdgeOut = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.ClosingRectangle1(ho_RegionEdgeOut, out ExpTmpOutVar_0, 31, 31);
            ho_RegionEdgeOut.Dispose();
            ho_RegionEdgeOut = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionEdgeOut, ho_RegionClosing, out ExpTmpOutVar_0);
            ho_RegionEdgeOut.Dispose();
            ho_RegionEdgeOut = ExpTmpOutVar_0;
        }

        ho_RegionEdgeDilation.Dispose();
        // This 9x9 dilation of the edge output is the margin that is later cut out of the chip
        // output, so chip defects never overlap edge defects or their immediate surroundings.
        HOperatorSet.DilationRectangle1(ho_RegionEdgeOut, out ho_RegionEdgeDilation, 9, 9);
        ho_RegionErosion.Dispose();
        // The strip-defect steps from earlier are repeated on the rebuilt body mask, and their
        // result is again subtracted from the chip output.
        HOperatorSet.ErosionRectangle1(ho_RegionVOut, out ho_RegionErosion, 1, 71);
        ho_RegionRest.Dispose();
        HOperatorSet.Difference(ho_RegionVOut, ho_RegionErosion, out ho_RegionRest);
        ho_RegionOpening.Dispose();
        HOperatorSet.DilationRectangle1(ho_RegionRest, out ho_RegionOpening, 1, 51);
        ho_RegionErosion.Dispose();
        HOperatorSet.ErosionRectangle1(ho_RegionOpening, out ho_RegionErosion, 2200, 1);
        ho_RegionErosion2.Dispose();
        HOperatorSet.ErosionRectangle1(ho_RegionOpening, out ho_RegionErosion2, 1400, 1);
        ho_RegionStrip.Dispose();
        HOperatorSet.Difference(ho_RegionErosion2, ho_RegionErosion, out ho_RegionStrip);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.OpeningRectangle1(ho_RegionStrip, out ExpTmpOutVar_0, 1, 10);
            ho_RegionStrip.Dispose();
            ho_RegionStrip = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.DilationRectangle1(ho_RegionStrip, out ExpTmpOutVar_0, 1, 31);
            ho_RegionStrip.Dispose();
            ho_RegionStrip = ExpTmpOutVar_0;
        }
        ho_RegionStripDefects.Dispose();
        HOperatorSet.Intersection(ho_RegionRest, ho_RegionStrip, out ho_RegionStripDefects);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Difference(ho_RegionChipOut, ho_RegionStripDefects, out ExpTmpOutVar_0);
            ho_RegionChipOut.Dispose();
            ho_RegionChipOut = ExpTmpOutVar_0;
        }

        ho_RegionThresh.Dispose();
        // Bright pixels inside the strip defects: ho_GrayImage from 160 times hv_scalechip up to
        // 255. For example, a scale of 0.5 gives a lower bound of 80. A product above 255 selects
        // nothing.
        HOperatorSet.Threshold(ho_GrayImage, out ho_RegionThresh,
            160 * hv_scalechip, 255);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionStripDefects, ho_RegionThresh, out ExpTmpOutVar_0);
            ho_RegionThresh.Dispose();
            ho_RegionThresh = ExpTmpOutVar_0;
        }
        ho_RegionOpening.Dispose();
        // A radius-2 circular opening keeps blobs at least about 5 pixels thick. Dilating them by
        // 10.5 and intersecting restores the bright pixels within that distance of such a blob.
        HOperatorSet.OpeningCircle(ho_RegionThresh, out ho_RegionOpening, 2);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.DilationCircle(ho_RegionOpening, out ExpTmpOutVar_0, 10.5);
            ho_RegionOpening.Dispose();
            ho_RegionOpening = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionThresh, ho_RegionOpening, out ExpTmpOutVar_0);
            ho_RegionThresh.Dispose();
            ho_RegionThresh = ExpTmpOutVar_0;
        }

        ho_RegionErosion.Dispose();
        // Body minus its 5x5 erosion is a border band about 2 pixels wide. Bright components must
        // overlap that band by at least one pixel.
        HOperatorSet.ErosionRectangle1(ho_RegionVOut, out ho_RegionErosion, 5, 5);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Difference(ho_RegionVOut, ho_RegionErosion, out ExpTmpOutVar_0);
            ho_RegionErosion.Dispose();
            ho_RegionErosion = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Connection(ho_RegionThresh, out ExpTmpOutVar_0);
            ho_RegionThresh.Dispose();
            ho_RegionThresh = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.SelectShapeProto(ho_RegionThresh, ho_RegionErosion,
                out ExpTmpOutVar_0, "overlaps_abs", 1, 9999999);
            ho_RegionThresh.Dispose();
            ho_RegionThresh = ExpTmpOutVar_0;
        }
        {
            // Survivors also need an area of at least 120 and a width and height of at least 6.
            // They are merged, grown by radius 5.5 and added to the chip output.
            HObject ExpTmpOutVar_0;
            HOperatorSet.SelectShape(ho_RegionThresh, out ExpTmpOutVar_0,
                "area", "and", 120, 99999);
            ho_RegionThresh.Dispose();
            ho_RegionThresh = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.SelectShape(ho_RegionThresh, out ExpTmpOutVar_0,
                "width", "and", 6, 99999);
            ho_RegionThresh.Dispose();
            ho_RegionThresh = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.SelectShape(ho_RegionThresh, out ExpTmpOutVar_0,
                "height", "and", 6, 99999);
            ho_RegionThresh.Dispose();
            ho_RegionThresh = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union1(ho_RegionThresh, out ExpTmpOutVar_0);
            ho_RegionThresh.Dispose();
            ho_RegionThresh = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.DilationCircle(ho_RegionThresh, out ExpTmpOutVar_0, 5.5);
            ho_RegionThresh.Dispose();
            ho_RegionThresh = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionChipOut, ho_RegionThresh, out ExpTmpOutVar_0);
            ho_RegionChipOut.Dispose();
            ho_RegionChipOut = ExpTmpOutVar_0;
        }

        ho_RegionThresh.Dispose();
        // This threshold at 100 times hv_scalechip stays in ho_RegionThresh for both the vertical
        // pass below and the horizontal pass at the 101x1 opening. That opening must read it
        // before the 11x1 closing replaces it.
        HOperatorSet.Threshold(ho_GrayImage, out ho_RegionThresh, 100 * hv_scalechip, 255);

        ho_RegionOpening.Dispose();
        // Bright vertical runs of at least 101 rows, kept only if they lie more than 5 pixels
        // inside the body. Candidates must later touch one of these runs.
        HOperatorSet.OpeningRectangle1(ho_RegionThresh, out ho_RegionOpening, 1, 101);
        ho_RegionErosion.Dispose();
        HOperatorSet.ErosionRectangle1(ho_RegionVOut, out ho_RegionErosion, 11, 11);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionOpening, ho_RegionErosion, out ExpTmpOutVar_0);
            ho_RegionOpening.Dispose();
            ho_RegionOpening = ExpTmpOutVar_0;
        }

        ho_RegionChipCandidates.Dispose();
        // Candidates come from a 1x11 vertical closing followed by an 11x5 opening. They are
        // limited to the body minus its 80x11 erosion, which is a band about 40 pixels wide at the
        // left and right and about 5 rows at the top and bottom.
        HOperatorSet.ClosingRectangle1(ho_RegionThresh, out ho_RegionChipCandidates, 1, 11);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.OpeningRectangle1(ho_RegionChipCandidates, out ExpTmpOutVar_0, 11, 5);
            ho_RegionChipCandidates.Dispose();
            ho_RegionChipCandidates = ExpTmpOutVar_0;
        }
        ho_RegionErosion.Dispose();
        HOperatorSet.ErosionRectangle1(ho_RegionVOut, out ho_RegionErosion, 80, 11);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Difference(ho_RegionVOut, ho_RegionErosion, out ExpTmpOutVar_0);
            ho_RegionErosion.Dispose();
            ho_RegionErosion = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionChipCandidates, ho_RegionErosion, out ExpTmpOutVar_0);
            ho_RegionChipCandidates.Dispose();
            ho_RegionChipCandidates = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            // ho_DiffRect is excluded, and an 11x3 opening drops remnants narrower than 11 or
            // shorter than 3.
            HOperatorSet.Difference(ho_RegionChipCandidates, ho_DiffRect, out ExpTmpOutVar_0);
            ho_RegionChipCandidates.Dispose();
            ho_RegionChipCandidates = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.OpeningRectangle1(ho_RegionChipCandidates, out ExpTmpOutVar_0, 11, 3);
            ho_RegionChipCandidates.Dispose();
            ho_RegionChipCandidates = ExpTmpOutVar_0;
        }
        ho_RegionChipDilation.Dispose();
        // In this vertical pass, candidates are kept only where they fall within the current chip
        // output grown by 25 columns and 5 rows.
        HOperatorSet.DilationRectangle1(ho_RegionChipOut, out ho_RegionChipDilation, 51, 11);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionChipCandidates, ho_RegionChipDilation, out ExpTmpOutVar_0);
            ho_RegionChipCandidates.Dispose();
            ho_RegionChipCandidates = ExpTmpOutVar_0;
        }
        ho_RegionErosion.Dispose();
        // Body minus its 9x1 erosion is a band 4 columns wide at the left and right borders. Each
        // candidate component must overlap both this band and the long vertical runs by at least
        // one pixel.
        HOperatorSet.ErosionRectangle1(ho_RegionVOut, out ho_RegionErosion, 9, 1);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Difference(ho_RegionVOut, ho_RegionErosion, out ExpTmpOutVar_0);
            ho_RegionErosion.Dispose();
            ho_RegionErosion = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Connection(ho_RegionChipCandidates, out ExpTmpOutVar_0);
            ho_RegionChipCandidates.Dispose();
            ho_RegionChipCandidates = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.SelectShapeProto(ho_RegionChipCandidates, ho_RegionOpening,
                out ExpTmpOutVar_0, "overlaps_abs", 1, 99999999);
            ho_RegionChipCandidates.Dispose();
            ho_RegionChipCandidates = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.SelectShapeProto(ho_RegionChipCandidates, ho_RegionErosion,
                out ExpTmpOutVar_0, "overlaps_abs", 1, 99999999);
            ho_RegionChipCandidates.Dispose();
            ho_RegionChipCandidates = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.SelectShape(ho_RegionChipCandidates, out ExpTmpOutVar_0,
                "area", "and", hv_EdgePar.TupleSelect(5), 99999999);
            ho_RegionChipCandidates.Dispose();
            ho_RegionChipCandidates = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union1(ho_RegionChipCandidates, out ExpTmpOutVar_0);
            ho_RegionChipCandidates.Dispose();
            ho_RegionChipCandidates = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.DilationRectangle1(ho_RegionChipCandidates, out ExpTmpOutVar_0, 21, 21);
            ho_RegionChipCandidates.Dispose();
            ho_RegionChipCandidates = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionChipOut, ho_RegionChipCandidates, out ExpTmpOutVar_0);
            ho_RegionChipOut.Dispose();
            ho_RegionChipOut = ExpTmpOutVar_0;
        }

        ho_RegionChipCandidates.Dispose();
        // Every chip component of at least element 5 of hv_EdgePar is grown by 10 pixels per side
        // and merged back, so large chips absorb small ones nearby.
        HOperatorSet.Connection(ho_RegionChipOut, out ho_RegionChipCandidates);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.SelectShape(ho_RegionChipCandidates, out ExpTmpOutVar_0,
                "area", "and", hv_EdgePar.TupleSelect(5), 99999999);
            ho_RegionChipCandidates.Dispose();
            ho_RegionChipCandidates = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union1(ho_RegionChipCandidates, out ExpTmpOutVar_0);
            ho_RegionChipCandidates.Dispose();
            ho_RegionChipCandidates = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.DilationRectangle1(ho_RegionChipCandidates, out ExpTmpOutVar_0, 21, 21);
            ho_RegionChipCandidates.Dispose();
            ho_RegionChipCandidates = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionChipOut, ho_RegionChipCandidates, out ExpTmpOutVar_0);
            ho_RegionChipOut.Dispose();
            ho_RegionChipOut = ExpTmpOutVar_0;
        }

        ho_RegionOpening.Dispose();
        // Horizontal pass, mirroring the vertical one with rows and columns swapped: long
        // horizontal runs, an 11x1 closing, a 5x11 opening, and an 11x80 band about 40 rows deep
        // at the top and bottom. Unlike the vertical pass, candidates are not limited to the
        // neighbourhood of the current chip output.
        HOperatorSet.OpeningRectangle1(ho_RegionThresh, out ho_RegionOpening, 101, 1);
        ho_RegionErosion.Dispose();
        HOperatorSet.ErosionRectangle1(ho_RegionVOut, out ho_RegionErosion, 11, 11);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionOpening, ho_RegionErosion, out ExpTmpOutVar_0);
            ho_RegionOpening.Dispose();
            ho_RegionOpening = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.ClosingRectangle1(ho_RegionThresh, out ExpTmpOutVar_0, 11, 1);
            ho_RegionThresh.Dispose();
            ho_RegionThresh = ExpTmpOutVar_0;
        }
        ho_RegionChipCandidates.Dispose();
        HOperatorSet.OpeningRectangle1(ho_RegionThresh, out ho_RegionChipCandidates, 5, 11);
        ho_RegionErosion.Dispose();
        HOperatorSet.ErosionRectangle1(ho_RegionVOut, out ho_RegionErosion, 11, 80);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Difference(ho_RegionVOut, ho_RegionErosion, out ExpTmpOutVar_0);
            ho_RegionErosion.Dispose();
            ho_RegionErosion = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionChipCandidates, ho_RegionErosion, out ExpTmpOutVar_0);
            ho_RegionChipCandidates.Dispose();
            ho_RegionChipCandidates = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Difference(ho_RegionChipCandidates, ho_DiffRect, out ExpTmpOutVar_0);
            ho_RegionChipCandidates.Dispose();
            ho_RegionChipCandidates = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.OpeningRectangle1(ho_RegionChipCandidates, out ExpTmpOutVar_0, 3, 11);
            ho_RegionChipCandidates.Dispose();
            ho_RegionChipCandidates = ExpTmpOutVar_0;
        }
        ho_RegionErosion.Dispose();
        // Body minus its 1x9 erosion is a band 4 rows deep at the top and bottom borders, the
        // horizontal counterpart of the 9x1 band.
        HOperatorSet.ErosionRectangle1(ho_RegionVOut, out ho_RegionErosion, 1, 9);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Difference(ho_RegionVOut, ho_RegionErosion, out ExpTmpOutVar_0);
            ho_RegionErosion.Dispose();
            ho_RegionErosion = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Connection(ho_RegionChipCandidates, out ExpTmpOutVar_0);
            ho_RegionChipCandidates.Dispose();
            ho_RegionChipCandidates = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.SelectShapeProto(ho_RegionChipCandidates, ho_RegionOpening,
                out ExpTmpOutVar_0, "overlaps_abs", 1, 99999999);
            ho_RegionChipCandidates.Dispose();
            ho_RegionChipCandidates = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.SelectShapeProto(ho_RegionChipCandidates, ho_RegionErosion,
                out ExpTmpOutVar_0, "overlaps_abs", 1, 99999999);
            ho_RegionChipCandidates.Dispose();
            ho_RegionChipCandidates = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.SelectShape(ho_RegionChipCandidates, out ExpTmpOutVar_0,
                "area", "and", hv_EdgePar.TupleSelect(5), 99999999);
            ho_RegionChipCandidates.Dispose();
            ho_RegionChipCandidates = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union1(ho_RegionChipCandidates, out ExpTmpOutVar_0);
            ho_RegionChipCandidates.Dispose();
            ho_RegionChipCandidates = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.DilationRectangle1(ho_RegionChipCandidates, out ExpTmpOutVar_0, 21, 21);
            ho_RegionChipCandidates.Dispose();
            ho_RegionChipCandidates = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionChipOut, ho_RegionChipCandidates, out ExpTmpOutVar_0);
            ho_RegionChipOut.Dispose();
            ho_RegionChipOut = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            // The chip output loses the 9x9-grown edge output and ho_DiffRect, so it never reports
            // pixels that are already edge defects or inside ho_DiffRect.
            HOperatorSet.Difference(ho_RegionChipOut, ho_RegionEdgeDilation, out ExpTmpOutVar_0);
            ho_RegionChipOut.Dispose();
            ho_RegionChipOut = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Difference(ho_RegionChipOut, ho_DiffRect, out ExpTmpOutVar_0);
            ho_RegionChipOut.Dispose();
            ho_RegionChipOut = ExpTmpOutVar_0;
        }

        ho_RegionThresh.Dispose();
        // Final chip filter. Components must be at least element 4 of hv_EdgePar minus 3 in both
        // width and height, with an area of at least element 6 divided by 7. For example, values
        // of 10 and 700 require 7x7 pixels and an area of at least 100.
        HOperatorSet.Connection(ho_RegionChipOut, out ho_RegionThresh);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.SelectShape(ho_RegionThresh, out ExpTmpOutVar_0,
                "width", "and", hv_EdgePar.TupleSelect(4) - 3, 99999);
            ho_RegionThresh.Dispose();
            ho_RegionThresh = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.SelectShape(ho_RegionThresh, out ExpTmpOutVar_0,
                "height", "and", hv_EdgePar.TupleSelect(4) - 3, 99999);
            ho_RegionThresh.Dispose();
            ho_RegionThresh = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.SelectShape(ho_RegionThresh, out ExpTmpOutVar_0,
                "area", "and", hv_EdgePar.TupleSelect(6) / 7, 99999999);
            ho_RegionThresh.Dispose();
            ho_RegionThresh = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union1(ho_RegionThresh, out ExpTmpOutVar_0);
            ho_RegionThresh.Dispose();
            ho_RegionThresh = ExpTmpOutVar_0;
        }
        ho_RegionChipOut.Dispose();
        // The kept components are merged and closed with 31x31 to form the returned chip region.
        // If nothing survived, the closing is applied to an empty selection.
        HOperatorSet.ClosingRectangle1(ho_RegionThresh, out ho_RegionChipOut, 31, 31);

        {
            HObject ExpTmpOutVar_0;
            // The returned edge region is grown by radius 2.5 as its last step.
            HOperatorSet.DilationCircle(ho_RegionEdgeOut, out ExpTmpOutVar_0, 2.5);
            ho_RegionEdgeOut.Dispose();
            ho_RegionEdgeOut = ExpTmpOutVar_0;
        }

        // Only locals are released here. The three out regions stay alive, and their disposal
        // passes to the caller.
        ho_RegionEdgeDevide.Dispose();
        ho_RegionDifference.Dispose(); ho_RegionOpening.Dispose(); ho_RegionRest.Dispose(); ho_Skeleton.Dispose();
        ho_RegionMoved.Dispose(); ho_RegionShift.Dispose(); ho_RegionOpeningV.Dispose(); ho_RegionOpeningH.Dispose();
        ho_RegionCorner.Dispose(); ho_RegionClosing.Dispose(); ho_ConnectedRegions.Dispose(); ho_RegionTem1.Dispose();
        ho_RegionClosingCorner.Dispose(); ho_RegionTem2.Dispose(); ho_RegionTem3.Dispose(); ho_RegionTem4.Dispose();
        ho_RegionUnion1.Dispose(); ho_RegionUnion2.Dispose(); ho_RegionTem5.Dispose(); ho_RegionBorder.Dispose();
        ho_RegionCornerDefects.Dispose(); ho_Circles.Dispose(); ho_RegionCornerDilation.Dispose(); ho_RegionEdgeDilation.Dispose();
        ho_RegionErosion.Dispose(); ho_RegionErosion2.Dispose(); ho_RegionStrip.Dispose(); ho_RegionStripDefects.Dispose();
        ho_RegionThresh.Dispose(); ho_RegionThresh2.Dispose(); ho_RegionVOpening.Dispose(); ho_RegionChipCandidates.Dispose();
        ho_RegionChipDilation.Dispose();

        return;
    }
}

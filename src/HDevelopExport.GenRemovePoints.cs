/*
 * Builds a mask of areas to exclude around the outline of ho_RegionV from up to three independent
 * detections, each switched on by one low bit of hv_PointsType. Bit 1 looks for short dark marks
 * on the region's boundary ring in the third channel of ho_Image1. Bit 2 examines strips just
 * inside the left and right edges, and bit 4 strips just inside the top and bottom edges,
 * comparing the first channel of ho_Image1 with ho_Image3. Each detection fills one region
 * (ho_RegionPoints, ho_RegionRightLeft, ho_RegionUpDown) that is an empty region when its bit is
 * clear. The three are united and dilated into ho_DiffRect. If a bit-2 or bit-4 edge strip cannot
 * be found, the method returns early and ho_DiffRect is left as the empty object created at the
 * start.
 */
using HalconDotNet;

public partial class HDevelopExport
{

    /// <summary>
    /// hv_PointsType is read as a bit mask; for example 5 runs the bit-1 and bit-4 detections and
    /// skips bit 2. ho_Image1 must have three channels whenever bit 1 is set, because its crops go
    /// through Decompose3. ho_RegionV must be in the coordinates of both images, since its bounding
    /// boxes are used directly as crop rectangles. The caller owns ho_DiffRect and must dispose it.
    /// </summary>
    public void GenRemovePoints(HObject ho_RegionV, HObject ho_Image1, HObject ho_Image3, out HObject ho_DiffRect, HTuple hv_PointsType)
    {
        // Local iconic variables 

        HObject ho_RegionErosion = null, ho_RegionDifference1 = null;
        HObject ho_RegionV1 = null, ho_RegionV2 = null, ho_RegionDifference2 = null;
        HObject ho_RegionOpening = null, ho_RegionErosion1 = null, ho_RegionDifference3 = null;
        HObject ho_RegionOpening2 = null, ho_ConnectedRegions1 = null, ho_RegionPoints = null;
        HObject ho_ObjectSelected = null, ho_ImagePart = null, ho_ImageDecompose = null;
        HObject ho_ImageDecompose1 = null, ho_ImageDecompose2 = null, ho_ImageTrans = null;
        HObject ho_ImageTrans1 = null, ho_ImageTrans2 = null, ho_RegionMoveDilation = null;
        HObject ho_ImageClosing = null, ho_ImageSub = null, ho_RegionThreshold = null;
        HObject ho_RegionIntersection = null, ho_RegionOpening1 = null, ho_ConnectedRegions = null;
        HObject ho_Channel, ho_RegionVCopy = null, ho_RegionMove = null;
        HObject ho_RegionMove1 = null, ho_RegionLine = null, ho_ImageReduced = null;
        HObject ho_ImageOpening = null, ho_ImageOpening1 = null, ho_ImageSub1 = null;
        HObject ho_RegionThreshold1 = null, ho_RegionLineMove = null, ho_RegionIntersection3 = null;
        HObject ho_ImagePart1 = null, ho_ImageZoom1 = null, ho_ImageZoom = null;
        HObject ho_ImageDiv = null, ho_ImageClosing1 = null, ho_RegionThreshold2 = null;
        HObject ho_RegionZoom = null, ho_RegionIntersection4 = null, ho_RegionClip = null;
        HObject ho_RegionRightLeft = null, ho_RegionUpDown = null;

        // Local control variables 

        HTuple hv_TypeBit = null;
        HTuple hv_Num = new HTuple(), hv_Index = new HTuple();
        HTuple hv_Row1 = new HTuple(), hv_Column1 = new HTuple();
        HTuple hv_Row2 = new HTuple(), hv_Column2 = new HTuple();
        HTuple hv_Area = new HTuple(), hv_Row = new HTuple();
        HTuple hv_Column = new HTuple();
        HTuple hv_RowBegin = new HTuple(), hv_ColumnBegin = new HTuple();
        HTuple hv_RowEnd = new HTuple(), hv_ColumnEnd = new HTuple();
        // Initialize local and output iconic variables 
        HOperatorSet.GenEmptyObj(out ho_DiffRect);
        HOperatorSet.GenEmptyObj(out ho_RegionErosion);
        HOperatorSet.GenEmptyObj(out ho_RegionDifference1);
        HOperatorSet.GenEmptyObj(out ho_RegionV1);
        HOperatorSet.GenEmptyObj(out ho_RegionV2);
        HOperatorSet.GenEmptyObj(out ho_RegionDifference2);
        HOperatorSet.GenEmptyObj(out ho_RegionOpening);
        HOperatorSet.GenEmptyObj(out ho_RegionErosion1);
        HOperatorSet.GenEmptyObj(out ho_RegionDifference3);
        HOperatorSet.GenEmptyObj(out ho_RegionOpening2);
        HOperatorSet.GenEmptyObj(out ho_ConnectedRegions1);
        HOperatorSet.GenEmptyObj(out ho_RegionPoints);
        HOperatorSet.GenEmptyObj(out ho_ObjectSelected);
        HOperatorSet.GenEmptyObj(out ho_ImagePart);
        HOperatorSet.GenEmptyObj(out ho_ImageDecompose);
        HOperatorSet.GenEmptyObj(out ho_ImageDecompose1);
        HOperatorSet.GenEmptyObj(out ho_ImageDecompose2);
        HOperatorSet.GenEmptyObj(out ho_ImageTrans);
        HOperatorSet.GenEmptyObj(out ho_ImageTrans1);
        HOperatorSet.GenEmptyObj(out ho_ImageTrans2);
        HOperatorSet.GenEmptyObj(out ho_RegionMoveDilation);
        HOperatorSet.GenEmptyObj(out ho_ImageClosing);
        HOperatorSet.GenEmptyObj(out ho_ImageSub);
        HOperatorSet.GenEmptyObj(out ho_RegionThreshold);
        HOperatorSet.GenEmptyObj(out ho_RegionIntersection);
        HOperatorSet.GenEmptyObj(out ho_RegionOpening1);
        HOperatorSet.GenEmptyObj(out ho_ConnectedRegions);
        HOperatorSet.GenEmptyObj(out ho_Channel);
        HOperatorSet.GenEmptyObj(out ho_RegionVCopy);
        HOperatorSet.GenEmptyObj(out ho_RegionMove);
        HOperatorSet.GenEmptyObj(out ho_RegionMove1);
        HOperatorSet.GenEmptyObj(out ho_RegionLine);
        HOperatorSet.GenEmptyObj(out ho_ImageReduced);
        HOperatorSet.GenEmptyObj(out ho_ImageOpening);
        HOperatorSet.GenEmptyObj(out ho_ImageOpening1);
        HOperatorSet.GenEmptyObj(out ho_ImageSub1);
        HOperatorSet.GenEmptyObj(out ho_RegionThreshold1);
        HOperatorSet.GenEmptyObj(out ho_RegionLineMove);
        HOperatorSet.GenEmptyObj(out ho_RegionIntersection3);
        HOperatorSet.GenEmptyObj(out ho_ImagePart1);
        HOperatorSet.GenEmptyObj(out ho_ImageZoom1);
        HOperatorSet.GenEmptyObj(out ho_ImageZoom);
        HOperatorSet.GenEmptyObj(out ho_ImageDiv);
        HOperatorSet.GenEmptyObj(out ho_ImageClosing1);
        HOperatorSet.GenEmptyObj(out ho_RegionThreshold2);
        HOperatorSet.GenEmptyObj(out ho_RegionZoom);
        HOperatorSet.GenEmptyObj(out ho_RegionIntersection4);
        HOperatorSet.GenEmptyObj(out ho_RegionClip);
        HOperatorSet.GenEmptyObj(out ho_RegionRightLeft);
        HOperatorSet.GenEmptyObj(out ho_RegionUpDown);
        // TupleBand is a bitwise AND. With hv_PointsType = 6, 6 AND 1 gives 0, so this detection
        // is skipped, while the later tests with 2 and 4 both give non-zero results and run.
        HOperatorSet.TupleBand(hv_PointsType, 1, out hv_TypeBit);
        if ((int)(hv_TypeBit) != 0)
        {
            ho_RegionErosion.Dispose();
            // A 5x5 erosion shrinks the region by about 2 pixels on every side, so the difference
            // that follows is a boundary ring about 2 pixels wide. Later steps intersect candidate
            // boxes with this ring.
            HOperatorSet.ErosionRectangle1(ho_RegionV, out ho_RegionErosion, 5, 5);
            ho_RegionDifference1.Dispose();
            HOperatorSet.Difference(ho_RegionV, ho_RegionErosion, out ho_RegionDifference1);
            ho_RegionV1.Dispose();
            // Eroding with a mask 1 wide and 1500 tall removes about 750 rows from the top and
            // bottom of each column. The next erosion removes about 500 more rows from each end.
            HOperatorSet.ErosionRectangle1(ho_RegionV, out ho_RegionV1, 1, 1500);
            ho_RegionV2.Dispose();
            HOperatorSet.ErosionRectangle1(ho_RegionV1, out ho_RegionV2, 1, 1000);
            ho_RegionDifference2.Dispose();
            // The difference of the two erosions leaves two horizontal bands, each about 500 rows
            // tall. For a rectangle spanning rows 0 to 4999, these are roughly rows 750 to 1249
            // and rows 3750 to 4249.
            HOperatorSet.Difference(ho_RegionV1, ho_RegionV2, out ho_RegionDifference2);
            {
                HObject ExpTmpOutVar_0;
                // Opening 21 wide by 1 tall drops any part of the bands narrower than 21 columns.
                // A HALCON operator cannot write into its own input variable, so each in-place
                // step writes to a temporary, disposes the old object and then takes over the new
                // one.
                HOperatorSet.OpeningRectangle1(ho_RegionDifference2, out ExpTmpOutVar_0, 21, 1);
                ho_RegionDifference2.Dispose();
                ho_RegionDifference2 = ExpTmpOutVar_0;
            }
            ho_RegionOpening.Dispose();
            // Eroding 35 columns wide and then taking the difference keeps only the roughly
            // 17-column-wide left and right ends of each band. These are vertical edge strips at
            // the region's sides.
            HOperatorSet.ErosionRectangle1(ho_RegionDifference2, out ho_RegionOpening, 35, 1);
            ho_RegionErosion1.Dispose();
            HOperatorSet.Difference(ho_RegionDifference2, ho_RegionOpening, out ho_RegionErosion1);
            ho_RegionDifference3.Dispose();
            // Opening 1 wide by 101 tall keeps only the parts of the edge strips that are at least
            // 101 rows tall. ho_RegionDifference3 is reused unchanged inside the loop as the
            // search area.
            HOperatorSet.OpeningRectangle1(ho_RegionErosion1, out ho_RegionDifference3, 1, 101);
            ho_RegionOpening2.Dispose();
            // Connection splits the strips into separate pieces. ShapeTrans replaces each piece
            // with its axis-parallel bounding rectangle, so later steps work on one box per piece.
            HOperatorSet.Connection(ho_RegionDifference3, out ho_RegionOpening2);
            ho_ConnectedRegions1.Dispose();
            HOperatorSet.ShapeTrans(ho_RegionOpening2, out ho_ConnectedRegions1, "rectangle1");
            {
                HObject ExpTmpOutVar_0;
                // Widening each box by 101 columns and 11 rows, about 50 columns and 5 rows each
                // way, makes it reach the boundary ring near its strip.
                HOperatorSet.DilationRectangle1(ho_ConnectedRegions1, out ExpTmpOutVar_0, 101, 11);
                ho_ConnectedRegions1.Dispose();
                ho_ConnectedRegions1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                // Intersecting with the 2-pixel boundary ring turns each box into just the stretch
                // of outline it covers. A box that touches no part of the ring becomes an empty
                // region but still counts as an object.
                HOperatorSet.Intersection(ho_ConnectedRegions1, ho_RegionDifference1, out ExpTmpOutVar_0);
                ho_ConnectedRegions1.Dispose();
                ho_ConnectedRegions1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                // A 51-column horizontal dilation thickens each outline stretch by about 25
                // columns on each side. This sets how wide the image crop taken in the loop will
                // be.
                HOperatorSet.DilationRectangle1(ho_ConnectedRegions1, out ExpTmpOutVar_0, 51, 1);
                ho_ConnectedRegions1.Dispose();
                ho_ConnectedRegions1 = ExpTmpOutVar_0;
            }
            HOperatorSet.CountObj(ho_ConnectedRegions1, out hv_Num);
            ho_RegionPoints.Dispose();
            // ho_RegionPoints is reset to an empty object here. It then collects hits from this
            // loop and from the second loop below, which does not reset it.
            HOperatorSet.GenEmptyObj(out ho_RegionPoints);
            // HALCON object indices start at 1. Continue(hv_Num, 1) runs the loop for 1 up to and
            // including hv_Num, so the body never runs when no objects were counted.
            for (hv_Index = 1; hv_Index.Continue(hv_Num, 1); hv_Index = hv_Index.TupleAdd(1))
            {
                ho_ObjectSelected.Dispose();
                HOperatorSet.SelectObj(ho_ConnectedRegions1, out ho_ObjectSelected, hv_Index);
                // The bounding box of the current piece gives the crop rectangle. Row1 and Column1
                // also serve as the shift between image coordinates and crop coordinates.
                HOperatorSet.SmallestRectangle1(ho_ObjectSelected, out hv_Row1, out hv_Column1,
                    out hv_Row2, out hv_Column2);
                ho_ImagePart.Dispose();
                HOperatorSet.CropRectangle1(ho_Image1, out ho_ImagePart, hv_Row1, hv_Column1, hv_Row2,
                    hv_Column2);
                // Only pieces whose bounding-box height (Row2 minus Row1) is greater than 101 and
                // less than 2000 are examined. For example, rows 300 to 560 give 260 and are
                // processed, while rows 300 to 380 give 80 and are skipped. The crop is taken
                // before this test either way.
                if ((int)((new HTuple((hv_Row2 - hv_Row1).TupleGreater(101))).TupleAnd(new HTuple((hv_Row2 - hv_Row1).TupleLess(2000)))) != 0)
                {
                    ho_ImageDecompose.Dispose(); ho_ImageDecompose1.Dispose(); ho_ImageDecompose2.Dispose();
                    // Of the three split channels, only the third (ho_ImageDecompose2) feeds the
                    // mark search below.
                    HOperatorSet.Decompose3(ho_ImagePart, out ho_ImageDecompose, out ho_ImageDecompose1,
                        out ho_ImageDecompose2);
                    ho_ImageTrans.Dispose(); ho_ImageTrans1.Dispose(); ho_ImageTrans2.Dispose();
                    HOperatorSet.TransFromRgb(ho_ImageDecompose, ho_ImageDecompose1, ho_ImageDecompose2,
                        out ho_ImageTrans, out ho_ImageTrans1, out ho_ImageTrans2, "hsv");
                    ho_RegionMoveDilation.Dispose();
                    // The whole edge-strip set is shifted into crop coordinates, not just the
                    // current piece. Intersecting it with the crop's threshold result then
                    // confines it to this crop.
                    HOperatorSet.MoveRegion(ho_RegionDifference3, out ho_RegionMoveDilation, -hv_Row1,
                        -hv_Column1);
                    {
                        HObject ExpTmpOutVar_0;
                        // GrayOpeningRect takes the mask height first. A 75-tall, 1-wide opening
                        // removes bright structures shorter than 75 rows along each column.
                        HOperatorSet.GrayOpeningRect(ho_ImageDecompose2, out ExpTmpOutVar_0, 75, 1);
                        ho_ImageDecompose2.Dispose();
                        ho_ImageDecompose2 = ExpTmpOutVar_0;
                    }
                    ho_ImageClosing.Dispose();
                    // Dilating the opened image with a 101-row vertical mask gives each pixel the
                    // brightest value within about 50 rows above and below. Subtracting the opened
                    // image measures how much darker each pixel is than that local maximum.
                    HOperatorSet.GrayDilationRect(ho_ImageDecompose2, out ho_ImageClosing, 101, 1);
                    ho_ImageSub.Dispose();
                    HOperatorSet.SubImage(ho_ImageClosing, ho_ImageDecompose2, out ho_ImageSub, 1,
                        0);
                    ho_RegionThreshold.Dispose();
                    // Pixels at least 15 grey levels darker than their vertical neighbourhood
                    // become mark candidates. For example, a pixel at 90 under a local maximum of
                    // 110 gives 20 and is kept.
                    HOperatorSet.Threshold(ho_ImageSub, out ho_RegionThreshold, 15, 255);
                    ho_RegionIntersection.Dispose();
                    // Only candidates that also lie on the shifted edge strips are kept.
                    HOperatorSet.Intersection(ho_RegionMoveDilation, ho_RegionThreshold, out ho_RegionIntersection);
                    ho_RegionOpening1.Dispose();
                    // Opening 5 wide by 3 tall removes specks smaller than that rectangle. Closing
                    // 1 wide by 101 tall then joins fragments of the same mark that are separated
                    // vertically by gaps shorter than about 101 rows.
                    HOperatorSet.OpeningRectangle1(ho_RegionIntersection, out ho_RegionOpening1,
                        5, 3);
                    {
                        HObject ExpTmpOutVar_0;
                        HOperatorSet.ClosingRectangle1(ho_RegionOpening1, out ExpTmpOutVar_0, 1,
                            101);
                        ho_RegionOpening1.Dispose();
                        ho_RegionOpening1 = ExpTmpOutVar_0;
                    }
                    ho_ConnectedRegions.Dispose();
                    // Components are split and kept only if their height is between 40 and 171
                    // rows, which excludes tiny specks and long runs.
                    HOperatorSet.Connection(ho_RegionOpening1, out ho_ConnectedRegions);
                    ho_RegionOpening1.Dispose();
                    HOperatorSet.SelectShape(ho_ConnectedRegions, out ho_RegionOpening1, "height", "and",
                        40, 171);
                    {
                        HObject ExpTmpOutVar_0;
                        // With max_area, SelectShapeStd keeps only the single largest remaining
                        // component, so each crop adds at most one mark. An empty input gives an
                        // empty result.
                        HOperatorSet.SelectShapeStd(ho_RegionOpening1, out ExpTmpOutVar_0, "max_area",
                            70);
                        ho_RegionOpening1.Dispose();
                        ho_RegionOpening1 = ExpTmpOutVar_0;
                    }
                    {
                        HObject ExpTmpOutVar_0;
                        // The mark is moved back from crop coordinates to image coordinates before
                        // it is merged, so marks from different crops line up in one region.
                        HOperatorSet.MoveRegion(ho_RegionOpening1, out ExpTmpOutVar_0, hv_Row1, hv_Column1);
                        ho_RegionOpening1.Dispose();
                        ho_RegionOpening1 = ExpTmpOutVar_0;
                    }
                    {
                        HObject ExpTmpOutVar_0;
                        HOperatorSet.Union2(ho_RegionPoints, ho_RegionOpening1, out ExpTmpOutVar_0);
                        ho_RegionPoints.Dispose();
                        ho_RegionPoints = ExpTmpOutVar_0;
                    }
                }
            }
            ho_RegionV1.Dispose();
            // The second half of the bit-1 detection repeats the steps above with rows and columns
            // swapped. Wide horizontal erosions (1100 and then 1500 columns) leave vertical bands
            // near the left and right sides, about 550 and 750 columns in from each end.
            HOperatorSet.ErosionRectangle1(ho_RegionV, out ho_RegionV1, 1100, 1);
            ho_RegionV2.Dispose();
            HOperatorSet.ErosionRectangle1(ho_RegionV1, out ho_RegionV2, 1500, 1);
            ho_RegionDifference2.Dispose();
            HOperatorSet.Difference(ho_RegionV1, ho_RegionV2, out ho_RegionDifference2);
            {
                HObject ExpTmpOutVar_0;
                // Opening 1 wide by 21 tall drops parts of the bands shorter than 21 rows.
                HOperatorSet.OpeningRectangle1(ho_RegionDifference2, out ExpTmpOutVar_0, 1,
                    21);
                ho_RegionDifference2.Dispose();
                ho_RegionDifference2 = ExpTmpOutVar_0;
            }
            ho_RegionOpening.Dispose();
            // Eroding 35 rows tall and then taking the difference keeps the top and bottom ends of
            // each band, about 17 rows each. These are horizontal edge strips along the region's
            // top and bottom.
            HOperatorSet.ErosionRectangle1(ho_RegionDifference2, out ho_RegionOpening, 1,
                35);
            ho_RegionErosion1.Dispose();
            HOperatorSet.Difference(ho_RegionDifference2, ho_RegionOpening, out ho_RegionErosion1);
            ho_RegionDifference3.Dispose();
            // Opening 35 wide by 1 tall keeps only the parts of these strips that are at least 35
            // columns wide. This is a looser limit than the 101-row test used for the vertical
            // strips.
            HOperatorSet.OpeningRectangle1(ho_RegionErosion1, out ho_RegionDifference3, 35,
                1);
            ho_RegionOpening2.Dispose();
            HOperatorSet.Connection(ho_RegionDifference3, out ho_RegionOpening2);
            ho_ConnectedRegions1.Dispose();
            HOperatorSet.ShapeTrans(ho_RegionOpening2, out ho_ConnectedRegions1, "rectangle1");
            {
                HObject ExpTmpOutVar_0;
                // Each bounding box is widened by about 5 columns and 50 rows each way so that it
                // reaches the boundary ring.
                HOperatorSet.DilationRectangle1(ho_ConnectedRegions1, out ExpTmpOutVar_0, 11,
                    101);
                ho_ConnectedRegions1.Dispose();
                ho_ConnectedRegions1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                // This is the same boundary ring from the 5x5 erosion at the start, now shared by
                // both halves of the bit-1 detection.
                HOperatorSet.Intersection(ho_ConnectedRegions1, ho_RegionDifference1, out ExpTmpOutVar_0);
                ho_ConnectedRegions1.Dispose();
                ho_ConnectedRegions1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                // A 51-row vertical dilation thickens each outline stretch by about 25 rows up and
                // down, which sets the crop height.
                HOperatorSet.DilationRectangle1(ho_ConnectedRegions1, out ExpTmpOutVar_0, 1,
                    51);
                ho_ConnectedRegions1.Dispose();
                ho_ConnectedRegions1 = ExpTmpOutVar_0;
            }
            HOperatorSet.CountObj(ho_ConnectedRegions1, out hv_Num);
            // ho_RegionPoints is not cleared before this loop, so marks found here are added to
            // those from the first loop.
            for (hv_Index = 1; hv_Index.Continue(hv_Num, 1); hv_Index = hv_Index.TupleAdd(1))
            {
                ho_ObjectSelected.Dispose();
                HOperatorSet.SelectObj(ho_ConnectedRegions1, out ho_ObjectSelected, hv_Index);
                HOperatorSet.SmallestRectangle1(ho_ObjectSelected, out hv_Row1, out hv_Column1,
                    out hv_Row2, out hv_Column2);
                ho_ImagePart.Dispose();
                HOperatorSet.CropRectangle1(ho_Image1, out ho_ImagePart, hv_Row1, hv_Column1, hv_Row2,
                    hv_Column2);
                // In this pass the test is on the bounding-box width: it must be greater than 101
                // and less than 2000 columns.
                if ((int)((new HTuple((hv_Column2 - hv_Column1).TupleGreater(101))).TupleAnd(new HTuple((hv_Column2 - hv_Column1).TupleLess(2000)))) != 0)
                {
                    ho_ImageDecompose.Dispose(); ho_ImageDecompose1.Dispose(); ho_ImageDecompose2.Dispose();
                    HOperatorSet.Decompose3(ho_ImagePart, out ho_ImageDecompose, out ho_ImageDecompose1,
                        out ho_ImageDecompose2);
                    ho_RegionMoveDilation.Dispose();
                    // No HSV conversion is done in this pass. The edge strips are shifted into
                    // crop coordinates, just as in the first loop.
                    HOperatorSet.MoveRegion(ho_RegionDifference3, out ho_RegionMoveDilation, -hv_Row1,
                        -hv_Column1);
                    {
                        HObject ExpTmpOutVar_0;
                        // A 1-tall, 75-wide opening (height first) removes bright structures
                        // narrower than 75 columns along each row.
                        HOperatorSet.GrayOpeningRect(ho_ImageDecompose2, out ExpTmpOutVar_0, 1, 75);
                        ho_ImageDecompose2.Dispose();
                        ho_ImageDecompose2 = ExpTmpOutVar_0;
                    }
                    ho_ImageClosing.Dispose();
                    // The 101-column horizontal dilation and the subtraction measure how much
                    // darker each pixel is than the brightest value within about 50 columns on
                    // either side.
                    HOperatorSet.GrayDilationRect(ho_ImageDecompose2, out ho_ImageClosing, 1, 101);
                    ho_ImageSub.Dispose();
                    HOperatorSet.SubImage(ho_ImageClosing, ho_ImageDecompose2, out ho_ImageSub,
                        1, 0);
                    ho_RegionIntersection.Dispose();
                    // The threshold result is written straight into ho_RegionIntersection and then
                    // narrowed in place to the shifted strips. This gives the same candidate set
                    // as the first loop, but built in a different variable.
                    HOperatorSet.Threshold(ho_ImageSub, out ho_RegionIntersection, 15, 255);
                    {
                        HObject ExpTmpOutVar_0;
                        HOperatorSet.Intersection(ho_RegionMoveDilation, ho_RegionIntersection, out ExpTmpOutVar_0);
                        ho_RegionIntersection.Dispose();
                        ho_RegionIntersection = ExpTmpOutVar_0;
                    }
                    ho_RegionOpening1.Dispose();
                    // Opening 3 wide by 5 tall removes specks. Closing 101 wide by 1 tall joins
                    // fragments that are separated horizontally by gaps shorter than about 101
                    // columns.
                    HOperatorSet.OpeningRectangle1(ho_RegionIntersection, out ho_RegionOpening1,
                        3, 5);
                    {
                        HObject ExpTmpOutVar_0;
                        HOperatorSet.ClosingRectangle1(ho_RegionOpening1, out ExpTmpOutVar_0, 101,
                            1);
                        ho_RegionOpening1.Dispose();
                        ho_RegionOpening1 = ExpTmpOutVar_0;
                    }
                    ho_ConnectedRegions.Dispose();
                    HOperatorSet.Connection(ho_RegionOpening1, out ho_ConnectedRegions);
                    ho_RegionOpening1.Dispose();
                    // The size filter now applies to width, 40 to 171 columns, to match the
                    // horizontal orientation of these strips.
                    HOperatorSet.SelectShape(ho_ConnectedRegions, out ho_RegionOpening1, "width", "and",
                        40, 171);
                    {
                        HObject ExpTmpOutVar_0;
                        HOperatorSet.SelectShapeStd(ho_RegionOpening1, out ExpTmpOutVar_0, "max_area",
                            70);
                        ho_RegionOpening1.Dispose();
                        ho_RegionOpening1 = ExpTmpOutVar_0;
                    }
                    {
                        HObject ExpTmpOutVar_0;
                        HOperatorSet.MoveRegion(ho_RegionOpening1, out ExpTmpOutVar_0, hv_Row1, hv_Column1);
                        ho_RegionOpening1.Dispose();
                        ho_RegionOpening1 = ExpTmpOutVar_0;
                    }
                    {
                        HObject ExpTmpOutVar_0;
                        HOperatorSet.Union2(ho_RegionPoints, ho_RegionOpening1, out ExpTmpOutVar_0);
                        ho_RegionPoints.Dispose();
                        ho_RegionPoints = ExpTmpOutVar_0;
                    }
                }
            }
        }
        else
        {
            // When bit 1 is clear, ho_RegionPoints becomes an empty region so that the final union
            // still has a valid operand.
            ho_RegionPoints.Dispose();
            HOperatorSet.GenEmptyRegion(out ho_RegionPoints);
        }

        ho_Channel.Dispose();
        // The first channel of ho_Image1 is extracted before the bit-2 test because both the bit-2
        // and the bit-4 detections crop from it.
        HOperatorSet.AccessChannel(ho_Image1, out ho_Channel, 1);
        HOperatorSet.TupleBand(hv_PointsType, 2, out hv_TypeBit);
        if ((int)(hv_TypeBit) != 0)
        {
            ho_RegionVCopy.Dispose();
            // A copy of ho_RegionV is shifted for the left and right edge strips. The bit-4
            // detection shifts ho_RegionV itself instead.
            ho_RegionVCopy = ho_RegionV.CopyObj(1, -1);
            ho_RegionMove.Dispose();
            // The region is shifted 5 columns right, then a second copy is shifted 115 columns
            // further, and the difference keeps what the second copy does not cover. For a region
            // spanning columns 100 to 900, this gives columns 105 to 219, a 115-column strip
            // starting 5 columns inside the left edge.
            HOperatorSet.MoveRegion(ho_RegionVCopy, out ho_RegionMove, 0, 5);
            ho_RegionMove1.Dispose();
            HOperatorSet.MoveRegion(ho_RegionMove, out ho_RegionMove1, 0, 115);
            ho_RegionLine.Dispose();
            HOperatorSet.Difference(ho_RegionMove, ho_RegionMove1, out ho_RegionLine);
            {
                HObject ExpTmpOutVar_0;
                // Opening 1 wide by 51 tall keeps only the parts of the strip that are at least 51
                // rows tall, which drops corners and short pieces.
                HOperatorSet.OpeningRectangle1(ho_RegionLine, out ExpTmpOutVar_0, 1, 51);
                ho_RegionLine.Dispose();
                ho_RegionLine = ExpTmpOutVar_0;
            }
            HOperatorSet.AreaCenter(ho_RegionLine, out hv_Area, out hv_Row, out hv_Column);
            // A strip area below 5 pixels, including an empty result with area 0, is treated as
            // finding no edge. The method then returns early.
            if ((int)(new HTuple(hv_Area.TupleLess(5))) != 0)
            {
                //没有找到线
                ho_RegionVCopy.Dispose();
                // This early exit disposes every temporary, including the bit-1 result in
                // ho_RegionPoints. ho_DiffRect is never reassigned before the end of the method,
                // so the caller receives the empty object from the start and nothing detected so
                // far is returned.
                HOperatorSet.GenEmptyRegion(out ho_RegionVCopy);
                ho_RegionErosion.Dispose();
                ho_RegionDifference1.Dispose();
                ho_RegionV1.Dispose();
                ho_RegionV2.Dispose();
                ho_RegionDifference2.Dispose();
                ho_RegionOpening.Dispose();
                ho_RegionErosion1.Dispose();
                ho_RegionDifference3.Dispose();
                ho_RegionOpening2.Dispose();
                ho_ConnectedRegions1.Dispose();
                ho_RegionPoints.Dispose();
                ho_ObjectSelected.Dispose();
                ho_ImagePart.Dispose();
                ho_ImageDecompose.Dispose();
                ho_ImageDecompose1.Dispose();
                ho_ImageDecompose2.Dispose();
                ho_ImageTrans.Dispose();
                ho_ImageTrans1.Dispose();
                ho_ImageTrans2.Dispose();
                ho_RegionMoveDilation.Dispose();
                ho_ImageClosing.Dispose();
                ho_ImageSub.Dispose();
                ho_RegionThreshold.Dispose();
                ho_RegionIntersection.Dispose();
                ho_RegionOpening1.Dispose();
                ho_ConnectedRegions.Dispose();
                ho_Channel.Dispose();
                ho_RegionVCopy.Dispose();
                ho_RegionMove.Dispose();
                ho_RegionMove1.Dispose();
                ho_RegionLine.Dispose();
                ho_ImageReduced.Dispose();
                ho_ImageOpening.Dispose();
                ho_ImageOpening1.Dispose();
                ho_ImageSub1.Dispose();
                ho_RegionThreshold1.Dispose();
                ho_RegionLineMove.Dispose();
                ho_RegionIntersection3.Dispose();
                ho_ImagePart1.Dispose();
                ho_ImageZoom1.Dispose();
                ho_ImageZoom.Dispose();
                ho_ImageDiv.Dispose();
                ho_ImageClosing1.Dispose();
                ho_RegionThreshold2.Dispose();
                ho_RegionZoom.Dispose();
                ho_RegionIntersection4.Dispose();
                ho_RegionClip.Dispose();
                ho_RegionRightLeft.Dispose();
                ho_RegionUpDown.Dispose();

                return;
            }
            {
                HObject ExpTmpOutVar_0;
                // The strip is split into components, only the largest is kept, and it is fused
                // back into a single region so that SmallestRectangle1 returns one set of
                // coordinates.
                HOperatorSet.Connection(ho_RegionLine, out ExpTmpOutVar_0);
                ho_RegionLine.Dispose();
                ho_RegionLine = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.SelectShapeStd(ho_RegionLine, out ExpTmpOutVar_0, "max_area",
                    0);
                ho_RegionLine.Dispose();
                ho_RegionLine = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Union1(ho_RegionLine, out ExpTmpOutVar_0);
                ho_RegionLine.Dispose();
                ho_RegionLine = ExpTmpOutVar_0;
            }
            // The strip's bounding box defines the crop. If it is more than 300 columns wide, the
            // right edge is pulled in; for example, a begin of 105 and an end of 520 give a new
            // end of 405.
            HOperatorSet.SmallestRectangle1(ho_RegionLine, out hv_RowBegin, out hv_ColumnBegin, out hv_RowEnd, out hv_ColumnEnd);
            if ((int)(new HTuple((hv_ColumnEnd - hv_ColumnBegin).TupleGreater(300))) != 0)
            {
                hv_ColumnEnd = hv_ColumnBegin + 300;
            }
            ho_RegionMove.Dispose();
            // The strip is moved so that its bounding box starts at the crop origin. This puts it
            // in the same coordinates as the crops below.
            HOperatorSet.MoveRegion(ho_RegionLine, out ho_RegionMove, -hv_RowBegin, -hv_ColumnBegin);
            ho_ImageReduced.Dispose();
            // CropPart takes the top-left corner followed by width and height, which are computed
            // from the possibly clamped bounding box.
            HOperatorSet.CropPart(ho_Channel, out ho_ImageReduced, hv_RowBegin, hv_ColumnBegin, hv_ColumnEnd - hv_ColumnBegin,
                hv_RowEnd - hv_RowBegin);
            {
                HObject ExpTmpOutVar_0;
                // The crop is brightened by a factor of 1.6. For byte images the results are
                // clipped, so 100 becomes 160 and 180 becomes 255.
                HOperatorSet.ScaleImage(ho_ImageReduced, out ExpTmpOutVar_0, 1.6, 0);
                ho_ImageReduced.Dispose();
                ho_ImageReduced = ExpTmpOutVar_0;
            }
            ho_ImageOpening.Dispose();
            // Opening 11 tall by 3 wide (height first) removes tiny bright noise. The second
            // opening, 51 tall by 1 wide, also removes bright features shorter than 51 rows.
            // Subtracting the two keeps just those short bright features.
            HOperatorSet.GrayOpeningRect(ho_ImageReduced, out ho_ImageOpening, 11, 3);
            ho_ImageOpening1.Dispose();
            HOperatorSet.GrayOpeningRect(ho_ImageOpening, out ho_ImageOpening1, 51, 1);
            ho_ImageSub1.Dispose();
            HOperatorSet.SubImage(ho_ImageOpening, ho_ImageOpening1, out ho_ImageSub1,
                1, 0);
            ho_RegionThreshold1.Dispose();
            // Short bright features that are at least 25 grey levels above their surroundings form
            // ho_RegionThreshold1. It is used both directly and as a mask for the ratio test
            // below.
            HOperatorSet.Threshold(ho_ImageSub1, out ho_RegionThreshold1, 25, 255);
            ho_RegionLineMove.Dispose();
            // The strip is shifted 30 columns right, further into the region. Threshold hits
            // inside this shifted strip are kept unconditionally in ho_RegionIntersection3.
            HOperatorSet.MoveRegion(ho_RegionMove, out ho_RegionLineMove, 0, 30);
            ho_RegionIntersection3.Dispose();
            HOperatorSet.Intersection(ho_RegionThreshold1, ho_RegionLineMove, out ho_RegionIntersection3);
            ho_ImagePart1.Dispose();
            // The same rectangle is cropped from ho_Image3 and given the same 1.6 scaling, so the
            // two crops can be compared pixel by pixel.
            HOperatorSet.CropPart(ho_Image3, out ho_ImagePart1, hv_RowBegin, hv_ColumnBegin, hv_ColumnEnd - hv_ColumnBegin, hv_RowEnd - hv_RowBegin);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.ScaleImage(ho_ImagePart1, out ExpTmpOutVar_0, 1.6, 0);
                ho_ImagePart1.Dispose();
                ho_ImagePart1 = ExpTmpOutVar_0;
            }
            ho_ImageZoom1.Dispose();
            // Both crops are halved in size before the division, which lowers the cost of the
            // large closing below.
            HOperatorSet.ZoomImageFactor(ho_ImagePart1, out ho_ImageZoom1, 0.5,
                0.5, "constant");
            ho_ImageZoom.Dispose();
            HOperatorSet.ZoomImageFactor(ho_ImageReduced, out ho_ImageZoom, 0.5, 0.5, "constant");
            ho_ImageDiv.Dispose();
            // DivImage computes ho_ImageZoom / ho_ImageZoom1 * 100. For example, 120 over 60 gives
            // 200, and equal values give 100.
            HOperatorSet.DivImage(ho_ImageZoom, ho_ImageZoom1, out ho_ImageDiv, 100, 0);
            ho_ImageClosing1.Dispose();
            // A closing with a mask 71 tall and 1 wide, minus the ratio image, measures how far
            // each pixel falls below the level that is bridged over along its column. Dips of at
            // least 50 become ho_RegionThreshold2.
            HOperatorSet.GrayClosingRect(ho_ImageDiv, out ho_ImageClosing1, 71, 1);
            ho_ImageSub1.Dispose();
            HOperatorSet.SubImage(ho_ImageClosing1, ho_ImageDiv, out ho_ImageSub1, 1,
                0);
            ho_RegionThreshold2.Dispose();
            HOperatorSet.Threshold(ho_ImageSub1, out ho_RegionThreshold2, 50, 255);
            ho_RegionZoom.Dispose();
            // Zooming the region by 2 returns it to the crop's original scale so it can be
            // combined with ho_RegionThreshold1.
            HOperatorSet.ZoomRegion(ho_RegionThreshold2, out ho_RegionZoom, 2, 2);
            ho_RegionIntersection4.Dispose();
            // Pixels must show both a dip in the ratio and a short bright feature. Pixels inside
            // the shifted strip are removed here because they are already kept in
            // ho_RegionIntersection3.
            HOperatorSet.Intersection(ho_RegionZoom, ho_RegionThreshold1, out ho_RegionIntersection4);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Difference(ho_RegionIntersection4, ho_RegionLineMove, out ExpTmpOutVar_0);
                ho_RegionIntersection4.Dispose();
                ho_RegionIntersection4 = ExpTmpOutVar_0;
            }
            ho_RegionThreshold1.Dispose();
            // The union adds the unconditional shifted-strip hits to the ratio-confirmed hits
            // found elsewhere in the crop.
            HOperatorSet.Union2(ho_RegionIntersection3, ho_RegionIntersection4, out ho_RegionThreshold1);
            ho_RegionClip.Dispose();
            // Only two fixed windows in crop coordinates survive: rows 500 to 1200 and rows 3250
            // to 3880, both within columns 0 to 500. Anything outside both windows is dropped.
            HOperatorSet.ClipRegion(ho_RegionThreshold1, out ho_RegionClip, 500, 0, 1200, 500);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.ClipRegion(ho_RegionThreshold1, out ExpTmpOutVar_0, 3250, 0, 3880, 500);
                ho_RegionThreshold1.Dispose();
                ho_RegionThreshold1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Union2(ho_RegionThreshold1, ho_RegionClip, out ExpTmpOutVar_0);
                ho_RegionThreshold1.Dispose();
                ho_RegionThreshold1 = ExpTmpOutVar_0;
            }
            ho_RegionRightLeft.Dispose();
            // The clipped result is moved back to image coordinates and starts ho_RegionRightLeft.
            // The right-edge result is added to it below.
            HOperatorSet.MoveRegion(ho_RegionThreshold1, out ho_RegionRightLeft, hv_RowBegin, hv_ColumnBegin);
            ho_RegionMove.Dispose();
            // For the right edge, the copy is shifted left by 5 and then by 115 more. For a region
            // spanning columns 100 to 900, this gives columns 781 to 895, a 115-column strip
            // ending 5 columns inside the right edge.
            HOperatorSet.MoveRegion(ho_RegionVCopy, out ho_RegionMove, 0, -5);
            ho_RegionMove1.Dispose();
            HOperatorSet.MoveRegion(ho_RegionMove, out ho_RegionMove1, 0, -115);
            ho_RegionLine.Dispose();
            HOperatorSet.Difference(ho_RegionMove, ho_RegionMove1, out ho_RegionLine);
            {
                HObject ExpTmpOutVar_0;
                // The right strip must have parts at least 151 rows tall, a stricter limit than
                // the 51 rows used for the left strip.
                HOperatorSet.OpeningRectangle1(ho_RegionLine, out ExpTmpOutVar_0, 1, 151);
                ho_RegionLine.Dispose();
                ho_RegionLine = ExpTmpOutVar_0;
            }
            HOperatorSet.AreaCenter(ho_RegionLine, out hv_Area, out hv_Row, out hv_Column);
            // If the right strip is missing, the method returns early even though the left-strip
            // result is already in ho_RegionRightLeft. That result is disposed along with
            // everything else.
            if ((int)(new HTuple(hv_Area.TupleLess(5))) != 0)
            {
                //没有找到线
                ho_RegionVCopy.Dispose();
                // This exit is the same as the one for the left strip: all temporaries are
                // released and ho_DiffRect stays the initial empty object.
                HOperatorSet.GenEmptyRegion(out ho_RegionVCopy);
                ho_RegionErosion.Dispose();
                ho_RegionDifference1.Dispose();
                ho_RegionV1.Dispose();
                ho_RegionV2.Dispose();
                ho_RegionDifference2.Dispose();
                ho_RegionOpening.Dispose();
                ho_RegionErosion1.Dispose();
                ho_RegionDifference3.Dispose();
                ho_RegionOpening2.Dispose();
                ho_ConnectedRegions1.Dispose();
                ho_RegionPoints.Dispose();
                ho_ObjectSelected.Dispose();
                ho_ImagePart.Dispose();
                ho_ImageDecompose.Dispose();
                ho_ImageDecompose1.Dispose();
                ho_ImageDecompose2.Dispose();
                ho_ImageTrans.Dispose();
                ho_ImageTrans1.Dispose();
                ho_ImageTrans2.Dispose();
                ho_RegionMoveDilation.Dispose();
                ho_ImageClosing.Dispose();
                ho_ImageSub.Dispose();
                ho_RegionThreshold.Dispose();
                ho_RegionIntersection.Dispose();
                ho_RegionOpening1.Dispose();
                ho_ConnectedRegions.Dispose();
                ho_Channel.Dispose();
                ho_RegionVCopy.Dispose();
                ho_RegionMove.Dispose();
                ho_RegionMove1.Dispose();
                ho_RegionLine.Dispose();
                ho_ImageReduced.Dispose();
                ho_ImageOpening.Dispose();
                ho_ImageOpening1.Dispose();
                ho_ImageSub1.Dispose();
                ho_RegionThreshold1.Dispose();
                ho_RegionLineMove.Dispose();
                ho_RegionIntersection3.Dispose();
                ho_ImagePart1.Dispose();
                ho_ImageZoom1.Dispose();
                ho_ImageZoom.Dispose();
                ho_ImageDiv.Dispose();
                ho_ImageClosing1.Dispose();
                ho_RegionThreshold2.Dispose();
                ho_RegionZoom.Dispose();
                ho_RegionIntersection4.Dispose();
                ho_RegionClip.Dispose();
                ho_RegionRightLeft.Dispose();
                ho_RegionUpDown.Dispose();

                return;
            }
            {
                HObject ExpTmpOutVar_0;
                // As for the left strip, only the largest component is kept and fused into one
                // region before its bounding box is measured.
                HOperatorSet.Connection(ho_RegionLine, out ExpTmpOutVar_0);
                ho_RegionLine.Dispose();
                ho_RegionLine = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.SelectShapeStd(ho_RegionLine, out ExpTmpOutVar_0, "max_area",
                    0);
                ho_RegionLine.Dispose();
                ho_RegionLine = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Union1(ho_RegionLine, out ExpTmpOutVar_0);
                ho_RegionLine.Dispose();
                ho_RegionLine = ExpTmpOutVar_0;
            }
            // The right strip's box is clamped to 300 columns wide from its left edge, which keeps
            // the same crop-size limit as the left strip.
            HOperatorSet.SmallestRectangle1(ho_RegionLine, out hv_RowBegin, out hv_ColumnBegin, out hv_RowEnd, out hv_ColumnEnd);
            if ((int)(new HTuple((hv_ColumnEnd - hv_ColumnBegin).TupleGreater(300))) != 0)
            {
                hv_ColumnEnd = hv_ColumnBegin + 300;
            }
            ho_RegionMove.Dispose();
            HOperatorSet.MoveRegion(ho_RegionLine, out ho_RegionMove, -hv_RowBegin, -hv_ColumnBegin);
            ho_ImageReduced.Dispose();
            HOperatorSet.CropPart(ho_Channel, out ho_ImageReduced, hv_RowBegin, hv_ColumnBegin, hv_ColumnEnd - hv_ColumnBegin,
                hv_RowEnd - hv_RowBegin);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.ScaleImage(ho_ImageReduced, out ExpTmpOutVar_0, 1.6, 0);
                ho_ImageReduced.Dispose();
                ho_ImageReduced = ExpTmpOutVar_0;
            }
            ho_ImageOpening.Dispose();
            HOperatorSet.GrayOpeningRect(ho_ImageReduced, out ho_ImageOpening, 11, 3);
            ho_ImageOpening1.Dispose();
            HOperatorSet.GrayOpeningRect(ho_ImageOpening, out ho_ImageOpening1, 51, 1);
            ho_ImageSub1.Dispose();
            HOperatorSet.SubImage(ho_ImageOpening, ho_ImageOpening1, out ho_ImageSub1,
                1, 0);
            ho_RegionThreshold1.Dispose();
            HOperatorSet.Threshold(ho_ImageSub1, out ho_RegionThreshold1, 25, 255);
            ho_RegionLineMove.Dispose();
            // Here the strip is shifted 30 columns left, which is again toward the region's
            // interior because this strip lies on the right edge.
            HOperatorSet.MoveRegion(ho_RegionMove, out ho_RegionLineMove, 0, -30);
            ho_RegionIntersection3.Dispose();
            HOperatorSet.Intersection(ho_RegionThreshold1, ho_RegionLineMove, out ho_RegionIntersection3);
            ho_ImagePart1.Dispose();
            HOperatorSet.CropPart(ho_Image3, out ho_ImagePart1, hv_RowBegin, hv_ColumnBegin, hv_ColumnEnd - hv_ColumnBegin, hv_RowEnd - hv_RowBegin);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.ScaleImage(ho_ImagePart1, out ExpTmpOutVar_0, 1.6, 0);
                ho_ImagePart1.Dispose();
                ho_ImagePart1 = ExpTmpOutVar_0;
            }
            ho_ImageZoom1.Dispose();
            HOperatorSet.ZoomImageFactor(ho_ImagePart1, out ho_ImageZoom1, 0.5,
                0.5, "constant");
            ho_ImageZoom.Dispose();
            HOperatorSet.ZoomImageFactor(ho_ImageReduced, out ho_ImageZoom, 0.5, 0.5, "constant");
            ho_ImageDiv.Dispose();
            HOperatorSet.DivImage(ho_ImageZoom, ho_ImageZoom1, out ho_ImageDiv, 100, 0);
            ho_ImageClosing1.Dispose();
            // In this pass the closing mask is 1 tall and 71 wide, so dips are measured along rows
            // rather than along columns.
            HOperatorSet.GrayClosingRect(ho_ImageDiv, out ho_ImageClosing1, 1, 71);
            ho_ImageSub1.Dispose();
            HOperatorSet.SubImage(ho_ImageClosing1, ho_ImageDiv, out ho_ImageSub1, 1,
                0);
            ho_RegionThreshold2.Dispose();
            HOperatorSet.Threshold(ho_ImageSub1, out ho_RegionThreshold2, 50, 255);
            ho_RegionZoom.Dispose();
            HOperatorSet.ZoomRegion(ho_RegionThreshold2, out ho_RegionZoom, 2, 2);
            ho_RegionIntersection4.Dispose();
            HOperatorSet.Intersection(ho_RegionZoom, ho_RegionThreshold1, out ho_RegionIntersection4);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Difference(ho_RegionIntersection4, ho_RegionLineMove, out ExpTmpOutVar_0);
                ho_RegionIntersection4.Dispose();
                ho_RegionIntersection4 = ExpTmpOutVar_0;
            }
            ho_RegionThreshold1.Dispose();
            HOperatorSet.Union2(ho_RegionIntersection3, ho_RegionIntersection4, out ho_RegionThreshold1);
            ho_RegionClip.Dispose();
            // The same two crop-coordinate windows as on the left side limit where right-edge hits
            // are kept.
            HOperatorSet.ClipRegion(ho_RegionThreshold1, out ho_RegionClip, 500, 0, 1200, 500);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.ClipRegion(ho_RegionThreshold1, out ExpTmpOutVar_0, 3250, 0, 3880, 500);
                ho_RegionThreshold1.Dispose();
                ho_RegionThreshold1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Union2(ho_RegionThreshold1, ho_RegionClip, out ExpTmpOutVar_0);
                ho_RegionThreshold1.Dispose();
                ho_RegionThreshold1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                // The right-edge hits are moved back to image coordinates and merged with the
                // left-edge hits.
                HOperatorSet.MoveRegion(ho_RegionThreshold1, out ExpTmpOutVar_0, hv_RowBegin, hv_ColumnBegin);
                ho_RegionThreshold1.Dispose();
                ho_RegionThreshold1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Union2(ho_RegionRightLeft, ho_RegionThreshold1, out ExpTmpOutVar_0);
                ho_RegionRightLeft.Dispose();
                ho_RegionRightLeft = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                // A 10x10 closing joins nearby hits. Opening 5 wide by 1 tall then removes pieces
                // narrower than 5 columns.
                HOperatorSet.ClosingRectangle1(ho_RegionRightLeft, out ExpTmpOutVar_0, 10, 10);
                ho_RegionRightLeft.Dispose();
                ho_RegionRightLeft = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.OpeningRectangle1(ho_RegionRightLeft, out ExpTmpOutVar_0, 5, 1);
                ho_RegionRightLeft.Dispose();
                ho_RegionRightLeft = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                // After splitting, only components with an area of 25 to 99999 pixels remain, and
                // they are fused back into a single region for the final union.
                HOperatorSet.Connection(ho_RegionRightLeft, out ExpTmpOutVar_0);
                ho_RegionRightLeft.Dispose();
                ho_RegionRightLeft = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.SelectShape(ho_RegionRightLeft, out ExpTmpOutVar_0, "area", "and", 25,
                    99999);
                ho_RegionRightLeft.Dispose();
                ho_RegionRightLeft = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Union1(ho_RegionRightLeft, out ExpTmpOutVar_0);
                ho_RegionRightLeft.Dispose();
                ho_RegionRightLeft = ExpTmpOutVar_0;
            }
        }
        else
        {
            // When bit 2 is clear, ho_RegionRightLeft becomes an empty region for the final union.
            ho_RegionRightLeft.Dispose();
            HOperatorSet.GenEmptyRegion(out ho_RegionRightLeft);
        }

        HOperatorSet.TupleBand(hv_PointsType, 4, out hv_TypeBit);
        if ((int)(hv_TypeBit) != 0)
        {
            ho_RegionMove.Dispose();
            // This is the top-edge counterpart, shifting by rows. For a region spanning rows 200
            // to 3000, shifting down by 5 and then by 115 more leaves rows 205 to 319, a strip
            // starting 5 rows inside the top edge.
            HOperatorSet.MoveRegion(ho_RegionV, out ho_RegionMove, 5, 0);
            ho_RegionMove1.Dispose();
            HOperatorSet.MoveRegion(ho_RegionMove, out ho_RegionMove1, 115, 0);
            ho_RegionLine.Dispose();
            HOperatorSet.Difference(ho_RegionMove, ho_RegionMove1, out ho_RegionLine);
            {
                HObject ExpTmpOutVar_0;
                // Opening 51 wide by 1 tall keeps only the parts of the strip that are at least 51
                // columns wide.
                HOperatorSet.OpeningRectangle1(ho_RegionLine, out ExpTmpOutVar_0, 51, 1);
                ho_RegionLine.Dispose();
                ho_RegionLine = ExpTmpOutVar_0;
            }
            HOperatorSet.AreaCenter(ho_RegionLine, out hv_Area, out hv_Row, out hv_Column);
            // As with the side strips, an area below 5 pixels ends the method early.
            if ((int)(new HTuple(hv_Area.TupleLess(5))) != 0)
            {
                //没有找到线
                ho_RegionVCopy.Dispose();
                // On this exit the bit-1 and bit-2 results are disposed, and the caller receives
                // the empty object from the start.
                HOperatorSet.GenEmptyRegion(out ho_RegionVCopy);
                ho_RegionErosion.Dispose();
                ho_RegionDifference1.Dispose();
                ho_RegionV1.Dispose();
                ho_RegionV2.Dispose();
                ho_RegionDifference2.Dispose();
                ho_RegionOpening.Dispose();
                ho_RegionErosion1.Dispose();
                ho_RegionDifference3.Dispose();
                ho_RegionOpening2.Dispose();
                ho_ConnectedRegions1.Dispose();
                ho_RegionPoints.Dispose();
                ho_ObjectSelected.Dispose();
                ho_ImagePart.Dispose();
                ho_ImageDecompose.Dispose();
                ho_ImageDecompose1.Dispose();
                ho_ImageDecompose2.Dispose();
                ho_ImageTrans.Dispose();
                ho_ImageTrans1.Dispose();
                ho_ImageTrans2.Dispose();
                ho_RegionMoveDilation.Dispose();
                ho_ImageClosing.Dispose();
                ho_ImageSub.Dispose();
                ho_RegionThreshold.Dispose();
                ho_RegionIntersection.Dispose();
                ho_RegionOpening1.Dispose();
                ho_ConnectedRegions.Dispose();
                ho_Channel.Dispose();
                ho_RegionVCopy.Dispose();
                ho_RegionMove.Dispose();
                ho_RegionMove1.Dispose();
                ho_RegionLine.Dispose();
                ho_ImageReduced.Dispose();
                ho_ImageOpening.Dispose();
                ho_ImageOpening1.Dispose();
                ho_ImageSub1.Dispose();
                ho_RegionThreshold1.Dispose();
                ho_RegionLineMove.Dispose();
                ho_RegionIntersection3.Dispose();
                ho_ImagePart1.Dispose();
                ho_ImageZoom1.Dispose();
                ho_ImageZoom.Dispose();
                ho_ImageDiv.Dispose();
                ho_ImageClosing1.Dispose();
                ho_RegionThreshold2.Dispose();
                ho_RegionZoom.Dispose();
                ho_RegionIntersection4.Dispose();
                ho_RegionClip.Dispose();
                ho_RegionRightLeft.Dispose();
                ho_RegionUpDown.Dispose();

                return;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Connection(ho_RegionLine, out ExpTmpOutVar_0);
                ho_RegionLine.Dispose();
                ho_RegionLine = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.SelectShapeStd(ho_RegionLine, out ExpTmpOutVar_0, "max_area",
                    0);
                ho_RegionLine.Dispose();
                ho_RegionLine = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Union1(ho_RegionLine, out ExpTmpOutVar_0);
                ho_RegionLine.Dispose();
                ho_RegionLine = ExpTmpOutVar_0;
            }
            // The crop box of the top strip is limited to 300 rows tall. For example, a begin of
            // 205 and an end of 700 give a new end of 505.
            HOperatorSet.SmallestRectangle1(ho_RegionLine, out hv_RowBegin, out hv_ColumnBegin, out hv_RowEnd, out hv_ColumnEnd);
            if ((int)(new HTuple((hv_RowEnd - hv_RowBegin).TupleGreater(300))) != 0)
            {
                hv_RowEnd = hv_RowBegin + 300;
            }
            ho_RegionMove.Dispose();
            HOperatorSet.MoveRegion(ho_RegionLine, out ho_RegionMove, -hv_RowBegin, -hv_ColumnBegin);
            ho_ImageReduced.Dispose();
            HOperatorSet.CropPart(ho_Channel, out ho_ImageReduced, hv_RowBegin, hv_ColumnBegin, hv_ColumnEnd - hv_ColumnBegin,
                hv_RowEnd - hv_RowBegin);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.ScaleImage(ho_ImageReduced, out ExpTmpOutVar_0, 1.6, 0);
                ho_ImageReduced.Dispose();
                ho_ImageReduced = ExpTmpOutVar_0;
            }
            ho_ImageOpening.Dispose();
            // A first opening 11 tall by 3 wide removes noise. A second opening 1 tall by 51 wide
            // removes bright features narrower than 51 columns, and the difference with threshold
            // 25 keeps those narrow bright features.
            HOperatorSet.GrayOpeningRect(ho_ImageReduced, out ho_ImageOpening, 11, 3);
            ho_ImageOpening1.Dispose();
            HOperatorSet.GrayOpeningRect(ho_ImageOpening, out ho_ImageOpening1, 1, 51);
            ho_ImageSub1.Dispose();
            HOperatorSet.SubImage(ho_ImageOpening, ho_ImageOpening1, out ho_ImageSub1,
                1, 0);
            ho_RegionThreshold1.Dispose();
            HOperatorSet.Threshold(ho_ImageSub1, out ho_RegionThreshold1, 25, 255);
            ho_RegionLineMove.Dispose();
            // The strip is shifted 30 rows down, into the region, and hits inside it are kept
            // unconditionally.
            HOperatorSet.MoveRegion(ho_RegionMove, out ho_RegionLineMove, 30, 0);
            ho_RegionIntersection3.Dispose();
            HOperatorSet.Intersection(ho_RegionThreshold1, ho_RegionLineMove, out ho_RegionIntersection3);
            ho_ImagePart1.Dispose();
            HOperatorSet.CropPart(ho_Image3, out ho_ImagePart1, hv_RowBegin, hv_ColumnBegin, hv_ColumnEnd - hv_ColumnBegin, hv_RowEnd - hv_RowBegin);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.ScaleImage(ho_ImagePart1, out ExpTmpOutVar_0, 1.6, 0);
                ho_ImagePart1.Dispose();
                ho_ImagePart1 = ExpTmpOutVar_0;
            }
            ho_ImageZoom1.Dispose();
            HOperatorSet.ZoomImageFactor(ho_ImagePart1, out ho_ImageZoom1, 0.5,
                0.5, "constant");
            ho_ImageZoom.Dispose();
            HOperatorSet.ZoomImageFactor(ho_ImageReduced, out ho_ImageZoom, 0.5, 0.5, "constant");
            ho_ImageDiv.Dispose();
            HOperatorSet.DivImage(ho_ImageZoom, ho_ImageZoom1, out ho_ImageDiv, 100, 0);
            ho_ImageClosing1.Dispose();
            // The 1-by-71 closing measures dips in the ratio image along rows.
            HOperatorSet.GrayClosingRect(ho_ImageDiv, out ho_ImageClosing1, 1, 71);
            ho_ImageSub1.Dispose();
            HOperatorSet.SubImage(ho_ImageClosing1, ho_ImageDiv, out ho_ImageSub1, 1,
                0);
            ho_RegionThreshold2.Dispose();
            HOperatorSet.Threshold(ho_ImageSub1, out ho_RegionThreshold2, 50, 255);
            ho_RegionZoom.Dispose();
            HOperatorSet.ZoomRegion(ho_RegionThreshold2, out ho_RegionZoom, 2, 2);
            ho_RegionIntersection4.Dispose();
            HOperatorSet.Intersection(ho_RegionZoom, ho_RegionThreshold1, out ho_RegionIntersection4);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Difference(ho_RegionIntersection4, ho_RegionLineMove, out ExpTmpOutVar_0);
                ho_RegionIntersection4.Dispose();
                ho_RegionIntersection4 = ExpTmpOutVar_0;
            }
            ho_RegionThreshold1.Dispose();
            HOperatorSet.Union2(ho_RegionIntersection3, ho_RegionIntersection4, out ho_RegionThreshold1);
            ho_RegionClip.Dispose();
            // For the horizontal strips the kept windows are columns 1000 to 1254 and columns 3240
            // to 3484, both within rows 0 to 500 in crop coordinates.
            HOperatorSet.ClipRegion(ho_RegionThreshold1, out ho_RegionClip, 0, 1000, 500, 1254);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.ClipRegion(ho_RegionThreshold1, out ExpTmpOutVar_0, 0, 3240, 500, 3484);
                ho_RegionThreshold1.Dispose();
                ho_RegionThreshold1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Union2(ho_RegionThreshold1, ho_RegionClip, out ExpTmpOutVar_0);
                ho_RegionThreshold1.Dispose();
                ho_RegionThreshold1 = ExpTmpOutVar_0;
            }
            ho_RegionUpDown.Dispose();
            // The top-edge result, moved back to image coordinates, starts ho_RegionUpDown.
            HOperatorSet.MoveRegion(ho_RegionThreshold1, out ho_RegionUpDown, hv_RowBegin, hv_ColumnBegin);
            ho_RegionMove.Dispose();
            // For the bottom edge, the region is shifted up by 5 and then by 115 more. For rows
            // 200 to 3000, this gives rows 2881 to 2995, a strip ending 5 rows inside the bottom
            // edge.
            HOperatorSet.MoveRegion(ho_RegionV, out ho_RegionMove, -5, 0);
            ho_RegionMove1.Dispose();
            HOperatorSet.MoveRegion(ho_RegionMove, out ho_RegionMove1, -115, 0);
            ho_RegionLine.Dispose();
            HOperatorSet.Difference(ho_RegionMove, ho_RegionMove1, out ho_RegionLine);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.OpeningRectangle1(ho_RegionLine, out ExpTmpOutVar_0, 51, 1);
                ho_RegionLine.Dispose();
                ho_RegionLine = ExpTmpOutVar_0;
            }
            HOperatorSet.AreaCenter(ho_RegionLine, out hv_Area, out hv_Row, out hv_Column);
            // A missing bottom strip ends the method early, even though the top-edge result has
            // already been computed.
            if ((int)(new HTuple(hv_Area.TupleLess(5))) != 0)
            {
                //没有找到线
                ho_RegionVCopy.Dispose();
                // This final early exit discards all detections, and ho_DiffRect is returned as
                // the initial empty object.
                HOperatorSet.GenEmptyRegion(out ho_RegionVCopy);
                ho_RegionErosion.Dispose();
                ho_RegionDifference1.Dispose();
                ho_RegionV1.Dispose();
                ho_RegionV2.Dispose();
                ho_RegionDifference2.Dispose();
                ho_RegionOpening.Dispose();
                ho_RegionErosion1.Dispose();
                ho_RegionDifference3.Dispose();
                ho_RegionOpening2.Dispose();
                ho_ConnectedRegions1.Dispose();
                ho_RegionPoints.Dispose();
                ho_ObjectSelected.Dispose();
                ho_ImagePart.Dispose();
                ho_ImageDecompose.Dispose();
                ho_ImageDecompose1.Dispose();
                ho_ImageDecompose2.Dispose();
                ho_ImageTrans.Dispose();
                ho_ImageTrans1.Dispose();
                ho_ImageTrans2.Dispose();
                ho_RegionMoveDilation.Dispose();
                ho_ImageClosing.Dispose();
                ho_ImageSub.Dispose();
                ho_RegionThreshold.Dispose();
                ho_RegionIntersection.Dispose();
                ho_RegionOpening1.Dispose();
                ho_ConnectedRegions.Dispose();
                ho_Channel.Dispose();
                ho_RegionVCopy.Dispose();
                ho_RegionMove.Dispose();
                ho_RegionMove1.Dispose();
                ho_RegionLine.Dispose();
                ho_ImageReduced.Dispose();
                ho_ImageOpening.Dispose();
                ho_ImageOpening1.Dispose();
                ho_ImageSub1.Dispose();
                ho_RegionThreshold1.Dispose();
                ho_RegionLineMove.Dispose();
                ho_RegionIntersection3.Dispose();
                ho_ImagePart1.Dispose();
                ho_ImageZoom1.Dispose();
                ho_ImageZoom.Dispose();
                ho_ImageDiv.Dispose();
                ho_ImageClosing1.Dispose();
                ho_RegionThreshold2.Dispose();
                ho_RegionZoom.Dispose();
                ho_RegionIntersection4.Dispose();
                ho_RegionClip.Dispose();
                ho_RegionRightLeft.Dispose();
                ho_RegionUpDown.Dispose();

                return;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Connection(ho_RegionLine, out ExpTmpOutVar_0);
                ho_RegionLine.Dispose();
                ho_RegionLine = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.SelectShapeStd(ho_RegionLine, out ExpTmpOutVar_0, "max_area",
                    0);
                ho_RegionLine.Dispose();
                ho_RegionLine = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Union1(ho_RegionLine, out ExpTmpOutVar_0);
                ho_RegionLine.Dispose();
                ho_RegionLine = ExpTmpOutVar_0;
            }
            // The bottom strip's box is clamped to 300 rows tall, measured down from its top row.
            HOperatorSet.SmallestRectangle1(ho_RegionLine, out hv_RowBegin, out hv_ColumnBegin, out hv_RowEnd, out hv_ColumnEnd);
            if ((int)(new HTuple((hv_RowEnd - hv_RowBegin).TupleGreater(300))) != 0)
            {
                hv_RowEnd = hv_RowBegin + 300;
            }
            ho_RegionMove.Dispose();
            HOperatorSet.MoveRegion(ho_RegionLine, out ho_RegionMove, -hv_RowBegin, -hv_ColumnBegin);
            ho_ImageReduced.Dispose();
            HOperatorSet.CropPart(ho_Channel, out ho_ImageReduced, hv_RowBegin, hv_ColumnBegin, hv_ColumnEnd - hv_ColumnBegin,
                hv_RowEnd - hv_RowBegin);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.ScaleImage(ho_ImageReduced, out ExpTmpOutVar_0, 1.6, 0);
                ho_ImageReduced.Dispose();
                ho_ImageReduced = ExpTmpOutVar_0;
            }
            ho_ImageOpening.Dispose();
            HOperatorSet.GrayOpeningRect(ho_ImageReduced, out ho_ImageOpening, 11, 3);
            ho_ImageOpening1.Dispose();
            HOperatorSet.GrayOpeningRect(ho_ImageOpening, out ho_ImageOpening1, 1, 51);
            ho_ImageSub1.Dispose();
            HOperatorSet.SubImage(ho_ImageOpening, ho_ImageOpening1, out ho_ImageSub1,
                1, 0);
            ho_RegionThreshold1.Dispose();
            HOperatorSet.Threshold(ho_ImageSub1, out ho_RegionThreshold1, 25, 255);
            {
                HObject ExpTmpOutVar_0;
                // In this pass only, the threshold result is first confined to the strip itself.
                // The shifted-strip intersection below therefore keeps only pixels where the strip
                // and its 30-row upward shift overlap, and the ratio test is likewise limited to
                // the strip.
                HOperatorSet.Intersection(ho_RegionThreshold1, ho_RegionMove, out ExpTmpOutVar_0);
                ho_RegionThreshold1.Dispose();
                ho_RegionThreshold1 = ExpTmpOutVar_0;
            }
            ho_RegionLineMove.Dispose();
            // The shift is 30 rows up, toward the interior from the bottom edge.
            HOperatorSet.MoveRegion(ho_RegionMove, out ho_RegionLineMove, -30, 0);
            ho_RegionIntersection3.Dispose();
            HOperatorSet.Intersection(ho_RegionThreshold1, ho_RegionLineMove, out ho_RegionIntersection3);
            ho_ImagePart1.Dispose();
            HOperatorSet.CropPart(ho_Image3, out ho_ImagePart1, hv_RowBegin, hv_ColumnBegin, hv_ColumnEnd - hv_ColumnBegin, hv_RowEnd - hv_RowBegin);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.ScaleImage(ho_ImagePart1, out ExpTmpOutVar_0, 1.6, 0);
                ho_ImagePart1.Dispose();
                ho_ImagePart1 = ExpTmpOutVar_0;
            }
            ho_ImageZoom1.Dispose();
            HOperatorSet.ZoomImageFactor(ho_ImagePart1, out ho_ImageZoom1, 0.5,
                0.5, "constant");
            ho_ImageZoom.Dispose();
            HOperatorSet.ZoomImageFactor(ho_ImageReduced, out ho_ImageZoom, 0.5, 0.5, "constant");
            ho_ImageDiv.Dispose();
            HOperatorSet.DivImage(ho_ImageZoom, ho_ImageZoom1, out ho_ImageDiv, 100, 0);
            ho_ImageClosing1.Dispose();
            HOperatorSet.GrayClosingRect(ho_ImageDiv, out ho_ImageClosing1, 1, 71);
            ho_ImageSub1.Dispose();
            HOperatorSet.SubImage(ho_ImageClosing1, ho_ImageDiv, out ho_ImageSub1, 1,
                0);
            ho_RegionThreshold2.Dispose();
            HOperatorSet.Threshold(ho_ImageSub1, out ho_RegionThreshold2, 50, 255);
            ho_RegionZoom.Dispose();
            HOperatorSet.ZoomRegion(ho_RegionThreshold2, out ho_RegionZoom, 2, 2);
            ho_RegionIntersection4.Dispose();
            HOperatorSet.Intersection(ho_RegionZoom, ho_RegionThreshold1, out ho_RegionIntersection4);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Difference(ho_RegionIntersection4, ho_RegionLineMove, out ExpTmpOutVar_0);
                ho_RegionIntersection4.Dispose();
                ho_RegionIntersection4 = ExpTmpOutVar_0;
            }
            ho_RegionThreshold1.Dispose();
            HOperatorSet.Union2(ho_RegionIntersection3, ho_RegionIntersection4, out ho_RegionThreshold1);
            ho_RegionClip.Dispose();
            HOperatorSet.ClipRegion(ho_RegionThreshold1, out ho_RegionClip, 0, 1000, 500, 1254);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.ClipRegion(ho_RegionThreshold1, out ExpTmpOutVar_0, 0, 3240, 500, 3484);
                ho_RegionThreshold1.Dispose();
                ho_RegionThreshold1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Union2(ho_RegionThreshold1, ho_RegionClip, out ExpTmpOutVar_0);
                ho_RegionThreshold1.Dispose();
                ho_RegionThreshold1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                // Bottom-edge hits are moved back to image coordinates and merged with the
                // top-edge hits.
                HOperatorSet.MoveRegion(ho_RegionThreshold1, out ExpTmpOutVar_0, hv_RowBegin, hv_ColumnBegin);
                ho_RegionThreshold1.Dispose();
                ho_RegionThreshold1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Union2(ho_RegionUpDown, ho_RegionThreshold1, out ExpTmpOutVar_0);
                ho_RegionUpDown.Dispose();
                ho_RegionUpDown = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                // A 10x10 closing joins hits. Opening 1 wide by 5 tall then removes pieces shorter
                // than 5 rows, which is the vertical counterpart of the 5-by-1 opening used for
                // the side strips.
                HOperatorSet.ClosingRectangle1(ho_RegionUpDown, out ExpTmpOutVar_0, 10, 10);
                ho_RegionUpDown.Dispose();
                ho_RegionUpDown = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.OpeningRectangle1(ho_RegionUpDown, out ExpTmpOutVar_0, 1, 5);
                ho_RegionUpDown.Dispose();
                ho_RegionUpDown = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Connection(ho_RegionUpDown, out ExpTmpOutVar_0);
                ho_RegionUpDown.Dispose();
                ho_RegionUpDown = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                // Components with an area of 25 to 99999 pixels are kept and fused into one
                // region.
                HOperatorSet.SelectShape(ho_RegionUpDown, out ExpTmpOutVar_0, "area", "and", 25,
                    99999);
                ho_RegionUpDown.Dispose();
                ho_RegionUpDown = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Union1(ho_RegionUpDown, out ExpTmpOutVar_0);
                ho_RegionUpDown.Dispose();
                ho_RegionUpDown = ExpTmpOutVar_0;
            }
        }
        else
        {
            // When bit 4 is clear, ho_RegionUpDown becomes an empty region for the final union.
            ho_RegionUpDown.Dispose();
            HOperatorSet.GenEmptyRegion(out ho_RegionUpDown);
        }
        ho_DiffRect.Dispose();
        // The three detection results are united. Each one is either a found region or an empty
        // region from its else branch, so both unions always have valid operands.
        HOperatorSet.Union2(ho_RegionPoints, ho_RegionRightLeft, out ho_DiffRect);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_DiffRect, ho_RegionUpDown, out ExpTmpOutVar_0);
            ho_DiffRect.Dispose();
            ho_DiffRect = ExpTmpOutVar_0;
        }
        //膨胀
        {
            HObject ExpTmpOutVar_0;
            // The 51x51 dilation grows every detected pixel by 25 in each direction. A single
            // pixel at row 400, column 600 becomes the square from rows 375 to 425 and columns 575
            // to 625.
            HOperatorSet.DilationRectangle1(ho_DiffRect, out ExpTmpOutVar_0, 51, 51);
            ho_DiffRect.Dispose();
            ho_DiffRect = ExpTmpOutVar_0;
        }

        // All temporaries are released on the normal path. ho_DiffRect is not disposed because it
        // is handed to the caller.
        ho_RegionErosion.Dispose();
        ho_RegionDifference1.Dispose();
        ho_RegionV1.Dispose();
        ho_RegionV2.Dispose();
        ho_RegionDifference2.Dispose();
        ho_RegionOpening.Dispose();
        ho_RegionErosion1.Dispose();
        ho_RegionDifference3.Dispose();
        ho_RegionOpening2.Dispose();
        ho_ConnectedRegions1.Dispose();
        ho_RegionPoints.Dispose();
        ho_ObjectSelected.Dispose();
        ho_ImagePart.Dispose();
        ho_ImageDecompose.Dispose();
        ho_ImageDecompose1.Dispose();
        ho_ImageDecompose2.Dispose();
        ho_ImageTrans.Dispose();
        ho_ImageTrans1.Dispose();
        ho_ImageTrans2.Dispose();
        ho_RegionMoveDilation.Dispose();
        ho_ImageClosing.Dispose();
        ho_ImageSub.Dispose();
        ho_RegionThreshold.Dispose();
        ho_RegionIntersection.Dispose();
        ho_RegionOpening1.Dispose();
        ho_ConnectedRegions.Dispose();
        ho_Channel.Dispose();
        ho_RegionVCopy.Dispose();
        ho_RegionMove.Dispose();
        ho_RegionMove1.Dispose();
        ho_RegionLine.Dispose();
        ho_ImageReduced.Dispose();
        ho_ImageOpening.Dispose();
        ho_ImageOpening1.Dispose();
        ho_ImageSub1.Dispose();
        ho_RegionThreshold1.Dispose();
        ho_RegionLineMove.Dispose();
        ho_RegionIntersection3.Dispose();
        ho_ImagePart1.Dispose();
        ho_ImageZoom1.Dispose();
        ho_ImageZoom.Dispose();
        ho_ImageDiv.Dispose();
        ho_ImageClosing1.Dispose();
        ho_RegionThreshold2.Dispose();
        ho_RegionZoom.Dispose();
        ho_RegionIntersection4.Dispose();
        ho_RegionClip.Dispose();
        ho_RegionRightLeft.Dispose();
        ho_RegionUpDown.Dispose();
    }
}

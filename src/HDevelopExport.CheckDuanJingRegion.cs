/*
 * Finds breaks and related defects in a pattern of bright lines and collects them in
 * RegionDuanJing. It also returns the detected line masks RegionH, RegionLineH and RegionLineV.
 * The reference regions StandH and StandAll are mapped through HomMat2D at half scale and compared
 * with bright line pixels taken from GrayImage, so stretches of expected line with nothing found
 * become gaps. Further checks test line spacing against RowL, look for dark spots in white bands
 * of Image and holes in the line material, and look for missing pixels along four corner lines
 * fitted from the outermost lines. Defects are built in GrayImage coordinates, then the whole set
 * is doubled partway through, and every later addition is zoomed by 2 before it is merged.
 */
using HalconDotNet;

public partial class HDevelopExport
{
    /// <summary>
    /// The iconic inputs are only read: RegionV is copied before it is eroded, and the four out
    /// regions belong to the caller afterwards. DuanJngPar[0] is used directly as a rectangle
    /// height in three openings, so it must be a valid size there. i_ScaleParNum needs at least ten
    /// entries because indices 8 and 9 are read. RowL is only read in the spacing test. Its first
    /// and last values form a divisor there, so they must differ whenever that test runs.
    /// </summary>
    public void CheckDuanJingRegion(
        HObject ho_Image, HObject ho_GrayImage, HObject ho_RegionV,
        HObject ho_DiffRect, HObject ho_StandH, HObject ho_StandAll,
        HObject ho_StandLineV, out HObject ho_RegionH, out HObject ho_RegionLineH,
        out HObject ho_RegionLineV, out HObject ho_RegionDuanJing,
        HTuple hv_DuanJngPar, HTuple hv_HomMat2D, HTuple hv_RowL,
        HTuple hv_i_ScalePar, HTuple hv_i_ScaleParNum, out HTuple hv_o_DetectFlag)
    {
        // Local iconic variables 

        HObject ho_RegionDilation = null, ho_RegionAffineTrans = null;
        // Every iconic local is declared null here and replaced by an empty object further down.
        // Because of that, the first Dispose call on each variable, made just before its first
        // real assignment, always acts on a live object.
        HObject ho_RegionAffineTrans1 = null, ho_SelectedRegions = null;
        HObject ho_RegionDifference = null, ho_ImageClosing = null, ho_ImageOpening = null;
        HObject ho_ImageZoomed = null, ho_ImageSub = null, ho_ImageReduced = null;
        HObject ho_Region = null, ho_RegionBright = null, ho_RegionOpening = null;
        HObject ho_RegionOpening1 = null, ho_RegionDilation1 = null, ho_RegionErosion = null;
        HObject ho_RegionDifference1 = null, ho_RegionDilation2 = null;
        HObject ho_RegionDifference2 = null, ho_RegionDilation3 = null;
        HObject ho_ConnectedRegions = null, ho_SelectedRegions1 = null, ho_Rectangle = null;
        HObject ho_RegionDilation4 = null, ho_RegionIntersection = null;
        HObject ho_ImageOpening1 = null, ho_RegionDilation5 = null, ho_RegionErosion1 = null;
        HObject ho_RegionDifference3 = null, ho_ImageReduced1 = null, ho_ImageSub1 = null;
        HObject ho_Region2 = null, ho_RegionClosing = null, ho_RegionClipped = null;
        HObject ho_RegionDilation6 = null, ho_RegionUnion = null, ho_RegionClosing1 = null;
        HObject ho_RegionOpening2 = null, ho_ObjectSelected = null;
        HObject ho_ConnectedRegions1 = null, ho_SortedRegions = null, ho_ObjectFirst = null;
        HObject ho_ObjectLast = null, ho_RegionUnion1 = null, ho_RegionThreshold = null;
        HObject ho_RegionIntersection1 = null, ho_RegionDilation7 = null;
        HObject ho_RegionDifference4 = null, ho_GrayImage1 = null, ho_RegionWhite = null;
        HObject ho_RegionZoom = null, ho_RegionOpening3 = null, ho_RegionClosing2 = null;
        HObject ho_RegionDark = null, ho_RegionIntersection2 = null;
        HObject ho_ConnectedRegions2 = null, ho_SelectedRegions2 = null;
        HObject ho_RegionOpening4 = null, ho_RegionClosing3 = null, ho_RegionOpening5 = null;
        HObject ho_RegionDark1 = null, ho_RegionOpening6 = null, ho_RegionClosing4 = null;
        HObject ho_RegionDilation8 = null, ho_ConnectedRegions3 = null;
        HObject ho_ConnectedRegions4 = null, ho_RegionDilation9 = null;
        HObject ho_SelectedRegions3 = null, ho_RegionClosing5 = null, ho_RegionClosing6 = null;
        HObject ho_RegionDifference5 = null, ho_ConnectedRegions5 = null;
        HObject ho_RegionUnion2 = null, ho_RegionDilation10 = null, ho_RegionErosion2 = null;
        HObject ho_RegionOpening7 = null, ho_RegionClosing7 = null, ho_RegionClosing8 = null;
        HObject ho_RegionUnion3 = null, ho_RegionOpening8 = null, ho_RegionDifference6 = null;
        HObject ho_RegionDilation11 = null, ho_LineVFirst = null, ho_LineVLast = null;
        HObject ho_LineV1 = null, ho_LineV2 = null, ho_LineHFirst = null, ho_LineHLast = null;
        HObject ho_LineH1 = null, ho_LineH2 = null, ho_ImageOpening2 = null, ho_ImageSub2 = null;
        HObject ho_RegionCorners = null, ho_RectangleCorner = null, ho_RegionOpening9 = null;
        HObject ho_RegionIntersection3 = null, ho_SelectedRegions4 = null;
        HObject ho_SelectedRegions5 = null, ho_RegionDilation12 = null;
        HObject ho_RegionLine1 = null, ho_RegionEnd1 = null, ho_RegionTrans = null;
        HObject ho_RegionMoved = null, ho_RegionIntersection4 = null;
        HObject ho_RegionLine2 = null, ho_RegionEnd2 = null, ho_RegionLine3 = null;
        HObject ho_RegionEnd3 = null, ho_RegionLine4 = null, ho_RegionEnd4 = null;
        HObject ho_RegionFrame = null, ho_RegionFillUp = null, ho_RegionIntersection5 = null;
        HObject ho_RegionIntersection6 = null, ho_RegionIntersection7 = null;
        HObject ho_RegionIntersection8 = null, ho_RegionUnion4 = null;
        HObject ho_RegionDilation13 = null, ho_RegionDifference7 = null;
        HObject ho_ConnectedRegions6 = null, ho_SelectedRegions6 = null;
        HObject ho_RegionV_COPY_INP_TMP;
        // RegionV is eroded and reused throughout. Working on a copy keeps the caller's region
        // unchanged, and the copy is disposed at the end.
        ho_RegionV_COPY_INP_TMP = ho_RegionV.CopyObj(1, -1);

        // Local control variables 

        HTuple hv_i_DuanJngPar = null, hv_DetectFlag = null;
        HTuple hv_Row1 = null, hv_Column1 = null, hv_Phi = null;
        HTuple hv_Length1 = null, hv_Length2 = null;
        HTuple hv_Area = null, hv_Row = null, hv_Column = null;
        HTuple hv_Row2 = new HTuple(), hv_FirstRows = new HTuple();
        HTuple hv_LastRows = new HTuple(), hv_Delta = new HTuple();
        HTuple hv_Number = null, hv_Area1 = new HTuple(), hv_Row3 = new HTuple();
        HTuple hv_Column2 = null, hv_Area2 = null, hv_Row4 = null, hv_Column4 = null;
        HTuple hv_Area3 = null, hv_Row5 = null, hv_Column5 = null;
        HTuple hv_Number1 = null, hv_ColDiff = null, hv_Index = null;
        HTuple hv_Area4 = new HTuple(), hv_Row6 = new HTuple(), hv_Column6 = new HTuple();
        HTuple hv_Greater = null, hv_Sum = null, hv_Number2 = null;
        HTuple hv_RowA = null, hv_ColA = null, hv_RowB = null, hv_ColB = null;
        HTuple hv_AngleV = null, hv_RowC = null, hv_ColC = null;
        HTuple hv_RowD = null, hv_ColD = null, hv_AngleH = null;
        HTuple hv_Scale = null, hv_Size1 = null, hv_Size2 = null;
        HTuple hv_MinDiameter = null, hv_EndDistance = null;
        HTuple hv_ErosionSize = new HTuple(), hv_Area5 = new HTuple();
        HTuple hv_Row7 = new HTuple(), hv_Column7 = new HTuple();
        HTuple hv_Area6 = new HTuple(), hv_Row8 = new HTuple(), hv_Column8 = new HTuple();
        // Initialize local and output iconic variables 
        HOperatorSet.GenEmptyObj(out ho_RegionH);
        HOperatorSet.GenEmptyObj(out ho_RegionLineH);
        HOperatorSet.GenEmptyObj(out ho_RegionLineV);
        HOperatorSet.GenEmptyObj(out ho_RegionDuanJing);
        HOperatorSet.GenEmptyObj(out ho_RegionDilation);
        HOperatorSet.GenEmptyObj(out ho_RegionAffineTrans);
        HOperatorSet.GenEmptyObj(out ho_RegionAffineTrans1);
        HOperatorSet.GenEmptyObj(out ho_SelectedRegions);
        HOperatorSet.GenEmptyObj(out ho_RegionDifference);
        HOperatorSet.GenEmptyObj(out ho_ImageClosing);
        HOperatorSet.GenEmptyObj(out ho_ImageOpening);
        HOperatorSet.GenEmptyObj(out ho_ImageZoomed);
        HOperatorSet.GenEmptyObj(out ho_ImageSub);
        HOperatorSet.GenEmptyObj(out ho_ImageReduced);
        HOperatorSet.GenEmptyObj(out ho_Region);
        HOperatorSet.GenEmptyObj(out ho_RegionBright);
        HOperatorSet.GenEmptyObj(out ho_RegionOpening);
        HOperatorSet.GenEmptyObj(out ho_RegionOpening1);
        HOperatorSet.GenEmptyObj(out ho_RegionDilation1);
        HOperatorSet.GenEmptyObj(out ho_RegionErosion);
        HOperatorSet.GenEmptyObj(out ho_RegionDifference1);
        HOperatorSet.GenEmptyObj(out ho_RegionDilation2);
        HOperatorSet.GenEmptyObj(out ho_RegionDifference2);
        HOperatorSet.GenEmptyObj(out ho_RegionDilation3);
        HOperatorSet.GenEmptyObj(out ho_ConnectedRegions);
        HOperatorSet.GenEmptyObj(out ho_SelectedRegions1);
        HOperatorSet.GenEmptyObj(out ho_Rectangle);
        HOperatorSet.GenEmptyObj(out ho_RegionDilation4);
        HOperatorSet.GenEmptyObj(out ho_RegionIntersection);
        HOperatorSet.GenEmptyObj(out ho_ImageOpening1);
        HOperatorSet.GenEmptyObj(out ho_RegionDilation5);
        HOperatorSet.GenEmptyObj(out ho_RegionErosion1);
        HOperatorSet.GenEmptyObj(out ho_RegionDifference3);
        HOperatorSet.GenEmptyObj(out ho_ImageReduced1);
        HOperatorSet.GenEmptyObj(out ho_ImageSub1);
        HOperatorSet.GenEmptyObj(out ho_Region2);
        HOperatorSet.GenEmptyObj(out ho_RegionClosing);
        HOperatorSet.GenEmptyObj(out ho_RegionClipped);
        HOperatorSet.GenEmptyObj(out ho_RegionDilation6);
        HOperatorSet.GenEmptyObj(out ho_RegionUnion);
        HOperatorSet.GenEmptyObj(out ho_RegionClosing1);
        HOperatorSet.GenEmptyObj(out ho_RegionOpening2);
        HOperatorSet.GenEmptyObj(out ho_ObjectSelected);
        HOperatorSet.GenEmptyObj(out ho_ConnectedRegions1);
        HOperatorSet.GenEmptyObj(out ho_SortedRegions);
        HOperatorSet.GenEmptyObj(out ho_ObjectFirst);
        HOperatorSet.GenEmptyObj(out ho_ObjectLast);
        HOperatorSet.GenEmptyObj(out ho_RegionUnion1);
        HOperatorSet.GenEmptyObj(out ho_RegionThreshold);
        HOperatorSet.GenEmptyObj(out ho_RegionIntersection1);
        HOperatorSet.GenEmptyObj(out ho_RegionDilation7);
        HOperatorSet.GenEmptyObj(out ho_RegionDifference4);
        HOperatorSet.GenEmptyObj(out ho_GrayImage1);
        HOperatorSet.GenEmptyObj(out ho_RegionWhite);
        HOperatorSet.GenEmptyObj(out ho_RegionZoom);
        HOperatorSet.GenEmptyObj(out ho_RegionOpening3);
        HOperatorSet.GenEmptyObj(out ho_RegionClosing2);
        HOperatorSet.GenEmptyObj(out ho_RegionDark);
        HOperatorSet.GenEmptyObj(out ho_RegionIntersection2);
        HOperatorSet.GenEmptyObj(out ho_ConnectedRegions2);
        HOperatorSet.GenEmptyObj(out ho_SelectedRegions2);
        HOperatorSet.GenEmptyObj(out ho_RegionOpening4);
        HOperatorSet.GenEmptyObj(out ho_RegionClosing3);
        HOperatorSet.GenEmptyObj(out ho_RegionOpening5);
        HOperatorSet.GenEmptyObj(out ho_RegionDark1);
        HOperatorSet.GenEmptyObj(out ho_RegionOpening6);
        HOperatorSet.GenEmptyObj(out ho_RegionClosing4);
        HOperatorSet.GenEmptyObj(out ho_RegionDilation8);
        HOperatorSet.GenEmptyObj(out ho_ConnectedRegions3);
        HOperatorSet.GenEmptyObj(out ho_ConnectedRegions4);
        HOperatorSet.GenEmptyObj(out ho_RegionDilation9);
        HOperatorSet.GenEmptyObj(out ho_SelectedRegions3);
        HOperatorSet.GenEmptyObj(out ho_RegionClosing5);
        HOperatorSet.GenEmptyObj(out ho_RegionClosing6);
        HOperatorSet.GenEmptyObj(out ho_RegionDifference5);
        HOperatorSet.GenEmptyObj(out ho_ConnectedRegions5);
        HOperatorSet.GenEmptyObj(out ho_RegionUnion2);
        HOperatorSet.GenEmptyObj(out ho_RegionDilation10);
        HOperatorSet.GenEmptyObj(out ho_RegionErosion2);
        HOperatorSet.GenEmptyObj(out ho_RegionOpening7);
        HOperatorSet.GenEmptyObj(out ho_RegionClosing7);
        HOperatorSet.GenEmptyObj(out ho_RegionClosing8);
        HOperatorSet.GenEmptyObj(out ho_RegionUnion3);
        HOperatorSet.GenEmptyObj(out ho_RegionOpening8);
        HOperatorSet.GenEmptyObj(out ho_RegionDifference6);
        HOperatorSet.GenEmptyObj(out ho_RegionDilation11);
        HOperatorSet.GenEmptyObj(out ho_LineVFirst);
        HOperatorSet.GenEmptyObj(out ho_LineVLast);
        HOperatorSet.GenEmptyObj(out ho_LineV1);
        HOperatorSet.GenEmptyObj(out ho_LineV2);
        HOperatorSet.GenEmptyObj(out ho_LineHFirst);
        HOperatorSet.GenEmptyObj(out ho_LineHLast);
        HOperatorSet.GenEmptyObj(out ho_LineH1);
        HOperatorSet.GenEmptyObj(out ho_LineH2);
        HOperatorSet.GenEmptyObj(out ho_ImageOpening2);
        HOperatorSet.GenEmptyObj(out ho_ImageSub2);
        HOperatorSet.GenEmptyObj(out ho_RegionCorners);
        HOperatorSet.GenEmptyObj(out ho_RectangleCorner);
        HOperatorSet.GenEmptyObj(out ho_RegionOpening9);
        HOperatorSet.GenEmptyObj(out ho_RegionIntersection3);
        HOperatorSet.GenEmptyObj(out ho_SelectedRegions4);
        HOperatorSet.GenEmptyObj(out ho_SelectedRegions5);
        HOperatorSet.GenEmptyObj(out ho_RegionDilation12);
        HOperatorSet.GenEmptyObj(out ho_RegionLine1);
        HOperatorSet.GenEmptyObj(out ho_RegionEnd1);
        HOperatorSet.GenEmptyObj(out ho_RegionTrans);
        HOperatorSet.GenEmptyObj(out ho_RegionMoved);
        HOperatorSet.GenEmptyObj(out ho_RegionIntersection4);
        HOperatorSet.GenEmptyObj(out ho_RegionLine2);
        HOperatorSet.GenEmptyObj(out ho_RegionEnd2);
        HOperatorSet.GenEmptyObj(out ho_RegionLine3);
        HOperatorSet.GenEmptyObj(out ho_RegionEnd3);
        HOperatorSet.GenEmptyObj(out ho_RegionLine4);
        HOperatorSet.GenEmptyObj(out ho_RegionEnd4);
        HOperatorSet.GenEmptyObj(out ho_RegionFrame);
        HOperatorSet.GenEmptyObj(out ho_RegionFillUp);
        HOperatorSet.GenEmptyObj(out ho_RegionIntersection5);
        HOperatorSet.GenEmptyObj(out ho_RegionIntersection6);
        HOperatorSet.GenEmptyObj(out ho_RegionIntersection7);
        HOperatorSet.GenEmptyObj(out ho_RegionIntersection8);
        HOperatorSet.GenEmptyObj(out ho_RegionUnion4);
        HOperatorSet.GenEmptyObj(out ho_RegionDilation13);
        HOperatorSet.GenEmptyObj(out ho_RegionDifference7);
        HOperatorSet.GenEmptyObj(out ho_ConnectedRegions6);
        HOperatorSet.GenEmptyObj(out ho_SelectedRegions6);
        // The parameters for this check are a slice of i_ScalePar. It runs from index
        // ScaleParNum[8] up to ScaleParNum[9] - 1. For example, ScaleParNum[8] = 12 and
        // ScaleParNum[9] = 15 select the entries 12, 13 and 14.
        HOperatorSet.TupleSelectRange(hv_i_ScalePar, hv_i_ScaleParNum.TupleSelect(
            8), (hv_i_ScaleParNum.TupleSelect(9)) - 1, out hv_i_DuanJngPar);
        // One detect flag is created per selected parameter, each starting at 0. A slice of three
        // parameters gives [0, 0, 0].
        HOperatorSet.TupleGenConst(new HTuple(hv_i_DuanJngPar.TupleLength()), 0, out hv_DetectFlag);
        // Assigning the out parameter right after the flags are made means it holds one zero per
        // selected parameter from the start. The caller receives a clone, not the local tuple.
        hv_o_DetectFlag = hv_DetectFlag.Clone();
        {
            // This block shows the pattern used for every in-place update below. The operator
            // writes into a temporary, then the old object is disposed and the variable takes the
            // temporary. Disposing the old object before the call would free the operator's own
            // input.
            HObject ExpTmpOutVar_0;
            // Shrinking RegionV by 11x11 keeps later thresholds away from its border, where grey
            // values fall off and would otherwise read as breaks.
            HOperatorSet.ErosionRectangle1(ho_RegionV_COPY_INP_TMP, out ExpTmpOutVar_0, 11, 11);
            ho_RegionV_COPY_INP_TMP.Dispose();
            ho_RegionV_COPY_INP_TMP = ExpTmpOutVar_0;
        }
        //
        ho_RegionDilation.Dispose();
        // The 3x1 element widens each StandH line by one column on each side before it is halved.
        // The result is a new object, and the caller's StandH is left unchanged.
        HOperatorSet.DilationRectangle1(ho_StandH, out ho_RegionDilation, 3, 1);
        {
            HObject ExpTmpOutVar_0;
            // The reference region is halved before the projective transform and doubled
            // afterwards. So HomMat2D is applied in half-resolution coordinates, and the result
            // comes back at the resolution of GrayImage.
            HOperatorSet.ZoomRegion(ho_RegionDilation, out ExpTmpOutVar_0, 0.5, 0.5);
            ho_RegionDilation.Dispose();
            ho_RegionDilation = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            // Each component is transformed separately before Union1. This keeps the per-line
            // structure until the transform is done.
            HOperatorSet.Connection(ho_RegionDilation, out ExpTmpOutVar_0);
            ho_RegionDilation.Dispose();
            ho_RegionDilation = ExpTmpOutVar_0;
        }
        ho_RegionAffineTrans.Dispose();
        HOperatorSet.ProjectiveTransRegion(ho_RegionDilation, out ho_RegionAffineTrans,
            hv_HomMat2D, "nearest_neighbor");
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union1(ho_RegionAffineTrans, out ExpTmpOutVar_0);
            ho_RegionAffineTrans.Dispose();
            ho_RegionAffineTrans = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            // The factor 2 undoes the 0.5 zoom. The dilation that follows closes the one-pixel
            // seams that rounding from the zoom round trip can leave.
            HOperatorSet.ZoomRegion(ho_RegionAffineTrans, out ExpTmpOutVar_0, 2, 2);
            ho_RegionAffineTrans.Dispose();
            ho_RegionAffineTrans = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.DilationRectangle1(ho_RegionAffineTrans, out ExpTmpOutVar_0, 3, 1);
            ho_RegionAffineTrans.Dispose();
            ho_RegionAffineTrans = ExpTmpOutVar_0;
        }
        // RegionDilation is now reused for StandAll. Its StandH result already lives in
        // RegionAffineTrans, which stays the expected-line mask for the first gap search and the
        // source of the RegionDilation1 band.
        ho_RegionDilation.Dispose();
        // StandAll takes the same half-scale round trip as StandH. Here the horizontal dilation is
        // wider, 5 instead of 3.
        HOperatorSet.DilationRectangle1(ho_StandAll, out ho_RegionDilation, 5, 1);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.ZoomRegion(ho_RegionDilation, out ExpTmpOutVar_0, 0.5, 0.5);
            ho_RegionDilation.Dispose();
            ho_RegionDilation = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Connection(ho_RegionDilation, out ExpTmpOutVar_0);
            ho_RegionDilation.Dispose();
            ho_RegionDilation = ExpTmpOutVar_0;
        }
        ho_RegionAffineTrans1.Dispose();
        HOperatorSet.ProjectiveTransRegion(ho_RegionDilation, out ho_RegionAffineTrans1,
            hv_HomMat2D, "nearest_neighbor");
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union1(ho_RegionAffineTrans1, out ExpTmpOutVar_0);
            ho_RegionAffineTrans1.Dispose();
            ho_RegionAffineTrans1 = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.ZoomRegion(ho_RegionAffineTrans1, out ExpTmpOutVar_0, 2, 2);
            ho_RegionAffineTrans1.Dispose();
            ho_RegionAffineTrans1 = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.DilationRectangle1(ho_RegionAffineTrans1, out ExpTmpOutVar_0, 3, 1);
            ho_RegionAffineTrans1.Dispose();
            ho_RegionAffineTrans1 = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            // Splitting again after the 3x1 dilation lets the height test judge each mapped line
            // on its own. Lines that touch after the dilation count as one component, and their
            // combined height decides.
            HOperatorSet.Connection(ho_RegionAffineTrans1, out ExpTmpOutVar_0);
            ho_RegionAffineTrans1.Dispose();
            ho_RegionAffineTrans1 = ExpTmpOutVar_0;
        }
        ho_SelectedRegions.Dispose();
        // Components at least 150 rows tall form SelectedRegions. Everything shorter than that is
        // kept separately as RegionDifference and checked on its own branch.
        HOperatorSet.SelectShape(ho_RegionAffineTrans1, out ho_SelectedRegions, "height",
            "and", 150, 99999);
        {
            HObject ExpTmpOutVar_0;
            // SelectedRegions and RegionAffineTrans1 are each merged into one region, so the
            // Difference below subtracts all tall lines at once.
            HOperatorSet.Union1(ho_SelectedRegions, out ExpTmpOutVar_0);
            ho_SelectedRegions.Dispose();
            ho_SelectedRegions = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union1(ho_RegionAffineTrans1, out ExpTmpOutVar_0);
            ho_RegionAffineTrans1.Dispose();
            ho_RegionAffineTrans1 = ExpTmpOutVar_0;
        }
        ho_RegionDifference.Dispose();
        // SelectedRegions and RegionDifference split the mapped StandAll area with no overlap. The
        // tall part gets the 7x5 band and 11-row end margin further down, and the short part gets
        // the 5x5 band and 7-row margin.
        HOperatorSet.Difference(ho_RegionAffineTrans1, ho_SelectedRegions, out ho_RegionDifference);
        //----------------------------------------------------------------
        ho_ImageClosing.Dispose();
        // The small grey closing followed by the opening removes single-pixel noise before the
        // line image is built.
        HOperatorSet.GrayClosingRect(ho_GrayImage, out ho_ImageClosing, 3, 1);
        ho_ImageOpening.Dispose();
        HOperatorSet.GrayOpeningRect(ho_ImageClosing, out ho_ImageOpening, 5, 1);
        ho_ImageZoomed.Dispose();
        // The vertical opening runs at half scale, so its 11-row element covers about 22 rows at
        // full scale. The image is zoomed back by 2 so that it can be subtracted pixel by pixel.
        HOperatorSet.ZoomImageFactor(ho_ImageOpening, out ho_ImageZoomed, 0.5, 0.5, "constant");
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.GrayOpeningRect(ho_ImageZoomed, out ExpTmpOutVar_0, 1, 11);
            ho_ImageZoomed.Dispose();
            ho_ImageZoomed = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.ZoomImageFactor(ho_ImageZoomed, out ExpTmpOutVar_0, 2, 2, "constant");
            ho_ImageZoomed.Dispose();
            ho_ImageZoomed = ExpTmpOutVar_0;
        }
        ho_ImageSub.Dispose();
        // The opening removes bright structures less than about 22 rows tall. The difference
        // therefore keeps the thin horizontal bright lines. With mult 1 and add 0, negative
        // results clip to 0 in a byte image.
        HOperatorSet.SubImage(ho_ImageOpening, ho_ImageZoomed, out ho_ImageSub, 1, 0);
        ho_ImageReduced.Dispose();
        // Only pixels inside the eroded RegionV keep their residual for the threshold that
        // follows. Pixels outside that domain can never enter Region through this path.
        HOperatorSet.ReduceDomain(ho_ImageSub, ho_RegionV_COPY_INP_TMP, out ho_ImageReduced);
        ho_Region.Dispose();
        // A residual of 30 or more counts as line pixels. Very bright pixels, 180 and above inside
        // RegionV, are added even when the residual is low, because saturated areas give no
        // contrast against their opening.
        HOperatorSet.Threshold(ho_ImageReduced, out ho_Region, 30, 255);
        ho_RegionBright.Dispose();
        // The bright threshold runs on the whole GrayImage and is cut to RegionV only afterwards.
        // This way the same eroded border limits both parts of Region.
        HOperatorSet.Threshold(ho_GrayImage, out ho_RegionBright, 180, 255);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionBright, ho_RegionV_COPY_INP_TMP, out ExpTmpOutVar_0);
            ho_RegionBright.Dispose();
            ho_RegionBright = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_Region, ho_RegionBright, out ExpTmpOutVar_0);
            ho_Region.Dispose();
            ho_Region = ExpTmpOutVar_0;
        }
        ho_RegionOpening.Dispose();
        // The opening with 1x3 followed by the difference gives the parts that are under 3 rows
        // tall.
        HOperatorSet.OpeningRectangle1(ho_Region, out ho_RegionOpening, 1, 3);
        {
            HObject ExpTmpOutVar_0;
            // For example, a bright run 2 rows tall disappears in the 1x3 opening and so stays in
            // the difference. A run 3 rows tall survives the opening and is not part of it.
            HOperatorSet.Difference(ho_Region, ho_RegionOpening, out ExpTmpOutVar_0);
            ho_RegionOpening.Dispose();
            ho_RegionOpening = ExpTmpOutVar_0;
        }
        ho_RegionOpening1.Dispose();
        // Intersecting with the 15x1 opening keeps only the parts that are also at least 15
        // columns wide. Those thin horizontal slivers are then removed from Region, and the 1x5
        // closing reconnects what is left vertically.
        HOperatorSet.OpeningRectangle1(ho_Region, out ho_RegionOpening1, 15, 1);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionOpening, ho_RegionOpening1, out ExpTmpOutVar_0);
            ho_RegionOpening.Dispose();
            ho_RegionOpening = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            // Only the thin-and-wide slivers leave Region. RegionOpening still holds them for now,
            // but it is overwritten by the dilation of RegionH before it is read again.
            HOperatorSet.Difference(ho_Region, ho_RegionOpening, out ExpTmpOutVar_0);
            ho_Region.Dispose();
            ho_Region = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.ClosingRectangle1(ho_Region, out ExpTmpOutVar_0, 1, 5);
            ho_Region.Dispose();
            ho_Region = ExpTmpOutVar_0;
        }
        ho_RegionDilation1.Dispose();
        // RegionDilation1 is the search band around the transformed StandH lines. It is used again
        // later to cut these lines out of Region before the other line directions are processed.
        HOperatorSet.DilationRectangle1(ho_RegionAffineTrans, out ho_RegionDilation1, 3, 5);
        ho_RegionH.Dispose();
        // RegionH takes only the line pixels inside the band around the mapped StandH lines. The
        // same pixels stay in Region for now and are cut out of it later together with the other
        // two bands.
        HOperatorSet.Intersection(ho_Region, ho_RegionDilation1, out ho_RegionH);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Connection(ho_RegionH, out ExpTmpOutVar_0);
            ho_RegionH.Dispose();
            ho_RegionH = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            // RegionH was split into components just before, so this 10x1 closing acts on each
            // component separately. It fills gaps inside a component but does not join two
            // neighbouring components. They are merged only by the Union1 that follows.
            HOperatorSet.ClosingRectangle1(ho_RegionH, out ExpTmpOutVar_0, 10, 1);
            ho_RegionH.Dispose();
            ho_RegionH = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union1(ho_RegionH, out ExpTmpOutVar_0);
            ho_RegionH.Dispose();
            ho_RegionH = ExpTmpOutVar_0;
        }
        ho_RegionOpening.Dispose();
        // The found lines are stretched 21 columns sideways. Expected line area that is not
        // covered even by this widened set is a candidate gap.
        HOperatorSet.DilationRectangle1(ho_RegionH, out ho_RegionOpening, 21, 1);
        ho_RegionErosion.Dispose();
        // The erosion of 19 rows drops the top and bottom ends of each expected line, so its
        // natural ends are not reported as breaks.
        HOperatorSet.ErosionRectangle1(ho_RegionAffineTrans, out ho_RegionErosion, 1, 19);
        ho_RegionDifference1.Dispose();
        // RegionDifference1 holds the expected-line pixels that lie more than 10 columns from
        // every found pixel, since the 21-wide element reaches 10 columns to each side. For
        // example, a found pixel in column 200 covers columns 190 to 210 of the expected line.
        HOperatorSet.Difference(ho_RegionErosion, ho_RegionOpening, out ho_RegionDifference1);
        ho_RegionDilation2.Dispose();
        // The gap is grown back by 21 rows. Subtracting RegionH then keeps only the part of that
        // height where no line pixel was found.
        HOperatorSet.DilationRectangle1(ho_RegionDifference1, out ho_RegionDilation2, 1, 21);
        ho_RegionDifference2.Dispose();
        HOperatorSet.Difference(ho_RegionDilation2, ho_RegionH, out ho_RegionDifference2);
        ho_RegionDifference1.Dispose();
        // The closing, erosion, closing, opening and closing sequence joins gap pieces across 21
        // columns. It then discards gaps narrower than 11 columns or shorter than 5 rows, before
        // rejoining pieces up to 9 rows apart.
        HOperatorSet.ClosingRectangle1(ho_RegionDifference2, out ho_RegionDifference1, 21, 3);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.ErosionRectangle1(ho_RegionDifference1, out ExpTmpOutVar_0, 11, 1);
            ho_RegionDifference1.Dispose();
            ho_RegionDifference1 = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.ClosingRectangle1(ho_RegionDifference1, out ExpTmpOutVar_0, 1, 3);
            ho_RegionDifference1.Dispose();
            ho_RegionDifference1 = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.OpeningRectangle1(ho_RegionDifference1, out ExpTmpOutVar_0, 1, 5);
            ho_RegionDifference1.Dispose();
            ho_RegionDifference1 = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.ClosingRectangle1(ho_RegionDifference1, out ExpTmpOutVar_0, 1, 9);
            ho_RegionDifference1.Dispose();
            ho_RegionDifference1 = ExpTmpOutVar_0;
        }
        // This first branch opens with width 2 while the tall-line and short-line branches use
        // width 1. In each branch, a gap survives only if it is at least DuanJngPar[0] rows tall.
        // For example, with DuanJngPar[0] = 15, a 12-row gap is dropped and an 18-row gap is kept.
        ho_RegionDuanJing.Dispose();
        // DuanJngPar[0] is the minimum gap height in rows. Gaps shorter than this are dropped
        // before being counted as defects.
        HOperatorSet.OpeningRectangle1(ho_RegionDifference1, out ho_RegionDuanJing, 2,
            hv_DuanJngPar.TupleSelect(0));
        {
            HObject ExpTmpOutVar_0;
            // Each accepted gap is enlarged by 31 rows so the reported defect covers the
            // surrounding line, not just the missing pixels.
            HOperatorSet.DilationRectangle1(ho_RegionDuanJing, out ExpTmpOutVar_0, 1, 31);
            ho_RegionDuanJing.Dispose();
            ho_RegionDuanJing = ExpTmpOutVar_0;
        }
        ho_RegionDilation3.Dispose();
        // The tall reference lines get their own search band, 7x5, and their own end margin: the
        // erosion is 11 rows here instead of 19.
        HOperatorSet.DilationRectangle1(ho_SelectedRegions, out ho_RegionDilation3, 7, 5);
        ho_RegionLineH.Dispose();
        // RegionLineH starts as the line pixels inside the tall-line band. It is an output and is
        // reshaped several times below, and the short lines are added to it later, so its final
        // content is much more than this intersection.
        HOperatorSet.Intersection(ho_Region, ho_RegionDilation3, out ho_RegionLineH);
        ho_RegionOpening.Dispose();
        // RegionOpening is reused as scratch here. It now holds the 21-wide spread of the found
        // tall-line pixels, with the same 10-column reach as in the first branch.
        HOperatorSet.DilationRectangle1(ho_RegionLineH, out ho_RegionOpening, 21, 1);
        ho_RegionErosion.Dispose();
        HOperatorSet.ErosionRectangle1(ho_SelectedRegions, out ho_RegionErosion, 1, 11);
        ho_RegionDifference1.Dispose();
        // Expected tall-line pixels that the spread does not reach form this branch's gap
        // candidates. Unlike the first branch, no closing sequence runs before the height filter,
        // so each candidate must already be one piece of at least DuanJngPar[0] rows.
        HOperatorSet.Difference(ho_RegionErosion, ho_RegionOpening, out ho_RegionDifference1);
        {
            HObject ExpTmpOutVar_0;
            // The same DuanJngPar[0] minimum height applies to gaps in the tall lines.
            HOperatorSet.OpeningRectangle1(ho_RegionDifference1, out ExpTmpOutVar_0, 1,
                hv_DuanJngPar.TupleSelect(0));
            ho_RegionDifference1.Dispose();
            ho_RegionDifference1 = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionDuanJing, ho_RegionDifference1, out ExpTmpOutVar_0);
            ho_RegionDuanJing.Dispose();
            ho_RegionDuanJing = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            // RegionLineH is cleaned with a 1x6 opening, and vertical breaks up to 51 rows are
            // bridged. After that it serves as the detected line mask.
            HOperatorSet.OpeningRectangle1(ho_RegionLineH, out ExpTmpOutVar_0, 1, 6);
            ho_RegionLineH.Dispose();
            ho_RegionLineH = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.ClosingRectangle1(ho_RegionLineH, out ExpTmpOutVar_0, 3, 51);
            ho_RegionLineH.Dispose();
            ho_RegionLineH = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            // The final 3x5 dilation adds one column and two rows on each side. This lets the mask
            // cover the edges of the lines it was built from.
            HOperatorSet.DilationRectangle1(ho_RegionLineH, out ExpTmpOutVar_0, 3, 5);
            ho_RegionLineH.Dispose();
            ho_RegionLineH = ExpTmpOutVar_0;
        }
        ho_ConnectedRegions.Dispose();
        // The orientation is measured on the search band built from the reference lines, not on
        // the detected pixels. So it does not depend on how much of each line was actually found.
        HOperatorSet.Connection(ho_RegionDilation3, out ho_ConnectedRegions);
        ho_SelectedRegions1.Dispose();
        // SelectShapeStd keeps the components that reach 70% of the largest area. Their
        // orientation then steers how RegionLineH is filtered.
        HOperatorSet.SelectShapeStd(ho_ConnectedRegions, out ho_SelectedRegions1, "max_area",
            70);
        // SmallestRectangle2 gives Phi in radians, within the range from -pi/2 to pi/2, with one
        // value per selected component. Row1, Column1, Length1 and Length2 from this call are not
        // read before they are overwritten further down.
        HOperatorSet.SmallestRectangle2(ho_SelectedRegions1, out hv_Row1, out hv_Column1,
            out hv_Phi, out hv_Length1, out hv_Length2);
        // Phi is empty when no component was selected. The code then falls back to the
        // axis-aligned filter.
        if ((int)(new HTuple((new HTuple(hv_Phi.TupleLength())).TupleGreater(0))) != 0)
        {
            ho_Rectangle.Dispose();
            // The half lengths 51 and 1 give an element of about 103 by 3 pixels lying along Phi.
            // The centre at (100, 100) has no effect on the opening.
            HOperatorSet.GenRectangle2(out ho_Rectangle, 100, 100, hv_Phi, 51, 1);
            // atan(75) is about 1.557 rad, or 89.2 degrees. Lines closer to vertical than that use
            // a plain 1x101 opening. Any other angle uses a rectangle rotated to Phi.
            if ((int)(new HTuple(((hv_Phi.TupleAbs())).TupleGreater((new HTuple(75)).TupleAtan()
                ))) != 0)
            {
                {
                    HObject ExpTmpOutVar_0;
                    // Only runs at least 101 rows tall stay in RegionLineH. Shorter fragments and
                    // short crossings are removed.
                    HOperatorSet.OpeningRectangle1(ho_RegionLineH, out ExpTmpOutVar_0, 1, 101);
                    ho_RegionLineH.Dispose();
                    ho_RegionLineH = ExpTmpOutVar_0;
                }
            }
            else
            {
                {
                    HObject ExpTmpOutVar_0;
                    // Opening with the rotated element keeps only the parts of RegionLineH that
                    // contain a segment about 103 pixels long lying along Phi. Tilted lines
                    // therefore survive while short pieces do not.
                    HOperatorSet.Opening(ho_RegionLineH, ho_Rectangle, out ExpTmpOutVar_0);
                    ho_RegionLineH.Dispose();
                    ho_RegionLineH = ExpTmpOutVar_0;
                }
            }
        }
        else
        {
            {
                HObject ExpTmpOutVar_0;
                // This is the same vertical opening as in the near-vertical case. It is used when
                // no orientation could be measured.
                HOperatorSet.OpeningRectangle1(ho_RegionLineH, out ExpTmpOutVar_0, 1, 101);
                ho_RegionLineH.Dispose();
                ho_RegionLineH = ExpTmpOutVar_0;
            }
        }
        ho_RegionDilation4.Dispose();
        // The short reference lines use a 5x5 search band and an end margin of 7 rows.
        HOperatorSet.DilationRectangle1(ho_RegionDifference, out ho_RegionDilation4, 5, 5);
        ho_RegionIntersection.Dispose();
        // The short-line search follows the same steps as the tall-line one: intersection with the
        // band, 21-wide spread, shortened reference, difference and height filter.
        HOperatorSet.Intersection(ho_Region, ho_RegionDilation4, out ho_RegionIntersection);
        ho_RegionOpening.Dispose();
        HOperatorSet.DilationRectangle1(ho_RegionIntersection, out ho_RegionOpening, 21, 1);
        ho_RegionErosion.Dispose();
        // The 1x7 erosion trims 3 rows from each end of every short reference line. By comparison,
        // the tall lines lose 5 rows per end to their 1x11 erosion, and the first set loses 9 to
        // its 1x19 erosion.
        HOperatorSet.ErosionRectangle1(ho_RegionDifference, out ho_RegionErosion, 1, 7);
        ho_RegionDifference1.Dispose();
        HOperatorSet.Difference(ho_RegionErosion, ho_RegionOpening, out ho_RegionDifference1);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.OpeningRectangle1(ho_RegionDifference1, out ExpTmpOutVar_0, 1,
                hv_DuanJngPar.TupleSelect(0));
            ho_RegionDifference1.Dispose();
            ho_RegionDifference1 = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionDuanJing, ho_RegionDifference1, out ExpTmpOutVar_0);
            ho_RegionDuanJing.Dispose();
            ho_RegionDuanJing = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            // RegionIntersection becomes the detected mask of the short lines after this opening,
            // closing and dilation. It is merged into RegionLineH only after the spacing and edge
            // checks, so those checks see the tall lines alone.
            HOperatorSet.OpeningRectangle1(ho_RegionIntersection, out ExpTmpOutVar_0, 1, 5);
            ho_RegionIntersection.Dispose();
            ho_RegionIntersection = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.ClosingRectangle1(ho_RegionIntersection, out ExpTmpOutVar_0, 3, 5);
            ho_RegionIntersection.Dispose();
            ho_RegionIntersection = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.DilationRectangle1(ho_RegionIntersection, out ExpTmpOutVar_0, 3, 3);
            ho_RegionIntersection.Dispose();
            ho_RegionIntersection = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            // Removing all three line bands from Region leaves only the structure in the other
            // direction. That structure is then checked separately.
            HOperatorSet.Difference(ho_Region, ho_RegionDilation1, out ExpTmpOutVar_0);
            ho_Region.Dispose();
            ho_Region = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Difference(ho_Region, ho_RegionDilation3, out ExpTmpOutVar_0);
            ho_Region.Dispose();
            ho_Region = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Difference(ho_Region, ho_RegionDilation4, out ExpTmpOutVar_0);
            ho_Region.Dispose();
            ho_Region = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            // The 1x7 opening drops the remaining pieces under 7 rows tall before the closing.
            // This keeps isolated dots from being joined into long runs.
            HOperatorSet.OpeningRectangle1(ho_Region, out ExpTmpOutVar_0, 1, 7);
            ho_Region.Dispose();
            ho_Region = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            // Region is closed 5x27, and components at least 500 rows tall remain. Those long
            // leftovers are added directly to the defect region.
            HOperatorSet.ClosingRectangle1(ho_Region, out ExpTmpOutVar_0, 5, 27);
            ho_Region.Dispose();
            ho_Region = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Connection(ho_Region, out ExpTmpOutVar_0);
            ho_Region.Dispose();
            ho_Region = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.SelectShape(ho_Region, out ExpTmpOutVar_0, "height", "and", 500,
                99999);
            ho_Region.Dispose();
            ho_Region = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union1(ho_Region, out ExpTmpOutVar_0);
            ho_Region.Dispose();
            ho_Region = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionDuanJing, ho_Region, out ExpTmpOutVar_0);
            ho_RegionDuanJing.Dispose();
            ho_RegionDuanJing = ExpTmpOutVar_0;
        }
        ho_ImageSub.Dispose();
        // Here the residual is taken against the unzoomed opening, so it keeps fine bright detail
        // in every direction.
        HOperatorSet.SubImage(ho_GrayImage, ho_ImageOpening, out ho_ImageSub, 1, 0);
        ho_Region.Dispose();
        // Region is rebuilt here from the new residual. Its earlier content has already been
        // merged into the defect region and is not read again.
        HOperatorSet.Threshold(ho_ImageSub, out ho_Region, 30, 255);
        ho_RegionDilation5.Dispose();
        // The band from 11 rows above to 11 rows below the RegionV border is handled separately
        // with a narrow 3x1 opening. This is because the larger filters above smear near the
        // border.
        HOperatorSet.DilationRectangle1(ho_RegionV_COPY_INP_TMP, out ho_RegionDilation5, 1, 11);
        ho_RegionErosion1.Dispose();
        HOperatorSet.ErosionRectangle1(ho_RegionV_COPY_INP_TMP, out ho_RegionErosion1, 1, 11);
        ho_RegionDifference3.Dispose();
        // With a height of 11, the dilation adds 5 rows on each side and the erosion removes 5.
        // The band is therefore about 10 rows tall along the top and bottom borders of RegionV.
        // The 1-column-wide elements leave the left and right edges unchanged, so those edges add
        // nothing to the band.
        HOperatorSet.Difference(ho_RegionDilation5, ho_RegionErosion1, out ho_RegionDifference3);
        ho_ImageReduced1.Dispose();
        HOperatorSet.ReduceDomain(ho_GrayImage, ho_RegionDifference3, out ho_ImageReduced1);
        ho_ImageOpening1.Dispose();
        // Inside the border band only, a small grey opening and a subtraction pick out bright
        // detail. The same threshold of 30 as elsewhere is then applied.
        HOperatorSet.GrayOpeningRect(ho_ImageReduced1, out ho_ImageOpening1, 3, 1);
        ho_ImageSub1.Dispose();
        HOperatorSet.SubImage(ho_ImageReduced1, ho_ImageOpening1, out ho_ImageSub1, 1, 0);
        ho_Region2.Dispose();
        HOperatorSet.Threshold(ho_ImageSub1, out ho_Region2, 30, 255);
        {
            HObject ExpTmpOutVar_0;
            // The border-band pixels join Region. This gives one combined set of bright pixels for
            // the line search that follows.
            HOperatorSet.Union2(ho_Region, ho_Region2, out ExpTmpOutVar_0);
            ho_Region.Dispose();
            ho_Region = ExpTmpOutVar_0;
        }
        if ((int)(new HTuple((new HTuple(hv_Phi.TupleLength())).TupleGreater(0))) != 0)
        {
            ho_Rectangle.Dispose();
            // The half length of 151 gives a closing element about 303 pixels long, perpendicular
            // to Phi. It bridges gaps along lines running across the first set.
            HOperatorSet.GenRectangle2(out ho_Rectangle, 300, 300, hv_Phi - ((new HTuple(90)).TupleRad()
                ), 151, 1);
            // When the lines are not near vertical, the closing follows Phi. When they are near
            // vertical, or Phi is empty, an axis-aligned 301x1 closing is used instead.
            if ((int)(new HTuple(((hv_Phi.TupleAbs())).TupleLess((new HTuple(75)).TupleAtan()
                ))) != 0)
            {
                ho_RegionClosing.Dispose();
                // The 19x1 closing joins bright pixels up to 18 columns apart along each row. The
                // 1x3 dilation then thickens the joined runs by one row on each side.
                HOperatorSet.ClosingRectangle1(ho_Region, out ho_RegionClosing, 19, 1);
                {
                    HObject ExpTmpOutVar_0;
                    HOperatorSet.DilationRectangle1(ho_RegionClosing, out ExpTmpOutVar_0, 1, 3);
                    ho_RegionClosing.Dispose();
                    ho_RegionClosing = ExpTmpOutVar_0;
                }
                ho_RegionLineV.Dispose();
                // Only runs at least 51 columns wide survive. The later 1x5 dilation intersected
                // with the closing restores their true height without regrowing the short pieces.
                HOperatorSet.OpeningRectangle1(ho_RegionClosing, out ho_RegionLineV, 51, 1);
                {
                    HObject ExpTmpOutVar_0;
                    HOperatorSet.DilationRectangle1(ho_RegionLineV, out ExpTmpOutVar_0, 1, 5);
                    ho_RegionLineV.Dispose();
                    ho_RegionLineV = ExpTmpOutVar_0;
                }
                {
                    HObject ExpTmpOutVar_0;
                    HOperatorSet.Intersection(ho_RegionLineV, ho_RegionClosing, out ExpTmpOutVar_0);
                    ho_RegionLineV.Dispose();
                    ho_RegionLineV = ExpTmpOutVar_0;
                }
                {
                    HObject ExpTmpOutVar_0;
                    // After the intersection, pieces under 31 columns are removed once more before
                    // the final closing.
                    HOperatorSet.OpeningRectangle1(ho_RegionLineV, out ExpTmpOutVar_0, 31, 1);
                    ho_RegionLineV.Dispose();
                    ho_RegionLineV = ExpTmpOutVar_0;
                }
                {
                    HObject ExpTmpOutVar_0;
                    // The closing uses the rotated element built just above. Gaps are therefore
                    // bridged along the direction perpendicular to Phi, not along the image rows.
                    HOperatorSet.Closing(ho_RegionLineV, ho_Rectangle, out ExpTmpOutVar_0);
                    ho_RegionLineV.Dispose();
                    ho_RegionLineV = ExpTmpOutVar_0;
                }
            }
            else
            {
                ho_RegionClosing.Dispose();
                HOperatorSet.ClosingRectangle1(ho_Region, out ho_RegionClosing, 19, 1);
                {
                    HObject ExpTmpOutVar_0;
                    HOperatorSet.DilationRectangle1(ho_RegionClosing, out ExpTmpOutVar_0, 1, 3);
                    ho_RegionClosing.Dispose();
                    ho_RegionClosing = ExpTmpOutVar_0;
                }
                ho_RegionLineV.Dispose();
                HOperatorSet.OpeningRectangle1(ho_RegionClosing, out ho_RegionLineV, 51, 1);
                {
                    HObject ExpTmpOutVar_0;
                    HOperatorSet.DilationRectangle1(ho_RegionLineV, out ExpTmpOutVar_0, 1, 5);
                    ho_RegionLineV.Dispose();
                    ho_RegionLineV = ExpTmpOutVar_0;
                }
                {
                    HObject ExpTmpOutVar_0;
                    HOperatorSet.Intersection(ho_RegionLineV, ho_RegionClosing, out ExpTmpOutVar_0);
                    ho_RegionLineV.Dispose();
                    ho_RegionLineV = ExpTmpOutVar_0;
                }
                {
                    HObject ExpTmpOutVar_0;
                    HOperatorSet.OpeningRectangle1(ho_RegionLineV, out ExpTmpOutVar_0, 31, 1);
                    ho_RegionLineV.Dispose();
                    ho_RegionLineV = ExpTmpOutVar_0;
                }
                {
                    HObject ExpTmpOutVar_0;
                    // Only this final closing differs from the Phi-aligned branch. The
                    // axis-aligned 301x1 closing bridges gaps under 301 columns along each row.
                    HOperatorSet.ClosingRectangle1(ho_RegionLineV, out ExpTmpOutVar_0, 301, 1);
                    ho_RegionLineV.Dispose();
                    ho_RegionLineV = ExpTmpOutVar_0;
                }
            }
        }
        else
        {
            // Phi is empty when no tall-band component was selected. The same steps then run,
            // ending with the axis-aligned 301x1 closing.
            ho_RegionClosing.Dispose();
            HOperatorSet.ClosingRectangle1(ho_Region, out ho_RegionClosing, 19, 1);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.DilationRectangle1(ho_RegionClosing, out ExpTmpOutVar_0, 1, 3);
                ho_RegionClosing.Dispose();
                ho_RegionClosing = ExpTmpOutVar_0;
            }
            ho_RegionLineV.Dispose();
            HOperatorSet.OpeningRectangle1(ho_RegionClosing, out ho_RegionLineV, 51, 1);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.DilationRectangle1(ho_RegionLineV, out ExpTmpOutVar_0, 1, 5);
                ho_RegionLineV.Dispose();
                ho_RegionLineV = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Intersection(ho_RegionLineV, ho_RegionClosing, out ExpTmpOutVar_0);
                ho_RegionLineV.Dispose();
                ho_RegionLineV = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.OpeningRectangle1(ho_RegionLineV, out ExpTmpOutVar_0, 31, 1);
                ho_RegionLineV.Dispose();
                ho_RegionLineV = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.ClosingRectangle1(ho_RegionLineV, out ExpTmpOutVar_0, 301, 1);
                ho_RegionLineV.Dispose();
                ho_RegionLineV = ExpTmpOutVar_0;
            }
        }
        //
        ho_RegionErosion.Dispose();
        // The RegionV minus its 45-column erosion leaves the left and right border strips. Where
        // the detected lines meet these strips, a 25-row band is cut out of RegionLineV, so that
        // crossings at the edge are not merged into one line.
        HOperatorSet.ErosionRectangle1(ho_RegionV_COPY_INP_TMP, out ho_RegionErosion, 45, 1);
        {
            HObject ExpTmpOutVar_0;
            // Subtracting the 45-wide erosion from RegionV leaves strips about 22 columns wide
            // along the left and right edges of RegionV.
            HOperatorSet.Difference(ho_RegionV_COPY_INP_TMP, ho_RegionErosion, out ExpTmpOutVar_0);
            ho_RegionErosion.Dispose();
            ho_RegionErosion = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            // The 1x10 opening keeps only those parts of the strips that are at least 10 rows
            // tall.
            HOperatorSet.OpeningRectangle1(ho_RegionErosion, out ExpTmpOutVar_0, 1, 10);
            ho_RegionErosion.Dispose();
            ho_RegionErosion = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            // The intersection marks where the tall lines in RegionLineH pass through the edge
            // strips.
            HOperatorSet.Intersection(ho_RegionLineH, ho_RegionErosion, out ExpTmpOutVar_0);
            ho_RegionErosion.Dispose();
            ho_RegionErosion = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            // The 1x25 dilation grows each crossing by 12 rows above and below before it is cut
            // out of RegionLineV.
            HOperatorSet.DilationRectangle1(ho_RegionErosion, out ExpTmpOutVar_0, 1, 25);
            ho_RegionErosion.Dispose();
            ho_RegionErosion = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Difference(ho_RegionLineV, ho_RegionErosion, out ExpTmpOutVar_0);
            ho_RegionLineV.Dispose();
            ho_RegionLineV = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            // RegionLineV is limited to the eroded RegionV, so a line can never extend outside it.
            HOperatorSet.Intersection(ho_RegionLineV, ho_RegionV_COPY_INP_TMP, out ExpTmpOutVar_0);
            ho_RegionLineV.Dispose();
            ho_RegionLineV = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Connection(ho_RegionLineV, out ExpTmpOutVar_0);
            ho_RegionLineV.Dispose();
            ho_RegionLineV = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            // Only components at least 251 columns wide are kept as lines.
            HOperatorSet.SelectShape(ho_RegionLineV, out ExpTmpOutVar_0, "width", "and",
                251, 99999);
            ho_RegionLineV.Dispose();
            ho_RegionLineV = ExpTmpOutVar_0;
        }
        ho_RegionClipped.Dispose();
        // ClipRegion takes row1, column1, row2, column2, so this keeps a one-pixel-wide column at
        // column 1000 across rows 0 to 5120. Each line component is cut to a short vertical
        // segment, and AreaCenter of that segment gives the row where the line crosses column
        // 1000.
        HOperatorSet.ClipRegion(ho_RegionLineV, out ho_RegionClipped, 0, 1000, 5120,
            1000);
        {
            HObject ExpTmpOutVar_0;
            // ClipRegion ran on the separate components, so RegionClipped keeps one object per
            // line, and AreaCenter below returns one row per line. Merging RegionLineV before
            // clipping would give a single clipped object and a single Row value.
            HOperatorSet.Union1(ho_RegionLineV, out ExpTmpOutVar_0);
            ho_RegionLineV.Dispose();
            ho_RegionLineV = ExpTmpOutVar_0;
        }
        ho_RegionDilation6.Dispose();
        // RegionLineH is stretched by 12 rows up and down. It is then joined with RegionLineV into
        // the combined mask that the 101x1 closing works on.
        HOperatorSet.DilationRectangle1(ho_RegionLineH, out ho_RegionDilation6, 1, 25);
        ho_RegionUnion.Dispose();
        HOperatorSet.Union2(ho_RegionLineV, ho_RegionDilation6, out ho_RegionUnion);
        ho_RegionClosing1.Dispose();
        // The 101x1 closing bridges horizontal gaps in the combined line mask. Whatever the
        // closing added beyond the dilated mask, and is at least 13 columns wide, is a break.
        HOperatorSet.ClosingRectangle1(ho_RegionUnion, out ho_RegionClosing1, 101, 1);
        {
            HObject ExpTmpOutVar_0;
            // RegionUnion is dilated only after the closing has been taken. The closing therefore
            // sees the undilated mask, while the subtraction uses a mask grown by 1 column and 4
            // rows on each side.
            HOperatorSet.DilationRectangle1(ho_RegionUnion, out ExpTmpOutVar_0, 3, 9);
            ho_RegionUnion.Dispose();
            ho_RegionUnion = ExpTmpOutVar_0;
        }
        ho_RegionDifference1.Dispose();
        HOperatorSet.Difference(ho_RegionClosing1, ho_RegionUnion, out ho_RegionDifference1);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.OpeningRectangle1(ho_RegionDifference1, out ExpTmpOutVar_0, 13, 1);
            ho_RegionDifference1.Dispose();
            ho_RegionDifference1 = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionDuanJing, ho_RegionDifference1, out ExpTmpOutVar_0);
            ho_RegionDuanJing.Dispose();
            ho_RegionDuanJing = ExpTmpOutVar_0;
        }
        // Row gets one entry per clipped line. A line that does not reach column 1000 contributes
        // an empty area, and that can change the count compared with RowL.
        HOperatorSet.AreaCenter(ho_RegionClipped, out hv_Area, out hv_Row, out hv_Column);
        ho_RegionDifference1.Dispose();
        // Parts of RegionH covered by RegionLineV are removed. Parts that are at least 8 rows tall
        // are kept even if they overlap, so crossings do not split the remaining lines.
        HOperatorSet.Difference(ho_RegionH, ho_RegionLineV, out ho_RegionDifference1);
        ho_RegionOpening2.Dispose();
        HOperatorSet.OpeningRectangle1(ho_RegionH, out ho_RegionOpening2, 1, 8);
        {
            HObject ExpTmpOutVar_0;
            // RegionOpening2 keeps the RegionH parts that are at least 8 rows tall. Uniting them
            // with the difference restores those parts even where RegionLineV covered them.
            HOperatorSet.Union2(ho_RegionOpening2, ho_RegionDifference1, out ExpTmpOutVar_0);
            ho_RegionDifference1.Dispose();
            ho_RegionDifference1 = ExpTmpOutVar_0;
        }
        ho_RegionH.Dispose();
        // The 3x7 closing rejoins what the removal split. The result is then split again into
        // components for the height test.
        HOperatorSet.ClosingRectangle1(ho_RegionDifference1, out ho_RegionH, 3, 7);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Connection(ho_RegionH, out ExpTmpOutVar_0);
            ho_RegionH.Dispose();
            ho_RegionH = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            // After a 3x7 closing, only components at least 70 rows tall remain. They are dilated
            // 5x5 and used as the colour-check mask below.
            HOperatorSet.SelectShape(ho_RegionH, out ExpTmpOutVar_0, "height", "and", 70,
                99999);
            ho_RegionH.Dispose();
            ho_RegionH = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union1(ho_RegionH, out ExpTmpOutVar_0);
            ho_RegionH.Dispose();
            ho_RegionH = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.DilationRectangle1(ho_RegionH, out ExpTmpOutVar_0, 5, 5);
            ho_RegionH.Dispose();
            ho_RegionH = ExpTmpOutVar_0;
        }
        // The spacing test runs only when exactly one crossing row was found per reference row.
        // The rescaling needs non-empty tuples and different first and last RowL values, because
        // their difference is the divisor.
        if ((int)(new HTuple((new HTuple(hv_Row.TupleLength())).TupleEqual(new HTuple(hv_RowL.TupleLength()
            )))) != 0)
        {
            // When the number of sampled line rows matches the reference rows in RowL, the
            // expected rows are RowL rescaled linearly so that its first and last entries land on
            // the measured first and last rows. For example, RowL = [0, 100, 200] and Row = [10,
            // 115, 210] give Row2 = [10, 110, 210].
            hv_Row2 = (hv_Row.TupleSelect(0)) + (((hv_RowL - (hv_RowL.TupleSelect(0))) * ((hv_Row.TupleSelect(
                (new HTuple(hv_RowL.TupleLength())) - 1)) - (hv_Row.TupleSelect(0)))) / ((hv_RowL.TupleSelect(
                (new HTuple(hv_RowL.TupleLength())) - 1)) - (hv_RowL.TupleSelect(0))));
            // TupleFirstN with length - 2 keeps the elements at indices 0 to n-2. TupleLastN with
            // 1 keeps the elements at indices 1 to n-1. Their difference is therefore the spacing
            // between neighbouring lines. With Row = [10, 115, 210] the measured spacing is [105,
            // 95].
            HOperatorSet.TupleFirstN(hv_Row, (new HTuple(hv_Row.TupleLength())) - 2, out hv_FirstRows);
            // With Row = [10, 115, 210], FirstN gives [10, 115] and LastN gives [115, 210]. Both
            // slices have length n-1, so the subtraction pairs neighbouring lines element by
            // element.
            HOperatorSet.TupleLastN(hv_Row, 1, out hv_LastRows);
            hv_Delta = hv_LastRows - hv_FirstRows;
            // The same slices of Row2 give the expected spacing. FirstRows and LastRows are
            // overwritten here, which is why Delta had to be computed first.
            HOperatorSet.TupleFirstN(hv_Row2, (new HTuple(hv_Row.TupleLength())) - 2, out hv_FirstRows);
            HOperatorSet.TupleLastN(hv_Row2, 1, out hv_LastRows);
            // Any neighbour spacing that differs from the expected spacing by more than 4 pixels
            // marks the line set as irregular. In the example, the expected spacing is [100, 100],
            // so the deviations are [5, 5] and the test fires.
            if ((int)(new HTuple(((((hv_LastRows - hv_FirstRows) - hv_Delta)).TupleAbs()).TupleMax().TupleGreater(
                4))) != 0)
            {
                ho_Region.Dispose();
                // Region is reused to hold the separate line components. Its bright-pixel content
                // is not needed after the line search.
                HOperatorSet.Connection(ho_RegionLineV, out ho_Region);
                // HTuple division of two integers gives an integer. For example, Row with 5
                // entries gives 5 / 2 = 2, so the second component of RegionLineV is taken.
                ho_ObjectSelected.Dispose();
                // SelectObj is 1-based. Length / 2 picks the component nearest the middle of the
                // line list, and that component is added to the result as the defect.
                HOperatorSet.SelectObj(ho_Region, out ho_ObjectSelected, (new HTuple(hv_Row.TupleLength()
                    )) / 2);
                {
                    HObject ExpTmpOutVar_0;
                    HOperatorSet.Union2(ho_RegionDuanJing, ho_ObjectSelected, out ExpTmpOutVar_0);
                    ho_RegionDuanJing.Dispose();
                    ho_RegionDuanJing = ExpTmpOutVar_0;
                }
            }
        }
        else
        {
            // When the counts differ, the middle component is added with no further test. A
            // missing or extra crossing at column 1000 therefore always adds a defect.
            ho_Region.Dispose();
            HOperatorSet.Connection(ho_RegionLineV, out ho_Region);
            ho_ObjectSelected.Dispose();
            HOperatorSet.SelectObj(ho_Region, out ho_ObjectSelected, (new HTuple(hv_Row.TupleLength()
                )) / 2);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Union2(ho_RegionDuanJing, ho_ObjectSelected, out ExpTmpOutVar_0);
                ho_RegionDuanJing.Dispose();
                ho_RegionDuanJing = ExpTmpOutVar_0;
            }
        }
        {
            HObject ExpTmpOutVar_0;
            // From here on, RegionLineH, which is an output, includes the short lines found in
            // their own band as well as the tall ones.
            HOperatorSet.Union2(ho_RegionLineH, ho_RegionIntersection, out ExpTmpOutVar_0);
            ho_RegionLineH.Dispose();
            ho_RegionLineH = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            // The defect region so far is in GrayImage coordinates. Doubling it moves it to the
            // coordinates of Image, where all later additions are expressed.
            HOperatorSet.ZoomRegion(ho_RegionDuanJing, out ExpTmpOutVar_0, 2, 2);
            ho_RegionDuanJing.Dispose();
            ho_RegionDuanJing = ExpTmpOutVar_0;
        }
        ho_ConnectedRegions1.Dispose();
        // RegionLineV was merged into one region earlier. It is split again so that its lines can
        // be sorted and the outermost ones picked.
        HOperatorSet.Connection(ho_RegionLineV, out ho_ConnectedRegions1);
        ho_SortedRegions.Dispose();
        // Sorting by first row makes object 1 the top line and object Number the bottom line. At
        // least two lines are needed to have distinct outer lines.
        HOperatorSet.SortRegion(ho_ConnectedRegions1, out ho_SortedRegions, "first_point",
            "true", "row");
        HOperatorSet.CountObj(ho_SortedRegions, out hv_Number);
        if ((int)(new HTuple(hv_Number.TupleGreater(1))) != 0)
        {
            ho_ObjectFirst.Dispose();
            HOperatorSet.SelectObj(ho_SortedRegions, out ho_ObjectFirst, 1);
            ho_ObjectLast.Dispose();
            HOperatorSet.SelectObj(ho_SortedRegions, out ho_ObjectLast, hv_Number);
            ho_RegionUnion1.Dispose();
            HOperatorSet.Union2(ho_ObjectFirst, ho_ObjectLast, out ho_RegionUnion1);
            ho_RegionThreshold.Dispose();
            // On the two outer lines, grey 40 and above counts as present. Each darker part is
            // tested for a present pixel nearby.
            HOperatorSet.Threshold(ho_GrayImage, out ho_RegionThreshold, 40, 255);
            ho_RegionIntersection1.Dispose();
            HOperatorSet.Intersection(ho_RegionThreshold, ho_RegionUnion1, out ho_RegionIntersection1
                );
            ho_RegionDilation7.Dispose();
            // The outer lines' pixels of grey 40 and above are grown by 7x21. Any part of the
            // outer lines left uncovered has no bright pixel nearby.
            HOperatorSet.DilationRectangle1(ho_RegionIntersection1, out ho_RegionDilation7,
                7, 21);
            ho_RegionDifference4.Dispose();
            HOperatorSet.Difference(ho_RegionUnion1, ho_RegionDilation7, out ho_RegionDifference4
                );
            // RegionDifference4 is a single region, so Area1 is one value. Any uncovered pixel at
            // all triggers the addition.
            HOperatorSet.AreaCenter(ho_RegionDifference4, out hv_Area1, out hv_Row3, out hv_Column2);
            if ((int)(new HTuple(hv_Area1.TupleGreater(0))) != 0)
            {
                {
                    HObject ExpTmpOutVar_0;
                    // Zooming by 2 brings the uncovered part into the same coordinates as
                    // RegionDuanJing, which was doubled earlier.
                    HOperatorSet.ZoomRegion(ho_RegionDifference4, out ExpTmpOutVar_0, 2, 2);
                    ho_RegionDifference4.Dispose();
                    ho_RegionDifference4 = ExpTmpOutVar_0;
                }
                {
                    HObject ExpTmpOutVar_0;
                    HOperatorSet.Union2(ho_RegionDuanJing, ho_RegionDifference4, out ExpTmpOutVar_0);
                    ho_RegionDuanJing.Dispose();
                    ho_RegionDuanJing = ExpTmpOutVar_0;
                }
            }
        }
        ho_GrayImage1.Dispose();
        // The colour image is used at full resolution, so RegionH is doubled to match it.
        HOperatorSet.Rgb1ToGray(ho_Image, out ho_GrayImage1);
        ho_RegionWhite.Dispose();
        // Grey 200 and above counts as white in the grey image made from Image.
        HOperatorSet.Threshold(ho_GrayImage1, out ho_RegionWhite, 200, 255);
        ho_RegionZoom.Dispose();
        // RegionH is doubled so it lines up with the grey image made from Image. RegionZoom is
        // also the base of the dark-blob neighbourhood below.
        HOperatorSet.ZoomRegion(ho_RegionH, out ho_RegionZoom, 2, 2);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionWhite, ho_RegionZoom, out ExpTmpOutVar_0);
            ho_RegionWhite.Dispose();
            ho_RegionWhite = ExpTmpOutVar_0;
        }
        ho_RegionOpening3.Dispose();
        // The white pixels inside the mask are opened 1x15 and closed 1x50, then opened 15x1. This
        // keeps white bands that are at least 15 wide and tall, with vertical gaps up to 50 rows
        // filled.
        HOperatorSet.OpeningRectangle1(ho_RegionWhite, out ho_RegionOpening3, 1, 15);
        ho_RegionClosing2.Dispose();
        HOperatorSet.ClosingRectangle1(ho_RegionOpening3, out ho_RegionClosing2, 1, 50);
        ho_RegionOpening3.Dispose();
        HOperatorSet.OpeningRectangle1(ho_RegionClosing2, out ho_RegionOpening3, 15, 1);
        ho_RegionDark.Dispose();
        // Dark pixels, 100 or below, inside those white bands are components at least 10 rows
        // tall. Together they must exceed 20 pixels to be reported.
        HOperatorSet.Threshold(ho_GrayImage1, out ho_RegionDark, 0, 100);
        ho_RegionIntersection2.Dispose();
        HOperatorSet.Intersection(ho_RegionDark, ho_RegionOpening3, out ho_RegionIntersection2
            );
        ho_ConnectedRegions2.Dispose();
        HOperatorSet.Connection(ho_RegionIntersection2, out ho_ConnectedRegions2);
        ho_SelectedRegions2.Dispose();
        // Dark components under 10 rows tall are ignored, so thin dark streaks across a band do
        // not count.
        HOperatorSet.SelectShape(ho_ConnectedRegions2, out ho_SelectedRegions2, "height",
            "and", 10, 99999);
        ho_Region.Dispose();
        HOperatorSet.Union1(ho_SelectedRegions2, out ho_Region);
        HOperatorSet.AreaCenter(ho_Region, out hv_Area2, out hv_Row4, out hv_Column4);
        if ((int)(new HTuple(hv_Area2.TupleGreater(20))) != 0)
        {
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Union2(ho_Region, ho_RegionDuanJing, out ExpTmpOutVar_0);
                ho_RegionDuanJing.Dispose();
                ho_RegionDuanJing = ExpTmpOutVar_0;
            }
        }
        ho_RegionOpening4.Dispose();
        // White blobs that survive a 10x10 opening are compared against nearby very dark blobs, 50
        // or below. Only white blobs within the 101x101 neighbourhood of such a dark blob take
        // part.
        HOperatorSet.OpeningRectangle1(ho_RegionWhite, out ho_RegionOpening4, 10, 10);
        ho_RegionClosing3.Dispose();
        // Closing RegionZoom 31x10 and then opening it 21x41 keeps the broad parts of the zoomed
        // line mask. Very dark pixels are searched only there.
        HOperatorSet.ClosingRectangle1(ho_RegionZoom, out ho_RegionClosing3, 31, 10);
        ho_RegionOpening5.Dispose();
        HOperatorSet.OpeningRectangle1(ho_RegionClosing3, out ho_RegionOpening5, 21, 41);
        ho_RegionDark1.Dispose();
        HOperatorSet.Threshold(ho_GrayImage1, out ho_RegionDark1, 0, 50);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionDark1, ho_RegionOpening5, out ExpTmpOutVar_0);
            ho_RegionDark1.Dispose();
            ho_RegionDark1 = ExpTmpOutVar_0;
        }
        ho_RegionOpening6.Dispose();
        // The 10x10 opening keeps dark areas that contain a 10x10 square. The 1x7 closing then
        // joins pieces up to 6 rows apart.
        HOperatorSet.OpeningRectangle1(ho_RegionDark1, out ho_RegionOpening6, 10, 10);
        ho_RegionClosing4.Dispose();
        HOperatorSet.ClosingRectangle1(ho_RegionOpening6, out ho_RegionClosing4, 1, 7);
        ho_RegionDilation8.Dispose();
        // The 101x101 dilation reaches 50 pixels in each direction from every dark blob. Only
        // white blobs inside that reach stay in RegionOpening4.
        HOperatorSet.DilationRectangle1(ho_RegionClosing4, out ho_RegionDilation8, 101,
            101);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionDilation8, ho_RegionOpening4, out ExpTmpOutVar_0);
            ho_RegionOpening4.Dispose();
            ho_RegionOpening4 = ExpTmpOutVar_0;
        }
        ho_ConnectedRegions3.Dispose();
        HOperatorSet.Connection(ho_RegionOpening4, out ho_ConnectedRegions3);
        // Column5 holds one centre column per white blob, in the same order as the components of
        // ConnectedRegions3.
        HOperatorSet.AreaCenter(ho_ConnectedRegions3, out hv_Area3, out hv_Row5, out hv_Column5);
        ho_ConnectedRegions4.Dispose();
        // ConnectedRegions4 is built from the dark blobs before the 101x101 dilation, so white
        // centres are compared with the centres of the blobs themselves.
        HOperatorSet.Connection(ho_RegionClosing4, out ho_ConnectedRegions4);
        HOperatorSet.CountObj(ho_ConnectedRegions3, out hv_Number1);
        // ColDiff is filled from index 1 while the loop runs. Index 0 keeps its initial 0, which
        // never passes the > 4 test.
        HOperatorSet.TupleGenConst(hv_Number1, 0, out hv_ColDiff);
        HTuple end_val = hv_Number1;
        HTuple step_val = 1;
        // Index runs from 1 to Number1 inclusive, which matches the 1-based numbering of
        // SelectObj. With Number1 = 0 the loop body does not run at all.
        for (hv_Index = 1; hv_Index.Continue(end_val, step_val); hv_Index = hv_Index.TupleAdd(step_val))
        {
            ho_ObjectSelected.Dispose();
            HOperatorSet.SelectObj(ho_ConnectedRegions3, out ho_ObjectSelected, hv_Index);
            ho_RegionDilation9.Dispose();
            // The 11x11 dilation lets a dark blob up to 5 pixels away from the white blob count as
            // overlapping it.
            HOperatorSet.DilationRectangle1(ho_ObjectSelected, out ho_RegionDilation9, 11,
                11);
            ho_SelectedRegions3.Dispose();
            // For each white blob, the largest dark blob that overlaps its 11x11 neighbourhood is
            // taken. The column offset between the two centres is recorded.
            HOperatorSet.SelectShapeProto(ho_ConnectedRegions4, ho_RegionDilation9, out ho_SelectedRegions3,
                "overlaps_abs", 1, 100000);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.SelectShapeStd(ho_SelectedRegions3, out ExpTmpOutVar_0, "max_area",
                    10);
                ho_SelectedRegions3.Dispose();
                ho_SelectedRegions3 = ExpTmpOutVar_0;
            }
            HOperatorSet.AreaCenter(ho_SelectedRegions3, out hv_Area4, out hv_Row6, out hv_Column6);
            if (hv_ColDiff == null)
                hv_ColDiff = new HTuple();
            // Index - 1 turns the 1-based object number into the 0-based position in Column5. For
            // example, if Column5[0] = 500 and the matched dark blob has its centre at column 507,
            // then ColDiff[1] = 7.
            hv_ColDiff[hv_Index] = (((hv_Column5.TupleSelect(hv_Index - 1)) - hv_Column6)).TupleAbs();
        }
        // A white blob counts as shifted when its offset exceeds 4 columns. More than 3 shifted
        // blobs adds all of these white blobs as a defect.
        HOperatorSet.TupleGreaterElem(hv_ColDiff, 4, out hv_Greater);
        // For example, ColDiff = [0, 7, 2, 6, 9, 5] gives Greater = [0, 1, 0, 1, 1, 1] and a Sum
        // of 4. Since 4 > 3, the white blobs are added.
        HOperatorSet.TupleSum(hv_Greater, out hv_Sum);
        if ((int)(new HTuple(hv_Sum.TupleGreater(3))) != 0)
        {
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Union2(ho_RegionOpening4, ho_RegionDuanJing, out ExpTmpOutVar_0);
                ho_RegionDuanJing.Dispose();
                ho_RegionDuanJing = ExpTmpOutVar_0;
            }
        }
        ho_RegionClosing5.Dispose();
        // RegionH closed 30x1, then 1x50, minus its 110-column dilation, leaves wide vertical
        // fillers. Those at least 1000 columns wide after a 510x1 closing are dilated 1001x11 and
        // used below as an exclusion zone.
        HOperatorSet.ClosingRectangle1(ho_RegionH, out ho_RegionClosing5, 30, 1);
        ho_RegionClosing6.Dispose();
        // RegionClosing6 is built from RegionClosing5 before RegionClosing5 is dilated in place.
        // Swapping the two steps would close the widened mask instead.
        HOperatorSet.ClosingRectangle1(ho_RegionClosing5, out ho_RegionClosing6, 1, 50);
        {
            HObject ExpTmpOutVar_0;
            // The 110x1 dilation spreads RegionClosing5 by 55 columns to each side.
            HOperatorSet.DilationRectangle1(ho_RegionClosing5, out ExpTmpOutVar_0, 110, 1);
            ho_RegionClosing5.Dispose();
            ho_RegionClosing5 = ExpTmpOutVar_0;
        }
        ho_RegionDifference5.Dispose();
        // The difference keeps those pixels added by the 1x50 closing that have no RegionClosing5
        // pixel within 55 columns in the same row.
        HOperatorSet.Difference(ho_RegionClosing6, ho_RegionClosing5, out ho_RegionDifference5
            );
        ho_RegionClosing5.Dispose();
        // The 510x1 closing joins these pieces when they are up to 509 columns apart along a row.
        // Only components at least 1000 columns wide then remain.
        HOperatorSet.ClosingRectangle1(ho_RegionDifference5, out ho_RegionClosing5, 510,
            1);
        ho_ConnectedRegions5.Dispose();
        HOperatorSet.Connection(ho_RegionClosing5, out ho_ConnectedRegions5);
        ho_SelectedRegions2.Dispose();
        HOperatorSet.SelectShape(ho_ConnectedRegions5, out ho_SelectedRegions2, "width",
            "and", 1000, 99999);
        ho_RegionUnion2.Dispose();
        HOperatorSet.Union1(ho_SelectedRegions2, out ho_RegionUnion2);
        ho_RegionDilation10.Dispose();
        // The 1001x11 dilation extends each remaining strip by 500 columns to each side and 5 rows
        // up and down. The result is the exclusion zone for the gap test.
        HOperatorSet.DilationRectangle1(ho_RegionUnion2, out ho_RegionDilation10, 1001,
            11);
        {
            HObject ExpTmpOutVar_0;
            // RegionH is closed 1x30 only after the exclusion zone has been built from its earlier
            // form. This closing fills vertical gaps under 30 rows in the mask used below.
            HOperatorSet.ClosingRectangle1(ho_RegionH, out ExpTmpOutVar_0, 1, 30);
            ho_RegionH.Dispose();
            ho_RegionH = ExpTmpOutVar_0;
        }
        ho_RegionThreshold.Dispose();
        // Within RegionH, pixels of grey 70 and above are kept as material. The 2x1 erosion of the
        // mask keeps its edge out of the test.
        HOperatorSet.Threshold(ho_GrayImage, out ho_RegionThreshold, 70, 255);
        ho_RegionErosion2.Dispose();
        // The 2x1 erosion trims the mask horizontally by about one column.
        HOperatorSet.ErosionRectangle1(ho_RegionH, out ho_RegionErosion2, 2, 1);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionErosion2, ho_RegionThreshold, out ExpTmpOutVar_0);
            ho_RegionThreshold.Dispose();
            ho_RegionThreshold = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            // The 1x5 opening drops material runs under 5 rows tall. RegionThreshold keeps this
            // form for both the hole test and the gap test.
            HOperatorSet.OpeningRectangle1(ho_RegionThreshold, out ExpTmpOutVar_0, 1, 5);
            ho_RegionThreshold.Dispose();
            ho_RegionThreshold = ExpTmpOutVar_0;
        }
        ho_RegionOpening7.Dispose();
        // The 3x3 opening removes material too thin to hold a 3x3 square before the two
        // directional closings.
        HOperatorSet.OpeningRectangle1(ho_RegionThreshold, out ho_RegionOpening7, 3, 3);
        ho_RegionClosing7.Dispose();
        HOperatorSet.ClosingRectangle1(ho_RegionOpening7, out ho_RegionClosing7, 1, 11);
        ho_RegionClosing8.Dispose();
        HOperatorSet.ClosingRectangle1(ho_RegionOpening7, out ho_RegionClosing8, 11, 1);
        ho_RegionUnion3.Dispose();
        // Uniting a 1x11 closing with an 11x1 closing fills only gaps that are narrow in rows or
        // narrow in columns. A gap that is wide in both directions stays open.
        HOperatorSet.Union2(ho_RegionClosing7, ho_RegionClosing8, out ho_RegionUnion3);
        ho_RegionOpening8.Dispose();
        // The 7x7 opening of the closed material, minus the material itself, gives small holes
        // inside solid areas. Every component of those holes is added, grown 2x4 and doubled to
        // image scale.
        HOperatorSet.OpeningRectangle1(ho_RegionUnion3, out ho_RegionOpening8, 7, 7);
        ho_RegionDifference6.Dispose();
        // Subtracting RegionThreshold, not RegionOpening7, means that thin material removed by the
        // 3x3 opening still counts as present when the holes are formed.
        HOperatorSet.Difference(ho_RegionOpening8, ho_RegionThreshold, out ho_RegionDifference6
            );
        ho_RegionDifference1.Dispose();
        HOperatorSet.Connection(ho_RegionDifference6, out ho_RegionDifference1);
        ho_SelectedRegions2.Dispose();
        // Requiring a height of at least 2 rows drops holes that are a single row tall.
        HOperatorSet.SelectShape(ho_RegionDifference1, out ho_SelectedRegions2, "height",
            "and", 2, 99999);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union1(ho_SelectedRegions2, out ExpTmpOutVar_0);
            ho_SelectedRegions2.Dispose();
            ho_SelectedRegions2 = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            // The 2x4 dilation grows each hole slightly. The zoom that follows brings it into
            // Image coordinates before it is merged.
            HOperatorSet.DilationRectangle1(ho_SelectedRegions2, out ExpTmpOutVar_0, 2, 4);
            ho_SelectedRegions2.Dispose();
            ho_SelectedRegions2 = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.ZoomRegion(ho_SelectedRegions2, out ExpTmpOutVar_0, 2, 2);
            ho_SelectedRegions2.Dispose();
            ho_SelectedRegions2 = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionDuanJing, ho_SelectedRegions2, out ExpTmpOutVar_0);
            ho_RegionDuanJing.Dispose();
            ho_RegionDuanJing = ExpTmpOutVar_0;
        }
        ho_RegionClosing.Dispose();
        // The 1x25 closing, minus the 11x1 dilation, gives vertical gaps that no nearby material
        // can explain. Gaps inside the exclusion zone built above are dropped before the rest are
        // added.
        HOperatorSet.ClosingRectangle1(ho_RegionThreshold, out ho_RegionClosing, 1, 25);
        ho_RegionDilation11.Dispose();
        // The 11x1 dilation reaches 5 columns to each side. A gap with material within that reach
        // is therefore not reported.
        HOperatorSet.DilationRectangle1(ho_RegionThreshold, out ho_RegionDilation11, 11,
            1);
        ho_RegionDifference1.Dispose();
        HOperatorSet.Difference(ho_RegionClosing, ho_RegionDilation11, out ho_RegionDifference1
            );
        {
            HObject ExpTmpOutVar_0;
            // Gaps that fall inside the exclusion zone from the wide-strip test are removed here.
            HOperatorSet.Difference(ho_RegionDifference1, ho_RegionDilation10, out ExpTmpOutVar_0);
            ho_RegionDifference1.Dispose();
            ho_RegionDifference1 = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Connection(ho_RegionDifference1, out ExpTmpOutVar_0);
            ho_RegionDifference1.Dispose();
            ho_RegionDifference1 = ExpTmpOutVar_0;
        }
        ho_SelectedRegions2.Dispose();
        HOperatorSet.SelectShape(ho_RegionDifference1, out ho_SelectedRegions2, "height",
            "and", 1, 99999);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union1(ho_SelectedRegions2, out ExpTmpOutVar_0);
            ho_SelectedRegions2.Dispose();
            ho_SelectedRegions2 = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.DilationRectangle1(ho_SelectedRegions2, out ExpTmpOutVar_0, 2, 4);
            ho_SelectedRegions2.Dispose();
            ho_SelectedRegions2 = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.ZoomRegion(ho_SelectedRegions2, out ExpTmpOutVar_0, 2, 2);
            ho_SelectedRegions2.Dispose();
            ho_SelectedRegions2 = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionDuanJing, ho_SelectedRegions2, out ExpTmpOutVar_0);
            ho_RegionDuanJing.Dispose();
            ho_RegionDuanJing = ExpTmpOutVar_0;
        }
        //----------------------------------------------------------------
        ho_ConnectedRegions.Dispose();
        // Number2 counts the line components. With a single component, LineVFirst and LineVLast
        // are the same line, and the two fitted bands coincide.
        HOperatorSet.Connection(ho_RegionLineV, out ho_ConnectedRegions);
        HOperatorSet.CountObj(ho_ConnectedRegions, out hv_Number2);
        ho_SortedRegions.Dispose();
        HOperatorSet.SortRegion(ho_ConnectedRegions, out ho_SortedRegions, "first_point",
            "true", "row");
        ho_LineVFirst.Dispose();
        HOperatorSet.SelectObj(ho_SortedRegions, out ho_LineVFirst, 1);
        ho_LineVLast.Dispose();
        HOperatorSet.SelectObj(ho_SortedRegions, out ho_LineVLast, hv_Number2);
        // SmallestRectangle1 gives the bounding box of the top line. The two samples lie 100
        // columns in from its left and right ends.
        HOperatorSet.SmallestRectangle1(ho_LineVFirst, out hv_Row1, out hv_Column1, out hv_Row2,
            out hv_Column2);
        ho_RegionClipped.Dispose();
        // Each clip keeps a single column 100 pixels inside the line's bounding box, spanning its
        // rows with 11 rows of margin. The two centre points give the line's direction away from
        // its ends.
        HOperatorSet.ClipRegion(ho_LineVFirst, out ho_RegionClipped, hv_Row1 - 11, hv_Column1 + 100,
            hv_Row2 + 11, hv_Column1 + 100);
        // Clipping to one column leaves only the line's pixels in that column. AreaCenter then
        // gives their mean row, and ColA equals Column1 + 100 whenever the clip is not empty.
        HOperatorSet.AreaCenter(ho_RegionClipped, out hv_Area, out hv_RowA, out hv_ColA);
        ho_RegionClipped.Dispose();
        HOperatorSet.ClipRegion(ho_LineVFirst, out ho_RegionClipped, hv_Row1 - 11, hv_Column2 - 100,
            hv_Row2 + 11, hv_Column2 - 100);
        HOperatorSet.AreaCenter(ho_RegionClipped, out hv_Area, out hv_RowB, out hv_ColB);
        // AngleLx returns the angle between the direction from A to B and the horizontal axis, in
        // radians. LineV1 is built with this angle.
        HOperatorSet.AngleLx(hv_RowA, hv_ColA, hv_RowB, hv_ColB, out hv_AngleV);
        ho_LineV1.Dispose();
        // A half length of 10000 extends the fitted line far beyond the image, so the four lines
        // always meet at the corners.
        HOperatorSet.GenRectangle2(out ho_LineV1, hv_RowB, hv_ColB, hv_AngleV, 10000,
            1);
        // The last line is fitted in the same way. RowA, ColA, RowB and ColB are overwritten, so
        // LineV1 must already have been built from them.
        HOperatorSet.SmallestRectangle1(ho_LineVLast, out hv_Row1, out hv_Column1, out hv_Row2,
            out hv_Column2);
        ho_RegionClipped.Dispose();
        HOperatorSet.ClipRegion(ho_LineVLast, out ho_RegionClipped, hv_Row1 - 11, hv_Column1 + 100,
            hv_Row2 + 11, hv_Column1 + 100);
        HOperatorSet.AreaCenter(ho_RegionClipped, out hv_Area, out hv_RowA, out hv_ColA);
        ho_RegionClipped.Dispose();
        HOperatorSet.ClipRegion(ho_LineVLast, out ho_RegionClipped, hv_Row1 - 11, hv_Column2 - 100,
            hv_Row2 + 11, hv_Column2 - 100);
        HOperatorSet.AreaCenter(ho_RegionClipped, out hv_Area, out hv_RowB, out hv_ColB);
        HOperatorSet.AngleLx(hv_RowA, hv_ColA, hv_RowB, hv_ColB, out hv_AngleV);
        ho_LineV2.Dispose();
        HOperatorSet.GenRectangle2(out ho_LineV2, hv_RowB, hv_ColB, hv_AngleV, 10000,
            1);
        ho_ConnectedRegions.Dispose();
        // RegionLineH, now including the short lines, is split into components for the two outer
        // fits. Number2 is overwritten with the count of these components.
        HOperatorSet.Connection(ho_RegionLineH, out ho_ConnectedRegions);
        HOperatorSet.CountObj(ho_ConnectedRegions, out hv_Number2);
        ho_SortedRegions.Dispose();
        // The horizontal lines are sorted by column and sampled 100 rows inside their bounding
        // box, in the same way as the vertical ones.
        HOperatorSet.SortRegion(ho_ConnectedRegions, out ho_SortedRegions, "first_point",
            "true", "column");
        ho_LineHFirst.Dispose();
        // After the ascending sort, object 1 is the line whose first point has the smallest
        // column, and object Number2 is the one with the largest.
        HOperatorSet.SelectObj(ho_SortedRegions, out ho_LineHFirst, 1);
        ho_LineHLast.Dispose();
        HOperatorSet.SelectObj(ho_SortedRegions, out ho_LineHLast, hv_Number2);
        HOperatorSet.SmallestRectangle1(ho_LineHFirst, out hv_Row1, out hv_Column1, out hv_Row2,
            out hv_Column2);
        ho_RegionClipped.Dispose();
        // SmallestRectangle1 may return several entries. Only the first box is used for the
        // sampling rows and columns.
        HOperatorSet.ClipRegion(ho_LineHFirst, out ho_RegionClipped, (hv_Row1.TupleSelect(
            0)) + 100, (hv_Column1.TupleSelect(0)) - 11, (hv_Row1.TupleSelect(0)) + 100,
            (hv_Column2.TupleSelect(0)) + 11);
        HOperatorSet.AreaCenter(ho_RegionClipped, out hv_Area, out hv_RowC, out hv_ColC);
        ho_RegionClipped.Dispose();
        // For example, a bounding box spanning rows 50 to 2000 and columns 300 to 320 gives a
        // sample at row 150 and another at row 1900. Each sample covers columns 289 to 331.
        HOperatorSet.ClipRegion(ho_LineHFirst, out ho_RegionClipped, (hv_Row2.TupleSelect(
            0)) - 100, (hv_Column1.TupleSelect(0)) - 11, (hv_Row2.TupleSelect(0)) - 100,
            (hv_Column2.TupleSelect(0)) + 11);
        HOperatorSet.AreaCenter(ho_RegionClipped, out hv_Area, out hv_RowD, out hv_ColD);
        // The direction runs from D, the sample near the bottom, to C, the sample near the top.
        // The fitted band is centred on D.
        HOperatorSet.AngleLx(hv_RowD, hv_ColD, hv_RowC, hv_ColC, out hv_AngleH);
        ho_LineH1.Dispose();
        HOperatorSet.GenRectangle2(out ho_LineH1, hv_RowD, hv_ColD, hv_AngleH, 10000,
            1);
        // The last line by first column is fitted the same way. RowC, ColC, RowD and ColD are
        // overwritten, so LineH1 must already exist.
        HOperatorSet.SmallestRectangle1(ho_LineHLast, out hv_Row1, out hv_Column1, out hv_Row2,
            out hv_Column2);
        ho_RegionClipped.Dispose();
        HOperatorSet.ClipRegion(ho_LineHLast, out ho_RegionClipped, (hv_Row1.TupleSelect(
            0)) + 100, (hv_Column1.TupleSelect(0)) - 11, (hv_Row1.TupleSelect(0)) + 100,
            (hv_Column2.TupleSelect(0)) + 11);
        HOperatorSet.AreaCenter(ho_RegionClipped, out hv_Area, out hv_RowC, out hv_ColC);
        ho_RegionClipped.Dispose();
        HOperatorSet.ClipRegion(ho_LineHLast, out ho_RegionClipped, (hv_Row2.TupleSelect(
            0)) - 100, (hv_Column1.TupleSelect(0)) - 11, (hv_Row2.TupleSelect(0)) - 100,
            (hv_Column2.TupleSelect(0)) + 11);
        HOperatorSet.AreaCenter(ho_RegionClipped, out hv_Area, out hv_RowD, out hv_ColD);
        HOperatorSet.AngleLx(hv_RowD, hv_ColD, hv_RowC, hv_ColC, out hv_AngleH);
        ho_LineH2.Dispose();
        HOperatorSet.GenRectangle2(out ho_LineH2, hv_RowD, hv_ColD, hv_AngleH, 10000,
            1);
        ho_ImageOpening2.Dispose();
        // The 13x13 grey opening removes bright structures that cannot contain the square, so
        // those structures remain in the difference below.
        HOperatorSet.GrayOpeningRect(ho_GrayImage, out ho_ImageOpening2, 13, 13);
        ho_ImageSub2.Dispose();
        // The offset of 128 keeps negative differences. The threshold of 158 therefore means at
        // least 30 above the 13x13 opening.
        HOperatorSet.SubImage(ho_GrayImage, ho_ImageOpening2, out ho_ImageSub2, 1, 128);
        ho_Region.Dispose();
        // From here on, Region holds the bright residual used by all four corners and by the final
        // coverage test. It is not reassigned in between.
        HOperatorSet.Threshold(ho_ImageSub2, out ho_Region, 158, 255);
        hv_Scale = 0.5;
        // At scale 0.5: Delta = 120, which gives a corner window of about 241 pixels square. Size1
        // = 9, Size2 = 12 and MinDiameter = 5.5.
        hv_Delta = 240 * hv_Scale;
        hv_Size1 = 18 * hv_Scale;
        hv_Size2 = 24 * hv_Scale;
        hv_MinDiameter = 11 * hv_Scale;
        // The blocks after candidate selection compare EndDistance with a bound. In their distance
        // branch, they use EndDistance + 13.5 as the radius of a disc around the corner overlap.
        hv_EndDistance = 140;
        ho_RegionCorners.Dispose();
        // RegionCorners starts empty and is only ever added to. Later corners therefore also
        // accept candidates that overlap ends found at earlier corners.
        HOperatorSet.GenEmptyRegion(out ho_RegionCorners);
        hv_ErosionSize = 1;
        ho_RegionErosion.Dispose();
        // RegionErosion is reassigned here. It no longer holds the edge-strip crossings but the
        // erosion of RegionV by ErosionSize, which limits every corner window.
        HOperatorSet.ErosionRectangle1(ho_RegionV_COPY_INP_TMP, out ho_RegionErosion, hv_ErosionSize,
            hv_ErosionSize);
        //----------------------------------------------------------------
        ho_RegionIntersection1.Dispose();
        // The corner is the overlap of two fitted lines. AreaCenter of that overlap is the centre
        // of the corner window.
        HOperatorSet.Intersection(ho_LineV1, ho_LineH1, out ho_RegionIntersection1);
        // The two fitted bands cross once, so their overlap is a small patch, and Row and Column
        // are its centre.
        HOperatorSet.AreaCenter(ho_RegionIntersection1, out hv_Area, out hv_Row, out hv_Column);
        ho_RectangleCorner.Dispose();
        HOperatorSet.GenRectangle2(out ho_RectangleCorner, hv_Row, hv_Column, hv_AngleV.TupleRad()
            , hv_Delta, hv_Delta);
        ho_RegionBright.Dispose();
        // The corner window is first cut to RegionErosion and then to the bright residual. Only
        // bright pixels inside RegionV are examined.
        HOperatorSet.Intersection(ho_RectangleCorner, ho_RegionErosion, out ho_RegionBright);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_Region, ho_RegionBright, out ExpTmpOutVar_0);
            ho_RegionBright.Dispose();
            ho_RegionBright = ExpTmpOutVar_0;
        }
        ho_RegionOpening.Dispose();
        // RegionOpening here is a 5x1 closing of the window's bright pixels. It only feeds
        // RegionOpening9 and is overwritten further down.
        HOperatorSet.ClosingRectangle1(ho_RegionBright, out ho_RegionOpening, 5, 1);
        ho_RegionOpening9.Dispose();
        // OpeningRectangle1 with width 45 * 0.5 keeps horizontal runs about 22 columns wide. When
        // no diagonal end is found, this is the fallback input to the convex-hull search below.
        HOperatorSet.OpeningRectangle1(ho_RegionOpening, out ho_RegionOpening9, 45 * hv_Scale,
            1);
        {
            HObject ExpTmpOutVar_0;
            // RegionBright is widened by one column on each side before the diagonal opening.
            // RegionOpening9 was taken before this, from the undilated pixels.
            HOperatorSet.DilationRectangle1(ho_RegionBright, out ExpTmpOutVar_0, 3, 1);
            ho_RegionBright.Dispose();
            ho_RegionBright = ExpTmpOutVar_0;
        }
        ho_Rectangle.Dispose();
        // The element is a one-pixel-wide diagonal about 2 * 12.5 pixels long, set at 45 plus
        // AngleV. Opening with it keeps only the bright diagonal stroke at the corner.
        HOperatorSet.GenRectangle2(out ho_Rectangle, hv_Size1 * 1.5, hv_Size1 * 1.5, ((new HTuple(45)) + hv_AngleV).TupleRad()
            , (hv_Size1 * 1.5) - 1, 0.01);
        ho_RegionOpening1.Dispose();
        // RegionOpening1 keeps the bright pixels that lie on diagonal strokes at least as long as
        // the element just built.
        HOperatorSet.Opening(ho_RegionBright, ho_Rectangle, out ho_RegionOpening1);
        ho_Region2.Dispose();
        // Bright pixels within about 15 pixels of the vertical line are used. Horizontal runs at
        // least 9 wide are kept, closed across 9 columns, and must span 19 columns to mark the
        // line end.
        HOperatorSet.DilationRectangle1(ho_LineV1, out ho_Region2, 31 * hv_Scale, 31 * hv_Scale);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionBright, ho_Region2, out ExpTmpOutVar_0);
            ho_Region2.Dispose();
            ho_Region2 = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            // Within the band near LineV1, horizontal runs under 9 columns are removed first.
            HOperatorSet.OpeningRectangle1(ho_Region2, out ExpTmpOutVar_0, 9, 1);
            ho_Region2.Dispose();
            ho_Region2 = ExpTmpOutVar_0;
        }
        ho_RegionOpening.Dispose();
        // RegionOpening is overwritten here. Its earlier 5x1-closed content was needed only to
        // build RegionOpening9.
        HOperatorSet.ClosingRectangle1(ho_Region2, out ho_RegionOpening, 9, 1);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.OpeningRectangle1(ho_RegionOpening, out ExpTmpOutVar_0, 19, 1);
            ho_RegionOpening.Dispose();
            ho_RegionOpening = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            // Region2 becomes the diagonal-stroke pixels that lie on those runs. They are added to
            // RegionCorners as confirmed end pixels.
            HOperatorSet.Intersection(ho_RegionOpening1, ho_Region2, out ExpTmpOutVar_0);
            ho_Region2.Dispose();
            ho_Region2 = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionCorners, ho_Region2, out ExpTmpOutVar_0);
            ho_RegionCorners.Dispose();
            ho_RegionCorners = ExpTmpOutVar_0;
        }
        ho_Region2.Dispose();
        // Near the horizontal line, the same test uses vertical runs at least 10 rows tall.
        HOperatorSet.DilationRectangle1(ho_LineH1, out ho_Region2, 31 * hv_Scale, 31 * hv_Scale);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionBright, ho_Region2, out ExpTmpOutVar_0);
            ho_Region2.Dispose();
            ho_Region2 = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.OpeningRectangle1(ho_Region2, out ExpTmpOutVar_0, 1, 21 * hv_Scale);
            ho_Region2.Dispose();
            ho_Region2 = ExpTmpOutVar_0;
        }
        ho_RegionIntersection3.Dispose();
        // Region2 now holds the vertical runs near LineH1 and keeps that content until the filled
        // line is tested against it after the candidate search.
        HOperatorSet.Intersection(ho_RegionOpening1, ho_Region2, out ho_RegionIntersection3);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionCorners, ho_RegionIntersection3, out ExpTmpOutVar_0);
            ho_RegionCorners.Dispose();
            ho_RegionCorners = ExpTmpOutVar_0;
        }
        ho_Rectangle.Dispose();
        // Closing with a short diagonal joins the corner stroke across one-pixel breaks. The
        // following opening with the Size1 diagonal removes strokes shorter than about 17 pixels.
        HOperatorSet.GenRectangle2(out ho_Rectangle, 2, 2, ((new HTuple(45)) + hv_AngleV).TupleRad()
            , 5, 0.01);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Closing(ho_RegionBright, ho_Rectangle, out ExpTmpOutVar_0);
            ho_RegionBright.Dispose();
            ho_RegionBright = ExpTmpOutVar_0;
        }
        ho_Rectangle.Dispose();
        HOperatorSet.GenRectangle2(out ho_Rectangle, hv_Size1, hv_Size1, ((new HTuple(45)) + hv_AngleV).TupleRad()
            , (2 * hv_Size1) - 1, 0.01);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Opening(ho_RegionBright, ho_Rectangle, out ExpTmpOutVar_0);
            ho_RegionBright.Dispose();
            ho_RegionBright = ExpTmpOutVar_0;
        }
        ho_Rectangle.Dispose();
        // The wider, 0.5 half-width Size2 closing merges stroke pieces before connection.
        // Components shorter than MinDiameter are then discarded.
        HOperatorSet.GenRectangle2(out ho_Rectangle, hv_Size2, hv_Size2, ((new HTuple(45)) + hv_AngleV).TupleRad()
            , (2 * hv_Size2) - 1, 0.5);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Closing(ho_RegionBright, ho_Rectangle, out ExpTmpOutVar_0);
            ho_RegionBright.Dispose();
            ho_RegionBright = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Connection(ho_RegionBright, out ExpTmpOutVar_0);
            ho_RegionBright.Dispose();
            ho_RegionBright = ExpTmpOutVar_0;
        }
        ho_SelectedRegions4.Dispose();
        // Candidates whose max diameter is under MinDiameter, 5.5 at this scale, are dropped
        // before sorting.
        HOperatorSet.SelectShape(ho_RegionBright, out ho_SelectedRegions4, "max_diameter",
            "and", hv_MinDiameter, 99999);
        {
            HObject ExpTmpOutVar_0;
            // This sort sets which candidate SelectObj(…, 1) takes below. Each corner uses its own
            // sort direction so that the candidate taken is the one nearest that corner.
            HOperatorSet.SortRegion(ho_SelectedRegions4, out ExpTmpOutVar_0, "first_point",
                "false", "column");
            ho_SelectedRegions4.Dispose();
            ho_SelectedRegions4 = ExpTmpOutVar_0;
        }
        ho_RegionBright.Dispose();
        // The candidates kept are those touching the line ends found so far, or the current end
        // runs in RegionOpening.
        HOperatorSet.SelectShapeProto(ho_SelectedRegions4, ho_RegionCorners, out ho_RegionBright,
            "overlaps_abs", 1, 999999);
        ho_SelectedRegions5.Dispose();
        HOperatorSet.SelectShapeProto(ho_SelectedRegions4, ho_RegionOpening, out ho_SelectedRegions5,
            "overlaps_abs", 1, 999999);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionBright, ho_SelectedRegions5, out ExpTmpOutVar_0);
            ho_RegionBright.Dispose();
            ho_RegionBright = ExpTmpOutVar_0;
        }
        // In the distance branch, candidates are cut to the disc around the corner overlap, and
        // Number becomes 0 when nothing remains. The other branch just counts the confirmed
        // candidates.
        if ((int)(new HTuple(hv_EndDistance.TupleLess(50))) != 0)
        {
            ho_RegionDilation12.Dispose();
            HOperatorSet.DilationCircle(ho_RegionIntersection1, out ho_RegionDilation12,
                hv_EndDistance + 13.5);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Intersection(ho_RegionBright, ho_RegionDilation12, out ExpTmpOutVar_0);
                ho_RegionBright.Dispose();
                ho_RegionBright = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Connection(ho_RegionBright, out ExpTmpOutVar_0);
                ho_RegionBright.Dispose();
                ho_RegionBright = ExpTmpOutVar_0;
            }
            HOperatorSet.AreaCenter(ho_RegionBright, out hv_Area5, out hv_Row7, out hv_Column7);
            if ((int)(new HTuple(hv_Area5.TupleGreater(0))) != 0)
            {
                HOperatorSet.CountObj(ho_RegionBright, out hv_Number);
            }
            else
            {
                hv_Number = 0;
            }
        }
        else
        {
            HOperatorSet.CountObj(ho_RegionBright, out hv_Number);
        }
        HOperatorSet.CountObj(ho_RegionBright, out hv_Number);
        ho_RegionLine1.Dispose();
        // RegionLine1 stays empty when neither a candidate nor a hull edge is found. The corner
        // then adds nothing to RegionCorners or to the final check.
        HOperatorSet.GenEmptyObj(out ho_RegionLine1);
        if ((int)(new HTuple(hv_Number.TupleGreater(0))) != 0)
        {
            ho_RegionEnd1.Dispose();
            HOperatorSet.SelectObj(ho_RegionBright, out ho_RegionEnd1, 1);
            ho_RegionLine1.Dispose();
            // The first candidate is passed to fill_region_line with 1301, and the result is the
            // corner's line region.
            fill_region_line(ho_RegionEnd1, out ho_RegionLine1, 1301);
        }
        else
        {
            // When no candidate is confirmed, the first candidate in sort order from
            // SelectedRegions4 is used instead, if there is one.
            HOperatorSet.CountObj(ho_SelectedRegions4, out hv_Number);
            if ((int)(new HTuple(hv_Number.TupleGreater(0))) != 0)
            {
                ho_RegionEnd1.Dispose();
                HOperatorSet.SelectObj(ho_SelectedRegions4, out ho_RegionEnd1, 1);
                ho_RegionLine1.Dispose();
                fill_region_line(ho_RegionEnd1, out ho_RegionLine1, 1301);
                ho_RegionDilation7.Dispose();
                // When only unconfirmed candidates exist, the end is limited to the part of the
                // line lying on the diagonal stroke, within 2.5 pixels.
                HOperatorSet.DilationCircle(ho_RegionLine1, out ho_RegionDilation7, 2.5);
                ho_RegionEnd1.Dispose();
                HOperatorSet.Intersection(ho_RegionDilation7, ho_RegionOpening1, out ho_RegionEnd1
                    );
            }
            else
            {
                ho_RegionTrans.Dispose();
                // When there are no candidates at all, the convex hull of the horizontal runs in
                // RegionOpening9 is the last source for an end.
                HOperatorSet.ShapeTrans(ho_RegionOpening9, out ho_RegionTrans, "convex");
                ho_RegionMoved.Dispose();
                // The convex hull shifted 4 columns and subtracted leaves one side edge. Shifting
                // by +4 or -4 picks the edge facing the corner.
                HOperatorSet.MoveRegion(ho_RegionTrans, out ho_RegionMoved, 0, 4);
                ho_RegionDifference4.Dispose();
                HOperatorSet.Difference(ho_RegionTrans, ho_RegionMoved, out ho_RegionDifference4
                    );
                ho_Rectangle.Dispose();
                HOperatorSet.GenRectangle2(out ho_Rectangle, hv_Size1 * 1.5, hv_Size1 * 1.5,
                    ((new HTuple(45)) + hv_AngleV).TupleRad(), (hv_Size1 * 1.5) - 1, 0.01);
                ho_RegionEnd1.Dispose();
                // Opening the hull edge with the diagonal keeps only the part of the edge that
                // lies along the corner diagonal. An empty result leaves RegionLine1 empty.
                HOperatorSet.Opening(ho_RegionDifference4, ho_Rectangle, out ho_RegionEnd1);
                HOperatorSet.AreaCenter(ho_RegionEnd1, out hv_Area6, out hv_Row8, out hv_Column8);
                if ((int)(new HTuple(hv_Area6.TupleGreater(0))) != 0)
                {
                    ho_RegionLine1.Dispose();
                    fill_region_line(ho_RegionEnd1, out ho_RegionLine1, 1301);
                }
            }
        }
        ho_RegionDilation2.Dispose();
        // The end region is kept only within 2.5 pixels of its fitted line.
        HOperatorSet.DilationCircle(ho_RegionLine1, out ho_RegionDilation2, 2.5);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionDilation2, ho_RegionEnd1, out ExpTmpOutVar_0);
            ho_RegionEnd1.Dispose();
            ho_RegionEnd1 = ExpTmpOutVar_0;
        }
        ho_RegionIntersection4.Dispose();
        // The parts of the filled line that lie on the end runs near LineV1, and below on the
        // vertical runs near LineH1, join RegionCorners for use by the later corners.
        HOperatorSet.Intersection(ho_RegionLine1, ho_RegionOpening, out ho_RegionIntersection4
            );
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionCorners, ho_RegionIntersection4, out ExpTmpOutVar_0);
            ho_RegionCorners.Dispose();
            ho_RegionCorners = ExpTmpOutVar_0;
        }
        ho_RegionIntersection3.Dispose();
        HOperatorSet.Intersection(ho_RegionLine1, ho_Region2, out ho_RegionIntersection3);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionCorners, ho_RegionIntersection3, out ExpTmpOutVar_0);
            ho_RegionCorners.Dispose();
            ho_RegionCorners = ExpTmpOutVar_0;
        }
        //----------------------------------------------------------------
        ho_RegionIntersection1.Dispose();
        // The second corner pairs the first vertical line with the last horizontal line. The
        // window, candidate and fallback steps repeat with the mirrored diagonal.
        HOperatorSet.Intersection(ho_LineV1, ho_LineH2, out ho_RegionIntersection1);
        HOperatorSet.AreaCenter(ho_RegionIntersection1, out hv_Area, out hv_Row, out hv_Column);
        ho_RectangleCorner.Dispose();
        HOperatorSet.GenRectangle2(out ho_RectangleCorner, hv_Row, hv_Column, hv_AngleV.TupleRad()
            , hv_Delta, hv_Delta);
        ho_RegionBright.Dispose();
        HOperatorSet.Intersection(ho_RectangleCorner, ho_RegionErosion, out ho_RegionBright);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_Region, ho_RegionBright, out ExpTmpOutVar_0);
            ho_RegionBright.Dispose();
            ho_RegionBright = ExpTmpOutVar_0;
        }
        ho_RegionOpening.Dispose();
        HOperatorSet.ClosingRectangle1(ho_RegionBright, out ho_RegionOpening, 5, 1);
        ho_RegionOpening9.Dispose();
        HOperatorSet.OpeningRectangle1(ho_RegionOpening, out ho_RegionOpening9, 45 * hv_Scale,
            1);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.DilationRectangle1(ho_RegionBright, out ExpTmpOutVar_0, 3, 1);
            ho_RegionBright.Dispose();
            ho_RegionBright = ExpTmpOutVar_0;
        }
        ho_Rectangle.Dispose();
        // This corner uses the mirrored diagonal, -(45 - AngleV), because it lies on the other
        // side of the frame.
        HOperatorSet.GenRectangle2(out ho_Rectangle, hv_Size1 * 1.5, hv_Size1 * 1.5, -(((new HTuple(45)) - hv_AngleV).TupleRad()
            ), (hv_Size1 * 1.5) - 1, 0.01);
        ho_RegionOpening1.Dispose();
        HOperatorSet.Opening(ho_RegionBright, ho_Rectangle, out ho_RegionOpening1);
        ho_Region2.Dispose();
        HOperatorSet.DilationRectangle1(ho_LineV1, out ho_Region2, 31 * hv_Scale, 31 * hv_Scale);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionBright, ho_Region2, out ExpTmpOutVar_0);
            ho_Region2.Dispose();
            ho_Region2 = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.OpeningRectangle1(ho_Region2, out ExpTmpOutVar_0, 9, 1);
            ho_Region2.Dispose();
            ho_Region2 = ExpTmpOutVar_0;
        }
        ho_RegionOpening.Dispose();
        HOperatorSet.ClosingRectangle1(ho_Region2, out ho_RegionOpening, 9, 1);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.OpeningRectangle1(ho_RegionOpening, out ExpTmpOutVar_0, 19, 1);
            ho_RegionOpening.Dispose();
            ho_RegionOpening = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionOpening1, ho_Region2, out ExpTmpOutVar_0);
            ho_Region2.Dispose();
            ho_Region2 = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionCorners, ho_Region2, out ExpTmpOutVar_0);
            ho_RegionCorners.Dispose();
            ho_RegionCorners = ExpTmpOutVar_0;
        }
        ho_Region2.Dispose();
        HOperatorSet.DilationRectangle1(ho_LineH2, out ho_Region2, 31 * hv_Scale, 31 * hv_Scale);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionBright, ho_Region2, out ExpTmpOutVar_0);
            ho_Region2.Dispose();
            ho_Region2 = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.OpeningRectangle1(ho_Region2, out ExpTmpOutVar_0, 1, 21 * hv_Scale);
            ho_Region2.Dispose();
            ho_Region2 = ExpTmpOutVar_0;
        }
        ho_RegionIntersection3.Dispose();
        HOperatorSet.Intersection(ho_RegionOpening1, ho_Region2, out ho_RegionIntersection3);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionCorners, ho_RegionIntersection3, out ExpTmpOutVar_0);
            ho_RegionCorners.Dispose();
            ho_RegionCorners = ExpTmpOutVar_0;
        }
        ho_Rectangle.Dispose();
        HOperatorSet.GenRectangle2(out ho_Rectangle, 2, 2, -(((new HTuple(45)) - hv_AngleV).TupleRad()
            ), 5, 0.01);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Closing(ho_RegionBright, ho_Rectangle, out ExpTmpOutVar_0);
            ho_RegionBright.Dispose();
            ho_RegionBright = ExpTmpOutVar_0;
        }
        ho_Rectangle.Dispose();
        HOperatorSet.GenRectangle2(out ho_Rectangle, hv_Size1, hv_Size1, -(((new HTuple(45)) - hv_AngleV).TupleRad()
            ), (2 * hv_Size1) - 1, 0.01);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Opening(ho_RegionBright, ho_Rectangle, out ExpTmpOutVar_0);
            ho_RegionBright.Dispose();
            ho_RegionBright = ExpTmpOutVar_0;
        }
        ho_Rectangle.Dispose();
        HOperatorSet.GenRectangle2(out ho_Rectangle, hv_Size2, hv_Size2, -(((new HTuple(45)) - hv_AngleV).TupleRad()
            ), (2 * hv_Size2) - 1, 0.5);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Closing(ho_RegionBright, ho_Rectangle, out ExpTmpOutVar_0);
            ho_RegionBright.Dispose();
            ho_RegionBright = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Connection(ho_RegionBright, out ExpTmpOutVar_0);
            ho_RegionBright.Dispose();
            ho_RegionBright = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.SelectShape(ho_RegionBright, out ExpTmpOutVar_0, "max_diameter",
                "and", hv_MinDiameter, 99999);
            ho_RegionBright.Dispose();
            ho_RegionBright = ExpTmpOutVar_0;
        }
        ho_SelectedRegions4.Dispose();
        // Here candidates are sorted by ascending first column, while the first corner sorts in
        // descending order. SelectObj with index 1 therefore takes the leftmost candidate here.
        HOperatorSet.SortRegion(ho_RegionBright, out ho_SelectedRegions4, "first_point",
            "true", "column");
        ho_RegionBright.Dispose();
        HOperatorSet.SelectShapeProto(ho_SelectedRegions4, ho_RegionCorners, out ho_RegionBright,
            "overlaps_abs", 1, 999999);
        ho_SelectedRegions5.Dispose();
        HOperatorSet.SelectShapeProto(ho_SelectedRegions4, ho_RegionOpening, out ho_SelectedRegions5,
            "overlaps_abs", 1, 999999);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionBright, ho_SelectedRegions5, out ExpTmpOutVar_0);
            ho_RegionBright.Dispose();
            ho_RegionBright = ExpTmpOutVar_0;
        }
        if ((int)(new HTuple(hv_EndDistance.TupleLess(30))) != 0)
        {
            ho_RegionDilation12.Dispose();
            HOperatorSet.DilationCircle(ho_RegionIntersection1, out ho_RegionDilation12,
                hv_EndDistance + 13.5);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Intersection(ho_RegionBright, ho_RegionDilation12, out ExpTmpOutVar_0);
                ho_RegionBright.Dispose();
                ho_RegionBright = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Connection(ho_RegionBright, out ExpTmpOutVar_0);
                ho_RegionBright.Dispose();
                ho_RegionBright = ExpTmpOutVar_0;
            }
            HOperatorSet.AreaCenter(ho_RegionBright, out hv_Area5, out hv_Row7, out hv_Column7);
            if ((int)(new HTuple(hv_Area5.TupleGreater(0))) != 0)
            {
                HOperatorSet.CountObj(ho_RegionBright, out hv_Number);
            }
            else
            {
                hv_Number = 0;
            }
        }
        else
        {
            HOperatorSet.CountObj(ho_RegionBright, out hv_Number);
        }
        ho_RegionLine2.Dispose();
        HOperatorSet.GenEmptyObj(out ho_RegionLine2);
        if ((int)(new HTuple(hv_Number.TupleGreater(0))) != 0)
        {
            ho_RegionEnd2.Dispose();
            HOperatorSet.SelectObj(ho_RegionBright, out ho_RegionEnd2, 1);
            ho_RegionLine2.Dispose();
            fill_region_line(ho_RegionEnd2, out ho_RegionLine2, 1301);
        }
        else
        {
            HOperatorSet.CountObj(ho_SelectedRegions4, out hv_Number);
            if ((int)(new HTuple(hv_Number.TupleGreater(0))) != 0)
            {
                ho_RegionEnd2.Dispose();
                HOperatorSet.SelectObj(ho_SelectedRegions4, out ho_RegionEnd2, 1);
                ho_RegionLine2.Dispose();
                fill_region_line(ho_RegionEnd2, out ho_RegionLine2, 1301);
                ho_RegionDilation7.Dispose();
                HOperatorSet.DilationCircle(ho_RegionLine2, out ho_RegionDilation7, 2.5);
                ho_RegionEnd2.Dispose();
                HOperatorSet.Intersection(ho_RegionDilation7, ho_RegionOpening1, out ho_RegionEnd2
                    );
            }
            else
            {
                ho_RegionTrans.Dispose();
                HOperatorSet.ShapeTrans(ho_RegionOpening9, out ho_RegionTrans, "convex");
                ho_RegionMoved.Dispose();
                // The hull is shifted 4 columns left here, where the first corner shifts it 4
                // right, so the opposite side edge remains.
                HOperatorSet.MoveRegion(ho_RegionTrans, out ho_RegionMoved, 0, -4);
                ho_RegionDifference4.Dispose();
                HOperatorSet.Difference(ho_RegionTrans, ho_RegionMoved, out ho_RegionDifference4
                    );
                ho_Rectangle.Dispose();
                HOperatorSet.GenRectangle2(out ho_Rectangle, hv_Size1 * 1.5, hv_Size1 * 1.5,
                    -(((new HTuple(45)) - hv_AngleV).TupleRad()), (hv_Size1 * 1.5) - 1, 0.01);
                ho_RegionEnd2.Dispose();
                HOperatorSet.Opening(ho_RegionDifference4, ho_Rectangle, out ho_RegionEnd2);
                HOperatorSet.AreaCenter(ho_RegionEnd2, out hv_Area6, out hv_Row8, out hv_Column8);
                if ((int)(new HTuple(hv_Area6.TupleGreater(0))) != 0)
                {
                    ho_RegionLine2.Dispose();
                    fill_region_line(ho_RegionEnd2, out ho_RegionLine2, 1301);
                }
            }
        }
        ho_RegionIntersection4.Dispose();
        HOperatorSet.Intersection(ho_RegionLine2, ho_RegionOpening, out ho_RegionIntersection4
            );
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionCorners, ho_RegionIntersection4, out ExpTmpOutVar_0);
            ho_RegionCorners.Dispose();
            ho_RegionCorners = ExpTmpOutVar_0;
        }
        ho_RegionIntersection3.Dispose();
        HOperatorSet.Intersection(ho_RegionLine2, ho_Region2, out ho_RegionIntersection3);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionCorners, ho_RegionIntersection3, out ExpTmpOutVar_0);
            ho_RegionCorners.Dispose();
            ho_RegionCorners = ExpTmpOutVar_0;
        }
        ho_RegionDilation2.Dispose();
        HOperatorSet.DilationCircle(ho_RegionLine2, out ho_RegionDilation2, 2.5);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionDilation2, ho_RegionEnd2, out ExpTmpOutVar_0);
            ho_RegionEnd2.Dispose();
            ho_RegionEnd2 = ExpTmpOutVar_0;
        }
        //----------------------------------------------------------------
        ho_RegionIntersection1.Dispose();
        // The four corner blocks differ only in the pair of lines they combine, the diagonal's
        // direction, the sort order and the hull shift. A change to one block normally has to be
        // repeated in the other three.
        HOperatorSet.Intersection(ho_LineV2, ho_LineH1, out ho_RegionIntersection1);
        HOperatorSet.AreaCenter(ho_RegionIntersection1, out hv_Area, out hv_Row, out hv_Column);
        ho_RectangleCorner.Dispose();
        HOperatorSet.GenRectangle2(out ho_RectangleCorner, hv_Row, hv_Column, hv_AngleV.TupleRad()
            , hv_Delta, hv_Delta);
        ho_RegionBright.Dispose();
        HOperatorSet.Intersection(ho_RectangleCorner, ho_RegionErosion, out ho_RegionBright);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_Region, ho_RegionBright, out ExpTmpOutVar_0);
            ho_RegionBright.Dispose();
            ho_RegionBright = ExpTmpOutVar_0;
        }
        ho_RegionOpening.Dispose();
        HOperatorSet.ClosingRectangle1(ho_RegionBright, out ho_RegionOpening, 5, 1);
        ho_RegionOpening9.Dispose();
        HOperatorSet.OpeningRectangle1(ho_RegionOpening, out ho_RegionOpening9, 45 * hv_Scale,
            1);
        // Unlike the first two corners, this block does not widen RegionBright by 3x1 before the
        // diagonal opening, and its Size2 closing element is 0.01 wide instead of 0.5.
        ho_Rectangle.Dispose();
        HOperatorSet.GenRectangle2(out ho_Rectangle, hv_Size1 * 1.5, hv_Size1 * 1.5, -(((new HTuple(45)) - hv_AngleV).TupleRad()
            ), (hv_Size1 * 1.5) - 1, 0.01);
        ho_RegionOpening1.Dispose();
        HOperatorSet.Opening(ho_RegionBright, ho_Rectangle, out ho_RegionOpening1);
        ho_Region2.Dispose();
        HOperatorSet.DilationRectangle1(ho_LineV2, out ho_Region2, 31 * hv_Scale, 31 * hv_Scale);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionBright, ho_Region2, out ExpTmpOutVar_0);
            ho_Region2.Dispose();
            ho_Region2 = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.OpeningRectangle1(ho_Region2, out ExpTmpOutVar_0, 9, 1);
            ho_Region2.Dispose();
            ho_Region2 = ExpTmpOutVar_0;
        }
        ho_RegionOpening.Dispose();
        HOperatorSet.ClosingRectangle1(ho_Region2, out ho_RegionOpening, 9, 1);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.OpeningRectangle1(ho_RegionOpening, out ExpTmpOutVar_0, 19, 1);
            ho_RegionOpening.Dispose();
            ho_RegionOpening = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionOpening1, ho_Region2, out ExpTmpOutVar_0);
            ho_Region2.Dispose();
            ho_Region2 = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionCorners, ho_Region2, out ExpTmpOutVar_0);
            ho_RegionCorners.Dispose();
            ho_RegionCorners = ExpTmpOutVar_0;
        }
        ho_Region2.Dispose();
        HOperatorSet.DilationRectangle1(ho_LineH1, out ho_Region2, 31 * hv_Scale, 31 * hv_Scale);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionBright, ho_Region2, out ExpTmpOutVar_0);
            ho_Region2.Dispose();
            ho_Region2 = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.OpeningRectangle1(ho_Region2, out ExpTmpOutVar_0, 1, 21 * hv_Scale);
            ho_Region2.Dispose();
            ho_Region2 = ExpTmpOutVar_0;
        }
        ho_RegionIntersection3.Dispose();
        HOperatorSet.Intersection(ho_RegionOpening1, ho_Region2, out ho_RegionIntersection3);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionCorners, ho_RegionIntersection3, out ExpTmpOutVar_0);
            ho_RegionCorners.Dispose();
            ho_RegionCorners = ExpTmpOutVar_0;
        }
        ho_Rectangle.Dispose();
        HOperatorSet.GenRectangle2(out ho_Rectangle, 2, 2, -(((new HTuple(45)) - hv_AngleV).TupleRad()
            ), 5, 0.01);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Closing(ho_RegionBright, ho_Rectangle, out ExpTmpOutVar_0);
            ho_RegionBright.Dispose();
            ho_RegionBright = ExpTmpOutVar_0;
        }
        ho_Rectangle.Dispose();
        HOperatorSet.GenRectangle2(out ho_Rectangle, hv_Size1, hv_Size1, -(((new HTuple(45)) - hv_AngleV).TupleRad()
            ), (2 * hv_Size1) - 1, 0.01);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Opening(ho_RegionBright, ho_Rectangle, out ExpTmpOutVar_0);
            ho_RegionBright.Dispose();
            ho_RegionBright = ExpTmpOutVar_0;
        }
        ho_Rectangle.Dispose();
        HOperatorSet.GenRectangle2(out ho_Rectangle, hv_Size2, hv_Size2, -(((new HTuple(45)) - hv_AngleV).TupleRad()
            ), (2 * hv_Size2) - 1, 0.01);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Closing(ho_RegionBright, ho_Rectangle, out ExpTmpOutVar_0);
            ho_RegionBright.Dispose();
            ho_RegionBright = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Connection(ho_RegionBright, out ExpTmpOutVar_0);
            ho_RegionBright.Dispose();
            ho_RegionBright = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.SelectShape(ho_RegionBright, out ExpTmpOutVar_0, "max_diameter",
                "and", hv_MinDiameter, 99999);
            ho_RegionBright.Dispose();
            ho_RegionBright = ExpTmpOutVar_0;
        }
        ho_SelectedRegions4.Dispose();
        // Descending column order, as at the first corner, makes SelectObj with index 1 take the
        // candidate with the largest first column.
        HOperatorSet.SortRegion(ho_RegionBright, out ho_SelectedRegions4, "first_point",
            "false", "column");
        ho_RegionBright.Dispose();
        HOperatorSet.SelectShapeProto(ho_SelectedRegions4, ho_RegionCorners, out ho_RegionBright,
            "overlaps_abs", 1, 999999);
        ho_SelectedRegions5.Dispose();
        HOperatorSet.SelectShapeProto(ho_SelectedRegions4, ho_RegionOpening, out ho_SelectedRegions5,
            "overlaps_abs", 1, 999999);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionBright, ho_SelectedRegions5, out ExpTmpOutVar_0);
            ho_RegionBright.Dispose();
            ho_RegionBright = ExpTmpOutVar_0;
        }
        if ((int)(new HTuple(hv_EndDistance.TupleLess(30))) != 0)
        {
            ho_RegionDilation12.Dispose();
            HOperatorSet.DilationCircle(ho_RegionIntersection1, out ho_RegionDilation12,
                hv_EndDistance + 13.5);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Intersection(ho_RegionBright, ho_RegionDilation12, out ExpTmpOutVar_0);
                ho_RegionBright.Dispose();
                ho_RegionBright = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Connection(ho_RegionBright, out ExpTmpOutVar_0);
                ho_RegionBright.Dispose();
                ho_RegionBright = ExpTmpOutVar_0;
            }
            HOperatorSet.AreaCenter(ho_RegionBright, out hv_Area5, out hv_Row7, out hv_Column7);
            if ((int)(new HTuple(hv_Area5.TupleGreater(0))) != 0)
            {
                HOperatorSet.CountObj(ho_RegionBright, out hv_Number);
            }
            else
            {
                hv_Number = 0;
            }
        }
        else
        {
            HOperatorSet.CountObj(ho_RegionBright, out hv_Number);
        }
        ho_RegionLine3.Dispose();
        HOperatorSet.GenEmptyObj(out ho_RegionLine3);
        if ((int)(new HTuple(hv_Number.TupleGreater(0))) != 0)
        {
            ho_RegionEnd3.Dispose();
            HOperatorSet.SelectObj(ho_RegionBright, out ho_RegionEnd3, 1);
            ho_RegionLine3.Dispose();
            fill_region_line(ho_RegionEnd3, out ho_RegionLine3, 1301);
        }
        else
        {
            HOperatorSet.CountObj(ho_SelectedRegions4, out hv_Number);
            if ((int)(new HTuple(hv_Number.TupleGreater(0))) != 0)
            {
                ho_RegionEnd3.Dispose();
                HOperatorSet.SelectObj(ho_SelectedRegions4, out ho_RegionEnd3, 1);
                ho_RegionLine3.Dispose();
                fill_region_line(ho_RegionEnd3, out ho_RegionLine3, 1301);
                ho_RegionDilation7.Dispose();
                HOperatorSet.DilationCircle(ho_RegionLine3, out ho_RegionDilation7, 2.5);
                ho_RegionEnd3.Dispose();
                HOperatorSet.Intersection(ho_RegionDilation7, ho_RegionOpening1, out ho_RegionEnd3
                    );
            }
            else
            {
                ho_RegionTrans.Dispose();
                HOperatorSet.ShapeTrans(ho_RegionOpening9, out ho_RegionTrans, "convex");
                ho_RegionMoved.Dispose();
                // The +4 shift keeps the same hull side as at the first corner.
                HOperatorSet.MoveRegion(ho_RegionTrans, out ho_RegionMoved, 0, 4);
                ho_RegionDifference4.Dispose();
                HOperatorSet.Difference(ho_RegionTrans, ho_RegionMoved, out ho_RegionDifference4
                    );
                ho_Rectangle.Dispose();
                HOperatorSet.GenRectangle2(out ho_Rectangle, hv_Size1 * 1.5, hv_Size1 * 1.5,
                    -(((new HTuple(45)) - hv_AngleV).TupleRad()), (hv_Size1 * 1.5) - 1, 0.01);
                ho_RegionEnd3.Dispose();
                HOperatorSet.Opening(ho_RegionDifference4, ho_Rectangle, out ho_RegionEnd3);
                HOperatorSet.AreaCenter(ho_RegionEnd3, out hv_Area6, out hv_Row8, out hv_Column8);
                if ((int)(new HTuple(hv_Area6.TupleGreater(0))) != 0)
                {
                    ho_RegionLine3.Dispose();
                    fill_region_line(ho_RegionEnd3, out ho_RegionLine3, 1301);
                }
            }
        }
        ho_RegionIntersection4.Dispose();
        HOperatorSet.Intersection(ho_RegionLine3, ho_RegionOpening, out ho_RegionIntersection4
            );
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionCorners, ho_RegionIntersection4, out ExpTmpOutVar_0);
            ho_RegionCorners.Dispose();
            ho_RegionCorners = ExpTmpOutVar_0;
        }
        ho_RegionIntersection3.Dispose();
        HOperatorSet.Intersection(ho_RegionLine3, ho_Region2, out ho_RegionIntersection3);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionCorners, ho_RegionIntersection3, out ExpTmpOutVar_0);
            ho_RegionCorners.Dispose();
            ho_RegionCorners = ExpTmpOutVar_0;
        }
        ho_RegionDilation2.Dispose();
        HOperatorSet.DilationCircle(ho_RegionLine3, out ho_RegionDilation2, 2.5);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionDilation2, ho_RegionEnd3, out ExpTmpOutVar_0);
            ho_RegionEnd3.Dispose();
            ho_RegionEnd3 = ExpTmpOutVar_0;
        }
        //----------------------------------------------------------------
        ho_RegionIntersection1.Dispose();
        // The fourth corner pairs the last vertical line with the last horizontal line. It uses
        // the +45 diagonal as the first corner does, and like the third corner it has no 3x1
        // widening.
        HOperatorSet.Intersection(ho_LineV2, ho_LineH2, out ho_RegionIntersection1);
        HOperatorSet.AreaCenter(ho_RegionIntersection1, out hv_Area, out hv_Row, out hv_Column);
        ho_RectangleCorner.Dispose();
        HOperatorSet.GenRectangle2(out ho_RectangleCorner, hv_Row, hv_Column, hv_AngleV.TupleRad()
            , hv_Delta, hv_Delta);
        ho_RegionBright.Dispose();
        HOperatorSet.Intersection(ho_RectangleCorner, ho_RegionErosion, out ho_RegionBright);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_Region, ho_RegionBright, out ExpTmpOutVar_0);
            ho_RegionBright.Dispose();
            ho_RegionBright = ExpTmpOutVar_0;
        }
        ho_RegionOpening.Dispose();
        HOperatorSet.ClosingRectangle1(ho_RegionBright, out ho_RegionOpening, 5, 1);
        ho_RegionOpening9.Dispose();
        HOperatorSet.OpeningRectangle1(ho_RegionOpening, out ho_RegionOpening9, 45 * hv_Scale,
            1);
        ho_Rectangle.Dispose();
        HOperatorSet.GenRectangle2(out ho_Rectangle, hv_Size1 * 1.5, hv_Size1 * 1.5, ((new HTuple(45)) + hv_AngleV).TupleRad()
            , (hv_Size1 * 1.5) - 1, 0.01);
        ho_RegionOpening1.Dispose();
        HOperatorSet.Opening(ho_RegionBright, ho_Rectangle, out ho_RegionOpening1);
        ho_Region2.Dispose();
        HOperatorSet.DilationRectangle1(ho_LineV2, out ho_Region2, 31 * hv_Scale, 31 * hv_Scale);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionBright, ho_Region2, out ExpTmpOutVar_0);
            ho_Region2.Dispose();
            ho_Region2 = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.OpeningRectangle1(ho_Region2, out ExpTmpOutVar_0, 9, 1);
            ho_Region2.Dispose();
            ho_Region2 = ExpTmpOutVar_0;
        }
        ho_RegionOpening.Dispose();
        HOperatorSet.ClosingRectangle1(ho_Region2, out ho_RegionOpening, 9, 1);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.OpeningRectangle1(ho_RegionOpening, out ExpTmpOutVar_0, 19, 1);
            ho_RegionOpening.Dispose();
            ho_RegionOpening = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionOpening1, ho_Region2, out ExpTmpOutVar_0);
            ho_Region2.Dispose();
            ho_Region2 = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionCorners, ho_Region2, out ExpTmpOutVar_0);
            ho_RegionCorners.Dispose();
            ho_RegionCorners = ExpTmpOutVar_0;
        }
        ho_Region2.Dispose();
        HOperatorSet.DilationRectangle1(ho_LineH2, out ho_Region2, 31 * hv_Scale, 31 * hv_Scale);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionBright, ho_Region2, out ExpTmpOutVar_0);
            ho_Region2.Dispose();
            ho_Region2 = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.OpeningRectangle1(ho_Region2, out ExpTmpOutVar_0, 1, 21 * hv_Scale);
            ho_Region2.Dispose();
            ho_Region2 = ExpTmpOutVar_0;
        }
        ho_RegionIntersection3.Dispose();
        HOperatorSet.Intersection(ho_RegionOpening1, ho_Region2, out ho_RegionIntersection3);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionCorners, ho_RegionIntersection3, out ExpTmpOutVar_0);
            ho_RegionCorners.Dispose();
            ho_RegionCorners = ExpTmpOutVar_0;
        }
        ho_Rectangle.Dispose();
        HOperatorSet.GenRectangle2(out ho_Rectangle, 2, 2, ((new HTuple(45)) + hv_AngleV).TupleRad()
            , 5, 0.01);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Closing(ho_RegionBright, ho_Rectangle, out ExpTmpOutVar_0);
            ho_RegionBright.Dispose();
            ho_RegionBright = ExpTmpOutVar_0;
        }
        ho_Rectangle.Dispose();
        HOperatorSet.GenRectangle2(out ho_Rectangle, hv_Size1, hv_Size1, ((new HTuple(45)) + hv_AngleV).TupleRad()
            , (2 * hv_Size1) - 1, 0.01);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Opening(ho_RegionBright, ho_Rectangle, out ExpTmpOutVar_0);
            ho_RegionBright.Dispose();
            ho_RegionBright = ExpTmpOutVar_0;
        }
        ho_Rectangle.Dispose();
        HOperatorSet.GenRectangle2(out ho_Rectangle, hv_Size2, hv_Size2, ((new HTuple(45)) + hv_AngleV).TupleRad()
            , (2 * hv_Size2) - 1, 0.01);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Closing(ho_RegionBright, ho_Rectangle, out ExpTmpOutVar_0);
            ho_RegionBright.Dispose();
            ho_RegionBright = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Connection(ho_RegionBright, out ExpTmpOutVar_0);
            ho_RegionBright.Dispose();
            ho_RegionBright = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.SelectShape(ho_RegionBright, out ExpTmpOutVar_0, "max_diameter",
                "and", hv_MinDiameter, 99999);
            ho_RegionBright.Dispose();
            ho_RegionBright = ExpTmpOutVar_0;
        }
        ho_SelectedRegions4.Dispose();
        // Ascending column order, as at the second corner, makes SelectObj with index 1 take the
        // leftmost candidate.
        HOperatorSet.SortRegion(ho_RegionBright, out ho_SelectedRegions4, "first_point",
            "true", "column");
        ho_RegionBright.Dispose();
        HOperatorSet.SelectShapeProto(ho_SelectedRegions4, ho_RegionCorners, out ho_RegionBright,
            "overlaps_abs", 1, 999999);
        ho_SelectedRegions5.Dispose();
        HOperatorSet.SelectShapeProto(ho_SelectedRegions4, ho_RegionOpening, out ho_SelectedRegions5,
            "overlaps_abs", 1, 999999);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionBright, ho_SelectedRegions5, out ExpTmpOutVar_0);
            ho_RegionBright.Dispose();
            ho_RegionBright = ExpTmpOutVar_0;
        }
        if ((int)(new HTuple(hv_EndDistance.TupleLess(30))) != 0)
        {
            ho_RegionDilation12.Dispose();
            HOperatorSet.DilationCircle(ho_RegionIntersection1, out ho_RegionDilation12,
                hv_EndDistance + 13.5);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Intersection(ho_RegionBright, ho_RegionDilation12, out ExpTmpOutVar_0);
                ho_RegionBright.Dispose();
                ho_RegionBright = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Connection(ho_RegionBright, out ExpTmpOutVar_0);
                ho_RegionBright.Dispose();
                ho_RegionBright = ExpTmpOutVar_0;
            }
            HOperatorSet.AreaCenter(ho_RegionBright, out hv_Area5, out hv_Row7, out hv_Column7);
            if ((int)(new HTuple(hv_Area5.TupleGreater(0))) != 0)
            {
                HOperatorSet.CountObj(ho_RegionBright, out hv_Number);
            }
            else
            {
                hv_Number = 0;
            }
        }
        else
        {
            HOperatorSet.CountObj(ho_RegionBright, out hv_Number);
        }
        ho_RegionLine4.Dispose();
        HOperatorSet.GenEmptyObj(out ho_RegionLine4);
        if ((int)(new HTuple(hv_Number.TupleGreater(0))) != 0)
        {
            ho_RegionEnd4.Dispose();
            HOperatorSet.SelectObj(ho_RegionBright, out ho_RegionEnd4, 1);
            ho_RegionLine4.Dispose();
            fill_region_line(ho_RegionEnd4, out ho_RegionLine4, 1301);
        }
        else
        {
            HOperatorSet.CountObj(ho_SelectedRegions4, out hv_Number);
            if ((int)(new HTuple(hv_Number.TupleGreater(0))) != 0)
            {
                ho_RegionEnd4.Dispose();
                HOperatorSet.SelectObj(ho_SelectedRegions4, out ho_RegionEnd4, 1);
                ho_RegionLine4.Dispose();
                fill_region_line(ho_RegionEnd4, out ho_RegionLine4, 1301);
                ho_RegionDilation7.Dispose();
                HOperatorSet.DilationCircle(ho_RegionLine4, out ho_RegionDilation7, 2.5);
                ho_RegionEnd4.Dispose();
                HOperatorSet.Intersection(ho_RegionDilation7, ho_RegionOpening1, out ho_RegionEnd4
                    );
            }
            else
            {
                ho_RegionTrans.Dispose();
                HOperatorSet.ShapeTrans(ho_RegionOpening9, out ho_RegionTrans, "convex");
                ho_RegionMoved.Dispose();
                // The -4 shift keeps the same hull side as at the second corner.
                HOperatorSet.MoveRegion(ho_RegionTrans, out ho_RegionMoved, 0, -4);
                ho_RegionDifference4.Dispose();
                HOperatorSet.Difference(ho_RegionTrans, ho_RegionMoved, out ho_RegionDifference4
                    );
                ho_Rectangle.Dispose();
                HOperatorSet.GenRectangle2(out ho_Rectangle, hv_Size1 * 1.5, hv_Size1 * 1.5,
                    ((new HTuple(45)) + hv_AngleV).TupleRad(), (hv_Size1 * 1.5) - 1, 0.01);
                ho_RegionEnd4.Dispose();
                HOperatorSet.Opening(ho_RegionDifference4, ho_Rectangle, out ho_RegionEnd4);
                HOperatorSet.AreaCenter(ho_RegionEnd4, out hv_Area6, out hv_Row8, out hv_Column8);
                if ((int)(new HTuple(hv_Area6.TupleGreater(0))) != 0)
                {
                    ho_RegionLine4.Dispose();
                    fill_region_line(ho_RegionEnd4, out ho_RegionLine4, 1301);
                }
            }
        }
        ho_RegionIntersection4.Dispose();
        HOperatorSet.Intersection(ho_RegionLine4, ho_RegionOpening, out ho_RegionIntersection4
            );
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionCorners, ho_RegionIntersection4, out ExpTmpOutVar_0);
            ho_RegionCorners.Dispose();
            ho_RegionCorners = ExpTmpOutVar_0;
        }
        ho_RegionIntersection3.Dispose();
        HOperatorSet.Intersection(ho_RegionLine4, ho_Region2, out ho_RegionIntersection3);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionCorners, ho_RegionIntersection3, out ExpTmpOutVar_0);
            ho_RegionCorners.Dispose();
            ho_RegionCorners = ExpTmpOutVar_0;
        }
        ho_RegionDilation2.Dispose();
        HOperatorSet.DilationCircle(ho_RegionLine4, out ho_RegionDilation2, 2.5);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_RegionDilation2, ho_RegionEnd4, out ExpTmpOutVar_0);
            ho_RegionEnd4.Dispose();
            ho_RegionEnd4 = ExpTmpOutVar_0;
        }
        //----------------------------------------------------------------
        ho_RegionFrame.Dispose();
        // The four fitted bands, each 20000 pixels long, cross one another and enclose the frame
        // interior that FillUp fills below.
        HOperatorSet.Union2(ho_LineV1, ho_LineV2, out ho_RegionFrame);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionFrame, ho_LineH1, out ExpTmpOutVar_0);
            ho_RegionFrame.Dispose();
            ho_RegionFrame = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionFrame, ho_LineH2, out ExpTmpOutVar_0);
            ho_RegionFrame.Dispose();
            ho_RegionFrame = ExpTmpOutVar_0;
        }
        ho_RegionFillUp.Dispose();
        // FillUp of the four fitted lines gives the frame's interior. Only the part of each corner
        // line inside that interior is checked.
        HOperatorSet.FillUp(ho_RegionFrame, out ho_RegionFillUp);
        ho_RegionIntersection5.Dispose();
        // Each corner line is cut to the filled frame, so only the parts running inside the frame
        // are tested.
        HOperatorSet.Intersection(ho_RegionFillUp, ho_RegionLine1, out ho_RegionIntersection5
            );
        ho_RegionIntersection6.Dispose();
        HOperatorSet.Intersection(ho_RegionFillUp, ho_RegionLine2, out ho_RegionIntersection6
            );
        ho_RegionIntersection7.Dispose();
        HOperatorSet.Intersection(ho_RegionFillUp, ho_RegionLine3, out ho_RegionIntersection7
            );
        ho_RegionIntersection8.Dispose();
        HOperatorSet.Intersection(ho_RegionFillUp, ho_RegionLine4, out ho_RegionIntersection8
            );
        ho_RegionUnion4.Dispose();
        HOperatorSet.Union2(ho_RegionIntersection5, ho_RegionIntersection6, out ho_RegionUnion4
            );
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionUnion4, ho_RegionIntersection7, out ExpTmpOutVar_0);
            ho_RegionUnion4.Dispose();
            ho_RegionUnion4 = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionUnion4, ho_RegionIntersection8, out ExpTmpOutVar_0);
            ho_RegionUnion4.Dispose();
            ho_RegionUnion4 = ExpTmpOutVar_0;
        }
        ho_RegionDilation13.Dispose();
        // Line pixels that have no bright residual within 11x3 are uncovered. Uncovered pieces
        // with a max diameter of at least 3 pixels are doubled to image scale and reported.
        HOperatorSet.DilationRectangle1(ho_Region, out ho_RegionDilation13, 11, 3);
        ho_RegionDifference7.Dispose();
        // RegionDifference7 holds the corner-line pixels that have no bright residual pixel within
        // 5 columns and 1 row.
        HOperatorSet.Difference(ho_RegionUnion4, ho_RegionDilation13, out ho_RegionDifference7
            );
        ho_ConnectedRegions6.Dispose();
        HOperatorSet.Connection(ho_RegionDifference7, out ho_ConnectedRegions6);
        ho_SelectedRegions6.Dispose();
        // A max diameter of at least 3 drops pieces that span fewer than 3 pixels.
        HOperatorSet.SelectShape(ho_ConnectedRegions6, out ho_SelectedRegions6, "max_diameter",
            "and", 3, 99999);
        ho_RegionDifference7.Dispose();
        HOperatorSet.Union1(ho_SelectedRegions6, out ho_RegionDifference7);
        {
            HObject ExpTmpOutVar_0;
            // The uncovered corner pixels are doubled so that they match the Image coordinates of
            // RegionDuanJing.
            HOperatorSet.ZoomRegion(ho_RegionDifference7, out ExpTmpOutVar_0, 2, 2);
            ho_RegionDifference7.Dispose();
            ho_RegionDifference7 = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionDuanJing, ho_RegionDifference7, out ExpTmpOutVar_0);
            ho_RegionDuanJing.Dispose();
            ho_RegionDuanJing = ExpTmpOutVar_0;
        }
        // o_DetectFlag holds one entry per parameter in the slice taken at the start.
        hv_o_DetectFlag = hv_DetectFlag.Clone();
        // Every local iconic object is released here. The output regions belong to the caller, who
        // must dispose them.
        ho_RegionV_COPY_INP_TMP.Dispose();
        ho_RegionDilation.Dispose();
        ho_RegionAffineTrans.Dispose();
        ho_RegionAffineTrans1.Dispose();
        ho_SelectedRegions.Dispose();
        ho_RegionDifference.Dispose();
        ho_ImageClosing.Dispose();
        ho_ImageOpening.Dispose();
        ho_ImageZoomed.Dispose();
        ho_ImageSub.Dispose();
        ho_ImageReduced.Dispose();
        ho_Region.Dispose();
        ho_RegionBright.Dispose();
        ho_RegionOpening.Dispose();
        ho_RegionOpening1.Dispose();
        ho_RegionDilation1.Dispose();
        ho_RegionErosion.Dispose();
        ho_RegionDifference1.Dispose();
        ho_RegionDilation2.Dispose();
        ho_RegionDifference2.Dispose();
        ho_RegionDilation3.Dispose();
        ho_ConnectedRegions.Dispose();
        ho_SelectedRegions1.Dispose();
        ho_Rectangle.Dispose();
        ho_RegionDilation4.Dispose();
        ho_RegionIntersection.Dispose();
        ho_ImageOpening1.Dispose();
        ho_RegionDilation5.Dispose();
        ho_RegionErosion1.Dispose();
        ho_RegionDifference3.Dispose();
        ho_ImageReduced1.Dispose();
        ho_ImageSub1.Dispose();
        ho_Region2.Dispose();
        ho_RegionClosing.Dispose();
        ho_RegionClipped.Dispose();
        ho_RegionDilation6.Dispose();
        ho_RegionUnion.Dispose();
        ho_RegionClosing1.Dispose();
        ho_RegionOpening2.Dispose();
        ho_ObjectSelected.Dispose();
        ho_ConnectedRegions1.Dispose();
        ho_SortedRegions.Dispose();
        ho_ObjectFirst.Dispose();
        ho_ObjectLast.Dispose();
        ho_RegionUnion1.Dispose();
        ho_RegionThreshold.Dispose();
        ho_RegionIntersection1.Dispose();
        ho_RegionDilation7.Dispose();
        ho_RegionDifference4.Dispose();
        ho_GrayImage1.Dispose();
        ho_RegionWhite.Dispose();
        ho_RegionZoom.Dispose();
        ho_RegionOpening3.Dispose();
        ho_RegionClosing2.Dispose();
        ho_RegionDark.Dispose();
        ho_RegionIntersection2.Dispose();
        ho_ConnectedRegions2.Dispose();
        ho_SelectedRegions2.Dispose();
        ho_RegionOpening4.Dispose();
        ho_RegionClosing3.Dispose();
        ho_RegionOpening5.Dispose();
        ho_RegionDark1.Dispose();
        ho_RegionOpening6.Dispose();
        ho_RegionClosing4.Dispose();
        ho_RegionDilation8.Dispose();
        ho_ConnectedRegions3.Dispose();
        ho_ConnectedRegions4.Dispose();
        ho_RegionDilation9.Dispose();
        ho_SelectedRegions3.Dispose();
        ho_RegionClosing5.Dispose();
        ho_RegionClosing6.Dispose();
        ho_RegionDifference5.Dispose();
        ho_ConnectedRegions5.Dispose();
        ho_RegionUnion2.Dispose();
        ho_RegionDilation10.Dispose();
        ho_RegionErosion2.Dispose();
        ho_RegionOpening7.Dispose();
        ho_RegionClosing7.Dispose();
        ho_RegionClosing8.Dispose();
        ho_RegionUnion3.Dispose();
        ho_RegionOpening8.Dispose();
        ho_RegionDifference6.Dispose();
        ho_RegionDilation11.Dispose();
        ho_LineVFirst.Dispose();
        ho_LineVLast.Dispose();
        ho_LineV1.Dispose();
        ho_LineV2.Dispose();
        ho_LineHFirst.Dispose();
        ho_LineHLast.Dispose();
        ho_LineH1.Dispose();
        ho_LineH2.Dispose();
        ho_ImageOpening2.Dispose();
        ho_ImageSub2.Dispose();
        ho_RegionCorners.Dispose();
        ho_RectangleCorner.Dispose();
        ho_RegionOpening9.Dispose();
        ho_RegionIntersection3.Dispose();
        ho_SelectedRegions4.Dispose();
        ho_SelectedRegions5.Dispose();
        ho_RegionDilation12.Dispose();
        ho_RegionLine1.Dispose();
        ho_RegionEnd1.Dispose();
        ho_RegionTrans.Dispose();
        ho_RegionMoved.Dispose();
        ho_RegionIntersection4.Dispose();
        ho_RegionLine2.Dispose();
        ho_RegionEnd2.Dispose();
        ho_RegionLine3.Dispose();
        ho_RegionEnd3.Dispose();
        ho_RegionLine4.Dispose();
        ho_RegionEnd4.Dispose();
        ho_RegionFrame.Dispose();
        ho_RegionFillUp.Dispose();
        ho_RegionIntersection5.Dispose();
        ho_RegionIntersection6.Dispose();
        ho_RegionIntersection7.Dispose();
        ho_RegionIntersection8.Dispose();
        ho_RegionUnion4.Dispose();
        ho_RegionDilation13.Dispose();
        ho_RegionDifference7.Dispose();
        ho_ConnectedRegions6.Dispose();
        ho_SelectedRegions6.Dispose();

        return;
    }
}

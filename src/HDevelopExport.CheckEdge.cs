/*
 * Hides the border and belt areas of a 5120-pixel square colour image and its grey twin by
 * painting them white, then finds the chip outline in the first channel and checks it for defects.
 * It measures the chip's geometry, runs the defect search, and returns regions plus tuples of
 * match coordinates, 13 shape values and detection flags. The image work is done by helpers such
 * as RemoveBelt, GetChipShape, CheckChip, CalLocData_COPY_1, GetChipShapeParam, GenStdCellRegion
 * and GetShapeDefeacts, called in that order, each feeding regions to the next. Three checks can
 * end the method early, leaving the outputs at their starting values.
 */
using HalconDotNet;
public partial class HDevelopExport
{
    /// <summary>
    /// Both ho_Image and ho_GrayImage are painted in place, so the caller sees the whitened band
    /// and belt pixels afterwards. The iconic outputs belong to the caller; only the locals are
    /// disposed here. hv_o_ChipShapeTupParam always has 13 elements. hv_o_DetectFlag has one zero
    /// per left point plus one per right point.
    /// </summary>
    public void CheckEdge(HObject ho_Image, HObject ho_GrayImage, out HObject ho_RegionV,
  out HObject ho_DiffRect, out HObject ho_DiffEdge, out HObject ho_RegionEdge,
  out HObject ho_RegionChip, HTuple hv_BeltPar, HTuple hv_EdgePar, HTuple hv_ChipPar,
  HTuple hv_MainPar, HTuple hv_i_ScalePar, HTuple hv_i_ScaleNum, out HTuple hv_o_MatchDataR,
  out HTuple hv_o_MatchDataC, out HTuple hv_o_ChipShapeTupParam, out HTuple hv_o_DetectFlag)
    {



        // Local iconic variables 

        HObject ho_Rectangle, ho_RectangleFull, ho_RectangleInner;
        HObject ho_BreakRegBand, ho_Image1, ho_Image2, ho_Image3;
        HObject ho_RegionCheck, ho_RemoveBelt, ho_RemoveHole, ho_RemovePoints;
        HObject ho_RegionDefect, ho_BreakRegR1, ho_BreakRegL, ho_BreakRegR3;
        HObject ho_BreakRegL3, ho_CellRegion, ho_CellRegionMid, ho_CellEdge;
        HObject ho_CellEdgeDil;

        // Local control variables 

        HTuple hv_BreakWidth = null, hv_SizeScale = null;
        HTuple hv_MinChip = null, hv_MinXYChp = null;
        HTuple hv_Angle1 = null, hv_Angle2 = null, hv_Angle3 = null, hv_Angle4 = null;
        HTuple hv_DistanceU = null, hv_DistanceL = null;
        HTuple hv_DistanceLeft = null, hv_DistanceRight = null;
        HTuple hv_DistanceM = null, hv_DistanceN = null;
        HTuple hv_ChipLength = null, hv_CenterLineY = null, hv_Phi = null;
        HTuple hv_LeftPoint = null, hv_RightPoint = null;
        HTuple hv_DefFlagL = null, hv_DefFlagR = null;
        HTuple hv_Area = null, hv_Row = null, hv_Column = null;
        HTuple hv_CenterLineYNew = null, hv_CenterLineYRef = null;
        HTuple hv_MidRow1 = null, hv_MidCol1 = null, hv_MidRow2 = null, hv_MidCol2 = null;
        HTuple hv_WidthL = null, hv_WidthR = null;
        HTuple hv_ColA = null, hv_ColB = null, hv_RowA = null, hv_RowB = null;
        HTuple hv_Angle = null;
        HTuple hv_Row1 = null, hv_Row2 = null, hv_Row3 = null, hv_Row4 = null;
        HTuple hv_Column1 = null, hv_Column2 = null, hv_Column3 = null, hv_Column4 = null;
        HTuple hv_EdgePos1 = null, hv_EdgePos2 = null, hv_EdgePos3 = null, hv_EdgePos4 = null;
        HTuple hv_Extra1 = null, hv_Extra2 = null, hv_Extra3 = null, hv_Extra4 = null;
        HTuple hv_Deg1 = null, hv_Deg2 = null, hv_Deg3 = null, hv_Deg4 = null;
        HTuple hv_StdGray = null, hv_StdCellResult = null, hv_DefThresh = null;
        // Works on a copy of hv_EdgePar, because element 60 is overwritten below and the caller's
        // tuple must stay unchanged.
        HTuple hv_EdgePar_COPY_INP_TMP = hv_EdgePar.Clone();

        // Initialize local and output iconic variables 
        HOperatorSet.GenEmptyObj(out ho_RegionV);
        HOperatorSet.GenEmptyObj(out ho_DiffRect);
        HOperatorSet.GenEmptyObj(out ho_DiffEdge);
        HOperatorSet.GenEmptyObj(out ho_RegionEdge);
        HOperatorSet.GenEmptyObj(out ho_RegionChip);
        HOperatorSet.GenEmptyObj(out ho_Rectangle);
        HOperatorSet.GenEmptyObj(out ho_RectangleFull);
        HOperatorSet.GenEmptyObj(out ho_RectangleInner);
        HOperatorSet.GenEmptyObj(out ho_BreakRegBand);
        HOperatorSet.GenEmptyObj(out ho_Image1);
        HOperatorSet.GenEmptyObj(out ho_Image2);
        HOperatorSet.GenEmptyObj(out ho_Image3);
        HOperatorSet.GenEmptyObj(out ho_RegionCheck);
        HOperatorSet.GenEmptyObj(out ho_RemoveBelt);
        HOperatorSet.GenEmptyObj(out ho_RemoveHole);
        HOperatorSet.GenEmptyObj(out ho_RemovePoints);
        HOperatorSet.GenEmptyObj(out ho_RegionDefect);
        HOperatorSet.GenEmptyObj(out ho_BreakRegR1);
        HOperatorSet.GenEmptyObj(out ho_BreakRegL);
        HOperatorSet.GenEmptyObj(out ho_BreakRegR3);
        HOperatorSet.GenEmptyObj(out ho_BreakRegL3);
        HOperatorSet.GenEmptyObj(out ho_CellRegion);
        HOperatorSet.GenEmptyObj(out ho_CellRegionMid);
        HOperatorSet.GenEmptyObj(out ho_CellEdge);
        HOperatorSet.GenEmptyObj(out ho_CellEdgeDil);



        //*****************************算法参数*****************************
        hv_BreakWidth = 100;
        ho_Rectangle.Dispose();
        HOperatorSet.GenRectangle1(out ho_Rectangle, 0, 0, hv_BreakWidth, 5120);
        HOperatorSet.OverpaintRegion(ho_Image, ho_Rectangle, new HTuple(255).TupleConcat(
            255).TupleConcat(255), "fill");
        ho_Rectangle.Dispose();
        // Paints the matching strip at the bottom, rows 5020 to 5120.
        HOperatorSet.GenRectangle1(out ho_Rectangle, 5120 - hv_BreakWidth, 0, 5120,
            5120);
        HOperatorSet.OverpaintRegion(ho_Image, ho_Rectangle, new HTuple(255).TupleConcat(
            255).TupleConcat(255), "fill");
        ho_RectangleFull.Dispose();
        HOperatorSet.GenRectangle1(out ho_RectangleFull, 0, 0, 5120, 5120);
        ho_RectangleInner.Dispose();
        // Eroding the full square by 200×200 takes about 100 pixels off each side. The difference
        // with the full square is then a frame about 100 pixels wide on all four edges, which is
        // painted white in both images.
        HOperatorSet.ErosionRectangle1(ho_RectangleFull, out ho_RectangleInner, hv_BreakWidth * 2,
            hv_BreakWidth * 2);
        ho_BreakRegBand.Dispose();
        HOperatorSet.Difference(ho_RectangleFull, ho_RectangleInner, out ho_BreakRegBand);
        HOperatorSet.OverpaintRegion(ho_Image, ho_BreakRegBand, new HTuple(255).TupleConcat(
            255).TupleConcat(255), "fill");
        // The grey image gets the same frame painted with a single value of 255, since it has only
        // one channel.
        HOperatorSet.OverpaintRegion(ho_GrayImage, ho_BreakRegBand, 255, "fill");
        //==============初始化各个标志=================
        //尺寸
        hv_SizeScale = 1.0;
        // MinChip and MinXYChp start at 1000 instead of 0, so a result from an early return holds
        // 1000 in these two slots.
        hv_MinChip = 1000.0;
        hv_MinXYChp = 1000.0;
        hv_Angle1 = 0.0;
        hv_Angle2 = 0.0;
        hv_Angle3 = 0.0;
        hv_Angle4 = 0.0;
        hv_DistanceU = 0.0;
        hv_DistanceL = 0.0;
        hv_DistanceLeft = 0.0;
        hv_DistanceRight = 0.0;
        hv_DistanceM = 0.0;
        hv_DistanceN = 0.0;
        hv_ChipLength = 0.0;
        hv_CenterLineY = 0.0;
        hv_Phi = 0.0;
        //==========芯片初始化=========
        hv_o_ChipShapeTupParam = new HTuple();
        hv_o_ChipShapeTupParam = hv_o_ChipShapeTupParam.TupleConcat(hv_DistanceU);
        hv_o_ChipShapeTupParam = hv_o_ChipShapeTupParam.TupleConcat(hv_DistanceLeft);
        hv_o_ChipShapeTupParam = hv_o_ChipShapeTupParam.TupleConcat(hv_DistanceL);
        hv_o_ChipShapeTupParam = hv_o_ChipShapeTupParam.TupleConcat(hv_DistanceRight);
        hv_o_ChipShapeTupParam = hv_o_ChipShapeTupParam.TupleConcat(hv_Angle1);
        hv_o_ChipShapeTupParam = hv_o_ChipShapeTupParam.TupleConcat(hv_Angle2);
        hv_o_ChipShapeTupParam = hv_o_ChipShapeTupParam.TupleConcat(hv_Angle3);
        hv_o_ChipShapeTupParam = hv_o_ChipShapeTupParam.TupleConcat(hv_Angle4);
        hv_o_ChipShapeTupParam = hv_o_ChipShapeTupParam.TupleConcat(hv_DistanceM);
        hv_o_ChipShapeTupParam = hv_o_ChipShapeTupParam.TupleConcat(hv_DistanceN);
        hv_o_ChipShapeTupParam = hv_o_ChipShapeTupParam.TupleConcat(hv_MinXYChp);
        hv_o_ChipShapeTupParam = hv_o_ChipShapeTupParam.TupleConcat(hv_MinChip);
        hv_o_ChipShapeTupParam = hv_o_ChipShapeTupParam.TupleConcat(hv_ChipLength);
        //--=====定义缺陷检测的标志======
        hv_o_MatchDataR = new HTuple();
        hv_o_MatchDataC = new HTuple();
        // Elements 7, 8 and 9 of hv_i_ScaleNum are start offsets into hv_i_ScalePar. For example,
        // offsets 10, 14 and 20 make LeftPoint the elements at indexes 10 to 13 and RightPoint the
        // elements at indexes 14 to 19.
        HOperatorSet.TupleSelectRange(hv_i_ScalePar, hv_i_ScaleNum.TupleSelect(7), hv_i_ScaleNum.TupleSelect(
            8) - 1, out hv_LeftPoint);
        HOperatorSet.TupleSelectRange(hv_i_ScalePar, hv_i_ScaleNum.TupleSelect(8), hv_i_ScaleNum.TupleSelect(
            9) - 1, out hv_RightPoint);
        // Creates one zero flag for each left point and for each right point. DetectFlag joins
        // them, so with 4 and 6 points it holds 10 zeros, left flags first.
        HOperatorSet.TupleGenConst(new HTuple(hv_LeftPoint.TupleLength()), 0, out hv_DefFlagL);
        HOperatorSet.TupleGenConst(new HTuple(hv_RightPoint.TupleLength()), 0, out hv_DefFlagR);
        hv_o_DetectFlag = new HTuple();
        hv_o_DetectFlag = hv_o_DetectFlag.TupleConcat(hv_DefFlagL);
        hv_o_DetectFlag = hv_o_DetectFlag.TupleConcat(hv_DefFlagR);
        ho_Image1.Dispose();
        ho_Image2.Dispose();
        ho_Image3.Dispose();
        // Splits the colour image into its three channels. Image1 drives thresholding and shape
        // finding, and Image3 goes to CheckChip.
        HOperatorSet.Decompose3(ho_Image, out ho_Image1, out ho_Image2, out ho_Image3);
        //去除烧结带
        ho_RegionCheck.Dispose();
        // Takes the pixels of the first channel with grey values from 0 to 200 as the area
        // RemoveBelt starts from. The white areas painted above (255) fall outside this range.
        HOperatorSet.Threshold(ho_Image1, out ho_RegionCheck, 0, 200);
        ho_RemoveBelt.Dispose();
        RemoveBelt(ho_RegionCheck, ho_Image, out ho_RemoveBelt, hv_BeltPar);
        HOperatorSet.OverpaintRegion(ho_Image, ho_RemoveBelt, new HTuple(255).TupleConcat(
            255).TupleConcat(255), "fill");
        // The belt area returned by RemoveBelt is painted white in both images, so later steps
        // treat it like background.
        HOperatorSet.OverpaintRegion(ho_GrayImage, ho_RemoveBelt, 255, "fill");
        //==========查找形状缺陷============
        if (hv_EdgePar_COPY_INP_TMP == null)
            hv_EdgePar_COPY_INP_TMP = new HTuple();
        // Element 60 of the edge parameters is forced to 140 whatever the caller passed.
        // GetChipShape then gets 140 + 50 = 190.
        hv_EdgePar_COPY_INP_TMP[60] = 140;
        ho_RemoveHole.Dispose();
        ho_RegionV.Dispose();
        ho_RegionEdge.Dispose();
        GetChipShape(ho_Image1, out ho_RemoveHole, out ho_RegionV, out ho_RegionEdge,
            hv_EdgePar_COPY_INP_TMP.TupleSelect(60) + 50);
        ho_DiffRect.Dispose();
        ho_RegionChip.Dispose();
        ho_RegionCheck.Dispose();
        // CheckChip writes a new RegionCheck. The old one from the threshold is disposed first, so
        // that object is not leaked.
        CheckChip(ho_RegionV, ho_Image3, ho_GrayImage, out ho_DiffRect, out ho_RegionChip,
            out ho_RegionCheck, hv_EdgePar_COPY_INP_TMP);
        HOperatorSet.AreaCenter(ho_RegionCheck, out hv_Area, out hv_Row, out hv_Column);
        // If the checked region covers fewer than 5 pixels, RegionV is replaced by an empty
        // region, the locals are freed, and the method returns. All the tuple outputs then keep
        // their initial values.
        if ((int)(new HTuple(hv_Area.TupleLess(5))) != 0)
        {
            ho_RegionV.Dispose();
            HOperatorSet.GenEmptyRegion(out ho_RegionV);
            ho_Rectangle.Dispose();
            ho_RectangleFull.Dispose();
            ho_RectangleInner.Dispose();
            ho_BreakRegBand.Dispose();
            ho_Image1.Dispose();
            ho_Image2.Dispose();
            ho_Image3.Dispose();
            ho_RegionCheck.Dispose();
            ho_RemoveBelt.Dispose();
            ho_RemoveHole.Dispose();
            ho_RemovePoints.Dispose();
            ho_RegionDefect.Dispose();
            ho_BreakRegR1.Dispose();
            ho_BreakRegL.Dispose();
            ho_BreakRegR3.Dispose();
            ho_BreakRegL3.Dispose();
            ho_CellRegion.Dispose();
            ho_CellRegionMid.Dispose();
            ho_CellEdge.Dispose();
            ho_CellEdgeDil.Dispose();

            return;
        }
        ho_RemovePoints.Dispose();
        // Points from GenRemovePoints are merged into DiffRect. The temporary variable lets the
        // old DiffRect be disposed only after the union has read it.
        GenRemovePoints(ho_RegionV, ho_Image, ho_Image1, out ho_RemovePoints, 0);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RemovePoints, ho_DiffRect, out ExpTmpOutVar_0);
            ho_DiffRect.Dispose();
            ho_DiffRect = ExpTmpOutVar_0;
        }
        //--==测量引脚偏差,形状偏差
        CalLocData_COPY_1(ho_RegionV, ho_GrayImage, out hv_CenterLineY, out hv_CenterLineYNew,
            out hv_MidRow1, out hv_MidCol1, out hv_CenterLineYRef, out hv_MidRow2, out hv_MidCol2,
            out hv_WidthL, out hv_WidthR, out hv_o_MatchDataR, out hv_o_MatchDataC);
        // If CalLocData_COPY_1 finds no match rows, the method returns here. Unlike the other
        // early exits, RegionV is left as GetChipShape produced it.
        if ((int)(new HTuple(new HTuple(hv_o_MatchDataR.TupleLength()).TupleLess(1))) != 0)
        {
            ho_Rectangle.Dispose();
            ho_RectangleFull.Dispose();
            ho_RectangleInner.Dispose();
            ho_BreakRegBand.Dispose();
            ho_Image1.Dispose();
            ho_Image2.Dispose();
            ho_Image3.Dispose();
            ho_RegionCheck.Dispose();
            ho_RemoveBelt.Dispose();
            ho_RemoveHole.Dispose();
            ho_RemovePoints.Dispose();
            ho_RegionDefect.Dispose();
            ho_BreakRegR1.Dispose();
            ho_BreakRegL.Dispose();
            ho_BreakRegR3.Dispose();
            ho_BreakRegL3.Dispose();
            ho_CellRegion.Dispose();
            ho_CellRegionMid.Dispose();
            ho_CellEdge.Dispose();
            ho_CellEdgeDil.Dispose();

            return;
        }
        ho_RegionCheck.Dispose();
        ho_RegionDefect.Dispose();
        ho_BreakRegR1.Dispose();
        ho_BreakRegL.Dispose();
        ho_BreakRegR3.Dispose();
        ho_BreakRegL3.Dispose();
        // Supplies the four corner rows and columns, four edge positions, four angles in radians,
        // the end points A and B, the chip length and the break regions. The geometry below and
        // GetShapeDefeacts both use these values.
        GetChipShapeParam(ho_RegionV, ho_GrayImage, out ho_RegionCheck, out ho_RegionDefect,
            out ho_BreakRegR1, out ho_BreakRegL, out ho_BreakRegR3, out ho_BreakRegL3,
            hv_CenterLineY, out hv_ColA, out hv_ColB, out hv_ChipLength, out hv_RowA,
            out hv_RowB, out hv_Angle1, out hv_Phi, out hv_Row1, out hv_EdgePos1, out hv_Row3,
            out hv_EdgePos2, out hv_Row2, out hv_EdgePos3, out hv_Row4, out hv_EdgePos4,
            out hv_Angle2, out hv_Extra1, out hv_Column1, out hv_Extra2, out hv_Column2,
            out hv_Angle3, out hv_Extra3, out hv_Column3, out hv_Extra4, out hv_Column4,
            out hv_Angle4);
        HOperatorSet.AreaCenter(ho_RegionCheck, out hv_Area, out hv_Row, out hv_Column);
        //--==主体缺陷
        if ((int)(new HTuple(hv_Area.TupleLess(5))) != 0)
        {
            ho_RegionV.Dispose();
            HOperatorSet.GenEmptyRegion(out ho_RegionV);
            ho_Rectangle.Dispose();
            ho_RectangleFull.Dispose();
            ho_RectangleInner.Dispose();
            ho_BreakRegBand.Dispose();
            ho_Image1.Dispose();
            ho_Image2.Dispose();
            ho_Image3.Dispose();
            ho_RegionCheck.Dispose();
            ho_RemoveBelt.Dispose();
            ho_RemoveHole.Dispose();
            ho_RemovePoints.Dispose();
            ho_RegionDefect.Dispose();
            ho_BreakRegR1.Dispose();
            ho_BreakRegL.Dispose();
            ho_BreakRegR3.Dispose();
            ho_BreakRegL3.Dispose();
            ho_CellRegion.Dispose();
            ho_CellRegionMid.Dispose();
            ho_CellEdge.Dispose();
            ho_CellEdgeDil.Dispose();

            return;
        }
        // TupleDeg turns the four radian angles into degrees before they are compared.
        HOperatorSet.TupleDeg(hv_Angle1, out hv_Deg1);
        HOperatorSet.TupleDeg(hv_Angle2, out hv_Deg2);
        HOperatorSet.TupleDeg(hv_Angle3, out hv_Deg3);
        HOperatorSet.TupleDeg(hv_Angle4, out hv_Deg4);
        // Angle1 to Angle4 now hold differences between pairs of angles in degrees, replacing the
        // raw radian values. For example, Deg1 = 0.5 and Deg3 = 90.2 give Angle1 = 89.7.
        hv_Angle1 = hv_Deg3 - hv_Deg1;
        hv_Angle2 = hv_Deg4 - hv_Deg1;
        hv_Angle3 = hv_Deg4 - hv_Deg2;
        hv_Angle4 = hv_Deg3 - hv_Deg2;
        //
        HOperatorSet.DistancePp(hv_Row1, hv_Column1, hv_Row2, hv_Column2, out hv_DistanceU);
        HOperatorSet.DistancePp(hv_Row3, hv_Column3, hv_Row4, hv_Column4, out hv_DistanceL);
        HOperatorSet.DistancePp(hv_Row1, hv_Column1, hv_Row3, hv_Column3, out hv_DistanceLeft);
        HOperatorSet.DistancePp(hv_Row2, hv_Column2, hv_Row4, hv_Column4, out hv_DistanceRight);
        HOperatorSet.DistancePp(hv_MidRow1, hv_MidCol1, hv_MidRow2, hv_MidCol2, out hv_DistanceM);
        HOperatorSet.DistancePp(hv_RowA, hv_ColA, hv_RowB, hv_ColB, out hv_DistanceN);
        // Half the gap between two measured values. CenterLineY 2510 and CenterLineYRef 2500 give
        // MinChip = 5. WidthL 300 and WidthR 290 give MinXYChp = 5.
        hv_MinChip = ((hv_CenterLineY - hv_CenterLineYRef)).TupleAbs() / 2;
        hv_MinXYChp = ((hv_WidthL - hv_WidthR)).TupleAbs() / 2;
        hv_CenterLineY = hv_CenterLineYNew.Clone();
        // Rebuilds the 13-value result in the same order as at initialisation, now holding the
        // measured values.
        hv_o_ChipShapeTupParam = new HTuple();
        hv_o_ChipShapeTupParam = hv_o_ChipShapeTupParam.TupleConcat(hv_DistanceU);
        hv_o_ChipShapeTupParam = hv_o_ChipShapeTupParam.TupleConcat(hv_DistanceLeft);
        hv_o_ChipShapeTupParam = hv_o_ChipShapeTupParam.TupleConcat(hv_DistanceL);
        hv_o_ChipShapeTupParam = hv_o_ChipShapeTupParam.TupleConcat(hv_DistanceRight);
        hv_o_ChipShapeTupParam = hv_o_ChipShapeTupParam.TupleConcat(hv_Angle1);
        hv_o_ChipShapeTupParam = hv_o_ChipShapeTupParam.TupleConcat(hv_Angle2);
        hv_o_ChipShapeTupParam = hv_o_ChipShapeTupParam.TupleConcat(hv_Angle3);
        hv_o_ChipShapeTupParam = hv_o_ChipShapeTupParam.TupleConcat(hv_Angle4);
        hv_o_ChipShapeTupParam = hv_o_ChipShapeTupParam.TupleConcat(hv_DistanceM);
        hv_o_ChipShapeTupParam = hv_o_ChipShapeTupParam.TupleConcat(hv_DistanceN);
        hv_o_ChipShapeTupParam = hv_o_ChipShapeTupParam.TupleConcat(hv_MinXYChp);
        hv_o_ChipShapeTupParam = hv_o_ChipShapeTupParam.TupleConcat(hv_MinChip);
        hv_o_ChipShapeTupParam = hv_o_ChipShapeTupParam.TupleConcat(hv_ChipLength);
        //===========缺陷检测==============
        hv_StdGray = 225;
        ho_CellRegion.Dispose();
        ho_CellRegionMid.Dispose();
        ho_CellEdge.Dispose();
        // Builds the cell region, its middle part and its edge, using a grey level of 225.
        GenStdCellRegion(ho_Image, ho_Image1, out ho_CellRegion, out ho_CellRegionMid,
            out ho_CellEdge, hv_StdGray, out hv_StdCellResult);
        ho_RegionDefect.Dispose();
        // MoveRegion by 0,0 makes separate copies. This lets RegionDefect be changed and disposed
        // without touching CellRegion, and lets DiffEdge, an output, outlive the disposal of
        // CellEdge.
        HOperatorSet.MoveRegion(ho_CellRegion, out ho_RegionDefect, 0, 0);
        ho_DiffEdge.Dispose();
        HOperatorSet.MoveRegion(ho_CellEdge, out ho_DiffEdge, 0, 0);
        hv_DefThresh = 246;
        ho_CellEdgeDil.Dispose();
        // The cell edge is widened by one pixel on each side with a 3×3 dilation, then cut out of
        // the defect region.
        HOperatorSet.DilationRectangle1(ho_DiffEdge, out ho_CellEdgeDil, 3, 3);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Difference(ho_RegionDefect, ho_CellEdgeDil, out ExpTmpOutVar_0);
            ho_RegionDefect.Dispose();
            ho_RegionDefect = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            // Opening with 5×5 removes the parts of the defect region narrower than 5 pixels. The
            // 3×3 dilation then regrows what is left by one pixel.
            HOperatorSet.OpeningRectangle1(ho_RegionDefect, out ExpTmpOutVar_0, 5, 5);
            ho_RegionDefect.Dispose();
            ho_RegionDefect = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.DilationRectangle1(ho_RegionDefect, out ExpTmpOutVar_0, 3, 3);
            ho_RegionDefect.Dispose();
            ho_RegionDefect = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0, ExpTmpOutVar_1, ExpTmpOutVar_2;
            // Returns new RegionV, RegionEdge and RegionChip, which replace the old ones after
            // those are disposed. The rows are passed in the order 1, 4, 2, 3 and the edge
            // positions in the order 1, 4, 3, 2.
            GetShapeDefeacts(ho_RegionDefect, ho_RemoveHole, ho_RegionEdge, ho_DiffRect,
                ho_BreakRegR1, ho_BreakRegL, ho_BreakRegR3, ho_BreakRegL3, ho_RegionV,
                ho_RegionChip, ho_Image1, ho_DiffEdge, ho_GrayImage, out ExpTmpOutVar_0,
                out ExpTmpOutVar_1, out ExpTmpOutVar_2, hv_EdgePar_COPY_INP_TMP, hv_DefThresh,
                hv_Row1, hv_Row4, hv_Row2, hv_Row3, hv_EdgePos1, hv_EdgePos4, hv_EdgePos3,
                hv_EdgePos2, hv_SizeScale);
            ho_RegionV.Dispose();
            ho_RegionV = ExpTmpOutVar_0;
            ho_RegionEdge.Dispose();
            ho_RegionEdge = ExpTmpOutVar_1;
            ho_RegionChip.Dispose();
            ho_RegionChip = ExpTmpOutVar_2;
        }
        // Rebuilt from DefFlagL and DefFlagR. Nothing in this method changes them, so the flags
        // are still all zero.
        hv_o_DetectFlag = new HTuple();
        hv_o_DetectFlag = hv_o_DetectFlag.TupleConcat(hv_DefFlagL);
        hv_o_DetectFlag = hv_o_DetectFlag.TupleConcat(hv_DefFlagR);
        // Frees every local iconic object before returning. The five iconic outputs are not
        // disposed here because the caller owns them.
        ho_Rectangle.Dispose();
        ho_RectangleFull.Dispose();
        ho_RectangleInner.Dispose();
        ho_BreakRegBand.Dispose();
        ho_Image1.Dispose();
        ho_Image2.Dispose();
        ho_Image3.Dispose();
        ho_RegionCheck.Dispose();
        ho_RemoveBelt.Dispose();
        ho_RemoveHole.Dispose();
        ho_RemovePoints.Dispose();
        ho_RegionDefect.Dispose();
        ho_BreakRegR1.Dispose();
        ho_BreakRegL.Dispose();
        ho_BreakRegR3.Dispose();
        ho_BreakRegL3.Dispose();
        ho_CellRegion.Dispose();
        ho_CellRegionMid.Dispose();
        ho_CellEdge.Dispose();
        ho_CellEdgeDil.Dispose();

        return;
    }
}

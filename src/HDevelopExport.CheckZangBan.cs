using HalconDotNet;

public partial class HDevelopExport
{
  // Stain, colour and scratch checks of Detection (6.脏块-油斑-色差-伤痕检测). All work is on the
  // half-scale grid of ImageGray2; only i_Image4 and DiffEdge come in at full resolution. The seven
  // outputs are each one region at full resolution (empty when nothing is found), in the order of
  // sensitivity blocks 0..6: 漏浆, 脏污, 色斑, 色差, 划痕, 卡点, 白点. o_ColorHSV holds the cell's mean
  // H, S, V and their deviations; o_DetectFlag holds one 0/1 flag per entry of those seven blocks.
  // Each class runs one sub-check driven by entry 0 of its block: a value at or below 0.001 turns
  // it off, otherwise it scales the class's base threshold (capped at 255). The per-class tuples
  // give the size limits at half scale: element 0 the minimum area (HuaHen: minimum length as
  // max_diameter), YouBanPar element 1 the maximum area of a colour spot.
  public void CheckZangBan(HObject ho_i_Image4, HObject ho_i_ImageGray2, HObject ho_i_RegionInter2, 
      HObject ho_i_RegionDiff2, HObject ho_i_RegionTransLineH, HObject ho_i_RegionTransLineV, 
      HObject ho_i_RegionTransV, HObject ho_i_RegionTransClip, HObject ho_DiffEdge, 
      out HObject ho_o_RegionLouJ, out HObject ho_o_RegionZangWu, out HObject ho_o_RegionYouBan, 
      out HObject ho_o_RegionSeCha, out HObject ho_o_RegionHuaHen, out HObject ho_o_RegionKaDian, 
      out HObject ho_o_RegionBaiDian, HTuple hv_MainPar, HTuple hv_LouJPar, HTuple hv_ZangWuPar, 
      HTuple hv_YouBanPar, HTuple hv_SeChaPar, HTuple hv_HuaHenPar, HTuple hv_KaDianPar, 
      HTuple hv_KaDianFaBaiPar, HTuple hv_i_ScalePar, HTuple hv_i_ScaleParNum, 
      out HTuple hv_o_ColorHSV, out HTuple hv_o_DetectFlag)
  {
    // Local iconic variables 
    HObject ho_RegionInner, ho_RegionZoom, ho_RegionPrint, ho_RegionBand;
    HObject ho_RegionCheck, ho_RegionClip, ho_RegionFree, ho_RegionOut;
    HObject ho_ImageInvert, ho_ImageNoLine, ho_ImageFlat, ho_ImageMean;
    HObject ho_ImageDark, ho_ImageBright, ho_ImageZoom, ho_ImageR, ho_ImageG;
    HObject ho_ImageB, ho_ImageH, ho_ImageS, ho_ImageV, ho_ImageHMean;
    HObject ho_ImageVMean, ho_ImageHDiff, ho_RegionSeCha, ho_Region, ho_Region1;

    // Local control variables 
    HTuple hv_Area = null, hv_Row = null, hv_Column = null, hv_Area1 = null;
    HTuple hv_MeanGray = null, hv_DevGray = null, hv_MeanH = null, hv_DevH = null;
    HTuple hv_MeanS = null, hv_DevS = null, hv_MeanV = null, hv_DevV = null;
    HTuple hv_i_Temp = null, hv_d_ChangeLouJ = null, hv_d_ChangeZangWu = null;
    HTuple hv_d_ChangeYouBan = null, hv_d_ChangeSeCha = null, hv_d_ChangeHuaHen = null;
    HTuple hv_d_ChangeKaDian = null, hv_d_ChangeBaiDian = null, hv_FlagLouJ = null;
    HTuple hv_FlagZangWu = null, hv_FlagYouBan = null, hv_FlagSeCha = null;
    HTuple hv_FlagHuaHen = null, hv_FlagKaDian = null, hv_FlagBaiDian = null;
    // Initialize local and output iconic variables 
    HOperatorSet.GenEmptyRegion(out ho_o_RegionLouJ);
    HOperatorSet.GenEmptyRegion(out ho_o_RegionZangWu);
    HOperatorSet.GenEmptyRegion(out ho_o_RegionYouBan);
    HOperatorSet.GenEmptyRegion(out ho_o_RegionSeCha);
    HOperatorSet.GenEmptyRegion(out ho_o_RegionHuaHen);
    HOperatorSet.GenEmptyRegion(out ho_o_RegionKaDian);
    HOperatorSet.GenEmptyRegion(out ho_o_RegionBaiDian);
    HOperatorSet.GenEmptyObj(out ho_RegionInner);
    HOperatorSet.GenEmptyObj(out ho_RegionZoom);
    HOperatorSet.GenEmptyObj(out ho_RegionPrint);
    HOperatorSet.GenEmptyObj(out ho_RegionBand);
    HOperatorSet.GenEmptyObj(out ho_RegionCheck);
    HOperatorSet.GenEmptyObj(out ho_RegionClip);
    HOperatorSet.GenEmptyObj(out ho_RegionFree);
    HOperatorSet.GenEmptyObj(out ho_RegionOut);
    HOperatorSet.GenEmptyObj(out ho_ImageInvert);
    HOperatorSet.GenEmptyObj(out ho_ImageNoLine);
    HOperatorSet.GenEmptyObj(out ho_ImageFlat);
    HOperatorSet.GenEmptyObj(out ho_ImageMean);
    HOperatorSet.GenEmptyObj(out ho_ImageDark);
    HOperatorSet.GenEmptyObj(out ho_ImageBright);
    HOperatorSet.GenEmptyObj(out ho_ImageZoom);
    HOperatorSet.GenEmptyObj(out ho_ImageR);
    HOperatorSet.GenEmptyObj(out ho_ImageG);
    HOperatorSet.GenEmptyObj(out ho_ImageB);
    HOperatorSet.GenEmptyObj(out ho_ImageH);
    HOperatorSet.GenEmptyObj(out ho_ImageS);
    HOperatorSet.GenEmptyObj(out ho_ImageV);
    HOperatorSet.GenEmptyObj(out ho_ImageHMean);
    HOperatorSet.GenEmptyObj(out ho_ImageVMean);
    HOperatorSet.GenEmptyObj(out ho_ImageHDiff);
    HOperatorSet.GenEmptyObj(out ho_RegionSeCha);
    HOperatorSet.GenEmptyObj(out ho_Region);
    HOperatorSet.GenEmptyObj(out ho_Region1);

    // Blocks 0..6 of the sensitivity list, one per output class, and one zero flag per entry.
    HOperatorSet.TupleSelectRange(hv_i_ScalePar, 0, hv_i_ScaleParNum.TupleSelect(0) - 1, out hv_d_ChangeLouJ);
    HOperatorSet.TupleSelectRange(hv_i_ScalePar, hv_i_ScaleParNum.TupleSelect(0), hv_i_ScaleParNum.TupleSelect(1) - 1, out hv_d_ChangeZangWu);
    HOperatorSet.TupleSelectRange(hv_i_ScalePar, hv_i_ScaleParNum.TupleSelect(1), hv_i_ScaleParNum.TupleSelect(2) - 1, out hv_d_ChangeYouBan);
    HOperatorSet.TupleSelectRange(hv_i_ScalePar, hv_i_ScaleParNum.TupleSelect(2), hv_i_ScaleParNum.TupleSelect(3) - 1, out hv_d_ChangeSeCha);
    HOperatorSet.TupleSelectRange(hv_i_ScalePar, hv_i_ScaleParNum.TupleSelect(3), hv_i_ScaleParNum.TupleSelect(4) - 1, out hv_d_ChangeHuaHen);
    HOperatorSet.TupleSelectRange(hv_i_ScalePar, hv_i_ScaleParNum.TupleSelect(4), hv_i_ScaleParNum.TupleSelect(5) - 1, out hv_d_ChangeKaDian);
    HOperatorSet.TupleSelectRange(hv_i_ScalePar, hv_i_ScaleParNum.TupleSelect(5), hv_i_ScaleParNum.TupleSelect(6) - 1, out hv_d_ChangeBaiDian);
    HOperatorSet.TupleGenConst(new HTuple(hv_d_ChangeLouJ.TupleLength()), 0, out hv_FlagLouJ);
    HOperatorSet.TupleGenConst(new HTuple(hv_d_ChangeZangWu.TupleLength()), 0, out hv_FlagZangWu);
    HOperatorSet.TupleGenConst(new HTuple(hv_d_ChangeYouBan.TupleLength()), 0, out hv_FlagYouBan);
    HOperatorSet.TupleGenConst(new HTuple(hv_d_ChangeSeCha.TupleLength()), 0, out hv_FlagSeCha);
    HOperatorSet.TupleGenConst(new HTuple(hv_d_ChangeHuaHen.TupleLength()), 0, out hv_FlagHuaHen);
    HOperatorSet.TupleGenConst(new HTuple(hv_d_ChangeKaDian.TupleLength()), 0, out hv_FlagKaDian);
    HOperatorSet.TupleGenConst(new HTuple(hv_d_ChangeBaiDian.TupleLength()), 0, out hv_FlagBaiDian);

    //检测区域
    // Inspected area: the cell eroded by 31 (the edge band belongs to CheckEdge), without the
    // exclusion zone DiffRect and without the corner cut-off DiffEdge, which comes in at full
    // resolution and is halved first.
    ho_RegionInner.Dispose();
    HOperatorSet.ErosionRectangle1(ho_i_RegionInter2, out ho_RegionInner, 31, 31);
    {
    HObject ExpTmpOutVar_0;
    HOperatorSet.Difference(ho_RegionInner, ho_i_RegionDiff2, out ExpTmpOutVar_0);
    ho_RegionInner.Dispose();
    ho_RegionInner = ExpTmpOutVar_0;
    }
    ho_RegionZoom.Dispose();
    HOperatorSet.ZoomRegion(ho_DiffEdge, out ho_RegionZoom, 0.5, 0.5);
    {
    HObject ExpTmpOutVar_0;
    HOperatorSet.DilationRectangle1(ho_RegionZoom, out ExpTmpOutVar_0, 11, 11);
    ho_RegionZoom.Dispose();
    ho_RegionZoom = ExpTmpOutVar_0;
    }
    {
    HObject ExpTmpOutVar_0;
    HOperatorSet.Difference(ho_RegionInner, ho_RegionZoom, out ExpTmpOutVar_0);
    ho_RegionInner.Dispose();
    ho_RegionInner = ExpTmpOutVar_0;
    }
    // The print (the same union Detection subtracts), widened by 5x5. RegionBand is the 1-pixel
    // ring around it: a blob overlapping it touches a line.
    ho_RegionPrint.Dispose();
    HOperatorSet.Union2(ho_i_RegionTransLineH, ho_i_RegionTransLineV, out ho_RegionPrint);
    {
    HObject ExpTmpOutVar_0;
    HOperatorSet.Union2(ho_i_RegionTransV, ho_RegionPrint, out ExpTmpOutVar_0);
    ho_RegionPrint.Dispose();
    ho_RegionPrint = ExpTmpOutVar_0;
    }
    {
    HObject ExpTmpOutVar_0;
    HOperatorSet.DilationRectangle1(ho_RegionPrint, out ExpTmpOutVar_0, 5, 5);
    ho_RegionPrint.Dispose();
    ho_RegionPrint = ExpTmpOutVar_0;
    }
    ho_RegionBand.Dispose();
    HOperatorSet.DilationRectangle1(ho_RegionPrint, out ho_RegionBand, 3, 3);
    ho_RegionCheck.Dispose();
    HOperatorSet.Difference(ho_RegionInner, ho_RegionPrint, out ho_RegionCheck);
    // The clip areas, widened by 11x11, inside the cell and outside print and DiffRect, are where
    // 卡点 is looked for; 脏污 and 色斑 look everywhere else (RegionFree).
    ho_RegionClip.Dispose();
    HOperatorSet.Union1(ho_i_RegionTransClip, out ho_RegionClip);
    {
    HObject ExpTmpOutVar_0;
    HOperatorSet.DilationRectangle1(ho_RegionClip, out ExpTmpOutVar_0, 11, 11);
    ho_RegionClip.Dispose();
    ho_RegionClip = ExpTmpOutVar_0;
    }
    {
    HObject ExpTmpOutVar_0;
    HOperatorSet.Intersection(ho_RegionClip, ho_i_RegionInter2, out ExpTmpOutVar_0);
    ho_RegionClip.Dispose();
    ho_RegionClip = ExpTmpOutVar_0;
    }
    {
    HObject ExpTmpOutVar_0;
    HOperatorSet.Difference(ho_RegionClip, ho_i_RegionDiff2, out ExpTmpOutVar_0);
    ho_RegionClip.Dispose();
    ho_RegionClip = ExpTmpOutVar_0;
    }
    {
    HObject ExpTmpOutVar_0;
    HOperatorSet.Difference(ho_RegionClip, ho_RegionPrint, out ExpTmpOutVar_0);
    ho_RegionClip.Dispose();
    ho_RegionClip = ExpTmpOutVar_0;
    }
    ho_RegionFree.Dispose();
    HOperatorSet.Difference(ho_RegionCheck, ho_RegionClip, out ho_RegionFree);

    //去栅线灰度图
    // Print-free gray image: Create_NoLine_S fills the (inverted, so dark) lines from their
    // surroundings. It needs at least one line of each kind; otherwise the gray image is used as
    // it is and only the print mask keeps the lines out.
    ho_ImageInvert.Dispose();
    HOperatorSet.ScaleImage(ho_i_ImageGray2, out ho_ImageInvert, -1, 255);
    ho_Region.Dispose();
    HOperatorSet.Union1(ho_i_RegionTransLineH, out ho_Region);
    HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_Row, out hv_Column);
    ho_Region1.Dispose();
    HOperatorSet.Union1(ho_i_RegionTransLineV, out ho_Region1);
    HOperatorSet.AreaCenter(ho_Region1, out hv_Area1, out hv_Row, out hv_Column);
    ho_ImageFlat.Dispose();
    if ((int)((new HTuple(hv_Area.TupleGreater(0))).TupleAnd(new HTuple(hv_Area1.TupleGreater(
        0)))) != 0)
    {
      ho_ImageNoLine.Dispose();
      Create_NoLine_S(ho_ImageInvert, ho_i_RegionTransLineV, ho_i_RegionTransLineH, ho_i_RegionTransV, 
          ho_i_RegionInter2, out ho_ImageNoLine, hv_MainPar);
      HOperatorSet.ScaleImage(ho_ImageNoLine, out ho_ImageFlat, -1, 255);
    }
    else
    {
      HOperatorSet.CopyImage(ho_i_ImageGray2, out ho_ImageFlat);
    }
    // Outside the inspected area the image gets the area's mean, so the white border band does
    // not lift the local mean; ImageDark and ImageBright are the deviations from a 51x51 mean.
    HOperatorSet.Intensity(ho_RegionInner, ho_ImageFlat, out hv_MeanGray, out hv_DevGray);
    ho_RegionOut.Dispose();
    HOperatorSet.Difference(ho_ImageFlat, ho_RegionInner, out ho_RegionOut);
    HOperatorSet.OverpaintRegion(ho_ImageFlat, ho_RegionOut, hv_MeanGray, "fill");
    ho_ImageMean.Dispose();
    HOperatorSet.MeanImage(ho_ImageFlat, out ho_ImageMean, 51, 51);
    ho_ImageDark.Dispose();
    HOperatorSet.SubImage(ho_ImageMean, ho_ImageFlat, out ho_ImageDark, 1, 0);
    ho_ImageBright.Dispose();
    HOperatorSet.SubImage(ho_ImageFlat, ho_ImageMean, out ho_ImageBright, 1, 0);

    //颜色
    // Colour at half scale. The cell's mean H, S, V are taken off the print; H and V are then
    // filled with those means outside that area and smoothed by 101x101. ImageHDiff is the hue
    // against its local mean, centred at 128 (a blue cell's hue is far from the 0/255 wrap).
    ho_ImageZoom.Dispose();
    HOperatorSet.ZoomImageFactor(ho_i_Image4, out ho_ImageZoom, 0.5, 0.5, "constant");
    ho_ImageR.Dispose(); ho_ImageG.Dispose(); ho_ImageB.Dispose();
    HOperatorSet.Decompose3(ho_ImageZoom, out ho_ImageR, out ho_ImageG, out ho_ImageB);
    ho_ImageH.Dispose(); ho_ImageS.Dispose(); ho_ImageV.Dispose();
    HOperatorSet.TransFromRgb(ho_ImageR, ho_ImageG, ho_ImageB, out ho_ImageH, out ho_ImageS, 
        out ho_ImageV, "hsv");
    HOperatorSet.Intensity(ho_RegionCheck, ho_ImageH, out hv_MeanH, out hv_DevH);
    HOperatorSet.Intensity(ho_RegionCheck, ho_ImageS, out hv_MeanS, out hv_DevS);
    HOperatorSet.Intensity(ho_RegionCheck, ho_ImageV, out hv_MeanV, out hv_DevV);
    hv_o_ColorHSV = new HTuple();
    hv_o_ColorHSV = hv_o_ColorHSV.TupleConcat(hv_MeanH).TupleConcat(hv_MeanS).TupleConcat(hv_MeanV);
    hv_o_ColorHSV = hv_o_ColorHSV.TupleConcat(hv_DevH).TupleConcat(hv_DevS).TupleConcat(hv_DevV);
    ho_RegionOut.Dispose();
    HOperatorSet.Difference(ho_ImageH, ho_RegionCheck, out ho_RegionOut);
    HOperatorSet.OverpaintRegion(ho_ImageH, ho_RegionOut, hv_MeanH, "fill");
    HOperatorSet.OverpaintRegion(ho_ImageV, ho_RegionOut, hv_MeanV, "fill");
    ho_ImageHMean.Dispose();
    HOperatorSet.MeanImage(ho_ImageH, out ho_ImageHMean, 101, 101);
    ho_ImageVMean.Dispose();
    HOperatorSet.MeanImage(ho_ImageV, out ho_ImageVMean, 101, 101);
    ho_ImageHDiff.Dispose();
    HOperatorSet.SubImage(ho_ImageH, ho_ImageHMean, out ho_ImageHDiff, 1, 128);

    //漏浆
    // Bright paste beside a line: bright blobs that touch the print.
    hv_i_Temp = hv_d_ChangeLouJ.TupleSelect(0);
    if ((int)(new HTuple(hv_i_Temp.TupleGreater(0.001))) != 0)
    {
      ho_Region.Dispose();
      HOperatorSet.Threshold(ho_ImageBright, out ho_Region, (35 * hv_i_Temp).TupleMin2(255), 255);
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Intersection(ho_Region, ho_RegionCheck, out ExpTmpOutVar_0);
      ho_Region.Dispose();
      ho_Region = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.OpeningRectangle1(ho_Region, out ExpTmpOutVar_0, 2, 2);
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
      HOperatorSet.SelectShapeProto(ho_Region, ho_RegionBand, out ExpTmpOutVar_0, "overlaps_abs", 
          1, 99999999);
      ho_Region.Dispose();
      ho_Region = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.SelectShape(ho_Region, out ExpTmpOutVar_0, "area", "and", hv_LouJPar.TupleSelect(
          0), 99999999);
      ho_Region.Dispose();
      ho_Region = ExpTmpOutVar_0;
      }
      ho_Region1.Dispose();
      HOperatorSet.Union1(ho_Region, out ho_Region1);
      ho_o_RegionLouJ.Dispose();
      HOperatorSet.ZoomRegion(ho_Region1, out ho_o_RegionLouJ, 2, 2);
      HOperatorSet.AreaCenter(ho_o_RegionLouJ, out hv_Area, out hv_Row, out hv_Column);
      if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
      {
        hv_FlagLouJ[0] = 1;
      }
    }

    //脏污
    // Dark stains off the print and the clip areas, at least 5x5 (10x10 at full resolution).
    hv_i_Temp = hv_d_ChangeZangWu.TupleSelect(0);
    if ((int)(new HTuple(hv_i_Temp.TupleGreater(0.001))) != 0)
    {
      ho_Region.Dispose();
      HOperatorSet.Threshold(ho_ImageDark, out ho_Region, (25 * hv_i_Temp).TupleMin2(255), 255);
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Intersection(ho_Region, ho_RegionFree, out ExpTmpOutVar_0);
      ho_Region.Dispose();
      ho_Region = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.OpeningRectangle1(ho_Region, out ExpTmpOutVar_0, 5, 5);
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
      HOperatorSet.SelectShape(ho_Region, out ExpTmpOutVar_0, "area", "and", hv_ZangWuPar.TupleSelect(
          0), 99999999);
      ho_Region.Dispose();
      ho_Region = ExpTmpOutVar_0;
      }
      ho_Region1.Dispose();
      HOperatorSet.Union1(ho_Region, out ho_Region1);
      ho_o_RegionZangWu.Dispose();
      HOperatorSet.ZoomRegion(ho_Region1, out ho_o_RegionZangWu, 2, 2);
      HOperatorSet.AreaCenter(ho_o_RegionZangWu, out hv_Area, out hv_Row, out hv_Column);
      if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
      {
        hv_FlagZangWu[0] = 1;
      }
    }

    //色差
    // A large-area deviation of the smoothed hue (15) or brightness (25, 暗片) from the cell's mean.
    // Only the deviating part is reported, so Ronghe does not let it swallow the other classes.
    // RegionSeCha, the result widened by the smoothing window, keeps its rim out of 色斑.
    hv_i_Temp = hv_d_ChangeSeCha.TupleSelect(0);
    if ((int)(new HTuple(hv_i_Temp.TupleGreater(0.001))) != 0)
    {
      ho_Region.Dispose();
      HOperatorSet.Threshold(ho_ImageHMean, out ho_Region, 0, hv_MeanH - (15 * hv_i_Temp));
      ho_Region1.Dispose();
      HOperatorSet.Threshold(ho_ImageHMean, out ho_Region1, hv_MeanH + (15 * hv_i_Temp), 255);
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Union2(ho_Region, ho_Region1, out ExpTmpOutVar_0);
      ho_Region.Dispose();
      ho_Region = ExpTmpOutVar_0;
      }
      ho_Region1.Dispose();
      HOperatorSet.Threshold(ho_ImageVMean, out ho_Region1, 0, hv_MeanV - (25 * hv_i_Temp));
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Union2(ho_Region, ho_Region1, out ExpTmpOutVar_0);
      ho_Region.Dispose();
      ho_Region = ExpTmpOutVar_0;
      }
      ho_Region1.Dispose();
      HOperatorSet.Threshold(ho_ImageVMean, out ho_Region1, hv_MeanV + (25 * hv_i_Temp), 255);
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Union2(ho_Region, ho_Region1, out ExpTmpOutVar_0);
      ho_Region.Dispose();
      ho_Region = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Intersection(ho_Region, ho_RegionInner, out ExpTmpOutVar_0);
      ho_Region.Dispose();
      ho_Region = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.OpeningRectangle1(ho_Region, out ExpTmpOutVar_0, 15, 15);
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
      HOperatorSet.SelectShape(ho_Region, out ExpTmpOutVar_0, "area", "and", hv_SeChaPar.TupleSelect(
          0), 99999999);
      ho_Region.Dispose();
      ho_Region = ExpTmpOutVar_0;
      }
      ho_Region1.Dispose();
      HOperatorSet.Union1(ho_Region, out ho_Region1);
      ho_o_RegionSeCha.Dispose();
      HOperatorSet.ZoomRegion(ho_Region1, out ho_o_RegionSeCha, 2, 2);
      ho_RegionSeCha.Dispose();
      HOperatorSet.DilationRectangle1(ho_Region1, out ho_RegionSeCha, 101, 101);
      HOperatorSet.AreaCenter(ho_o_RegionSeCha, out hv_Area, out hv_Row, out hv_Column);
      if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
      {
        hv_FlagSeCha[0] = 1;
      }
    }

    //色斑
    // A local colour spot: hue off its 101x101 mean, area between YouBanPar[0] and [1], away from
    // any 色差.
    hv_i_Temp = hv_d_ChangeYouBan.TupleSelect(0);
    if ((int)(new HTuple(hv_i_Temp.TupleGreater(0.001))) != 0)
    {
      ho_Region.Dispose();
      HOperatorSet.Threshold(ho_ImageHDiff, out ho_Region, 0, 128 - (20 * hv_i_Temp));
      ho_Region1.Dispose();
      HOperatorSet.Threshold(ho_ImageHDiff, out ho_Region1, (128 + (20 * hv_i_Temp)).TupleMin2(255), 
          255);
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Union2(ho_Region, ho_Region1, out ExpTmpOutVar_0);
      ho_Region.Dispose();
      ho_Region = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Intersection(ho_Region, ho_RegionFree, out ExpTmpOutVar_0);
      ho_Region.Dispose();
      ho_Region = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.OpeningRectangle1(ho_Region, out ExpTmpOutVar_0, 5, 5);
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
      HOperatorSet.SelectShapeProto(ho_Region, ho_RegionSeCha, out ExpTmpOutVar_0, "overlaps_abs", 
          0, 0);
      ho_Region.Dispose();
      ho_Region = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.SelectShape(ho_Region, out ExpTmpOutVar_0, "area", "and", hv_YouBanPar.TupleSelect(
          0), hv_YouBanPar.TupleSelect(1));
      ho_Region.Dispose();
      ho_Region = ExpTmpOutVar_0;
      }
      ho_Region1.Dispose();
      HOperatorSet.Union1(ho_Region, out ho_Region1);
      ho_o_RegionYouBan.Dispose();
      HOperatorSet.ZoomRegion(ho_Region1, out ho_o_RegionYouBan, 2, 2);
      HOperatorSet.AreaCenter(ho_o_RegionYouBan, out hv_Area, out hv_Row, out hv_Column);
      if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
      {
        hv_FlagYouBan[0] = 1;
      }
    }

    //划痕
    // Thin marks of either polarity: what an opening by a circle of 3.5 removes, closed by 2.5,
    // joined across the print they cross (their dilation by 10.5, kept only on the print), and
    // kept when at least HuaHenPar[0] long.
    hv_i_Temp = hv_d_ChangeHuaHen.TupleSelect(0);
    if ((int)(new HTuple(hv_i_Temp.TupleGreater(0.001))) != 0)
    {
      ho_Region.Dispose();
      HOperatorSet.Threshold(ho_ImageDark, out ho_Region, (15 * hv_i_Temp).TupleMin2(255), 255);
      ho_Region1.Dispose();
      HOperatorSet.Threshold(ho_ImageBright, out ho_Region1, (15 * hv_i_Temp).TupleMin2(255), 255);
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Union2(ho_Region, ho_Region1, out ExpTmpOutVar_0);
      ho_Region.Dispose();
      ho_Region = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Intersection(ho_Region, ho_RegionCheck, out ExpTmpOutVar_0);
      ho_Region.Dispose();
      ho_Region = ExpTmpOutVar_0;
      }
      ho_Region1.Dispose();
      HOperatorSet.OpeningCircle(ho_Region, out ho_Region1, 3.5);
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.DilationCircle(ho_Region1, out ExpTmpOutVar_0, 2.5);
      ho_Region1.Dispose();
      ho_Region1 = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Difference(ho_Region, ho_Region1, out ExpTmpOutVar_0);
      ho_Region.Dispose();
      ho_Region = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.ClosingCircle(ho_Region, out ExpTmpOutVar_0, 2.5);
      ho_Region.Dispose();
      ho_Region = ExpTmpOutVar_0;
      }
      ho_Region1.Dispose();
      HOperatorSet.DilationCircle(ho_Region, out ho_Region1, 10.5);
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Intersection(ho_Region1, ho_RegionPrint, out ExpTmpOutVar_0);
      ho_Region1.Dispose();
      ho_Region1 = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Union2(ho_Region, ho_Region1, out ExpTmpOutVar_0);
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
      HOperatorSet.SelectShape(ho_Region, out ExpTmpOutVar_0, "max_diameter", "and", hv_HuaHenPar.TupleSelect(
          0), 99999999);
      ho_Region.Dispose();
      ho_Region = ExpTmpOutVar_0;
      }
      ho_Region1.Dispose();
      HOperatorSet.Union1(ho_Region, out ho_Region1);
      ho_o_RegionHuaHen.Dispose();
      HOperatorSet.ZoomRegion(ho_Region1, out ho_o_RegionHuaHen, 2, 2);
      HOperatorSet.AreaCenter(ho_o_RegionHuaHen, out hv_Area, out hv_Row, out hv_Column);
      if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
      {
        hv_FlagHuaHen[0] = 1;
      }
    }

    //卡点
    // Dark or off-colour marks on the clip areas.
    hv_i_Temp = hv_d_ChangeKaDian.TupleSelect(0);
    if ((int)(new HTuple(hv_i_Temp.TupleGreater(0.001))) != 0)
    {
      ho_Region.Dispose();
      HOperatorSet.Threshold(ho_ImageDark, out ho_Region, (25 * hv_i_Temp).TupleMin2(255), 255);
      ho_Region1.Dispose();
      HOperatorSet.Threshold(ho_ImageHDiff, out ho_Region1, 0, 128 - (20 * hv_i_Temp));
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Union2(ho_Region, ho_Region1, out ExpTmpOutVar_0);
      ho_Region.Dispose();
      ho_Region = ExpTmpOutVar_0;
      }
      ho_Region1.Dispose();
      HOperatorSet.Threshold(ho_ImageHDiff, out ho_Region1, (128 + (20 * hv_i_Temp)).TupleMin2(255), 
          255);
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Union2(ho_Region, ho_Region1, out ExpTmpOutVar_0);
      ho_Region.Dispose();
      ho_Region = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Intersection(ho_Region, ho_RegionClip, out ExpTmpOutVar_0);
      ho_Region.Dispose();
      ho_Region = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.OpeningRectangle1(ho_Region, out ExpTmpOutVar_0, 3, 3);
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
      HOperatorSet.SelectShape(ho_Region, out ExpTmpOutVar_0, "area", "and", hv_KaDianPar.TupleSelect(
          0), 99999999);
      ho_Region.Dispose();
      ho_Region = ExpTmpOutVar_0;
      }
      ho_Region1.Dispose();
      HOperatorSet.Union1(ho_Region, out ho_Region1);
      ho_o_RegionKaDian.Dispose();
      HOperatorSet.ZoomRegion(ho_Region1, out ho_o_RegionKaDian, 2, 2);
      HOperatorSet.AreaCenter(ho_o_RegionKaDian, out hv_Area, out hv_Row, out hv_Column);
      if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
      {
        hv_FlagKaDian[0] = 1;
      }
    }

    //白点(卡点发白,镀膜不良)
    // Whitish spots (brighter and less saturated than the cell) that do not touch a line, clip
    // areas included.
    hv_i_Temp = hv_d_ChangeBaiDian.TupleSelect(0);
    if ((int)(new HTuple(hv_i_Temp.TupleGreater(0.001))) != 0)
    {
      ho_Region.Dispose();
      HOperatorSet.Threshold(ho_ImageBright, out ho_Region, (45 * hv_i_Temp).TupleMin2(255), 255);
      ho_Region1.Dispose();
      HOperatorSet.Threshold(ho_ImageS, out ho_Region1, 0, hv_MeanS);
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Intersection(ho_Region, ho_Region1, out ExpTmpOutVar_0);
      ho_Region.Dispose();
      ho_Region = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Intersection(ho_Region, ho_RegionCheck, out ExpTmpOutVar_0);
      ho_Region.Dispose();
      ho_Region = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.OpeningRectangle1(ho_Region, out ExpTmpOutVar_0, 2, 2);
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
      HOperatorSet.SelectShapeProto(ho_Region, ho_RegionBand, out ExpTmpOutVar_0, "overlaps_abs", 
          0, 0);
      ho_Region.Dispose();
      ho_Region = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.SelectShape(ho_Region, out ExpTmpOutVar_0, "area", "and", hv_KaDianFaBaiPar.TupleSelect(
          0), 99999999);
      ho_Region.Dispose();
      ho_Region = ExpTmpOutVar_0;
      }
      ho_Region1.Dispose();
      HOperatorSet.Union1(ho_Region, out ho_Region1);
      ho_o_RegionBaiDian.Dispose();
      HOperatorSet.ZoomRegion(ho_Region1, out ho_o_RegionBaiDian, 2, 2);
      HOperatorSet.AreaCenter(ho_o_RegionBaiDian, out hv_Area, out hv_Row, out hv_Column);
      if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
      {
        hv_FlagBaiDian[0] = 1;
      }
    }

    // Flags in block order, so flag k lines up with ScalePar[k] for k = 0..55.
    hv_o_DetectFlag = new HTuple();
    hv_o_DetectFlag = hv_o_DetectFlag.TupleConcat(hv_FlagLouJ);
    hv_o_DetectFlag = hv_o_DetectFlag.TupleConcat(hv_FlagZangWu);
    hv_o_DetectFlag = hv_o_DetectFlag.TupleConcat(hv_FlagYouBan);
    hv_o_DetectFlag = hv_o_DetectFlag.TupleConcat(hv_FlagSeCha);
    hv_o_DetectFlag = hv_o_DetectFlag.TupleConcat(hv_FlagHuaHen);
    hv_o_DetectFlag = hv_o_DetectFlag.TupleConcat(hv_FlagKaDian);
    hv_o_DetectFlag = hv_o_DetectFlag.TupleConcat(hv_FlagBaiDian);
    ho_RegionInner.Dispose();
    ho_RegionZoom.Dispose();
    ho_RegionPrint.Dispose();
    ho_RegionBand.Dispose();
    ho_RegionCheck.Dispose();
    ho_RegionClip.Dispose();
    ho_RegionFree.Dispose();
    ho_RegionOut.Dispose();
    ho_ImageInvert.Dispose();
    ho_ImageNoLine.Dispose();
    ho_ImageFlat.Dispose();
    ho_ImageMean.Dispose();
    ho_ImageDark.Dispose();
    ho_ImageBright.Dispose();
    ho_ImageZoom.Dispose();
    ho_ImageR.Dispose();
    ho_ImageG.Dispose();
    ho_ImageB.Dispose();
    ho_ImageH.Dispose();
    ho_ImageS.Dispose();
    ho_ImageV.Dispose();
    ho_ImageHMean.Dispose();
    ho_ImageVMean.Dispose();
    ho_ImageHDiff.Dispose();
    ho_RegionSeCha.Dispose();
    ho_Region.Dispose();
    ho_Region1.Dispose();

    return;
  }
}

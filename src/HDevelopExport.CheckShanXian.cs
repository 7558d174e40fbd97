/*
 * Finds bright, dark and faint areas in a grayscale image. It works inside caller-supplied masks
 * (RegionV, RegionH, the line regions, TransDuo, DiffEdge, DiffRect) and returns six output
 * regions plus a 0/1 flag tuple. The input is first turned into a quarter-scale top-hat image,
 * ImageZoom2, with everything off the RegionV area painted white, and the masks are zoomed onto
 * that grid. The CuShan, JieDian, DuanShan and XuYin groups then run in that fixed order, each
 * check switched on and scaled by its own entry of one shared parameter list. Most checks work at
 * quarter scale and zoom their result back by 4 before merging it into an output. Many locals are
 * rebuilt between checks, so what a later check reads depends on which earlier branches ran:
 * ImageClosing, ImageOpening, ImageMean, RegionInner, RegionZoom, RegionCuShan1 to 3, hv_Intensity
 * and hv_d_Intensity. Reordering or disabling steps therefore changes later results.
 */
using HalconDotNet;

public partial class HDevelopExport
{
  public void CheckShanXian (HObject ho_i_Image4, HObject ho_i_ImageGray4, HObject ho_RegionV, 
      HObject ho_DiffRect, HObject ho_RegionH, HObject ho_RegionLineH, HObject ho_RegionLineV, 
      HObject ho_TransDuo, HObject ho_DiffEdge, out HObject ho_o_RegionDuanShan, out HObject ho_o_RegionXuYin, 
      out HObject ho_o_RegionCuShan, out HObject ho_o_RegionJieDian, out HObject ho_o_RegionXianHen, 
      out HObject ho_o_RegionDuanShan2, HTuple hv_XianHenPar, HTuple hv_CuShanVPar, 
      HTuple hv_XuYinPar, HTuple hv_i_ScalePar, HTuple hv_i_ScaleParNum, out HTuple hv_o_DetectFlag)
  {
      // Local iconic variables 

      HObject ho_Rectangle=null, ho_ImageOpening=null, ho_ImageScaled=null;
      // Every iconic local starts as null and is then given an empty object below. That is what
      // makes each later Dispose-then-assign step valid even the first time a branch touches a
      // variable; Dispose on a null reference would throw.
      HObject ho_ImageSub=null, ho_ImageMean=null, ho_ImageDilation=null;
      HObject ho_ImageZoom1=null, ho_ImageZoom2=null, ho_RegionZoom=null;
      HObject ho_RegionV2=null, ho_RegionOutside=null, ho_RegionH1=null;
      HObject ho_RegionLineH1=null, ho_RegionLineV1=null, ho_ImageMean2=null;
      HObject ho_ImageClosing=null, ho_Region=null, ho_RegionCuShan1=null;
      HObject ho_ImageOpening2=null, ho_RegionCuShan2=null, ho_RegionLineH2=null;
      HObject ho_RegionInner=null, ho_RegionMeasure=null, ho_RegionXuYin1=null;
      HObject ho_RegionBright=null, ho_RegionCuShan3=null, ho_RegionCuShan4=null;
      HObject ho_RegionCuShan5=null, ho_ImageClosing2=null, ho_ImageSub2=null;
      HObject ho_SelectedRegions=null, ho_ImageClosing3=null, ho_RegionHUnion=null;
      HObject ho_RegionParts=null, ho_RegionErosion1=null, ho_RegionErosion2=null;
      HObject ho_RegionDilation1=null, ho_RegionZoom1=null, ho_RegionErosion3=null;
      HObject ho_ImageTopHat=null, ho_RegionLineZoom=null, ho_ImageReducedH=null;
      HObject ho_RegionLines=null, ho_ImageReduced=null, ho_ImageMean3=null;
      HObject ho_RegionThreshold=null, ho_RegionOpening1=null, ho_RegionClosing1=null;
      HObject ho_RegionOpening2=null, ho_RegionDifference1=null, ho_ConnectedRegions1=null;
      HObject ho_SelectedRegions1=null, ho_RegionUnion1=null, ho_RegionDifference2=null;
      HObject ho_RegionUnion2=null, ho_RegionClosing2=null, ho_RegionOpening3=null;
      HObject ho_ConnectedRegions2=null, ho_SelectedRegions2=null, ho_RegionUnion3=null;
      HObject ho_RegionJieDian1=null, ho_RegionTransDuo=null, ho_ImageClosing4=null;
      HObject ho_RegionDilation2=null, ho_RegionErosion4=null, ho_RegionBackground=null;
      HObject ho_ImageSub3=null, ho_RegionOpening4=null, ho_RegionDilation3=null;
      HObject ho_RegionH2=null, ho_RegionClosing3=null, ho_RegionLineV2=null;
      HObject ho_ConnectedRegions3=null, ho_SortedRegions=null, ho_RegionOuterLines=null;
      HObject ho_RegionLast=null, ho_RegionDifference3=null, ho_RegionClosing4=null;
      HObject ho_RegionDuanShan1=null, ho_Rectangle1=null, ho_Rectangle2=null;
      HObject ho_Rectangle3=null, ho_RegionDuanShan2=null, ho_RegionDuanShan3=null;
      HObject ho_RegionDilation4=null, ho_RegionErosion5=null, ho_RegionOpening5=null;
      HObject ho_ImageOpening3=null, ho_RegionV3=null, ho_ImageOpening4=null;
      HObject ho_ImageCopy=null, ho_ImageClosing5=null, ho_ImageBinomial=null;
      HObject ho_ConnectedRegions4=null, ho_RegionZoom2=null, ho_RegionErosion6=null;
      HObject ho_ConnectedRegions5=null;
      // DiffRect is copied because the CuShan[12] branch zooms this region in place, and the
      // caller's object must stay as it was passed; the copy is disposed at the end.
      HObject ho_RegionDiffRect = ho_DiffRect.CopyObj(1, -1);

      // Local control variables 

      HTuple hv_d_ChangeDuanShan = null, hv_d_ChangeXuYin = null;
      // The hv_d_Change* tuples hold one scale value per check, and the hv_Flag* tuples hold the
      // matching 0/1 results. Both are filled from i_ScalePar before any check reads them.
      HTuple hv_d_ChangeCuShan = null, hv_d_ChangeJieDian = null;
      HTuple hv_FlagDuanShan = null, hv_FlagXuYin = null;
      HTuple hv_FlagCuShan = null, hv_FlagJieDian = null;
      // hv_i_Temp holds the scale of the check currently being evaluated and is overwritten at the
      // start of each check. Several checks multiply it by a weight (1.5 or 2.0) before the enable
      // test, so the test applies to the weighted value.
      HTuple hv_i_Temp = new HTuple(), hv_d_DuanShan = new HTuple();
      HTuple hv_d_JieDian = new HTuple(), hv_d_XuYin = new HTuple();
      // The AreaCenter outputs are shared scratch values. Each check reads hv_Area only right
      // after its own AreaCenter call, never from an earlier check.
      HTuple hv_Area = new HTuple(), hv_Row = new HTuple(), hv_Column = new HTuple();
      HTuple hv_Intensity = new HTuple(), hv_Deviation = new HTuple();
      // hv_d_Temp keeps the clamped central mean (125..145) from the CuShan setup. The JieDian
      // thresholds read it long after hv_d_Intensity has been given other meanings.
      HTuple hv_d_Temp = new HTuple(), hv_d_Intensity = new HTuple();
      HTuple hv_d_Threshold = new HTuple();
      HTuple hv_Area1 = new HTuple(), hv_Row1 = new HTuple(), hv_Column1 = new HTuple();
      HTuple hv_MinGray = new HTuple(), hv_MaxGray = new HTuple();
      HTuple hv_RangeGray = new HTuple(), hv_d_Ratio1 = new HTuple();
      HTuple hv_d_Ratio2 = new HTuple(), hv_Row2 = new HTuple(), hv_Column2 = new HTuple();
      HTuple hv_Area2 = new HTuple(), hv_Row3 = new HTuple(), hv_Column3 = new HTuple();
      HTuple hv_Number = new HTuple();
      HTuple hv_Area3 = new HTuple(), hv_Row4 = new HTuple(), hv_Column4 = new HTuple();
 
      // Initialize local and output iconic variables 
      HOperatorSet.GenEmptyObj(out ho_o_RegionDuanShan);
      // GenEmptyObj yields an object tuple with no elements, not an empty region. Union2 returns
      // one region per object of its first argument, so each output that is accumulated with
      // Union2 is replaced by GenEmptyRegion before its section starts.
      HOperatorSet.GenEmptyObj(out ho_o_RegionXuYin);
      HOperatorSet.GenEmptyObj(out ho_o_RegionCuShan);
      HOperatorSet.GenEmptyObj(out ho_o_RegionJieDian);
      HOperatorSet.GenEmptyObj(out ho_o_RegionXianHen);
      HOperatorSet.GenEmptyObj(out ho_o_RegionDuanShan2);
      HOperatorSet.GenEmptyObj(out ho_Rectangle);
      HOperatorSet.GenEmptyObj(out ho_ImageOpening);
      HOperatorSet.GenEmptyObj(out ho_ImageScaled);
      HOperatorSet.GenEmptyObj(out ho_ImageSub);
      HOperatorSet.GenEmptyObj(out ho_ImageMean);
      HOperatorSet.GenEmptyObj(out ho_ImageDilation);
      HOperatorSet.GenEmptyObj(out ho_ImageZoom1);
      HOperatorSet.GenEmptyObj(out ho_ImageZoom2);
      HOperatorSet.GenEmptyObj(out ho_RegionZoom);
      HOperatorSet.GenEmptyObj(out ho_RegionV2);
      HOperatorSet.GenEmptyObj(out ho_RegionOutside);
      HOperatorSet.GenEmptyObj(out ho_RegionH1);
      HOperatorSet.GenEmptyObj(out ho_RegionLineH1);
      HOperatorSet.GenEmptyObj(out ho_RegionLineV1);
      HOperatorSet.GenEmptyObj(out ho_ImageMean2);
      HOperatorSet.GenEmptyObj(out ho_ImageClosing);
      HOperatorSet.GenEmptyObj(out ho_Region);
      HOperatorSet.GenEmptyObj(out ho_RegionCuShan1);
      HOperatorSet.GenEmptyObj(out ho_ImageOpening2);
      HOperatorSet.GenEmptyObj(out ho_RegionCuShan2);
      HOperatorSet.GenEmptyObj(out ho_RegionLineH2);
      HOperatorSet.GenEmptyObj(out ho_RegionInner);
      HOperatorSet.GenEmptyObj(out ho_RegionMeasure);
      HOperatorSet.GenEmptyObj(out ho_RegionXuYin1);
      HOperatorSet.GenEmptyObj(out ho_RegionBright);
      HOperatorSet.GenEmptyObj(out ho_RegionCuShan3);
      HOperatorSet.GenEmptyObj(out ho_RegionCuShan4);
      HOperatorSet.GenEmptyObj(out ho_RegionCuShan5);
      HOperatorSet.GenEmptyObj(out ho_ImageClosing2);
      HOperatorSet.GenEmptyObj(out ho_ImageSub2);
      HOperatorSet.GenEmptyObj(out ho_SelectedRegions);
      HOperatorSet.GenEmptyObj(out ho_ImageClosing3);
      HOperatorSet.GenEmptyObj(out ho_RegionHUnion);
      HOperatorSet.GenEmptyObj(out ho_RegionParts);
      HOperatorSet.GenEmptyObj(out ho_RegionErosion1);
      HOperatorSet.GenEmptyObj(out ho_RegionErosion2);
      HOperatorSet.GenEmptyObj(out ho_RegionDilation1);
      HOperatorSet.GenEmptyObj(out ho_RegionZoom1);
      HOperatorSet.GenEmptyObj(out ho_RegionErosion3);
      HOperatorSet.GenEmptyObj(out ho_ImageTopHat);
      HOperatorSet.GenEmptyObj(out ho_RegionLineZoom);
      HOperatorSet.GenEmptyObj(out ho_ImageReducedH);
      HOperatorSet.GenEmptyObj(out ho_RegionLines);
      HOperatorSet.GenEmptyObj(out ho_ImageReduced);
      HOperatorSet.GenEmptyObj(out ho_ImageMean3);
      HOperatorSet.GenEmptyObj(out ho_RegionThreshold);
      HOperatorSet.GenEmptyObj(out ho_RegionOpening1);
      HOperatorSet.GenEmptyObj(out ho_RegionClosing1);
      HOperatorSet.GenEmptyObj(out ho_RegionOpening2);
      HOperatorSet.GenEmptyObj(out ho_RegionDifference1);
      HOperatorSet.GenEmptyObj(out ho_ConnectedRegions1);
      HOperatorSet.GenEmptyObj(out ho_SelectedRegions1);
      HOperatorSet.GenEmptyObj(out ho_RegionUnion1);
      HOperatorSet.GenEmptyObj(out ho_RegionDifference2);
      HOperatorSet.GenEmptyObj(out ho_RegionUnion2);
      HOperatorSet.GenEmptyObj(out ho_RegionClosing2);
      HOperatorSet.GenEmptyObj(out ho_RegionOpening3);
      HOperatorSet.GenEmptyObj(out ho_ConnectedRegions2);
      HOperatorSet.GenEmptyObj(out ho_SelectedRegions2);
      HOperatorSet.GenEmptyObj(out ho_RegionUnion3);
      HOperatorSet.GenEmptyObj(out ho_RegionJieDian1);
      HOperatorSet.GenEmptyObj(out ho_RegionTransDuo);
      HOperatorSet.GenEmptyObj(out ho_ImageClosing4);
      HOperatorSet.GenEmptyObj(out ho_RegionDilation2);
      HOperatorSet.GenEmptyObj(out ho_RegionErosion4);
      HOperatorSet.GenEmptyObj(out ho_RegionBackground);
      HOperatorSet.GenEmptyObj(out ho_ImageSub3);
      HOperatorSet.GenEmptyObj(out ho_RegionOpening4);
      HOperatorSet.GenEmptyObj(out ho_RegionDilation3);
      HOperatorSet.GenEmptyObj(out ho_RegionH2);
      HOperatorSet.GenEmptyObj(out ho_RegionClosing3);
      HOperatorSet.GenEmptyObj(out ho_RegionLineV2);
      HOperatorSet.GenEmptyObj(out ho_ConnectedRegions3);
      HOperatorSet.GenEmptyObj(out ho_SortedRegions);
      HOperatorSet.GenEmptyObj(out ho_RegionOuterLines);
      HOperatorSet.GenEmptyObj(out ho_RegionLast);
      HOperatorSet.GenEmptyObj(out ho_RegionDifference3);
      HOperatorSet.GenEmptyObj(out ho_RegionClosing4);
      HOperatorSet.GenEmptyObj(out ho_RegionDuanShan1);
      HOperatorSet.GenEmptyObj(out ho_Rectangle1);
      HOperatorSet.GenEmptyObj(out ho_Rectangle2);
      HOperatorSet.GenEmptyObj(out ho_Rectangle3);
      HOperatorSet.GenEmptyObj(out ho_RegionDuanShan2);
      HOperatorSet.GenEmptyObj(out ho_RegionDuanShan3);
      HOperatorSet.GenEmptyObj(out ho_RegionDilation4);
      HOperatorSet.GenEmptyObj(out ho_RegionErosion5);
      HOperatorSet.GenEmptyObj(out ho_RegionOpening5);
      HOperatorSet.GenEmptyObj(out ho_ImageOpening3);
      HOperatorSet.GenEmptyObj(out ho_RegionV3);
      HOperatorSet.GenEmptyObj(out ho_ImageOpening4);
      HOperatorSet.GenEmptyObj(out ho_ImageCopy);
      HOperatorSet.GenEmptyObj(out ho_ImageClosing5);
      HOperatorSet.GenEmptyObj(out ho_ImageBinomial);
      HOperatorSet.GenEmptyObj(out ho_ConnectedRegions4);
      HOperatorSet.GenEmptyObj(out ho_RegionZoom2);
      HOperatorSet.GenEmptyObj(out ho_RegionErosion6);
      HOperatorSet.GenEmptyObj(out ho_ConnectedRegions5);

      // Each check family reads its own slice of the shared scale list: entries n[9]..n[10]-1 for
      // DuanShan, n[10]..n[11]-1 for XuYin, and so on. This needs at least 14 entries in
      // i_ScaleParNum, in rising order. Later code selects CuShan indices up to 15, JieDian up to
      // 1 and XuYin up to 4, so those slices must be at least that long or TupleSelect fails.
      HOperatorSet.TupleSelectRange(hv_i_ScalePar, hv_i_ScaleParNum.TupleSelect(9), hv_i_ScaleParNum.TupleSelect(10) - 1, out hv_d_ChangeDuanShan);
      HOperatorSet.TupleSelectRange(hv_i_ScalePar, hv_i_ScaleParNum.TupleSelect(10), hv_i_ScaleParNum.TupleSelect(11) - 1, out hv_d_ChangeXuYin);
      HOperatorSet.TupleSelectRange(hv_i_ScalePar, hv_i_ScaleParNum.TupleSelect(11), hv_i_ScaleParNum.TupleSelect(12) - 1, out hv_d_ChangeCuShan);
      HOperatorSet.TupleSelectRange(hv_i_ScalePar, hv_i_ScaleParNum.TupleSelect(12), hv_i_ScaleParNum.TupleSelect(13) - 1, out hv_d_ChangeJieDian);

      // One zero flag per scale entry, so every flag lines up with the parameter that enables it.
      // A value of 0 (anything at or below 0.001) disables that check, and its flag stays 0.
      HOperatorSet.TupleGenConst(new HTuple(hv_d_ChangeDuanShan.TupleLength()), 0, out hv_FlagDuanShan);
      HOperatorSet.TupleGenConst(new HTuple(hv_d_ChangeXuYin.TupleLength()), 0, out hv_FlagXuYin);
      HOperatorSet.TupleGenConst(new HTuple(hv_d_ChangeCuShan.TupleLength()), 0, out hv_FlagCuShan);
      HOperatorSet.TupleGenConst(new HTuple(hv_d_ChangeJieDian.TupleLength()), 0, out hv_FlagJieDian);
      // This early concatenation only gives the out parameter a value of the right length. It is
      // rebuilt from the final flag tuples just before returning, so the order DuanShan, XuYin,
      // CuShan, JieDian must match here and there.
      hv_o_DetectFlag = new HTuple();
      hv_o_DetectFlag = hv_o_DetectFlag.TupleConcat(hv_FlagDuanShan);
      hv_o_DetectFlag = hv_o_DetectFlag.TupleConcat(hv_FlagXuYin);
      hv_o_DetectFlag = hv_o_DetectFlag.TupleConcat(hv_FlagCuShan);
      hv_o_DetectFlag = hv_o_DetectFlag.TupleConcat(hv_FlagJieDian);

      //**********************************************************************
      //断栅预处理
      ho_Rectangle.Dispose();
      // Full-resolution inner grid area; the edge checks at the end (CuShan[14], [15]) build their
      // border strip from it.
      HOperatorSet.ErosionRectangle1(ho_RegionV, out ho_Rectangle, 29, 29);
      // GrayOpeningRect, GrayClosingRect, GrayErosionRect and GrayDilationRect take the mask
      // height before the width. MeanImage, BinomialFilter and the region operators ending in
      // Rectangle1 take the width first. Every mask size below should be read with that order in
      // mind.
      ho_ImageOpening.Dispose();
      // Gray opening followed by subtracting 0.9 of it is a top-hat that keeps 10 percent of the
      // local background. For example, a line pixel at 200 over an opened value of 150 becomes 200
      // - 135 = 65, while flat background at 150 becomes 15.
      HOperatorSet.GrayOpeningRect(ho_i_ImageGray4, out ho_ImageOpening, 9, 9);
      ho_ImageScaled.Dispose();
      // ImageScaled is kept unchanged until the edge section, where CuShan[14] thresholds it
      // inside the border strip. It must not be reused as scratch in between.
      HOperatorSet.ScaleImage(ho_ImageOpening, out ho_ImageScaled, 0.9, 0);
      ho_ImageSub.Dispose();
      // ImageSub is read twice before it is first overwritten: by the mean just below and by the
      // 15x51 mean that builds ImageMean2. The CuShan[1] branch then replaces it.
      HOperatorSet.SubImage(ho_i_ImageGray4, ho_ImageScaled, out ho_ImageSub, 1, 0);
      ho_ImageMean.Dispose();
      // MeanImage takes width first and GrayDilationRect takes height first, so both cover a
      // window 3 columns wide and 7 rows tall. Bright pixels are smoothed and then spread over the
      // same neighbourhood before the zoom.
      HOperatorSet.MeanImage(ho_ImageSub, out ho_ImageMean, 3, 7);
      ho_ImageDilation.Dispose();
      HOperatorSet.GrayDilationRect(ho_ImageMean, out ho_ImageDilation, 7, 3);
      ho_ImageZoom1.Dispose();
      // Two 0.5 zooms bring the image to quarter resolution. Every region used with ImageZoom2
      // must be on that grid: RegionV is zoomed by 0.25, while RegionH, RegionLineH, RegionLineV
      // and TransDuo are zoomed by 0.5, which assumes they come in at half the resolution of
      // ImageGray4.
      HOperatorSet.ZoomImageFactor(ho_ImageDilation, out ho_ImageZoom1, 0.5, 0.5, "constant");
      {
          // Each ExpTmpOutVar block writes the operator's result to a new object, disposes the old
          // one and then reassigns. A variable can thus be transformed step by step without
          // leaking native memory or being read after it was disposed.
          HObject ExpTmpOutVar_0;
          // Gain of 1.55 before the second reduction. The fixed thresholds below (250, 60, 50, 40
          // …) are tuned against this stretched range.
          HOperatorSet.ScaleImage(ho_ImageZoom1, out ExpTmpOutVar_0, 1.55, 0);
          ho_ImageZoom1.Dispose();
          ho_ImageZoom1 = ExpTmpOutVar_0;
      }
      ho_ImageZoom2.Dispose();
      // After this call ImageZoom2 is a quarter of ImageGray4 in each direction. For a 4096x4096
      // input it is 1024x1024, and a quarter-scale region zoomed by 4 lands back on the input
      // grid.
      HOperatorSet.ZoomImageFactor(ho_ImageZoom1, out ho_ImageZoom2, 0.5, 0.5, "constant");
      ho_RegionZoom.Dispose();
      // Same quarter grid as ImageZoom2. Eroding by 13x7 keeps the checks away from the grid
      // border.
      HOperatorSet.ZoomRegion(ho_RegionV, out ho_RegionZoom, 0.25, 0.25);
      ho_RegionV2.Dispose();
      // ErosionRectangle1 takes width then height, so this trims about 6 columns and 3 rows from
      // each side on the quarter grid. RegionV2 is the base of most later masks: RegionCuShan1,
      // the central RegionInner, RegionJieDian1, the DuanShan background, and at half size the
      // XuYin[4] frame.
      HOperatorSet.ErosionRectangle1(ho_RegionZoom, out ho_RegionV2, 13, 7);
      ho_RegionOutside.Dispose();
      // Difference with an image uses the image domain as the region, so this is every
      // quarter-scale pixel outside the eroded grid area.
      HOperatorSet.Difference(ho_ImageZoom2, ho_RegionV2, out ho_RegionOutside);
      // OverpaintRegion writes into ImageZoom2 in place. Everything outside the grid becomes white
      // (255), so later dark-gap thresholds and gray closings never pick up the off-grid border.
      // Every later use of ImageZoom2 depends on this having run first.
      HOperatorSet.OverpaintRegion(ho_ImageZoom2, ho_RegionOutside, 255, "fill");
      ho_RegionH1.Dispose();
      // The full-resolution checks later zoom these same inputs by 2 instead of 0.5 (CuShan[13]
      // and the DuanShan gap search).
      HOperatorSet.ZoomRegion(ho_RegionH, out ho_RegionH1, 0.5, 0.5);
      {
          HObject ExpTmpOutVar_0;
          // The horizontal line regions are widened so that subtracting them removes the line
          // edges too, not just their cores. Most checks below subtract RegionH1 and RegionLineH1
          // to ignore the horizontal bars.
          HOperatorSet.DilationRectangle1(ho_RegionH1, out ExpTmpOutVar_0, 15, 1);
          ho_RegionH1.Dispose();
          ho_RegionH1 = ExpTmpOutVar_0;
      }
      ho_RegionLineH1.Dispose();
      // RegionLineH1 is widened by only 5 columns, against 15 for RegionH1. The line mask
      // therefore cuts much less around the thin lines than the bar mask does around the bars.
      HOperatorSet.ZoomRegion(ho_RegionLineH, out ho_RegionLineH1, 0.5, 0.5);
      {
          HObject ExpTmpOutVar_0;
          HOperatorSet.DilationRectangle1(ho_RegionLineH1, out ExpTmpOutVar_0, 5, 1);
          ho_RegionLineH1.Dispose();
          ho_RegionLineH1 = ExpTmpOutVar_0;
      }
      ho_RegionLineV1.Dispose();
      HOperatorSet.ZoomRegion(ho_RegionLineV, out ho_RegionLineV1, 0.5, 0.5);
      ho_ImageMean2.Dispose();
      // ImageMean2 is a 15-wide, 51-tall mean of the full-resolution top-hat. It is taken now
      // because ImageSub is overwritten from CuShan[1] on, and it is read again only in the edge
      // section.
      HOperatorSet.MeanImage(ho_ImageSub, out ho_ImageMean2, 15, 51);
      // Read height first, the closing below is 25 rows tall and 1 column wide, so its bridging
      // runs down each column. ImageClosing keeps this form until the DuanShan section rebuilds
      // it.
      ho_ImageClosing.Dispose();
      // A 25x1 gray closing fills short dark breaks along each row, so the thickening checks see
      // the lines as solid.
      HOperatorSet.GrayClosingRect(ho_ImageZoom2, out ho_ImageClosing, 25, 1);
      ho_o_RegionCuShan.Dispose();
      // o_RegionCuShan must be one empty region here, not the object-less value from GenEmptyObj.
      // Otherwise every Union2 into it would return nothing and the found areas would be lost.
      HOperatorSet.GenEmptyRegion(out ho_o_RegionCuShan);
      ho_ImageOpening.Dispose();
      // This is a 5-row, 1-column opening of ImageClosing. It stays in ImageOpening until the
      // block before CuShan[7] replaces it, and CuShan[1] subtracts it from ImageClosing.
      HOperatorSet.GrayOpeningRect(ho_ImageClosing, out ho_ImageOpening, 5, 1);
      {
          HObject ExpTmpOutVar_0;
          // This closing runs after RegionH1 was already used to build nothing yet, but before any
          // check reads it. All checks below use the closed form.
          HOperatorSet.ClosingRectangle1(ho_RegionH1, out ExpTmpOutVar_0, 10, 20);
          ho_RegionH1.Dispose();
          ho_RegionH1 = ExpTmpOutVar_0;
      }

      //粗栅
      hv_i_Temp = hv_d_ChangeCuShan.TupleSelect(0);
      // Pattern used by every check: the scale value multiplies a base threshold (capped at 255),
      // the candidate pixels are cleaned up, and if any area remains it is zoomed back to the
      // ImageGray4 grid (by 4 from the quarter grid), merged into the output and the matching flag
      // is set. For example, a scale of 0.9 here gives a threshold of 225.
      if ((int)(new HTuple(hv_i_Temp.TupleGreater(0.001))) != 0)
      {
          ho_Region.Dispose();
          // The cap matters. For a scale of 1.1, 250 * 1.1 = 275 becomes 255, so only pixels at
          // the maximum pass. Off-grid pixels were painted 255 and would also pass, which is why
          // the interior intersection follows.
          HOperatorSet.Threshold(ho_ImageClosing, out ho_Region, (250 * hv_i_Temp).TupleMin2(255), 255);
          ho_RegionCuShan1.Dispose();
          // An 11x51 erosion keeps candidates well inside the grid. The result is reused by
          // CuShan[1], [2] and [5], then rebuilt with 11x11 before CuShan[7].
          HOperatorSet.ErosionRectangle1(ho_RegionV2, out ho_RegionCuShan1, 11, 51);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Intersection(ho_Region, ho_RegionCuShan1, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              // The bars and lines are removed before any closing. The closing then cannot join
              // two candidates through bar or line pixels.
              HOperatorSet.Difference(ho_Region, ho_RegionH1, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_Region, ho_RegionLineH1, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              // The 7-wide, 3-tall closing joins fragments separated by small gaps. The 9-wide,
              // 1-tall opening then drops anything narrower than 9 columns (36 at full scale).
              HOperatorSet.ClosingRectangle1(ho_Region, out ExpTmpOutVar_0, 7, 3);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.OpeningRectangle1(ho_Region, out ExpTmpOutVar_0, 9, 1);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              // Union1 merges all pieces into one region, so AreaCenter returns a single total
              // area for the test below.
              HOperatorSet.Union1(ho_Region, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              // A 101-wide horizontal dilation widens the reported mark so a thin find stays
              // visible at full scale; it does not change whether the flag fires.
              HOperatorSet.DilationRectangle1(ho_Region, out ExpTmpOutVar_0, 101, 1);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_Row, out hv_Column);
          // Any non-empty remainder fires this check. There is no size limit beyond the shape
          // steps above.
          if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
          {
              {
                  HObject ExpTmpOutVar_0;
                  // Zooming by 4 maps the quarter-grid region back onto ImageGray4 coordinates.
                  // Every region merged into an output is kept on that grid.
                  HOperatorSet.ZoomRegion(ho_Region, out ExpTmpOutVar_0, 4, 4);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.Union2(ho_o_RegionCuShan, ho_Region, out ExpTmpOutVar_0);
                  ho_o_RegionCuShan.Dispose();
                  ho_o_RegionCuShan = ExpTmpOutVar_0;
              }
              if (hv_FlagCuShan == null)
                  hv_FlagCuShan = new HTuple();
              // The flag index equals the index used in TupleSelect for this check's scale. That
              // is what lets flags and parameters line up by position in o_DetectFlag.
              hv_FlagCuShan[0] = 1;
          }
      }

      hv_i_Temp = hv_d_ChangeCuShan.TupleSelect(1);
      if ((int)(new HTuple(hv_i_Temp.TupleGreater(0.001))) != 0)
      {
          ho_ImageSub.Dispose();
          // ImageOpening is the 5x1 opening of ImageClosing, so this difference keeps features
          // narrower than 5 pixels that stand out above their row neighbours.
          HOperatorSet.SubImage(ho_ImageClosing, ho_ImageOpening, out ho_ImageSub, 1, 0);
          ho_Region.Dispose();
          // At scale 1 the threshold is 60. At scale 5, 300 is capped to 255, so only saturated
          // differences remain.
          HOperatorSet.Threshold(ho_ImageSub, out ho_Region, (60 * hv_i_Temp).TupleMin2(255), 255);
          {
              HObject ExpTmpOutVar_0;
              // RegionCuShan1 is still the 11-column, 51-row erosion of RegionV2 made in
              // CuShan[0]. This requires CuShan[0] to be enabled; otherwise it is the empty
              // placeholder and nothing passes the intersection.
              HOperatorSet.Intersection(ho_Region, ho_RegionCuShan1, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_Region, ho_RegionH1, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_Region, ho_RegionLineH1, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.ClosingRectangle1(ho_Region, out ExpTmpOutVar_0, 7, 3);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              // Connection splits the closed set into components so that the width filter below
              // judges each piece on its own.
              HOperatorSet.Connection(ho_Region, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              // Only pieces at least 15 pixels wide (60 at full scale) count.
              HOperatorSet.SelectShape(ho_Region, out ExpTmpOutVar_0, "width", "and", 15, 99999);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Union1(ho_Region, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_Row, out hv_Column);
          if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
          {
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.ZoomRegion(ho_Region, out ExpTmpOutVar_0, 4, 4);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.Union2(ho_o_RegionCuShan, ho_Region, out ExpTmpOutVar_0);
                  ho_o_RegionCuShan.Dispose();
                  ho_o_RegionCuShan = ExpTmpOutVar_0;
              }
              if (hv_FlagCuShan == null)
                  hv_FlagCuShan = new HTuple();
              hv_FlagCuShan[1] = 1;
          }
      }

      hv_i_Temp = hv_d_ChangeCuShan.TupleSelect(2);
      if ((int)(new HTuple(hv_i_Temp.TupleGreater(0.001))) != 0)
      {
          ho_ImageOpening2.Dispose();
          // A 5x5 gray opening removes bright structures that fit in no 5x5 square. ImageClosing
          // minus it is therefore a top-hat of small bright spots in both directions.
          HOperatorSet.GrayOpeningRect(ho_ImageClosing, out ho_ImageOpening2, 5, 5);
          ho_ImageSub.Dispose();
          HOperatorSet.SubImage(ho_ImageClosing, ho_ImageOpening2, out ho_ImageSub, 1, 0);
          ho_Region.Dispose();
          // At scale 1 the seed threshold is 50; at 0.5 it is 25. Only pixels at or above it start
          // a search window.
          HOperatorSet.Threshold(ho_ImageSub, out ho_Region, (50 * hv_i_Temp).TupleMin2(255), 255);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Intersection(ho_Region, ho_RegionCuShan1, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_Region, ho_RegionH1, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_Region, ho_RegionLineH1, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          ho_RegionCuShan2.Dispose();
          // First pass: a strict threshold finds seeds, and a 31x31 dilation around them becomes
          // the search window. The second, looser threshold (30) only counts pixels inside that
          // window, so weak pixels are kept only next to a strong one.
          HOperatorSet.DilationRectangle1(ho_Region, out ho_RegionCuShan2, 31, 31);
          ho_Region.Dispose();
          // The growth threshold is fixed at 30 and does not scale. With a scale of 0.5, seeds
          // start at 25, but only pixels of at least 30 are kept in the window.
          HOperatorSet.Threshold(ho_ImageSub, out ho_Region, 30, 255);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Intersection(ho_Region, ho_RegionCuShan2, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              // RegionCuShan1 is the same 11x51 interior mask used by CuShan[0] and [1], so this
              // check also depends on CuShan[0] having run.
              HOperatorSet.Intersection(ho_Region, ho_RegionCuShan1, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_Region, ho_RegionH1, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          ho_RegionLineH2.Dispose();
          // Closing the line regions vertically by 42 bridges the gap between paired horizontal
          // lines, so the area between them is excluded as well.
          HOperatorSet.ClosingRectangle1(ho_RegionLineH1, out ho_RegionLineH2, 3, 42);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_Region, ho_RegionLineH2, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          ho_RegionCuShan2.Dispose();
          // A 1-wide, 3-tall dilation and a 15-wide, 3-tall closing join neighbouring candidate
          // pixels into blobs before the diameter filter.
          HOperatorSet.DilationRectangle1(ho_Region, out ho_RegionCuShan2, 1, 3);
          ho_Region.Dispose();
          HOperatorSet.ClosingRectangle1(ho_RegionCuShan2, out ho_Region, 15, 3);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Connection(ho_Region, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              // Blobs whose longest extent is under 9 quarter-scale pixels (36 at full scale) are
              // dropped.
              HOperatorSet.SelectShape(ho_Region, out ExpTmpOutVar_0, "max_diameter", "and", 9, 99999);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Union1(ho_Region, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          ho_RegionCuShan2.Dispose();
          // RegionCuShan2 becomes a search window: the candidates grown 15 rows tall and then
          // closed over 31 columns. It survives this branch and is subtracted again by XuYin[2],
          // [3] and [4].
          HOperatorSet.DilationRectangle1(ho_Region, out ho_RegionCuShan2, 1, 15);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.ClosingRectangle1(ho_RegionCuShan2, out ExpTmpOutVar_0, 31, 3);
              ho_RegionCuShan2.Dispose();
              ho_RegionCuShan2 = ExpTmpOutVar_0;
          }
          HOperatorSet.AreaCenter(ho_RegionCuShan2, out hv_Area, out hv_Row, out hv_Column);
          // The area tests are in quarter-scale pixels: 10 here is 160 at full scale, and 300
          // below is 4800.
          if ((int)(new HTuple(hv_Area.TupleGreater(10))) != 0)
          {
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.Connection(ho_RegionCuShan2, out ExpTmpOutVar_0);
                  ho_RegionCuShan2.Dispose();
                  ho_RegionCuShan2 = ExpTmpOutVar_0;
              }
              {
                  HObject ExpTmpOutVar_0;
                  // Only the largest connected blob is kept as the window for the final area
                  // check.
                  HOperatorSet.SelectShapeStd(ho_RegionCuShan2, out ExpTmpOutVar_0, "max_area", 0);
                  ho_RegionCuShan2.Dispose();
                  ho_RegionCuShan2 = ExpTmpOutVar_0;
              }
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.Union1(ho_RegionCuShan2, out ExpTmpOutVar_0);
                  ho_RegionCuShan2.Dispose();
                  ho_RegionCuShan2 = ExpTmpOutVar_0;
              }
              {
                  HObject ExpTmpOutVar_0;
                  // Only candidate pixels inside the largest window are measured, after a closing
                  // 21 wide by 15 tall. The 300-pixel limit applies to this closed area.
                  HOperatorSet.Intersection(ho_Region, ho_RegionCuShan2, out ExpTmpOutVar_0);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.ClosingRectangle1(ho_Region, out ExpTmpOutVar_0, 21, 15);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_Row, out hv_Column);
              if ((int)(new HTuple(hv_Area.TupleGreater(300))) != 0)
              {
                  {
                      HObject ExpTmpOutVar_0;
                      HOperatorSet.ZoomRegion(ho_Region, out ExpTmpOutVar_0, 4, 4);
                      ho_Region.Dispose();
                      ho_Region = ExpTmpOutVar_0;
                  }
                  {
                      HObject ExpTmpOutVar_0;
                      HOperatorSet.Union2(ho_o_RegionCuShan, ho_Region, out ExpTmpOutVar_0);
                      ho_o_RegionCuShan.Dispose();
                      ho_o_RegionCuShan = ExpTmpOutVar_0;
                  }
                  if (hv_FlagCuShan == null)
                      hv_FlagCuShan = new HTuple();
                  hv_FlagCuShan[2] = 1;
              }
          }
      }

      ho_ImageOpening2.Dispose();
      // Read height first, these three steps are a 1-row, 2-column opening, an 11-wide, 1-tall
      // mean and a 5-row, 1-column erosion. ImageMean keeps the smoothed image and ImageOpening2
      // its 5-row erosion; CuShan[3] to [5] read these two.
      HOperatorSet.GrayOpeningRect(ho_ImageClosing, out ho_ImageOpening2, 1, 2);
      ho_ImageMean.Dispose();
      HOperatorSet.MeanImage(ho_ImageOpening2, out ho_ImageMean, 11, 1);
      ho_ImageOpening2.Dispose();
      HOperatorSet.GrayErosionRect(ho_ImageMean, out ho_ImageOpening2, 5, 1);
      ho_RegionInner.Dispose();
      // An 87x137 erosion leaves the central part of the grid. Its mean gray value serves as the
      // reference brightness for CuShan[3] to [6].
      HOperatorSet.ErosionRectangle1(ho_RegionV2, out ho_RegionInner, 87, 137);
      ho_RegionMeasure.Dispose();
      // RegionMeasure is the central area without the widened bars and lines, so the reference
      // mean comes only from the area between them.
      HOperatorSet.Difference(ho_RegionInner, ho_RegionH1, out ho_RegionMeasure);
      {
          HObject ExpTmpOutVar_0;
          HOperatorSet.Difference(ho_RegionMeasure, ho_RegionLineH1, out ExpTmpOutVar_0);
          ho_RegionMeasure.Dispose();
          ho_RegionMeasure = ExpTmpOutVar_0;
      }
      // Intensity is taken after a 1x2 opening, an 11x1 mean and a 5x1 erosion, so it reflects the
      // smoothed line-and-gap level, not single pixels.
      HOperatorSet.Intensity(ho_RegionMeasure, ho_ImageOpening2, out hv_Intensity, out hv_Deviation);
      ho_ImageSub.Dispose();
      // ImageSub here is how far each smoothed pixel rises above the minimum of its 5-row
      // neighbourhood. The value is never negative, because the erosion never exceeds the image it
      // erodes.
      HOperatorSet.SubImage(ho_ImageMean, ho_ImageOpening2, out ho_ImageSub, 1, 0);

      // The reference is clamped to 125..145, so d_Intensity stays within 12.5..14.5 however
      // bright or dark the print is. For example, a mean of 160 gives 145, so d_Intensity = 14.5.
      hv_d_Temp = hv_Intensity.Clone();
      if ((int)(new HTuple(hv_d_Temp.TupleLess(125))) != 0)
      {
          hv_d_Temp = 125;
      }
      if ((int)(new HTuple(hv_d_Temp.TupleGreater(145))) != 0)
      {
          hv_d_Temp = 145;
      }
      // d_Intensity is one tenth of the clamped mean and scales the CuShan[3] to [6] thresholds.
      // hv_Intensity itself stays unclamped and is used as-is in CuShan[4]'s brightness test.
      hv_d_Intensity = hv_d_Temp * 0.1;
      ho_RegionXuYin1.Dispose();
      // RegionXuYin1 pools finds that were too small to report on their own. It starts as one
      // empty region so the Union2 calls below accumulate into it.
      HOperatorSet.GenEmptyRegion(out ho_RegionXuYin1);

      // The scale is weighted by 1.5. With d_Intensity 13.5 and a scale of 1, the threshold is
      // 13.5 * 2.5 * 1.5 ≈ 50.6.
      hv_i_Temp = hv_d_ChangeCuShan.TupleSelect(3) * 1.5;
      if ((int)(new HTuple(hv_i_Temp.TupleGreater(0.001))) != 0)
      {
          ho_Region.Dispose();
          // i_Temp already carries the 1.5 weight, so the effective factor on d_Intensity is 3.75
          // times the raw scale. For example, a raw scale of 0.8 and d_Intensity 14 give 14 * 2.5
          // * 1.2 = 42.
          HOperatorSet.Threshold(ho_ImageSub, out ho_Region, hv_d_Intensity * 2.5 * hv_i_Temp, 255);
          {
              HObject ExpTmpOutVar_0;
              // Unlike CuShan[0] to [2], this check is limited to the central RegionInner rather
              // than RegionCuShan1, and it ignores the thin-line mask.
              HOperatorSet.Intersection(ho_Region, ho_RegionInner, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_Region, ho_RegionH1, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              // The 13-wide opening keeps only horizontal runs at least 13 columns long. The 19 by
              // 25 dilation then turns each run into a larger mark whose area is tested.
              HOperatorSet.OpeningRectangle1(ho_Region, out ExpTmpOutVar_0, 13, 1);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.DilationRectangle1(ho_Region, out ExpTmpOutVar_0, 19, 25);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Union1(ho_Region, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_Row, out hv_Column);
          // Below 2000 quarter-scale pixels the find is not reported on its own; it is set aside
          // in RegionXuYin1 and counted again in the pooled area test further down.
          if ((int)(new HTuple(hv_Area.TupleGreater(2000))) != 0)
          {
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.ZoomRegion(ho_Region, out ExpTmpOutVar_0, 4, 4);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.Union2(ho_o_RegionCuShan, ho_Region, out ExpTmpOutVar_0);
                  ho_o_RegionCuShan.Dispose();
                  ho_o_RegionCuShan = ExpTmpOutVar_0;
              }
              if (hv_FlagCuShan == null)
                  hv_FlagCuShan = new HTuple();
              hv_FlagCuShan[3] = 1;
          }
          else
          {
              HObject ExpTmpOutVar_0;
              // This is pooled without zooming. RegionXuYin1 stays on the quarter grid until the
              // pooled test after CuShan[6] zooms it.
              HOperatorSet.Union2(ho_RegionXuYin1, ho_Region, out ExpTmpOutVar_0);
              ho_RegionXuYin1.Dispose();
              ho_RegionXuYin1 = ExpTmpOutVar_0;
          }
      }

      // Weighted by 2. Pixels must pass both the local difference (d_Intensity * 1.6 * scale) and
      // an absolute brightness above the central mean plus 1.1 * d_Intensity.
      hv_i_Temp = hv_d_ChangeCuShan.TupleSelect(4) * 2.0;
      if ((int)(new HTuple(hv_i_Temp.TupleGreater(0.001))) != 0)
      {
          ho_Region.Dispose();
          // For example, a raw scale of 1 gives i_Temp 2, and with d_Intensity 13.5 a difference
          // threshold of 13.5 * 1.6 * 2 = 43.2.
          HOperatorSet.Threshold(ho_ImageSub, out ho_Region, hv_d_Intensity * 1.6 * hv_i_Temp, 255);
          ho_RegionBright.Dispose();
          // hv_Intensity still holds the central mean from the measurement above at this point.
          HOperatorSet.Threshold(ho_ImageMean, out ho_RegionBright, hv_Intensity + hv_d_Intensity * 1.1, 255);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Intersection(ho_Region, ho_RegionBright, out ExpTmpOutVar_0);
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
              // The chain from here (close 7 wide, remove the bars, open 15 wide, grow 11x11,
              // close 35 wide, open 23 wide) leaves only horizontal bands that stay at least 23
              // columns long once small gaps are bridged.
              HOperatorSet.ClosingRectangle1(ho_Region, out ExpTmpOutVar_0, 7, 1);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_Region, ho_RegionH1, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.OpeningRectangle1(ho_Region, out ExpTmpOutVar_0, 15, 1);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.DilationRectangle1(ho_Region, out ExpTmpOutVar_0, 11, 11);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.ClosingRectangle1(ho_Region, out ExpTmpOutVar_0, 35, 1);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.OpeningRectangle1(ho_Region, out ExpTmpOutVar_0, 23, 1);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          ho_RegionCuShan3.Dispose();
          // A 75x75 closing joins nearby pieces; only groups at least 150 by 150 (quarter scale)
          // are kept.
          HOperatorSet.ClosingRectangle1(ho_Region, out ho_RegionCuShan3, 75, 75);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Connection(ho_RegionCuShan3, out ExpTmpOutVar_0);
              ho_RegionCuShan3.Dispose();
              ho_RegionCuShan3 = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.SelectShape(ho_RegionCuShan3, out ExpTmpOutVar_0, "width", "and", 150, 99999);
              ho_RegionCuShan3.Dispose();
              ho_RegionCuShan3 = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.SelectShape(ho_RegionCuShan3, out ExpTmpOutVar_0, "height", "and", 150, 99999);
              ho_RegionCuShan3.Dispose();
              ho_RegionCuShan3 = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Union1(ho_RegionCuShan3, out ExpTmpOutVar_0);
              ho_RegionCuShan3.Dispose();
              ho_RegionCuShan3 = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              // Large groups go into the pool, not the output. The pool is tested twice: here
              // together with the streaks, and again after CuShan[6].
              HOperatorSet.Union2(ho_RegionXuYin1, ho_RegionCuShan3, out ExpTmpOutVar_0);
              ho_RegionXuYin1.Dispose();
              ho_RegionXuYin1 = ExpTmpOutVar_0;
          }
          ho_RegionCuShan3.Dispose();
          // Two more variants of the same candidate set, opened with 29 and 39 wide bars, add long
          // horizontal streaks to the pool even when they are not part of a large group.
          HOperatorSet.OpeningRectangle1(ho_Region, out ho_RegionCuShan3, 29, 1);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.DilationRectangle1(ho_RegionCuShan3, out ExpTmpOutVar_0, 1, 3);
              ho_RegionCuShan3.Dispose();
              ho_RegionCuShan3 = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Union2(ho_RegionXuYin1, ho_RegionCuShan3, out ExpTmpOutVar_0);
              ho_RegionXuYin1.Dispose();
              ho_RegionXuYin1 = ExpTmpOutVar_0;
          }
          ho_RegionCuShan3.Dispose();
          // The 39-wide opening keeps a subset of the 29-wide result and grows it 5 rows instead
          // of 3, so the longest streaks add more to the pooled area.
          HOperatorSet.OpeningRectangle1(ho_Region, out ho_RegionCuShan3, 39, 1);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.DilationRectangle1(ho_RegionCuShan3, out ExpTmpOutVar_0, 1, 5);
              ho_RegionCuShan3.Dispose();
              ho_RegionCuShan3 = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Union2(ho_RegionXuYin1, ho_RegionCuShan3, out ExpTmpOutVar_0);
              ho_RegionXuYin1.Dispose();
              ho_RegionXuYin1 = ExpTmpOutVar_0;
          }
          ho_Region.Dispose();
          // The pool here can also contain a small find set aside by CuShan[3]. The 2500 test is
          // therefore on the combined area, not on CuShan[4]'s pixels alone.
          HOperatorSet.Union1(ho_RegionXuYin1, out ho_Region);
          HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_Row, out hv_Column);
          // Unlike the other checks, this branch sets its flag from the pooled RegionXuYin1 area
          // and does not add to the output here. Those pixels reach the output only through the
          // pooled test after CuShan[6].
          if ((int)(new HTuple(hv_Area.TupleGreater(2500))) != 0)
          {
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.ZoomRegion(ho_Region, out ExpTmpOutVar_0, 4, 4);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              if (hv_FlagCuShan == null)
                  hv_FlagCuShan = new HTuple();
              hv_FlagCuShan[4] = 1;
          }
      }

      // Weighted by 1.5. The 61x1 opening subtracts the long horizontal background, so the
      // threshold d_Intensity * 1.15 * scale picks out short bright stretches; for example, 13.5 *
      // 1.15 * 1.5 ≈ 23.3.
      hv_i_Temp = hv_d_ChangeCuShan.TupleSelect(5) * 1.5;
      if ((int)(new HTuple(hv_i_Temp.TupleGreater(0.001))) != 0)
      {
          ho_ImageOpening2.Dispose();
          // Read height first, this is a 61-row, 1-column opening of the 11-wide mean. The
          // difference keeps what rises above the opened column background. ImageMean is still the
          // image built before CuShan[3].
          HOperatorSet.GrayOpeningRect(ho_ImageMean, out ho_ImageOpening2, 61, 1);
          ho_ImageSub.Dispose();
          HOperatorSet.SubImage(ho_ImageMean, ho_ImageOpening2, out ho_ImageSub, 1, 0);
          // For example, with the darkest clamp (d_Intensity 12.5) and a raw scale of 0.8, i_Temp
          // is 1.2 and the threshold is 12.5 * 1.15 * 1.2 = 17.25.
          hv_d_Threshold = hv_d_Intensity * 1.15 * hv_i_Temp;
          ho_RegionCuShan3.Dispose();
          HOperatorSet.Threshold(ho_ImageSub, out ho_RegionCuShan3, hv_d_Threshold, 255);
          ho_RegionCuShan4.Dispose();
          // The CuShan4 mask is the widened horizontal lines. Only the part of it inside a closed
          // candidate (29x12) is added back, so thickening that touches a line is counted without
          // taking the whole line.
          HOperatorSet.DilationRectangle1(ho_RegionH1, out ho_RegionCuShan4, 5, 1);
          {
              HObject ExpTmpOutVar_0;
              // Candidates on the widened bars are removed first and then grown 5 columns, so
              // pieces on either side of a bar can meet in the 29x12 closing.
              HOperatorSet.Difference(ho_RegionCuShan3, ho_RegionCuShan4, out ExpTmpOutVar_0);
              ho_RegionCuShan3.Dispose();
              ho_RegionCuShan3 = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.DilationRectangle1(ho_RegionCuShan3, out ExpTmpOutVar_0, 5, 1);
              ho_RegionCuShan3.Dispose();
              ho_RegionCuShan3 = ExpTmpOutVar_0;
          }
          ho_RegionCuShan5.Dispose();
          HOperatorSet.ClosingRectangle1(ho_RegionCuShan3, out ho_RegionCuShan5, 29, 12);
          {
              HObject ExpTmpOutVar_0;
              // RegionCuShan4 is reused. From here on it holds only the bar pixels that the closed
              // candidates cover.
              HOperatorSet.Intersection(ho_RegionCuShan5, ho_RegionCuShan4, out ExpTmpOutVar_0);
              ho_RegionCuShan4.Dispose();
              ho_RegionCuShan4 = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Union2(ho_RegionCuShan3, ho_RegionCuShan4, out ExpTmpOutVar_0);
              ho_RegionCuShan3.Dispose();
              ho_RegionCuShan3 = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              // RegionCuShan1 is still the 11-wide, 51-tall erosion at this point. It is rebuilt
              // only after CuShan[6].
              HOperatorSet.Intersection(ho_RegionCuShan3, ho_RegionCuShan1, out ExpTmpOutVar_0);
              ho_RegionCuShan3.Dispose();
              ho_RegionCuShan3 = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.ClosingRectangle1(ho_RegionCuShan3, out ExpTmpOutVar_0, 5, 12);
              ho_RegionCuShan3.Dispose();
              ho_RegionCuShan3 = ExpTmpOutVar_0;
          }
          ho_RegionCuShan4.Dispose();
          // The components of the whole candidate set feed the large-blob group. The thin-piece
          // group below starts again from RegionCuShan3, not from these components.
          HOperatorSet.Connection(ho_RegionCuShan3, out ho_RegionCuShan4);
          {
              HObject ExpTmpOutVar_0;
              // Tall (at least 45) and wide (at least 30) blobs form one group; thin pieces that
              // survive the 3x10 opening form the other. Both groups go into the result.
              HOperatorSet.SelectShape(ho_RegionCuShan4, out ExpTmpOutVar_0, "height", "and", 45, 99999);
              ho_RegionCuShan4.Dispose();
              ho_RegionCuShan4 = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.SelectShape(ho_RegionCuShan4, out ExpTmpOutVar_0, "width", "and", 30, 99999);
              ho_RegionCuShan4.Dispose();
              ho_RegionCuShan4 = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Union1(ho_RegionCuShan4, out ExpTmpOutVar_0);
              ho_RegionCuShan4.Dispose();
              ho_RegionCuShan4 = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              // The 3-wide, 10-tall opening keeps vertical pieces. These then lose the bars and
              // lines, are limited to the centre, and are closed 25 columns wide before the width
              // filter.
              HOperatorSet.OpeningRectangle1(ho_RegionCuShan3, out ExpTmpOutVar_0, 3, 10);
              ho_RegionCuShan3.Dispose();
              ho_RegionCuShan3 = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_RegionCuShan3, ho_RegionH1, out ExpTmpOutVar_0);
              ho_RegionCuShan3.Dispose();
              ho_RegionCuShan3 = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_RegionCuShan3, ho_RegionLineH1, out ExpTmpOutVar_0);
              ho_RegionCuShan3.Dispose();
              ho_RegionCuShan3 = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Intersection(ho_RegionCuShan3, ho_RegionInner, out ExpTmpOutVar_0);
              ho_RegionCuShan3.Dispose();
              ho_RegionCuShan3 = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.ClosingRectangle1(ho_RegionCuShan3, out ExpTmpOutVar_0, 25, 1);
              ho_RegionCuShan3.Dispose();
              ho_RegionCuShan3 = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Connection(ho_RegionCuShan3, out ExpTmpOutVar_0);
              ho_RegionCuShan3.Dispose();
              ho_RegionCuShan3 = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              // Only pieces at least 15 columns wide survive. After Union1, RegionCuShan3 keeps
              // this result, and CuShan[9] intersects with it later.
              HOperatorSet.SelectShape(ho_RegionCuShan3, out ExpTmpOutVar_0, "width", "and", 15, 99999);
              ho_RegionCuShan3.Dispose();
              ho_RegionCuShan3 = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Union1(ho_RegionCuShan3, out ExpTmpOutVar_0);
              ho_RegionCuShan3.Dispose();
              ho_RegionCuShan3 = ExpTmpOutVar_0;
          }
          ho_Region.Dispose();
          HOperatorSet.Union2(ho_RegionCuShan4, ho_RegionCuShan3, out ho_Region);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Union1(ho_Region, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_Row, out hv_Column);
          // 2500 quarter-scale pixels is 40000 at full scale. Smaller results go to the pool
          // rather than being dropped.
          if ((int)(new HTuple(hv_Area.TupleGreater(2500))) != 0)
          {
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.ZoomRegion(ho_Region, out ExpTmpOutVar_0, 4, 4);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.Union2(ho_o_RegionCuShan, ho_Region, out ExpTmpOutVar_0);
                  ho_o_RegionCuShan.Dispose();
                  ho_o_RegionCuShan = ExpTmpOutVar_0;
              }
              if (hv_FlagCuShan == null)
                  hv_FlagCuShan = new HTuple();
              hv_FlagCuShan[5] = 1;
          }
          else
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Union2(ho_RegionXuYin1, ho_Region, out ExpTmpOutVar_0);
              ho_RegionXuYin1.Dispose();
              ho_RegionXuYin1 = ExpTmpOutVar_0;
          }
      }

      // This check starts from ImageZoom2 with a longer 51x1 closing, so gaps of up to about 51
      // quarter-scale pixels are bridged before measuring.
      hv_i_Temp = hv_d_ChangeCuShan.TupleSelect(6);
      if ((int)(new HTuple(hv_i_Temp.TupleGreater(0.001))) != 0)
      {
          ho_ImageClosing2.Dispose();
          // Read height first, this is a 51-row, 1-column closing of the overpainted ImageZoom2,
          // so the bridging runs along columns.
          HOperatorSet.GrayClosingRect(ho_ImageZoom2, out ho_ImageClosing2, 51, 1);
          ho_ImageOpening2.Dispose();
          HOperatorSet.GrayOpeningRect(ho_ImageClosing2, out ho_ImageOpening2, 1, 2);
          ho_ImageMean.Dispose();
          // ImageMean and ImageOpening2 are overwritten here, so after this branch they no longer
          // hold the CuShan[3] to [5] images. The block after the pooled test rebuilds ImageMean
          // from ImageClosing.
          HOperatorSet.MeanImage(ho_ImageOpening2, out ho_ImageMean, 11, 1);
          ho_ImageOpening2.Dispose();
          // This is a 5-row opening, not the erosion used before CuShan[3]. ImageSub2 therefore
          // measures bright detail that the opening removes.
          HOperatorSet.GrayOpeningRect(ho_ImageMean, out ho_ImageOpening2, 5, 1);
          ho_ImageSub2.Dispose();
          HOperatorSet.SubImage(ho_ImageMean, ho_ImageOpening2, out ho_ImageSub2, 1, 0);
          ho_Region.Dispose();
          // For example, d_Intensity 14 and a scale of 1 give a threshold of 12.6.
          HOperatorSet.Threshold(ho_ImageSub2, out ho_Region, hv_d_Intensity * 0.9 * hv_i_Temp, 255);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Intersection(ho_Region, ho_RegionInner, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.ClosingRectangle1(ho_Region, out ExpTmpOutVar_0, 29, 1);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              // Closing 29 wide, opening 39 wide, growing 5 rows and closing 55 wide leave long
              // horizontal bands. Only bands at least 100 columns wide (400 at full scale) are
              // kept.
              HOperatorSet.OpeningRectangle1(ho_Region, out ExpTmpOutVar_0, 39, 1);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.DilationRectangle1(ho_Region, out ExpTmpOutVar_0, 1, 5);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.ClosingRectangle1(ho_Region, out ExpTmpOutVar_0, 55, 1);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Connection(ho_Region, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          ho_SelectedRegions.Dispose();
          HOperatorSet.SelectShape(ho_Region, out ho_SelectedRegions, "width", "and", 100, 99999);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Union1(ho_SelectedRegions, out ExpTmpOutVar_0);
              ho_SelectedRegions.Dispose();
              ho_SelectedRegions = ExpTmpOutVar_0;
          }
          ho_Region.Dispose();
          HOperatorSet.DilationRectangle1(ho_SelectedRegions, out ho_Region, 1, 13);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Union1(ho_Region, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_Row, out hv_Column);
          if ((int)(new HTuple(hv_Area.TupleGreater(2500))) != 0)
          {
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.ZoomRegion(ho_Region, out ExpTmpOutVar_0, 4, 4);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              if (hv_FlagCuShan == null)
                  hv_FlagCuShan = new HTuple();
              hv_FlagCuShan[6] = 1;
          }
      }

      {
          HObject ExpTmpOutVar_0;
          HOperatorSet.Union1(ho_RegionXuYin1, out ExpTmpOutVar_0);
          ho_RegionXuYin1.Dispose();
          ho_RegionXuYin1 = ExpTmpOutVar_0;
      }
      HOperatorSet.AreaCenter(ho_RegionXuYin1, out hv_Area, out hv_Row, out hv_Column);
      // The pooled weaker finds of CuShan[3], [4] and [5] are reported only when together they
      // exceed 5000 quarter-scale pixels (80000 at full scale). No flag is set for this case.
      if ((int)(new HTuple(hv_Area.TupleGreater(5000))) != 0)
      {
          ho_Region.Dispose();
          // The whole pool is zoomed by 4 and merged, including pieces whose own checks did not
          // fire on their own.
          HOperatorSet.ZoomRegion(ho_RegionXuYin1, out ho_Region, 4, 4);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Union2(ho_o_RegionCuShan, ho_Region, out ExpTmpOutVar_0);
              ho_o_RegionCuShan.Dispose();
              ho_o_RegionCuShan = ExpTmpOutVar_0;
          }
      }

      ho_ImageClosing3.Dispose();
      // The 5x5 closing, 5x5 mean and 11x11 closing turn ImageClosing into a low-detail brightness
      // map. ImageMean keeps it for CuShan[7] to [9].
      HOperatorSet.GrayClosingRect(ho_ImageClosing, out ho_ImageClosing3, 5, 5);
      ho_ImageMean.Dispose();
      HOperatorSet.MeanImage(ho_ImageClosing3, out ho_ImageMean, 5, 5);
      {
          HObject ExpTmpOutVar_0;
          HOperatorSet.GrayClosingRect(ho_ImageMean, out ExpTmpOutVar_0, 11, 11);
          ho_ImageMean.Dispose();
          ho_ImageMean = ExpTmpOutVar_0;
      }
      ho_ImageOpening.Dispose();
      // A 65x67 gray opening estimates the slowly varying background, so ImageMean minus
      // ImageOpening shows large bright patches.
      HOperatorSet.GrayOpeningRect(ho_ImageMean, out ho_ImageOpening, 65, 67);
      ho_RegionZoom.Dispose();
      // RegionZoom is reused here for the half-scale line regions and no longer holds the
      // quarter-scale RegionV. The DuanShan section zooms RegionV again before using it.
      HOperatorSet.ZoomRegion(ho_RegionLineH, out ho_RegionZoom, 0.5, 0.5);
      ho_RegionHUnion.Dispose();
      HOperatorSet.ZoomRegion(ho_RegionH, out ho_RegionHUnion, 0.5, 0.5);
      {
          HObject ExpTmpOutVar_0;
          HOperatorSet.Union2(ho_RegionHUnion, ho_RegionZoom, out ExpTmpOutVar_0);
          ho_RegionHUnion.Dispose();
          ho_RegionHUnion = ExpTmpOutVar_0;
      }
      {
          HObject ExpTmpOutVar_0;
          // RegionHUnion is bars and lines together, grown 15 columns and 11 rows. CuShan[7]
          // removes it, while CuShan[9] keeps only what lies inside it.
          HOperatorSet.DilationRectangle1(ho_RegionHUnion, out ExpTmpOutVar_0, 15, 11);
          ho_RegionHUnion.Dispose();
          ho_RegionHUnion = ExpTmpOutVar_0;
      }
      ho_RegionCuShan1.Dispose();
      // CuShan1 is rebuilt here with a smaller 11x11 erosion; CuShan[7], [8], [9] and the later
      // XuYin mask use this version.
      HOperatorSet.ErosionRectangle1(ho_RegionV2, out ho_RegionCuShan1, 11, 11);

      hv_i_Temp = hv_d_ChangeCuShan.TupleSelect(7);
      if ((int)(new HTuple(hv_i_Temp.TupleGreater(0.001))) != 0)
      {
          ho_ImageSub.Dispose();
          // ImageSub is the smoothed map minus its 65-row, 67-column opening. At scale 1 the
          // threshold is 30; at 0.5 it is 15.
          HOperatorSet.SubImage(ho_ImageMean, ho_ImageOpening, out ho_ImageSub, 1, 0);
          ho_Region.Dispose();
          HOperatorSet.Threshold(ho_ImageSub, out ho_Region, (30 * hv_i_Temp).TupleMin2(255), 255);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Intersection(ho_Region, ho_RegionCuShan1, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_Region, ho_RegionHUnion, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          ho_RegionParts.Dispose();
          // RegionParts closes 21 wide by 10 tall, splits into components and keeps those of at
          // least 250 quarter-scale pixels (4000 at full scale). Any survivor fires the check.
          HOperatorSet.ClosingRectangle1(ho_Region, out ho_RegionParts, 21, 10);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Connection(ho_RegionParts, out ExpTmpOutVar_0);
              ho_RegionParts.Dispose();
              ho_RegionParts = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.SelectShape(ho_RegionParts, out ExpTmpOutVar_0, "area", "and", 250, 99999999);
              ho_RegionParts.Dispose();
              ho_RegionParts = ExpTmpOutVar_0;
          }
          ho_Region.Dispose();
          HOperatorSet.Union1(ho_RegionParts, out ho_Region);
          HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_Row, out hv_Column);
          if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
          {
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.ZoomRegion(ho_Region, out ExpTmpOutVar_0, 4, 4);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.Union2(ho_o_RegionCuShan, ho_Region, out ExpTmpOutVar_0);
                  ho_o_RegionCuShan.Dispose();
                  ho_o_RegionCuShan = ExpTmpOutVar_0;
              }
              if (hv_FlagCuShan == null)
                  hv_FlagCuShan = new HTuple();
              hv_FlagCuShan[7] = 1;
          }
      }

      hv_i_Temp = hv_d_ChangeCuShan.TupleSelect(8);
      if ((int)(new HTuple(hv_i_Temp.TupleGreater(0.001))) != 0)
      {
          ho_RegionErosion1.Dispose();
          // A 101x101 erosion of the rebuilt RegionCuShan1 gives the deep interior, whose mean in
          // ImageOpening is the reference. hv_Intensity is overwritten here, and the JieDian
          // thresholds read this value when the branch has run.
          HOperatorSet.ErosionRectangle1(ho_RegionCuShan1, out ho_RegionErosion1, 101, 101);
          HOperatorSet.Intensity(ho_RegionErosion1, ho_ImageOpening, out hv_Intensity, out hv_Deviation);
          ho_Region.Dispose();
          // Threshold = min(255, mean + max(60, 0.6 * mean) * scale), with the mean taken from the
          // deep interior. For example, a mean of 120 and a scale of 1 give 120 + 72 = 192.
          HOperatorSet.Threshold(ho_ImageOpening, out ho_Region, (hv_Intensity + new HTuple(60).TupleMax2(
              hv_Intensity * 0.6) * hv_i_Temp).TupleMin2(255), 255);
          ho_RegionErosion2.Dispose();
          // The 9-wide, 1-tall erosion trims only the left and right margins of the search area.
          HOperatorSet.ErosionRectangle1(ho_RegionCuShan1, out ho_RegionErosion2, 9, 1);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Intersection(ho_Region, ho_RegionErosion2, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          ho_RegionParts.Dispose();
          HOperatorSet.Connection(ho_Region, out ho_RegionParts);
          {
              HObject ExpTmpOutVar_0;
              // Components of at least 500 quarter-scale pixels (8000 at full scale) count.
              // Smaller bright patches are ignored.
              HOperatorSet.SelectShape(ho_RegionParts, out ExpTmpOutVar_0, "area", "and", 500, 99999999);
              ho_RegionParts.Dispose();
              ho_RegionParts = ExpTmpOutVar_0;
          }
          ho_Region.Dispose();
          HOperatorSet.Union1(ho_RegionParts, out ho_Region);
          HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_Row, out hv_Column);
          if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
          {
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.ZoomRegion(ho_Region, out ExpTmpOutVar_0, 4, 4);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.Union2(ho_o_RegionCuShan, ho_Region, out ExpTmpOutVar_0);
                  ho_o_RegionCuShan.Dispose();
                  ho_o_RegionCuShan = ExpTmpOutVar_0;
              }
              if (hv_FlagCuShan == null)
                  hv_FlagCuShan = new HTuple();
              hv_FlagCuShan[8] = 1;
          }
      }

      hv_i_Temp = hv_d_ChangeCuShan.TupleSelect(9);
      if ((int)(new HTuple(hv_i_Temp.TupleGreater(0.001))) != 0)
      {
          ho_ImageOpening.Dispose();
          // ImageOpening is replaced by a 101x101 opening, so the difference measures brightness
          // above a broader background than CuShan[7]'s 65x67. At scale 1 the threshold is 45.
          HOperatorSet.GrayOpeningRect(ho_ImageMean, out ho_ImageOpening, 101, 101);
          ho_ImageSub.Dispose();
          HOperatorSet.SubImage(ho_ImageMean, ho_ImageOpening, out ho_ImageSub, 1, 0);
          ho_RegionCuShan4.Dispose();
          HOperatorSet.Threshold(ho_ImageSub, out ho_RegionCuShan4, (45 * hv_i_Temp).TupleMin2(255), 255);
          ho_RegionDilation1.Dispose();
          // RegionDilation1 grows the closed bars by 15 columns and 11 rows. Removing it and then
          // keeping only what lies in RegionHUnion leaves bright pixels in the widened line area
          // but clear of the widened bars.
          HOperatorSet.DilationRectangle1(ho_RegionH1, out ho_RegionDilation1, 15, 11);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_RegionCuShan4, ho_RegionDilation1, out ExpTmpOutVar_0);
              ho_RegionCuShan4.Dispose();
              ho_RegionCuShan4 = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              // CuShan3 holds whatever the last earlier branch left in it. If CuShan[4] to [6]
              // were all disabled it may still be empty or come from CuShan[4]'s openings, and
              // this intersection then finds nothing.
              HOperatorSet.Intersection(ho_RegionCuShan3, ho_RegionCuShan4, out ExpTmpOutVar_0);
              ho_RegionCuShan3.Dispose();
              ho_RegionCuShan3 = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Intersection(ho_RegionCuShan3, ho_RegionHUnion, out ExpTmpOutVar_0);
              ho_RegionCuShan3.Dispose();
              ho_RegionCuShan3 = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              // The closing joins what is left, 25 wide and 17 tall. Components of at least 1000
              // quarter-scale pixels (16000 at full scale) fire the check.
              HOperatorSet.ClosingRectangle1(ho_RegionCuShan3, out ExpTmpOutVar_0, 25, 17);
              ho_RegionCuShan3.Dispose();
              ho_RegionCuShan3 = ExpTmpOutVar_0;
          }
          ho_RegionCuShan4.Dispose();
          HOperatorSet.Connection(ho_RegionCuShan3, out ho_RegionCuShan4);
          // Area1 is measured before the area filter and is not used for the decision.
          HOperatorSet.AreaCenter(ho_RegionCuShan4, out hv_Area1, out hv_Row1, out hv_Column1);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.SelectShape(ho_RegionCuShan4, out ExpTmpOutVar_0, "area", "and", 1000, 99999999);
              ho_RegionCuShan4.Dispose();
              ho_RegionCuShan4 = ExpTmpOutVar_0;
          }
          ho_Region.Dispose();
          HOperatorSet.Union1(ho_RegionCuShan4, out ho_Region);
          HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_Row, out hv_Column);
          if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
          {
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.ZoomRegion(ho_Region, out ExpTmpOutVar_0, 4, 4);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.Union2(ho_o_RegionCuShan, ho_Region, out ExpTmpOutVar_0);
                  ho_o_RegionCuShan.Dispose();
                  ho_o_RegionCuShan = ExpTmpOutVar_0;
              }
              if (hv_FlagCuShan == null)
                  hv_FlagCuShan = new HTuple();
              hv_FlagCuShan[9] = 1;
          }
      }

      ho_ImageZoom1.Dispose();
      // Two more halvings put ImageZoom1 at 1/16 of ImageGray4, which is why these results are
      // zoomed by 16.
      HOperatorSet.ZoomImageFactor(ho_ImageClosing, out ho_ImageZoom1, 0.5, 0.5, "constant");
      {
          HObject ExpTmpOutVar_0;
          HOperatorSet.ZoomImageFactor(ho_ImageZoom1, out ExpTmpOutVar_0, 0.5, 0.5, "constant");
          ho_ImageZoom1.Dispose();
          ho_ImageZoom1 = ExpTmpOutVar_0;
      }
      ho_ImageOpening2.Dispose();
      // At 1/16 scale, a 1-row, 5-column opening, a 1-row, 7-column closing and a 7x7 mean give a
      // very coarse brightness map for the two ratio checks.
      HOperatorSet.GrayOpeningRect(ho_ImageZoom1, out ho_ImageOpening2, 1, 5);
      {
          HObject ExpTmpOutVar_0;
          HOperatorSet.GrayClosingRect(ho_ImageOpening2, out ExpTmpOutVar_0, 1, 7);
          ho_ImageOpening2.Dispose();
          ho_ImageOpening2 = ExpTmpOutVar_0;
      }
      ho_ImageMean.Dispose();
      HOperatorSet.MeanImage(ho_ImageOpening2, out ho_ImageMean, 7, 7);
      ho_RegionZoom1.Dispose();
      // RegionCuShan1 (quarter grid) zoomed by 0.25 lands on the same 1/16 grid and is then eroded
      // by 5x5 at its border.
      HOperatorSet.ZoomRegion(ho_RegionCuShan1, out ho_RegionZoom1, 0.25, 0.25);
      ho_RegionErosion3.Dispose();
      HOperatorSet.ErosionRectangle1(ho_RegionZoom1, out ho_RegionErosion3, 5, 5);
      // MinMaxGray with 30 percent clips the darkest and brightest 30 percent of pixels, so Min
      // and Max are robust to small spots.
      HOperatorSet.MinMaxGray(ho_RegionErosion3, ho_ImageMean, 30, out hv_MinGray, out hv_MaxGray, out hv_RangeGray);
      hv_d_Ratio1 = hv_d_ChangeCuShan.TupleSelect(10);
      hv_d_Ratio2 = hv_d_ChangeCuShan.TupleSelect(11);
      // CuShan[11] is tried only when CuShan[10] is enabled and did not fire. For example, Max 200
      // and ratio 1 give a dark limit of 165; Min 100 and ratio2 1.2 give a bright limit of 162.
      if ((int)(new HTuple(hv_d_Ratio1.TupleGreater(0.001))) != 0)
      {
          ho_Region.Dispose();
          // The upper limit is (Max - 35) / ratio1. A ratio below 1 raises the limit and flags
          // more pixels; a ratio above 1 lowers it.
          HOperatorSet.Threshold(ho_ImageMean, out ho_Region, 0, (hv_MaxGray - 35) / hv_d_Ratio1);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Intersection(ho_Region, ho_RegionErosion3, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_Row2, out hv_Column2);
          // 5000 pixels at 1/16 scale is 1,280,000 at full scale, so only a dark or bright area
          // covering much of the interior fires this check.
          if ((int)(new HTuple(hv_Area.TupleGreater(5000))) != 0)
          {
              {
                  HObject ExpTmpOutVar_0;
                  // Zooming by 16 brings the 1/16-grid region back onto ImageGray4.
                  HOperatorSet.ZoomRegion(ho_Region, out ExpTmpOutVar_0, 16, 16);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.Union2(ho_o_RegionCuShan, ho_Region, out ExpTmpOutVar_0);
                  ho_o_RegionCuShan.Dispose();
                  ho_o_RegionCuShan = ExpTmpOutVar_0;
              }
              if (hv_FlagCuShan == null)
                  hv_FlagCuShan = new HTuple();
              hv_FlagCuShan[10] = 1;
          }
          else if ((int)(new HTuple(hv_d_Ratio2.TupleGreater(0.001))) != 0)
          {
              ho_Region.Dispose();
              // The lower limit is min(255, ratio2 * (Min + 35)). A ratio2 above 1 asks for
              // brighter pixels.
              HOperatorSet.Threshold(ho_ImageMean, out ho_Region, (hv_d_Ratio2 * (hv_MinGray + 35)).TupleMin2(255), 255);
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.Intersection(ho_Region, ho_RegionErosion3, out ExpTmpOutVar_0);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_Row2, out hv_Column2);
              if ((int)(new HTuple(hv_Area.TupleGreater(5000))) != 0)
              {
                  {
                      HObject ExpTmpOutVar_0;
                      HOperatorSet.ZoomRegion(ho_Region, out ExpTmpOutVar_0, 16, 16);
                      ho_Region.Dispose();
                      ho_Region = ExpTmpOutVar_0;
                  }
                  {
                      HObject ExpTmpOutVar_0;
                      HOperatorSet.Union2(ho_o_RegionCuShan, ho_Region, out ExpTmpOutVar_0);
                      ho_o_RegionCuShan.Dispose();
                      ho_o_RegionCuShan = ExpTmpOutVar_0;
                  }
                  if (hv_FlagCuShan == null)
                      hv_FlagCuShan = new HTuple();
                  hv_FlagCuShan[11] = 1;
              }
          }
      }

      // This check runs regardless of its scale value; it works at full resolution on the line
      // regions zoomed by 2. For example, a scale of 1 gives thresholds of 80 and 83, and 1.2
      // gives 90 and 93.
      hv_i_Temp = hv_d_ChangeCuShan.TupleSelect(13);
      ho_ImageOpening.Dispose();
      // This is a 13x13 gray opening of the full-resolution image. ImageTopHat is how much each
      // pixel rises above it.
      HOperatorSet.GrayOpeningRect(ho_i_ImageGray4, out ho_ImageOpening, 13, 13);
      ho_ImageTopHat.Dispose();
      HOperatorSet.SubImage(ho_i_ImageGray4, ho_ImageOpening, out ho_ImageTopHat, 1, 0);
      ho_RegionLineZoom.Dispose();
      HOperatorSet.ZoomRegion(ho_RegionLineH, out ho_RegionLineZoom, 2, 2);
      ho_ImageReducedH.Dispose();
      // ImageReducedH limits the strict threshold to the horizontal lines. ImageMean3 is a 9-wide,
      // 3-tall mean over both line sets, so near crossings it also includes vertical-line pixels.
      HOperatorSet.ReduceDomain(ho_ImageTopHat, ho_RegionLineZoom, out ho_ImageReducedH);
      ho_RegionLines.Dispose();
      HOperatorSet.Union2(ho_RegionLineH, ho_RegionLineV, out ho_RegionLines);
      ho_RegionLineZoom.Dispose();
      HOperatorSet.ZoomRegion(ho_RegionLines, out ho_RegionLineZoom, 2, 2);
      ho_ImageReduced.Dispose();
      HOperatorSet.ReduceDomain(ho_ImageTopHat, ho_RegionLineZoom, out ho_ImageReduced);
      ho_ImageMean3.Dispose();
      HOperatorSet.MeanImage(ho_ImageReduced, out ho_ImageMean3, 9, 3);
      ho_RegionThreshold.Dispose();
      // A scale of 0 does not skip this check. It gives thresholds of 30 and 33, and a scale of
      // 0.5 gives 55 and 58.
      HOperatorSet.Threshold(ho_ImageReducedH, out ho_RegionThreshold, 80 + 50 * (hv_i_Temp - 1), 255);
      ho_RegionCuShan3.Dispose();
      HOperatorSet.Threshold(ho_ImageMean3, out ho_RegionCuShan3, 83 + 50 * (hv_i_Temp - 1), 255);
      ho_RegionCuShan4.Dispose();
      // The 1-wide, 11-tall closing bridges vertical gaps in the mean-based set, which then gates
      // the strict per-pixel threshold.
      HOperatorSet.ClosingRectangle1(ho_RegionCuShan3, out ho_RegionCuShan4, 1, 11);
      ho_RegionCuShan5.Dispose();
      HOperatorSet.Intersection(ho_RegionThreshold, ho_RegionCuShan4, out ho_RegionCuShan5);
      ho_RegionOpening1.Dispose();
      // The opening drops vertical runs shorter than 5 rows, and the closing then bridges gaps of
      // up to about 20 rows down each column.
      HOperatorSet.OpeningRectangle1(ho_RegionCuShan5, out ho_RegionOpening1, 1, 5);
      ho_RegionClosing1.Dispose();
      HOperatorSet.ClosingRectangle1(ho_RegionOpening1, out ho_RegionClosing1, 1, 21);
      ho_RegionOpening2.Dispose();
      HOperatorSet.OpeningRectangle1(ho_RegionClosing1, out ho_RegionOpening2, 5, 1);
      ho_RegionDifference1.Dispose();
      // This splits the vertically closed candidates into parts thinner than 5 columns and wide
      // parts; wide parts at least 75 tall are kept directly, and the rest are closed again and
      // must reach 250 in height.
      HOperatorSet.Difference(ho_RegionClosing1, ho_RegionOpening2, out ho_RegionDifference1);
      ho_ConnectedRegions1.Dispose();
      HOperatorSet.Connection(ho_RegionOpening2, out ho_ConnectedRegions1);
      ho_SelectedRegions1.Dispose();
      // Wide parts at least 75 rows tall count as found right away.
      HOperatorSet.SelectShape(ho_ConnectedRegions1, out ho_SelectedRegions1, "height", "and", 75, 9999);
      ho_RegionUnion1.Dispose();
      HOperatorSet.Union1(ho_SelectedRegions1, out ho_RegionUnion1);
      ho_RegionDifference2.Dispose();
      // Wide parts shorter than 75 rows rejoin the thin parts for a second, longer 35-row closing.
      HOperatorSet.Difference(ho_ConnectedRegions1, ho_RegionUnion1, out ho_RegionDifference2);
      ho_RegionUnion2.Dispose();
      HOperatorSet.Union2(ho_RegionDifference1, ho_RegionDifference2, out ho_RegionUnion2);
      ho_RegionClosing2.Dispose();
      HOperatorSet.ClosingRectangle1(ho_RegionUnion2, out ho_RegionClosing2, 1, 35);
      ho_RegionOpening3.Dispose();
      HOperatorSet.OpeningRectangle1(ho_RegionClosing2, out ho_RegionOpening3, 5, 1);
      ho_ConnectedRegions2.Dispose();
      HOperatorSet.Connection(ho_RegionOpening3, out ho_ConnectedRegions2);
      ho_SelectedRegions2.Dispose();
      // After that closing and a 5-wide opening, only components at least 250 rows tall are kept.
      HOperatorSet.SelectShape(ho_ConnectedRegions2, out ho_SelectedRegions2, "height", "and", 250, 9999);
      ho_RegionUnion3.Dispose();
      HOperatorSet.Union1(ho_SelectedRegions2, out ho_RegionUnion3);
      ho_Region.Dispose();
      HOperatorSet.Union2(ho_RegionUnion3, ho_RegionUnion1, out ho_Region);
      HOperatorSet.AreaCenter(ho_Region, out hv_Area2, out hv_Row3, out hv_Column3);
      if ((int)(new HTuple(hv_Area2.TupleGreater(0))) != 0)
      {
          {
              HObject ExpTmpOutVar_0;
              // The result is already on the ImageGray4 grid, so it is merged without zooming.
              HOperatorSet.Union2(ho_o_RegionCuShan, ho_Region, out ExpTmpOutVar_0);
              ho_o_RegionCuShan.Dispose();
              ho_o_RegionCuShan = ExpTmpOutVar_0;
          }
          if (hv_FlagCuShan == null)
              hv_FlagCuShan = new HTuple();
          hv_FlagCuShan[13] = 1;
      }

      //结点
      ho_RegionJieDian1.Dispose();
      // The 47x47 erosion keeps the knot search well inside the quarter-scale interior.
      HOperatorSet.ErosionRectangle1(ho_RegionV2, out ho_RegionJieDian1, 47, 47);
      ho_o_RegionJieDian.Dispose();
      HOperatorSet.GenEmptyRegion(out ho_o_RegionJieDian);
      hv_d_JieDian = hv_d_ChangeJieDian.TupleSelect(0);
      ho_RegionTransDuo.Dispose();
      // TransDuo is zoomed onto the quarter grid so that JieDian[0] and [1] can remove it from
      // their candidates.
      HOperatorSet.ZoomRegion(ho_TransDuo, out ho_RegionTransDuo, 0.5, 0.5);
      // Values between 0.001 and 50 run the check once with that scale. A value of exactly 100
      // runs the search loop instead; any other value skips JieDian[0].
      if ((int)(new HTuple(hv_d_JieDian.TupleGreater(0.001)).TupleAnd(new HTuple(hv_d_JieDian.TupleLess(50)))) != 0)
      {
          ho_ImageClosing4.Dispose();
          // Read height first, this is a 15-row closing followed by a 5-row opening. ImageClosing4
          // minus ImageOpening is the local bright detail that is later thresholded.
          HOperatorSet.GrayClosingRect(ho_ImageZoom2, out ho_ImageClosing4, 15, 1);
          ho_ImageOpening.Dispose();
          HOperatorSet.GrayOpeningRect(ho_ImageClosing4, out ho_ImageOpening, 5, 1);
          // Threshold = max(135, min(255, Intensity + d_Temp * 0.4 * scale)). hv_Intensity is the
          // central mean measured on RegionMeasure, or the deep-interior mean if the CuShan[8] branch ran. For
          // example, 130 + 135 * 0.4 = 184.
          hv_d_Intensity = hv_d_Temp * 0.4 * hv_d_JieDian;
          ho_Region.Dispose();
          HOperatorSet.Threshold(ho_ImageClosing4, out ho_Region, new HTuple(135).TupleMax2(
              (hv_Intensity + hv_d_Intensity).TupleMin2(255)), 255);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Intersection(ho_Region, ho_RegionJieDian1, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_Region, ho_RegionH1, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_Region, ho_RegionLineH1, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          ho_RegionDilation2.Dispose();
          HOperatorSet.DilationRectangle1(ho_Region, out ho_RegionDilation2, 11, 11);
          // The looser 0.3 threshold counts only inside an 11x11 neighbourhood of the strict 0.4
          // seeds.
          hv_d_Intensity = hv_d_Temp * 0.3 * hv_d_JieDian;
          ho_Region.Dispose();
          HOperatorSet.Threshold(ho_ImageClosing4, out ho_Region, new HTuple(135).TupleMax2(
              (hv_Intensity + hv_d_Intensity).TupleMin2(255)), 255);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Intersection(ho_Region, ho_RegionDilation2, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Intersection(ho_Region, ho_RegionJieDian1, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          ho_ImageSub.Dispose();
          HOperatorSet.SubImage(ho_ImageClosing4, ho_ImageOpening, out ho_ImageSub, 1, 0);
          ho_RegionCuShan3.Dispose();
          // The fixed 40 on the local difference keeps only pixels that stand out from their 5-row
          // opening, not pixels that are merely bright.
          HOperatorSet.Threshold(ho_ImageSub, out ho_RegionCuShan3, 40, 255);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Intersection(ho_Region, ho_RegionCuShan3, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_Region, ho_RegionH1, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_Region, ho_RegionLineH1, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              // TransDuo areas are excluded, so bright features there never fire JieDian[0].
              HOperatorSet.Difference(ho_Region, ho_RegionTransDuo, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              // The 7-wide, 3-tall closing joins fragments of one knot before the per-blob width
              // filter.
              HOperatorSet.ClosingRectangle1(ho_Region, out ExpTmpOutVar_0, 7, 3);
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
              // Only narrow blobs, 2 to 11 quarter-scale pixels wide, count as knots; wider bright
              // areas belong to the thickening checks.
              HOperatorSet.SelectShape(ho_Region, out ExpTmpOutVar_0, "width", "and", 2, 11);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Union1(ho_Region, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_Row2, out hv_Column2);
          if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
          {
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.ZoomRegion(ho_Region, out ExpTmpOutVar_0, 4, 4);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.Union2(ho_o_RegionJieDian, ho_Region, out ExpTmpOutVar_0);
                  ho_o_RegionJieDian.Dispose();
                  ho_o_RegionJieDian = ExpTmpOutVar_0;
              }
              if (hv_FlagJieDian == null)
                  hv_FlagJieDian = new HTuple();
              hv_FlagJieDian[0] = 1;
          }
      }
      else if ((int)(new HTuple(hv_d_JieDian.TupleEqual(100))) != 0)
      {
          // The search starts from 1.0 whatever the value that selected it.
          hv_d_JieDian = 1.0;
          // The scale steps by 0.01 from 1.0 and stops at the first step with an empty result, or
          // once it reaches 1.5 (at most 50 passes). Nothing is written to the output or flags in
          // this loop.
          while ((int)(new HTuple(hv_d_JieDian.TupleLess(1.5))) != 0)
          {
              ho_ImageClosing4.Dispose();
              HOperatorSet.GrayClosingRect(ho_ImageZoom2, out ho_ImageClosing4, 15, 1);
              ho_ImageOpening.Dispose();
              HOperatorSet.GrayOpeningRect(ho_ImageClosing4, out ho_ImageOpening, 5, 1);
              // Each step raises the strict offset by d_Temp * 0.004. For d_Temp 135 that is 0.54
              // gray levels per pass, before the 135 floor and the 255 cap are applied.
              hv_d_Intensity = hv_d_Temp * 0.4 * hv_d_JieDian;
              ho_Region.Dispose();
              HOperatorSet.Threshold(ho_ImageClosing4, out ho_Region, new HTuple(135).TupleMax2(
                  (hv_Intensity + hv_d_Intensity).TupleMin2(255)), 255);
              {
                  HObject ExpTmpOutVar_0;
                  // The loop searches the central RegionInner from the CuShan setup instead of
                  // RegionJieDian1, and it does not remove TransDuo.
                  HOperatorSet.Intersection(ho_Region, ho_RegionInner, out ExpTmpOutVar_0);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.Difference(ho_Region, ho_RegionH1, out ExpTmpOutVar_0);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.Difference(ho_Region, ho_RegionLineH1, out ExpTmpOutVar_0);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              ho_RegionDilation2.Dispose();
              HOperatorSet.DilationRectangle1(ho_Region, out ho_RegionDilation2, 11, 11);
              hv_d_Intensity = hv_d_Temp * 0.3 * hv_d_JieDian;
              ho_Region.Dispose();
              HOperatorSet.Threshold(ho_ImageClosing4, out ho_Region, new HTuple(135).TupleMax2(
                  (hv_Intensity + hv_d_Intensity).TupleMin2(255)), 255);
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.Intersection(ho_Region, ho_RegionDilation2, out ExpTmpOutVar_0);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.Intersection(ho_Region, ho_RegionInner, out ExpTmpOutVar_0);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              ho_ImageSub.Dispose();
              HOperatorSet.SubImage(ho_ImageClosing4, ho_ImageOpening, out ho_ImageSub, 1, 0);
              ho_RegionCuShan3.Dispose();
              HOperatorSet.Threshold(ho_ImageSub, out ho_RegionCuShan3, 40, 255);
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.Intersection(ho_Region, ho_RegionCuShan3, out ExpTmpOutVar_0);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.Difference(ho_Region, ho_RegionH1, out ExpTmpOutVar_0);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.Difference(ho_Region, ho_RegionLineH1, out ExpTmpOutVar_0);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.ClosingRectangle1(ho_Region, out ExpTmpOutVar_0, 7, 3);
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
                  HOperatorSet.SelectShape(ho_Region, out ExpTmpOutVar_0, "width", "and", 2, 11);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.Union1(ho_Region, out ExpTmpOutVar_0);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_Row2, out hv_Column2);
              // An empty result ends the loop early. Otherwise the scale grows by 0.01 and the
              // pass repeats.
              if ((int)(new HTuple(hv_Area.TupleGreater(0))) == 0)
              {
                  break;
              }
              hv_d_JieDian = hv_d_JieDian + 0.01;
          }
      }

      hv_d_JieDian = hv_d_ChangeJieDian.TupleSelect(1);
      if ((int)(new HTuple(hv_d_JieDian.TupleGreater(0.001)).TupleAnd(new HTuple(hv_d_JieDian.TupleLess(50)))) != 0)
      {
          ho_ImageClosing4.Dispose();
          HOperatorSet.GrayClosingRect(ho_ImageZoom2, out ho_ImageClosing4, 15, 1);
          ho_ImageOpening.Dispose();
          HOperatorSet.GrayOpeningRect(ho_ImageClosing4, out ho_ImageOpening, 5, 1);
          // For example, d_Temp 135 and a scale of 1 give 108. With a mean of 130 the strict
          // threshold is min(255, 238) = 238, above the 220 floor.
          hv_d_Intensity = hv_d_Temp * 0.8 * hv_d_JieDian;
          ho_Region.Dispose();
          // This check uses a much higher strict threshold (at least 220, factor 0.8) and looser
          // surrounding pixels (factor 0.6, 40 * scale in the difference), and removes only the
          // 17-eroded line core instead of the full widened line.
          HOperatorSet.Threshold(ho_ImageClosing4, out ho_Region, new HTuple(220).TupleMax2(
              (hv_Intensity + hv_d_Intensity).TupleMin2(255)), 255);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Intersection(ho_Region, ho_RegionJieDian1, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          ho_RegionErosion4.Dispose();
          // RegionErosion4 is RegionH1 shortened by 17 columns. Knots near the left and right ends
          // of a bar survive its removal, while the bar body is still excluded.
          HOperatorSet.ErosionRectangle1(ho_RegionH1, out ho_RegionErosion4, 17, 1);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_Region, ho_RegionErosion4, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_Region, ho_RegionLineH1, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          ho_RegionDilation2.Dispose();
          HOperatorSet.DilationRectangle1(ho_Region, out ho_RegionDilation2, 11, 11);
          // The growth threshold uses factor 0.6: d_Temp 135, a scale of 1 and a mean of 130 give
          // 211, with a floor of 135.
          hv_d_Intensity = hv_d_Temp * 0.6 * hv_d_JieDian;
          ho_Region.Dispose();
          HOperatorSet.Threshold(ho_ImageClosing4, out ho_Region, new HTuple(135).TupleMax2(
              (hv_Intensity + hv_d_Intensity).TupleMin2(255)), 255);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Intersection(ho_Region, ho_RegionDilation2, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Intersection(ho_Region, ho_RegionJieDian1, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          ho_ImageSub.Dispose();
          HOperatorSet.SubImage(ho_ImageClosing4, ho_ImageOpening, out ho_ImageSub, 1, 0);
          ho_RegionCuShan3.Dispose();
          // Here the difference threshold scales too: 40 at scale 1 and 60 at 1.5.
          HOperatorSet.Threshold(ho_ImageSub, out ho_RegionCuShan3, 40 * hv_d_JieDian, 255);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Intersection(ho_Region, ho_RegionCuShan3, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_Region, ho_RegionH1, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_Region, ho_RegionErosion4, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_Region, ho_RegionLineH1, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_Region, ho_RegionTransDuo, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.ClosingRectangle1(ho_Region, out ExpTmpOutVar_0, 7, 3);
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
              HOperatorSet.SelectShape(ho_Region, out ExpTmpOutVar_0, "width", "and", 2, 11);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Union1(ho_Region, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_Row2, out hv_Column2);
          if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
          {
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.ZoomRegion(ho_Region, out ExpTmpOutVar_0, 4, 4);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.Union2(ho_o_RegionJieDian, ho_Region, out ExpTmpOutVar_0);
                  ho_o_RegionJieDian.Dispose();
                  ho_o_RegionJieDian = ExpTmpOutVar_0;
              }
              if (hv_FlagJieDian == null)
                  hv_FlagJieDian = new HTuple();
              hv_FlagJieDian[1] = 1;
          }
      }

      //断栅
      ho_RegionBackground.Dispose();
      // RegionBackground is the eroded interior without the closed bars. Its mean on ImageClosing,
      // still the 25-row closing, sets the XuYin scaling.
      HOperatorSet.Difference(ho_RegionV2, ho_RegionH1, out ho_RegionBackground);
      HOperatorSet.Intensity(ho_RegionBackground, ho_ImageClosing, out hv_Intensity, out hv_Deviation);
      // The background mean between the horizontal lines is clamped to 160..210, so d_Intensity =
      // 160 / mean lies in 0.762..1.0. For example, a mean of 200 gives 0.8. The XuYin thresholds
      // below divide by it, so a brighter background raises them.
      if ((int)(new HTuple(hv_Intensity.TupleLess(160))) != 0)
      {
          hv_Intensity = 160;
      }
      if ((int)(new HTuple(hv_Intensity.TupleGreater(210))) != 0)
      {
          hv_Intensity = 210;
      }
      // From here on hv_d_Intensity means this ratio. Only XuYin[3] and [4] divide by it.
      hv_d_Intensity = 160.0 / hv_Intensity;
      ho_o_RegionDuanShan.Dispose();
      HOperatorSet.GenEmptyRegion(out ho_o_RegionDuanShan);
      ho_o_RegionDuanShan2.Dispose();
      // Both DuanShan outputs become single empty regions, so their Union2 calls accumulate.
      HOperatorSet.GenEmptyRegion(out ho_o_RegionDuanShan2);
      ho_ImageClosing.Dispose();
      // From here on, ImageClosing is the 13x1 closing of ImageZoom2. The earlier 25x1 version is
      // gone, and the DuanShan and XuYin checks use this one.
      HOperatorSet.GrayClosingRect(ho_ImageZoom2, out ho_ImageClosing, 13, 1);
      ho_RegionZoom.Dispose();
      // RegionZoom is rebuilt from RegionV here because it held the half-scale lines since
      // CuShan[7]. XuYin[2] to [4] erode it again.
      HOperatorSet.ZoomRegion(ho_RegionV, out ho_RegionZoom, 0.25, 0.25);
      ho_RegionInner.Dispose();
      // This RegionInner, RegionV eroded 33 wide and 15 tall on the quarter grid, is read only by
      // DuanShan[0]. The full-resolution gap search replaces it.
      HOperatorSet.ErosionRectangle1(ho_RegionZoom, out ho_RegionInner, 33, 15);
      ho_o_RegionDuanShan.Dispose();
      HOperatorSet.GenEmptyRegion(out ho_o_RegionDuanShan);
      hv_d_DuanShan = hv_d_ChangeDuanShan.TupleSelect(0);
      if ((int)(new HTuple(hv_d_DuanShan.TupleGreater(0.001))) != 0)
      {
          ho_Region.Dispose();
          // Dark pixels (0 to 45) in the 13-row closing are candidates. The white overpaint keeps
          // off-grid area out of this range.
          HOperatorSet.Threshold(ho_ImageClosing, out ho_Region, 0, 45);
          ho_ImageClosing4.Dispose();
          // A 21x21 gray closing fills dark gaps up to about 20 pixels and gives a local bright
          // reference around each break.
          HOperatorSet.GrayClosingRect(ho_ImageClosing, out ho_ImageClosing4, 21, 21);
          ho_ImageSub3.Dispose();
          // A multiplier of -1 gives ImageClosing4 minus ImageClosing, which is positive where a
          // pixel is darker than its 21x21 closing. Together with the absolute limit of 0..45 this
          // marks dark breaks. The difference threshold is max(10, 20 * scale).
          HOperatorSet.SubImage(ho_ImageClosing, ho_ImageClosing4, out ho_ImageSub3, -1, 0);
          // For example, a scale of 0.4 gives max(10, 8) = 10, and a scale of 1.5 gives 30.
          ho_RegionThreshold.Dispose();
          HOperatorSet.Threshold(ho_ImageSub3, out ho_RegionThreshold, new HTuple(10).TupleMax2(20 * hv_d_DuanShan), 255);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Intersection(ho_Region, ho_RegionThreshold, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_Region, ho_RegionH1, out ExpTmpOutVar_0);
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
              // A closing 5 wide by 3 tall joins break fragments before the set splits into two
              // shape paths.
              HOperatorSet.ClosingRectangle1(ho_Region, out ExpTmpOutVar_0, 5, 3);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          ho_RegionOpening4.Dispose();
          // Opening 2 wide drops single-column pieces. The 5x5 growth and intersection then bring
          // back thin pixels that touch a piece at least 2 columns wide.
          HOperatorSet.OpeningRectangle1(ho_Region, out ho_RegionOpening4, 2, 1);
          ho_RegionDilation3.Dispose();
          HOperatorSet.DilationRectangle1(ho_RegionOpening4, out ho_RegionDilation3, 5, 5);
          ho_RegionOpening4.Dispose();
          // Pieces that survive the 2x1 opening are grown by 5x5 and cut back to the candidate,
          // which keeps thin gaps attached to a real break. Tall gaps found by the 1x7 closing and
          // 2x15 opening are added as well.
          HOperatorSet.Intersection(ho_RegionDilation3, ho_Region, out ho_RegionOpening4);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.ClosingRectangle1(ho_Region, out ExpTmpOutVar_0, 1, 7);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              // The 1x7 closing bridges short vertical gaps, and the 2x15 opening keeps only
              // pieces at least 2 columns wide and 15 rows tall.
              HOperatorSet.OpeningRectangle1(ho_Region, out ExpTmpOutVar_0, 2, 15);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Union2(ho_RegionOpening4, ho_Region, out ExpTmpOutVar_0);
              ho_RegionOpening4.Dispose();
              ho_RegionOpening4 = ExpTmpOutVar_0;
          }
          ho_Region.Dispose();
          HOperatorSet.Union1(ho_RegionOpening4, out ho_Region);
          HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_Row2, out hv_Column2);
          // Any pixel left fires DuanShan[0]. The region is zoomed by 4 onto the input grid.
          if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
          {
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.ZoomRegion(ho_Region, out ExpTmpOutVar_0, 4, 4);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.Union2(ho_o_RegionDuanShan, ho_Region, out ExpTmpOutVar_0);
                  ho_o_RegionDuanShan.Dispose();
                  ho_o_RegionDuanShan = ExpTmpOutVar_0;
              }
              if (hv_FlagDuanShan == null)
                  hv_FlagDuanShan = new HTuple();
              hv_FlagDuanShan[0] = 1;
          }
      }

      ho_RegionH2.Dispose();
      // RegionH zoomed by 2 is the bar mask at ImageGray4 resolution, used by the full-resolution
      // gap search below.
      HOperatorSet.ZoomRegion(ho_RegionH, out ho_RegionH2, 2, 2);
      ho_ImageMean.Dispose();
      // This part runs at full resolution and without a scale value, so it always contributes to
      // RegionDuanShan. A 1x43 vertical mean is subtracted to keep pixels at least 45 brighter
      // than their column neighbourhood.
      HOperatorSet.MeanImage(ho_i_ImageGray4, out ho_ImageMean, 1, 43);
      ho_ImageSub.Dispose();
      HOperatorSet.SubImage(ho_i_ImageGray4, ho_ImageMean, out ho_ImageSub, 1, 0);
      ho_Region.Dispose();
      HOperatorSet.Threshold(ho_ImageSub, out ho_Region, 45.0, 255);
      ho_RegionInner.Dispose();
      // RegionInner is replaced here by a full-resolution mask: RegionV eroded 21x21. XuYin[0] and
      // [1] later zoom this same region down.
      HOperatorSet.ErosionRectangle1(ho_RegionV, out ho_RegionInner, 21, 21);
      ho_RegionThreshold.Dispose();
      HOperatorSet.Intersection(ho_Region, ho_RegionInner, out ho_RegionThreshold);
      ho_Region.Dispose();
      // Closing 5 wide by 3 tall and opening 11 wide by 2 tall keep bright horizontal segments at
      // least 11 columns long.
      HOperatorSet.ClosingRectangle1(ho_RegionThreshold, out ho_Region, 5, 3);
      {
          HObject ExpTmpOutVar_0;
          HOperatorSet.OpeningRectangle1(ho_Region, out ExpTmpOutVar_0, 11, 2);
          ho_Region.Dispose();
          ho_Region = ExpTmpOutVar_0;
      }
      ho_RegionParts.Dispose();
      // RegionParts (the vertical closing) is not used after this; only the horizontal 51x1
      // closing in RegionClosing3 is.
      HOperatorSet.ClosingRectangle1(ho_Region, out ho_RegionParts, 1, 51);
      ho_RegionClosing3.Dispose();
      // The 51-wide closing bridges horizontal breaks shorter than about 51 columns. The bridged
      // pixels are what the difference below picks up.
      HOperatorSet.ClosingRectangle1(ho_Region, out ho_RegionClosing3, 51, 1);
      ho_RegionLineV2.Dispose();
      HOperatorSet.ZoomRegion(ho_RegionLineV, out ho_RegionLineV2, 2, 2);
      ho_RegionLineV1.Dispose();
      // RegionLineV at full scale is narrowed by 21 columns (about 10 on each side) before it is
      // split into components and sorted.
      HOperatorSet.ErosionRectangle1(ho_RegionLineV2, out ho_RegionLineV1, 21, 1);
      ho_ConnectedRegions3.Dispose();
      HOperatorSet.Connection(ho_RegionLineV1, out ho_ConnectedRegions3);
      ho_SortedRegions.Dispose();
      // Only the first and last vertical line, in row order, are checked for horizontal breaks. At
      // least one connected component is required, or SelectObj with Number 0 fails.
      HOperatorSet.SortRegion(ho_ConnectedRegions3, out ho_SortedRegions, "first_point", "true", "row");
      // With a single component, the first and last objects are the same, and the union is just
      // that component.
      HOperatorSet.CountObj(ho_SortedRegions, out hv_Number);
      ho_RegionOuterLines.Dispose();
      HOperatorSet.SelectObj(ho_SortedRegions, out ho_RegionOuterLines, 1);
      ho_RegionLast.Dispose();
      HOperatorSet.SelectObj(ho_SortedRegions, out ho_RegionLast, hv_Number);
      {
          HObject ExpTmpOutVar_0;
          HOperatorSet.Union2(ho_RegionOuterLines, ho_RegionLast, out ExpTmpOutVar_0);
          ho_RegionOuterLines.Dispose();
          ho_RegionOuterLines = ExpTmpOutVar_0;
      }
      ho_RegionDifference3.Dispose();
      // The 51x1 closing minus the region itself gives the horizontal gaps. Gaps inside the closed
      // horizontal bars, and within 5 rows of a bright pixel, are removed before intersecting with
      // the outer lines.
      HOperatorSet.Difference(ho_RegionClosing3, ho_Region, out ho_RegionDifference3);
      ho_RegionClosing4.Dispose();
      // The full-scale bars are closed 40 columns wide, so gaps that lie within a bar band are not
      // reported.
      HOperatorSet.ClosingRectangle1(ho_RegionH2, out ho_RegionClosing4, 40, 1);
      {
          HObject ExpTmpOutVar_0;
          HOperatorSet.Difference(ho_RegionDifference3, ho_RegionClosing4, out ExpTmpOutVar_0);
          ho_RegionDifference3.Dispose();
          ho_RegionDifference3 = ExpTmpOutVar_0;
      }
      {
          HObject ExpTmpOutVar_0;
          // RegionThreshold is still the unclosed bright set inside the 21-eroded area. Its 1x11
          // growth is the exclusion zone around real bright pixels.
          HOperatorSet.DilationRectangle1(ho_RegionThreshold, out ExpTmpOutVar_0, 1, 11);
          ho_RegionThreshold.Dispose();
          ho_RegionThreshold = ExpTmpOutVar_0;
      }
      {
          HObject ExpTmpOutVar_0;
          HOperatorSet.Difference(ho_RegionDifference3, ho_RegionThreshold, out ExpTmpOutVar_0);
          ho_RegionDifference3.Dispose();
          ho_RegionDifference3 = ExpTmpOutVar_0;
      }
      ho_RegionDuanShan1.Dispose();
      // Only gaps on the first and last lines are kept, and they are then split into components
      // for the width test.
      HOperatorSet.Intersection(ho_RegionDifference3, ho_RegionOuterLines, out ho_RegionDuanShan1);
      {
          HObject ExpTmpOutVar_0;
          HOperatorSet.OpeningRectangle1(ho_RegionDuanShan1, out ExpTmpOutVar_0, 1, 1);
          ho_RegionDuanShan1.Dispose();
          ho_RegionDuanShan1 = ExpTmpOutVar_0;
      }
      {
          HObject ExpTmpOutVar_0;
          HOperatorSet.Connection(ho_RegionDuanShan1, out ExpTmpOutVar_0);
          ho_RegionDuanShan1.Dispose();
          ho_RegionDuanShan1 = ExpTmpOutVar_0;
      }
      ho_SelectedRegions.Dispose();
      // Gaps at least 5 pixels wide are added to the output without an area test, and no flag is
      // set for them.
      HOperatorSet.SelectShape(ho_RegionDuanShan1, out ho_SelectedRegions, "width", "and", 5, 999999999);
      ho_RegionDuanShan1.Dispose();
      HOperatorSet.Union1(ho_SelectedRegions, out ho_RegionDuanShan1);
      {
          HObject ExpTmpOutVar_0;
          HOperatorSet.Union2(ho_o_RegionDuanShan, ho_RegionDuanShan1, out ExpTmpOutVar_0);
          ho_o_RegionDuanShan.Dispose();
          ho_o_RegionDuanShan = ExpTmpOutVar_0;
      }

      ho_Region.Dispose();
      // ImageSub still holds the full-resolution vertical top-hat. The threshold is repeated
      // because Region was closed and opened since.
      HOperatorSet.Threshold(ho_ImageSub, out ho_Region, 45.0, 255);
      ho_Rectangle1.Dispose();
      // A thin bar at 45° opens the bright pixels so only diagonal strokes remain. Closing with a
      // bar five times longer bridges breaks along them, and the difference leaves the bridged
      // gaps. A short bar at the opposite angle then removes single-pixel residue. The same is
      // repeated for -45°.
      HOperatorSet.GenRectangle2(out ho_Rectangle1, 10, 10, (new HTuple(45)).TupleRad(), 20, 0.01);
      ho_RegionCuShan3.Dispose();
      // Opening and closing do not depend on where the structuring element is placed, so the
      // rectangle centres have no effect; only angle and half-lengths matter. Half-lengths 20 and
      // 0.01 give a one-pixel bar about 41 long.
      HOperatorSet.Opening(ho_Region, ho_Rectangle1, out ho_RegionCuShan3);
      ho_Rectangle2.Dispose();
      // The closing bar has half-length 100, about 201 pixels, so gaps up to that length along a
      // diagonal stroke are bridged.
      HOperatorSet.GenRectangle2(out ho_Rectangle2, 50, 50, (new HTuple(45)).TupleRad(), 100, 0.01);
      ho_RegionCuShan4.Dispose();
      HOperatorSet.Closing(ho_RegionCuShan3, ho_Rectangle2, out ho_RegionCuShan4);
      ho_RegionCuShan5.Dispose();
      HOperatorSet.Difference(ho_RegionCuShan4, ho_RegionCuShan3, out ho_RegionCuShan5);
      ho_Rectangle3.Dispose();
      // Half-length 2 gives a bar about 5 pixels long, across the stroke direction.
      HOperatorSet.GenRectangle2(out ho_Rectangle3, 1, 1, (new HTuple(-45)).TupleRad(), 2, 0.01);
      ho_RegionDuanShan2.Dispose();
      HOperatorSet.Opening(ho_RegionCuShan5, ho_Rectangle3, out ho_RegionDuanShan2);
      ho_Rectangle1.Dispose();
      HOperatorSet.GenRectangle2(out ho_Rectangle1, 10, 10, (new HTuple(-45)).TupleRad(), 20, 0.01);
      ho_RegionCuShan3.Dispose();
      HOperatorSet.Opening(ho_Region, ho_Rectangle1, out ho_RegionCuShan3);
      ho_Rectangle2.Dispose();
      HOperatorSet.GenRectangle2(out ho_Rectangle2, 50, 50, (new HTuple(-45)).TupleRad(), 100, 0.01);
      ho_RegionCuShan4.Dispose();
      HOperatorSet.Closing(ho_RegionCuShan3, ho_Rectangle2, out ho_RegionCuShan4);
      ho_RegionCuShan5.Dispose();
      HOperatorSet.Difference(ho_RegionCuShan4, ho_RegionCuShan3, out ho_RegionCuShan5);
      ho_Rectangle3.Dispose();
      HOperatorSet.GenRectangle2(out ho_Rectangle3, 1, 1, (new HTuple(45)).TupleRad(), 2, 0.01);
      ho_RegionDuanShan3.Dispose();
      HOperatorSet.Opening(ho_RegionCuShan5, ho_Rectangle3, out ho_RegionDuanShan3);
      {
          HObject ExpTmpOutVar_0;
          // The results for both diagonal directions are merged before the location limits below.
          HOperatorSet.Union2(ho_RegionDuanShan2, ho_RegionDuanShan3, out ExpTmpOutVar_0);
          ho_RegionDuanShan2.Dispose();
          ho_RegionDuanShan2 = ExpTmpOutVar_0;
      }
      ho_RegionDilation4.Dispose();
      // Diagonal gaps count only within 100x100 of DiffEdge and inside RegionV eroded by 20. They
      // go to the second DuanShan output without a flag.
      HOperatorSet.DilationRectangle1(ho_DiffEdge, out ho_RegionDilation4, 100, 100);
      ho_RegionErosion5.Dispose();
      // RegionV eroded by 20 in both directions keeps the diagonal search away from the border.
      HOperatorSet.ErosionRectangle1(ho_RegionV, out ho_RegionErosion5, 20, 20);
      {
          HObject ExpTmpOutVar_0;
          HOperatorSet.Intersection(ho_RegionDilation4, ho_RegionErosion5, out ExpTmpOutVar_0);
          ho_RegionDilation4.Dispose();
          ho_RegionDilation4 = ExpTmpOutVar_0;
      }
      {
          HObject ExpTmpOutVar_0;
          HOperatorSet.Intersection(ho_RegionDuanShan2, ho_RegionDilation4, out ExpTmpOutVar_0);
          ho_RegionDuanShan2.Dispose();
          ho_RegionDuanShan2 = ExpTmpOutVar_0;
      }
      HOperatorSet.AreaCenter(ho_RegionDuanShan2, out hv_Area3, out hv_Row4, out hv_Column4);
      {
          HObject ExpTmpOutVar_0;
          // This is added without any size or area test. The region is already on the input grid.
          HOperatorSet.Union2(ho_o_RegionDuanShan2, ho_RegionDuanShan2, out ExpTmpOutVar_0);
          ho_o_RegionDuanShan2.Dispose();
          ho_o_RegionDuanShan2 = ExpTmpOutVar_0;
      }

      //虚印
      ho_ImageOpening.Dispose();
      // ImageOpening here is the 17x1 opening of the current ImageClosing; XuYin[2], [3] and [4]
      // all start from it.
      HOperatorSet.GrayOpeningRect(ho_ImageClosing, out ho_ImageOpening, 17, 1);
      ho_o_RegionXuYin.Dispose();
      HOperatorSet.GenEmptyRegion(out ho_o_RegionXuYin);
      hv_d_XuYin = hv_d_ChangeXuYin.TupleSelect(0);
      if ((int)(new HTuple(hv_d_XuYin.TupleGreater(0.001))) != 0)
      {
          ho_ImageClosing2.Dispose();
          // Read height first, this is a 33-row closing of the current 13-row ImageClosing. The
          // difference is how much darker a pixel is than the bright level above and below it.
          HOperatorSet.GrayClosingRect(ho_ImageClosing, out ho_ImageClosing2, 33, 1);
          ho_ImageSub.Dispose();
          // The closing-minus-image difference is positive where a line is darker than the 33x1
          // closing around it, which is where faint print shows. For example, a scale of 1 gives
          // thresholds of 40 inside the inner mask and 70 everywhere.
          HOperatorSet.SubImage(ho_ImageClosing2, ho_ImageClosing, out ho_ImageSub, 1, 0);
          ho_Region.Dispose();
          // For example, a scale of 0.4 gives max(20, 16) = 20, and a scale of 1.5 gives 60 inside
          // the mask and 105 everywhere.
          HOperatorSet.Threshold(ho_ImageSub, out ho_Region, new HTuple(20).TupleMax2(40 * hv_d_XuYin), 255);
          ho_RegionJieDian1.Dispose();
          // RegionInner is the 33x15 erosion made for DuanShan; zooming it by 0.25 again shrinks
          // it to 1/16 of the grid.
          HOperatorSet.ZoomRegion(ho_RegionInner, out ho_RegionJieDian1, 0.25, 0.25);
          {
              HObject ExpTmpOutVar_0;
              // The 1-wide, 31-tall erosion trims about 15 rows from the top and bottom of that
              // mask.
              HOperatorSet.ErosionRectangle1(ho_RegionJieDian1, out ExpTmpOutVar_0, 1, 31);
              ho_RegionJieDian1.Dispose();
              ho_RegionJieDian1 = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Intersection(ho_Region, ho_RegionJieDian1, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          ho_RegionCuShan3.Dispose();
          HOperatorSet.Threshold(ho_ImageSub, out ho_RegionCuShan3, new HTuple(20).TupleMax2(70 * hv_d_XuYin), 255);
          {
              HObject ExpTmpOutVar_0;
              // The result is the weaker threshold inside the trimmed mask plus the stronger one
              // anywhere, and the closed bars are removed next.
              HOperatorSet.Union2(ho_Region, ho_RegionCuShan3, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_Region, ho_RegionH1, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          ho_RegionCuShan3.Dispose();
          // Two shape paths are merged: pieces closed 11 wide and then opened 17 by 3, and pieces
          // opened 9 wide directly.
          HOperatorSet.ClosingRectangle1(ho_Region, out ho_RegionCuShan3, 11, 1);
          ho_RegionOpening5.Dispose();
          HOperatorSet.OpeningRectangle1(ho_RegionCuShan3, out ho_RegionOpening5, 17, 3);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.OpeningRectangle1(ho_Region, out ExpTmpOutVar_0, 9, 1);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Union2(ho_RegionOpening5, ho_Region, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Union1(ho_Region, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_Row2, out hv_Column2);
          // Any pixel left fires XuYin[0].
          if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
          {
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.ZoomRegion(ho_Region, out ExpTmpOutVar_0, 4, 4);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.Union2(ho_o_RegionXuYin, ho_Region, out ExpTmpOutVar_0);
                  ho_o_RegionXuYin.Dispose();
                  ho_o_RegionXuYin = ExpTmpOutVar_0;
              }
              if (hv_FlagXuYin == null)
                  hv_FlagXuYin = new HTuple();
              hv_FlagXuYin[0] = 1;
          }
      }

      hv_d_XuYin = hv_d_ChangeXuYin.TupleSelect(1);
      if ((int)(new HTuple(hv_d_XuYin.TupleGreater(0.001))) != 0)
      {
          ho_ImageOpening3.Dispose();
          HOperatorSet.GrayOpeningRect(ho_ImageClosing, out ho_ImageOpening3, 1, 3);
          ho_ImageClosing2.Dispose();
          // Read height first, this is a 1-row, 3-column opening and a 5-row, 17-column closing.
          // The difference is how much darker a pixel is than its closed neighbourhood.
          HOperatorSet.GrayClosingRect(ho_ImageOpening3, out ho_ImageClosing2, 5, 17);
          ho_ImageSub.Dispose();
          // A 5x17 closing after a 1x3 opening measures vertical fading; the threshold is max(15,
          // 40 * scale).
          HOperatorSet.SubImage(ho_ImageClosing2, ho_ImageOpening3, out ho_ImageSub, 1, 0);
          ho_Region.Dispose();
          // For example, a scale of 0.3 gives max(15, 12) = 15, and a scale of 1 gives 40.
          HOperatorSet.Threshold(ho_ImageSub, out ho_Region, new HTuple(15).TupleMax2(40 * hv_d_XuYin), 255);
          ho_RegionV3.Dispose();
          // This is the same quarter-grid mask as in XuYin[0]: RegionV's full-resolution 21x21
          // erosion zoomed by 0.25, here without the 31-row trim.
          HOperatorSet.ZoomRegion(ho_RegionInner, out ho_RegionV3, 0.25, 0.25);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Intersection(ho_Region, ho_RegionV3, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_Region, ho_RegionLineH1, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_Region, ho_RegionH1, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              // An 11-tall opening keeps vertical runs. After a 5-row growth and a 7-wide closing,
              // components at least 50 rows tall (200 at full scale) count and are widened 13
              // columns.
              HOperatorSet.OpeningRectangle1(ho_Region, out ExpTmpOutVar_0, 1, 11);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.DilationRectangle1(ho_Region, out ExpTmpOutVar_0, 1, 5);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.ClosingRectangle1(ho_Region, out ExpTmpOutVar_0, 7, 1);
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
              HOperatorSet.SelectShape(ho_Region, out ExpTmpOutVar_0, "height", "and", 50, 99999);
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
              HOperatorSet.DilationRectangle1(ho_Region, out ExpTmpOutVar_0, 13, 1);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Union1(ho_Region, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_Row2, out hv_Column2);
          if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
          {
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.ZoomRegion(ho_Region, out ExpTmpOutVar_0, 4, 4);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.Union2(ho_o_RegionXuYin, ho_Region, out ExpTmpOutVar_0);
                  ho_o_RegionXuYin.Dispose();
                  ho_o_RegionXuYin = ExpTmpOutVar_0;
              }
              if (hv_FlagXuYin == null)
                  hv_FlagXuYin = new HTuple();
              hv_FlagXuYin[1] = 1;
          }
      }

      ho_ImageClosing2.Dispose();
      // ImageClosing2 is built outside the branches because XuYin[2] and [3] both read it. It is
      // the 17-row opening closed 7 rows by 3 columns.
      HOperatorSet.GrayClosingRect(ho_ImageOpening, out ho_ImageClosing2, 7, 3);
      hv_d_XuYin = hv_d_ChangeXuYin.TupleSelect(2);
      if ((int)(new HTuple(hv_d_XuYin.TupleGreater(0.001))) != 0)
      {
          ho_ImageMean.Dispose();
          // The 1x41 opening removes the vertical background so weak short stretches stand out;
          // the threshold is max(11, 23 * scale).
          HOperatorSet.MeanImage(ho_ImageClosing2, out ho_ImageMean, 2, 9);
          ho_ImageOpening4.Dispose();
          HOperatorSet.GrayOpeningRect(ho_ImageMean, out ho_ImageOpening4, 1, 41);
          ho_ImageSub.Dispose();
          HOperatorSet.SubImage(ho_ImageMean, ho_ImageOpening4, out ho_ImageSub, 1, 0);
          ho_Region.Dispose();
          // For example, a scale of 0.4 gives max(11, 9.2) = 11, and a scale of 1 gives 23.
          HOperatorSet.Threshold(ho_ImageSub, out ho_Region, new HTuple(11).TupleMax2(23 * hv_d_XuYin), 255);
          {
              HObject ExpTmpOutVar_0;
              // RegionCuShan2 is whatever CuShan[2] left, or empty if that branch never ran;
              // excluding it keeps thickened areas out of the faint-print result.
              HOperatorSet.Difference(ho_Region, ho_RegionCuShan2, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          ho_RegionLineH2.Dispose();
          // The closed bars are removed with a wide margin (21 columns, 11 rows). Then the line
          // pairs, closed 42 rows and widened 21 columns, are removed too.
          HOperatorSet.DilationRectangle1(ho_RegionH1, out ho_RegionLineH2, 21, 11);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_Region, ho_RegionLineH2, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          ho_RegionLineH2.Dispose();
          HOperatorSet.ClosingRectangle1(ho_RegionLineH1, out ho_RegionLineH2, 3, 42);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.DilationRectangle1(ho_RegionLineH2, out ExpTmpOutVar_0, 21, 1);
              ho_RegionLineH2.Dispose();
              ho_RegionLineH2 = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_Region, ho_RegionLineH2, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          ho_RegionInner.Dispose();
          // RegionZoom is the quarter-scale RegionV zoomed above, so this gives the 31x31 inner
          // area on the ImageZoom2 grid.
          HOperatorSet.ErosionRectangle1(ho_RegionZoom, out ho_RegionInner, 31, 31);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Intersection(ho_Region, ho_RegionInner, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              // Closing 5 wide by 41 tall joins pieces along columns. Components at least 101 rows
              // tall are widened 11 columns and closed 60 rows, and must then reach 251 rows (1004
              // at full scale).
              HOperatorSet.ClosingRectangle1(ho_Region, out ExpTmpOutVar_0, 5, 41);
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
              HOperatorSet.SelectShape(ho_Region, out ExpTmpOutVar_0, "height", "and", 101, 99999);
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
              HOperatorSet.DilationRectangle1(ho_Region, out ExpTmpOutVar_0, 11, 1);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.ClosingRectangle1(ho_Region, out ExpTmpOutVar_0, 1, 60);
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
              HOperatorSet.SelectShape(ho_Region, out ExpTmpOutVar_0, "height", "and", 251, 99999);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Union1(ho_Region, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_Row2, out hv_Column2);
          if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
          {
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.ZoomRegion(ho_Region, out ExpTmpOutVar_0, 4, 4);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.Union2(ho_o_RegionXuYin, ho_Region, out ExpTmpOutVar_0);
                  ho_o_RegionXuYin.Dispose();
                  ho_o_RegionXuYin = ExpTmpOutVar_0;
              }
              if (hv_FlagXuYin == null)
                  hv_FlagXuYin = new HTuple();
              hv_FlagXuYin[2] = 1;
          }
      }

      hv_d_XuYin = hv_d_ChangeXuYin.TupleSelect(3);
      if ((int)(new HTuple(hv_d_XuYin.TupleGreater(0.001))) != 0)
      {
          ho_ImageSub.Dispose();
          // ImageClosing2 minus ImageOpening is what the 7x3 gray closing added on top of the
          // 17-row opening, that is, the small dark gaps it filled.
          HOperatorSet.SubImage(ho_ImageClosing2, ho_ImageOpening, out ho_ImageSub, 1, 0);
          ho_Region.Dispose();
          // Threshold = max(5, scale * 20 / d_Intensity). For example, a background mean of 200
          // (d_Intensity 0.8) and a scale of 1 give 25.
          HOperatorSet.Threshold(ho_ImageSub, out ho_Region, new HTuple(5).TupleMax2(hv_d_XuYin * 20 / hv_d_Intensity), 255);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_Region, ho_RegionCuShan2, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_Region, ho_RegionH1, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          ho_RegionInner.Dispose();
          // The mask is rebuilt here so this check does not depend on XuYin[2] having run. It is
          // the same 31x31 erosion.
          HOperatorSet.ErosionRectangle1(ho_RegionZoom, out ho_RegionInner, 31, 31);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Intersection(ho_Region, ho_RegionInner, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              // The set is widened 5 columns, closed 5 by 11 and split. Components at least 51
              // rows tall are grown 31 rows and closed 35 columns before the final selection.
              HOperatorSet.DilationRectangle1(ho_Region, out ExpTmpOutVar_0, 5, 1);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.ClosingRectangle1(ho_Region, out ExpTmpOutVar_0, 5, 11);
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
              HOperatorSet.SelectShape(ho_Region, out ExpTmpOutVar_0, "height", "and", 51, 99999);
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
              HOperatorSet.DilationRectangle1(ho_Region, out ExpTmpOutVar_0, 1, 31);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.ClosingRectangle1(ho_Region, out ExpTmpOutVar_0, 35, 1);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Connection(ho_Region, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          ho_RegionCuShan3.Dispose();
          // Blobs count when they are at least 100 tall or at least 3000 in area; the two sets are
          // merged.
          HOperatorSet.SelectShape(ho_Region, out ho_RegionCuShan3, "height", "and", 100, 99999);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.SelectShape(ho_Region, out ExpTmpOutVar_0, "area", "and", 3000, 99999);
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
              HOperatorSet.Union1(ho_RegionCuShan3, out ExpTmpOutVar_0);
              ho_RegionCuShan3.Dispose();
              ho_RegionCuShan3 = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Union2(ho_Region, ho_RegionCuShan3, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              // The merged set is widened 15 columns and united, and any pixel left fires
              // XuYin[3].
              HOperatorSet.DilationRectangle1(ho_Region, out ExpTmpOutVar_0, 15, 1);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Union1(ho_Region, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_Row2, out hv_Column2);
          if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
          {
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.ZoomRegion(ho_Region, out ExpTmpOutVar_0, 4, 4);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.Union2(ho_o_RegionXuYin, ho_Region, out ExpTmpOutVar_0);
                  ho_o_RegionXuYin.Dispose();
                  ho_o_RegionXuYin = ExpTmpOutVar_0;
              }
              if (hv_FlagXuYin == null)
                  hv_FlagXuYin = new HTuple();
              hv_FlagXuYin[3] = 1;
          }
      }

      ho_ImageCopy.Dispose();
      // Work on a copy, because the overpaints below would otherwise alter ImageOpening.
      HOperatorSet.CopyImage(ho_ImageOpening, out ho_ImageCopy);
      hv_d_XuYin = hv_d_ChangeXuYin.TupleSelect(4);
      if ((int)(new HTuple(hv_d_XuYin.TupleGreater(0.001))) != 0)
      {
          ho_RegionInner.Dispose();
          // RegionInner is the quarter-scale RegionV eroded 15 wide by 11 tall. Difference with
          // the image gives the part of the image domain outside that area.
          HOperatorSet.ErosionRectangle1(ho_RegionZoom, out ho_RegionInner, 15, 11);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_ImageCopy, ho_RegionInner, out ExpTmpOutVar_0);
              ho_RegionInner.Dispose();
              ho_RegionInner = ExpTmpOutVar_0;
          }
          // Off-grid pixels are painted white and the eroded horizontal bars black. Only the
          // spaces between bars are measured, and the bars do not show up as dark areas.
          HOperatorSet.OverpaintRegion(ho_ImageCopy, ho_RegionInner, 255, "fill");
          ho_RegionInner.Dispose();
          // The bars, shortened by 7 columns, are painted black so they read as dark. The bar mask
          // removed further down covers them again.
          HOperatorSet.ErosionRectangle1(ho_RegionH1, out ho_RegionInner, 7, 1);
          HOperatorSet.OverpaintRegion(ho_ImageCopy, ho_RegionInner, 0, "fill");
          {
              HObject ExpTmpOutVar_0;
              // Halving puts this image at 1/8 of ImageGray4. The 5x5 mean, 11x11 opening and
              // 31x31 closing then make ImageSub the depth of dark areas below their bright
              // surroundings.
              HOperatorSet.ZoomImageFactor(ho_ImageCopy, out ExpTmpOutVar_0, 0.5, 0.5, "constant");
              ho_ImageCopy.Dispose();
              ho_ImageCopy = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.MeanImage(ho_ImageCopy, out ExpTmpOutVar_0, 5, 5);
              ho_ImageCopy.Dispose();
              ho_ImageCopy = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.GrayOpeningRect(ho_ImageCopy, out ExpTmpOutVar_0, 11, 11);
              ho_ImageCopy.Dispose();
              ho_ImageCopy = ExpTmpOutVar_0;
          }
          ho_ImageClosing5.Dispose();
          HOperatorSet.GrayClosingRect(ho_ImageCopy, out ho_ImageClosing5, 31, 31);
          ho_ImageSub.Dispose();
          HOperatorSet.SubImage(ho_ImageClosing5, ho_ImageCopy, out ho_ImageSub, 1, 0);
          ho_Region.Dispose();
          // Threshold = 80 / d_Intensity, giving 80 to 105 for a background mean of 160 to 210.
          // Seeds are grown by 31x31, and the looser 60 / d_Intensity pixels count only inside
          // them.
          HOperatorSet.Threshold(ho_ImageSub, out ho_Region, 80 / hv_d_Intensity, 255);
          {
              HObject ExpTmpOutVar_0;
              // The black-painted bar mask is brought to the 1/8 grid and widened 5 columns, so
              // its edges, which the closing spreads, are removed too.
              HOperatorSet.ZoomRegion(ho_RegionInner, out ExpTmpOutVar_0, 0.5, 0.5);
              ho_RegionInner.Dispose();
              ho_RegionInner = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.DilationRectangle1(ho_RegionInner, out ExpTmpOutVar_0, 5, 1);
              ho_RegionInner.Dispose();
              ho_RegionInner = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_Region, ho_RegionInner, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          ho_RegionCuShan1.Dispose();
          // RegionCuShan1 is reused as the half-scale RegionV2 on the 1/8 grid, and its 7x7
          // erosion is the search frame.
          HOperatorSet.ZoomRegion(ho_RegionV2, out ho_RegionCuShan1, 0.5, 0.5);
          ho_RegionErosion3.Dispose();
          HOperatorSet.ErosionRectangle1(ho_RegionCuShan1, out ho_RegionErosion3, 7, 7);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Intersection(ho_Region, ho_RegionErosion3, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              // A 3x3 opening drops specks, and the 31x31 growth makes the window for the looser
              // threshold.
              HOperatorSet.OpeningRectangle1(ho_Region, out ExpTmpOutVar_0, 3, 3);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.DilationRectangle1(ho_Region, out ExpTmpOutVar_0, 31, 31);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          ho_RegionCuShan3.Dispose();
          // For example, a background mean of 200 (d_Intensity 0.8) gives 100 for seeds and 75 for
          // the grown pixels.
          HOperatorSet.Threshold(ho_ImageSub, out ho_RegionCuShan3, 60 / hv_d_Intensity, 255);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Intersection(ho_Region, ho_RegionCuShan3, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_Region, ho_RegionInner, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              // Areas found by CuShan[2] are kept out here, as in XuYin[2] and [3].
              HOperatorSet.Difference(ho_Region, ho_RegionCuShan2, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Intersection(ho_Region, ho_RegionErosion3, out ExpTmpOutVar_0);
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
              // Components of at least 100 pixels on the 1/8 grid (6400 at full scale) count.
              HOperatorSet.SelectShape(ho_Region, out ExpTmpOutVar_0, "area", "and", 100, 99999);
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
              // This check ran at 1/8 of ImageGray4, so the region is zoomed by 2 here and by 4
              // below.
              HOperatorSet.ZoomRegion(ho_Region, out ExpTmpOutVar_0, 2, 2);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_Row2, out hv_Column2);
          if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
          {
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.ZoomRegion(ho_Region, out ExpTmpOutVar_0, 4, 4);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.Union2(ho_o_RegionXuYin, ho_Region, out ExpTmpOutVar_0);
                  ho_o_RegionXuYin.Dispose();
                  ho_o_RegionXuYin = ExpTmpOutVar_0;
              }
              if (hv_FlagXuYin == null)
                  hv_FlagXuYin = new HTuple();
              hv_FlagXuYin[4] = 1;
          }
      }

      ho_ImageZoom2.Dispose();
      // ImageZoom1 was reduced to 1/16 of ImageGray4 before CuShan[10], so this ImageZoom2 is smaller
      // again than the one the earlier checks used.
      HOperatorSet.ZoomImageFactor(ho_ImageZoom1, out ho_ImageZoom2, 0.5, 0.5, "constant");
      ho_ImageOpening.Dispose();
      // Read height first, these are a 7-row opening, an 11-row closing, a 5-wide binomial filter
      // and a 5-column gray dilation. Subtracting the 51-row opening of that leaves bright detail
      // shorter than 51 rows.
      HOperatorSet.GrayOpeningRect(ho_ImageZoom2, out ho_ImageOpening, 7, 1);
      ho_ImageClosing.Dispose();
      HOperatorSet.GrayClosingRect(ho_ImageOpening, out ho_ImageClosing, 11, 1);
      ho_ImageBinomial.Dispose();
      HOperatorSet.BinomialFilter(ho_ImageClosing, out ho_ImageBinomial, 5, 1);
      ho_ImageDilation.Dispose();
      HOperatorSet.GrayDilationRect(ho_ImageBinomial, out ho_ImageDilation, 1, 5);
      ho_ImageOpening.Dispose();
      HOperatorSet.GrayOpeningRect(ho_ImageDilation, out ho_ImageOpening, 51, 1);
      ho_ImageSub.Dispose();
      HOperatorSet.SubImage(ho_ImageBinomial, ho_ImageOpening, out ho_ImageSub, 1, 0);
      // The CuShan[12] scale is read only here, after the XuYin checks. Its flag still goes to
      // index 12, because flag positions follow the parameter index, not the order in which checks
      // run.
      hv_i_Temp = hv_d_ChangeCuShan.TupleSelect(12);
      if ((int)(new HTuple(hv_i_Temp.TupleGreater(0.001))) != 0)
      {
          ho_Region.Dispose();
          // Threshold = max(30, 60 * scale); for example, a scale of 1.2 gives 72.
          HOperatorSet.Threshold(ho_ImageSub, out ho_Region, new HTuple(30).TupleMax2(hv_i_Temp * 60), 255);
          {
              HObject ExpTmpOutVar_0;
              // RegionDiffRect is the copy made at the start, so halving it here changes only the
              // copy.
              HOperatorSet.ZoomRegion(ho_RegionDiffRect, out ExpTmpOutVar_0, 0.5, 0.5);
              ho_RegionDiffRect.Dispose();
              ho_RegionDiffRect = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Difference(ho_Region, ho_RegionDiffRect, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              // Candidates are kept only on RegionLineH1, then closed and opened 5 rows tall so
              // short vertical fragments are bridged or dropped.
              HOperatorSet.Intersection(ho_Region, ho_RegionLineH1, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.ClosingRectangle1(ho_Region, out ExpTmpOutVar_0, 1, 5);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.OpeningRectangle1(ho_Region, out ExpTmpOutVar_0, 1, 5);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          ho_ConnectedRegions4.Dispose();
          HOperatorSet.Connection(ho_Region, out ho_ConnectedRegions4);
          ho_SelectedRegions.Dispose();
          // Components at least 30 rows tall count. The union is zoomed by 4 here and again by 4
          // below, 16 in all.
          HOperatorSet.SelectShape(ho_ConnectedRegions4, out ho_SelectedRegions, "height", "and", 30, 99999);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Union1(ho_SelectedRegions, out ExpTmpOutVar_0);
              ho_SelectedRegions.Dispose();
              ho_SelectedRegions = ExpTmpOutVar_0;
          }
          ho_RegionZoom2.Dispose();
          HOperatorSet.ZoomRegion(ho_SelectedRegions, out ho_RegionZoom2, 4, 4);
          ho_Region.Dispose();
          HOperatorSet.Union1(ho_RegionZoom2, out ho_Region);
          HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_Row2, out hv_Column2);
          if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
          {
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.ZoomRegion(ho_Region, out ExpTmpOutVar_0, 4, 4);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.Union2(ho_o_RegionCuShan, ho_Region, out ExpTmpOutVar_0);
                  ho_o_RegionCuShan.Dispose();
                  ho_o_RegionCuShan = ExpTmpOutVar_0;
              }
              if (hv_FlagCuShan == null)
                  hv_FlagCuShan = new HTuple();
              hv_FlagCuShan[12] = 1;
          }
      }

      //边缘
      ho_RegionInner.Dispose();
      // The border strip is RegionV's 29-eroded area minus its 41x1 erosion, which leaves about 20
      // columns along the left and right edges. It and the images thresholded in it are at
      // ImageGray4's scale, so the CuShan[14] and [15] results are zoomed by 1, not 4.
      HOperatorSet.ErosionRectangle1(ho_Rectangle, out ho_RegionInner, 41, 1);
      {
          HObject ExpTmpOutVar_0;
          HOperatorSet.Difference(ho_Rectangle, ho_RegionInner, out ExpTmpOutVar_0);
          ho_RegionInner.Dispose();
          ho_RegionInner = ExpTmpOutVar_0;
      }
      ho_ImageReduced.Dispose();
      // This reduced image is used only if CuShan[14] is disabled; if that branch runs, it
      // replaces ImageReduced with the scaled opening, and CuShan[15] then reads that instead.
      HOperatorSet.ReduceDomain(ho_ImageMean2, ho_RegionInner, out ho_ImageReduced);
      hv_i_Temp = hv_d_ChangeCuShan.TupleSelect(14);
      if ((int)(new HTuple(hv_i_Temp.TupleGreater(0.001))) != 0)
      {
          // Threshold = max(30, 60 * scale). The strip is also eroded by 45 rows so its top and
          // bottom ends are ignored.
          hv_d_Threshold = new HTuple(30).TupleMax2(hv_i_Temp * 60);
          ho_ImageReduced.Dispose();
          // ImageScaled is the 0.9-scaled 9x9 opening of ImageGray4 from the start of the method,
          // here limited to the border strip.
          HOperatorSet.ReduceDomain(ho_ImageScaled, ho_RegionInner, out ho_ImageReduced);
          ho_RegionClosing1.Dispose();
          // For example, a scale of 0.4 gives max(30, 24) = 30, and a scale of 1 gives 60.
          HOperatorSet.Threshold(ho_ImageReduced, out ho_RegionClosing1, hv_d_Threshold, 255);
          ho_RegionErosion6.Dispose();
          HOperatorSet.ErosionRectangle1(ho_RegionInner, out ho_RegionErosion6, 1, 45);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Intersection(ho_RegionErosion6, ho_RegionClosing1, out ExpTmpOutVar_0);
              ho_RegionClosing1.Dispose();
              ho_RegionClosing1 = ExpTmpOutVar_0;
          }
          ho_RegionClosing3.Dispose();
          // A 1-wide, 11-tall closing bridges short vertical gaps, and a 3-wide opening drops
          // pieces narrower than 3 columns. Components 35 to 2000 rows tall count.
          HOperatorSet.ClosingRectangle1(ho_RegionClosing1, out ho_RegionClosing3, 1, 11);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.OpeningRectangle1(ho_RegionClosing3, out ExpTmpOutVar_0, 3, 1);
              ho_RegionClosing3.Dispose();
              ho_RegionClosing3 = ExpTmpOutVar_0;
          }
          ho_ConnectedRegions5.Dispose();
          HOperatorSet.Connection(ho_RegionClosing3, out ho_ConnectedRegions5);
          ho_Region.Dispose();
          HOperatorSet.SelectShape(ho_ConnectedRegions5, out ho_Region, "height", "and", 35, 2000);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Union1(ho_Region, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_Row2, out hv_Column2);
          if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
          {
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.ZoomRegion(ho_Region, out ExpTmpOutVar_0, 1, 1);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.Union2(ho_o_RegionCuShan, ho_Region, out ExpTmpOutVar_0);
                  ho_o_RegionCuShan.Dispose();
                  ho_o_RegionCuShan = ExpTmpOutVar_0;
              }
              if (hv_FlagCuShan == null)
                  hv_FlagCuShan = new HTuple();
              hv_FlagCuShan[14] = 1;
          }
      }

      hv_i_Temp = hv_d_ChangeCuShan.TupleSelect(15);
      if ((int)(new HTuple(hv_i_Temp.TupleGreater(0.001))) != 0)
      {
          // Threshold = max(35, 85 * scale); for example, a scale of 0.5 still gives 42.5.
          hv_d_Threshold = new HTuple(35).TupleMax2(hv_i_Temp * 85);
          ho_Region.Dispose();
          // Unlike CuShan[14], there is no closing and no row trim here. Components at least 30
          // rows tall count.
          HOperatorSet.Threshold(ho_ImageReduced, out ho_Region, hv_d_Threshold, 255);
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Intersection(ho_Region, ho_RegionInner, out ExpTmpOutVar_0);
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
              HOperatorSet.SelectShape(ho_Region, out ExpTmpOutVar_0, "height", "and", 30, 99999);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Union1(ho_Region, out ExpTmpOutVar_0);
              ho_Region.Dispose();
              ho_Region = ExpTmpOutVar_0;
          }
          HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_Row2, out hv_Column2);
          if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
          {
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.ZoomRegion(ho_Region, out ExpTmpOutVar_0, 1, 1);
                  ho_Region.Dispose();
                  ho_Region = ExpTmpOutVar_0;
              }
              {
                  HObject ExpTmpOutVar_0;
                  HOperatorSet.Union2(ho_o_RegionCuShan, ho_Region, out ExpTmpOutVar_0);
                  ho_o_RegionCuShan.Dispose();
                  ho_o_RegionCuShan = ExpTmpOutVar_0;
              }
              if (hv_FlagCuShan == null)
                  hv_FlagCuShan = new HTuple();
              hv_FlagCuShan[15] = 1;
          }
      }

      ho_o_RegionXianHen.Dispose();
      // XianHen is always returned empty; XianHenPar is not read.
      HOperatorSet.GenEmptyRegion(out ho_o_RegionXianHen);

      // The final flag list has the fixed order DuanShan, XuYin, CuShan, JieDian, each part as
      // long as its parameter slice, so the caller can map flags back to parameters by position.
      hv_o_DetectFlag = new HTuple();
      hv_o_DetectFlag = hv_o_DetectFlag.TupleConcat(hv_FlagDuanShan);
      hv_o_DetectFlag = hv_o_DetectFlag.TupleConcat(hv_FlagXuYin);
      hv_o_DetectFlag = hv_o_DetectFlag.TupleConcat(hv_FlagCuShan);
      hv_o_DetectFlag = hv_o_DetectFlag.TupleConcat(hv_FlagJieDian);

      // Every local iconic object is disposed here, because HALCON objects hold native memory. The
      // six outputs are left to the caller.
      ho_RegionDiffRect.Dispose();
      ho_Rectangle.Dispose();
      ho_ImageOpening.Dispose();
      ho_ImageScaled.Dispose();
      ho_ImageSub.Dispose();
      ho_ImageMean.Dispose();
      ho_ImageDilation.Dispose();
      ho_ImageZoom1.Dispose();
      ho_ImageZoom2.Dispose();
      ho_RegionZoom.Dispose();
      ho_RegionV2.Dispose();
      ho_RegionOutside.Dispose();
      ho_RegionH1.Dispose();
      ho_RegionLineH1.Dispose();
      ho_RegionLineV1.Dispose();
      ho_ImageMean2.Dispose();
      ho_ImageClosing.Dispose();
      ho_Region.Dispose();
      ho_RegionCuShan1.Dispose();
      ho_ImageOpening2.Dispose();
      ho_RegionCuShan2.Dispose();
      ho_RegionLineH2.Dispose();
      ho_RegionInner.Dispose();
      ho_RegionMeasure.Dispose();
      ho_RegionXuYin1.Dispose();
      ho_RegionBright.Dispose();
      ho_RegionCuShan3.Dispose();
      ho_RegionCuShan4.Dispose();
      ho_RegionCuShan5.Dispose();
      ho_ImageClosing2.Dispose();
      ho_ImageSub2.Dispose();
      ho_SelectedRegions.Dispose();
      ho_ImageClosing3.Dispose();
      ho_RegionHUnion.Dispose();
      ho_RegionParts.Dispose();
      ho_RegionErosion1.Dispose();
      ho_RegionErosion2.Dispose();
      ho_RegionDilation1.Dispose();
      ho_RegionZoom1.Dispose();
      ho_RegionErosion3.Dispose();
      ho_ImageTopHat.Dispose();
      ho_RegionLineZoom.Dispose();
      ho_ImageReducedH.Dispose();
      ho_RegionLines.Dispose();
      ho_ImageReduced.Dispose();
      ho_ImageMean3.Dispose();
      ho_RegionThreshold.Dispose();
      ho_RegionOpening1.Dispose();
      ho_RegionClosing1.Dispose();
      ho_RegionOpening2.Dispose();
      ho_RegionDifference1.Dispose();
      ho_ConnectedRegions1.Dispose();
      ho_SelectedRegions1.Dispose();
      ho_RegionUnion1.Dispose();
      ho_RegionDifference2.Dispose();
      ho_RegionUnion2.Dispose();
      ho_RegionClosing2.Dispose();
      ho_RegionOpening3.Dispose();
      ho_ConnectedRegions2.Dispose();
      ho_SelectedRegions2.Dispose();
      ho_RegionUnion3.Dispose();
      ho_RegionJieDian1.Dispose();
      ho_RegionTransDuo.Dispose();
      ho_ImageClosing4.Dispose();
      ho_RegionDilation2.Dispose();
      ho_RegionErosion4.Dispose();
      ho_RegionBackground.Dispose();
      ho_ImageSub3.Dispose();
      ho_RegionOpening4.Dispose();
      ho_RegionDilation3.Dispose();
      ho_RegionH2.Dispose();
      ho_RegionClosing3.Dispose();
      ho_RegionLineV2.Dispose();
      ho_ConnectedRegions3.Dispose();
      ho_SortedRegions.Dispose();
      ho_RegionOuterLines.Dispose();
      ho_RegionLast.Dispose();
      ho_RegionDifference3.Dispose();
      ho_RegionClosing4.Dispose();
      ho_RegionDuanShan1.Dispose();
      ho_Rectangle1.Dispose();
      ho_Rectangle2.Dispose();
      ho_Rectangle3.Dispose();
      ho_RegionDuanShan2.Dispose();
      ho_RegionDuanShan3.Dispose();
      ho_RegionDilation4.Dispose();
      ho_RegionErosion5.Dispose();
      ho_RegionOpening5.Dispose();
      ho_ImageOpening3.Dispose();
      ho_RegionV3.Dispose();
      ho_ImageOpening4.Dispose();
      ho_ImageCopy.Dispose();
      ho_ImageClosing5.Dispose();
      ho_ImageBinomial.Dispose();
      ho_ConnectedRegions4.Dispose();
      ho_RegionZoom2.Dispose();
      ho_RegionErosion6.Dispose();
      ho_ConnectedRegions5.Dispose();

      return;
  }

}

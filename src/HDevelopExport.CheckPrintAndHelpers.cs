/*
 * Runs a print inspection over region and image objects and builds helper images and values for
 * it. CheckPrint fits two homographies that map reference points onto matched points, one with
 * coordinates divided by 4 and one divided by 2. It passes them, with the standard regions, to
 * CheckDuanJingRegion and CheckShanXian, then merges and trims their region outputs and joins
 * their flags. Create_NoLine_S paints gray closings into an image along line regions and along a
 * dilated copy of another region. ReadTupleDefault loads a tuple from a file or falls back to a
 * default, and ColorCoeff fits a line through two points.
 */
using System.IO;
using System.Xml.Serialization;
using HalconDotNet;

public partial class HDevelopExport
{
  /// <summary>
  /// Every out object starts as an empty object, so the outputs are valid even where a step leaves
  /// them untouched. Each iconic variable is disposed before it is reassigned, so the unmanaged
  /// HALCON memory behind its previous value is released. The two flag tuples from the callees are
  /// concatenated into hv_o_CheckPrintFlag.
  /// </summary>
  public void CheckPrint (HObject ho_i_Image4, HObject ho_i_ImageGray4, HObject ho_i_ImageGray2, 
      HObject ho_i_RegionInter2, HObject ho_i_RegionDiff2, HObject ho_i_ImageStandGray, 
      HObject ho_i_RegionStandV, HObject ho_i_RegionStandLineV, HObject ho_i_RegionStandLineH, 
      HObject ho_i_RegionStandClip, HObject ho_DiffEdge, out HObject ho_o_RegionTransV, 
      out HObject ho_o_RegionTransLineV, out HObject ho_o_RegionTransLineH, out HObject ho_o_RegionTransClip, 
      out HObject ho_o_RegionDuanJing, out HObject ho_o_RegionDuanShan, out HObject ho_o_RegionXuYin, 
      out HObject ho_o_RegionCuShan, out HObject ho_o_RegionJieDian, out HObject ho_o_RegionXianHen, 
      out HObject ho_o_RegionDuanShan2, HTuple hv_i_TupleR, HTuple hv_i_TupleC, HTuple hv_i_RowL, 
      HTuple hv_i_MatchDataR, HTuple hv_i_MatchDataC, HTuple hv_i_ScalePar, HTuple hv_i_ScaleParNum, 
      HTuple hv_i_TupleDuanJingPar, HTuple hv_i_TupleDuanShanPar, HTuple hv_i_TupleXuYinPar, 
      HTuple hv_i_TupleCuShanPar, HTuple hv_i_TupleJieDianPar, HTuple hv_i_TupleXianHenPar, 
      out HTuple hv_o_CheckPrintFlag, out HTuple hv_o_ChangeShanXian)
  {



    // Local iconic variables 
    HObject ho_RegionTransColor, ho_RegionDuanJing, ho_TransRegions;
    HObject ho_RegionTransColorOpening, ho_RegionInterZoom, ho_RegionInter1;
    HObject ho_RegionUnion, ho_RegionTransVClosing, ho_RegionTransColorErosion2;
    HObject ho_RegionTransColorErosion;

    // Local control variables 
    HTuple hv_i_HomMat2D = null, hv_Covariance = null;
    HTuple hv_CheckPrintFlag = null, hv_CheckPrintFlag2 = null;
    HTuple hv_Area = null, hv_Row = null, hv_Column = null;
    // Initialize local and output iconic variables 
    HOperatorSet.GenEmptyObj(out ho_o_RegionTransV);
    HOperatorSet.GenEmptyObj(out ho_o_RegionTransLineV);
    HOperatorSet.GenEmptyObj(out ho_o_RegionTransLineH);
    HOperatorSet.GenEmptyObj(out ho_o_RegionTransClip);
    HOperatorSet.GenEmptyObj(out ho_o_RegionDuanJing);
    HOperatorSet.GenEmptyObj(out ho_o_RegionDuanShan);
    HOperatorSet.GenEmptyObj(out ho_o_RegionXuYin);
    HOperatorSet.GenEmptyObj(out ho_o_RegionCuShan);
    HOperatorSet.GenEmptyObj(out ho_o_RegionJieDian);
    HOperatorSet.GenEmptyObj(out ho_o_RegionXianHen);
    HOperatorSet.GenEmptyObj(out ho_o_RegionDuanShan2);
    HOperatorSet.GenEmptyObj(out ho_RegionTransColor);
    HOperatorSet.GenEmptyObj(out ho_RegionDuanJing);
    HOperatorSet.GenEmptyObj(out ho_TransRegions);
    HOperatorSet.GenEmptyObj(out ho_RegionTransColorOpening);
    HOperatorSet.GenEmptyObj(out ho_RegionInterZoom);
    HOperatorSet.GenEmptyObj(out ho_RegionInter1);
    HOperatorSet.GenEmptyObj(out ho_RegionUnion);
    HOperatorSet.GenEmptyObj(out ho_RegionTransVClosing);
    HOperatorSet.GenEmptyObj(out ho_RegionTransColorErosion2);
    HOperatorSet.GenEmptyObj(out ho_RegionTransColorErosion);
    // Stays 0 unless the merged colour region from the first check is larger than the area
    // threshold below. The first homography is fitted just before the next line, on point
    // coordinates divided by 4. For example, a point at row 800 enters the fit as row 200.
    hv_o_ChangeShanXian = 0;

    //检查段荆。
    HOperatorSet.VectorToProjHomMat2d(hv_i_TupleR / 4d, hv_i_TupleC / 4d, hv_i_MatchDataR / 4d, 
        hv_i_MatchDataC / 4d, "normalized_dlt", new HTuple(), new HTuple(), new HTuple(), 
        new HTuple(), new HTuple(), new HTuple(), out hv_i_HomMat2D, out hv_Covariance);
    // These outputs already hold empty objects from above and are about to be overwritten through
    // out parameters, so they are disposed first.
    ho_o_RegionTransV.Dispose(); ho_o_RegionTransLineV.Dispose(); ho_o_RegionTransLineH.Dispose(); ho_RegionTransColor.Dispose();
    CheckDuanJingRegion(ho_i_Image4, ho_i_ImageGray2, ho_i_RegionInter2, ho_i_RegionDiff2, 
        ho_i_RegionStandV, ho_i_RegionStandLineV, ho_i_RegionStandLineH, out ho_o_RegionTransV, 
        out ho_o_RegionTransLineV, out ho_o_RegionTransLineH, out ho_RegionTransColor, 
        hv_i_TupleDuanJingPar, hv_i_HomMat2D, hv_i_RowL, hv_i_ScalePar, hv_i_ScaleParNum, 
        out hv_CheckPrintFlag);
    ho_RegionDuanJing.Dispose();
    // Merges all regions into one so that AreaCenter returns a single area and not one per
    // component.
    HOperatorSet.Union1(ho_RegionTransColor, out ho_RegionDuanJing);
    HOperatorSet.AreaCenter(ho_RegionDuanJing, out hv_Area, out hv_Row, out hv_Column);
    // Sets the value to 2 only when the merged area exceeds 50000 pixels. An empty region has area
    // 0, so the value stays 0.
    if ((int)(new HTuple(hv_Area.TupleGreater(50000))) != 0)
    {
        hv_o_ChangeShanXian = 2;
    }


    //检查脆伤、结点
    HOperatorSet.VectorToProjHomMat2d(hv_i_TupleR / 2d, hv_i_TupleC / 2d, hv_i_MatchDataR / 2d, 
        hv_i_MatchDataC / 2d, "normalized_dlt", new HTuple(), new HTuple(), new HTuple(), 
        new HTuple(), new HTuple(), new HTuple(), out hv_i_HomMat2D, out hv_Covariance);
    // The homography has just been refitted on coordinates divided by 2 instead of 4. The standard
    // clip regions are mapped with it, and nearest-neighbour keeps region borders unblended.
    ho_TransRegions.Dispose();
    HOperatorSet.ProjectiveTransRegion(ho_i_RegionStandClip, out ho_TransRegions, 
        hv_i_HomMat2D, "nearest_neighbor");
    ho_o_RegionTransClip.Dispose();
    HOperatorSet.Union1(ho_TransRegions, out ho_o_RegionTransClip);

    //预校正位置、区域
    ho_RegionTransColorOpening.Dispose();
    // The factor 2 matches the ratio between the /4 and /2 scalings used by the two homographies.
    // Despite its name, the result is LineH scaled up by 2, with no opening applied.
    HOperatorSet.ZoomRegion(ho_o_RegionTransLineH, out ho_RegionTransColorOpening, 2, 
        2);
    ho_RegionInterZoom.Dispose();
    // RegionInter2 is scaled by 2 in the same way before it is passed to CheckShanXian.
    HOperatorSet.ZoomRegion(ho_i_RegionInter2, out ho_RegionInterZoom, 2, 2);
    // All six out targets of CheckShanXian are disposed before the call overwrites them.
    ho_o_RegionDuanShan.Dispose();
    ho_RegionInter1.Dispose();
    ho_o_RegionCuShan.Dispose();
    ho_o_RegionJieDian.Dispose();
    ho_o_RegionXianHen.Dispose();
    ho_o_RegionDuanShan2.Dispose();
    CheckShanXian(ho_i_Image4, ho_i_ImageGray4, ho_RegionInterZoom, ho_i_RegionDiff2, 
        ho_o_RegionTransV, ho_o_RegionTransLineV, ho_o_RegionTransLineH, ho_o_RegionTransClip, 
        ho_DiffEdge, out ho_o_RegionDuanShan, out ho_RegionInter1, out ho_o_RegionCuShan, 
        out ho_o_RegionJieDian, out ho_o_RegionXianHen, out ho_o_RegionDuanShan2, hv_i_TupleXianHenPar, 
        hv_i_TupleCuShanPar, hv_i_TupleXuYinPar, hv_i_ScalePar, hv_i_ScaleParNum, out hv_CheckPrintFlag2);
    {
    HObject ExpTmpOutVar_0;
    // The union with RegionInter1 is only temporary, because the next step keeps just the part
    // inside the scaled LineH region.
    HOperatorSet.Union2(ho_RegionInter1, ho_o_RegionDuanShan, out ExpTmpOutVar_0);
    ho_o_RegionDuanShan.Dispose();
    ho_o_RegionDuanShan = ExpTmpOutVar_0;
    }
    ho_RegionUnion.Dispose();
    // Restricts the DuanShan candidates to the scaled horizontal line region.
    HOperatorSet.Intersection(ho_o_RegionDuanShan, ho_RegionTransColorOpening, out ho_RegionUnion
        );
    ho_o_RegionDuanShan.Dispose();
    // The earlier DuanShan value is released, then replaced by the colour region from the first
    // check joined with the restricted candidates.
    HOperatorSet.Union2(ho_RegionTransColor, ho_RegionUnion, out ho_o_RegionDuanShan
        );
    {
    HObject ExpTmpOutVar_0;
    // The second DuanShan output from CheckShanXian is added without any restriction.
    HOperatorSet.Union2(ho_o_RegionDuanShan, ho_o_RegionDuanShan2, out ExpTmpOutVar_0);
    ho_o_RegionDuanShan.Dispose();
    ho_o_RegionDuanShan = ExpTmpOutVar_0;
    }
    ho_RegionTransVClosing.Dispose();
    // A 1-wide, 20-tall closing fills vertical gaps in TransV shorter than the mask.
    HOperatorSet.ClosingRectangle1(ho_o_RegionTransV, out ho_RegionTransVClosing, 
        1, 20);
    ho_RegionTransColorErosion2.Dispose();
    // Subtracting the original leaves only the pixels the closing added, which are the bridged
    // gaps.
    HOperatorSet.Difference(ho_RegionTransVClosing, ho_o_RegionTransV, out ho_RegionTransColorErosion2
        );
    ho_RegionTransColorErosion.Dispose();
    // Erosion with a 1 × 2150 rectangle keeps a pixel only if the vertical run of 2150 rows
    // centred on it lies inside RegionInter2.
    HOperatorSet.ErosionRectangle1(ho_i_RegionInter2, out ho_RegionTransColorErosion, 
        1, 2150);
    {
    HObject ExpTmpOutVar_0;
    // Keeps only the bridged gaps that lie inside that tall eroded core.
    HOperatorSet.Intersection(ho_RegionTransColorErosion2, ho_RegionTransColorErosion, 
        out ExpTmpOutVar_0);
    ho_RegionTransColorErosion2.Dispose();
    ho_RegionTransColorErosion2 = ExpTmpOutVar_0;
    }
    {
    HObject ExpTmpOutVar_0;
    // Grows the kept gaps by 20 columns and 60 rows to form an exclusion zone.
    HOperatorSet.DilationRectangle1(ho_RegionTransColorErosion2, out ExpTmpOutVar_0, 
        20, 60);
    ho_RegionTransColorErosion2.Dispose();
    ho_RegionTransColorErosion2 = ExpTmpOutVar_0;
    }
    {
    HObject ExpTmpOutVar_0;
    // Scales the exclusion zone by 2, the same factor applied to LineH above, before it is
    // subtracted from DuanShan.
    HOperatorSet.ZoomRegion(ho_RegionTransColorErosion2, out ExpTmpOutVar_0, 2, 2);
    ho_RegionTransColorErosion2.Dispose();
    ho_RegionTransColorErosion2 = ExpTmpOutVar_0;
    }
    {
    HObject ExpTmpOutVar_0;
    // Removes the exclusion zone from the final DuanShan region.
    HOperatorSet.Difference(ho_o_RegionDuanShan, ho_RegionTransColorErosion2, out ExpTmpOutVar_0
        );
    ho_o_RegionDuanShan.Dispose();
    ho_o_RegionDuanShan = ExpTmpOutVar_0;
    }
    //拼接允差
    hv_o_CheckPrintFlag = new HTuple();
    // The flags from CheckDuanJingRegion come first, followed by those from CheckShanXian. Each
    // part has the length its callee returns.
    hv_o_CheckPrintFlag = hv_o_CheckPrintFlag.TupleConcat(hv_CheckPrintFlag);
    hv_o_CheckPrintFlag = hv_o_CheckPrintFlag.TupleConcat(hv_CheckPrintFlag2);

    // Only locals are freed here. The out objects pass to the caller, who must dispose them.
    ho_RegionTransColor.Dispose();
    ho_RegionDuanJing.Dispose();
    ho_TransRegions.Dispose();
    ho_RegionTransColorOpening.Dispose();
    ho_RegionInterZoom.Dispose();
    ho_RegionInter1.Dispose();
    ho_RegionUnion.Dispose();
    ho_RegionTransVClosing.Dispose();
    ho_RegionTransColorErosion2.Dispose();
    ho_RegionTransColorErosion.Dispose();

    return;
  }

  // Chapter: File / Input
  // Short Description: This procedure reads a tuple from a file, or uses default in case of a read error. 
  public void ReadTupleDefault(HTuple hv_FilePath, HTuple hv_DefaultValue, out HTuple hv_Tuple)
  {



    // Local control variables 
    HTuple hv_Exists = null;
    //This procedure reads a tuple from a file, or uses default in case of a read error.
    //
    hv_Tuple = new HTuple();
    // FileExists returns 1 for an existing file and 0 otherwise.
    HOperatorSet.FileExists(hv_FilePath, out hv_Exists);
    // The fallback is chosen by existence alone. An existing file is passed straight to ReadTuple.
    if ((int)(new HTuple(hv_Exists.TupleGreater(0))) != 0)
    {
      HOperatorSet.ReadTuple(hv_FilePath, out hv_Tuple);
    }
    else
    {
      // A clone is returned, so the caller's default tuple and the result do not share one object.
      hv_Tuple = hv_DefaultValue.Clone();
    }
    return;
  }

  // Local procedures 

  public void ColorCoeff(HTuple hv_X, HTuple hv_Y, out HTuple hv_A, out HTuple hv_B)
  {
    // Slope of the line through (X[0], Y[0]) and (X[1], Y[1]), which needs X[0] ≠ X[1]. Only the
    // first two elements are read. For example, X = [0, 10] and Y = [5, 25] give A = (5 − 25) / (0
    // − 10) = 2.
    hv_A = (hv_Y.TupleSelect(0) - hv_Y.TupleSelect(1)) / (hv_X.TupleSelect(0) - hv_X.TupleSelect(
        1));
    // Intercept, so that Y = A·X + B. In the example above, B = 5 − 2·0 = 5.
    hv_B = hv_Y.TupleSelect(0) - (hv_A * (hv_X.TupleSelect(0)));
    return;
  }

  /// <summary>
  /// Writes gray closings into the image along four lines joining the outer vertical and horizontal
  /// line components, along the vertical lines, and along a cleaned copy of RegionH and the
  /// horizontal lines. OverpaintGray writes the first of these straight into ho_ImageInvert, so the
  /// caller's image is changed in place. The later paints go to a copy, and the result is returned
  /// as ho_ImageResult.
  /// </summary>
  public void Create_NoLine_S(HObject ho_ImageInvert, HObject ho_RegionLineH, HObject ho_RegionLineV, 
      HObject ho_RegionH, HObject ho_RegionZoomV, out HObject ho_ImageResult, HTuple hv_MainPar)
  {



    HObject ho_RegionH_COPY_INP_TMP;
    // RegionH is copied because the copy is reassigned and disposed below, and disposing the
    // caller's object would invalidate it.
    ho_RegionH_COPY_INP_TMP = ho_RegionH.CopyObj(1, -1);

    // Local iconic variables 
    HObject ho_ConnectedRegions, ho_SortedRegions, ho_LeftV;
    HObject ho_RightV, ho_RegionLineHDilation, ho_UpH, ho_DownH;
    HObject ho_Region, ho_RegionLine, ho_RegionDilation, ho_ImageReduce;
    HObject ho_ImageMean, ho_Image, ho_ImageClosing, ho_Image1;
    HObject ho_Region1, ho_Region2;

    // Local control variables 
    HTuple hv_Row1 = null, hv_Column1 = null, hv_Row2 = null;
    HTuple hv_Column2 = null, hv_Area = null;
    HTuple hv_RowLV1 = null, hv_ColumnLV1 = null, hv_RowLV2 = null, hv_ColumnLV2 = null;
    HTuple hv_RowRV1 = null, hv_ColumnRV1 = null, hv_RowRV2 = null, hv_ColumnRV2 = null;
    HTuple hv_RowUH1 = null, hv_ColumnUH1 = null, hv_RowUH2 = null, hv_ColumnUH2 = null;
    HTuple hv_RowDH1 = null, hv_ColumnDH1 = null, hv_RowDH2 = null, hv_ColumnDH2 = null;
    // Initialize local and output iconic variables 
    HOperatorSet.GenEmptyObj(out ho_ImageResult);
    HOperatorSet.GenEmptyObj(out ho_ConnectedRegions);
    HOperatorSet.GenEmptyObj(out ho_SortedRegions);
    HOperatorSet.GenEmptyObj(out ho_LeftV);
    HOperatorSet.GenEmptyObj(out ho_RightV);
    HOperatorSet.GenEmptyObj(out ho_RegionLineHDilation);
    HOperatorSet.GenEmptyObj(out ho_UpH);
    HOperatorSet.GenEmptyObj(out ho_DownH);
    HOperatorSet.GenEmptyObj(out ho_Region);
    HOperatorSet.GenEmptyObj(out ho_RegionLine);
    HOperatorSet.GenEmptyObj(out ho_RegionDilation);
    HOperatorSet.GenEmptyObj(out ho_ImageReduce);
    HOperatorSet.GenEmptyObj(out ho_ImageMean);
    HOperatorSet.GenEmptyObj(out ho_Image);
    HOperatorSet.GenEmptyObj(out ho_ImageClosing);
    HOperatorSet.GenEmptyObj(out ho_Image1);
    HOperatorSet.GenEmptyObj(out ho_Region1);
    HOperatorSet.GenEmptyObj(out ho_Region2);
    ho_ConnectedRegions.Dispose();
    HOperatorSet.Connection(ho_RegionLineV, out ho_ConnectedRegions);
    ho_SortedRegions.Dispose();
    // Sorts the vertical line components by first point in row order. The first of them becomes
    // LeftV and the last becomes RightV.
    HOperatorSet.SortRegion(ho_ConnectedRegions, out ho_SortedRegions, "first_point", 
        "true", "row");
    ho_LeftV.Dispose();
    HOperatorSet.SelectObj(ho_SortedRegions, out ho_LeftV, 1);
    ho_SortedRegions.Dispose();
    HOperatorSet.SortRegion(ho_ConnectedRegions, out ho_SortedRegions, "first_point", 
        "false", "row");
    ho_RightV.Dispose();
    HOperatorSet.SelectObj(ho_SortedRegions, out ho_RightV, 1);
    ho_RegionLineHDilation.Dispose();
    // The 11 × 101 dilation joins horizontal line fragments separated by small gaps, so that each
    // line becomes one component.
    HOperatorSet.DilationRectangle1(ho_RegionLineH, out ho_RegionLineHDilation, 11, 101);
    ho_ConnectedRegions.Dispose();
    HOperatorSet.Connection(ho_RegionLineHDilation, out ho_ConnectedRegions);
    ho_SortedRegions.Dispose();
    // Sorts by first point in column order and takes the first and last components as UpH and
    // DownH.
    HOperatorSet.SortRegion(ho_ConnectedRegions, out ho_SortedRegions, "first_point", 
        "true", "column");
    ho_UpH.Dispose();
    HOperatorSet.SelectObj(ho_SortedRegions, out ho_UpH, 1);
    ho_SortedRegions.Dispose();
    HOperatorSet.SortRegion(ho_ConnectedRegions, out ho_SortedRegions, "first_point", 
        "false", "column");
    ho_DownH.Dispose();
    HOperatorSet.SelectObj(ho_SortedRegions, out ho_DownH, 1);
    {
    HObject ExpTmpOutVar_0;
    // Intersecting with the undilated LineH removes the dilation margin and keeps only real line
    // pixels.
    HOperatorSet.Intersection(ho_UpH, ho_RegionLineH, out ExpTmpOutVar_0);
    ho_UpH.Dispose();
    ho_UpH = ExpTmpOutVar_0;
    }
    {
    HObject ExpTmpOutVar_0;
    HOperatorSet.Intersection(ho_DownH, ho_RegionLineH, out ExpTmpOutVar_0);
    ho_DownH.Dispose();
    ho_DownH = ExpTmpOutVar_0;
    }
    // Each endpoint is the centroid of the region's pixels in one edge slice of its bounding box.
    // The vertical components use their leftmost and rightmost columns.
    HOperatorSet.SmallestRectangle1(ho_LeftV, out hv_Row1, out hv_Column1, out hv_Row2, 
        out hv_Column2);
    ho_Region.Dispose();
    HOperatorSet.ClipRegion(ho_LeftV, out ho_Region, hv_Row1, hv_Column1, hv_Row2, 
        hv_Column1);
    HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_RowLV1, out hv_ColumnLV1);
    ho_Region.Dispose();
    HOperatorSet.ClipRegion(ho_LeftV, out ho_Region, hv_Row1, hv_Column2, hv_Row2, 
        hv_Column2);
    HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_RowLV2, out hv_ColumnLV2);
    HOperatorSet.SmallestRectangle1(ho_RightV, out hv_Row1, out hv_Column1, out hv_Row2, 
        out hv_Column2);
    ho_Region.Dispose();
    HOperatorSet.ClipRegion(ho_RightV, out ho_Region, hv_Row1, hv_Column1, hv_Row2, 
        hv_Column1);
    HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_RowRV1, out hv_ColumnRV1);
    ho_Region.Dispose();
    HOperatorSet.ClipRegion(ho_RightV, out ho_Region, hv_Row1, hv_Column2, hv_Row2, 
        hv_Column2);
    HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_RowRV2, out hv_ColumnRV2);
    HOperatorSet.SmallestRectangle1(ho_UpH, out hv_Row1, out hv_Column1, out hv_Row2, 
        out hv_Column2);
    ho_Region.Dispose();
    // The horizontal components use their top row (UH1, DH1) and bottom row (UH2, DH2) instead of
    // columns.
    HOperatorSet.ClipRegion(ho_UpH, out ho_Region, hv_Row1, hv_Column1, hv_Row1, 
        hv_Column2);
    HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_RowUH1, out hv_ColumnUH1);
    ho_Region.Dispose();
    HOperatorSet.ClipRegion(ho_UpH, out ho_Region, hv_Row2, hv_Column1, hv_Row2, 
        hv_Column2);
    HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_RowUH2, out hv_ColumnUH2);
    HOperatorSet.SmallestRectangle1(ho_DownH, out hv_Row1, out hv_Column1, out hv_Row2, 
        out hv_Column2);
    ho_Region.Dispose();
    HOperatorSet.ClipRegion(ho_DownH, out ho_Region, hv_Row1, hv_Column1, hv_Row1, 
        hv_Column2);
    HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_RowDH1, out hv_ColumnDH1);
    ho_Region.Dispose();
    HOperatorSet.ClipRegion(ho_DownH, out ho_Region, hv_Row2, hv_Column1, hv_Row2, 
        hv_Column2);
    HOperatorSet.AreaCenter(ho_Region, out hv_Area, out hv_RowDH2, out hv_ColumnDH2);
    ho_RegionLine.Dispose();
    // Four connecting lines are built: LV1–UH1, RV1–UH2, LV2–DH1 and RV2–DH2. Each is widened to 9
    // columns and joined into RegionDilation.
    HOperatorSet.GenRegionLine(out ho_RegionLine, hv_RowLV1, hv_ColumnLV1, hv_RowUH1, 
        hv_ColumnUH1);
    ho_RegionDilation.Dispose();
    HOperatorSet.DilationRectangle1(ho_RegionLine, out ho_RegionDilation, 9, 1);
    ho_RegionLine.Dispose();
    HOperatorSet.GenRegionLine(out ho_RegionLine, hv_RowRV1, hv_ColumnRV1, hv_RowUH2, 
        hv_ColumnUH2);
    {
    HObject ExpTmpOutVar_0;
    HOperatorSet.DilationRectangle1(ho_RegionLine, out ExpTmpOutVar_0, 9, 1);
    ho_RegionLine.Dispose();
    ho_RegionLine = ExpTmpOutVar_0;
    }
    {
    HObject ExpTmpOutVar_0;
    HOperatorSet.Union2(ho_RegionDilation, ho_RegionLine, out ExpTmpOutVar_0);
    ho_RegionDilation.Dispose();
    ho_RegionDilation = ExpTmpOutVar_0;
    }
    ho_RegionLine.Dispose();
    HOperatorSet.GenRegionLine(out ho_RegionLine, hv_RowLV2, hv_ColumnLV2, hv_RowDH1, 
        hv_ColumnDH1);
    {
    HObject ExpTmpOutVar_0;
    HOperatorSet.DilationRectangle1(ho_RegionLine, out ExpTmpOutVar_0, 9, 1);
    ho_RegionLine.Dispose();
    ho_RegionLine = ExpTmpOutVar_0;
    }
    {
    HObject ExpTmpOutVar_0;
    HOperatorSet.Union2(ho_RegionDilation, ho_RegionLine, out ExpTmpOutVar_0);
    ho_RegionDilation.Dispose();
    ho_RegionDilation = ExpTmpOutVar_0;
    }
    ho_RegionLine.Dispose();
    HOperatorSet.GenRegionLine(out ho_RegionLine, hv_RowRV2, hv_ColumnRV2, hv_RowDH2, 
        hv_ColumnDH2);
    {
    HObject ExpTmpOutVar_0;
    HOperatorSet.DilationRectangle1(ho_RegionLine, out ExpTmpOutVar_0, 9, 1);
    ho_RegionLine.Dispose();
    ho_RegionLine = ExpTmpOutVar_0;
    }
    {
    HObject ExpTmpOutVar_0;
    HOperatorSet.Union2(ho_RegionDilation, ho_RegionLine, out ExpTmpOutVar_0);
    ho_RegionDilation.Dispose();
    ho_RegionDilation = ExpTmpOutVar_0;
    }
    ho_ImageReduce.Dispose();
    HOperatorSet.ReduceDomain(ho_ImageInvert, ho_RegionDilation, out ho_ImageReduce);
    ho_ImageMean.Dispose();
    // A closing with a mask 1 row high and 7 columns wide, applied only inside the connecting
    // lines.
    HOperatorSet.GrayClosingRect(ho_ImageReduce, out ho_ImageMean, 1, 7);
    // Overwrites ImageInvert itself within the domain of the closed image.
    HOperatorSet.OverpaintGray(ho_ImageInvert, ho_ImageMean);
    ho_Image.Dispose();
    // Later paints go to this copy, so ImageInvert receives only the one change above.
    HOperatorSet.CopyImage(ho_ImageInvert, out ho_Image);
    ho_RegionDilation.Dispose();
    // The vertical lines are grown by 5 rows, and a 5-row, 1-column closing of ImageInvert is
    // painted there.
    HOperatorSet.DilationRectangle1(ho_RegionLineV, out ho_RegionDilation, 1, 5);
    ho_ImageClosing.Dispose();
    HOperatorSet.GrayClosingRect(ho_ImageInvert, out ho_ImageClosing, 5, 1);
    ho_ImageReduce.Dispose();
    HOperatorSet.ReduceDomain(ho_ImageClosing, ho_RegionDilation, out ho_ImageReduce);
    HOperatorSet.OverpaintGray(ho_Image, ho_ImageReduce);
    ho_Image1.Dispose();
    // The closing runs at half size with a width of MainPar + 2 and is then scaled back by 2. For
    // example, MainPar = 10 gives a 12-column mask, which covers about 24 columns at full size.
    HOperatorSet.ZoomImageFactor(ho_Image, out ho_Image1, 0.5, 0.5, "constant");
    ho_ImageMean.Dispose();
    HOperatorSet.GrayClosingRect(ho_Image1, out ho_ImageMean, 5, hv_MainPar + 2);
    {
    HObject ExpTmpOutVar_0;
    HOperatorSet.ZoomImageFactor(ho_ImageMean, out ExpTmpOutVar_0, 2, 2, "constant");
    ho_ImageMean.Dispose();
    ho_ImageMean = ExpTmpOutVar_0;
    }
    {
    HObject ExpTmpOutVar_0;
    // Closing with a 51 × 5 rectangle bridges short horizontal gaps in RegionH. The 5 × 5 opening
    // that follows drops thinner parts, and the 8 × 5 dilation adds a margin.
    HOperatorSet.ClosingRectangle1(ho_RegionH_COPY_INP_TMP, out ExpTmpOutVar_0, 51, 5);
    ho_RegionH_COPY_INP_TMP.Dispose();
    ho_RegionH_COPY_INP_TMP = ExpTmpOutVar_0;
    }
    ho_Region1.Dispose();
    HOperatorSet.OpeningRectangle1(ho_RegionH_COPY_INP_TMP, out ho_Region1, 5, 5);
    {
    HObject ExpTmpOutVar_0;
    HOperatorSet.DilationRectangle1(ho_Region1, out ExpTmpOutVar_0, 8, 5);
    ho_Region1.Dispose();
    ho_Region1 = ExpTmpOutVar_0;
    }
    ho_ImageReduce.Dispose();
    // Pastes the half-scale closing result into Image only inside the cleaned RegionH area.
    HOperatorSet.ReduceDomain(ho_ImageMean, ho_Region1, out ho_ImageReduce);
    HOperatorSet.OverpaintGray(ho_Image, ho_ImageReduce);
    ho_ImageMean.Dispose();
    // A final 7-row, 13-column closing of Image is painted into the closed RegionH area joined
    // with LineH and grown by 5 × 7.
    HOperatorSet.GrayClosingRect(ho_Image, out ho_ImageMean, 7, 13);
    ho_Region2.Dispose();
    HOperatorSet.Union2(ho_RegionH_COPY_INP_TMP, ho_RegionLineH, out ho_Region2);
    {
    HObject ExpTmpOutVar_0;
    HOperatorSet.DilationRectangle1(ho_Region2, out ExpTmpOutVar_0, 5, 7);
    ho_Region2.Dispose();
    ho_Region2 = ExpTmpOutVar_0;
    }
    ho_ImageReduce.Dispose();
    HOperatorSet.ReduceDomain(ho_ImageMean, ho_Region2, out ho_ImageReduce);
    HOperatorSet.OverpaintGray(ho_Image, ho_ImageReduce);
    ho_ImageResult.Dispose();
    // A 1 × 1 opening leaves gray values unchanged, so the result is a new image with Image's
    // values, independent of the local Image disposed below.
    HOperatorSet.GrayOpeningRect(ho_Image, out ho_ImageResult, 1, 1);
    // Disposes the RegionH copy and every local, leaving only ho_ImageResult for the caller.
    ho_RegionH_COPY_INP_TMP.Dispose();
    ho_ConnectedRegions.Dispose();
    ho_SortedRegions.Dispose();
    ho_LeftV.Dispose();
    ho_RightV.Dispose();
    ho_RegionLineHDilation.Dispose();
    ho_UpH.Dispose();
    ho_DownH.Dispose();
    ho_Region.Dispose();
    ho_RegionLine.Dispose();
    ho_RegionDilation.Dispose();
    ho_ImageReduce.Dispose();
    ho_ImageMean.Dispose();
    ho_Image.Dispose();
    ho_ImageClosing.Dispose();
    ho_Image1.Dispose();
    ho_Region1.Dispose();
    ho_Region2.Dispose();

    return;
  }
}

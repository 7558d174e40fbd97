/*
 * Finds one thin line-shaped structure just inside each of the four borders of a region in a gray
 * image, reports each line's offset from that border, then extends the lines and intersects them
 * to get four corner points. The passes run in a fixed order (upper, lower, left, right) and share
 * the same scratch objects and tuples, so each pass overwrites the bounding box and centroids of
 * the one before. Only the four line regions, mapped back to image coordinates, carry over to the
 * fitting stage. Each pass crops a strip inside the border and blanks the crop outside it. It then
 * isolates narrow bright structures with a directional top-hat, thresholds them and keeps one
 * component.
 */
using HalconDotNet;

public partial class HDevelopExport
{
  /// <summary>
  /// The two inputs are only read: shifted copies are made from them, and neither is disposed.
  /// Every out value is assigned on all paths. MatchDataR and MatchDataC end up empty tuples unless
  /// all four corners are found.
  /// </summary>
  public void CalLocData_COPY_1 (HObject ho_RegionV, HObject ho_GrayImage1, 
      out HTuple hv_PianUp, out HTuple hv_MoveUp, out HTuple hv_YinUpRow, out HTuple hv_YinUpColumn, 
      out HTuple hv_PianDown, out HTuple hv_YinDownRow, out HTuple hv_YinDownColumn, 
      out HTuple hv_PianLeft, out HTuple hv_PianRight, out HTuple hv_MatchDataR, 
      out HTuple hv_MatchDataC)
  {
    // Local iconic variables 

    HObject ho_RegionSide, ho_RegionSideMove, ho_RegionSideDefect;
    HObject ho_RegionSideBand, ho_GrayImageSide, ho_DefectDark;
    HObject ho_ImageScale, ho_ImageReduced, ho_RegionDynThreshDark;
    HObject ho_SelectedRegions, ho_SortedRegions, ho_DefectSkeleton;
    HObject ho_SkeletonClip, ho_UpLineRegion, ho_DownLineRegion;
    HObject ho_LeftLineRegion, ho_RightLineRegion, ho_CrossRegion;

    // Local control variables 

    HTuple hv_Threshold = null, hv_Row1 = null;
    HTuple hv_Column1 = null, hv_Row2 = null, hv_Column2 = null;
    HTuple hv_Min = null, hv_Max = null, hv_Range = null;
    HTuple hv_Area = null, hv_Row = null, hv_Column = null;
    HTuple hv_SkRow1 = new HTuple(), hv_SkColumn1 = new HTuple();
    HTuple hv_SkRow2 = new HTuple(), hv_SkColumn2 = new HTuple();
    HTuple hv_Number = null;
    HTuple hv_LineRow1 = new HTuple(), hv_LineColumn1 = new HTuple();
    HTuple hv_LineRow2 = new HTuple(), hv_LineColumn2 = new HTuple();
    HTuple hv_Angle = new HTuple();
    HTuple hv_AreaUL = null, hv_RowUL = null, hv_ColumnUL = null;
    HTuple hv_AreaUR = null, hv_RowUR = null, hv_ColumnUR = null;
    HTuple hv_AreaDL = null, hv_RowDL = null, hv_ColumnDL = null;
    HTuple hv_AreaDR = null, hv_RowDR = null, hv_ColumnDR = null;
    // Initialize local and output iconic variables 
    HOperatorSet.GenEmptyObj(out ho_RegionSide);
    HOperatorSet.GenEmptyObj(out ho_RegionSideMove);
    HOperatorSet.GenEmptyObj(out ho_RegionSideDefect);
    HOperatorSet.GenEmptyObj(out ho_RegionSideBand);
    HOperatorSet.GenEmptyObj(out ho_GrayImageSide);
    HOperatorSet.GenEmptyObj(out ho_DefectDark);
    HOperatorSet.GenEmptyObj(out ho_ImageScale);
    HOperatorSet.GenEmptyObj(out ho_ImageReduced);
    HOperatorSet.GenEmptyObj(out ho_RegionDynThreshDark);
    HOperatorSet.GenEmptyObj(out ho_SelectedRegions);
    HOperatorSet.GenEmptyObj(out ho_SortedRegions);
    HOperatorSet.GenEmptyObj(out ho_DefectSkeleton);
    HOperatorSet.GenEmptyObj(out ho_SkeletonClip);
    HOperatorSet.GenEmptyObj(out ho_UpLineRegion);
    HOperatorSet.GenEmptyObj(out ho_DownLineRegion);
    HOperatorSet.GenEmptyObj(out ho_LeftLineRegion);
    HOperatorSet.GenEmptyObj(out ho_RightLineRegion);
    HOperatorSet.GenEmptyObj(out ho_CrossRegion);
    //*二值化阈值
    hv_Threshold = 40;

    // Upper side
    ho_RegionSide.Dispose();
    // Shifting the region 8 rows down and subtracting a copy shifted a further 40 rows leaves the
    // top strip of the shifted region. For region rows 100..500 the copies cover 108..508 and
    // 148..548, so the strip is rows 108..147. The 51x1 opening removes parts of the strip
    // narrower than 51 columns.
    HOperatorSet.MoveRegion(ho_RegionV, out ho_RegionSide, 8, 0);
    ho_RegionSideMove.Dispose();
    HOperatorSet.MoveRegion(ho_RegionSide, out ho_RegionSideMove, 40, 0);
    ho_RegionSideDefect.Dispose();
    HOperatorSet.Difference(ho_RegionSide, ho_RegionSideMove, out ho_RegionSideDefect);
    {
        HObject ExpTmpOutVar_0;
        HOperatorSet.OpeningRectangle1(ho_RegionSideDefect, out ExpTmpOutVar_0, 51, 1);
        ho_RegionSideDefect.Dispose();
        ho_RegionSideDefect = ExpTmpOutVar_0;
    }
    ho_RegionSideMove.Dispose();
    // The same construction with a 70-row shift gives a wider band (rows 108..177 in the example).
    // Its bounding box, not the 40-row strip's, sets the crop window, so the crop extends below
    // the strip.
    HOperatorSet.MoveRegion(ho_RegionSide, out ho_RegionSideMove, 70, 0);
    ho_RegionSideBand.Dispose();
    HOperatorSet.Difference(ho_RegionSide, ho_RegionSideMove, out ho_RegionSideBand);
    {
        HObject ExpTmpOutVar_0;
        HOperatorSet.OpeningRectangle1(ho_RegionSideBand, out ExpTmpOutVar_0, 51, 1);
        ho_RegionSideBand.Dispose();
        ho_RegionSideBand = ExpTmpOutVar_0;
    }
    // Row1/Column1 is the crop origin that later maps crop coordinates back to the image. CropPart
    // receives width Column2-Column1-1 and height Row2-Row1-1. With Column1=200 and Column2=1200
    // the crop covers columns 200..1198.
    HOperatorSet.SmallestRectangle1(ho_RegionSideBand, out hv_Row1, out hv_Column1,
        out hv_Row2, out hv_Column2);
    ho_GrayImageSide.Dispose();
    HOperatorSet.CropPart(ho_GrayImage1, out ho_GrayImageSide, hv_Row1, hv_Column1,
        (hv_Column2 - hv_Column1) - 1, (hv_Row2 - hv_Row1) - 1);
    ho_RegionSide.Dispose();
    // Moving the 40-row strip by the negative crop origin puts it in crop coordinates, where every
    // measurement of this pass is made. In the example the strip becomes crop rows 0..39.
    HOperatorSet.MoveRegion(ho_RegionSideDefect, out ho_RegionSide, -hv_Row1, -hv_Column1);
    // With percent 10, Min is the low gray value of the strip after the darkest 10% of its pixels
    // are cut off. Painting that value over every crop pixel outside the strip leaves no bright
    // detail there for the top-hat to pick up.
    HOperatorSet.MinMaxGray(ho_RegionSide, ho_GrayImageSide, 10, out hv_Min, out hv_Max,
        out hv_Range);
    ho_RegionSideDefect.Dispose();
    HOperatorSet.Difference(ho_GrayImageSide, ho_RegionSide, out ho_RegionSideDefect);
    HOperatorSet.OverpaintRegion(ho_GrayImageSide, ho_RegionSideDefect, hv_Min, "fill");
    {
        HObject ExpTmpOutVar_0;
        // The closing is 1 row by 7 columns, so it fills dark gaps narrower than 7 columns along
        // each row before the openings.
        HOperatorSet.GrayClosingRect(ho_GrayImageSide, out ExpTmpOutVar_0, 1, 7);
        ho_GrayImageSide.Dispose();
        ho_GrayImageSide = ExpTmpOutVar_0;
    }
    ho_DefectDark.Dispose();
    // The 1x31 opening removes bright details narrower than 31 columns. Only horizontally extended
    // bright structure remains.
    HOperatorSet.GrayOpeningRect(ho_GrayImageSide, out ho_DefectDark, 1, 31);
    ho_ImageScale.Dispose();
    // The 13-row by 1-column opening erases bright features thinner than 13 rows. Subtracting it
    // in SubImage (factor 1, offset 0) leaves exactly those thin horizontal features, and the
    // threshold then keeps differences of at least hv_Threshold.
    HOperatorSet.GrayOpeningRect(ho_DefectDark, out ho_ImageScale, 13, 1);
    ho_ImageReduced.Dispose();
    HOperatorSet.SubImage(ho_DefectDark, ho_ImageScale, out ho_ImageReduced,
        1, 0);
    ho_RegionDynThreshDark.Dispose();
    HOperatorSet.Threshold(ho_ImageReduced, out ho_RegionDynThreshDark, hv_Threshold,
        255);
    {
        HObject ExpTmpOutVar_0;
        // These steps run along rows only. The 31-wide closing bridges gaps narrower than 31
        // columns, the 31-wide opening drops fragments shorter than 31 columns, and the 101-wide
        // closing joins what survives across larger gaps.
        HOperatorSet.ClosingRectangle1(ho_RegionDynThreshDark, out ExpTmpOutVar_0,
            31, 1);
        ho_RegionDynThreshDark.Dispose();
        ho_RegionDynThreshDark = ExpTmpOutVar_0;
    }
    {
        HObject ExpTmpOutVar_0;
        HOperatorSet.OpeningRectangle1(ho_RegionDynThreshDark, out ExpTmpOutVar_0,
            31, 1);
        ho_RegionDynThreshDark.Dispose();
        ho_RegionDynThreshDark = ExpTmpOutVar_0;
    }
    {
        HObject ExpTmpOutVar_0;
        HOperatorSet.ClosingRectangle1(ho_RegionDynThreshDark, out ExpTmpOutVar_0,
            101, 1);
        ho_RegionDynThreshDark.Dispose();
        ho_RegionDynThreshDark = ExpTmpOutVar_0;
    }
    {
        HObject ExpTmpOutVar_0;
        HOperatorSet.Connection(ho_RegionDynThreshDark, out ExpTmpOutVar_0);
        ho_RegionDynThreshDark.Dispose();
        ho_RegionDynThreshDark = ExpTmpOutVar_0;
    }
    ho_SelectedRegions.Dispose();
    // Keeps components whose width lies between half and all of the band width. With Column1=200
    // and Column2=1200 that is 500 to 1000 columns, so short fragments are discarded.
    HOperatorSet.SelectShape(ho_RegionDynThreshDark, out ho_SelectedRegions, "width",
        "and", 0.5 * (hv_Column2 - hv_Column1), hv_Column2 - hv_Column1);
    ho_SortedRegions.Dispose();
    // The components are sorted by their first point, top row first. Selecting index 1 takes the
    // line nearest the upper region edge. Without a component the selection is an empty region,
    // which leads to the fallback row below.
    HOperatorSet.SortRegion(ho_SelectedRegions, out ho_SortedRegions, "first_point",
        "true", "row");
    HOperatorSet.CountObj(ho_SortedRegions, out hv_Number);
    ho_RegionDynThreshDark.Dispose();
    if ((int)(new HTuple(hv_Number.TupleGreater(0))) != 0)
    {
        HOperatorSet.SelectObj(ho_SortedRegions, out ho_RegionDynThreshDark, 1);
    }
    else
    {
        HOperatorSet.GenEmptyRegion(out ho_RegionDynThreshDark);
    }
    {
        HObject ExpTmpOutVar_0;
        // Union1 turns the selection, one object or the empty region, into a single region so that
        // Skeleton and AreaCenter see one object.
        HOperatorSet.Union1(ho_RegionDynThreshDark, out ExpTmpOutVar_0);
        ho_RegionDynThreshDark.Dispose();
        ho_RegionDynThreshDark = ExpTmpOutVar_0;
    }
    ho_DefectSkeleton.Dispose();
    // The skeleton reduces the line to a one-pixel-wide curve, so its centroid row follows the
    // line's middle rather than its thickness.
    HOperatorSet.Skeleton(ho_RegionDynThreshDark, out ho_DefectSkeleton);
    ho_RegionSideMove.Dispose();
    // RegionSide is now the 40-row strip in crop coordinates. Subtracting a copy moved 1 row down
    // leaves only its top row, whose centroid row becomes the reference for PianUp (row 0 in the
    // example).
    HOperatorSet.MoveRegion(ho_RegionSide, out ho_RegionSideMove, 1, 0);
    ho_RegionSideDefect.Dispose();
    HOperatorSet.Difference(ho_RegionSide, ho_RegionSideMove, out ho_RegionSideDefect);
    HOperatorSet.AreaCenter(ho_DefectSkeleton, out hv_Area, out hv_Row, out hv_Column);
    // A skeleton with area below 10 pixels, including an empty one, is treated as no line, and Row
    // falls back to 60. The skeleton itself is left as it is, so it still feeds the column-512
    // lookup and UpLineRegion below.
    if ((int)(new HTuple(hv_Area.TupleLess(10))) != 0)
    {
        hv_Row = 60;
    }
    else
    {
        // Clipping 10 columns off each end of the skeleton's bounding box keeps its ends out of
        // the centroid. A skeleton spanning columns 250..1150 is measured over 260..1140.
        HOperatorSet.SmallestRectangle1(ho_DefectSkeleton, out hv_SkRow1, out hv_SkColumn1,
            out hv_SkRow2, out hv_SkColumn2);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.ClipRegion(ho_DefectSkeleton, out ExpTmpOutVar_0, hv_SkRow1,
                hv_SkColumn1 + 10, hv_SkRow2, hv_SkColumn2 - 10);
            ho_DefectSkeleton.Dispose();
            ho_DefectSkeleton = ExpTmpOutVar_0;
        }
        HOperatorSet.AreaCenter(ho_DefectSkeleton, out hv_Area, out hv_Row, out hv_Column);
    }
    // This call overwrites Row2 with the edge row and also overwrites Column, which is not read
    // again before the next AreaCenter.
    HOperatorSet.AreaCenter(ho_RegionSideDefect, out hv_Area, out hv_Row2, out hv_Column);

    // Both values come from the line's centroid row. In the example a line at crop row 30 with
    // edge row 0 gives PianUp 30 and MoveUp 108 + 30 = 138 in image rows. On the fallback path,
    // Row is 60.
    hv_PianUp = hv_Row - hv_Row2;
    hv_MoveUp = hv_Row1 + hv_Row;

    ho_SkeletonClip.Dispose();
    // Clipping to columns 512..512 keeps only the skeleton pixels in crop column 512. YinUpRow
    // adds Row1 and subtracts 2, so a pixel at crop row 30 with Row1=108 gives 136. YinUpColumn
    // does not add Column1: column 512 gives 512 + 2560 - 513 = 2559.
    HOperatorSet.ClipRegion(ho_DefectSkeleton, out ho_SkeletonClip, 0, 512, 10000,
        512);
    HOperatorSet.AreaCenter(ho_SkeletonClip, out hv_Area, out hv_Row, out hv_Column);
    hv_YinUpRow = (hv_Row + hv_Row1) - 2;
    hv_YinUpColumn = (hv_Column + 2560) - 513;

    ho_UpLineRegion.Dispose();
    // Adding the crop origin puts the clipped skeleton in image coordinates. This is the only
    // result of the upper pass that the line-fitting stage uses.
    HOperatorSet.MoveRegion(ho_DefectSkeleton, out ho_UpLineRegion, hv_Row1,
        hv_Column1);

    // Lower side
    ho_RegionSide.Dispose();
    // This mirrors the upper pass with negative row shifts, so the strip lies along the bottom
    // border. For region rows 100..500 the 40-row strip is 453..492 and the 70-row band is
    // 423..492, giving Row1=423.
    HOperatorSet.MoveRegion(ho_RegionV, out ho_RegionSide, -8, 0);
    ho_RegionSideMove.Dispose();
    HOperatorSet.MoveRegion(ho_RegionSide, out ho_RegionSideMove, -40, 0);
    ho_RegionSideDefect.Dispose();
    HOperatorSet.Difference(ho_RegionSide, ho_RegionSideMove, out ho_RegionSideDefect);
    {
        HObject ExpTmpOutVar_0;
        HOperatorSet.OpeningRectangle1(ho_RegionSideDefect, out ExpTmpOutVar_0, 51,
            1);
        ho_RegionSideDefect.Dispose();
        ho_RegionSideDefect = ExpTmpOutVar_0;
    }
    ho_RegionSideMove.Dispose();
    HOperatorSet.MoveRegion(ho_RegionSide, out ho_RegionSideMove, -70, 0);
    ho_RegionSideBand.Dispose();
    HOperatorSet.Difference(ho_RegionSide, ho_RegionSideMove, out ho_RegionSideBand);
    {
        HObject ExpTmpOutVar_0;
        HOperatorSet.OpeningRectangle1(ho_RegionSideBand, out ExpTmpOutVar_0, 51,
            1);
        ho_RegionSideBand.Dispose();
        ho_RegionSideBand = ExpTmpOutVar_0;
    }
    HOperatorSet.SmallestRectangle1(ho_RegionSideBand, out hv_Row1, out hv_Column1,
        out hv_Row2, out hv_Column2);
    ho_GrayImageSide.Dispose();
    HOperatorSet.CropPart(ho_GrayImage1, out ho_GrayImageSide, hv_Row1, hv_Column1,
        (hv_Column2 - hv_Column1) - 1, (hv_Row2 - hv_Row1) - 1);
    ho_RegionSide.Dispose();
    HOperatorSet.MoveRegion(ho_RegionSideDefect, out ho_RegionSide, -hv_Row1, -hv_Column1);
    HOperatorSet.MinMaxGray(ho_RegionSide, ho_GrayImageSide, 10, out hv_Min, out hv_Max,
        out hv_Range);
    ho_RegionSideDefect.Dispose();
    HOperatorSet.Difference(ho_GrayImageSide, ho_RegionSide, out ho_RegionSideDefect);
    HOperatorSet.OverpaintRegion(ho_GrayImageSide, ho_RegionSideDefect, hv_Min, "fill");
    {
        HObject ExpTmpOutVar_0;
        HOperatorSet.GrayClosingRect(ho_GrayImageSide, out ExpTmpOutVar_0, 1, 7);
        ho_GrayImageSide.Dispose();
        ho_GrayImageSide = ExpTmpOutVar_0;
    }
    ho_DefectDark.Dispose();
    HOperatorSet.GrayOpeningRect(ho_GrayImageSide, out ho_DefectDark, 1, 31);
    ho_ImageScale.Dispose();
    // The vertical opening here is 21 rows, against 13 on the upper side, so lines up to 20 rows
    // thick survive the top-hat.
    HOperatorSet.GrayOpeningRect(ho_DefectDark, out ho_ImageScale, 21, 1);
    ho_ImageReduced.Dispose();
    HOperatorSet.SubImage(ho_DefectDark, ho_ImageScale, out ho_ImageReduced,
        1, 0);
    ho_RegionDynThreshDark.Dispose();
    HOperatorSet.Threshold(ho_ImageReduced, out ho_RegionDynThreshDark, hv_Threshold,
        255);
    {
        HObject ExpTmpOutVar_0;
        HOperatorSet.ClosingRectangle1(ho_RegionDynThreshDark, out ExpTmpOutVar_0,
            31, 1);
        ho_RegionDynThreshDark.Dispose();
        ho_RegionDynThreshDark = ExpTmpOutVar_0;
    }
    {
        HObject ExpTmpOutVar_0;
        HOperatorSet.OpeningRectangle1(ho_RegionDynThreshDark, out ExpTmpOutVar_0,
            31, 1);
        ho_RegionDynThreshDark.Dispose();
        ho_RegionDynThreshDark = ExpTmpOutVar_0;
    }
    {
        HObject ExpTmpOutVar_0;
        HOperatorSet.ClosingRectangle1(ho_RegionDynThreshDark, out ExpTmpOutVar_0,
            101, 1);
        ho_RegionDynThreshDark.Dispose();
        ho_RegionDynThreshDark = ExpTmpOutVar_0;
    }
    {
        HObject ExpTmpOutVar_0;
        HOperatorSet.Connection(ho_RegionDynThreshDark, out ExpTmpOutVar_0);
        ho_RegionDynThreshDark.Dispose();
        ho_RegionDynThreshDark = ExpTmpOutVar_0;
    }
    ho_SelectedRegions.Dispose();
    HOperatorSet.SelectShape(ho_RegionDynThreshDark, out ho_SelectedRegions, "width",
        "and", 0.5 * (hv_Column2 - hv_Column1), hv_Column2 - hv_Column1);
    ho_SortedRegions.Dispose();
    HOperatorSet.SortRegion(ho_SelectedRegions, out ho_SortedRegions, "first_point",
        "true", "row");
    // Selecting the last object after the ascending row sort takes the line nearest the lower
    // region edge. Without a component the selection is an empty region, as on the upper side.
    HOperatorSet.CountObj(ho_SortedRegions, out hv_Number);
    ho_RegionDynThreshDark.Dispose();
    if ((int)(new HTuple(hv_Number.TupleGreater(0))) != 0)
    {
        HOperatorSet.SelectObj(ho_SortedRegions, out ho_RegionDynThreshDark, hv_Number);
    }
    else
    {
        HOperatorSet.GenEmptyRegion(out ho_RegionDynThreshDark);
    }
    {
        HObject ExpTmpOutVar_0;
        HOperatorSet.Union1(ho_RegionDynThreshDark, out ExpTmpOutVar_0);
        ho_RegionDynThreshDark.Dispose();
        ho_RegionDynThreshDark = ExpTmpOutVar_0;
    }
    ho_DefectSkeleton.Dispose();
    HOperatorSet.Skeleton(ho_RegionDynThreshDark, out ho_DefectSkeleton);
    ho_RegionSideMove.Dispose();
    // Subtracting a copy moved 1 row up leaves the strip's bottom row. In the example that is crop
    // row 492 - 423 = 69.
    HOperatorSet.MoveRegion(ho_RegionSide, out ho_RegionSideMove, -1, 0);
    ho_RegionSideDefect.Dispose();
    HOperatorSet.Difference(ho_RegionSide, ho_RegionSideMove, out ho_RegionSideDefect);
    HOperatorSet.AreaCenter(ho_DefectSkeleton, out hv_Area, out hv_Row, out hv_Column);
    // When no line is found, Row falls back to 0, so PianDown becomes the full distance to the
    // edge row (69 in the example).
    if ((int)(new HTuple(hv_Area.TupleLess(10))) != 0)
    {
        hv_Row = 0;
    }
    else
    {
        HOperatorSet.SmallestRectangle1(ho_DefectSkeleton, out hv_SkRow1, out hv_SkColumn1,
            out hv_SkRow2, out hv_SkColumn2);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.ClipRegion(ho_DefectSkeleton, out ExpTmpOutVar_0, hv_SkRow1,
                hv_SkColumn1 + 10, hv_SkRow2, hv_SkColumn2 - 10);
            ho_DefectSkeleton.Dispose();
            ho_DefectSkeleton = ExpTmpOutVar_0;
        }
        HOperatorSet.AreaCenter(ho_DefectSkeleton, out hv_Area, out hv_Row, out hv_Column);
    }
    HOperatorSet.AreaCenter(ho_RegionSideDefect, out hv_Area, out hv_Row2, out hv_Column);

    // The sign is reversed from PianUp so that the offset stays positive inward. A line at crop
    // row 40 gives 69 - 40 = 29. No row offset in image coordinates is returned for this side.
    hv_PianDown = hv_Row2 - hv_Row;

    ho_SkeletonClip.Dispose();
    HOperatorSet.ClipRegion(ho_DefectSkeleton, out ho_SkeletonClip, 0, 512, 10000,
        512);
    HOperatorSet.AreaCenter(ho_SkeletonClip, out hv_Area, out hv_Row, out hv_Column);
    // YinDownRow adds 2 where YinUpRow subtracts 2. A pixel at crop row 40 with Row1=423 gives
    // 465. The column arithmetic is the same as on the upper side.
    hv_YinDownRow = (hv_Row + hv_Row1) + 2;
    hv_YinDownColumn = (hv_Column + 2560) - 513;

    ho_DownLineRegion.Dispose();
    HOperatorSet.MoveRegion(ho_DefectSkeleton, out ho_DownLineRegion, hv_Row1,
        hv_Column1);

    // Left side
    ho_RegionSide.Dispose();
    // The left pass shifts along columns. For region columns 200..1200 the strip is 208..247, and
    // the 1x51 opening removes parts shorter than 51 rows.
    HOperatorSet.MoveRegion(ho_RegionV, out ho_RegionSide, 0, 8);
    ho_RegionSideMove.Dispose();
    HOperatorSet.MoveRegion(ho_RegionSide, out ho_RegionSideMove, 0, 40);
    ho_RegionSideDefect.Dispose();
    HOperatorSet.Difference(ho_RegionSide, ho_RegionSideMove, out ho_RegionSideDefect);
    {
        HObject ExpTmpOutVar_0;
        HOperatorSet.OpeningRectangle1(ho_RegionSideDefect, out ExpTmpOutVar_0, 1,
            51);
        ho_RegionSideDefect.Dispose();
        ho_RegionSideDefect = ExpTmpOutVar_0;
    }
    // Left and right passes take the crop box from the 40-column strip itself and build no wider
    // band. The crop then spans 247 - 208 - 1 = 38 columns from column 208.
    HOperatorSet.SmallestRectangle1(ho_RegionSideDefect, out hv_Row1, out hv_Column1,
        out hv_Row2, out hv_Column2);
    ho_GrayImageSide.Dispose();
    HOperatorSet.CropPart(ho_GrayImage1, out ho_GrayImageSide, hv_Row1, hv_Column1,
        (hv_Column2 - hv_Column1) - 1, (hv_Row2 - hv_Row1) - 1);
    ho_RegionSide.Dispose();
    HOperatorSet.MoveRegion(ho_RegionSideDefect, out ho_RegionSide, -hv_Row1, -hv_Column1);
    HOperatorSet.MinMaxGray(ho_RegionSide, ho_GrayImageSide, 10, out hv_Min, out hv_Max,
        out hv_Range);
    ho_RegionSideDefect.Dispose();
    HOperatorSet.Difference(ho_GrayImageSide, ho_RegionSide, out ho_RegionSideDefect);
    HOperatorSet.OverpaintRegion(ho_GrayImageSide, ho_RegionSideDefect, hv_Min, "fill");
    {
        HObject ExpTmpOutVar_0;
        // Every mask is transposed here: the gray closing is 7 rows by 1 column, and the next
        // openings keep bright structures at least 31 rows tall and narrower than 41 columns.
        HOperatorSet.GrayClosingRect(ho_GrayImageSide, out ExpTmpOutVar_0, 7, 1);
        ho_GrayImageSide.Dispose();
        ho_GrayImageSide = ExpTmpOutVar_0;
    }
    ho_DefectDark.Dispose();
    HOperatorSet.GrayOpeningRect(ho_GrayImageSide, out ho_DefectDark, 31, 1);
    ho_ImageScale.Dispose();
    HOperatorSet.GrayOpeningRect(ho_DefectDark, out ho_ImageScale, 1, 41);
    ho_ImageReduced.Dispose();
    HOperatorSet.SubImage(ho_DefectDark, ho_ImageScale, out ho_ImageReduced,
        1, 0);
    ho_RegionDynThreshDark.Dispose();
    HOperatorSet.Threshold(ho_ImageReduced, out ho_RegionDynThreshDark, hv_Threshold,
        255);
    {
        HObject ExpTmpOutVar_0;
        // The 1-wide, 31-tall closing then opening bridge vertical gaps under 31 rows and drop
        // pieces shorter than 31 rows.
        HOperatorSet.ClosingRectangle1(ho_RegionDynThreshDark, out ExpTmpOutVar_0,
            1, 31);
        ho_RegionDynThreshDark.Dispose();
        ho_RegionDynThreshDark = ExpTmpOutVar_0;
    }
    {
        HObject ExpTmpOutVar_0;
        HOperatorSet.OpeningRectangle1(ho_RegionDynThreshDark, out ExpTmpOutVar_0,
            1, 31);
        ho_RegionDynThreshDark.Dispose();
        ho_RegionDynThreshDark = ExpTmpOutVar_0;
    }
    {
        HObject ExpTmpOutVar_0;
        HOperatorSet.Connection(ho_RegionDynThreshDark, out ExpTmpOutVar_0);
        ho_RegionDynThreshDark.Dispose();
        ho_RegionDynThreshDark = ExpTmpOutVar_0;
    }
    {
        HObject ExpTmpOutVar_0;
        // Only pieces at least 250 rows tall are kept; 99999 serves as an open upper bound.
        HOperatorSet.SelectShape(ho_RegionDynThreshDark, out ExpTmpOutVar_0, "height",
            "and", 250, 99999);
        ho_RegionDynThreshDark.Dispose();
        ho_RegionDynThreshDark = ExpTmpOutVar_0;
    }
    {
        HObject ExpTmpOutVar_0;
        HOperatorSet.Union1(ho_RegionDynThreshDark, out ExpTmpOutVar_0);
        ho_RegionDynThreshDark.Dispose();
        ho_RegionDynThreshDark = ExpTmpOutVar_0;
    }
    {
        HObject ExpTmpOutVar_0;
        // The 351-row closing joins the tall pieces across vertical gaps narrower than 351 rows.
        // Unlike the upper and lower passes, which choose a component by position, the largest
        // resulting component is kept.
        HOperatorSet.ClosingRectangle1(ho_RegionDynThreshDark, out ExpTmpOutVar_0,
            1, 351);
        ho_RegionDynThreshDark.Dispose();
        ho_RegionDynThreshDark = ExpTmpOutVar_0;
    }
    {
        HObject ExpTmpOutVar_0;
        HOperatorSet.Connection(ho_RegionDynThreshDark, out ExpTmpOutVar_0);
        ho_RegionDynThreshDark.Dispose();
        ho_RegionDynThreshDark = ExpTmpOutVar_0;
    }
    {
        HObject ExpTmpOutVar_0;
        HOperatorSet.SelectShapeStd(ho_RegionDynThreshDark, out ExpTmpOutVar_0,
            "max_area", 0);
        ho_RegionDynThreshDark.Dispose();
        ho_RegionDynThreshDark = ExpTmpOutVar_0;
    }
    {
        HObject ExpTmpOutVar_0;
        HOperatorSet.Union1(ho_RegionDynThreshDark, out ExpTmpOutVar_0);
        ho_RegionDynThreshDark.Dispose();
        ho_RegionDynThreshDark = ExpTmpOutVar_0;
    }
    ho_DefectSkeleton.Dispose();
    HOperatorSet.Skeleton(ho_RegionDynThreshDark, out ho_DefectSkeleton);
    ho_RegionSideMove.Dispose();
    // Subtracting a copy moved 1 column right leaves the strip's left edge column, crop column 0
    // in the example.
    HOperatorSet.MoveRegion(ho_RegionSide, out ho_RegionSideMove, 0, 1);
    ho_RegionSideDefect.Dispose();
    HOperatorSet.Difference(ho_RegionSide, ho_RegionSideMove, out ho_RegionSideDefect);
    HOperatorSet.AreaCenter(ho_DefectSkeleton, out hv_Area, out hv_Row, out hv_Column);
    // The fallback Column is 60. Otherwise the skeleton's bounding box loses 10 rows at the top
    // and bottom before the centroid is taken, so its ends do not shift the column.
    if ((int)(new HTuple(hv_Area.TupleLess(10))) != 0)
    {
        hv_Column = 60;
    }
    else
    {
        HOperatorSet.SmallestRectangle1(ho_DefectSkeleton, out hv_SkRow1, out hv_SkColumn1,
            out hv_SkRow2, out hv_SkColumn2);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.ClipRegion(ho_DefectSkeleton, out ExpTmpOutVar_0, hv_SkRow1 + 10,
                hv_SkColumn1, hv_SkRow2 - 10, hv_SkColumn2);
            ho_DefectSkeleton.Dispose();
            ho_DefectSkeleton = ExpTmpOutVar_0;
        }
        HOperatorSet.AreaCenter(ho_DefectSkeleton, out hv_Area, out hv_Row,
            out hv_Column);
    }
    // This overwrites Row and Column2, not Column, so Column still holds the line centroid from
    // the branch above.
    HOperatorSet.AreaCenter(ho_RegionSideDefect, out hv_Area, out hv_Row, out hv_Column2);
    // A line at crop column 15 with the edge at 0 gives PianLeft 15. The left and right passes
    // return only this column offset.
    hv_PianLeft = hv_Column - hv_Column2;

    ho_LeftLineRegion.Dispose();
    HOperatorSet.MoveRegion(ho_DefectSkeleton, out ho_LeftLineRegion,
        hv_Row1, hv_Column1);

    // Right side
    ho_RegionSide.Dispose();
    // The right pass mirrors the left one with negative column shifts, so the strip and edge
    // column lie along the right border.
    HOperatorSet.MoveRegion(ho_RegionV, out ho_RegionSide, 0, -8);
    ho_RegionSideMove.Dispose();
    HOperatorSet.MoveRegion(ho_RegionSide, out ho_RegionSideMove, 0, -40);
    ho_RegionSideDefect.Dispose();
    HOperatorSet.Difference(ho_RegionSide, ho_RegionSideMove, out ho_RegionSideDefect);
    {
        HObject ExpTmpOutVar_0;
        HOperatorSet.OpeningRectangle1(ho_RegionSideDefect, out ExpTmpOutVar_0, 1,
            51);
        ho_RegionSideDefect.Dispose();
        ho_RegionSideDefect = ExpTmpOutVar_0;
    }
    HOperatorSet.SmallestRectangle1(ho_RegionSideDefect, out hv_Row1, out hv_Column1,
        out hv_Row2, out hv_Column2);
    ho_GrayImageSide.Dispose();
    HOperatorSet.CropPart(ho_GrayImage1, out ho_GrayImageSide, hv_Row1, hv_Column1,
        (hv_Column2 - hv_Column1) - 1, (hv_Row2 - hv_Row1) - 1);
    ho_RegionSide.Dispose();
    HOperatorSet.MoveRegion(ho_RegionSideDefect, out ho_RegionSide, -hv_Row1,
        -hv_Column1);
    HOperatorSet.MinMaxGray(ho_RegionSide, ho_GrayImageSide, 10, out hv_Min, out hv_Max,
        out hv_Range);
    ho_RegionSideDefect.Dispose();
    HOperatorSet.Difference(ho_GrayImageSide, ho_RegionSide, out ho_RegionSideDefect);
    HOperatorSet.OverpaintRegion(ho_GrayImageSide, ho_RegionSideDefect, hv_Min, "fill");
    {
        HObject ExpTmpOutVar_0;
        HOperatorSet.GrayClosingRect(ho_GrayImageSide, out ExpTmpOutVar_0, 7, 1);
        ho_GrayImageSide.Dispose();
        ho_GrayImageSide = ExpTmpOutVar_0;
    }
    ho_DefectDark.Dispose();
    HOperatorSet.GrayOpeningRect(ho_GrayImageSide, out ho_DefectDark, 31,
        1);
    ho_ImageScale.Dispose();
    HOperatorSet.GrayOpeningRect(ho_DefectDark, out ho_ImageScale, 1, 41);
    ho_ImageReduced.Dispose();
    HOperatorSet.SubImage(ho_DefectDark, ho_ImageScale, out ho_ImageReduced,
        1, 0);
    ho_RegionDynThreshDark.Dispose();
    HOperatorSet.Threshold(ho_ImageReduced, out ho_RegionDynThreshDark,
        hv_Threshold, 255);
    {
        HObject ExpTmpOutVar_0;
        HOperatorSet.ClosingRectangle1(ho_RegionDynThreshDark, out ExpTmpOutVar_0,
            1, 31);
        ho_RegionDynThreshDark.Dispose();
        ho_RegionDynThreshDark = ExpTmpOutVar_0;
    }
    {
        HObject ExpTmpOutVar_0;
        HOperatorSet.OpeningRectangle1(ho_RegionDynThreshDark, out ExpTmpOutVar_0,
            1, 31);
        ho_RegionDynThreshDark.Dispose();
        ho_RegionDynThreshDark = ExpTmpOutVar_0;
    }
    {
        HObject ExpTmpOutVar_0;
        HOperatorSet.Connection(ho_RegionDynThreshDark, out ExpTmpOutVar_0);
        ho_RegionDynThreshDark.Dispose();
        ho_RegionDynThreshDark = ExpTmpOutVar_0;
    }
    {
        HObject ExpTmpOutVar_0;
        HOperatorSet.SelectShape(ho_RegionDynThreshDark, out ExpTmpOutVar_0, "height",
            "and", 250, 99999);
        ho_RegionDynThreshDark.Dispose();
        ho_RegionDynThreshDark = ExpTmpOutVar_0;
    }
    {
        HObject ExpTmpOutVar_0;
        HOperatorSet.Union1(ho_RegionDynThreshDark, out ExpTmpOutVar_0);
        ho_RegionDynThreshDark.Dispose();
        ho_RegionDynThreshDark = ExpTmpOutVar_0;
    }
    {
        HObject ExpTmpOutVar_0;
        HOperatorSet.ClosingRectangle1(ho_RegionDynThreshDark, out ExpTmpOutVar_0,
            1, 351);
        ho_RegionDynThreshDark.Dispose();
        ho_RegionDynThreshDark = ExpTmpOutVar_0;
    }
    {
        HObject ExpTmpOutVar_0;
        HOperatorSet.Connection(ho_RegionDynThreshDark, out ExpTmpOutVar_0);
        ho_RegionDynThreshDark.Dispose();
        ho_RegionDynThreshDark = ExpTmpOutVar_0;
    }
    {
        HObject ExpTmpOutVar_0;
        HOperatorSet.SelectShapeStd(ho_RegionDynThreshDark, out ExpTmpOutVar_0,
            "max_area", 0);
        ho_RegionDynThreshDark.Dispose();
        ho_RegionDynThreshDark = ExpTmpOutVar_0;
    }
    {
        HObject ExpTmpOutVar_0;
        HOperatorSet.Union1(ho_RegionDynThreshDark, out ExpTmpOutVar_0);
        ho_RegionDynThreshDark.Dispose();
        ho_RegionDynThreshDark = ExpTmpOutVar_0;
    }
    ho_DefectSkeleton.Dispose();
    HOperatorSet.Skeleton(ho_RegionDynThreshDark, out ho_DefectSkeleton);
    ho_RegionSideMove.Dispose();
    HOperatorSet.MoveRegion(ho_RegionSide, out ho_RegionSideMove, 0, -1);
    ho_RegionSideDefect.Dispose();
    HOperatorSet.Difference(ho_RegionSide, ho_RegionSideMove, out ho_RegionSideDefect);
    HOperatorSet.AreaCenter(ho_DefectSkeleton, out hv_Area, out hv_Row,
        out hv_Column);
    if ((int)(new HTuple(hv_Area.TupleLess(10))) != 0)
    {
        // The fallback Column is 0, so PianRight becomes the edge column itself.
        hv_Column = 0;
    }
    else
    {
        HOperatorSet.SmallestRectangle1(ho_DefectSkeleton, out hv_SkRow1, out hv_SkColumn1,
            out hv_SkRow2, out hv_SkColumn2);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.ClipRegion(ho_DefectSkeleton, out ExpTmpOutVar_0, hv_SkRow1 + 10,
                hv_SkColumn1, hv_SkRow2 - 10, hv_SkColumn2);
            ho_DefectSkeleton.Dispose();
            ho_DefectSkeleton = ExpTmpOutVar_0;
        }
        HOperatorSet.AreaCenter(ho_DefectSkeleton, out hv_Area, out hv_Row,
            out hv_Column);
    }
    HOperatorSet.AreaCenter(ho_RegionSideDefect, out hv_Area, out hv_Row, out hv_Column2);

    // Reversed from PianLeft so the offset stays positive inward: edge column minus line column.
    hv_PianRight = hv_Column2 - hv_Column;

    ho_RightLineRegion.Dispose();
    HOperatorSet.MoveRegion(ho_DefectSkeleton, out ho_RightLineRegion,
        hv_Row1, hv_Column1);

    // Fit straight lines through the edges
    HOperatorSet.AreaCenter(ho_UpLineRegion, out hv_Area, out hv_Row, out hv_Column);
    // This test needs an area above 10, while the side passes accepted 10 or more. A line region
    // that is not fitted keeps its raw skeleton form for the corner intersections below.
    if ((int)(new HTuple(hv_Area.TupleGreater(10))) != 0)
    {
        // Point 1 is the centroid of the line's leftmost 3 columns (Column1..Column1+2), and point
        // 2 that of its rightmost 3 columns. Fitting through the two ends follows the line's
        // overall slope rather than local bends.
        HOperatorSet.SmallestRectangle1(ho_UpLineRegion, out hv_Row1, out hv_Column1,
            out hv_Row2, out hv_Column2);
        ho_SkeletonClip.Dispose();
        HOperatorSet.ClipRegion(ho_UpLineRegion, out ho_SkeletonClip, hv_Row1,
            hv_Column1, hv_Row2, hv_Column1 + 2);
        HOperatorSet.AreaCenter(ho_SkeletonClip, out hv_Area, out hv_LineRow1, out hv_LineColumn1);
        ho_SkeletonClip.Dispose();
        HOperatorSet.ClipRegion(ho_UpLineRegion, out ho_SkeletonClip, hv_Row1,
            hv_Column2 - 2, hv_Row2, hv_Column2);
        HOperatorSet.AreaCenter(ho_SkeletonClip, out hv_Area, out hv_LineRow2, out hv_LineColumn2);

        // AngleLx gives the angle of the line from point 1 to point 2 against the horizontal axis.
        // GenRectangle2 then replaces the skeleton with a strip centred on point 1, 10000 pixels
        // long on each side and 1.1 wide on each side, so it reaches the crossing lines.
        HOperatorSet.AngleLx(hv_LineRow1, hv_LineColumn1, hv_LineRow2, hv_LineColumn2, out hv_Angle);

        ho_UpLineRegion.Dispose();
        HOperatorSet.GenRectangle2(out ho_UpLineRegion, hv_LineRow1, hv_LineColumn1, hv_Angle,
            10000, 1.1);
    }
    HOperatorSet.AreaCenter(ho_DownLineRegion, out hv_Area, out hv_Row, out hv_Column);
    if ((int)(new HTuple(hv_Area.TupleGreater(10))) != 0)
    {
        HOperatorSet.SmallestRectangle1(ho_DownLineRegion, out hv_Row1, out hv_Column1,
            out hv_Row2, out hv_Column2);
        ho_SkeletonClip.Dispose();
        HOperatorSet.ClipRegion(ho_DownLineRegion, out ho_SkeletonClip, hv_Row1,
            hv_Column1, hv_Row2, hv_Column1 + 2);
        HOperatorSet.AreaCenter(ho_SkeletonClip, out hv_Area, out hv_LineRow1, out hv_LineColumn1);
        ho_SkeletonClip.Dispose();
        HOperatorSet.ClipRegion(ho_DownLineRegion, out ho_SkeletonClip, hv_Row1,
            hv_Column2 - 2, hv_Row2, hv_Column2);
        HOperatorSet.AreaCenter(ho_SkeletonClip, out hv_Area, out hv_LineRow2, out hv_LineColumn2);

        HOperatorSet.AngleLx(hv_LineRow1, hv_LineColumn1, hv_LineRow2, hv_LineColumn2, out hv_Angle);
        ho_DownLineRegion.Dispose();
        HOperatorSet.GenRectangle2(out ho_DownLineRegion, hv_LineRow1, hv_LineColumn1, hv_Angle,
            10000, 1.1);
    }
    HOperatorSet.AreaCenter(ho_LeftLineRegion, out hv_Area, out hv_Row, out hv_Column);
    if ((int)(new HTuple(hv_Area.TupleGreater(10))) != 0)
    {
        HOperatorSet.SmallestRectangle1(ho_LeftLineRegion, out hv_Row1, out hv_Column1,
            out hv_Row2, out hv_Column2);
        ho_SkeletonClip.Dispose();
        // For the vertical lines, the end points come from the top 3 and bottom 3 rows of the
        // bounding box instead of the outer columns.
        HOperatorSet.ClipRegion(ho_LeftLineRegion, out ho_SkeletonClip, hv_Row1,
            hv_Column1, hv_Row1 + 2, hv_Column2);
        HOperatorSet.AreaCenter(ho_SkeletonClip, out hv_Area, out hv_LineRow1, out hv_LineColumn1);
        ho_SkeletonClip.Dispose();
        HOperatorSet.ClipRegion(ho_LeftLineRegion, out ho_SkeletonClip, hv_Row2 - 2,
            hv_Column1, hv_Row2, hv_Column2);
        HOperatorSet.AreaCenter(ho_SkeletonClip, out hv_Area, out hv_LineRow2, out hv_LineColumn2);

        HOperatorSet.AngleLx(hv_LineRow1, hv_LineColumn1, hv_LineRow2, hv_LineColumn2, out hv_Angle);
        ho_LeftLineRegion.Dispose();
        HOperatorSet.GenRectangle2(out ho_LeftLineRegion, hv_LineRow1, hv_LineColumn1, hv_Angle,
            10000, 1.1);
    }
    HOperatorSet.AreaCenter(ho_RightLineRegion, out hv_Area, out hv_Row, out hv_Column);
    if ((int)(new HTuple(hv_Area.TupleGreater(10))) != 0)
    {
        HOperatorSet.SmallestRectangle1(ho_RightLineRegion, out hv_Row1, out hv_Column1,
            out hv_Row2, out hv_Column2);
        ho_SkeletonClip.Dispose();
        HOperatorSet.ClipRegion(ho_RightLineRegion, out ho_SkeletonClip, hv_Row1,
            hv_Column1, hv_Row1 + 2, hv_Column2);
        HOperatorSet.AreaCenter(ho_SkeletonClip, out hv_Area, out hv_LineRow1, out hv_LineColumn1);
        ho_SkeletonClip.Dispose();
        HOperatorSet.ClipRegion(ho_RightLineRegion, out ho_SkeletonClip, hv_Row2 - 2,
            hv_Column1, hv_Row2, hv_Column2);
        HOperatorSet.AreaCenter(ho_SkeletonClip, out hv_Area, out hv_LineRow2, out hv_LineColumn2);
        HOperatorSet.AngleLx(hv_LineRow1, hv_LineColumn1, hv_LineRow2, hv_LineColumn2, out hv_Angle);
        ho_RightLineRegion.Dispose();
        HOperatorSet.GenRectangle2(out ho_RightLineRegion, hv_LineRow1, hv_LineColumn1, hv_Angle,
            10000, 1.1);
    }

    // Corner points
    ho_CrossRegion.Dispose();
    // Each corner is the centroid of the overlap between a horizontal and a vertical line region.
    // The overlap area is 0 when the two regions do not meet.
    HOperatorSet.Intersection(ho_UpLineRegion, ho_LeftLineRegion, out ho_CrossRegion);
    HOperatorSet.AreaCenter(ho_CrossRegion, out hv_AreaUL, out hv_RowUL, out hv_ColumnUL);
    ho_CrossRegion.Dispose();
    HOperatorSet.Intersection(ho_UpLineRegion, ho_RightLineRegion, out ho_CrossRegion);
    HOperatorSet.AreaCenter(ho_CrossRegion, out hv_AreaUR, out hv_RowUR, out hv_ColumnUR);
    ho_CrossRegion.Dispose();
    HOperatorSet.Intersection(ho_DownLineRegion, ho_LeftLineRegion, out ho_CrossRegion);
    HOperatorSet.AreaCenter(ho_CrossRegion, out hv_AreaDL, out hv_RowDL, out hv_ColumnDL);
    ho_CrossRegion.Dispose();
    HOperatorSet.Intersection(ho_DownLineRegion, ho_RightLineRegion, out ho_CrossRegion);
    HOperatorSet.AreaCenter(ho_CrossRegion, out hv_AreaDR, out hv_RowDR, out hv_ColumnDR);

    // Both outputs start as empty tuples, which is what the caller receives unless every corner is
    // found.
    HOperatorSet.TupleGenConst(0, 0, out hv_MatchDataR);
    HOperatorSet.TupleGenConst(0, 0, out hv_MatchDataC);

    // The areas are never negative, so the product is positive only when all four overlaps are
    // non-empty. When all are, rows and columns are appended in the same order, upper-left,
    // upper-right, lower-left, lower-right, giving four entries in each tuple.
    if ((int)(new HTuple((((hv_AreaUL * hv_AreaUR) * hv_AreaDL) * hv_AreaDR).TupleGreater(
        0))) != 0)
    {
        HOperatorSet.TupleConcat(hv_MatchDataR, hv_RowUL, out hv_MatchDataR);
        HOperatorSet.TupleConcat(hv_MatchDataR, hv_RowUR, out hv_MatchDataR);
        HOperatorSet.TupleConcat(hv_MatchDataR, hv_RowDL, out hv_MatchDataR);
        HOperatorSet.TupleConcat(hv_MatchDataR, hv_RowDR, out hv_MatchDataR);

        HOperatorSet.TupleConcat(hv_MatchDataC, hv_ColumnUL, out hv_MatchDataC);
        HOperatorSet.TupleConcat(hv_MatchDataC, hv_ColumnUR, out hv_MatchDataC);
        HOperatorSet.TupleConcat(hv_MatchDataC, hv_ColumnDL, out hv_MatchDataC);
        HOperatorSet.TupleConcat(hv_MatchDataC, hv_ColumnDR, out hv_MatchDataC);
    }

    // Every iconic local is released here. Returned data is held only in the HTuple outputs, so no
    // region or image leaves the method.
    ho_RegionSide.Dispose();
    ho_RegionSideMove.Dispose();
    ho_RegionSideDefect.Dispose();
    ho_RegionSideBand.Dispose();
    ho_GrayImageSide.Dispose();
    ho_DefectDark.Dispose();
    ho_ImageScale.Dispose();
    ho_ImageReduced.Dispose();
    ho_RegionDynThreshDark.Dispose();
    ho_SelectedRegions.Dispose();
    ho_SortedRegions.Dispose();
    ho_DefectSkeleton.Dispose();
    ho_SkeletonClip.Dispose();
    ho_UpLineRegion.Dispose();
    ho_DownLineRegion.Dispose();
    ho_LeftLineRegion.Dispose();
    ho_RightLineRegion.Dispose();
    ho_CrossRegion.Dispose();

    return;
  }
}

/*
 * Cuts a separating line through RegionOpening where the two objects ObjectSelectedL and
 * ObjectSelectedU meet, then returns the largest piece that remains. A ring around (Row, Column)
 * locates the L and U contact points, and their centroids give the angle and distance that size
 * the later structuring elements. The border of Region is then thinned to diagonal edge fragments.
 * Which fragment reaches L or U decides what is handed to fill_region_line_COPY_1 and with which
 * offset. If no single fragment qualifies, a morphological fallback builds either an edge mask or
 * a plain rectangle as the cut. Every intermediate object is disposed before return.
 */
using HalconDotNet;

public partial class HDevelopExport
{
  /// <summary>
  /// Row and Column are used as the circle centre and MeanDiameter as its radius, as well as the
  /// base for fill offsets and the diameter threshold. Both out parameters receive new objects that
  /// the caller must dispose.
  /// </summary>
  public void DrawSlideLines_COPY_1 (HObject ho_RegionOpening, HObject ho_Region, 
      HObject ho_ObjectSelectedL, HObject ho_ObjectSelectedU, out HObject ho_o_FillRegionLine, 
      out HObject ho_RegionStdCorner, HTuple hv_EdgeModeS, HTuple hv_TAngle, HTuple hv_Row, 
      HTuple hv_Column, HTuple hv_MeanDiameter)
  {



    // Local iconic variables 

    HObject ho_CirclesOut, ho_CirclesIn, ho_Difference;
    HObject ho_ObjectII, ho_RegionIntersectionL, ho_RegionIntersectionU;
    HObject ho_UnionRegion, ho_Convex;
    HObject ho_Rectangle, ho_RegionDiffConvex, ho_ObjectSelected2;
    HObject ho_RectangleFatTranslate, ho_RegionClosing, ho_o_Regiontmp;
    HObject ho_RegionBorder, ho_RegionOpening1, ho_TmpRectDiff;
    HObject ho_Region1WithHollow, ho_RegionHollowDiff, ho_RegionConnected;
    HObject ho_RegionWithoutCorner, ho_ExpandStick, ho_RegionIntersectionDilate;
    HObject ho_RegionInteresection;
    HObject ho_RegionOpening_1 = null, ho_Regionopning_invert = null;
    HObject ho_RegionOpeningBorder = null, ho_RegionDilation = null;
    HObject ho_RegionConvex = null, ho_Region_PM = null, ho_RegionMoved = null;
    HObject ho_RegionUnion = null, ho_ExpandMain = null, ho_RegionIntersectionMain = null;
    HObject ho_Right = null, ho_Left = null, ho_RegionDifference = null;
    HObject ho_RegionOpeningStick = null, ho_RegionStickOpening = null;
    HObject ho_RegionWithoutStick = null, ho_RegionOpeningFat = null;
    HObject ho_RectangleOpening = null, ho_RegionClosing1 = null;
    HObject ho_RectangleClosing = null, ho_Rectangle2 = null;
    HObject ho_RegionOpeningRect = null, ho_RectangleOpening1 = null;
    HObject ho_MaskConvexEuroFlat = null, ho_RectangleMask = null, ho_RegionOpeningMask = null;
    HObject ho_RegionDifferenceWithStick, ho_RegionOpningFinal;

    HObject ho_Region_COPY_INP_TMP;
    // Works on a copy, so the later closings can replace it without touching the caller's Region;
    // the copy is disposed at the end.
    ho_Region_COPY_INP_TMP = ho_Region.CopyObj(1, -1);

    // Local control variables 

    HTuple hv_Row2 = new HTuple(), hv_Column2 = new HTuple();
    HTuple hv_Area = new HTuple(), hv_SinglePara = new HTuple();
    HTuple hv_AngleLx = new HTuple(), hv_Distance = new HTuple();
    HTuple hv_AreaFat = new HTuple(), hv_Row1 = new HTuple();
    HTuple hv_Column1 = new HTuple(), hv_AreaL = new HTuple();
    HTuple hv_RowL = new HTuple(), hv_ColumnL = new HTuple();
    HTuple hv_AreaU = new HTuple(), hv_RowU = new HTuple();
    HTuple hv_ColumnU = new HTuple(), hv_RowFat = new HTuple();
    HTuple hv_ColumnFat = new HTuple();

    HTuple hv_SinglePara1 = new HTuple(), hv_RowSingle = new HTuple();
    HTuple hv_ColumnSingle = new HTuple();

    // Initialize local and output iconic variables 
    HOperatorSet.GenEmptyObj(out ho_o_FillRegionLine);
    HOperatorSet.GenEmptyObj(out ho_RegionStdCorner);
    HOperatorSet.GenEmptyObj(out ho_CirclesOut);
    HOperatorSet.GenEmptyObj(out ho_CirclesIn);
    HOperatorSet.GenEmptyObj(out ho_Difference);
    HOperatorSet.GenEmptyObj(out ho_ObjectII);
    HOperatorSet.GenEmptyObj(out ho_RegionIntersectionL);
    HOperatorSet.GenEmptyObj(out ho_RegionIntersectionU);
    HOperatorSet.GenEmptyObj(out ho_UnionRegion);
    HOperatorSet.GenEmptyObj(out ho_Convex);
    HOperatorSet.GenEmptyObj(out ho_Rectangle);
    HOperatorSet.GenEmptyObj(out ho_RegionDiffConvex);
    HOperatorSet.GenEmptyObj(out ho_ObjectSelected2);
    HOperatorSet.GenEmptyObj(out ho_RectangleFatTranslate);
    HOperatorSet.GenEmptyObj(out ho_RegionClosing);
    HOperatorSet.GenEmptyObj(out ho_o_Regiontmp);
    HOperatorSet.GenEmptyObj(out ho_RegionBorder);
    HOperatorSet.GenEmptyObj(out ho_RegionOpening1);
    HOperatorSet.GenEmptyObj(out ho_TmpRectDiff);
    HOperatorSet.GenEmptyObj(out ho_Region1WithHollow);
    HOperatorSet.GenEmptyObj(out ho_RegionHollowDiff);
    HOperatorSet.GenEmptyObj(out ho_RegionConnected);
    HOperatorSet.GenEmptyObj(out ho_RegionWithoutCorner);
    HOperatorSet.GenEmptyObj(out ho_ExpandStick);
    HOperatorSet.GenEmptyObj(out ho_RegionIntersectionDilate);
    HOperatorSet.GenEmptyObj(out ho_RegionInteresection);
    HOperatorSet.GenEmptyObj(out ho_RegionOpening_1);
    HOperatorSet.GenEmptyObj(out ho_Regionopning_invert);
    HOperatorSet.GenEmptyObj(out ho_RegionOpeningBorder);
    HOperatorSet.GenEmptyObj(out ho_RegionDilation);
    HOperatorSet.GenEmptyObj(out ho_RegionConvex);
    HOperatorSet.GenEmptyObj(out ho_Region_PM);
    HOperatorSet.GenEmptyObj(out ho_RegionMoved);
    HOperatorSet.GenEmptyObj(out ho_RegionUnion);
    HOperatorSet.GenEmptyObj(out ho_ExpandMain);
    HOperatorSet.GenEmptyObj(out ho_RegionIntersectionMain);
    HOperatorSet.GenEmptyObj(out ho_Right);
    HOperatorSet.GenEmptyObj(out ho_Left);
    HOperatorSet.GenEmptyObj(out ho_RegionDifference);
    HOperatorSet.GenEmptyObj(out ho_RegionOpeningStick);
    HOperatorSet.GenEmptyObj(out ho_RegionStickOpening);
    HOperatorSet.GenEmptyObj(out ho_RegionWithoutStick);
    HOperatorSet.GenEmptyObj(out ho_RegionOpeningFat);
    HOperatorSet.GenEmptyObj(out ho_RectangleOpening);
    HOperatorSet.GenEmptyObj(out ho_RegionClosing1);
    HOperatorSet.GenEmptyObj(out ho_RectangleClosing);
    HOperatorSet.GenEmptyObj(out ho_Rectangle2);
    HOperatorSet.GenEmptyObj(out ho_RegionOpeningRect);
    HOperatorSet.GenEmptyObj(out ho_RectangleOpening1);
    HOperatorSet.GenEmptyObj(out ho_MaskConvexEuroFlat);
    HOperatorSet.GenEmptyObj(out ho_RectangleMask);
    HOperatorSet.GenEmptyObj(out ho_RegionOpeningMask);
    HOperatorSet.GenEmptyObj(out ho_RegionDifferenceWithStick);
    HOperatorSet.GenEmptyObj(out ho_RegionOpningFinal);

    ho_o_FillRegionLine.Dispose();
    // Resets the output to an empty object so it holds a valid object before any branch assigns
    // it.
    HOperatorSet.GenEmptyObj(out ho_o_FillRegionLine);

    ho_CirclesOut.Dispose();
    // CirclesOut is the smaller circle (radius minus 10) and CirclesIn the larger (plus 10), so
    // Difference is a 20-pixel ring; with MeanDiameter 500 it spans radii 490 to 510.
    HOperatorSet.GenCircle(out ho_CirclesOut, hv_Row, hv_Column, hv_MeanDiameter-10);
    ho_CirclesIn.Dispose();
    HOperatorSet.GenCircle(out ho_CirclesIn, hv_Row, hv_Column, hv_MeanDiameter+10);
    ho_Difference.Dispose();
    HOperatorSet.Difference(ho_CirclesIn, ho_CirclesOut, out ho_Difference
        );
    ho_ObjectII.Dispose();
    // Keeps only the part of L inside the ring and inside RegionOpening; its centroid becomes
    // (Row1, Column1). The U part below gives (Row2, Column2), and hv_Area is simply overwritten.
    HOperatorSet.Intersection(ho_ObjectSelectedL, ho_Difference, out ho_ObjectII
        );
    ho_RegionIntersectionL.Dispose();
    HOperatorSet.Intersection(ho_ObjectII, ho_RegionOpening, out ho_RegionIntersectionL
        );
    HOperatorSet.AreaCenter(ho_RegionIntersectionL, out hv_Area, out hv_Row1, 
        out hv_Column1);
    ho_ObjectII.Dispose();
    HOperatorSet.Intersection(ho_ObjectSelectedU, ho_Difference, out ho_ObjectII
        );
    ho_RegionIntersectionU.Dispose();
    HOperatorSet.Intersection(ho_ObjectII, ho_RegionOpening, out ho_RegionIntersectionU
        );
    HOperatorSet.AreaCenter(ho_RegionIntersectionU, out hv_Area, out hv_Row2, 
        out hv_Column2);
    // Direction and length from the L point to the U point; both size and orient the structuring
    // elements used later.
    HOperatorSet.AngleLx(hv_Row1, hv_Column1, hv_Row2, hv_Column2, out hv_AngleLx);
    HOperatorSet.DistancePp(hv_Row1, hv_Column1, hv_Row2, hv_Column2, out hv_Distance);
    ho_UnionRegion.Dispose();
    HOperatorSet.Union2(ho_RegionIntersectionL, ho_RegionIntersectionU, out ho_UnionRegion
        );

    ho_Convex.Dispose();
    // The convex hull of both contact parts, grown 21 pixels wide and 31 tall and clipped to the
    // region, marks the search area; its bounding box is kept as ObjectSelected2.
    HOperatorSet.ShapeTrans(ho_UnionRegion, out ho_Convex, "convex");
    ho_Rectangle.Dispose();
    HOperatorSet.DilationRectangle1(ho_Convex, out ho_Rectangle, 21, 31);
    ho_RegionDiffConvex.Dispose();
    HOperatorSet.Intersection(ho_Rectangle, ho_Region_COPY_INP_TMP, out ho_RegionDiffConvex
        );
    ho_ObjectSelected2.Dispose();
    HOperatorSet.ShapeTrans(ho_RegionDiffConvex, out ho_ObjectSelected2, "rectangle1");
    ho_RectangleFatTranslate.Dispose();
    // Builds a line-shaped element with half-length 0.2*Distance and near-zero half-width along
    // AngleLx; for Distance 100 it is about 40 pixels long. It drives the closings, the dilation
    // and the opening in the fallback path.
    HOperatorSet.GenRectangle2(out ho_RectangleFatTranslate, hv_Distance, hv_Distance, 
        hv_AngleLx, 0.2 * hv_Distance, 0.001);
    ho_RegionClosing.Dispose();
    // The 31x5 closing bridges small gaps; the 5x1 dilation then adds 2 pixels left and right of
    // each row run, so the difference is two-pixel bands on the horizontal ends of the closed
    // region.
    HOperatorSet.ClosingRectangle1(ho_Region_COPY_INP_TMP, out ho_RegionClosing, 31, 
        5);
    ho_o_Regiontmp.Dispose();
    HOperatorSet.DilationRectangle1(ho_RegionClosing, out ho_o_Regiontmp, 5, 1);
    ho_RegionBorder.Dispose();
    HOperatorSet.Difference(ho_o_Regiontmp, ho_RegionClosing, out ho_RegionBorder
        );
    ho_RegionOpening1.Dispose();
    // The 1x9 opening keeps band parts that run vertically for at least 9 rows; subtracting them
    // leaves the bands on slanted or short edges.
    HOperatorSet.OpeningRectangle1(ho_RegionBorder, out ho_RegionOpening1, 
        1, 9);
    ho_TmpRectDiff.Dispose();
    HOperatorSet.Difference(ho_RegionBorder, ho_RegionOpening1, out ho_TmpRectDiff
        );
    ho_Region1WithHollow.Dispose();
    // The 4x1 opening keeps pieces at least 4 pixels wide, which occur where an edge is nearly
    // horizontal and the two bands merge; subtracting them leaves thin diagonal fragments.
    HOperatorSet.OpeningRectangle1(ho_TmpRectDiff, out ho_Region1WithHollow, 4, 
        1);
    ho_RegionHollowDiff.Dispose();
    HOperatorSet.Difference(ho_TmpRectDiff, ho_Region1WithHollow, out ho_RegionHollowDiff
        );
    ho_RegionConnected.Dispose();
    HOperatorSet.Connection(ho_RegionHollowDiff, out ho_RegionConnected);
    ho_RegionWithoutCorner.Dispose();
    // Splits the fragments and keeps only the largest component as the candidate cut.
    HOperatorSet.SelectShapeStd(ho_RegionConnected, out ho_RegionWithoutCorner, "max_area", 
        70);

    ho_ExpandStick.Dispose();
    // L is widened by 7 pixels left and right, and U below by 7 pixels up and down; AreaL and
    // AreaU measure how much of the fragment each one touches.
    HOperatorSet.DilationRectangle1(ho_ObjectSelectedL, out ho_ExpandStick, 15, 
        1);
    ho_RegionIntersectionDilate.Dispose();
    HOperatorSet.Intersection(ho_ExpandStick, ho_RegionWithoutCorner, out ho_RegionIntersectionDilate
        );
    HOperatorSet.AreaCenter(ho_RegionIntersectionDilate, out hv_AreaL, out hv_RowL, 
        out hv_ColumnL);
    ho_ExpandStick.Dispose();
    HOperatorSet.DilationRectangle1(ho_ObjectSelectedU, out ho_ExpandStick, 1, 
        15);
    ho_RegionInteresection.Dispose();
    HOperatorSet.Intersection(ho_ExpandStick, ho_RegionWithoutCorner, out ho_RegionInteresection
        );
    HOperatorSet.AreaCenter(ho_RegionInteresection, out hv_AreaU, out hv_RowU, 
        out hv_ColumnU);
    // Both products are positive only when the fragment touches both L and U; then the whole
    // fragment goes to fill_region_line_COPY_1 with MeanDiameter+300.
    if ((int)(new HTuple((hv_AreaU * hv_AreaL).TupleGreater(0))) != 0)
    {
      ho_o_FillRegionLine.Dispose();
      fill_region_line_COPY_1(ho_RegionWithoutCorner, out ho_o_FillRegionLine, 
          hv_MeanDiameter + 300);
    }
    else
    {
      // SinglePara marks whether the fallback is still needed. It drops to 0 only when a
      // single-sided fill succeeds, and it stays 1 when neither area is positive.
      hv_SinglePara = 1;
      if ((int)(new HTuple(hv_AreaU.TupleGreater(0))) != 0)
      {
        ho_RegionOpening_1.Dispose();
        // Keeps the fragment only if it overlaps the U contact by at least one pixel. It must also
        // span at least max(70, 0.7*MeanDiameter): 140 for MeanDiameter 200, while 80 gives 56,
        // which is raised to 70.
        HOperatorSet.SelectShapeProto(ho_RegionWithoutCorner, ho_RegionInteresection, 
            out ho_RegionOpening_1, "overlaps_abs", 1, 99999);
        ho_Regionopning_invert.Dispose();
        HOperatorSet.SelectShape(ho_RegionOpening_1, out ho_Regionopning_invert, 
            "max_diameter", "and", new HTuple(70).TupleMax2(0.7 * hv_MeanDiameter), 
            99999);
        HOperatorSet.AreaCenter(ho_Regionopning_invert, out hv_SinglePara1, out hv_RowSingle, 
            out hv_ColumnSingle);
        if ((int)(new HTuple(hv_SinglePara1.TupleGreater(0))) != 0)
        {
          ho_o_FillRegionLine.Dispose();
          // A single-sided fragment is passed with the smaller offset MeanDiameter+200.
          fill_region_line_COPY_1(ho_Regionopning_invert, out ho_o_FillRegionLine, 
              hv_MeanDiameter + 200);
          hv_SinglePara = 0;
        }
        else
        {
          hv_SinglePara = 1;
        }
      }
      else if ((int)(new HTuple(hv_AreaL.TupleGreater(0))) != 0)
      {
        ho_RegionOpening_1.Dispose();
        // Mirror of the U branch, using the contact with the widened L instead.
        HOperatorSet.SelectShapeProto(ho_RegionWithoutCorner, ho_RegionIntersectionDilate, 
            out ho_RegionOpening_1, "overlaps_abs", 1, 99999);
        ho_Regionopning_invert.Dispose();
        HOperatorSet.SelectShape(ho_RegionOpening_1, out ho_Regionopning_invert, 
            "max_diameter", "and", new HTuple(70).TupleMax2(0.7 * hv_MeanDiameter), 
            99999);
        HOperatorSet.AreaCenter(ho_Regionopning_invert, out hv_SinglePara1, out hv_RowSingle, 
            out hv_ColumnSingle);
        if ((int)(new HTuple(hv_SinglePara1.TupleGreater(0))) != 0)
        {
          ho_o_FillRegionLine.Dispose();
          fill_region_line_COPY_1(ho_Regionopning_invert, out ho_o_FillRegionLine, 
              hv_MeanDiameter + 200);
          hv_SinglePara = 0;
        }
        else
        {
          hv_SinglePara = 1;
        }
      }
      // Fallback when no fragment was usable.
      if ((int)(new HTuple(hv_SinglePara.TupleGreater(0))) != 0)
      {
        ho_RegionOpeningBorder.Dispose();
        HOperatorSet.OpeningRectangle1(ho_RegionBorder, out ho_RegionOpeningBorder, 
            5, 5);
        ho_RegionDilation.Dispose();
        HOperatorSet.DilationRectangle1(ho_Region_COPY_INP_TMP, out ho_RegionDilation, 3, 
            3);
        ho_RegionConvex.Dispose();
        HOperatorSet.Intersection(ho_RegionOpeningBorder, ho_RegionDilation, out ho_RegionConvex
            );
        {
          HObject ExpTmpOutVar_0;
          // Closing with the line element fills gaps shorter than the element along AngleLx.
          HOperatorSet.Closing(ho_Region_COPY_INP_TMP, ho_RectangleFatTranslate, out ExpTmpOutVar_0
              );
          ho_Region_COPY_INP_TMP.Dispose();
          ho_Region_COPY_INP_TMP = ExpTmpOutVar_0;
        }
        ho_Region_PM.Dispose();
        // Shifts copies toward the centre by 0.4 of the offset from each contact point, clamped to
        // ±30 pixels; Row 1000 and Row2 900 give 40, clamped to 30. The next line builds the
        // matching copy for point 1.
        HOperatorSet.MoveRegion(ho_Region_COPY_INP_TMP, out ho_Region_PM, new HTuple(-30).TupleMax2(new HTuple(30).TupleMin2(0.4 * (hv_Row - hv_Row2))), 
            new HTuple(-30).TupleMax2(new HTuple(30).TupleMin2(0.4 * (hv_Column - hv_Column2))));
        ho_RegionMoved.Dispose();
        HOperatorSet.MoveRegion(ho_Region_COPY_INP_TMP, out ho_RegionMoved, new HTuple(-30).TupleMax2(new HTuple(30).TupleMin2(0.4 * (hv_Row - hv_Row1))), 
            new HTuple(-30).TupleMax2(new HTuple(30).TupleMin2(0.4 * (hv_Column - hv_Column1))));
        ho_RegionUnion.Dispose();
        // Despite its name, RegionUnion is the overlap of the two shifted copies.
        HOperatorSet.Intersection(ho_Region_PM, ho_RegionMoved, out ho_RegionUnion
            );
        ho_ExpandMain.Dispose();
        // The region dilated by the line element is clipped to that overlap.
        HOperatorSet.Dilation1(ho_Region_COPY_INP_TMP, ho_RectangleFatTranslate, out ho_ExpandMain, 
            1);
        ho_RegionIntersectionMain.Dispose();
        HOperatorSet.Intersection(ho_ExpandMain, ho_RegionUnion, out ho_RegionIntersectionMain
            );
        ho_Right.Dispose();
        // The 17x1 erosion trims 8 pixels from each end of every row run, so Left holds the end
        // bands up to 8 pixels wide.
        HOperatorSet.ErosionRectangle1(ho_RegionIntersectionMain, out ho_Right, 
            17, 1);
        ho_Left.Dispose();
        HOperatorSet.Difference(ho_RegionIntersectionMain, ho_Right, out ho_Left
            );
        ho_RegionDifference.Dispose();
        // Keeps only the end-band pixels that lie outside the working region.
        HOperatorSet.Difference(ho_Left, ho_Region_COPY_INP_TMP, out ho_RegionDifference
            );
        ho_RegionOpeningStick.Dispose();
        // The 4x4 opening keeps solid blobs, and the 5x5 dilation grows them by 2 pixels so their
        // rims are removed as well; what survives the next subtraction is the thin stick-like
        // remainder.
        HOperatorSet.OpeningRectangle1(ho_RegionDifference, out ho_RegionOpeningStick, 
            4, 4);
        {
          HObject ExpTmpOutVar_0;
          HOperatorSet.DilationRectangle1(ho_RegionOpeningStick, out ExpTmpOutVar_0, 5, 
              5);
          ho_RegionOpeningStick.Dispose();
          ho_RegionOpeningStick = ExpTmpOutVar_0;
        }
        ho_RegionStickOpening.Dispose();
        HOperatorSet.Difference(ho_RegionDifference, ho_RegionOpeningStick, out ho_RegionStickOpening
            );
        ho_RegionWithoutStick.Dispose();
        // Removes those thin pieces and closes again with the line element; the result replaces
        // the working region for the steps below.
        HOperatorSet.Difference(ho_RegionIntersectionMain, ho_RegionStickOpening, 
            out ho_RegionWithoutStick);
        ho_Region_COPY_INP_TMP.Dispose();
        HOperatorSet.Closing(ho_RegionWithoutStick, ho_RectangleFatTranslate, out ho_Region_COPY_INP_TMP
            );
        ho_RegionOpeningFat.Dispose();
        // The opening is non-empty only where the whole line element fits inside RegionDiffConvex.
        // A positive AreaFat selects the edge-mask path; otherwise a straight rectangle is used.
        HOperatorSet.Opening(ho_RegionDiffConvex, ho_RectangleFatTranslate, out ho_RegionOpeningFat
            );
        HOperatorSet.AreaCenter(ho_RegionOpeningFat, out hv_AreaFat, out hv_RowFat, 
            out hv_ColumnFat);
        if ((int)(new HTuple(hv_AreaFat.TupleGreater(0))) != 0)
        {
          ho_RectangleOpening.Dispose();
          // Limits the reworked region to the bounding box of the search area.
          HOperatorSet.Intersection(ho_ObjectSelected2, ho_Region_COPY_INP_TMP, out ho_RectangleOpening
              );
          ho_RegionClosing1.Dispose();
          // A short line element about 11 pixels long along AngleLx; it closes small gaps here and
          // later filters both edge masks.
          HOperatorSet.GenRectangle2(out ho_RegionClosing1, 5, 5, hv_AngleLx, 5, 
              0.01);
          ho_RectangleClosing.Dispose();
          HOperatorSet.Closing(ho_RectangleOpening, ho_RegionClosing1, out ho_RectangleClosing
              );
          ho_Rectangle2.Dispose();
          // The opening with a roughly 31-pixel line element keeps only parts that have runs that
          // long along AngleLx.
          HOperatorSet.GenRectangle2(out ho_Rectangle2, 15, 15, hv_AngleLx, 
              15, 0.01);
          ho_RegionOpeningRect.Dispose();
          HOperatorSet.Opening(ho_RectangleClosing, ho_Rectangle2, out ho_RegionOpeningRect
              );
          ho_RectangleOpening1.Dispose();
          HOperatorSet.Difference(ho_RectangleClosing, ho_RegionOpeningRect, out ho_RectangleOpening1
              );
          {
            HObject ExpTmpOutVar_0;
            // The 7x1 horizontal closing and the convex hull give a solid shape whose left or
            // right edge becomes the mask.
            HOperatorSet.ClosingRectangle1(ho_RegionOpeningRect, out ExpTmpOutVar_0, 
                7, 1);
            ho_RegionOpeningRect.Dispose();
            ho_RegionOpeningRect = ExpTmpOutVar_0;
          }
          {
            HObject ExpTmpOutVar_0;
            HOperatorSet.ShapeTrans(ho_RegionOpeningRect, out ExpTmpOutVar_0, "convex");
            ho_RegionOpeningRect.Dispose();
            ho_RegionOpeningRect = ExpTmpOutVar_0;
          }
          ho_Rectangle2.Dispose();
          HOperatorSet.GenRectangle2(out ho_Rectangle2, 7, 7, hv_AngleLx, 7, 
              0.01);
          // The smaller of the two contact columns picks the side: Column1 800 and Column2 1200
          // give 800 < 1000, so the left edge is used; otherwise the right edge is.
          if ((int)(new HTuple(hv_Column1.TupleMin2(hv_Column2).TupleLess(
              1000))) != 0)
          {
            ho_RegionMoved.Dispose();
            // Subtracting the copy moved right by 2 from the copy moved left by 2 turns a row run
            // [a, b] into the strip [a-2, a+1], a 4-pixel band on the left edge.
            HOperatorSet.MoveRegion(ho_RegionOpeningRect, out ho_RegionMoved, 0, 2);
            ho_MaskConvexEuroFlat.Dispose();
            HOperatorSet.MoveRegion(ho_RegionOpeningRect, out ho_MaskConvexEuroFlat, 
                0, -2);
            ho_RectangleMask.Dispose();
            HOperatorSet.Difference(ho_MaskConvexEuroFlat, ho_RegionMoved, out ho_RectangleMask
                );
            ho_RegionOpeningMask.Dispose();
            // Keeps only strip parts that contain the short element along AngleLx, clips them to
            // the dilated hull Rectangle and fills with MeanDiameter+100.
            HOperatorSet.Opening(ho_RectangleMask, ho_RegionClosing1, out ho_RegionOpeningMask
                );
            {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Intersection(ho_RegionOpeningMask, ho_Rectangle, out ExpTmpOutVar_0
                  );
              ho_RegionOpeningMask.Dispose();
              ho_RegionOpeningMask = ExpTmpOutVar_0;
            }
            ho_o_FillRegionLine.Dispose();
            fill_region_line_COPY_1(ho_RegionOpeningMask, out ho_o_FillRegionLine, 
                hv_MeanDiameter + 100);
          }
          else
          {
            ho_RegionMoved.Dispose();
            HOperatorSet.MoveRegion(ho_RegionOpeningRect, out ho_RegionMoved, 0, 2);
            ho_MaskConvexEuroFlat.Dispose();
            HOperatorSet.MoveRegion(ho_RegionOpeningRect, out ho_MaskConvexEuroFlat, 
                0, -2);
            ho_RectangleMask.Dispose();
            // The reversed difference gives [b-1, b+2], the right-edge strip, which is then
            // treated like the left one.
            HOperatorSet.Difference(ho_RegionMoved, ho_MaskConvexEuroFlat, out ho_RectangleMask
                );
            ho_RegionOpeningMask.Dispose();
            HOperatorSet.Opening(ho_RectangleMask, ho_RegionClosing1, out ho_RegionOpeningMask
                );
            {
              HObject ExpTmpOutVar_0;
              HOperatorSet.Intersection(ho_RegionOpeningMask, ho_Rectangle, out ExpTmpOutVar_0
                  );
              ho_RegionOpeningMask.Dispose();
              ho_RegionOpeningMask = ExpTmpOutVar_0;
            }
            ho_o_FillRegionLine.Dispose();
            fill_region_line_COPY_1(ho_RegionOpeningMask, out ho_o_FillRegionLine, 
                hv_MeanDiameter + 100);
          }
        }
        else
        {
          ho_o_FillRegionLine.Dispose();
          // The plain cut is centred midway between the contact points, with half-length Distance
          // (total length 2*Distance) and half-width 1; Distance 60 gives a bar about 120 by 3
          // pixels.
          HOperatorSet.GenRectangle2(out ho_o_FillRegionLine, 0.5 * (hv_Row1 + hv_Row2), 
              0.5 * (hv_Column1 + hv_Column2), hv_AngleLx, hv_Distance, 1);
        }
      }
    }
    ho_RegionDifferenceWithStick.Dispose();
    // Removes the cut from RegionOpening, splits the remainder and returns its largest piece as
    // RegionStdCorner.
    HOperatorSet.Difference(ho_RegionOpening, ho_o_FillRegionLine, out ho_RegionDifferenceWithStick
        );
    ho_RegionOpningFinal.Dispose();
    HOperatorSet.Connection(ho_RegionDifferenceWithStick, out ho_RegionOpningFinal
        );
    ho_RegionStdCorner.Dispose();
    HOperatorSet.SelectShapeStd(ho_RegionOpningFinal, out ho_RegionStdCorner, 
        "max_area", 70);
    // Disposes every local object; the two outputs are left for the caller.
    ho_Region_COPY_INP_TMP.Dispose();
    ho_CirclesOut.Dispose();
    ho_CirclesIn.Dispose();
    ho_Difference.Dispose();
    ho_ObjectII.Dispose();
    ho_RegionIntersectionL.Dispose();
    ho_RegionIntersectionU.Dispose();
    ho_UnionRegion.Dispose();
    ho_Convex.Dispose();
    ho_Rectangle.Dispose();
    ho_RegionDiffConvex.Dispose();
    ho_ObjectSelected2.Dispose();
    ho_RectangleFatTranslate.Dispose();
    ho_RegionClosing.Dispose();
    ho_o_Regiontmp.Dispose();
    ho_RegionBorder.Dispose();
    ho_RegionOpening1.Dispose();
    ho_TmpRectDiff.Dispose();
    ho_Region1WithHollow.Dispose();
    ho_RegionHollowDiff.Dispose();
    ho_RegionConnected.Dispose();
    ho_RegionWithoutCorner.Dispose();
    ho_ExpandStick.Dispose();
    ho_RegionIntersectionDilate.Dispose();
    ho_RegionInteresection.Dispose();
    ho_RegionOpening_1.Dispose();
    ho_Regionopning_invert.Dispose();
    ho_RegionOpeningBorder.Dispose();
    ho_RegionDilation.Dispose();
    ho_RegionConvex.Dispose();
    ho_Region_PM.Dispose();
    ho_RegionMoved.Dispose();
    ho_RegionUnion.Dispose();
    ho_ExpandMain.Dispose();
    ho_RegionIntersectionMain.Dispose();
    ho_Right.Dispose();
    ho_Left.Dispose();
    ho_RegionDifference.Dispose();
    ho_RegionOpeningStick.Dispose();
    ho_RegionStickOpening.Dispose();
    ho_RegionWithoutStick.Dispose();
    ho_RegionOpeningFat.Dispose();
    ho_RectangleOpening.Dispose();
    ho_RegionClosing1.Dispose();
    ho_RectangleClosing.Dispose();
    ho_Rectangle2.Dispose();
    ho_RegionOpeningRect.Dispose();
    ho_RectangleOpening1.Dispose();
    ho_MaskConvexEuroFlat.Dispose();
    ho_RectangleMask.Dispose();
    ho_RegionOpeningMask.Dispose();
    ho_RegionDifferenceWithStick.Dispose();
    ho_RegionOpningFinal.Dispose();

    return;
  }
}

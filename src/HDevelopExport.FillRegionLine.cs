/*
 * Builds a thin region that continues and bridges a broken line region, as either a long straight
 * strip or a ring about 3 pixels wide along a fitted circle. The input is copied and its thick
 * blobs are removed by morphology. The remaining pieces are then filtered to those lying along the
 * largest long segment. If none survive, thin elongated pieces of the stripped region are fitted
 * with a circle through three of their centers, or with a straight strip. If some survive, they
 * are cut into 20-pixel-wide column slices whose centers feed the same three-point circle fit.
 * Every intermediate HObject is disposed before each return, and the caller owns o_FillRegionLine.
 */
using HalconDotNet;

public partial class HDevelopExport
{

  // Procedures 
  public void fill_region_line(HObject ho_i_RegionLine, out HObject ho_o_FillRegionLine,
      HTuple hv_i_MaxFillLength)
  {



    // Local iconic variables 

    HObject ho_regionLineClosing = null, ho_regionLineOpening = null;
    HObject ho_regionLineClosing1 = null, ho_SelectObj = null, ho_Rectangle = null;
    HObject ho_Union = null, ho_SelectObj1 = null, ho_Sort = null;
    HObject ho_Sorts = null, ho_SelectObjs1 = null;
    HObject ho_circleClose = null, ho_circleOpen = null;
    HObject ho_RingRegion = null, ho_LineUnion = null, ho_FillArea = null;
    HObject ho_ErosionRegion = null, ho_DifferenceRegion = null;
    HObject ho_DilationRegion = null, ho_OpeningRegion = null;
    HObject ho_OpeningHorzRegion = null;
    HObject ho_IntersectionRegion = null, ho_RegionClosing = null;
    HObject ho_RegionOpening = null, ho_RegionDilation = null;
    HObject ho_ObjectSelected = null, ho_SelectLine = null;
    HObject ho_SelectLineMax = null;
    HObject ho_RegionPartiion = null, ho_SortPartition = null;
    HObject ho_i_RegionLine_COPY_INP_TMP;

    // Local control variables 

    HTuple hv_SegmentRow = null, hv_SegmentColumn = null, hv_SegmentPhi = null;
    HTuple hv_SegmentLength1 = null, hv_SegmentLength2 = null, hv_Count = null;
    HTuple hv_Area = new HTuple(), hv_Row = new HTuple();
    HTuple hv_Column = new HTuple(), hv_Phi = new HTuple();
    HTuple hv_Length1 = new HTuple(), hv_Length2 = new HTuple();
    HTuple hv_Selected = new HTuple(), hv_Index = new HTuple();
    HTuple hv_ROW0 = new HTuple(), hv_Column0 = new HTuple();
    HTuple hv_ROW1 = new HTuple(), hv_Column1 = new HTuple();
    HTuple hv_ROW2 = new HTuple(), hv_Column2 = new HTuple();
    HTuple hv_ROW12 = new HTuple(), hv_COL12 = new HTuple();
    HTuple hv_ROW02 = new HTuple(), hv_COL20 = new HTuple();
    HTuple hv_TMP1 = new HTuple(), hv_TMP2 = new HTuple();
    HTuple hv_Det = new HTuple();
    HTuple hv_CenterRow = new HTuple(), hv_CenterColumn = new HTuple();
    HTuple hv_LineAngle = new HTuple(), hv_Radius = new HTuple();
    HTuple hv_PartCount = new HTuple(), hv_PartArea = new HTuple();
    HTuple hv_PartRow = new HTuple(), hv_PartColumn = new HTuple();
    HTuple hv_PartAngle = new HTuple();
    // Working copy, so the Difference and Union1 reassignments below replace this variable and
    // never touch or dispose the caller's region.
    ho_i_RegionLine_COPY_INP_TMP = ho_i_RegionLine.CopyObj(1, -1);

    // Initialize local and output iconic variables 
    HOperatorSet.GenEmptyObj(out ho_o_FillRegionLine);
    HOperatorSet.GenEmptyObj(out ho_regionLineClosing);
    HOperatorSet.GenEmptyObj(out ho_regionLineOpening);
    HOperatorSet.GenEmptyObj(out ho_regionLineClosing1);
    HOperatorSet.GenEmptyObj(out ho_SelectObj);
    HOperatorSet.GenEmptyObj(out ho_SelectObj1);
    HOperatorSet.GenEmptyObj(out ho_Rectangle);
    HOperatorSet.GenEmptyObj(out ho_Union);
    HOperatorSet.GenEmptyObj(out ho_Sort);
    HOperatorSet.GenEmptyObj(out ho_Sorts);
    HOperatorSet.GenEmptyObj(out ho_SelectObjs1);
    HOperatorSet.GenEmptyObj(out ho_circleClose);
    HOperatorSet.GenEmptyObj(out ho_circleOpen);
    HOperatorSet.GenEmptyObj(out ho_RingRegion);
    HOperatorSet.GenEmptyObj(out ho_LineUnion);
    HOperatorSet.GenEmptyObj(out ho_FillArea);
    HOperatorSet.GenEmptyObj(out ho_ErosionRegion);
    HOperatorSet.GenEmptyObj(out ho_DifferenceRegion);
    HOperatorSet.GenEmptyObj(out ho_DilationRegion);
    HOperatorSet.GenEmptyObj(out ho_OpeningRegion);
    HOperatorSet.GenEmptyObj(out ho_OpeningHorzRegion);
    HOperatorSet.GenEmptyObj(out ho_IntersectionRegion);
    HOperatorSet.GenEmptyObj(out ho_RegionClosing);
    HOperatorSet.GenEmptyObj(out ho_RegionOpening);
    HOperatorSet.GenEmptyObj(out ho_RegionDilation);
    HOperatorSet.GenEmptyObj(out ho_ObjectSelected);
    HOperatorSet.GenEmptyObj(out ho_SelectLine);
    HOperatorSet.GenEmptyObj(out ho_SelectLineMax);
    HOperatorSet.GenEmptyObj(out ho_RegionPartiion);
    HOperatorSet.GenEmptyObj(out ho_SortPartition);

    // Closing with radius 8.5 and then opening with 15.5 keeps only areas wide enough to hold a
    // disc of radius 15.5. Thin strokes vanish and thick blobs remain.
    ho_regionLineClosing.Dispose();
    HOperatorSet.ClosingCircle(ho_i_RegionLine_COPY_INP_TMP, out ho_regionLineClosing, 8.5);

    ho_regionLineOpening.Dispose();
    HOperatorSet.OpeningCircle(ho_regionLineClosing, out ho_regionLineOpening,
        15.5);
    {
      // Growing the blob mask by 5.5 makes the subtraction below also cut away the thin fringe
      // around each blob, not just its core.
      HObject ExpTmpOutVar_0;
      HOperatorSet.DilationCircle(ho_regionLineOpening, out ExpTmpOutVar_0, 5.5);
      ho_regionLineOpening.Dispose();
      ho_regionLineOpening = ExpTmpOutVar_0;
    }

    {
      // Removes the thick blobs from the working copy, so from here on it holds only the thin line
      // parts.
      HObject ExpTmpOutVar_0;
      HOperatorSet.Difference(ho_i_RegionLine_COPY_INP_TMP, ho_regionLineOpening, out ExpTmpOutVar_0
          );
      ho_i_RegionLine_COPY_INP_TMP.Dispose();
      ho_i_RegionLine_COPY_INP_TMP = ExpTmpOutVar_0;
    }

    // Splits the thin parts into connected components so each can be judged by its own size.
    ho_regionLineClosing1.Dispose();
    HOperatorSet.Connection(ho_i_RegionLine_COPY_INP_TMP, out ho_regionLineClosing1);
    ho_SelectObj.Dispose();
    // Keeps components with a max_diameter of at least 30, dropping short specks. An empty result
    // leaves every later step of this stage working on empty objects.
    HOperatorSet.SelectShape(ho_regionLineClosing1, out ho_SelectObj, "max_diameter",
        "and", 30, 99999);
    ho_SelectObj1.Dispose();
    // Picks the single component with the largest area as the reference segment for direction.
    HOperatorSet.SelectShapeStd(ho_SelectObj, out ho_SelectObj1, "max_area", 70);
    // These outputs are the row, column, phi, length1 and length2 of the
    // largest segment's oriented rectangle.
    HOperatorSet.SmallestRectangle2(ho_SelectObj1, out hv_SegmentRow, out hv_SegmentColumn,
        out hv_SegmentPhi, out hv_SegmentLength1, out hv_SegmentLength2);
    // SmallestRectangle2 of an empty selection yields empty tuples. This length test then skips
    // the band filter, and SelectObj stays unfiltered.
    if ((int)(new HTuple(((hv_SegmentPhi.TupleLength()))).TupleGreater(0)) != 0)
    {
      ho_Rectangle.Dispose();
      // Builds a band with half-length 600 and half-width 11 along the reference segment.
      // Intersecting it with all long components keeps only the pieces roughly in line with that
      // segment.
      HOperatorSet.GenRectangle2(out ho_Rectangle, hv_SegmentRow, hv_SegmentColumn, hv_SegmentPhi, 600,
          11);
      {
        HObject ExpTmpOutVar_0;
        HOperatorSet.Intersection(ho_Rectangle, ho_SelectObj, out ExpTmpOutVar_0);
        ho_SelectObj.Dispose();
        ho_SelectObj = ExpTmpOutVar_0;
      }
    }

    // Merging and then splitting again turns the pieces cut by the band into separate components
    // that can be counted.
    ho_Union.Dispose();
    HOperatorSet.Union1(ho_SelectObj, out ho_Union);

    ho_Sort.Dispose();
    HOperatorSet.Connection(ho_Union, out ho_Sort);
    HOperatorSet.CountObj(ho_Sort, out hv_Count);
    // No piece survived, so every connected piece of the thin region is analysed by its own
    // oriented rectangle.
    if ((int)(new HTuple(hv_Count.TupleLess(1))) != 0)
    {

      ho_Sorts.Dispose();
      HOperatorSet.Connection(ho_i_RegionLine_COPY_INP_TMP, out ho_Sorts);

      ho_SelectObjs1.Dispose();
      // Sorting by first point row orders the pieces top to bottom. Index 0, the last index and
      // the middle index used below are therefore the topmost, bottommost and a middle piece.
      HOperatorSet.SortRegion(ho_Sorts, out ho_SelectObjs1, "first_point", "true",
          "row");
      HOperatorSet.AreaCenter(ho_SelectObjs1, out hv_Area, out hv_Row, out hv_Column);
      HOperatorSet.SmallestRectangle2(ho_SelectObjs1, out hv_Row, out hv_Column,
          out hv_Phi, out hv_Length1, out hv_Length2);
      // The output is reset to empty and stays empty if the Row test below fails.
      ho_o_FillRegionLine.Dispose();
      HOperatorSet.GenEmptyObj(out ho_o_FillRegionLine);
      if ((int)(new HTuple(hv_Row.TupleGreater(0))) != 0)
      {
        hv_Selected = new HTuple();
        hv_Index = 0;
        // Collects indices of thin elongated pieces, with half-width Length2 below 4 and
        // half-length Length1 above 6. For example, Length1 10 with Length2 1.5 is kept, while
        // Length2 5 is not.
        for (hv_Index = 0; (int)hv_Index <= (int)((new HTuple(hv_Length2.TupleLength()
            )) - 1); hv_Index = (int)hv_Index + 1)
        {
          if ((int)((new HTuple(((hv_Length2.TupleSelect(hv_Index))).TupleLess(4)
              )).TupleAnd(new HTuple(((hv_Length1.TupleSelect(hv_Index))).TupleGreater(
              6)))) != 0)
          {
            hv_Selected = hv_Selected.TupleConcat(hv_Index);
          }
        }
        // Three or more thin pieces define a circle through the centers of the first, last and
        // middle selected piece. The middle index is (n-1)/2, so 5 selected pieces give index 2.
        if ((int)(new HTuple(((hv_Selected.TupleLength())).TupleGreater(2))) != 0)
        {
          hv_ROW0 = hv_Row.TupleSelect(hv_Selected.TupleSelect(0));
          hv_Column0 = hv_Column.TupleSelect(hv_Selected.TupleSelect(0));
          hv_ROW1 = hv_Row.TupleSelect(hv_Selected.TupleSelect((new HTuple(hv_Selected.TupleLength()
              )) - 1));
          hv_Column1 = hv_Column.TupleSelect(hv_Selected.TupleSelect((new HTuple(hv_Selected.TupleLength()
              )) - 1));
          hv_ROW2 = hv_Row.TupleSelect(hv_Selected.TupleSelect(((new HTuple(hv_Selected.TupleLength()
              )) - 1) / 2));
          hv_Column2 = hv_Column.TupleSelect(hv_Selected.TupleSelect(((new HTuple(hv_Selected.TupleLength()
              )) - 1) / 2));
          // Equal distance from the center (r,c) to P0 and P1, and to P0 and P2, gives two
          // equations: r*ROW12 + c*COL12 = TMP1 and r*ROW02 + c*COL20 = TMP2. Det is the negated
          // determinant of this system, and the center below is its Cramer's-rule solution with
          // that sign folded in.
          hv_ROW12 = hv_ROW0 - hv_ROW1;
          hv_COL12 = hv_Column0 - hv_Column1;
          hv_ROW02 = hv_ROW0 - hv_ROW2;
          hv_COL20 = hv_Column0 - hv_Column2;
          hv_TMP1 = (((hv_ROW0 * hv_ROW0) - (hv_ROW1 * hv_ROW1)) + ((hv_Column0 * hv_Column0) - (hv_Column1 * hv_Column1))) / 2.0;
          hv_TMP2 = (((hv_ROW0 * hv_ROW0) - (hv_ROW2 * hv_ROW2)) + ((hv_Column0 * hv_Column0) - (hv_Column2 * hv_Column2))) / 2.0;
          hv_Det = (hv_COL12 * hv_ROW02) - (hv_ROW12 * hv_COL20);
          // A near-zero Det means the three centers are collinear. For example, (0,0), (20,20) and
          // middle (10,10) give ROW12=COL12=-20, ROW02=COL20=-10 and Det 0. A straight strip with
          // half-length 1000 and half-width 1.5, running from P0 toward P2, is returned instead.
          if ((int)(new HTuple(((hv_Det.TupleFabs())).TupleLess(0.00001))) != 0)
          {
            hv_Radius = -1;
            hv_CenterRow = 0;
            hv_CenterColumn = 0;
            HOperatorSet.AngleLx(hv_ROW0, hv_Column0, hv_ROW2, hv_Column2, out hv_LineAngle);
            ho_o_FillRegionLine.Dispose();
            HOperatorSet.GenRectangle2(out ho_o_FillRegionLine, hv_ROW0, hv_Column0,
                hv_LineAngle, 1000, 1.5);

            // Early return, so every intermediate object is released here because the shared
            // cleanup at the end is skipped.
            ho_i_RegionLine_COPY_INP_TMP.Dispose();
            ho_regionLineClosing.Dispose();
            ho_regionLineOpening.Dispose();
            ho_regionLineClosing1.Dispose();
            ho_SelectObj.Dispose();
            ho_SelectObj1.Dispose();
            ho_Rectangle.Dispose();
            ho_Union.Dispose();
            ho_Sort.Dispose();
            ho_Sorts.Dispose();
            ho_SelectObjs1.Dispose();
            ho_circleClose.Dispose();
            ho_circleOpen.Dispose();
            ho_RingRegion.Dispose();
            ho_LineUnion.Dispose();
            ho_FillArea.Dispose();
            ho_ErosionRegion.Dispose();
            ho_DifferenceRegion.Dispose();
            ho_DilationRegion.Dispose();
            ho_OpeningRegion.Dispose();
            ho_OpeningHorzRegion.Dispose();
            ho_IntersectionRegion.Dispose();
            ho_RegionClosing.Dispose();
            ho_RegionOpening.Dispose();
            ho_RegionDilation.Dispose();
            ho_ObjectSelected.Dispose();
            ho_SelectLine.Dispose();
            ho_SelectLineMax.Dispose();
            ho_RegionPartiion.Dispose();
            ho_SortPartition.Dispose();

            return;
          }
          // Example: P0 (0,0), P1 (20,0) and P2 (10,10) give TMP1 -200, TMP2 -100 and Det -200.
          // The center is then (10,0), and the radius below is 10, matching the distance to all
          // three points.
          hv_CenterRow = -((hv_COL20 * hv_TMP1) - (hv_COL12 * hv_TMP2)) / hv_Det;
          hv_CenterColumn = -((hv_ROW12 * hv_TMP2) - (hv_ROW02 * hv_TMP1)) / hv_Det;

          hv_Radius = ((((hv_ROW0 - hv_CenterRow) * (hv_ROW0 - hv_CenterRow)) + ((hv_Column0 - hv_CenterColumn) * (hv_Column0 - hv_CenterColumn)))).TupleSqrt();
          // A radius above 10000 makes the arc practically straight, so the same strip as in the
          // collinear case is used, but without returning early.
          if ((int)(new HTuple(hv_Radius.TupleGreater(10000))) != 0)
          {
            HOperatorSet.AngleLx(hv_ROW0, hv_Column0, hv_ROW2, hv_Column2, out hv_LineAngle);
            ho_o_FillRegionLine.Dispose();
            HOperatorSet.GenRectangle2(out ho_o_FillRegionLine, hv_ROW0, hv_Column0,
                hv_LineAngle, 1000, 1.5);
          }
          else
          {
            // Circles at the radius plus and minus 1.5 form a ring about 3 pixels wide along the
            // fitted circle.
            ho_circleClose.Dispose();
            HOperatorSet.GenCircle(out ho_circleClose, hv_CenterRow, hv_CenterColumn,
                hv_Radius + 1.5);
            ho_circleOpen.Dispose();
            HOperatorSet.GenCircle(out ho_circleOpen, hv_CenterRow, hv_CenterColumn,
                hv_Radius - 1.5);

            ho_RingRegion.Dispose();
            HOperatorSet.Difference(ho_circleClose, ho_circleOpen, out ho_RingRegion);

            // The ring is limited to pixels within i_MaxFillLength of the merged thin parts, so
            // the output covers the arc only near existing pieces.
            ho_LineUnion.Dispose();
            HOperatorSet.Union1(ho_i_RegionLine_COPY_INP_TMP, out ho_LineUnion);
            ho_FillArea.Dispose();
            HOperatorSet.DilationCircle(ho_LineUnion, out ho_FillArea, hv_i_MaxFillLength);
            ho_o_FillRegionLine.Dispose();
            HOperatorSet.Intersection(ho_FillArea, ho_RingRegion, out ho_o_FillRegionLine
                );
          }
        }
        else
        {
          // With two or fewer thin pieces, only their rectangle parameters are kept, and a
          // direction is estimated from them instead of a circle.
          HOperatorSet.TupleSelect(hv_Phi, hv_Selected, out hv_Phi);
          HOperatorSet.TupleSelect(hv_Row, hv_Selected, out hv_Row);
          HOperatorSet.TupleSelect(hv_Column, hv_Selected, out hv_Column);
          HOperatorSet.TupleSelect(hv_Length1, hv_Selected, out hv_Length1);
          HOperatorSet.TupleSelect(hv_Length2, hv_Selected, out hv_Length2);
          // This is an HTuple comparison with 0; when it fails, the output stays empty.
          if ((int)(new HTuple(hv_Length2.TupleGreater(0))) != 0)
          {
            // Shifts a negative angle by 180 degrees before the range test, so -30 degrees becomes
            // 150.
            if ((int)(new HTuple(hv_Phi.TupleLess(0))) != 0)
            {
              hv_Phi = hv_Phi + ((new HTuple(180)).TupleRad());
            }
            // An angle outside 80 to 100 degrees produces a strip with half-length 1000 and
            // half-width 0.5 at the mean center and mean angle of the selected pieces. Both of
            // these branches build the same strip.
            if ((int)(new HTuple(((hv_Phi - ((new HTuple(100)).TupleRad()))).TupleGreater(
                0))) != 0)
            {
              ho_o_FillRegionLine.Dispose();
              HOperatorSet.GenRectangle2(out ho_o_FillRegionLine, hv_Row.TupleMean(),
                  hv_Column.TupleMean(), hv_Phi.TupleMean(), 1000, 0.5);
            }
            else if ((int)(new HTuple(((hv_Phi - ((new HTuple(80)).TupleRad()))).TupleLess(
                0))) != 0)
            {
              ho_o_FillRegionLine.Dispose();
              HOperatorSet.GenRectangle2(out ho_o_FillRegionLine, hv_Row.TupleMean(),
                  hv_Column.TupleMean(), hv_Phi.TupleMean(), 1000, 0.5);
            }
            else
            {
              // For angles from 80 to 100 degrees, the direction is rebuilt from border pixels
              // instead. Eroding by a 3x1 rectangle and taking the difference leaves pixels at a
              // left or right border. These are then dilated vertically and opened with a 2x1
              // rectangle.
              ho_ErosionRegion.Dispose();
              HOperatorSet.ErosionRectangle1(ho_i_RegionLine_COPY_INP_TMP, out ho_ErosionRegion, 3,
                  1);
              ho_DifferenceRegion.Dispose();
              HOperatorSet.Difference(ho_i_RegionLine_COPY_INP_TMP, ho_ErosionRegion, out ho_DifferenceRegion
                  );
              ho_DilationRegion.Dispose();
              HOperatorSet.DilationRectangle1(ho_DifferenceRegion, out ho_DilationRegion,
                  1, 3);

              ho_OpeningRegion.Dispose();
              HOperatorSet.OpeningRectangle1(ho_DilationRegion, out ho_OpeningRegion,
                  2, 1);

              // The same steps with the rectangle turned leave pixels at a top or bottom border.
              // These are dilated horizontally and opened with a 1x2 rectangle.
              ho_ErosionRegion.Dispose();
              HOperatorSet.ErosionRectangle1(ho_i_RegionLine_COPY_INP_TMP, out ho_ErosionRegion, 1,
                  3);
              ho_DifferenceRegion.Dispose();
              HOperatorSet.Difference(ho_i_RegionLine_COPY_INP_TMP, ho_ErosionRegion, out ho_DifferenceRegion
                  );
              ho_DilationRegion.Dispose();
              HOperatorSet.DilationRectangle1(ho_DifferenceRegion, out ho_DilationRegion,
                  3, 1);
              ho_OpeningHorzRegion.Dispose();
              HOperatorSet.OpeningRectangle1(ho_DilationRegion, out ho_OpeningHorzRegion,
                  1, 2);

              // Keeps pixels that belong to both border sets.
              ho_IntersectionRegion.Dispose();
              HOperatorSet.Intersection(ho_OpeningRegion, ho_OpeningHorzRegion, out ho_IntersectionRegion
                  );
              ho_RegionClosing.Dispose();
              // A 31-wide horizontal closing links such pixels in the same row up to about 30
              // columns apart. The 7x1 opening then drops runs narrower than 7, and the 31x31
              // dilation turns what remains into a search area.
              HOperatorSet.ClosingRectangle1(ho_IntersectionRegion, out ho_RegionClosing,
                  31, 1);
              ho_RegionOpening.Dispose();
              HOperatorSet.OpeningRectangle1(ho_RegionClosing, out ho_RegionOpening,
                  7, 1);
              ho_RegionDilation.Dispose();
              HOperatorSet.DilationRectangle1(ho_RegionOpening, out ho_RegionDilation,
                  31, 31);
              ho_ObjectSelected.Dispose();
              // Restricts the border pixels to that search area. The largest connected part then
              // gives the rectangle whose mean center and angle define the output strip.
              HOperatorSet.Intersection(ho_RegionDilation, ho_IntersectionRegion, out ho_ObjectSelected
                  );
              ho_SelectLine.Dispose();
              HOperatorSet.Connection(ho_ObjectSelected, out ho_SelectLine);
              ho_SelectLineMax.Dispose();
              HOperatorSet.SelectShapeStd(ho_SelectLine, out ho_SelectLineMax, "max_area",
                  70);
              HOperatorSet.SmallestRectangle2(ho_SelectLineMax, out hv_Row, out hv_Column,
                  out hv_Phi, out hv_Length1, out hv_Length2);
              ho_o_FillRegionLine.Dispose();
              HOperatorSet.GenRectangle2(out ho_o_FillRegionLine, hv_Row.TupleMean(),
                  hv_Column.TupleMean(), hv_Phi.TupleMean(), 1000, 0.5);
            }
          }
        }
      }
    }
    else
    {

      // Pieces survived the band filter, and their union replaces the working region for the slice
      // fit.
      ho_i_RegionLine_COPY_INP_TMP.Dispose();
      HOperatorSet.Union1(ho_Sort, out ho_i_RegionLine_COPY_INP_TMP);
      ho_RegionPartiion.Dispose();
      // Cuts the region into column slices 20 pixels wide and 1000 high, then drops slices with an
      // area under 4 pixels.
      HOperatorSet.PartitionRectangle(ho_i_RegionLine_COPY_INP_TMP, out ho_RegionPartiion, 20, 1000);
      {
        HObject ExpTmpOutVar_0;
        HOperatorSet.SelectShape(ho_RegionPartiion, out ExpTmpOutVar_0, "area", "and",
           4, 99999);
        ho_RegionPartiion.Dispose();
        ho_RegionPartiion = ExpTmpOutVar_0;
      }

      // PartCount counts the same slices that AreaCenter measures below, so it is also the length
      // of PartRow and PartColumn.
      HOperatorSet.CountObj(ho_RegionPartiion, out hv_PartCount);

      ho_SortPartition.Dispose();
      HOperatorSet.SortRegion(ho_RegionPartiion, out ho_SortPartition, "first_point",
          "true", "row");
      HOperatorSet.AreaCenter(ho_SortPartition, out hv_PartArea, out hv_PartRow, out hv_PartColumn);
      // Fewer than 3 slices cannot define a circle. Two slices give a strip with half-length 100
      // and half-width 1, from the first slice center toward the second. One slice or none returns
      // the merged region itself.
      if ((int)(new HTuple(((hv_PartArea.TupleLength())).TupleLess(3))) != 0)
      {
        if ((int)(new HTuple(((hv_PartArea.TupleLength())).TupleGreater(1))) != 0)
        {
          HOperatorSet.AngleLx(hv_PartRow.TupleSelect(0), hv_PartColumn.TupleSelect(0),
              hv_PartRow.TupleSelect(1), hv_PartColumn.TupleSelect(1), out hv_PartAngle);
          ho_o_FillRegionLine.Dispose();
          HOperatorSet.GenRectangle2(out ho_o_FillRegionLine, hv_PartRow.TupleSelect(
              0), hv_PartColumn.TupleSelect(0), hv_PartAngle,
              100, 1);
        }
        else
        {
          hv_Radius = -1;
          hv_CenterRow = 0;
          hv_CenterColumn = 0;
          ho_o_FillRegionLine.Dispose();
          HOperatorSet.Union1(ho_i_RegionLine_COPY_INP_TMP, out ho_o_FillRegionLine);
        }
        // Early return, so all intermediates are released here because the shared cleanup is
        // skipped.
        ho_i_RegionLine_COPY_INP_TMP.Dispose();
        ho_regionLineClosing.Dispose();
        ho_regionLineOpening.Dispose();
        ho_regionLineClosing1.Dispose();
        ho_SelectObj.Dispose();
        ho_SelectObj1.Dispose();
        ho_Rectangle.Dispose();
        ho_Union.Dispose();
        ho_Sort.Dispose();
        ho_Sorts.Dispose();
        ho_SelectObjs1.Dispose();
        ho_circleClose.Dispose();
        ho_circleOpen.Dispose();
        ho_RingRegion.Dispose();
        ho_LineUnion.Dispose();
        ho_FillArea.Dispose();
        ho_ErosionRegion.Dispose();
        ho_DifferenceRegion.Dispose();
        ho_DilationRegion.Dispose();
        ho_OpeningRegion.Dispose();
        ho_OpeningHorzRegion.Dispose();
        ho_IntersectionRegion.Dispose();
        ho_RegionClosing.Dispose();
        ho_RegionOpening.Dispose();
        ho_RegionDilation.Dispose();
        ho_ObjectSelected.Dispose();
        ho_SelectLine.Dispose();
        ho_SelectLineMax.Dispose();
        ho_RegionPartiion.Dispose();
        ho_SortPartition.Dispose();

        return;
      }
      // Takes the centers of the first, last and middle slices. For example, 5 slices give middle
      // index 2, and 4 slices give 3/2 = 1 by integer division.
      hv_ROW0 = hv_PartRow.TupleSelect(0);
      hv_Column0 = hv_PartColumn.TupleSelect(0);
      hv_ROW1 = hv_PartRow.TupleSelect(hv_PartCount - 1);
      hv_Column1 = hv_PartColumn.TupleSelect(hv_PartCount - 1);
      hv_ROW2 = hv_PartRow.TupleSelect((hv_PartCount - 1) / 2);
      hv_Column2 = hv_PartColumn.TupleSelect((hv_PartCount - 1) / 2);
      // Applies the same three-point circle equations as the first branch, now to the slice
      // centers.
      hv_ROW12 = hv_ROW0 - hv_ROW1;
      hv_COL12 = hv_Column0 - hv_Column1;
      hv_ROW02 = hv_ROW0 - hv_ROW2;
      hv_COL20 = hv_Column0 - hv_Column2;
      hv_TMP1 = (((hv_ROW0 * hv_ROW0) - (hv_ROW1 * hv_ROW1)) + ((hv_Column0 * hv_Column0) - (hv_Column1 * hv_Column1))) / 2.0;
      hv_TMP2 = (((hv_ROW0 * hv_ROW0) - (hv_ROW2 * hv_ROW2)) + ((hv_Column0 * hv_Column0) - (hv_Column2 * hv_Column2))) / 2.0;
      hv_Det = (hv_COL12 * hv_ROW02) - (hv_ROW12 * hv_COL20);
      // Collinear slice centers return a straight strip from the first center toward the middle
      // one, after releasing all intermediates.
      if ((int)(new HTuple(((hv_Det.TupleFabs())).TupleLess(0.00001))) != 0)
      {
        hv_Radius = -1;
        hv_CenterRow = 0;
        hv_CenterColumn = 0;
        HOperatorSet.AngleLx(hv_ROW0, hv_Column0, hv_ROW2, hv_Column2, out hv_LineAngle);
        ho_o_FillRegionLine.Dispose();
        HOperatorSet.GenRectangle2(out ho_o_FillRegionLine, hv_ROW0, hv_Column0,
            hv_LineAngle, 1000, 1.5);

        ho_i_RegionLine_COPY_INP_TMP.Dispose();
        ho_regionLineClosing.Dispose();
        ho_regionLineOpening.Dispose();
        ho_regionLineClosing1.Dispose();
        ho_SelectObj.Dispose();
        ho_SelectObj1.Dispose();
        ho_Rectangle.Dispose();
        ho_Union.Dispose();
        ho_Sort.Dispose();
        ho_Sorts.Dispose();
        ho_SelectObjs1.Dispose();
        ho_circleClose.Dispose();
        ho_circleOpen.Dispose();
        ho_RingRegion.Dispose();
        ho_LineUnion.Dispose();
        ho_FillArea.Dispose();
        ho_ErosionRegion.Dispose();
        ho_DifferenceRegion.Dispose();
        ho_DilationRegion.Dispose();
        ho_OpeningRegion.Dispose();
        ho_OpeningHorzRegion.Dispose();
        ho_IntersectionRegion.Dispose();
        ho_RegionClosing.Dispose();
        ho_RegionOpening.Dispose();
        ho_RegionDilation.Dispose();
        ho_ObjectSelected.Dispose();
        ho_SelectLine.Dispose();
        ho_SelectLineMax.Dispose();
        ho_RegionPartiion.Dispose();
        ho_SortPartition.Dispose();

        return;
      }
      hv_CenterRow = -((hv_COL20 * hv_TMP1) - (hv_COL12 * hv_TMP2)) / hv_Det;
      hv_CenterColumn = -((hv_ROW12 * hv_TMP2) - (hv_ROW02 * hv_TMP1)) / hv_Det;

      hv_Radius = ((((hv_ROW0 - hv_CenterRow) * (hv_ROW0 - hv_CenterRow)) + ((hv_Column0 - hv_CenterColumn) * (hv_Column0 - hv_CenterColumn)))).TupleSqrt();
      // A nearly straight arc, with a radius over 10000, gets a straight strip instead, followed
      // by the normal cleanup.
      if ((int)(new HTuple(hv_Radius.TupleGreater(10000))) != 0)
      {
        HOperatorSet.AngleLx(hv_ROW0, hv_Column0, hv_ROW2, hv_Column2, out hv_LineAngle);
        ho_o_FillRegionLine.Dispose();
        HOperatorSet.GenRectangle2(out ho_o_FillRegionLine, hv_ROW0, hv_Column0,
            hv_LineAngle, 1000, 1.5);
      }
      else
      {
        ho_circleClose.Dispose();
        HOperatorSet.GenCircle(out ho_circleClose, hv_CenterRow, hv_CenterColumn,
            hv_Radius + 1.5);
        ho_circleOpen.Dispose();
        HOperatorSet.GenCircle(out ho_circleOpen, hv_CenterRow, hv_CenterColumn,
            hv_Radius - 1.5);

        ho_RingRegion.Dispose();
        HOperatorSet.Difference(ho_circleClose, ho_circleOpen, out ho_RingRegion);
        ho_FillArea.Dispose();
        // Unlike the first branch, the ring here is limited by a disc of radius i_MaxFillLength
        // around the middle slice center, not by the dilated line.
        HOperatorSet.GenCircle(out ho_FillArea, hv_ROW2, hv_Column2, hv_i_MaxFillLength);
        ho_o_FillRegionLine.Dispose();
        HOperatorSet.Intersection(ho_FillArea, ho_RingRegion, out ho_o_FillRegionLine
            );
      }
    }
    // Shared cleanup for paths that reach the end. The output object is not disposed and passes to
    // the caller.
    ho_i_RegionLine_COPY_INP_TMP.Dispose();
    ho_regionLineClosing.Dispose();
    ho_regionLineOpening.Dispose();
    ho_regionLineClosing1.Dispose();
    ho_SelectObj.Dispose();
    ho_SelectObj1.Dispose();
    ho_Rectangle.Dispose();
    ho_Union.Dispose();
    ho_Sort.Dispose();
    ho_Sorts.Dispose();
    ho_SelectObjs1.Dispose();
    ho_circleClose.Dispose();
    ho_circleOpen.Dispose();
    ho_RingRegion.Dispose();
    ho_LineUnion.Dispose();
    ho_FillArea.Dispose();
    ho_ErosionRegion.Dispose();
    ho_DifferenceRegion.Dispose();
    ho_DilationRegion.Dispose();
    ho_OpeningRegion.Dispose();
    ho_OpeningHorzRegion.Dispose();
    ho_IntersectionRegion.Dispose();
    ho_RegionClosing.Dispose();
    ho_RegionOpening.Dispose();
    ho_RegionDilation.Dispose();
    ho_ObjectSelected.Dispose();
    ho_SelectLine.Dispose();
    ho_SelectLineMax.Dispose();
    ho_RegionPartiion.Dispose();
    ho_SortPartition.Dispose();

  }

}

/*
 * Cuts the four corners off a region and returns the removed parts as one region. It finds the
 * four corner points first. It takes the largest top and bottom boundary runs of the region and,
 * for each run, the centre of its pixels in its leftmost and rightmost column. Parameter element 0
 * picks the method. Value 2 cuts each corner with a thin diagonal line that is placed where it
 * first crosses RegionV, and collects the pieces that fall away. Any other value builds a triangle
 * at each corner from where a ring of radius EdgeR meets the region's boundary lines. All
 * temporary HALCON objects are released at the end, but the caller must dispose DiffEdge.
 */
using HalconDotNet;

public partial class HDevelopExport
{

  /// <summary>
  /// ho_ObjectSelected is only read, because all cutting is done on a copy. ho_RegionV is used only
  /// by the line-cut method (element 0 equal to 2) to place the cut lines. hv_DiffEdgePar gives the
  /// method in element 0 and may give the offset and radius in elements 1 and 2.
  /// </summary>
  public void RemoveEdge(HObject ho_ObjectSelected, HObject ho_RegionV, out HObject ho_DiffEdge, 
      HTuple hv_DiffEdgePar)
  {



    // Local iconic variables 

    HObject ho_RegionAffineTrans, ho_Difference, ho_RegionClip;
    HObject ho_RectangleR, ho_RegionIntersection, ho_RegionDilation;
    HObject ho_EdgeLeft, ho_EdgeRight, ho_EdgeTop, ho_EdgeBottom;
    HObject ho_Circle1, ho_Circle2, ho_Region1, ho_ObjectSelected_COPY_INP_TMP;

    // Local control variables 

    HTuple hv_EdgeR = new HTuple(), hv_EdgeC = new HTuple();
    HTuple hv_Row1 = new HTuple(), hv_Column1 = new HTuple();
    HTuple hv_Row2 = new HTuple(), hv_Column2 = new HTuple();
    HTuple hv_Area = new HTuple();
    HTuple hv_Temp_Region_Row = new HTuple(), hv_Temp_Region_Col = new HTuple();
    HTuple hv_Row_temp = new HTuple(), hv_Column_temp = new HTuple();
    HTuple hv_Row_temp1 = new HTuple(), hv_Column_temp1 = new HTuple();
    HTuple hv_Row_temp2 = new HTuple(), hv_Column_temp2 = new HTuple();
    HTuple hv_i = new HTuple(), hv_Row_Inter = new HTuple();
    HTuple hv_Column_Inter = new HTuple();
    // Initialize local and output iconic variables 
    HOperatorSet.GenEmptyObj(out ho_DiffEdge);
    HOperatorSet.GenEmptyObj(out ho_RegionAffineTrans);
    HOperatorSet.GenEmptyObj(out ho_Difference);
    HOperatorSet.GenEmptyObj(out ho_RegionClip);
    HOperatorSet.GenEmptyObj(out ho_RectangleR);
    HOperatorSet.GenEmptyObj(out ho_RegionIntersection);
    HOperatorSet.GenEmptyObj(out ho_RegionDilation);
    HOperatorSet.GenEmptyObj(out ho_EdgeLeft);
    HOperatorSet.GenEmptyObj(out ho_EdgeRight);
    HOperatorSet.GenEmptyObj(out ho_EdgeTop);
    HOperatorSet.GenEmptyObj(out ho_EdgeBottom);
    HOperatorSet.GenEmptyObj(out ho_Circle1);
    HOperatorSet.GenEmptyObj(out ho_Circle2);
    HOperatorSet.GenEmptyObj(out ho_Region1);
    // The line-cut method swaps this copy for a smaller region after each cut, so it works on a
    // copy and the caller's region stays unchanged.
    ho_ObjectSelected_COPY_INP_TMP = ho_ObjectSelected.CopyObj(1, -1);

    // Both values are read only when the tuple has more than two elements. Element 2 becomes the
    // ring radius and element 1 the diagonal offset. A tuple of exactly two elements ignores
    // element 1 and uses the defaults 246 and 13.
    if ((int)(new HTuple(((hv_DiffEdgePar.TupleLength()))).TupleGreater(2)) != 0)
    {
        hv_EdgeR = hv_DiffEdgePar[2];
        hv_EdgeC = hv_DiffEdgePar[1];
    }
    else
    {
        hv_EdgeR = 246;
        hv_EdgeC = 13;
    }
    // Element 0 equal to 2 selects the line cuts that are placed by RegionV. Any other value
    // selects the triangles built from the ring radius. EdgeR is used only by the second method
    // and RegionV only by the first.
    if ((int)(new HTuple(((hv_DiffEdgePar.TupleSelect(0))).TupleEqual(2))) != 0)
    {
      ho_RegionAffineTrans.Dispose();
      // Moving the region down one row and subtracting the moved copy leaves the pixels whose
      // upper neighbour is outside the region, which is the top boundary.
      HOperatorSet.MoveRegion(ho_ObjectSelected_COPY_INP_TMP, out ho_RegionAffineTrans, 
          1, 0);
      ho_Difference.Dispose();
      HOperatorSet.Difference(ho_ObjectSelected_COPY_INP_TMP, ho_RegionAffineTrans, 
          out ho_Difference);
      {
      // The operator writes into a temporary so that the old object is released only after it has
      // been read, then the variable takes the new result.
      HObject ExpTmpOutVar_0;
      HOperatorSet.Connection(ho_Difference, out ExpTmpOutVar_0);
      ho_Difference.Dispose();
      ho_Difference = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      // Only the single largest top-boundary segment is kept, so small notches or specks cannot
      // supply the corner points.
      HOperatorSet.SelectShapeStd(ho_Difference, out ExpTmpOutVar_0, "max_area", 
          0);
      ho_Difference.Dispose();
      ho_Difference = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Union1(ho_Difference, out ExpTmpOutVar_0);
      ho_Difference.Dispose();
      ho_Difference = ExpTmpOutVar_0;
      }
      // Only the leftmost and rightmost columns of the bounding box are used below. The row values
      // are later overwritten.
      HOperatorSet.SmallestRectangle1(ho_Difference, out hv_Row1, out hv_Column1, out hv_Row2,
          out hv_Column2);
      ho_RegionClip.Dispose();
      // Clipping to rows 0 through 5120 of the single column Column1 leaves the top-boundary
      // pixels in that column. Their centroid is taken as the top-left corner point. Pixels below
      // row 5120 are ignored.
      HOperatorSet.ClipRegion(ho_Difference, out ho_RegionClip, 0, hv_Column1, 
          5120, hv_Column1);
      HOperatorSet.AreaCenter(ho_RegionClip, out hv_Area, out hv_Temp_Region_Row, out hv_Temp_Region_Col);
      ho_RegionClip.Dispose();
      // The same column clip at the rightmost column gives the top-right corner point in Row_temp
      // and Column_temp.
      HOperatorSet.ClipRegion(ho_Difference, out ho_RegionClip, 0, hv_Column2, 
          5120, hv_Column2);
      HOperatorSet.AreaCenter(ho_RegionClip, out hv_Area, out hv_Row_temp, out hv_Column_temp);

      ho_RegionAffineTrans.Dispose();
      // Moving up one row leaves the bottom boundary. Its leftmost and rightmost columns give the
      // bottom-left corner (Row_temp1) and the bottom-right corner (Row_temp2).
      HOperatorSet.MoveRegion(ho_ObjectSelected_COPY_INP_TMP, out ho_RegionAffineTrans, 
          -1, 0);
      ho_Difference.Dispose();
      HOperatorSet.Difference(ho_ObjectSelected_COPY_INP_TMP, ho_RegionAffineTrans, 
          out ho_Difference);
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Connection(ho_Difference, out ExpTmpOutVar_0);
      ho_Difference.Dispose();
      ho_Difference = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.SelectShapeStd(ho_Difference, out ExpTmpOutVar_0, "max_area", 
          0);
      ho_Difference.Dispose();
      ho_Difference = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Union1(ho_Difference, out ExpTmpOutVar_0);
      ho_Difference.Dispose();
      ho_Difference = ExpTmpOutVar_0;
      }
      HOperatorSet.SmallestRectangle1(ho_Difference, out hv_Row1, out hv_Column1, out hv_Row2,
          out hv_Column2);
      ho_RegionClip.Dispose();
      HOperatorSet.ClipRegion(ho_Difference, out ho_RegionClip, 0, hv_Column1, 
          5120, hv_Column1);
      HOperatorSet.AreaCenter(ho_RegionClip, out hv_Area, out hv_Row_temp1, out hv_Column_temp1);
      ho_RegionClip.Dispose();
      HOperatorSet.ClipRegion(ho_Difference, out ho_RegionClip, 0, hv_Column2, 
          5120, hv_Column2);
      HOperatorSet.AreaCenter(ho_RegionClip, out hv_Area, out hv_Row_temp2, out hv_Column_temp2);
      // Up to 16 cut lines are tried for the top-left corner, two for each i from -3 to 4. The
      // search stops at the first one that crosses RegionV. With EdgeC 13, the first centre lies
      // 10 rows and 10 columns inside the corner and the last lies 17 rows and 18 columns inside
      // it.
      for (hv_i = -3; (int)hv_i <= 4; hv_i = (int)hv_i + 1)
      {
        ho_RectangleR.Dispose();
        // With a half-length of 100 and a half-width of 0.1, the rectangle is a line about 200
        // pixels long and one pixel thick. It is tilted 45 degrees, across the diagonal along
        // which its centre moves.
        HOperatorSet.GenRectangle2(out ho_RectangleR, hv_Temp_Region_Row + hv_EdgeC + hv_i, hv_Temp_Region_Col + 
            hv_EdgeC + hv_i, (new HTuple(45)).TupleRad(), 100, 0.1);
        ho_RegionIntersection.Dispose();
        HOperatorSet.Intersection(ho_RectangleR, ho_RegionV, out ho_RegionIntersection
            );
        HOperatorSet.AreaCenter(ho_RegionIntersection, out hv_Area, out hv_Row_Inter, out hv_Column_Inter);
        // A line counts as placed once its overlap with RegionV is more than 8 pixels. A smaller
        // overlap leads to the next candidate.
        if ((int)(new HTuple(hv_Area.TupleGreater(8))) != 0)
        {
          break;
        }
        ho_RectangleR.Dispose();
        // The second candidate at each step is shifted one more column inward, so the search moves
        // half a pixel along the diagonal at a time.
        HOperatorSet.GenRectangle2(out ho_RectangleR, hv_Temp_Region_Row + hv_EdgeC + hv_i, hv_Temp_Region_Col + 
            hv_EdgeC + hv_i + 1, (new HTuple(45)).TupleRad(), 100, 0.1);
        ho_RegionIntersection.Dispose();
        HOperatorSet.Intersection(ho_RectangleR, ho_RegionV, out ho_RegionIntersection
            );
        HOperatorSet.AreaCenter(ho_RegionIntersection, out hv_Area, out hv_Row_Inter, out hv_Column_Inter);
        if ((int)(new HTuple(hv_Area.TupleGreater(8))) != 0)
        {
          break;
        }
      }
      // If no candidate reaches the overlap, the loop ends holding the last one, with i equal to 4
      // and the extra column. With EdgeC 13 that is 17 rows and 18 columns from the corner.
      ho_RegionDilation.Dispose();
      // The line is widened by a circle of radius 1.5 so that subtracting it splits the region
      // into separate components.
      HOperatorSet.DilationCircle(ho_RectangleR, out ho_RegionDilation, 1.5);

      ho_Difference.Dispose();
      // The cut is subtracted from the current working region and then split into components. The
      // largest component becomes the working region for the next corner, so each later cut acts
      // on the already trimmed region. The corner points were measured before any cut.
      HOperatorSet.Difference(ho_ObjectSelected_COPY_INP_TMP, ho_RegionDilation, out ho_Difference
          );
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Connection(ho_Difference, out ExpTmpOutVar_0);
      ho_Difference.Dispose();
      ho_Difference = ExpTmpOutVar_0;
      }
      ho_ObjectSelected_COPY_INP_TMP.Dispose();
      HOperatorSet.SelectShapeStd(ho_Difference, out ho_ObjectSelected_COPY_INP_TMP, 
          "max_area", 0);
      ho_DiffEdge.Dispose();
      // overlaps_abs with limits 0 to 0 keeps the components that share no pixel with the largest
      // one, which are the cut-off corner pieces. This first corner sets DiffEdge; the later
      // corners add to it.
      HOperatorSet.SelectShapeProto(ho_Difference, ho_ObjectSelected_COPY_INP_TMP, 
          out ho_DiffEdge, "overlaps_abs", 0, 0);

      // For the bottom-left corner, the centre moves up and to the right, with the line tilted -45
      // degrees. The second candidate again adds one column.
      for (hv_i = -3; (int)hv_i <= 4; hv_i = (int)hv_i + 1)
      {
        ho_RectangleR.Dispose();
        HOperatorSet.GenRectangle2(out ho_RectangleR, hv_Row_temp1 - hv_EdgeC - hv_i, hv_Column_temp1 + 
            hv_EdgeC + hv_i, (new HTuple(-45)).TupleRad(), 100, 0.1);
        ho_RegionIntersection.Dispose();
        HOperatorSet.Intersection(ho_RectangleR, ho_RegionV, out ho_RegionIntersection
            );
        HOperatorSet.AreaCenter(ho_RegionIntersection, out hv_Area, out hv_Row_Inter, out hv_Column_Inter);
        if ((int)(new HTuple(hv_Area.TupleGreater(8))) != 0)
        {
          break;
        }
        ho_RectangleR.Dispose();
        HOperatorSet.GenRectangle2(out ho_RectangleR, hv_Row_temp1 - hv_EdgeC - hv_i, hv_Column_temp1 + 
            hv_EdgeC + hv_i + 1, (new HTuple(-45)).TupleRad(), 100, 0.1);
        ho_RegionIntersection.Dispose();
        HOperatorSet.Intersection(ho_RectangleR, ho_RegionV, out ho_RegionIntersection
            );
        HOperatorSet.AreaCenter(ho_RegionIntersection, out hv_Area, out hv_Row_Inter, out hv_Column_Inter);
        if ((int)(new HTuple(hv_Area.TupleGreater(8))) != 0)
        {
          break;
        }
      }
      ho_RegionDilation.Dispose();
      // Here the cut is widened by radius 1 rather than 1.5.
      HOperatorSet.DilationCircle(ho_RectangleR, out ho_RegionDilation, 1);
      ho_Difference.Dispose();
      HOperatorSet.Difference(ho_ObjectSelected_COPY_INP_TMP, ho_RegionDilation, out ho_Difference
          );
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Connection(ho_Difference, out ExpTmpOutVar_0);
      ho_Difference.Dispose();
      ho_Difference = ExpTmpOutVar_0;
      }
      ho_ObjectSelected_COPY_INP_TMP.Dispose();
      HOperatorSet.SelectShapeStd(ho_Difference, out ho_ObjectSelected_COPY_INP_TMP, 
          "max_area", 0);
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.SelectShapeProto(ho_Difference, ho_ObjectSelected_COPY_INP_TMP, 
          out ExpTmpOutVar_0, "overlaps_abs", 0, 0);
      ho_Difference.Dispose();
      ho_Difference = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      // The pieces from this corner are added to those already collected in DiffEdge.
      HOperatorSet.Union2(ho_DiffEdge, ho_Difference, out ExpTmpOutVar_0);
      ho_DiffEdge.Dispose();
      ho_DiffEdge = ExpTmpOutVar_0;
      }

      // For the top-right corner, the centre moves down and to the left, with the line tilted -45
      // degrees. The second candidate moves one more column left.
      for (hv_i = -3; (int)hv_i <= 4; hv_i = (int)hv_i + 1)
      {
        ho_RectangleR.Dispose();
        HOperatorSet.GenRectangle2(out ho_RectangleR, hv_Row_temp + hv_EdgeC + hv_i, hv_Column_temp - 
            hv_EdgeC - hv_i, (new HTuple(-45)).TupleRad(), 100, 0.1);
        ho_RegionIntersection.Dispose();
        HOperatorSet.Intersection(ho_RectangleR, ho_RegionV, out ho_RegionIntersection
            );
        HOperatorSet.AreaCenter(ho_RegionIntersection, out hv_Area, out hv_Row_Inter, out hv_Column_Inter);
        if ((int)(new HTuple(hv_Area.TupleGreater(8))) != 0)
        {
          break;
        }
        ho_RectangleR.Dispose();
        HOperatorSet.GenRectangle2(out ho_RectangleR, hv_Row_temp + hv_EdgeC + hv_i, hv_Column_temp - 
            hv_EdgeC - hv_i - 1, (new HTuple(-45)).TupleRad(), 100, 0.1);
        ho_RegionIntersection.Dispose();
        HOperatorSet.Intersection(ho_RectangleR, ho_RegionV, out ho_RegionIntersection
            );
        HOperatorSet.AreaCenter(ho_RegionIntersection, out hv_Area, out hv_Row_Inter, out hv_Column_Inter);
        if ((int)(new HTuple(hv_Area.TupleGreater(8))) != 0)
        {
          break;
        }
      }
      ho_RegionDilation.Dispose();
      HOperatorSet.DilationCircle(ho_RectangleR, out ho_RegionDilation, 1);
      ho_Difference.Dispose();
      HOperatorSet.Difference(ho_ObjectSelected_COPY_INP_TMP, ho_RegionDilation, out ho_Difference
          );
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Connection(ho_Difference, out ExpTmpOutVar_0);
      ho_Difference.Dispose();
      ho_Difference = ExpTmpOutVar_0;
      }
      ho_ObjectSelected_COPY_INP_TMP.Dispose();
      HOperatorSet.SelectShapeStd(ho_Difference, out ho_ObjectSelected_COPY_INP_TMP, 
          "max_area", 0);
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.SelectShapeProto(ho_Difference, ho_ObjectSelected_COPY_INP_TMP, 
          out ExpTmpOutVar_0, "overlaps_abs", 0, 0);
      ho_Difference.Dispose();
      ho_Difference = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Union2(ho_DiffEdge, ho_Difference, out ExpTmpOutVar_0);
      ho_DiffEdge.Dispose();
      ho_DiffEdge = ExpTmpOutVar_0;
      }

      // For the bottom-right corner, the centre moves up and to the left, with the line tilted 45
      // degrees. The second candidate moves one more column left.
      for (hv_i = -3; (int)hv_i <= 4; hv_i = (int)hv_i + 1)
      {
        ho_RectangleR.Dispose();
        HOperatorSet.GenRectangle2(out ho_RectangleR, hv_Row_temp2 - hv_EdgeC - hv_i, hv_Column_temp2 - 
            hv_EdgeC - hv_i, (new HTuple(45)).TupleRad(), 100, 0.1);
        ho_RegionIntersection.Dispose();
        HOperatorSet.Intersection(ho_RectangleR, ho_RegionV, out ho_RegionIntersection
            );
        HOperatorSet.AreaCenter(ho_RegionIntersection, out hv_Area, out hv_Row_Inter, out hv_Column_Inter);
        if ((int)(new HTuple(hv_Area.TupleGreater(8))) != 0)
        {
          break;
        }
        ho_RectangleR.Dispose();
        HOperatorSet.GenRectangle2(out ho_RectangleR, hv_Row_temp2 - hv_EdgeC - hv_i, hv_Column_temp2 - 
            hv_EdgeC - hv_i - 1, (new HTuple(45)).TupleRad(), 100, 0.1);
        ho_RegionIntersection.Dispose();
        HOperatorSet.Intersection(ho_RectangleR, ho_RegionV, out ho_RegionIntersection
            );
        HOperatorSet.AreaCenter(ho_RegionIntersection, out hv_Area, out hv_Row_Inter, out hv_Column_Inter);
        if ((int)(new HTuple(hv_Area.TupleGreater(8))) != 0)
        {
          break;
        }
      }
      ho_RegionDilation.Dispose();
      // This cut is widened by a rectangle 3 columns wide and 1 row high instead of a circle.
      HOperatorSet.DilationRectangle1(ho_RectangleR, out ho_RegionDilation, 3, 1);

      ho_Difference.Dispose();
      HOperatorSet.Difference(ho_ObjectSelected_COPY_INP_TMP, ho_RegionDilation, out ho_Difference
          );
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Connection(ho_Difference, out ExpTmpOutVar_0);
      ho_Difference.Dispose();
      ho_Difference = ExpTmpOutVar_0;
      }
      ho_ObjectSelected_COPY_INP_TMP.Dispose();
      HOperatorSet.SelectShapeStd(ho_Difference, out ho_ObjectSelected_COPY_INP_TMP, 
          "max_area", 0);
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.SelectShapeProto(ho_Difference, ho_ObjectSelected_COPY_INP_TMP, 
          out ExpTmpOutVar_0, "overlaps_abs", 0, 0);
      ho_Difference.Dispose();
      ho_Difference = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Union2(ho_DiffEdge, ho_Difference, out ExpTmpOutVar_0);
      ho_DiffEdge.Dispose();
      ho_DiffEdge = ExpTmpOutVar_0;
      }
    }
    else
    {
      // The four corner points are found exactly as in the line-cut branch. The working copy is
      // never cut here, so every step below measures the untouched region.
      ho_RegionAffineTrans.Dispose();
      HOperatorSet.MoveRegion(ho_ObjectSelected_COPY_INP_TMP, out ho_RegionAffineTrans, 
          1, 0);
      ho_Difference.Dispose();
      HOperatorSet.Difference(ho_ObjectSelected_COPY_INP_TMP, ho_RegionAffineTrans, 
          out ho_Difference);
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Connection(ho_Difference, out ExpTmpOutVar_0);
      ho_Difference.Dispose();
      ho_Difference = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.SelectShapeStd(ho_Difference, out ExpTmpOutVar_0, "max_area", 
          0);
      ho_Difference.Dispose();
      ho_Difference = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Union1(ho_Difference, out ExpTmpOutVar_0);
      ho_Difference.Dispose();
      ho_Difference = ExpTmpOutVar_0;
      }
      HOperatorSet.SmallestRectangle1(ho_Difference, out hv_Row1, out hv_Column1, out hv_Row2,
          out hv_Column2);
      ho_RegionClip.Dispose();
      HOperatorSet.ClipRegion(ho_Difference, out ho_RegionClip, 0, hv_Column1, 
          5120, hv_Column1);
      HOperatorSet.AreaCenter(ho_RegionClip, out hv_Area, out hv_Temp_Region_Row, out hv_Temp_Region_Col);
      ho_RegionClip.Dispose();
      HOperatorSet.ClipRegion(ho_Difference, out ho_RegionClip, 0, hv_Column2, 
          5120, hv_Column2);
      HOperatorSet.AreaCenter(ho_RegionClip, out hv_Area, out hv_Row_temp, out hv_Column_temp);

      ho_RegionAffineTrans.Dispose();
      HOperatorSet.MoveRegion(ho_ObjectSelected_COPY_INP_TMP, out ho_RegionAffineTrans, 
          -1, 0);
      ho_Difference.Dispose();
      HOperatorSet.Difference(ho_ObjectSelected_COPY_INP_TMP, ho_RegionAffineTrans, 
          out ho_Difference);
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Connection(ho_Difference, out ExpTmpOutVar_0);
      ho_Difference.Dispose();
      ho_Difference = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.SelectShapeStd(ho_Difference, out ExpTmpOutVar_0, "max_area", 
          0);
      ho_Difference.Dispose();
      ho_Difference = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Union1(ho_Difference, out ExpTmpOutVar_0);
      ho_Difference.Dispose();
      ho_Difference = ExpTmpOutVar_0;
      }
      HOperatorSet.SmallestRectangle1(ho_Difference, out hv_Row1, out hv_Column1, out hv_Row2,
          out hv_Column2);
      ho_RegionClip.Dispose();
      HOperatorSet.ClipRegion(ho_Difference, out ho_RegionClip, 0, hv_Column1, 
          5120, hv_Column1);
      HOperatorSet.AreaCenter(ho_RegionClip, out hv_Area, out hv_Row_temp1, out hv_Column_temp1);
      ho_RegionClip.Dispose();
      HOperatorSet.ClipRegion(ho_Difference, out ho_RegionClip, 0, hv_Column2, 
          5120, hv_Column2);
      HOperatorSet.AreaCenter(ho_RegionClip, out hv_Area, out hv_Row_temp2, out hv_Column_temp2);

      ho_RegionAffineTrans.Dispose();
      // Moving the region one column to the right and subtracting it leaves the left boundary
      // pixels. Only components at least 30 rows tall are kept, so short steps in the outline do
      // not count as the left edge.
      HOperatorSet.MoveRegion(ho_ObjectSelected_COPY_INP_TMP, out ho_RegionAffineTrans, 
          0, 1);
      ho_EdgeLeft.Dispose();
      HOperatorSet.Difference(ho_ObjectSelected_COPY_INP_TMP, ho_RegionAffineTrans, 
          out ho_EdgeLeft);
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Connection(ho_EdgeLeft, out ExpTmpOutVar_0);
      ho_EdgeLeft.Dispose();
      ho_EdgeLeft = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.SelectShape(ho_EdgeLeft, out ExpTmpOutVar_0, "height", 
          "and", 30, 99999);
      ho_EdgeLeft.Dispose();
      ho_EdgeLeft = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Union1(ho_EdgeLeft, out ExpTmpOutVar_0);
      ho_EdgeLeft.Dispose();
      ho_EdgeLeft = ExpTmpOutVar_0;
      }
      ho_RegionAffineTrans.Dispose();
      // Moving one column to the left gives the right boundary, with the same limit of 30 rows.
      HOperatorSet.MoveRegion(ho_ObjectSelected_COPY_INP_TMP, out ho_RegionAffineTrans, 
          0, -1);
      ho_EdgeRight.Dispose();
      HOperatorSet.Difference(ho_ObjectSelected_COPY_INP_TMP, ho_RegionAffineTrans, 
          out ho_EdgeRight);
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Connection(ho_EdgeRight, out ExpTmpOutVar_0);
      ho_EdgeRight.Dispose();
      ho_EdgeRight = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.SelectShape(ho_EdgeRight, out ExpTmpOutVar_0, "height", 
          "and", 30, 99999);
      ho_EdgeRight.Dispose();
      ho_EdgeRight = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Union1(ho_EdgeRight, out ExpTmpOutVar_0);
      ho_EdgeRight.Dispose();
      ho_EdgeRight = ExpTmpOutVar_0;
      }
      ho_RegionAffineTrans.Dispose();
      // Moving down one row gives the top boundary. Here the limit is a width of at least 30
      // columns.
      HOperatorSet.MoveRegion(ho_ObjectSelected_COPY_INP_TMP, out ho_RegionAffineTrans, 
          1, 0);
      ho_EdgeTop.Dispose();
      HOperatorSet.Difference(ho_ObjectSelected_COPY_INP_TMP, ho_RegionAffineTrans, 
          out ho_EdgeTop);
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Connection(ho_EdgeTop, out ExpTmpOutVar_0);
      ho_EdgeTop.Dispose();
      ho_EdgeTop = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.SelectShape(ho_EdgeTop, out ExpTmpOutVar_0, "width", 
          "and", 30, 99999);
      ho_EdgeTop.Dispose();
      ho_EdgeTop = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Union1(ho_EdgeTop, out ExpTmpOutVar_0);
      ho_EdgeTop.Dispose();
      ho_EdgeTop = ExpTmpOutVar_0;
      }
      ho_RegionAffineTrans.Dispose();
      // Moving up one row gives the bottom boundary, with the same limit of 30 columns.
      HOperatorSet.MoveRegion(ho_ObjectSelected_COPY_INP_TMP, out ho_RegionAffineTrans, 
          -1, 0);
      ho_EdgeBottom.Dispose();
      HOperatorSet.Difference(ho_ObjectSelected_COPY_INP_TMP, ho_RegionAffineTrans, 
          out ho_EdgeBottom);
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Connection(ho_EdgeBottom, out ExpTmpOutVar_0);
      ho_EdgeBottom.Dispose();
      ho_EdgeBottom = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.SelectShape(ho_EdgeBottom, out ExpTmpOutVar_0, "width", 
          "and", 30, 99999);
      ho_EdgeBottom.Dispose();
      ho_EdgeBottom = ExpTmpOutVar_0;
      }
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Union1(ho_EdgeBottom, out ExpTmpOutVar_0);
      ho_EdgeBottom.Dispose();
      ho_EdgeBottom = ExpTmpOutVar_0;
      }

      ho_Circle1.Dispose();
      // Subtracting a circle of radius EdgeR minus 1 from one of radius EdgeR leaves a ring about
      // one pixel wide around the corner. With the default of 246 that is the band between radii
      // 245 and 246.
      HOperatorSet.GenCircle(out ho_Circle1, hv_Temp_Region_Row, hv_Temp_Region_Col, hv_EdgeR);
      ho_Circle2.Dispose();
      HOperatorSet.GenCircle(out ho_Circle2, hv_Temp_Region_Row, hv_Temp_Region_Col, hv_EdgeR - 1);
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Difference(ho_Circle1, ho_Circle2, out ExpTmpOutVar_0);
      ho_Circle1.Dispose();
      ho_Circle1 = ExpTmpOutVar_0;
      }
      ho_RegionIntersection.Dispose();
      HOperatorSet.Intersection(ho_Circle1, ho_EdgeLeft, out ho_RegionIntersection
          );
      // Row1 and Column1 now hold the centre of the spot where the ring crosses the left edge,
      // which overwrites the bounding-box values from before. Row2 and Column2 receive the
      // crossing with the top edge.
      HOperatorSet.AreaCenter(ho_RegionIntersection, out hv_Area, out hv_Row1, out hv_Column1);
      ho_RegionIntersection.Dispose();
      HOperatorSet.Intersection(ho_Circle1, ho_EdgeTop, out ho_RegionIntersection
          );
      HOperatorSet.AreaCenter(ho_RegionIntersection, out hv_Area, out hv_Row2, out hv_Column2);
      ho_DiffEdge.Dispose();
      // The corner point, the left-edge crossing and the top-edge crossing form a filled triangle.
      // The corner point is repeated at the end to close it. This first triangle replaces DiffEdge
      // and the other three are added to it.
      HOperatorSet.GenRegionPolygonFilled(out ho_DiffEdge, (((hv_Temp_Region_Row.TupleConcat(hv_Row1)
          )).TupleConcat(hv_Row2)).TupleConcat(hv_Temp_Region_Row), (((hv_Temp_Region_Col.TupleConcat(hv_Column1)
          )).TupleConcat(hv_Column2)).TupleConcat(hv_Temp_Region_Col));

      ho_Circle1.Dispose();
      // The bottom-left triangle uses the ring's crossings with the left and bottom edges.
      HOperatorSet.GenCircle(out ho_Circle1, hv_Row_temp1, hv_Column_temp1, hv_EdgeR);
      ho_Circle2.Dispose();
      HOperatorSet.GenCircle(out ho_Circle2, hv_Row_temp1, hv_Column_temp1, hv_EdgeR - 1);
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Difference(ho_Circle1, ho_Circle2, out ExpTmpOutVar_0);
      ho_Circle1.Dispose();
      ho_Circle1 = ExpTmpOutVar_0;
      }
      ho_RegionIntersection.Dispose();
      HOperatorSet.Intersection(ho_Circle1, ho_EdgeLeft, out ho_RegionIntersection
          );
      HOperatorSet.AreaCenter(ho_RegionIntersection, out hv_Area, out hv_Row1, out hv_Column1);
      ho_RegionIntersection.Dispose();
      HOperatorSet.Intersection(ho_Circle1, ho_EdgeBottom, out ho_RegionIntersection
          );
      HOperatorSet.AreaCenter(ho_RegionIntersection, out hv_Area, out hv_Row2, out hv_Column2);
      ho_Region1.Dispose();
      HOperatorSet.GenRegionPolygonFilled(out ho_Region1, (((hv_Row_temp1.TupleConcat(hv_Row1)
          )).TupleConcat(hv_Row2)).TupleConcat(hv_Row_temp1), (((hv_Column_temp1.TupleConcat(hv_Column1)
          )).TupleConcat(hv_Column2)).TupleConcat(hv_Column_temp1));
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Union2(ho_DiffEdge, ho_Region1, out ExpTmpOutVar_0);
      ho_DiffEdge.Dispose();
      ho_DiffEdge = ExpTmpOutVar_0;
      }

      ho_Circle1.Dispose();
      // The top-right triangle uses the ring's crossings with the right and top edges.
      HOperatorSet.GenCircle(out ho_Circle1, hv_Row_temp, hv_Column_temp, hv_EdgeR);
      ho_Circle2.Dispose();
      HOperatorSet.GenCircle(out ho_Circle2, hv_Row_temp, hv_Column_temp, hv_EdgeR - 1);
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Difference(ho_Circle1, ho_Circle2, out ExpTmpOutVar_0);
      ho_Circle1.Dispose();
      ho_Circle1 = ExpTmpOutVar_0;
      }
      ho_RegionIntersection.Dispose();
      HOperatorSet.Intersection(ho_Circle1, ho_EdgeRight, out ho_RegionIntersection
          );
      HOperatorSet.AreaCenter(ho_RegionIntersection, out hv_Area, out hv_Row1, out hv_Column1);
      ho_RegionIntersection.Dispose();
      HOperatorSet.Intersection(ho_Circle1, ho_EdgeTop, out ho_RegionIntersection
          );
      HOperatorSet.AreaCenter(ho_RegionIntersection, out hv_Area, out hv_Row2, out hv_Column2);
      ho_Region1.Dispose();
      HOperatorSet.GenRegionPolygonFilled(out ho_Region1, (((hv_Row_temp.TupleConcat(hv_Row1)
          )).TupleConcat(hv_Row2)).TupleConcat(hv_Row_temp), (((hv_Column_temp.TupleConcat(hv_Column1)
          )).TupleConcat(hv_Column2)).TupleConcat(hv_Column_temp));
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Union2(ho_DiffEdge, ho_Region1, out ExpTmpOutVar_0);
      ho_DiffEdge.Dispose();
      ho_DiffEdge = ExpTmpOutVar_0;
      }

      ho_Circle1.Dispose();
      // The bottom-right triangle uses the ring's crossings with the right and bottom edges.
      HOperatorSet.GenCircle(out ho_Circle1, hv_Row_temp2, hv_Column_temp2, hv_EdgeR);
      ho_Circle2.Dispose();
      HOperatorSet.GenCircle(out ho_Circle2, hv_Row_temp2, hv_Column_temp2, hv_EdgeR - 1);
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Difference(ho_Circle1, ho_Circle2, out ExpTmpOutVar_0);
      ho_Circle1.Dispose();
      ho_Circle1 = ExpTmpOutVar_0;
      }
      ho_RegionIntersection.Dispose();
      HOperatorSet.Intersection(ho_Circle1, ho_EdgeRight, out ho_RegionIntersection
          );
      HOperatorSet.AreaCenter(ho_RegionIntersection, out hv_Area, out hv_Row1, out hv_Column1);
      ho_RegionIntersection.Dispose();
      HOperatorSet.Intersection(ho_Circle1, ho_EdgeBottom, out ho_RegionIntersection
          );
      HOperatorSet.AreaCenter(ho_RegionIntersection, out hv_Area, out hv_Row2, out hv_Column2);
      ho_Region1.Dispose();
      HOperatorSet.GenRegionPolygonFilled(out ho_Region1, (((hv_Row_temp2.TupleConcat(hv_Row1)
          )).TupleConcat(hv_Row2)).TupleConcat(hv_Row_temp2), (((hv_Column_temp2.TupleConcat(hv_Column1)
          )).TupleConcat(hv_Column2)).TupleConcat(hv_Column_temp2));
      {
      HObject ExpTmpOutVar_0;
      HOperatorSet.Union2(ho_DiffEdge, ho_Region1, out ExpTmpOutVar_0);
      ho_DiffEdge.Dispose();
      ho_DiffEdge = ExpTmpOutVar_0;
      }
    }

    // All local objects are released, including the trimmed working copy. DiffEdge is left open
    // because the caller owns it.
    ho_ObjectSelected_COPY_INP_TMP.Dispose();
    ho_RegionAffineTrans.Dispose();
    ho_Difference.Dispose();
    ho_RegionClip.Dispose();
    ho_RectangleR.Dispose();
    ho_RegionIntersection.Dispose();
    ho_RegionDilation.Dispose();
    ho_EdgeLeft.Dispose();
    ho_EdgeRight.Dispose();
    ho_EdgeTop.Dispose();
    ho_EdgeBottom.Dispose();
    ho_Circle1.Dispose();
    ho_Circle2.Dispose();
    ho_Region1.Dispose();

    return;
  }

}

/*
 * Decides whether a horizontal and a vertical line-shaped region meet at a printed corner. It
 * takes the centroid of a one-pixel slice near each end of each region, extends the two point
 * pairs into infinite lines and computes where they cross. The corner is accepted only when pixels
 * shared by both regions lie within a small disk around that crossing point. The outcome goes to
 * hv_IsRightAngled as 1 or 0, and the local iconic objects are disposed before returning.
 */
using HalconDotNet;

public partial class HDevelopExport
{
    /// <summary>
    /// hv_IsRightAngled starts at 0 and becomes 1 only when the corner test succeeds; the input
    /// regions are only read and are not disposed here.
    /// </summary>
    public void GetPrintCornerType(HObject ho_LineH, HObject ho_LineV, out HTuple hv_IsRightAngled)
    {

        // Local iconic variables 

        HObject ho_RegionClipped;
        HObject ho_CrossPoint = null, ho_CrossCircle = null;
        HObject ho_LinesIntersection = null, ho_CornerRegion = null;

        // Local control variables 

        HTuple hv_Row1 = null, hv_Column1 = null;
        HTuple hv_Row2 = null, hv_Column2 = null, hv_AreaV2 = null;
        HTuple hv_RowH1 = null, hv_ColH1 = null, hv_RowH2 = null;
        HTuple hv_ColH2 = null, hv_RowV1 = null, hv_ColV1 = null;
        HTuple hv_RowV2 = null, hv_ColV2 = null;
        HTuple hv_AreaH1 = null, hv_AreaH2 = null, hv_AreaV1 = null;
        HTuple hv_CrossRow = new HTuple(), hv_CrossColumn = new HTuple();
        HTuple hv_IsOverlapping = new HTuple(), hv_CornerArea = new HTuple();
        HTuple hv_CornerRow = new HTuple(), hv_CornerColumn = new HTuple();
        // Initialize local and output iconic variables 
        HOperatorSet.GenEmptyObj(out ho_RegionClipped);
        HOperatorSet.GenEmptyObj(out ho_CrossPoint);
        HOperatorSet.GenEmptyObj(out ho_CrossCircle);
        HOperatorSet.GenEmptyObj(out ho_LinesIntersection);
        HOperatorSet.GenEmptyObj(out ho_CornerRegion);
        hv_IsRightAngled = 0;
        //horizontal line: sample points near both ends
        HOperatorSet.SmallestRectangle1(ho_LineH, out hv_Row1, out hv_Column1, out hv_Row2,
            out hv_Column2);
        // ClipRegion hands back a new object, so the region from the previous call is disposed
        // before each reuse of the variable.
        ho_RegionClipped.Dispose();
        // The clip rectangle's left and right columns are equal, so it keeps a one-column slice
        // over the line's full bounding-box height; for columns 100 to 400 the slices sit at
        // columns 130 and 370.
        HOperatorSet.ClipRegion(ho_LineH, out ho_RegionClipped, hv_Row1, hv_Column1 + 30,
            hv_Row2, hv_Column1 + 30);
        HOperatorSet.AreaCenter(ho_RegionClipped, out hv_AreaH1, out hv_RowH1, out hv_ColH1);
        ho_RegionClipped.Dispose();
        HOperatorSet.ClipRegion(ho_LineH, out ho_RegionClipped, hv_Row1, hv_Column2 - 30,
            hv_Row2, hv_Column2 - 30);
        HOperatorSet.AreaCenter(ho_RegionClipped, out hv_AreaH2, out hv_RowH2, out hv_ColH2);
        //vertical line: sample points near both ends
        HOperatorSet.SmallestRectangle1(ho_LineV, out hv_Row1, out hv_Column1, out hv_Row2,
            out hv_Column2);
        ho_RegionClipped.Dispose();
        // This is the same slicing turned sideways: a one-row slice 30 rows below the top of the
        // vertical line, while the lower slice uses an offset of 24 rows.
        HOperatorSet.ClipRegion(ho_LineV, out ho_RegionClipped, hv_Row1 + 30, hv_Column1,
            hv_Row1 + 30, hv_Column2);
        HOperatorSet.AreaCenter(ho_RegionClipped, out hv_AreaV1, out hv_RowV1, out hv_ColV1);
        ho_RegionClipped.Dispose();
        HOperatorSet.ClipRegion(ho_LineV, out ho_RegionClipped, hv_Row2 - 24, hv_Column1,
            hv_Row2 - 24, hv_Column2);
        HOperatorSet.AreaCenter(ho_RegionClipped, out hv_AreaV2, out hv_RowV2, out hv_ColV2);
        // A slice is empty when a line is shorter than the offset or has a gap there, and then its
        // centroid is meaningless, so the result stays 0.
        if ((int)((new HTuple((new HTuple(hv_AreaH1.TupleGreater(0))).TupleAnd(new HTuple(hv_AreaH2.TupleGreater(
            0))))).TupleAnd((new HTuple(hv_AreaV1.TupleGreater(0))).TupleAnd(new HTuple(hv_AreaV2.TupleGreater(
            0))))) != 0)
        {
            //crossing point of both lines must lie on the printed corner
            HOperatorSet.IntersectionLines(hv_RowH1, hv_ColH1, hv_RowH2, hv_ColH2, hv_RowV1,
                hv_ColV1, hv_RowV2, hv_ColV2, out hv_CrossRow, out hv_CrossColumn, out hv_IsOverlapping);
            // The crossing point is grown into a disk of radius 3.5, so shared pixels up to about
            // that distance from it still count.
            ho_CrossPoint.Dispose();
            HOperatorSet.GenRegionPoints(out ho_CrossPoint, hv_CrossRow, hv_CrossColumn);
            ho_CrossCircle.Dispose();
            HOperatorSet.DilationCircle(ho_CrossPoint, out ho_CrossCircle, 3.5);
            ho_LinesIntersection.Dispose();
            // Only pixels belonging to both input regions are treated as the printed corner.
            HOperatorSet.Intersection(ho_LineH, ho_LineV, out ho_LinesIntersection);
            ho_CornerRegion.Dispose();
            HOperatorSet.Intersection(ho_LinesIntersection, ho_CrossCircle, out ho_CornerRegion);
            HOperatorSet.AreaCenter(ho_CornerRegion, out hv_CornerArea, out hv_CornerRow,
                out hv_CornerColumn);
            // Any nonzero overlap is enough; the corner's position is not used.
            if ((int)(new HTuple(hv_CornerArea.TupleGreater(0))) != 0)
            {
                hv_IsRightAngled = 1;
            }
        }
        ho_RegionClipped.Dispose();
        ho_CrossPoint.Dispose();
        ho_CrossCircle.Dispose();
        ho_LinesIntersection.Dispose();
        ho_CornerRegion.Dispose();

        return;
    }
}

/*
 * Checks the four edges of a chip outline against two images and builds three results: a defect
 * region, a region of retained dark areas, and a copy of the outline. The sides are handled in the
 * order top, bottom, right, left. For each side, the outline is shifted and a further-shifted copy
 * is subtracted, which leaves a thin strip just inside that edge. The largest straight part of the
 * strip is kept, both images are cropped to its bounding box, RemoveRegion is called on the crop,
 * and its two results are moved back to full-image coordinates. The per-side results are merged
 * into DiffRect and RegionChip. Before that merge, the top and bottom dark results are filtered
 * against a bright body found by thresholding GrayImage inside the outline. Iconic objects are
 * disposed before they are reassigned and again at the end, except the three outputs.
 */
using HalconDotNet;

public partial class HDevelopExport
{
    /// <summary>
    /// Runs as a single pass with no early return. Each side check either produces regions or falls
    /// back to empty ones, so the merges below always have a region for every side. ho_ChipShape is
    /// only read; every derived region comes from moved or zoomed copies of it.
    /// </summary>
    public void CheckChip(HObject ho_ChipShape, HObject ho_Image, HObject ho_GrayImage, 
        out HObject ho_DiffRect, out HObject ho_RegionChip, out HObject ho_RegionV, 
        HTuple hv_EdgePar)
    {



        // Local iconic variables 

        HObject ho_RegionMoved = null, ho_RegionMovedBorder = null;
        HObject ho_RegionDiff = null;
        // The suffix names the side: 1 is top, 2 bottom, 3 right, 4 left. Each side writes only
        // its own pair, so a skipped side leaves its pair as empty regions.
        HObject ho_SelectedRegionsDIffNew1 = null, ho_DarkRegionReserved1 = null;
        HObject ho_ImagePart = null, ho_GrayImagePart = null;
        HObject ho_DiffRegion1 = null;
        HObject ho_SelectedRegionsDIffNew2 = null, ho_DarkRegionReserved2 = null;
        HObject ho_DiffRegion2 = null;
        HObject ho_SelectedRegionsDIffNew3 = null, ho_DarkRegionReserved3 = null;
        HObject ho_DiffRegion3 = null;
        HObject ho_SelectedRegionsDIffNew4 = null, ho_DarkRegionReserved4 = null;
        HObject ho_DiffRegion4 = null;
        HObject ho_LightRegion = null, ho_LightRegionChip = null;
        HObject ho_RegionOpening = null, ho_RegionClosing = null;
        HObject ho_RegionChipLight = null, ho_ConnectedRegions = null;
        HObject ho_SelectedRegions = null;

        // Local control variables 

        HTuple hv_Border = null, hv_Area = null, hv_Row = null;
        HTuple hv_Column = null;
        HTuple hv_Row1 = new HTuple(), hv_Column1 = new HTuple();
        HTuple hv_Row2 = new HTuple(), hv_Column2 = new HTuple();
        // Initialize local and output iconic variables 
        HOperatorSet.GenEmptyObj(out ho_DiffRect);
        HOperatorSet.GenEmptyObj(out ho_RegionChip);
        HOperatorSet.GenEmptyObj(out ho_RegionV);
        HOperatorSet.GenEmptyObj(out ho_RegionMoved);
        HOperatorSet.GenEmptyObj(out ho_RegionMovedBorder);
        HOperatorSet.GenEmptyObj(out ho_RegionDiff);
        HOperatorSet.GenEmptyObj(out ho_SelectedRegionsDIffNew1);
        HOperatorSet.GenEmptyObj(out ho_DarkRegionReserved1);
        HOperatorSet.GenEmptyObj(out ho_ImagePart);
        HOperatorSet.GenEmptyObj(out ho_GrayImagePart);
        HOperatorSet.GenEmptyObj(out ho_DiffRegion1);
        HOperatorSet.GenEmptyObj(out ho_SelectedRegionsDIffNew2);
        HOperatorSet.GenEmptyObj(out ho_DarkRegionReserved2);
        HOperatorSet.GenEmptyObj(out ho_DiffRegion2);
        HOperatorSet.GenEmptyObj(out ho_SelectedRegionsDIffNew3);
        HOperatorSet.GenEmptyObj(out ho_DarkRegionReserved3);
        HOperatorSet.GenEmptyObj(out ho_DiffRegion3);
        HOperatorSet.GenEmptyObj(out ho_SelectedRegionsDIffNew4);
        HOperatorSet.GenEmptyObj(out ho_DarkRegionReserved4);
        HOperatorSet.GenEmptyObj(out ho_DiffRegion4);
        HOperatorSet.GenEmptyObj(out ho_LightRegion);
        HOperatorSet.GenEmptyObj(out ho_LightRegionChip);
        HOperatorSet.GenEmptyObj(out ho_RegionOpening);
        HOperatorSet.GenEmptyObj(out ho_RegionClosing);
        HOperatorSet.GenEmptyObj(out ho_RegionChipLight);
        HOperatorSet.GenEmptyObj(out ho_ConnectedRegions);
        HOperatorSet.GenEmptyObj(out ho_SelectedRegions);
        //chips
        ho_RegionV.Dispose();
        // A zoom factor of 1 in both directions gives a region with the same geometry as
        // ho_ChipShape. This copy confines the bright-body search below and is returned in
        // ho_RegionV unless the final test empties it.
        HOperatorSet.ZoomRegion(ho_ChipShape, out ho_RegionV, 1, 1);
        //
        hv_Border = 13;
        //check the top
        ho_RegionMoved.Dispose();
        // Moving the outline 2 rows down, then 13 more, gives two copies whose difference is a
        // band just inside the top edge. Example: a rectangle over rows 100..400 moves to
        // 102..402, and the border copy to 115..415. The difference keeps rows 102..114, a strip
        // 13 rows tall.
        HOperatorSet.MoveRegion(ho_ChipShape, out ho_RegionMoved, 2, 0);
        ho_RegionMovedBorder.Dispose();
        HOperatorSet.MoveRegion(ho_RegionMoved, out ho_RegionMovedBorder, hv_Border, 0);
        ho_RegionDiff.Dispose();
        HOperatorSet.Difference(ho_RegionMoved, ho_RegionMovedBorder, out ho_RegionDiff);
        {
            // The result goes into a temporary because ho_RegionDiff is both input and output.
            // Disposing it before the call would free the operand, so the old object is disposed
            // only after the new one exists.
            HObject ExpTmpOutVar_0;
            // An opening with a rectangle 51 wide and 1 high keeps only pixels that lie in
            // horizontal runs of at least 51 columns. Short or ragged pieces of the strip are
            // dropped.
            HOperatorSet.OpeningRectangle1(ho_RegionDiff, out ExpTmpOutVar_0, 51, 1);
            ho_RegionDiff.Dispose();
            ho_RegionDiff = ExpTmpOutVar_0;
        }
        // Only the area drives the decision below. hv_Row and hv_Column keep the strip's centroid
        // unless a skip branch sets them to 0.
        HOperatorSet.AreaCenter(ho_RegionDiff, out hv_Area, out hv_Row, out hv_Column);
        // A strip under 5 pixels counts as no usable edge. Both outputs for this side become empty
        // regions, so the later unions still have an operand.
        if ((int)(new HTuple(hv_Area.TupleLess(5))) != 0)
        {
            hv_Row = 0;
            hv_Column = 0;
            ho_SelectedRegionsDIffNew1.Dispose();
            HOperatorSet.GenEmptyObj(out ho_SelectedRegionsDIffNew1);
            ho_DarkRegionReserved1.Dispose();
            HOperatorSet.GenEmptyObj(out ho_DarkRegionReserved1);
        }
        else
        {
            {
                HObject ExpTmpOutVar_0;
                // The strip is split into connected pieces and only the one with the largest area
                // is kept. Union1 then turns that selection back into a single region.
                HOperatorSet.Connection(ho_RegionDiff, out ExpTmpOutVar_0);
                ho_RegionDiff.Dispose();
                ho_RegionDiff = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.SelectShapeStd(ho_RegionDiff, out ExpTmpOutVar_0, "max_area",
                    0);
                ho_RegionDiff.Dispose();
                ho_RegionDiff = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Union1(ho_RegionDiff, out ExpTmpOutVar_0);
                ho_RegionDiff.Dispose();
                ho_RegionDiff = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                // Intersecting with ho_Image limits the strip to that image's domain, so the
                // bounding box below covers only pixels inside it.
                HOperatorSet.Intersection(ho_Image, ho_RegionDiff, out ExpTmpOutVar_0);
                ho_RegionDiff.Dispose();
                ho_RegionDiff = ExpTmpOutVar_0;
            }
            // The axis-parallel box around the strip defines the crop window, which both images
            // share.
            HOperatorSet.SmallestRectangle1(ho_RegionDiff, out hv_Row1, out hv_Column1,
                out hv_Row2, out hv_Column2);
            // For the top and bottom strips, height is the measure across the edge. A box less
            // than 5 rows tall is skipped in the same way as an empty strip.
            if ((int)(new HTuple((hv_Row2 - hv_Row1).TupleLess(5))) != 0)
            {
                hv_Row = 0;
                hv_Column = 0;
                ho_SelectedRegionsDIffNew1.Dispose();
                HOperatorSet.GenEmptyObj(out ho_SelectedRegionsDIffNew1);
                ho_DarkRegionReserved1.Dispose();
                HOperatorSet.GenEmptyObj(out ho_DarkRegionReserved1);
            }
            else
            {
                // Height is capped at 300 rows by pulling Row2 up, so the top strip keeps the 300
                // rows starting at its upper side. Example: Row1 = 110 and Row2 = 500 give a span
                // of 390, so Row2 becomes 410.
                if ((int)(new HTuple((hv_Row2 - hv_Row1).TupleGreater(300))) != 0)
                {
                    hv_Row2 = hv_Row1 + 300;
                }
                ho_ImagePart.Dispose();
                // CropPart takes row, column, width and height. Width and height here are the
                // plain differences Column2 - Column1 and Row2 - Row1. For the strip over rows
                // 102..114 in the example above, the crop is 12 rows tall.
                HOperatorSet.CropPart(ho_Image, out ho_ImagePart, hv_Row1, hv_Column1, hv_Column2 - hv_Column1,
                    hv_Row2 - hv_Row1);
                ho_RegionMoved.Dispose();
                // The strip is shifted by (-Row1, -Column1) so that it lines up with the cropped
                // images, whose origin is the corner of the box.
                HOperatorSet.MoveRegion(ho_RegionDiff, out ho_RegionMoved, -hv_Row1, -hv_Column1);
                ho_GrayImagePart.Dispose();
                HOperatorSet.CropPart(ho_GrayImage, out ho_GrayImagePart, hv_Row1, hv_Column1, hv_Column2 - hv_Column1,
                    hv_Row2 - hv_Row1);
                ho_DiffRegion1.Dispose();
                ho_DarkRegionReserved1.Dispose();
                // Both crops and the shifted strip share one coordinate frame. The horizontal
                // sides pass "rad(0)" while the right and left sides pass "rad(90)". Both results
                // come back in the cropped frame.
                RemoveRegion(ho_ImagePart, ho_GrayImagePart, ho_RegionMoved, out ho_DiffRegion1,
                    out ho_DarkRegionReserved1, "rad(0)");
                ho_SelectedRegionsDIffNew1.Dispose();
                // Shifting by (Row1, Column1) reverses the earlier move, so both results are in
                // full-image coordinates before the merge.
                HOperatorSet.MoveRegion(ho_DiffRegion1, out ho_SelectedRegionsDIffNew1,
                    hv_Row1, hv_Column1);
                {
                    HObject ExpTmpOutVar_0;
                    HOperatorSet.MoveRegion(ho_DarkRegionReserved1, out ExpTmpOutVar_0, hv_Row1,
                        hv_Column1);
                    ho_DarkRegionReserved1.Dispose();
                    ho_DarkRegionReserved1 = ExpTmpOutVar_0;
                }
            }
        }
        //check the bottom
        ho_RegionMoved.Dispose();
        // The bottom check mirrors the top with negative row shifts: the outline moves up 2 rows
        // and the border copy 13 more. The difference is a band just inside the bottom edge.
        HOperatorSet.MoveRegion(ho_ChipShape, out ho_RegionMoved, -2, 0);
        ho_RegionMovedBorder.Dispose();
        HOperatorSet.MoveRegion(ho_RegionMoved, out ho_RegionMovedBorder, -hv_Border, 0);
        ho_RegionDiff.Dispose();
        HOperatorSet.Difference(ho_RegionMoved, ho_RegionMovedBorder, out ho_RegionDiff);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.OpeningRectangle1(ho_RegionDiff, out ExpTmpOutVar_0, 51, 1);
            ho_RegionDiff.Dispose();
            ho_RegionDiff = ExpTmpOutVar_0;
        }
        HOperatorSet.AreaCenter(ho_RegionDiff, out hv_Area, out hv_Row, out hv_Column);
        if ((int)(new HTuple(hv_Area.TupleLess(5))) != 0)
        {
            hv_Row = 0;
            hv_Column = 0;
            ho_SelectedRegionsDIffNew2.Dispose();
            HOperatorSet.GenEmptyObj(out ho_SelectedRegionsDIffNew2);
            ho_DarkRegionReserved2.Dispose();
            HOperatorSet.GenEmptyObj(out ho_DarkRegionReserved2);
        }
        else
        {
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Connection(ho_RegionDiff, out ExpTmpOutVar_0);
                ho_RegionDiff.Dispose();
                ho_RegionDiff = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.SelectShapeStd(ho_RegionDiff, out ExpTmpOutVar_0, "max_area",
                    0);
                ho_RegionDiff.Dispose();
                ho_RegionDiff = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Union1(ho_RegionDiff, out ExpTmpOutVar_0);
                ho_RegionDiff.Dispose();
                ho_RegionDiff = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Intersection(ho_Image, ho_RegionDiff, out ExpTmpOutVar_0);
                ho_RegionDiff.Dispose();
                ho_RegionDiff = ExpTmpOutVar_0;
            }
            HOperatorSet.SmallestRectangle1(ho_RegionDiff, out hv_Row1, out hv_Column1,
                out hv_Row2, out hv_Column2);
            // The same rule as for the top applies: a box less than 5 rows tall skips this side.
            if ((int)(new HTuple((hv_Row2 - hv_Row1).TupleLess(5))) != 0)
            {
                hv_Row = 0;
                hv_Column = 0;
                ho_SelectedRegionsDIffNew2.Dispose();
                HOperatorSet.GenEmptyObj(out ho_SelectedRegionsDIffNew2);
                ho_DarkRegionReserved2.Dispose();
                HOperatorSet.GenEmptyObj(out ho_DarkRegionReserved2);
            }
            else
            {
                if ((int)(new HTuple((hv_Row2 - hv_Row1).TupleGreater(300))) != 0)
                {
                    // Here the cap moves Row1 down instead, so the bottom strip keeps the 300 rows
                    // ending at Row2, its lower side.
                    hv_Row1 = hv_Row2 - 300;
                }
                ho_ImagePart.Dispose();
                HOperatorSet.CropPart(ho_Image, out ho_ImagePart, hv_Row1, hv_Column1, hv_Column2 - hv_Column1,
                    hv_Row2 - hv_Row1);
                ho_RegionMoved.Dispose();
                HOperatorSet.MoveRegion(ho_RegionDiff, out ho_RegionMoved, -hv_Row1, -hv_Column1);
                ho_GrayImagePart.Dispose();
                HOperatorSet.CropPart(ho_GrayImage, out ho_GrayImagePart, hv_Row1, hv_Column1, hv_Column2 - hv_Column1,
                    hv_Row2 - hv_Row1);
                ho_DiffRegion2.Dispose();
                ho_DarkRegionReserved2.Dispose();
                RemoveRegion(ho_ImagePart, ho_GrayImagePart, ho_RegionMoved, out ho_DiffRegion2,
                    out ho_DarkRegionReserved2, "rad(0)");
                ho_SelectedRegionsDIffNew2.Dispose();
                HOperatorSet.MoveRegion(ho_DiffRegion2, out ho_SelectedRegionsDIffNew2,
                    hv_Row1, hv_Column1);
                {
                    HObject ExpTmpOutVar_0;
                    HOperatorSet.MoveRegion(ho_DarkRegionReserved2, out ExpTmpOutVar_0, hv_Row1,
                        hv_Column1);
                    ho_DarkRegionReserved2.Dispose();
                    ho_DarkRegionReserved2 = ExpTmpOutVar_0;
                }
            }
        }
        //check the right
        ho_RegionMoved.Dispose();
        // For the right side the shifts run along columns: the outline moves 1 column left and the
        // border copy 17 more. Example: a shape over columns 50..250 gives 49..249 minus 32..232,
        // which leaves columns 233..249, a strip 17 columns wide.
        HOperatorSet.MoveRegion(ho_ChipShape, out ho_RegionMoved, 0, -1);
        ho_RegionMovedBorder.Dispose();
        HOperatorSet.MoveRegion(ho_RegionMoved, out ho_RegionMovedBorder, 0, -17);
        ho_RegionDiff.Dispose();
        HOperatorSet.Difference(ho_RegionMoved, ho_RegionMovedBorder, out ho_RegionDiff);
        {
            HObject ExpTmpOutVar_0;
            // The kernel is now 1 wide and 51 high, so only pixels in vertical runs of at least 51
            // rows survive.
            HOperatorSet.OpeningRectangle1(ho_RegionDiff, out ExpTmpOutVar_0, 1, 51);
            ho_RegionDiff.Dispose();
            ho_RegionDiff = ExpTmpOutVar_0;
        }
        HOperatorSet.AreaCenter(ho_RegionDiff, out hv_Area, out hv_Row, out hv_Column);
        if ((int)(new HTuple(hv_Area.TupleLess(5))) != 0)
        {
            hv_Row = 0;
            hv_Column = 0;
            ho_SelectedRegionsDIffNew3.Dispose();
            HOperatorSet.GenEmptyObj(out ho_SelectedRegionsDIffNew3);
            ho_DarkRegionReserved3.Dispose();
            HOperatorSet.GenEmptyObj(out ho_DarkRegionReserved3);
        }
        else
        {
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Connection(ho_RegionDiff, out ExpTmpOutVar_0);
                ho_RegionDiff.Dispose();
                ho_RegionDiff = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.SelectShapeStd(ho_RegionDiff, out ExpTmpOutVar_0, "max_area",
                    0);
                ho_RegionDiff.Dispose();
                ho_RegionDiff = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Union1(ho_RegionDiff, out ExpTmpOutVar_0);
                ho_RegionDiff.Dispose();
                ho_RegionDiff = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Intersection(ho_Image, ho_RegionDiff, out ExpTmpOutVar_0);
                ho_RegionDiff.Dispose();
                ho_RegionDiff = ExpTmpOutVar_0;
            }
            HOperatorSet.SmallestRectangle1(ho_RegionDiff, out hv_Row1, out hv_Column1,
                out hv_Row2, out hv_Column2);
            // The right and left strips are tested on width instead of height; a box under 5
            // columns skips the side.
            if ((int)(new HTuple((hv_Column2 - hv_Column1).TupleLess(5))) != 0)
            {
                hv_Row = 0;
                hv_Column = 0;
                ho_SelectedRegionsDIffNew3.Dispose();
                HOperatorSet.GenEmptyObj(out ho_SelectedRegionsDIffNew3);
                ho_DarkRegionReserved3.Dispose();
                HOperatorSet.GenEmptyObj(out ho_DarkRegionReserved3);
            }
            else
            {
                if ((int)(new HTuple((hv_Column2 - hv_Column1).TupleGreater(300))) != 0)
                {
                    // The width cap keeps the 300 columns that end at Column2, the right side of
                    // the strip.
                    hv_Column1 = hv_Column2 - 300;
                }
                ho_ImagePart.Dispose();
                HOperatorSet.CropPart(ho_Image, out ho_ImagePart, hv_Row1, hv_Column1, hv_Column2 - hv_Column1,
                    hv_Row2 - hv_Row1);
                ho_RegionMoved.Dispose();
                HOperatorSet.MoveRegion(ho_RegionDiff, out ho_RegionMoved, -hv_Row1, -hv_Column1);
                ho_GrayImagePart.Dispose();
                HOperatorSet.CropPart(ho_GrayImage, out ho_GrayImagePart, hv_Row1, hv_Column1, hv_Column2 - hv_Column1,
                    hv_Row2 - hv_Row1);
                ho_DiffRegion3.Dispose();
                ho_DarkRegionReserved3.Dispose();
                RemoveRegion(ho_ImagePart, ho_GrayImagePart, ho_RegionMoved, out ho_DiffRegion3,
                    out ho_DarkRegionReserved3, "rad(90)");
                ho_SelectedRegionsDIffNew3.Dispose();
                HOperatorSet.MoveRegion(ho_DiffRegion3, out ho_SelectedRegionsDIffNew3,
                    hv_Row1, hv_Column1);
                {
                    HObject ExpTmpOutVar_0;
                    HOperatorSet.MoveRegion(ho_DarkRegionReserved3, out ExpTmpOutVar_0, hv_Row1,
                        hv_Column1);
                    ho_DarkRegionReserved3.Dispose();
                    ho_DarkRegionReserved3 = ExpTmpOutVar_0;
                }
            }
        }
        //check the left
        ho_RegionMoved.Dispose();
        // The left check shifts 1 column right and then 17 more, giving a band 17 columns wide
        // just inside the left edge.
        HOperatorSet.MoveRegion(ho_ChipShape, out ho_RegionMoved, 0, 1);
        ho_RegionMovedBorder.Dispose();
        HOperatorSet.MoveRegion(ho_RegionMoved, out ho_RegionMovedBorder, 0, 17);
        ho_RegionDiff.Dispose();
        HOperatorSet.Difference(ho_RegionMoved, ho_RegionMovedBorder, out ho_RegionDiff);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.OpeningRectangle1(ho_RegionDiff, out ExpTmpOutVar_0, 1, 51);
            ho_RegionDiff.Dispose();
            ho_RegionDiff = ExpTmpOutVar_0;
        }
        HOperatorSet.AreaCenter(ho_RegionDiff, out hv_Area, out hv_Row, out hv_Column);
        if ((int)(new HTuple(hv_Area.TupleLess(5))) != 0)
        {
            hv_Row = 0;
            hv_Column = 0;
            ho_SelectedRegionsDIffNew4.Dispose();
            HOperatorSet.GenEmptyObj(out ho_SelectedRegionsDIffNew4);
            ho_DarkRegionReserved4.Dispose();
            HOperatorSet.GenEmptyObj(out ho_DarkRegionReserved4);
        }
        else
        {
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Connection(ho_RegionDiff, out ExpTmpOutVar_0);
                ho_RegionDiff.Dispose();
                ho_RegionDiff = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.SelectShapeStd(ho_RegionDiff, out ExpTmpOutVar_0, "max_area",
                    0);
                ho_RegionDiff.Dispose();
                ho_RegionDiff = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Union1(ho_RegionDiff, out ExpTmpOutVar_0);
                ho_RegionDiff.Dispose();
                ho_RegionDiff = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Intersection(ho_Image, ho_RegionDiff, out ExpTmpOutVar_0);
                ho_RegionDiff.Dispose();
                ho_RegionDiff = ExpTmpOutVar_0;
            }
            HOperatorSet.SmallestRectangle1(ho_RegionDiff, out hv_Row1, out hv_Column1,
                out hv_Row2, out hv_Column2);
            if ((int)(new HTuple((hv_Column2 - hv_Column1).TupleLess(5))) != 0)
            {
                hv_Row = 0;
                hv_Column = 0;
                ho_SelectedRegionsDIffNew4.Dispose();
                HOperatorSet.GenEmptyObj(out ho_SelectedRegionsDIffNew4);
                ho_DarkRegionReserved4.Dispose();
                HOperatorSet.GenEmptyObj(out ho_DarkRegionReserved4);
            }
            else
            {
                if ((int)(new HTuple((hv_Column2 - hv_Column1).TupleGreater(300))) != 0)
                {
                    // As for the right side, the cap keeps the 300 columns that end at Column2.
                    hv_Column1 = hv_Column2 - 300;
                }
                ho_ImagePart.Dispose();
                HOperatorSet.CropPart(ho_Image, out ho_ImagePart, hv_Row1, hv_Column1, hv_Column2 - hv_Column1,
                    hv_Row2 - hv_Row1);
                ho_RegionMoved.Dispose();
                HOperatorSet.MoveRegion(ho_RegionDiff, out ho_RegionMoved, -hv_Row1, -hv_Column1);
                ho_GrayImagePart.Dispose();
                HOperatorSet.CropPart(ho_GrayImage, out ho_GrayImagePart, hv_Row1, hv_Column1, hv_Column2 - hv_Column1,
                    hv_Row2 - hv_Row1);
                ho_DiffRegion4.Dispose();
                ho_DarkRegionReserved4.Dispose();
                // Like the right strip, the left strip is passed "rad(90)".
                RemoveRegion(ho_ImagePart, ho_GrayImagePart, ho_RegionMoved, out ho_DiffRegion4,
                    out ho_DarkRegionReserved4, "rad(90)");
                ho_SelectedRegionsDIffNew4.Dispose();
                HOperatorSet.MoveRegion(ho_DiffRegion4, out ho_SelectedRegionsDIffNew4,
                    hv_Row1, hv_Column1);
                {
                    HObject ExpTmpOutVar_0;
                    HOperatorSet.MoveRegion(ho_DarkRegionReserved4, out ExpTmpOutVar_0, hv_Row1,
                        hv_Column1);
                    ho_DarkRegionReserved4.Dispose();
                    ho_DarkRegionReserved4 = ExpTmpOutVar_0;
                }
            }
        }
        //merge four defect region
        ho_DiffRect.Dispose();
        // DiffRect is reset to empty and then grown with each side's defect region. A skipped side
        // adds an empty region and leaves the accumulated result unchanged.
        HOperatorSet.GenEmptyObj(out ho_DiffRect);
        {
            HObject ExpTmpOutVar_0;
            // Union is order-independent, so adding side 4 before side 3 gives the same region as
            // any other order.
            HOperatorSet.Union2(ho_DiffRect, ho_SelectedRegionsDIffNew1, out ExpTmpOutVar_0);
            ho_DiffRect.Dispose();
            ho_DiffRect = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_DiffRect, ho_SelectedRegionsDIffNew2, out ExpTmpOutVar_0);
            ho_DiffRect.Dispose();
            ho_DiffRect = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_DiffRect, ho_SelectedRegionsDIffNew4, out ExpTmpOutVar_0);
            ho_DiffRect.Dispose();
            ho_DiffRect = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_DiffRect, ho_SelectedRegionsDIffNew3, out ExpTmpOutVar_0);
            ho_DiffRect.Dispose();
            ho_DiffRect = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            // Union1 reduces the accumulated result to a single region object.
            HOperatorSet.Union1(ho_DiffRect, out ExpTmpOutVar_0);
            ho_DiffRect.Dispose();
            ho_DiffRect = ExpTmpOutVar_0;
        }
        //find the bright chip body
        ho_LightRegion.Dispose();
        // Gray values from 240 to 255 in GrayImage form the bright candidate area.
        HOperatorSet.Threshold(ho_GrayImage, out ho_LightRegion, 240, 255);
        ho_LightRegionChip.Dispose();
        // Intersecting with RegionV keeps the bright search inside the chip outline.
        HOperatorSet.Intersection(ho_LightRegion, ho_RegionV, out ho_LightRegionChip);
        ho_RegionOpening.Dispose();
        // The first opening keeps only pixels that a rectangle 2 wide and 10 high can cover while
        // lying fully inside the region. The 30 by 10 closing then bridges small gaps. The final
        // 10 by 50 opening keeps only parts at least 10 columns wide and 50 rows tall.
        HOperatorSet.OpeningRectangle1(ho_LightRegionChip, out ho_RegionOpening, 2,
            10);
        ho_RegionClosing.Dispose();
        HOperatorSet.ClosingRectangle1(ho_RegionOpening, out ho_RegionClosing, 30, 10);
        ho_RegionChipLight.Dispose();
        HOperatorSet.OpeningRectangle1(ho_RegionClosing, out ho_RegionChipLight, 10, 50);
        ho_ConnectedRegions.Dispose();
        // Only the top and bottom dark regions are filtered here. The right and left ones go into
        // RegionChip unchanged.
        HOperatorSet.Connection(ho_DarkRegionReserved1, out ho_ConnectedRegions);
        ho_SelectedRegions.Dispose();
        // With "overlaps_abs" and bounds of 0 and 0, only components whose overlap with
        // RegionChipLight is exactly zero pixels are selected. Any dark piece touching the bright
        // body is discarded.
        HOperatorSet.SelectShapeProto(ho_ConnectedRegions, ho_RegionChipLight, out ho_SelectedRegions,
            "overlaps_abs", 0, 0);
        ho_DarkRegionReserved1.Dispose();
        // The surviving pieces are merged into one region, which replaces the unfiltered top
        // result.
        HOperatorSet.Union1(ho_SelectedRegions, out ho_DarkRegionReserved1);
        ho_ConnectedRegions.Dispose();
        HOperatorSet.Connection(ho_DarkRegionReserved2, out ho_ConnectedRegions);
        ho_SelectedRegions.Dispose();
        HOperatorSet.SelectShapeProto(ho_ConnectedRegions, ho_RegionChipLight, out ho_SelectedRegions,
            "overlaps_abs", 0, 0);
        ho_DarkRegionReserved2.Dispose();
        HOperatorSet.Union1(ho_SelectedRegions, out ho_DarkRegionReserved2);
        ho_RegionChip.Dispose();
        // RegionChip is built the same way as DiffRect, starting from empty and adding the four
        // dark regions of the sides.
        HOperatorSet.GenEmptyObj(out ho_RegionChip);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionChip, ho_DarkRegionReserved1, out ExpTmpOutVar_0);
            ho_RegionChip.Dispose();
            ho_RegionChip = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionChip, ho_DarkRegionReserved2, out ExpTmpOutVar_0);
            ho_RegionChip.Dispose();
            ho_RegionChip = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            // As with DiffRect, adding side 4 before side 3 does not change the union.
            HOperatorSet.Union2(ho_RegionChip, ho_DarkRegionReserved4, out ExpTmpOutVar_0);
            ho_RegionChip.Dispose();
            ho_RegionChip = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union2(ho_RegionChip, ho_DarkRegionReserved3, out ExpTmpOutVar_0);
            ho_RegionChip.Dispose();
            ho_RegionChip = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union1(ho_RegionChip, out ExpTmpOutVar_0);
            ho_RegionChip.Dispose();
            ho_RegionChip = ExpTmpOutVar_0;
        }
        // RegionV is emptied only when hv_Row and hv_Column are both 0. These hold the values from
        // the last strip processed, the one under "check the left", and no earlier strip. That
        // strip sets them to 0 when it is skipped (area under 5, or box span under 5). They can
        // also be 0 when AreaCenter itself returns a centroid at the image origin.
        if ((int)((new HTuple(hv_Row.TupleEqual(0))).TupleAnd(new HTuple(hv_Column.TupleEqual(
            0)))) != 0)
        {
            ho_RegionV.Dispose();
            HOperatorSet.GenEmptyObj(out ho_RegionV);
        }
        // Only local temporaries are released here. ho_DiffRect, ho_RegionChip and ho_RegionV are
        // outputs and stay alive for the caller to dispose.
        ho_RegionMoved.Dispose();
        ho_RegionMovedBorder.Dispose();
        ho_RegionDiff.Dispose();
        ho_SelectedRegionsDIffNew1.Dispose();
        ho_DarkRegionReserved1.Dispose();
        ho_ImagePart.Dispose();
        ho_GrayImagePart.Dispose();
        ho_DiffRegion1.Dispose();
        ho_SelectedRegionsDIffNew2.Dispose();
        ho_DarkRegionReserved2.Dispose();
        ho_DiffRegion2.Dispose();
        ho_SelectedRegionsDIffNew3.Dispose();
        ho_DarkRegionReserved3.Dispose();
        ho_DiffRegion3.Dispose();
        ho_SelectedRegionsDIffNew4.Dispose();
        ho_DarkRegionReserved4.Dispose();
        ho_DiffRegion4.Dispose();
        ho_LightRegion.Dispose();
        ho_LightRegionChip.Dispose();
        ho_RegionOpening.Dispose();
        ho_RegionClosing.Dispose();
        ho_RegionChipLight.Dispose();
        ho_ConnectedRegions.Dispose();
        ho_SelectedRegions.Dispose();
    }
}

using HalconDotNet;

public partial class HDevelopExport
{
    /// <summary>
    /// Expects RegionV and GrayImage to share one coordinate frame, since the region is clipped
    /// with rows taken from the image strip. YinLeftRow, YinRightRow and ShanCu come from a strip
    /// cropped at Row1_Chip, so those rows are relative to the strip; strip columns equal image
    /// columns because the crop starts at column 0. On either early return only RegionVOut is
    /// replaced; every other output keeps its initial empty value or whatever was assigned before
    /// that return.
    /// </summary>
    public void GetChipShapeParam(HObject ho_RegionV, HObject ho_GrayImage,
        out HObject ho_RegionVOut, out HObject ho_ObjectSelected, out HObject ho_RegionLeft,
        out HObject ho_RegionRight, out HObject ho_RegionUp, out HObject ho_RegionDown,
        HTuple hv_PianUp, out HTuple hv_YinLeftColumn, out HTuple hv_YinRightColumn,
        out HTuple hv_ShanCu, out HTuple hv_YinLeftRow, out HTuple hv_YinRightRow,
        out HTuple hv_Angle1, out HTuple hv_AngleWei, out HTuple hv_RowUpLeft,
        out HTuple hv_ColUpLeft, out HTuple hv_RowUpRight, out HTuple hv_ColUpRight,
        out HTuple hv_RowDownLeft, out HTuple hv_ColDownLeft, out HTuple hv_RowDownRight,
        out HTuple hv_ColDownRight, out HTuple hv_Angle2, out HTuple hv_RowLeftUp,
        out HTuple hv_ColLeftUp, out HTuple hv_RowLeftDown, out HTuple hv_ColLeftDown,
        out HTuple hv_Angle3, out HTuple hv_RowRightUp, out HTuple hv_ColRightUp,
        out HTuple hv_RowRightDown, out HTuple hv_ColRightDown, out HTuple hv_Angle4)
    {



        // Local iconic variables 

        HObject ho_RegionDilation, ho_RegionMoved, ho_RegionMovedOffset;
        // ho_RegionDifference is reused: first as the shifted band, then as the strip domain minus
        // that band, and then as the connected parts left after each edge line is cut out of the
        // image.
        HObject ho_RegionDifference, ho_ImageCrop, ho_RegionClip;
        HObject ho_RegionErosion, ho_ImageReduced, ho_ImageMean;
        HObject ho_ImageSub, ho_RegionThreshold, ho_ImageOpening;
        HObject ho_Skeleton, ho_SkeletonMoved, ho_RegionOpening;
        HObject ho_ConnectedRegions, ho_SelectedRegions;
        HObject ho_EdgeAmplitude, ho_EdgeRegion;
        HObject ho_RegionPart1, ho_RegionPart2;
        HObject ho_SortedRegions, ho_RegionRectangle;
        HObject ho_RegionDownSelected, ho_RegionLeftSelected;
        HObject ho_RegionClipDilation, ho_RegionRightSelected;

        // Local control variables 

        HTuple hv_Row1_Chip, hv_Column1_Chip, hv_Row2_Chip, hv_Column2_Chip;
        // hv_Row and hv_Column are overwritten by many AreaCenter calls; in the four squareness
        // blocks they hold the edge blob centre relative to the cropped window, so they are always
        // added to Row1_Chip and Column1_Chip before use.
        HTuple hv_Area, hv_Row, hv_Column;
        HTuple hv_GrayMin, hv_GrayMax, hv_GrayRange;
        // The Shan box first bounds the thresholded line and is then overwritten with the bounds
        // of its skeleton.
        HTuple hv_Row1_Shan, hv_Column1_Shan, hv_Row2_Shan, hv_Column2_Shan;
        // Direction of one bent-line segment; it is recomputed for every segment of every edge.
        HTuple hv_Angle_short = new HTuple();
        HTuple hv_CountRegion = new HTuple();
        // Set to 1 further down; its value picks which branch each of the four edge blocks takes.
        HTuple hv_CheckSquareness;

        // Initialize local and output iconic variables 
        HOperatorSet.GenEmptyObj(out ho_RegionVOut);
        HOperatorSet.GenEmptyObj(out ho_ObjectSelected);
        HOperatorSet.GenEmptyObj(out ho_RegionLeft);
        HOperatorSet.GenEmptyObj(out ho_RegionRight);
        HOperatorSet.GenEmptyObj(out ho_RegionUp);
        HOperatorSet.GenEmptyObj(out ho_RegionDown);
        // Each local also starts as an empty object, so the blanket Dispose lists before every
        // return are valid however far the method got.
        HOperatorSet.GenEmptyObj(out ho_RegionDilation);
        HOperatorSet.GenEmptyObj(out ho_RegionMoved);
        HOperatorSet.GenEmptyObj(out ho_RegionMovedOffset);
        HOperatorSet.GenEmptyObj(out ho_RegionDifference);
        HOperatorSet.GenEmptyObj(out ho_ImageCrop);
        HOperatorSet.GenEmptyObj(out ho_RegionClip);
        HOperatorSet.GenEmptyObj(out ho_RegionErosion);
        HOperatorSet.GenEmptyObj(out ho_ImageReduced);
        HOperatorSet.GenEmptyObj(out ho_ImageMean);
        HOperatorSet.GenEmptyObj(out ho_ImageSub);
        HOperatorSet.GenEmptyObj(out ho_RegionThreshold);
        HOperatorSet.GenEmptyObj(out ho_ImageOpening);
        HOperatorSet.GenEmptyObj(out ho_Skeleton);
        HOperatorSet.GenEmptyObj(out ho_SkeletonMoved);
        HOperatorSet.GenEmptyObj(out ho_RegionOpening);
        HOperatorSet.GenEmptyObj(out ho_ConnectedRegions);
        HOperatorSet.GenEmptyObj(out ho_SelectedRegions);
        HOperatorSet.GenEmptyObj(out ho_EdgeAmplitude);
        HOperatorSet.GenEmptyObj(out ho_EdgeRegion);
        HOperatorSet.GenEmptyObj(out ho_RegionPart1);
        HOperatorSet.GenEmptyObj(out ho_RegionPart2);
        HOperatorSet.GenEmptyObj(out ho_SortedRegions);
        HOperatorSet.GenEmptyObj(out ho_RegionRectangle);
        HOperatorSet.GenEmptyObj(out ho_RegionDownSelected);
        HOperatorSet.GenEmptyObj(out ho_RegionLeftSelected);
        HOperatorSet.GenEmptyObj(out ho_RegionClipDilation);
        HOperatorSet.GenEmptyObj(out ho_RegionRightSelected);
        // Output tuples start empty; any that are not assigned before an early return stay empty.
        hv_YinLeftColumn = new HTuple();
        hv_YinRightColumn = new HTuple();
        hv_ShanCu = new HTuple();
        hv_YinLeftRow = new HTuple();
        hv_YinRightRow = new HTuple();
        hv_Angle1 = new HTuple();
        hv_AngleWei = new HTuple();
        hv_RowUpLeft = new HTuple();
        hv_ColUpLeft = new HTuple();
        hv_RowUpRight = new HTuple();
        hv_ColUpRight = new HTuple();
        hv_RowDownLeft = new HTuple();
        hv_ColDownLeft = new HTuple();
        hv_RowDownRight = new HTuple();
        hv_ColDownRight = new HTuple();
        hv_Angle2 = new HTuple();
        hv_RowLeftUp = new HTuple();
        hv_ColLeftUp = new HTuple();
        hv_RowLeftDown = new HTuple();
        hv_ColLeftDown = new HTuple();
        hv_Angle3 = new HTuple();
        hv_RowRightUp = new HTuple();
        hv_ColRightUp = new HTuple();
        hv_RowRightDown = new HTuple();
        hv_ColRightDown = new HTuple();
        hv_Angle4 = new HTuple();

        // Disposing before an operator releases the native object the variable still holds,
        // because every operator writes a new object into its out parameter. CopyObj(1, -1) copies
        // all objects of RegionV, so later steps can replace RegionVOut without touching the
        // caller's input.
        ho_RegionVOut.Dispose();
        ho_RegionVOut = ho_RegionV.CopyObj(1, -1);


        ho_RegionDilation.Dispose();
        // A 501-column, 1-row element widens the region by 250 columns on each side while keeping
        // its height, so the band derived from it reaches beyond the region's left and right ends.
        HOperatorSet.DilationRectangle1(ho_RegionVOut, out ho_RegionDilation, 501, 1);
        ho_RegionMoved.Dispose();
        // Shifts the widened region by PianUp + 2287 rows; for example, PianUp = 13 moves it 2300
        // rows down.
        HOperatorSet.MoveRegion(ho_RegionDilation, out ho_RegionMoved, hv_PianUp + 2287,
            0);
        ho_RegionMovedOffset.Dispose();
        // A second copy is moved 50 rows further down, for use as the subtrahend.
        HOperatorSet.MoveRegion(ho_RegionMoved, out ho_RegionMovedOffset, 50, 0);
        ho_RegionDifference.Dispose();
        // Keeps the pixels of RegionMoved whose pixel 50 rows above lies outside it. This leaves a
        // strip up to 50 rows tall along the top of the shifted region in each column.
        HOperatorSet.Difference(ho_RegionMoved, ho_RegionMovedOffset, out ho_RegionDifference
            );
        {
            // The result goes into a temporary because the operator still reads the old object;
            // only after the call is the old object disposed and the variable rebound. The same
            // pattern recurs throughout.
            HObject ExpTmpOutVar_0;
            // An opening with a 101-column element removes every row run shorter than 101 columns,
            // so narrow slivers of the band are dropped.
            HOperatorSet.OpeningRectangle1(ho_RegionDifference, out ExpTmpOutVar_0,
                101, 1);
            ho_RegionDifference.Dispose();
            ho_RegionDifference = ExpTmpOutVar_0;
        }
        // Row1_Chip and Row2_Chip of this band fix which image rows are analysed next; the column
        // values are replaced later.
        HOperatorSet.SmallestRectangle1(ho_RegionDifference, out hv_Row1_Chip,
            out hv_Column1_Chip, out hv_Row2_Chip, out hv_Column2_Chip);
        HOperatorSet.AreaCenter(ho_RegionDifference, out hv_Area, out hv_Row,
            out hv_Column);
        // A band of fewer than 5 pixels gives nothing to measure. RegionVOut becomes an empty
        // region, every local is released, and all other outputs are still empty when the method
        // returns.
        if ((int)(new HTuple(hv_Area.TupleLess(5))) != 0)
        {
            ho_RegionVOut.Dispose();
            HOperatorSet.GenEmptyRegion(out ho_RegionVOut);
            ho_RegionDilation.Dispose();
            ho_RegionMoved.Dispose();
            ho_RegionMovedOffset.Dispose();
            ho_RegionDifference.Dispose();
            ho_ImageCrop.Dispose();
            ho_RegionClip.Dispose();
            ho_RegionErosion.Dispose();
            ho_ImageReduced.Dispose();
            ho_ImageMean.Dispose();
            ho_ImageSub.Dispose();
            ho_RegionThreshold.Dispose();
            ho_ImageOpening.Dispose();
            ho_Skeleton.Dispose();
            ho_SkeletonMoved.Dispose();
            ho_RegionOpening.Dispose();
            ho_ConnectedRegions.Dispose();
            ho_SelectedRegions.Dispose();
            ho_EdgeAmplitude.Dispose();
            ho_EdgeRegion.Dispose();
            ho_RegionPart1.Dispose();
            ho_RegionPart2.Dispose();
            ho_SortedRegions.Dispose();
            ho_RegionRectangle.Dispose();
            ho_RegionDownSelected.Dispose();
            ho_RegionLeftSelected.Dispose();
            ho_RegionClipDilation.Dispose();
            ho_RegionRightSelected.Dispose();

            return;
        }
        //
        //设置ROI
        ho_ImageCrop.Dispose();
        // Cuts Row2_Chip − Row1_Chip rows from Row1_Chip, 5120 columns wide from column 0. For
        // example, rows 1000 and 1049 yield 49 rows, 1000 to 1048. Strip rows are image rows minus
        // Row1_Chip.
        HOperatorSet.CropPart(ho_GrayImage, out ho_ImageCrop, hv_Row1_Chip, 0, 5120,
            hv_Row2_Chip - hv_Row1_Chip);
        ho_RegionClip.Dispose();
        // The region is clipped to the same rows and moved up by Row1_Chip so it lines up with the
        // cropped strip.
        HOperatorSet.ClipRegion(ho_RegionVOut, out ho_RegionClip, hv_Row1_Chip, 0,
            hv_Row2_Chip, 5120);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.MoveRegion(ho_RegionClip, out ExpTmpOutVar_0, -hv_Row1_Chip,
                0);
            ho_RegionClip.Dispose();
            ho_RegionClip = ExpTmpOutVar_0;
        }
        ho_RegionErosion.Dispose();
        // Erosion by a 121-column element trims 60 columns from both ends of each row run.
        // Subtracting it keeps only those 60-column rims at the run ends, and a run shorter than
        // 121 columns is kept whole.
        HOperatorSet.ErosionRectangle1(ho_RegionClip, out ho_RegionErosion, 121,
            1);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Difference(ho_RegionClip, ho_RegionErosion, out ExpTmpOutVar_0);
            ho_RegionErosion.Dispose();
            ho_RegionErosion = ExpTmpOutVar_0;
        }
        ho_ImageReduced.Dispose();
        // With only the rims in the domain, the filtering below sees only gray values near the
        // region's side borders.
        HOperatorSet.ReduceDomain(ho_ImageCrop, ho_RegionErosion, out ho_ImageReduced
            );
        ho_ImageMean.Dispose();
        // A gray opening with a 1-row, 15-column mask flattens bright details narrower than 15
        // columns. Subtracting it from the reduced image (factor 1, offset 0) leaves exactly those
        // details.
        HOperatorSet.GrayOpeningRect(ho_ImageReduced, out ho_ImageMean, 1, 15);
        ho_ImageSub.Dispose();
        HOperatorSet.SubImage(ho_ImageReduced, ho_ImageMean, out ho_ImageSub,
            1, 0);
        ho_RegionThreshold.Dispose();
        // Pixels at least 60 gray levels above the opened background become candidates.
        HOperatorSet.Threshold(ho_ImageSub, out ho_RegionThreshold, 60, 255);
        {
            HObject ExpTmpOutVar_0;
            // Closing with a 1-column, 7-row element joins candidates split by vertical gaps
            // shorter than 7 rows.
            HOperatorSet.ClosingRectangle1(ho_RegionThreshold, out ExpTmpOutVar_0, 1,
                7);
            ho_RegionThreshold.Dispose();
            ho_RegionThreshold = ExpTmpOutVar_0;
        }
        //判断银的情况
        ho_RegionClip.Dispose();
        // The left blob is searched only in strip rows 0–1000 and columns 0–500.
        HOperatorSet.ClipRegion(ho_RegionThreshold, out ho_RegionClip, 0, 0,
            1000, 500);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Connection(ho_RegionClip, out ExpTmpOutVar_0);
            ho_RegionClip.Dispose();
            ho_RegionClip = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            // Keeps the largest connected part. Union1 then makes the result a single region, so
            // AreaCenter returns one area and one centre.
            HOperatorSet.SelectShapeStd(ho_RegionClip, out ExpTmpOutVar_0,
                "max_area", 0);
            ho_RegionClip.Dispose();
            ho_RegionClip = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union1(ho_RegionClip, out ExpTmpOutVar_0);
            ho_RegionClip.Dispose();
            ho_RegionClip = ExpTmpOutVar_0;
        }
        // The centre column of the left blob, moved 2 columns left, becomes YinLeftColumn; for
        // example, 212.4 gives 210.4. Area and Row from this call are overwritten later.
        HOperatorSet.AreaCenter(ho_RegionClip, out hv_Area, out hv_Row, out hv_YinLeftColumn);
        hv_YinLeftColumn = hv_YinLeftColumn - 2;
        ho_RegionClip.Dispose();
        // Same search at the right end, in columns 4700–5200. Here the centre column is moved 2
        // columns right, so 4980.0 becomes 4982.0.
        HOperatorSet.ClipRegion(ho_RegionThreshold, out ho_RegionClip, 0, 4700,
            1000, 5200);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Connection(ho_RegionClip, out ExpTmpOutVar_0);
            ho_RegionClip.Dispose();
            ho_RegionClip = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.SelectShapeStd(ho_RegionClip, out ExpTmpOutVar_0,
                "max_area", 0);
            ho_RegionClip.Dispose();
            ho_RegionClip = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union1(ho_RegionClip, out ExpTmpOutVar_0);
            ho_RegionClip.Dispose();
            ho_RegionClip = ExpTmpOutVar_0;
        }
        HOperatorSet.AreaCenter(ho_RegionClip, out hv_Area, out hv_Row, out hv_YinRightColumn);
        hv_YinRightColumn = hv_YinRightColumn + 2;
        //
        //判断银的之间的版面杂色的情况
        ho_RegionMoved.Dispose();
        // The band from the first step, moved into strip coordinates, marks where the thin line is
        // searched.
        HOperatorSet.MoveRegion(ho_RegionDifference, out ho_RegionMoved, -hv_Row1_Chip,
            0);
        // With 10 percent, MinMaxGray ignores the darkest and brightest tenth of the band's
        // pixels, so GrayMin is a low gray level inside the band that is not set by a few
        // outliers.
        HOperatorSet.MinMaxGray(ho_RegionMoved, ho_ImageCrop, 10, out hv_GrayMin,
            out hv_GrayMax, out hv_GrayRange);
        ho_RegionDifference.Dispose();
        // Using an image as a region means its domain, so this is the whole strip minus the band.
        HOperatorSet.Difference(ho_ImageCrop, ho_RegionMoved, out ho_RegionDifference);
        // Writes GrayMin into ImageCrop in place over everything outside the band, so the openings
        // below see a flat surround at the band's low gray level.
        HOperatorSet.OverpaintRegion(ho_ImageCrop, ho_RegionDifference, hv_GrayMin, "fill");
        ho_ImageMean.Dispose();
        // The 1-row, 31-column opening removes bright details narrower than 31 columns. The
        // 21-row, 1-column opening then also removes those thinner than 21 rows. Their difference
        // keeps bright structures under 21 rows thick and at least 31 columns long.
        HOperatorSet.GrayOpeningRect(ho_ImageCrop, out ho_ImageMean, 1, 31);
        ho_ImageOpening.Dispose();
        HOperatorSet.GrayOpeningRect(ho_ImageMean, out ho_ImageOpening,
            21, 1);
        ho_ImageSub.Dispose();
        HOperatorSet.SubImage(ho_ImageMean, ho_ImageOpening, out ho_ImageSub,
            1, 0);
        ho_RegionThreshold.Dispose();
        // Keeps pixels at least 50 gray levels above the vertically opened image.
        HOperatorSet.Threshold(ho_ImageSub, out ho_RegionThreshold, 50, 255);
        {
            HObject ExpTmpOutVar_0;
            // Closing, then opening, with a 31-column element first bridges horizontal gaps
            // shorter than 31 columns and then drops row runs shorter than 31 columns. The largest
            // joined part is then taken as the line.
            HOperatorSet.ClosingRectangle1(ho_RegionThreshold, out ExpTmpOutVar_0, 31,
                1);
            ho_RegionThreshold.Dispose();
            ho_RegionThreshold = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.OpeningRectangle1(ho_RegionThreshold, out ExpTmpOutVar_0, 31,
                1);
            ho_RegionThreshold.Dispose();
            ho_RegionThreshold = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Connection(ho_RegionThreshold, out ExpTmpOutVar_0);
            ho_RegionThreshold.Dispose();
            ho_RegionThreshold = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.SelectShapeStd(ho_RegionThreshold, out ExpTmpOutVar_0, "max_area",
                0);
            ho_RegionThreshold.Dispose();
            ho_RegionThreshold = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union1(ho_RegionThreshold, out ExpTmpOutVar_0);
            ho_RegionThreshold.Dispose();
            ho_RegionThreshold = ExpTmpOutVar_0;
        }
        // Only Area is used from this call; the row and column it returns are overwritten by the
        // bounding box on the next line.
        HOperatorSet.AreaCenter(ho_RegionThreshold, out hv_Area, out hv_Row1_Shan,
            out hv_Column1_Shan);
        HOperatorSet.SmallestRectangle1(ho_RegionThreshold, out hv_Row1_Shan,
            out hv_Column1_Shan, out hv_Row2_Shan, out hv_Column2_Shan);
        // A line spanning fewer than 100 columns counts as not found. RegionVOut is emptied and
        // the method returns, while YinLeftColumn and YinRightColumn keep the values set above.
        if ((int)(new HTuple(((hv_Column2_Shan - hv_Column1_Shan)).TupleLess(100))) != 0)
        {
            ho_RegionVOut.Dispose();
            HOperatorSet.GenEmptyRegion(out ho_RegionVOut);
            ho_RegionDilation.Dispose();
            ho_RegionMoved.Dispose();
            ho_RegionMovedOffset.Dispose();
            ho_RegionDifference.Dispose();
            ho_ImageCrop.Dispose();
            ho_RegionClip.Dispose();
            ho_RegionErosion.Dispose();
            ho_ImageReduced.Dispose();
            ho_ImageMean.Dispose();
            ho_ImageSub.Dispose();
            ho_RegionThreshold.Dispose();
            ho_ImageOpening.Dispose();
            ho_Skeleton.Dispose();
            ho_SkeletonMoved.Dispose();
            ho_RegionOpening.Dispose();
            ho_ConnectedRegions.Dispose();
            ho_SelectedRegions.Dispose();
            ho_EdgeAmplitude.Dispose();
            ho_EdgeRegion.Dispose();
            ho_RegionPart1.Dispose();
            ho_RegionPart2.Dispose();
            ho_SortedRegions.Dispose();
            ho_RegionRectangle.Dispose();
            ho_RegionDownSelected.Dispose();
            ho_RegionLeftSelected.Dispose();
            ho_RegionClipDilation.Dispose();
            ho_RegionRightSelected.Dispose();

            return;
        }
        // ShanCu is the line's area divided by its column span, which is its mean thickness in
        // rows. The 1.0 factor forces floating division; for example, area 4500 over a span of
        // 1800 gives 2.5.
        hv_ShanCu = (1.0 * hv_Area) / (hv_Column2_Shan - hv_Column1_Shan);
        ho_Skeleton.Dispose();
        // The skeleton thins the line to one pixel, so cutting a single column through it yields
        // about one pixel and hence one row value.
        HOperatorSet.Skeleton(ho_RegionThreshold, out ho_Skeleton);
        HOperatorSet.SmallestRectangle1(ho_Skeleton, out hv_Row1_Shan, out hv_Column1_Shan,
            out hv_Row2_Shan, out hv_Column2_Shan);
        // Only a skeleton spanning more than 1000 columns is sampled; otherwise fixed values are
        // returned.
        if ((int)(new HTuple(((hv_Column2_Shan - hv_Column1_Shan)).TupleGreater(1000))) != 0)
        {
            ho_RegionClip.Dispose();
            // The clip uses the same start and end column, Column1_Shan + 10, so it samples the
            // skeleton 10 columns in from its left end. Its centre row becomes YinLeftRow in strip
            // rows, and its column goes to hv_Column.
            HOperatorSet.ClipRegion(ho_Skeleton, out ho_RegionClip, hv_Row1_Shan,
                hv_Column1_Shan + 10, hv_Row2_Shan, hv_Column1_Shan + 10);
            HOperatorSet.AreaCenter(ho_RegionClip, out hv_Area, out hv_YinLeftRow,
                out hv_Column);
            ho_RegionClip.Dispose();
            // Same sample 10 columns in from the right end. Its column lands in Column2_Chip,
            // which here serves only as the second x value for AngleLx.
            HOperatorSet.ClipRegion(ho_Skeleton, out ho_RegionClip, hv_Row1_Shan,
                hv_Column2_Shan - 10, hv_Row2_Shan, hv_Column2_Shan - 10);
            HOperatorSet.AreaCenter(ho_RegionClip, out hv_Area, out hv_YinRightRow,
                out hv_Column2_Chip);
            // AngleLx returns, in radians, the angle of the line from the left sample to the right
            // sample against the horizontal. TupleDeg converts it to degrees for AngleWei. Angle1
            // is reassigned from the top edge below, so only AngleWei carries this result out.
            HOperatorSet.AngleLx(hv_YinLeftRow, hv_Column, hv_YinRightRow, hv_Column2_Chip,
                out hv_Angle1);
            HOperatorSet.TupleDeg(hv_Angle1, out hv_AngleWei);
            ho_SkeletonMoved.Dispose();
            HOperatorSet.MoveRegion(ho_Skeleton, out ho_SkeletonMoved, hv_Row1_Chip,
                hv_Column1_Chip);
        }
        else
        {
            // Fixed results for a short skeleton: rows 0 and 5000, and an AngleWei of 1000, which
            // lies outside the −180 to 180 degree range that TupleDeg of AngleLx can produce.
            hv_YinLeftRow = 0;
            hv_YinRightRow = 5000;
            hv_AngleWei = 1000;
        }
        //
        ho_RegionMoved.Dispose();
        // Shifting RegionVOut down one row and subtracting the copy leaves each pixel whose upper
        // neighbour is outside the region. The result is the top boundary, one pixel thick.
        HOperatorSet.MoveRegion(ho_RegionVOut, out ho_RegionMoved, 1, 0);
        ho_RegionUp.Dispose();
        HOperatorSet.Difference(ho_RegionVOut, ho_RegionMoved, out ho_RegionUp);
        ho_RegionDilation.Dispose();
        // Stretching each boundary pixel to 11 rows gives a slightly tilted edge long runs within
        // single rows, so it survives the 51-column opening. Boundary pieces shorter than 51
        // columns, such as short vertical steps, are removed.
        HOperatorSet.DilationRectangle1(ho_RegionUp, out ho_RegionDilation, 1, 11);
        ho_RegionOpening.Dispose();
        HOperatorSet.OpeningRectangle1(ho_RegionDilation, out ho_RegionOpening, 51,
            1);
        ho_ConnectedRegions.Dispose();
        HOperatorSet.Connection(ho_RegionOpening, out ho_ConnectedRegions);
        // One bounding box per part gives each part's column span. SelectShape keeps the parts
        // whose width lies from the largest span minus 1 to plus 1, so the longest edge piece is
        // chosen, and Union1 merges any ties.
        HOperatorSet.SmallestRectangle1(ho_ConnectedRegions, out hv_Row1_Chip, out hv_Column1_Chip,
            out hv_Row2_Chip, out hv_Column2_Chip);
        ho_SelectedRegions.Dispose();
        HOperatorSet.SelectShape(ho_ConnectedRegions, out ho_SelectedRegions, "width",
            "and", ((hv_Column2_Chip - hv_Column1_Chip)).TupleMax() - 1, ((hv_Column2_Chip - hv_Column1_Chip)).TupleMax() + 1);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union1(ho_SelectedRegions, out ExpTmpOutVar_0);
            ho_SelectedRegions.Dispose();
            ho_SelectedRegions = ExpTmpOutVar_0;
        }
        // Bounding box of the chosen top edge; its rows bound the sampling window and its columns
        // place the two sample points.
        HOperatorSet.SmallestRectangle1(ho_SelectedRegions, out hv_Row1_Chip,
            out hv_Column1_Chip, out hv_Row2_Chip, out hv_Column2_Chip);
        ho_RegionClip.Dispose();
        // Cuts the raw top boundary to the single column 100 columns in from the left end, over
        // the box rows widened by 11 on each side. The centre of that cut is the left point on the
        // edge; for example, Column1_Chip 400 samples column 500.
        HOperatorSet.ClipRegion(ho_RegionUp, out ho_RegionClip, hv_Row1_Chip - 11,
            hv_Column1_Chip + 100, hv_Row2_Chip + 11, hv_Column1_Chip + 100);
        HOperatorSet.AreaCenter(ho_RegionClip, out hv_Area, out hv_RowUpLeft,
            out hv_ColUpLeft);
        ho_RegionClip.Dispose();
        // The same cut 100 columns in from the right end gives the right point.
        HOperatorSet.ClipRegion(ho_RegionUp, out ho_RegionClip, hv_Row1_Chip - 11,
            hv_Column2_Chip - 100, hv_Row2_Chip + 11, hv_Column2_Chip - 100);
        HOperatorSet.AreaCenter(ho_RegionClip, out hv_Area, out hv_RowUpRight,
            out hv_ColUpRight);
        // Angle1 becomes the top edge's angle from the left point to the right point, replacing
        // the skeleton value.
        HOperatorSet.AngleLx(hv_RowUpLeft, hv_ColUpLeft, hv_RowUpRight, hv_ColUpRight,
            out hv_Angle1);
        // With the value 1 here, each of the four checks below takes its first branch.
        hv_CheckSquareness = 1;
        if ((int)(new HTuple(hv_CheckSquareness.TupleGreater(0))) != 0)
        {
            ho_RegionClip.Dispose();
            // Samples the top boundary at one column, 35 columns left of the edge's midpoint.
            // Dilating that by 51 columns and 101 rows forms a window around the boundary there.
            // For example, edge columns 400–4400 give midpoint 2400, so the sample is at column
            // 2365.
            HOperatorSet.ClipRegion(ho_RegionUp, out ho_RegionClip, 0, 0.5 * (hv_Column1_Chip + hv_Column2_Chip) - 35,
                100000, 0.5 * (hv_Column1_Chip + hv_Column2_Chip) - 35);
            ho_RegionDilation.Dispose();
            HOperatorSet.DilationRectangle1(ho_RegionClip, out ho_RegionDilation, 51,
                101);
            // The window box replaces Row1_Chip through Column2_Chip, and the edge point found
            // below is relative to it.
            HOperatorSet.SmallestRectangle1(ho_RegionDilation, out hv_Row1_Chip, out hv_Column1_Chip,
                out hv_Row2_Chip, out hv_Column2_Chip);
            ho_ImageCrop.Dispose();
            // Cuts the window from the full gray image and smooths it with a 7 by 7 gray opening.
            // Its 3 by 3 Sobel magnitude (sum of absolute x and y responses) is thresholded at 30,
            // and the largest connected edge blob gives the kink point.
            HOperatorSet.CropRectangle1(ho_GrayImage, out ho_ImageCrop, hv_Row1_Chip,
                hv_Column1_Chip, hv_Row2_Chip, hv_Column2_Chip);
            ho_ImageMean.Dispose();
            HOperatorSet.GrayOpeningRect(ho_ImageCrop, out ho_ImageMean, 7, 7);
            ho_EdgeAmplitude.Dispose();
            HOperatorSet.SobelAmp(ho_ImageMean, out ho_EdgeAmplitude, "sum_abs", 3);
            ho_RegionThreshold.Dispose();
            HOperatorSet.Threshold(ho_EdgeAmplitude, out ho_RegionThreshold, 30, 255);
            ho_ConnectedRegions.Dispose();
            HOperatorSet.Connection(ho_RegionThreshold, out ho_ConnectedRegions);
            ho_EdgeRegion.Dispose();
            HOperatorSet.SelectShapeStd(ho_ConnectedRegions, out ho_EdgeRegion, "max_area",
                70);
            HOperatorSet.AreaCenter(ho_EdgeRegion, out hv_Area, out hv_Row,
                out hv_Column);
            // If no edge blob is found (area 0), RegionUp stays the raw one-pixel top boundary and
            // is only thickened below.
            if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
            {
                // The kink is the blob centre in image coordinates, moved 2 rows up, away from the
                // region below the top boundary. A line through the left point aimed at the kink
                // is drawn as a rectangle with half-lengths 10000 and 0.01 and then cut at the
                // kink column.
                HOperatorSet.AngleLx(hv_RowUpLeft, hv_ColUpLeft, (hv_Row1_Chip + hv_Row) - 2,
                    hv_Column1_Chip + hv_Column, out hv_Angle_short);
                ho_RegionUp.Dispose();
                HOperatorSet.GenRectangle2(out ho_RegionUp, hv_RowUpLeft, hv_ColUpLeft,
                    hv_Angle_short, 10000, 0.01);
                ho_RegionPart1.Dispose();
                HOperatorSet.ClipRegion(ho_RegionUp, out ho_RegionPart1, 0, 0, 10000,
                    hv_Column1_Chip + hv_Column);
                // The second segment runs through the kink toward the right point. It is kept from
                // 2 columns left of the kink onward, so the two pieces overlap by 2 columns at the
                // joint.
                HOperatorSet.AngleLx((hv_Row1_Chip + hv_Row) - 2, hv_Column1_Chip + hv_Column,
                    hv_RowUpRight, hv_ColUpRight, out hv_Angle_short);
                ho_RegionUp.Dispose();
                HOperatorSet.GenRectangle2(out ho_RegionUp, (hv_Row1_Chip + hv_Row) - 2,
                    hv_Column1_Chip + hv_Column, hv_Angle_short, 10000, 0.01);
                ho_RegionPart2.Dispose();
                HOperatorSet.ClipRegion(ho_RegionUp, out ho_RegionPart2, 0, (hv_Column1_Chip + hv_Column) - 2,
                    10000, 10000);
                ho_RegionUp.Dispose();
                // RegionUp now holds the bent top line instead of the boundary pixels.
                HOperatorSet.Union2(ho_RegionPart1, ho_RegionPart2, out ho_RegionUp);
            }
            {
                HObject ExpTmpOutVar_0;
                // Thickening to 2 rows makes the split below see a solid barrier, so the two sides
                // do not join across the line's diagonal steps.
                HOperatorSet.DilationRectangle1(ho_RegionUp, out ExpTmpOutVar_0, 1, 2);
                ho_RegionUp.Dispose();
                ho_RegionUp = ExpTmpOutVar_0;
            }
            ho_RegionDifference.Dispose();
            // The whole image domain minus the line splits into parts. Sorting by first point in
            // decreasing row order and taking the first part selects the part that starts lowest,
            // the side below the top line.
            HOperatorSet.Difference(ho_GrayImage, ho_RegionUp, out ho_RegionDifference);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Connection(ho_RegionDifference, out ExpTmpOutVar_0);
                ho_RegionDifference.Dispose();
                ho_RegionDifference = ExpTmpOutVar_0;
            }
            HOperatorSet.CountObj(ho_RegionDifference, out hv_CountRegion);
            ho_SortedRegions.Dispose();
            HOperatorSet.SortRegion(ho_RegionDifference, out ho_SortedRegions, "first_point",
                "false", "row");
            ho_ObjectSelected.Dispose();
            HOperatorSet.SelectObj(ho_SortedRegions, out ho_ObjectSelected, 1);
        }
        else
        {
            //以边作为银的形状
            ho_RegionRectangle.Dispose();
            // This branch uses a single straight line, one pixel wide, through the right point at
            // the top edge angle to split the image.
            HOperatorSet.GenRectangle2(out ho_RegionRectangle, hv_RowUpRight, hv_ColUpRight,
                hv_Angle1, 10000, 1);
            ho_RegionDifference.Dispose();
            HOperatorSet.Difference(ho_GrayImage, ho_RegionRectangle, out ho_RegionDifference);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Connection(ho_RegionDifference, out ExpTmpOutVar_0);
                ho_RegionDifference.Dispose();
                ho_RegionDifference = ExpTmpOutVar_0;
            }
            ho_SortedRegions.Dispose();
            HOperatorSet.SortRegion(ho_RegionDifference, out ho_SortedRegions, "first_point",
                "false", "row");
            ho_ObjectSelected.Dispose();
            HOperatorSet.SelectObj(ho_SortedRegions, out ho_ObjectSelected, 1);
        }
        ho_RegionMoved.Dispose();
        // Shifting up one row and subtracting gives the bottom boundary, which is processed like
        // the top edge.
        HOperatorSet.MoveRegion(ho_RegionVOut, out ho_RegionMoved, -1, 0);
        ho_RegionDown.Dispose();
        HOperatorSet.Difference(ho_RegionVOut, ho_RegionMoved, out ho_RegionDown);
        ho_RegionDilation.Dispose();
        HOperatorSet.DilationRectangle1(ho_RegionDown, out ho_RegionDilation, 1, 11);
        ho_RegionOpening.Dispose();
        HOperatorSet.OpeningRectangle1(ho_RegionDilation, out ho_RegionOpening, 51,
            1);
        ho_ConnectedRegions.Dispose();
        HOperatorSet.Connection(ho_RegionOpening, out ho_ConnectedRegions);
        HOperatorSet.SmallestRectangle1(ho_ConnectedRegions, out hv_Row1_Chip, out hv_Column1_Chip,
            out hv_Row2_Chip, out hv_Column2_Chip);
        ho_SelectedRegions.Dispose();
        HOperatorSet.SelectShape(ho_ConnectedRegions, out ho_SelectedRegions, "width",
            "and", ((hv_Column2_Chip - hv_Column1_Chip)).TupleMax() - 1, ((hv_Column2_Chip - hv_Column1_Chip)).TupleMax() + 1);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union1(ho_SelectedRegions, out ExpTmpOutVar_0);
            ho_SelectedRegions.Dispose();
            ho_SelectedRegions = ExpTmpOutVar_0;
        }
        HOperatorSet.SmallestRectangle1(ho_SelectedRegions, out hv_Row1_Chip, out hv_Column1_Chip,
            out hv_Row2_Chip, out hv_Column2_Chip);
        ho_RegionClip.Dispose();
        // Left and right points on the bottom edge, each 100 columns in from an end of its box.
        HOperatorSet.ClipRegion(ho_RegionDown, out ho_RegionClip, hv_Row1_Chip - 11,
            hv_Column1_Chip + 100, hv_Row2_Chip + 11, hv_Column1_Chip + 100);
        HOperatorSet.AreaCenter(ho_RegionClip, out hv_Area, out hv_RowDownLeft,
            out hv_ColDownLeft);
        ho_RegionClip.Dispose();
        HOperatorSet.ClipRegion(ho_RegionDown, out ho_RegionClip, hv_Row1_Chip - 11,
            hv_Column2_Chip - 100, hv_Row2_Chip + 11, hv_Column2_Chip - 100);
        HOperatorSet.AreaCenter(ho_RegionClip, out hv_Area, out hv_RowDownRight,
            out hv_ColDownRight);
        // Angle2 is the bottom edge's angle from the left point to the right point.
        HOperatorSet.AngleLx(hv_RowDownLeft, hv_ColDownLeft, hv_RowDownRight, hv_ColDownRight,
            out hv_Angle2);
        if ((int)(new HTuple(hv_CheckSquareness.TupleGreater(0))) != 0)
        {
            //检测下塞方正度
            ho_RegionClip.Dispose();
            // The squareness window sits 35 columns left of the bottom edge's midpoint, as for the
            // top edge.
            HOperatorSet.ClipRegion(ho_RegionDown, out ho_RegionClip, 0, 0.5 * (hv_Column1_Chip + hv_Column2_Chip) - 35,
                100000, 0.5 * (hv_Column1_Chip + hv_Column2_Chip) - 35);
            ho_RegionDilation.Dispose();
            HOperatorSet.DilationRectangle1(ho_RegionClip, out ho_RegionDilation, 51,
                101);
            HOperatorSet.SmallestRectangle1(ho_RegionDilation, out hv_Row1_Chip, out hv_Column1_Chip,
                out hv_Row2_Chip, out hv_Column2_Chip);
            ho_ImageCrop.Dispose();
            HOperatorSet.CropRectangle1(ho_GrayImage, out ho_ImageCrop, hv_Row1_Chip,
                hv_Column1_Chip, hv_Row2_Chip, hv_Column2_Chip);
            ho_ImageMean.Dispose();
            HOperatorSet.GrayOpeningRect(ho_ImageCrop, out ho_ImageMean, 7, 7);
            ho_EdgeAmplitude.Dispose();
            HOperatorSet.SobelAmp(ho_ImageMean, out ho_EdgeAmplitude, "sum_abs", 3);
            ho_RegionThreshold.Dispose();
            HOperatorSet.Threshold(ho_EdgeAmplitude, out ho_RegionThreshold, 30, 255);
            ho_ConnectedRegions.Dispose();
            HOperatorSet.Connection(ho_RegionThreshold, out ho_ConnectedRegions);
            ho_EdgeRegion.Dispose();
            HOperatorSet.SelectShapeStd(ho_ConnectedRegions, out ho_EdgeRegion, "max_area",
                70);
            HOperatorSet.AreaCenter(ho_EdgeRegion, out hv_Area, out hv_Row,
                out hv_Column);
            if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
            {
                // Here the kink is moved 2 rows down instead of up, away from the region that lies
                // above the bottom boundary.
                HOperatorSet.AngleLx(hv_RowDownLeft, hv_ColDownLeft, (hv_Row1_Chip + hv_Row) + 2,
                    hv_Column1_Chip + hv_Column, out hv_Angle_short);
                ho_RegionDown.Dispose();
                HOperatorSet.GenRectangle2(out ho_RegionDown, hv_RowDownLeft, hv_ColDownLeft,
                    hv_Angle_short, 10000, 0.01);
                ho_RegionPart1.Dispose();
                HOperatorSet.ClipRegion(ho_RegionDown, out ho_RegionPart1, 0, 0, 10000,
                    hv_Column1_Chip + hv_Column);
                HOperatorSet.AngleLx((hv_Row1_Chip + hv_Row) + 2, hv_Column1_Chip + hv_Column,
                    hv_RowDownRight, hv_ColDownRight, out hv_Angle_short);
                ho_RegionDown.Dispose();
                HOperatorSet.GenRectangle2(out ho_RegionDown, (hv_Row1_Chip + hv_Row) + 2,
                    hv_Column1_Chip + hv_Column, hv_Angle_short, 10000, 0.01);
                ho_RegionPart2.Dispose();
                HOperatorSet.ClipRegion(ho_RegionDown, out ho_RegionPart2, 0, (hv_Column1_Chip + hv_Column) - 2,
                    10000, 10000);
                ho_RegionDown.Dispose();
                HOperatorSet.Union2(ho_RegionPart1, ho_RegionPart2, out ho_RegionDown);
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.DilationRectangle1(ho_RegionDown, out ExpTmpOutVar_0, 1, 2);
                ho_RegionDown.Dispose();
                ho_RegionDown = ExpTmpOutVar_0;
            }
            ho_RegionDifference.Dispose();
            HOperatorSet.Difference(ho_GrayImage, ho_RegionDown, out ho_RegionDifference);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Connection(ho_RegionDifference, out ExpTmpOutVar_0);
                ho_RegionDifference.Dispose();
                ho_RegionDifference = ExpTmpOutVar_0;
            }
            HOperatorSet.CountObj(ho_RegionDifference, out hv_CountRegion);
            ho_SortedRegions.Dispose();
            // Sorting in ascending row order and taking the first part selects the side above the
            // bottom line.
            HOperatorSet.SortRegion(ho_RegionDifference, out ho_SortedRegions, "first_point",
                "true", "row");
            ho_RegionDownSelected.Dispose();
            HOperatorSet.SelectObj(ho_SortedRegions, out ho_RegionDownSelected, 1);
        }
        else
        {
            ho_RegionRectangle.Dispose();
            // This branch uses one straight line through the right bottom point at Angle2.
            HOperatorSet.GenRectangle2(out ho_RegionRectangle, hv_RowDownRight, hv_ColDownRight,
                hv_Angle2, 10000, 1);
            ho_RegionDifference.Dispose();
            HOperatorSet.Difference(ho_GrayImage, ho_RegionRectangle, out ho_RegionDifference);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Connection(ho_RegionDifference, out ExpTmpOutVar_0);
                ho_RegionDifference.Dispose();
                ho_RegionDifference = ExpTmpOutVar_0;
            }
            ho_SortedRegions.Dispose();
            HOperatorSet.SortRegion(ho_RegionDifference, out ho_SortedRegions, "first_point",
                "true", "row");
            ho_RegionDownSelected.Dispose();
            HOperatorSet.SelectObj(ho_SortedRegions, out ho_RegionDownSelected, 1);
        }
        ho_RegionMoved.Dispose();
        // Shifting right one column and subtracting keeps each pixel whose left neighbour is
        // outside the region, which is the left boundary.
        HOperatorSet.MoveRegion(ho_RegionVOut, out ho_RegionMoved, 0, 1);
        ho_RegionLeft.Dispose();
        HOperatorSet.Difference(ho_RegionVOut, ho_RegionMoved, out ho_RegionLeft);
        ho_RegionDilation.Dispose();
        // Rows and columns swap roles for the vertical edges: dilate 21 columns wide, open with a
        // 151-row element, then keep the parts whose height is near the largest row span.
        HOperatorSet.DilationRectangle1(ho_RegionLeft, out ho_RegionDilation, 21, 1);
        ho_RegionOpening.Dispose();
        HOperatorSet.OpeningRectangle1(ho_RegionDilation, out ho_RegionOpening, 1,
            151);
        ho_ConnectedRegions.Dispose();
        HOperatorSet.Connection(ho_RegionOpening, out ho_ConnectedRegions);
        HOperatorSet.SmallestRectangle1(ho_ConnectedRegions, out hv_Row1_Chip, out hv_Column1_Chip,
            out hv_Row2_Chip, out hv_Column2_Chip);
        ho_SelectedRegions.Dispose();
        HOperatorSet.SelectShape(ho_ConnectedRegions, out ho_SelectedRegions, "height",
            "and", ((hv_Row2_Chip - hv_Row1_Chip)).TupleMax() - 1, ((hv_Row2_Chip - hv_Row1_Chip)).TupleMax() + 1);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union1(ho_SelectedRegions, out ExpTmpOutVar_0);
            ho_SelectedRegions.Dispose();
            ho_SelectedRegions = ExpTmpOutVar_0;
        }
        HOperatorSet.SmallestRectangle1(ho_SelectedRegions, out hv_Row1_Chip, out hv_Column1_Chip,
            out hv_Row2_Chip, out hv_Column2_Chip);
        ho_RegionClip.Dispose();
        // TupleSelect(0) takes the single box left after Union1. The upper sample row is 800 rows
        // below the box top (100 + 700) and the lower one is 800 rows above its bottom, across the
        // box columns widened by 11. For example, rows 200–3000 are sampled at 1000 and 2200.
        HOperatorSet.ClipRegion(ho_RegionLeft, out ho_RegionClip, hv_Row1_Chip.TupleSelect(0) + 100 + 700,
            hv_Column1_Chip.TupleSelect(0) - 11, hv_Row1_Chip.TupleSelect(0) + 100 + 700, hv_Column2_Chip.TupleSelect(
            0) + 11);
        HOperatorSet.AreaCenter(ho_RegionClip, out hv_Area, out hv_RowLeftUp,
            out hv_ColLeftUp);
        ho_RegionClip.Dispose();
        HOperatorSet.ClipRegion(ho_RegionLeft, out ho_RegionClip, hv_Row2_Chip.TupleSelect(
            0) - 100 - 700, hv_Column1_Chip.TupleSelect(0) - 11, hv_Row2_Chip.TupleSelect(0) - 100 - 700, hv_Column2_Chip.TupleSelect(
            0) + 11);
        HOperatorSet.AreaCenter(ho_RegionClip, out hv_Area, out hv_RowLeftDown,
            out hv_ColLeftDown);
        // Angle3 runs from the lower point to the upper point.
        HOperatorSet.AngleLx(hv_RowLeftDown, hv_ColLeftDown, hv_RowLeftUp, hv_ColLeftUp,
            out hv_Angle3);
        if ((int)(new HTuple(hv_CheckSquareness.TupleGreater(0))) != 0)
        {
            //检测左边铆合位置银方正度
            ho_RegionClip.Dispose();
            // Window around the left boundary at one row, 35 rows above its mid-row, dilated to 51
            // columns by 101 rows.
            HOperatorSet.ClipRegion(ho_RegionLeft, out ho_RegionClip, 0.5 * (hv_Row1_Chip + hv_Row2_Chip) - 35,
                0, 0.5 * (hv_Row1_Chip + hv_Row2_Chip) - 35, 100000);
            ho_RegionDilation.Dispose();
            HOperatorSet.DilationRectangle1(ho_RegionClip, out ho_RegionDilation, 51,
                101);
            HOperatorSet.SmallestRectangle1(ho_RegionDilation, out hv_Row1_Chip, out hv_Column1_Chip,
                out hv_Row2_Chip, out hv_Column2_Chip);
            ho_ImageCrop.Dispose();
            HOperatorSet.CropRectangle1(ho_GrayImage, out ho_ImageCrop, hv_Row1_Chip,
                hv_Column1_Chip, hv_Row2_Chip, hv_Column2_Chip);
            ho_ImageMean.Dispose();
            HOperatorSet.GrayOpeningRect(ho_ImageCrop, out ho_ImageMean, 7, 7);
            ho_EdgeAmplitude.Dispose();
            HOperatorSet.SobelAmp(ho_ImageMean, out ho_EdgeAmplitude, "sum_abs", 3);
            ho_RegionThreshold.Dispose();
            HOperatorSet.Threshold(ho_EdgeAmplitude, out ho_RegionThreshold, 30, 255);
            ho_ConnectedRegions.Dispose();
            HOperatorSet.Connection(ho_RegionThreshold, out ho_ConnectedRegions);
            ho_EdgeRegion.Dispose();
            HOperatorSet.SelectShapeStd(ho_ConnectedRegions, out ho_EdgeRegion, "max_area",
                70);
            HOperatorSet.AreaCenter(ho_EdgeRegion, out hv_Area, out hv_Row,
                out hv_Column);
            if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
            {
                // The kink is moved 2 columns left. The upper segment is kept from row 0 to the
                // kink row and the lower one from the kink row downward, so the two segments meet
                // on that row.
                HOperatorSet.AngleLx(hv_RowLeftUp, hv_ColLeftUp, hv_Row1_Chip + hv_Row,
                    (hv_Column1_Chip + hv_Column) - 2, out hv_Angle_short);
                ho_RegionLeft.Dispose();
                HOperatorSet.GenRectangle2(out ho_RegionLeft, hv_RowLeftUp, hv_ColLeftUp,
                    hv_Angle_short, 10000, 0.01);
                ho_RegionPart1.Dispose();
                HOperatorSet.ClipRegion(ho_RegionLeft, out ho_RegionPart1, 0, 0, hv_Row1_Chip + hv_Row,
                    10000);
                HOperatorSet.AngleLx(hv_Row1_Chip + hv_Row, (hv_Column1_Chip + hv_Column) - 2,
                    hv_RowLeftDown, hv_ColLeftDown, out hv_Angle_short);
                ho_RegionLeft.Dispose();
                HOperatorSet.GenRectangle2(out ho_RegionLeft, hv_Row1_Chip + hv_Row, (hv_Column1_Chip + hv_Column) - 2,
                    hv_Angle_short, 10000, 0.01);
                ho_RegionPart2.Dispose();
                HOperatorSet.ClipRegion(ho_RegionLeft, out ho_RegionPart2, hv_Row1_Chip + hv_Row,
                    0, 10000, 10000);
                ho_RegionLeft.Dispose();
                HOperatorSet.Union2(ho_RegionPart1, ho_RegionPart2, out ho_RegionLeft);
            }
            {
                HObject ExpTmpOutVar_0;
                // Thickened to 2 columns for the same reason as the top line.
                HOperatorSet.DilationRectangle1(ho_RegionLeft, out ExpTmpOutVar_0, 2, 1);
                ho_RegionLeft.Dispose();
                ho_RegionLeft = ExpTmpOutVar_0;
            }
            ho_RegionDifference.Dispose();
            HOperatorSet.Difference(ho_GrayImage, ho_RegionLeft, out ho_RegionDifference);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Connection(ho_RegionDifference, out ExpTmpOutVar_0);
                ho_RegionDifference.Dispose();
                ho_RegionDifference = ExpTmpOutVar_0;
            }
            HOperatorSet.CountObj(ho_RegionDifference, out hv_CountRegion);
            ho_SortedRegions.Dispose();
            // Sorting by first-point column in decreasing order and taking the first part selects
            // the part that starts furthest right, the side inside the left line.
            HOperatorSet.SortRegion(ho_RegionDifference, out ho_SortedRegions, "first_point",
                "false", "column");
            ho_RegionLeftSelected.Dispose();
            HOperatorSet.SelectObj(ho_SortedRegions, out ho_RegionLeftSelected, 1);
        }
        else
        {
            ho_RegionRectangle.Dispose();
            // This branch uses one straight line through the lower left point at Angle3.
            HOperatorSet.GenRectangle2(out ho_RegionRectangle, hv_RowLeftDown, hv_ColLeftDown,
                hv_Angle3, 10000, 1);
            ho_RegionDifference.Dispose();
            HOperatorSet.Difference(ho_GrayImage, ho_RegionRectangle, out ho_RegionDifference);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Connection(ho_RegionDifference, out ExpTmpOutVar_0);
                ho_RegionDifference.Dispose();
                ho_RegionDifference = ExpTmpOutVar_0;
            }
            ho_SortedRegions.Dispose();
            HOperatorSet.SortRegion(ho_RegionDifference, out ho_SortedRegions, "first_point",
                "false", "column");
            ho_RegionLeftSelected.Dispose();
            HOperatorSet.SelectObj(ho_SortedRegions, out ho_RegionLeftSelected, 1);
        }
        ho_RegionMoved.Dispose();
        // Shifting left one column and subtracting leaves the right boundary.
        HOperatorSet.MoveRegion(ho_RegionVOut, out ho_RegionMoved, 0, -1);
        ho_RegionRight.Dispose();
        HOperatorSet.Difference(ho_RegionVOut, ho_RegionMoved, out ho_RegionRight);
        ho_RegionDilation.Dispose();
        HOperatorSet.DilationRectangle1(ho_RegionRight, out ho_RegionDilation, 21, 1);
        ho_RegionOpening.Dispose();
        HOperatorSet.OpeningRectangle1(ho_RegionDilation, out ho_RegionOpening, 1,
            151);
        ho_ConnectedRegions.Dispose();
        HOperatorSet.Connection(ho_RegionOpening, out ho_ConnectedRegions);
        HOperatorSet.SmallestRectangle1(ho_ConnectedRegions, out hv_Row1_Chip, out hv_Column1_Chip,
            out hv_Row2_Chip, out hv_Column2_Chip);
        ho_SelectedRegions.Dispose();
        HOperatorSet.SelectShape(ho_ConnectedRegions, out ho_SelectedRegions, "height",
            "and", ((hv_Row2_Chip - hv_Row1_Chip)).TupleMax() - 1, ((hv_Row2_Chip - hv_Row1_Chip)).TupleMax() + 1);
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Union1(ho_SelectedRegions, out ExpTmpOutVar_0);
            ho_SelectedRegions.Dispose();
            ho_SelectedRegions = ExpTmpOutVar_0;
        }
        HOperatorSet.SmallestRectangle1(ho_SelectedRegions, out hv_Row1_Chip, out hv_Column1_Chip,
            out hv_Row2_Chip, out hv_Column2_Chip);
        ho_RegionClip.Dispose();
        // Right-edge samples are 100 rows in from each end of the box, not 800 as on the left
        // edge.
        HOperatorSet.ClipRegion(ho_RegionRight, out ho_RegionClip, hv_Row1_Chip + 100,
            hv_Column1_Chip - 11, hv_Row1_Chip + 100, hv_Column2_Chip + 11);
        HOperatorSet.AreaCenter(ho_RegionClip, out hv_Area, out hv_RowRightUp,
            out hv_ColRightUp);
        ho_RegionClip.Dispose();
        HOperatorSet.ClipRegion(ho_RegionRight, out ho_RegionClip, hv_Row2_Chip - 100,
            hv_Column1_Chip - 11, hv_Row2_Chip - 100, hv_Column2_Chip + 11);
        HOperatorSet.AreaCenter(ho_RegionClip, out hv_Area, out hv_RowRightDown,
            out hv_ColRightDown);
        // Angle4 runs from the lower point to the upper point.
        HOperatorSet.AngleLx(hv_RowRightDown, hv_ColRightDown, hv_RowRightUp, hv_ColRightUp,
            out hv_Angle4);
        if ((int)(new HTuple(hv_CheckSquareness.TupleGreater(0))) != 0)
        {
            //检测右边铆合位置银方正度
            ho_RegionClip.Dispose();
            HOperatorSet.ClipRegion(ho_RegionRight, out ho_RegionClip, 0.5 * (hv_Row1_Chip + hv_Row2_Chip) - 35,
                0, 0.5 * (hv_Row1_Chip + hv_Row2_Chip) - 35, 100000);
            ho_RegionDilation.Dispose();
            HOperatorSet.DilationRectangle1(ho_RegionClip, out ho_RegionDilation, 51,
                101);
            HOperatorSet.SmallestRectangle1(ho_RegionDilation, out hv_Row1_Chip, out hv_Column1_Chip,
                out hv_Row2_Chip, out hv_Column2_Chip);
            ho_ImageCrop.Dispose();
            HOperatorSet.CropRectangle1(ho_GrayImage, out ho_ImageCrop, hv_Row1_Chip,
                hv_Column1_Chip, hv_Row2_Chip, hv_Column2_Chip);
            ho_ImageMean.Dispose();
            HOperatorSet.GrayOpeningRect(ho_ImageCrop, out ho_ImageMean, 7, 7);
            ho_EdgeAmplitude.Dispose();
            HOperatorSet.SobelAmp(ho_ImageMean, out ho_EdgeAmplitude, "sum_abs", 3);
            ho_RegionThreshold.Dispose();
            HOperatorSet.Threshold(ho_EdgeAmplitude, out ho_RegionThreshold, 30, 255);
            ho_ConnectedRegions.Dispose();
            HOperatorSet.Connection(ho_RegionThreshold, out ho_ConnectedRegions);
            ho_EdgeRegion.Dispose();
            HOperatorSet.SelectShapeStd(ho_ConnectedRegions, out ho_EdgeRegion, "max_area",
                70);
            HOperatorSet.AreaCenter(ho_EdgeRegion, out hv_Area, out hv_Row,
                out hv_Column);
            if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
            {
                // This mirrors the left edge. Both segments meet at the kink moved 2 columns
                // right onto the right boundary.
                HOperatorSet.AngleLx(hv_RowRightUp, hv_ColRightUp, hv_Row1_Chip + hv_Row,
                    (hv_Column1_Chip + hv_Column) + 2, out hv_Angle_short);
                ho_RegionRight.Dispose();
                HOperatorSet.GenRectangle2(out ho_RegionRight, hv_RowRightUp, hv_ColRightUp,
                    hv_Angle_short, 10000, 0.01);
                ho_RegionPart1.Dispose();
                HOperatorSet.ClipRegion(ho_RegionRight, out ho_RegionPart1, 0, 0, hv_Row1_Chip + hv_Row,
                    10000);
                HOperatorSet.AngleLx(hv_Row1_Chip + hv_Row, (hv_Column1_Chip + hv_Column) + 2,
                    hv_RowRightDown, hv_ColRightDown, out hv_Angle_short);
                ho_RegionRight.Dispose();
                HOperatorSet.GenRectangle2(out ho_RegionRight, hv_Row1_Chip + hv_Row, (hv_Column1_Chip + hv_Column) + 2,
                    hv_Angle_short, 10000, 0.01);
                ho_RegionPart2.Dispose();
                HOperatorSet.ClipRegion(ho_RegionRight, out ho_RegionPart2, hv_Row1_Chip + hv_Row,
                    0, 10000, 10000);
                ho_RegionRight.Dispose();
                HOperatorSet.Union2(ho_RegionPart1, ho_RegionPart2, out ho_RegionRight);
                ho_RegionClipDilation.Dispose();
                // RegionClip still holds the one-row cut of the right boundary from the window
                // step. Its 11 by 5 dilation is added to the bent line around that row.
                HOperatorSet.DilationRectangle1(ho_RegionClip, out ho_RegionClipDilation,
                    11, 5);
                {
                    HObject ExpTmpOutVar_0;
                    HOperatorSet.Union2(ho_RegionRight, ho_RegionClipDilation, out ExpTmpOutVar_0);
                    ho_RegionRight.Dispose();
                    ho_RegionRight = ExpTmpOutVar_0;
                }
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.DilationRectangle1(ho_RegionRight, out ExpTmpOutVar_0, 2, 1);
                ho_RegionRight.Dispose();
                ho_RegionRight = ExpTmpOutVar_0;
            }
            ho_RegionDifference.Dispose();
            HOperatorSet.Difference(ho_GrayImage, ho_RegionRight, out ho_RegionDifference);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Connection(ho_RegionDifference, out ExpTmpOutVar_0);
                ho_RegionDifference.Dispose();
                ho_RegionDifference = ExpTmpOutVar_0;
            }
            HOperatorSet.CountObj(ho_RegionDifference, out hv_CountRegion);
            ho_SortedRegions.Dispose();
            // Sorting in ascending column order and taking the first part selects the part that
            // starts furthest left, the side inside the right line.
            HOperatorSet.SortRegion(ho_RegionDifference, out ho_SortedRegions, "first_point",
                "true", "column");
            ho_RegionRightSelected.Dispose();
            HOperatorSet.SelectObj(ho_SortedRegions, out ho_RegionRightSelected, 1);
        }
        else
        {
            //检测右边铆合位置银方正度
            ho_RegionRectangle.Dispose();
            // This branch uses one straight line through the upper right point at Angle4.
            HOperatorSet.GenRectangle2(out ho_RegionRectangle, hv_RowRightUp, hv_ColRightUp,
                hv_Angle4, 10000, 1);
            ho_RegionDifference.Dispose();
            HOperatorSet.Difference(ho_GrayImage, ho_RegionRectangle, out ho_RegionDifference);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Connection(ho_RegionDifference, out ExpTmpOutVar_0);
                ho_RegionDifference.Dispose();
                ho_RegionDifference = ExpTmpOutVar_0;
            }
            ho_SortedRegions.Dispose();
            HOperatorSet.SortRegion(ho_RegionDifference, out ho_SortedRegions, "first_point",
                "true", "column");
            ho_RegionRightSelected.Dispose();
            HOperatorSet.SelectObj(ho_SortedRegions, out ho_RegionRightSelected, 1);
        }
        {
            HObject ExpTmpOutVar_0;
            // ObjectSelected, the part below the top line, is intersected in turn with the part
            // above the bottom line, the part right of the left line and the part left of the
            // right line. What remains is the area the four lines enclose.
            HOperatorSet.Intersection(ho_ObjectSelected, ho_RegionDownSelected, out ExpTmpOutVar_0
                );
            ho_ObjectSelected.Dispose();
            ho_ObjectSelected = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_ObjectSelected, ho_RegionLeftSelected, out ExpTmpOutVar_0
                );
            ho_ObjectSelected.Dispose();
            ho_ObjectSelected = ExpTmpOutVar_0;
        }
        {
            HObject ExpTmpOutVar_0;
            HOperatorSet.Intersection(ho_ObjectSelected, ho_RegionRightSelected, out ExpTmpOutVar_0
                );
            ho_ObjectSelected.Dispose();
            ho_ObjectSelected = ExpTmpOutVar_0;
        }

        // Releases every local; the out objects are not disposed here and belong to the caller.
        ho_RegionDilation.Dispose();
        ho_RegionMoved.Dispose();
        ho_RegionMovedOffset.Dispose();
        ho_RegionDifference.Dispose();
        ho_ImageCrop.Dispose();
        ho_RegionClip.Dispose();
        ho_RegionErosion.Dispose();
        ho_ImageReduced.Dispose();
        ho_ImageMean.Dispose();
        ho_ImageSub.Dispose();
        ho_RegionThreshold.Dispose();
        ho_ImageOpening.Dispose();
        ho_Skeleton.Dispose();
        ho_SkeletonMoved.Dispose();
        ho_RegionOpening.Dispose();
        ho_ConnectedRegions.Dispose();
        ho_SelectedRegions.Dispose();
        ho_EdgeAmplitude.Dispose();
        ho_EdgeRegion.Dispose();
        ho_RegionPart1.Dispose();
        ho_RegionPart2.Dispose();
        ho_SortedRegions.Dispose();
        ho_RegionRectangle.Dispose();
        ho_RegionDownSelected.Dispose();
        ho_RegionLeftSelected.Dispose();
        ho_RegionClipDilation.Dispose();
        ho_RegionRightSelected.Dispose();

        return;
    }

}

/*
 * Finds dark, thin line structures and bright structures inside a placement region and returns
 * both as regions at full image scale. The line search runs on a half-size copy of ImageBPart; the
 * largest line component found near one of two fixed bands is scaled back up and dilated into
 * DiffRegion. GImagePart is then searched twice inside RegionMoved, once for compact bright blobs
 * against a long running mean and once for long bright bands above an adaptive level. The line
 * component is cut out of both results, and their union becomes ChipRegion. Oriention picks
 * between a pass whose masks run along rows and a pass whose masks run along columns, and
 * GImagePart is overpainted in place outside RegionMoved, so the caller's image is changed.
 */
using HalconDotNet;

public partial class HDevelopExport
{

  // Chapter: Develop
  // Short Description: Remove neighbouring component 
  public void RemoveRegion(HObject ho_ImageBPart, HObject ho_GImagePart,
      HObject ho_RegionMoved, out HObject ho_DiffRegion, out HObject ho_ChipRegion,
      HTuple hv_Oriention)
  {



    // Local iconic variables 
    HObject ho_ImageBPartZoom = null, ho_RegionMovedZoom = null;
    HObject ho_ImageClosed = null, ho_ImageSub = null, ho_RegionLines1 = null;
    HObject ho_ImageOpeningRect = null, ho_RegionLines2 = null;
    HObject ho_Rectangle = null, ho_ArtificialComponentZoom = null;
    HObject ho_ConnectedRegions = null, ho_ImageMean = null;
    HObject ho_RegionThreshold2 = null, ho_ErosionRectangle = null;
    HObject ho_RegionOpening = null, ho_RegionDilation = null;
    HObject ho_RegionUnion = null;

    // Local control variables 

    HTuple hv_Height = null, hv_Width = null, hv_Add = null;
    HTuple hv_Intensity = null, hv_Variation = null;
    // Initialize local and output iconic variables 
    HOperatorSet.GenEmptyObj(out ho_DiffRegion);
    HOperatorSet.GenEmptyObj(out ho_ChipRegion);
    HOperatorSet.GenEmptyObj(out ho_ImageBPartZoom);
    HOperatorSet.GenEmptyObj(out ho_RegionMovedZoom);
    HOperatorSet.GenEmptyObj(out ho_ImageClosed);
    HOperatorSet.GenEmptyObj(out ho_ImageSub);
    HOperatorSet.GenEmptyObj(out ho_RegionLines1);
    HOperatorSet.GenEmptyObj(out ho_ImageOpeningRect);
    HOperatorSet.GenEmptyObj(out ho_RegionLines2);
    HOperatorSet.GenEmptyObj(out ho_Rectangle);
    HOperatorSet.GenEmptyObj(out ho_ArtificialComponentZoom);
    HOperatorSet.GenEmptyObj(out ho_ConnectedRegions);
    HOperatorSet.GenEmptyObj(out ho_ImageMean);
    HOperatorSet.GenEmptyObj(out ho_RegionThreshold2);
    HOperatorSet.GenEmptyObj(out ho_ErosionRectangle);
    HOperatorSet.GenEmptyObj(out ho_RegionOpening);
    HOperatorSet.GenEmptyObj(out ho_RegionDilation);
    HOperatorSet.GenEmptyObj(out ho_RegionUnion);
        // hv_Add is half the width, in half-scale pixels, of each search band built below, so 200
        // here spans 400 pixels at half scale and about 800 at full scale.
        hv_Add = 200;
        // Only a tuple equal to the exact string "rad(0)" takes this row-wise branch; any other
        // value, numeric angles included, runs the column-wise pass in the else branch.
        if ((int)(new HTuple(hv_Oriention.TupleEqual("rad(0)"))) != 0)
        {
            //Offset
            ho_ImageBPartZoom.Dispose();
            // Halving both axes quarters the pixel count for the large gray morphology below, and
            // every region found at this scale is zoomed by 2 before it meets full-scale data.
            HOperatorSet.ZoomImageFactor(ho_ImageBPart, out ho_ImageBPartZoom, 0.5, 0.5, "constant");
            ho_RegionMovedZoom.Dispose();
            // The placement region is halved as well so that it lines up with the zoomed image for
            // the intersections that follow.
            HOperatorSet.ZoomRegion(ho_RegionMoved, out ho_RegionMovedZoom, 0.5, 0.5);
            //横向-------------------------------------
            ho_ImageClosed.Dispose();
            // A gray closing 1 row high and 101 columns wide fills in dark structures narrower
            // than 101 columns along each row, so subtracting the image from it turns those
            // structures into bright values.
            HOperatorSet.GrayClosingRect(ho_ImageBPartZoom, out ho_ImageClosed, 1, 101);
            ho_ImageSub.Dispose();
            HOperatorSet.SubImage(ho_ImageClosed, ho_ImageBPartZoom, out ho_ImageSub, 1, 0
                );
            ho_RegionLines1.Dispose();
            // Pixels at least 20 gray levels darker than their closed surroundings become the
            // first line candidates.
            HOperatorSet.Threshold(ho_ImageSub, out ho_RegionLines1, 20, 255);
            {
                HObject ExpTmpOutVar_0;
                // A closing 7 wide by 1 high bridges short gaps between pieces that lie on the
                // same row.
                HOperatorSet.ClosingRectangle1(ho_RegionLines1, out ExpTmpOutVar_0, 7, 1);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            //水平补偿
            ho_ImageOpeningRect.Dispose();
            // The 1 by 101 opening first removes bright structures narrower than 101 columns, so
            // the following 1 by 201 closing rates darkness against a background without them and
            // can fill wider dark structures than the first closing.
            HOperatorSet.GrayOpeningRect(ho_ImageBPartZoom, out ho_ImageOpeningRect, 1,
                101);
            ho_ImageClosed.Dispose();
            HOperatorSet.GrayClosingRect(ho_ImageOpeningRect, out ho_ImageClosed, 1,
                201);
            ho_ImageSub.Dispose();
            HOperatorSet.SubImage(ho_ImageClosed, ho_ImageOpeningRect, out ho_ImageSub,
                1, 0);
            ho_RegionLines2.Dispose();
            // This second set uses a stricter limit of 25 than the first set's 20.
            HOperatorSet.Threshold(ho_ImageSub, out ho_RegionLines2, 25, 255);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Union2(ho_RegionLines1, ho_RegionLines2, out ExpTmpOutVar_0);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                // Line candidates outside the halved placement region are dropped here.
                HOperatorSet.Intersection(ho_RegionLines1, ho_RegionMovedZoom, out ExpTmpOutVar_0
                    );
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                // The 17 by 3 opening keeps only parts that can contain a rectangle 17 columns
                // wide and 3 rows high, so short or one-row specks disappear.
                HOperatorSet.OpeningRectangle1(ho_RegionLines1, out ExpTmpOutVar_0, 17, 3);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                // A 35 by 1 closing joins pieces on the same row that are separated by gaps
                // narrower than 35 columns.
                HOperatorSet.ClosingRectangle1(ho_RegionLines1, out ExpTmpOutVar_0, 35, 1);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Intersection(ho_RegionLines2, ho_RegionMovedZoom, out ExpTmpOutVar_0);
                ho_RegionLines2.Dispose();
                ho_RegionLines2 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                // RegionLines2, cut to the halved placement region, is added a second time after
                // the opening and closing, so its thin pieces survive even though the 17 by 3
                // opening could have removed them.
                HOperatorSet.Union2(ho_RegionLines1, ho_RegionLines2, out ExpTmpOutVar_0);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            // Width and height come from the half-scale image, so the bands below are in
            // half-scale coordinates.
            HOperatorSet.GetImageSize(ho_ImageSub, out hv_Width, out hv_Height);
            ho_Rectangle.Dispose();
            // Two column bands, each 2*hv_Add wide and spanning rows 0 to 1000, are centred at one
            // quarter and three quarters of the width. A half-scale width of 1000 gives columns 50
            // to 450 and 550 to 950. Any band part outside the image is dropped by the
            // intersection, and line pixels below row 1000 at half scale are always discarded.
            HOperatorSet.GenRectangle1(out ho_Rectangle, ((new HTuple(0)).TupleConcat(
                new HTuple(0))), ((((new HTuple(0.25)).TupleMult(hv_Width)) - hv_Add)).TupleConcat(
                ((new HTuple(0.75)).TupleMult(hv_Width)) - hv_Add), ((new HTuple(1000)).TupleConcat(
                new HTuple(1000))), ((((new HTuple(0.25)).TupleMult(hv_Width)) + hv_Add)).TupleConcat(
                ((new HTuple(0.75)).TupleMult(hv_Width)) + hv_Add));
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Intersection(ho_Rectangle, ho_RegionLines1, out ExpTmpOutVar_0);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            ho_ArtificialComponentZoom.Dispose();
            // Zooming by 2 brings the line region back to full-scale coordinates, where it is
            // compared with RegionMoved and GImagePart.
            HOperatorSet.ZoomRegion(ho_RegionLines1, out ho_ArtificialComponentZoom, 2,
                2);
            {
                HObject ExpTmpOutVar_0;
                // After the 2x zoom each half-scale pixel covers 2 rows, so this 1 by 3 opening
                // removes features that were a single row tall at half scale.
                HOperatorSet.OpeningRectangle1(ho_ArtificialComponentZoom, out ExpTmpOutVar_0,
                    1, 3);
                ho_ArtificialComponentZoom.Dispose();
                ho_ArtificialComponentZoom = ExpTmpOutVar_0;
            }
            ho_ConnectedRegions.Dispose();
            HOperatorSet.Connection(ho_ArtificialComponentZoom, out ho_ConnectedRegions
                );
            ho_ArtificialComponentZoom.Dispose();
            // Only the component with the largest area is kept; ArtificialComponentZoom is then
            // dilated into DiffRegion and also subtracted from both bright searches below.
            HOperatorSet.SelectShapeStd(ho_ConnectedRegions, out ho_ArtificialComponentZoom,
                "max_area", 70);
            ho_DiffRegion.Dispose();
            // The 51 by 35 dilation grows the kept component by 25 columns on each side and 17
            // rows above and below.
            HOperatorSet.DilationRectangle1(ho_ArtificialComponentZoom, out ho_DiffRegion,
                51, 35);
            // The mean gray value of GImagePart inside the full-scale RegionMoved is used as the
            // fill value for the overpaint.
            HOperatorSet.Intensity(ho_RegionMoved, ho_GImagePart, out hv_Intensity,
                out hv_Variation);
            ho_RegionMovedZoom.Dispose();
            // RegionMovedZoom is reused here to hold the image domain minus RegionMoved; it no
            // longer holds the halved region.
            HOperatorSet.Difference(ho_GImagePart, ho_RegionMoved, out ho_RegionMovedZoom);
            // OverpaintRegion writes into GImagePart itself: every pixel outside RegionMoved takes
            // the region's mean, so the mean filters below near the region border are not pulled
            // by outside content.
            HOperatorSet.OverpaintRegion(ho_GImagePart, ho_RegionMovedZoom, hv_Intensity, "fill");
            ho_ImageMean.Dispose();
            // A 151 wide by 1 high mean is a running average along each row; subtracting it leaves
            // how far each pixel rises above its row neighbourhood.
            HOperatorSet.MeanImage(ho_GImagePart, out ho_ImageMean, 151, 1);
            ho_ImageSub.Dispose();
            HOperatorSet.SubImage(ho_GImagePart, ho_ImageMean, out ho_ImageSub, 1, 0);
            ho_RegionLines1.Dispose();
            // Candidates must be at least 35 above the row mean and, after the intersection, also
            // at least 70 in absolute value.
            HOperatorSet.Threshold(ho_ImageSub, out ho_RegionLines1, 35, 255);
            ho_RegionThreshold2.Dispose();
            HOperatorSet.Threshold(ho_GImagePart, out ho_RegionThreshold2, 70, 255);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Intersection(ho_RegionLines1, ho_RegionThreshold2, out ExpTmpOutVar_0
                    );
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            ho_ErosionRectangle.Dispose();
            // An 11 by 1 erosion trims 5 columns from the left and right edges of RegionMoved, so
            // bright edge pixels there are not taken as chip.
            HOperatorSet.ErosionRectangle1(ho_RegionMoved, out ho_ErosionRectangle,
                11, 1);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Intersection(ho_RegionLines1, ho_ErosionRectangle, out ExpTmpOutVar_0
                    );
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                // Pixels of the line component are removed so that a line is never counted as
                // chip.
                HOperatorSet.Difference(ho_RegionLines1, ho_ArtificialComponentZoom, out ExpTmpOutVar_0);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            ho_RegionOpening.Dispose();
            // The 1 by 3 opening keeps only pixels in vertical runs of at least 3 rows; these act
            // as seeds.
            HOperatorSet.OpeningRectangle1(ho_RegionLines1, out ho_RegionOpening, 1,
                3);
            ho_RegionDilation.Dispose();
            // Dilating the seeds by 11 by 11 and intersecting with the unopened candidates
            // restores candidate pixels within 5 pixels of a seed, while thin pixels far from any
            // seed drop out.
            HOperatorSet.DilationRectangle1(ho_RegionOpening, out ho_RegionDilation, 11,
                11);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Intersection(ho_RegionLines1, ho_RegionDilation, out ExpTmpOutVar_0
                    );
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                // The 5 by 5 closing fills small holes and gaps, and the 3 by 3 opening that
                // follows removes thin spurs.
                HOperatorSet.ClosingRectangle1(ho_RegionLines1, out ExpTmpOutVar_0, 5,
                    5);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.OpeningRectangle1(ho_RegionLines1, out ExpTmpOutVar_0, 3,
                    3);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Connection(ho_RegionLines1, out ExpTmpOutVar_0);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                // Only components whose bounding box is at least 7 columns wide and, in the next
                // step, at least 7 rows tall are kept.
                HOperatorSet.SelectShape(ho_RegionLines1, out ExpTmpOutVar_0, "width",
                    "and", 7, 99999);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.SelectShape(ho_RegionLines1, out ExpTmpOutVar_0, "height",
                    "and", 7, 99999);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            ho_RegionUnion.Dispose();
            // The surviving blobs are merged into one region for the final union with the band
            // search.
            HOperatorSet.Union1(ho_RegionLines1, out ho_RegionUnion);

            //=================================================================

            HOperatorSet.Intensity(ho_RegionMoved, ho_GImagePart, out hv_Intensity,
                out hv_Variation);
            ho_RegionMovedZoom.Dispose();
            HOperatorSet.Difference(ho_GImagePart, ho_RegionMoved, out ho_RegionMovedZoom);
            HOperatorSet.OverpaintRegion(ho_GImagePart, ho_RegionMovedZoom, hv_Intensity, "fill");
            ho_ImageMean.Dispose();
            // A 51 by 1 mean smooths each row before the adaptive threshold.
            HOperatorSet.MeanImage(ho_GImagePart, out ho_ImageMean, 51, 1);

            ho_RegionLines1.Dispose();
            // The lower limit is min(I + max(I, 30), 255). For example, I = 50 gives 100, I = 20
            // gives 50, and I = 150 gives 255, so that only smoothed pixels of exactly 255 pass.
            HOperatorSet.Threshold(ho_ImageMean, out ho_RegionLines1, (hv_Intensity + (hv_Intensity.TupleMax2(
                30))).TupleMin2(255), 255);

            ho_ErosionRectangle.Dispose();
            // The 101 by 1 erosion trims 50 columns from each side of RegionMoved.
            HOperatorSet.ErosionRectangle1(ho_RegionMoved, out ho_ErosionRectangle,
                101, 1);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Intersection(ho_RegionLines1, ho_ErosionRectangle, out ExpTmpOutVar_0
                    );
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Difference(ho_RegionLines1, ho_ArtificialComponentZoom, out ExpTmpOutVar_0);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                // The 31 by 4 opening keeps only bands that contain a rectangle 31 columns wide
                // and 4 rows high.
                HOperatorSet.OpeningRectangle1(ho_RegionLines1, out ExpTmpOutVar_0,
                    31, 4);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.ClosingRectangle1(ho_RegionLines1, out ExpTmpOutVar_0, 5,
                    5);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Connection(ho_RegionLines1, out ExpTmpOutVar_0);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                // Only bands with a bounding box at least 250 columns wide and at least 3 rows
                // tall remain, which selects long horizontal structures.
                HOperatorSet.SelectShape(ho_RegionLines1, out ExpTmpOutVar_0, "width",
                    "and", 250, 99999);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.SelectShape(ho_RegionLines1, out ExpTmpOutVar_0, "height",
                    "and", 3, 99999);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Union1(ho_RegionLines1, out ExpTmpOutVar_0);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            ho_ChipRegion.Dispose();
            // ChipRegion is the union of the compact blobs and the long bands, both in full-scale
            // coordinates.
            HOperatorSet.Union2(ho_RegionUnion, ho_RegionLines1, out ho_ChipRegion
                );
        }
        else
        {
            // This pass turns the masks to run along columns, but it is not an exact mirror: the
            // subtraction factor is 1.5, both limits are 15, there is no gap closing after the
            // first threshold, there is no 1 by 3 opening after the zoom, and the size limits
            // differ.
            ho_ImageBPartZoom.Dispose();
            HOperatorSet.ZoomImageFactor(ho_ImageBPart, out ho_ImageBPartZoom, 0.5, 0.5,
                "constant");
            ho_RegionMovedZoom.Dispose();
            HOperatorSet.ZoomRegion(ho_RegionMoved, out ho_RegionMovedZoom, 0.5, 0.5);
            //横向-------------------------------------
            ho_ImageClosed.Dispose();
            // A gray closing 75 rows high by 1 column wide works along columns. With the factor
            // 1.5, the limit of 15 matches a raw difference of 10.
            HOperatorSet.GrayClosingRect(ho_ImageBPartZoom, out ho_ImageClosed, 75, 1);
            ho_ImageSub.Dispose();
            HOperatorSet.SubImage(ho_ImageClosed, ho_ImageBPartZoom, out ho_ImageSub, 1.5,
                0);
            ho_RegionLines1.Dispose();
            HOperatorSet.Threshold(ho_ImageSub, out ho_RegionLines1, 15, 255);
            //水平补偿
            ho_ImageOpeningRect.Dispose();
            HOperatorSet.GrayOpeningRect(ho_ImageBPartZoom, out ho_ImageOpeningRect, 75,
                1);
            ho_ImageClosed.Dispose();
            HOperatorSet.GrayClosingRect(ho_ImageOpeningRect, out ho_ImageClosed, 151,
                1);
            ho_ImageSub.Dispose();
            HOperatorSet.SubImage(ho_ImageClosed, ho_ImageOpeningRect, out ho_ImageSub,
                1.5, 0);
            ho_RegionLines2.Dispose();
            HOperatorSet.Threshold(ho_ImageSub, out ho_RegionLines2, 15, 255);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Union2(ho_RegionLines1, ho_RegionLines2, out ExpTmpOutVar_0);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Intersection(ho_RegionLines1, ho_RegionMovedZoom, out ExpTmpOutVar_0
                    );
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                // The 3 by 15 opening keeps parts 3 columns wide and 15 rows tall, and the 1 by 35
                // closing joins pieces in the same column across gaps shorter than 35 rows.
                HOperatorSet.OpeningRectangle1(ho_RegionLines1, out ExpTmpOutVar_0, 3, 15);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.ClosingRectangle1(ho_RegionLines1, out ExpTmpOutVar_0, 1, 35);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            HOperatorSet.GetImageSize(ho_ImageSub, out hv_Width, out hv_Height);
            ho_Rectangle.Dispose();
            // Two row bands, each 2*hv_Add tall and spanning columns 0 to 1000, are centred at one
            // quarter and three quarters of the height. A half-scale height of 1200 gives rows 100
            // to 500 and 700 to 1100.
            HOperatorSet.GenRectangle1(out ho_Rectangle, ((((new HTuple(0.25)).TupleMult(hv_Height)) - hv_Add)).TupleConcat(
                ((new HTuple(0.75)).TupleMult(hv_Height)) - hv_Add), (new HTuple(0)).TupleConcat(
                new HTuple(0)), ((((new HTuple(0.25)).TupleMult(hv_Height)) + hv_Add)).TupleConcat(
                ((new HTuple(0.75)).TupleMult(hv_Height)) + hv_Add), ((new HTuple(1000)).TupleConcat(
                new HTuple(1000))));
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Intersection(ho_Rectangle, ho_RegionLines1, out ExpTmpOutVar_0);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            ho_ArtificialComponentZoom.Dispose();
            HOperatorSet.ZoomRegion(ho_RegionLines1, out ho_ArtificialComponentZoom, 2,
                2);
            ho_ConnectedRegions.Dispose();
            HOperatorSet.Connection(ho_ArtificialComponentZoom, out ho_ConnectedRegions
                );
            ho_ArtificialComponentZoom.Dispose();
            HOperatorSet.SelectShapeStd(ho_ConnectedRegions, out ho_ArtificialComponentZoom,
                "max_area", 70);
            ho_DiffRegion.Dispose();
            // The 35 by 51 dilation grows the component by 17 columns on each side and 25 rows
            // above and below.
            HOperatorSet.DilationRectangle1(ho_ArtificialComponentZoom, out ho_DiffRegion,
                35, 51);
            HOperatorSet.Intensity(ho_RegionMoved, ho_GImagePart, out hv_Intensity,
                out hv_Variation);
            ho_RegionMovedZoom.Dispose();
            HOperatorSet.Difference(ho_GImagePart, ho_RegionMoved, out ho_RegionMovedZoom);
            HOperatorSet.OverpaintRegion(ho_GImagePart, ho_RegionMovedZoom, hv_Intensity, "fill");
            ho_ImageMean.Dispose();
            // A 1 by 151 mean averages along each column, so candidates are pixels that are bright
            // relative to their column neighbourhood.
            HOperatorSet.MeanImage(ho_GImagePart, out ho_ImageMean, 1, 151);
            ho_ImageSub.Dispose();
            HOperatorSet.SubImage(ho_GImagePart, ho_ImageMean, out ho_ImageSub, 1, 0);
            ho_RegionLines1.Dispose();
            HOperatorSet.Threshold(ho_ImageSub, out ho_RegionLines1, 35, 255);
            ho_RegionThreshold2.Dispose();
            HOperatorSet.Threshold(ho_GImagePart, out ho_RegionThreshold2, 70, 255);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Intersection(ho_RegionLines1, ho_RegionThreshold2, out ExpTmpOutVar_0
                    );
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            ho_ErosionRectangle.Dispose();
            // The 1 by 11 erosion trims the placement region on its top and bottom edges, so
            // bright edge pixels there are not taken as chip.
            HOperatorSet.ErosionRectangle1(ho_RegionMoved, out ho_ErosionRectangle,
                1, 11);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Intersection(ho_RegionLines1, ho_ErosionRectangle, out ExpTmpOutVar_0
                    );
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Difference(ho_RegionLines1, ho_ArtificialComponentZoom, out ExpTmpOutVar_0);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            ho_RegionOpening.Dispose();
            // The 3 by 1 opening keeps pixels in horizontal runs of at least 3 columns as seeds
            // for the 11 by 11 dilation that follows.
            HOperatorSet.OpeningRectangle1(ho_RegionLines1, out ho_RegionOpening, 3,
                1);
            ho_RegionDilation.Dispose();
            HOperatorSet.DilationRectangle1(ho_RegionOpening, out ho_RegionDilation, 11,
                11);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Intersection(ho_RegionLines1, ho_RegionDilation, out ExpTmpOutVar_0
                    );
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.ClosingRectangle1(ho_RegionLines1, out ExpTmpOutVar_0, 5,
                    5);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.OpeningRectangle1(ho_RegionLines1, out ExpTmpOutVar_0, 3,
                    3);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Connection(ho_RegionLines1, out ExpTmpOutVar_0);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                // Kept components must be at least 4 columns wide and 7 rows tall.
                HOperatorSet.SelectShape(ho_RegionLines1, out ExpTmpOutVar_0, "width",
                    "and", 4, 99999);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.SelectShape(ho_RegionLines1, out ExpTmpOutVar_0, "height",
                    "and", 7, 99999);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            ho_RegionUnion.Dispose();
            HOperatorSet.Union1(ho_RegionLines1, out ho_RegionUnion);

            //=================================================================
            HOperatorSet.Intensity(ho_RegionMoved, ho_GImagePart, out hv_Intensity,
                out hv_Variation);
            ho_RegionMovedZoom.Dispose();
            HOperatorSet.Difference(ho_GImagePart, ho_RegionMoved, out ho_RegionMovedZoom);
            HOperatorSet.OverpaintRegion(ho_GImagePart, ho_RegionMovedZoom, hv_Intensity, "fill");
            ho_ImageMean.Dispose();
            // A 1 by 51 mean smooths each column before the same adaptive limit as the row-wise
            // pass.
            HOperatorSet.MeanImage(ho_GImagePart, out ho_ImageMean, 1, 51);

            ho_RegionLines1.Dispose();
            HOperatorSet.Threshold(ho_ImageMean, out ho_RegionLines1, (hv_Intensity + (hv_Intensity.TupleMax2(
                30))).TupleMin2(255), 255);

            ho_ErosionRectangle.Dispose();
            // The 1 by 101 erosion trims 50 rows from the top and bottom of RegionMoved.
            HOperatorSet.ErosionRectangle1(ho_RegionMoved, out ho_ErosionRectangle,
                1, 101);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Intersection(ho_RegionLines1, ho_ErosionRectangle, out ExpTmpOutVar_0
                    );
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Difference(ho_RegionLines1, ho_ArtificialComponentZoom, out ExpTmpOutVar_0);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                // The 4 by 31 opening keeps bands at least 4 columns wide and 31 rows tall.
                HOperatorSet.OpeningRectangle1(ho_RegionLines1, out ExpTmpOutVar_0,
                    4, 31);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.ClosingRectangle1(ho_RegionLines1, out ExpTmpOutVar_0, 5,
                    5);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Connection(ho_RegionLines1, out ExpTmpOutVar_0);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.SelectShape(ho_RegionLines1, out ExpTmpOutVar_0, "width",
                    "and", 3, 99999);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                // A height of at least 250 rows selects long vertical bands.
                HOperatorSet.SelectShape(ho_RegionLines1, out ExpTmpOutVar_0, "height",
                    "and", 250, 99999);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.Union1(ho_RegionLines1, out ExpTmpOutVar_0);
                ho_RegionLines1.Dispose();
                ho_RegionLines1 = ExpTmpOutVar_0;
            }
            ho_ChipRegion.Dispose();
            HOperatorSet.Union2(ho_RegionUnion, ho_RegionLines1, out ho_ChipRegion
                );
        }

        // Every local iconic object is disposed here; DiffRegion and ChipRegion are returned
        // undisposed and are the caller's to dispose.
        ho_ImageBPartZoom.Dispose();
        ho_RegionMovedZoom.Dispose();
        ho_ImageClosed.Dispose();
        ho_ImageSub.Dispose();
        ho_RegionLines1.Dispose();
        ho_ImageOpeningRect.Dispose();
        ho_RegionLines2.Dispose();
        ho_Rectangle.Dispose();
        ho_ArtificialComponentZoom.Dispose();
        ho_ConnectedRegions.Dispose();
        ho_ImageMean.Dispose();
        ho_RegionThreshold2.Dispose();
        ho_ErosionRectangle.Dispose();
        ho_RegionOpening.Dispose();
        ho_RegionDilation.Dispose();
        ho_RegionUnion.Dispose();

        return;
    }

}

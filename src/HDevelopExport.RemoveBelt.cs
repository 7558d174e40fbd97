/*
 * Builds a belt mask from a binary region and an image. The region is first reduced to its largest
 * filled component. A belt angle and a width ratio are then either taken from the caller's tuple
 * or estimated from a half-scale copy of the region. For a near-vertical or near-horizontal angle,
 * a band is built around the long straight runs of the region, and the region's smoothed outline
 * is removed from it to form the output. Estimated parameters go only to a tuple file, not back to
 * the caller, and temporaries are disposed before each reassignment and again at both exits.
 */
#region HALCON Designer code generation (HDevelop Export)
using HalconDotNet;

public partial class HDevelopExport
{
    // ------------------------------------------------------------
    // Procedure definitions (to be compiled)
    // ------------------------------------------------------------
		public void RemoveBelt (HObject ho_Region, HObject ho_Image, out HObject ho_BeltRegion, 
			HTuple hv_BeltPar)
		{
		    // Local iconic variables 

		    HObject ho_Image1, ho_RegionZoomed = null, ho_RegionOpening = null;
		    // Every later step replaces one of these in place, so each name can hold different
		    // data at different points; ho_ErodedImg and ho_Difference are reused with a second
		    // meaning near the end of each branch.
		    HObject ho_RegionUnion = null, ho_ConnectedRegions = null, ho_RegionOpening1 = null;
		    HObject ho_RegionIntersection = null, ho_RegionNormalLine = null;
		    HObject ho_RegionDilation1 = null, ho_RegionDilation2 = null, ho_RegionDilation21 = null;
		    HObject ho_ErodedImg = null, ho_Difference = null, ho_Difference1 = null;
		    HObject ho_CancelHatRegion = null, ho_RegionMoved = null, ho_ResiduePlus = null;
		    HObject ho_RegionDilation4 = null, ho_SwsRegion1 = null, ho_SwsRegion2 = null;
		    HObject ho_ConnectedRegions5 = null, ho_RegionPointes = null, ho_ConnectedRegions3 = null;
		    HObject ho_SelectedRegions3 = null, ho_ObjectSelected = null, ho_RegionIntersection1 = null;
		    HObject ho_SelectedObj = null, ho_ElementTrans = null, ho_UnionTrans = null;
		    HObject ho_RegionClosing = null, ho_OpenWhite = null, ho_RegionBelt = null;
		    HObject ho_RegionPoints1 = null, ho_RegionDilation3 = null;
		    HObject ho_Region_COPY_INP_TMP;
		    // Works on a copy so the in-place closings, openings and fills below never change the
		    // caller's region.
		    ho_Region_COPY_INP_TMP = ho_Region.CopyObj(1, -1);

		    // Local control variables 

		    HTuple hv_Width = null, hv_Height = null;
		    HTuple hv_Area = new HTuple(), hv_Row = new HTuple();
		    HTuple hv_Column = new HTuple(), hv_Number = new HTuple();
		    HTuple hv_Row1 = new HTuple(), hv_Column1 = new HTuple();
		    HTuple hv_Row2 = new HTuple(), hv_Column2 = new HTuple();
		    HTuple hv_HalfWidth = null, hv_Area1 = new HTuple();
		    HTuple hv_Row3 = new HTuple(), hv_Column3 = new HTuple();
		    HTuple hv_Number1 = new HTuple(), hv_IndexNumber = new HTuple();
		    // Estimation replaces only this clone, so estimated values never reach the caller
		    // through the parameter.
		    HTuple hv_BeltPar_COPY_INP_TMP = hv_BeltPar.Clone();

		    // Initialize local and output iconic variables 
		    HOperatorSet.GenEmptyObj(out ho_BeltRegion);
		    HOperatorSet.GenEmptyObj(out ho_Image1);
		    HOperatorSet.GenEmptyObj(out ho_RegionZoomed);
		    HOperatorSet.GenEmptyObj(out ho_RegionOpening);
		    HOperatorSet.GenEmptyObj(out ho_RegionUnion);
		    HOperatorSet.GenEmptyObj(out ho_ConnectedRegions);
		    HOperatorSet.GenEmptyObj(out ho_RegionOpening1);
		    HOperatorSet.GenEmptyObj(out ho_RegionIntersection);
		    HOperatorSet.GenEmptyObj(out ho_RegionNormalLine);
		    HOperatorSet.GenEmptyObj(out ho_RegionDilation1);
		    HOperatorSet.GenEmptyObj(out ho_RegionDilation2);
		    HOperatorSet.GenEmptyObj(out ho_RegionDilation21);
		    HOperatorSet.GenEmptyObj(out ho_ErodedImg);
		    HOperatorSet.GenEmptyObj(out ho_Difference);
		    HOperatorSet.GenEmptyObj(out ho_Difference1);
		    HOperatorSet.GenEmptyObj(out ho_CancelHatRegion);
		    HOperatorSet.GenEmptyObj(out ho_RegionMoved);
		    HOperatorSet.GenEmptyObj(out ho_ResiduePlus);
		    HOperatorSet.GenEmptyObj(out ho_RegionDilation4);
		    HOperatorSet.GenEmptyObj(out ho_SwsRegion1);
		    HOperatorSet.GenEmptyObj(out ho_SwsRegion2);
		    HOperatorSet.GenEmptyObj(out ho_ConnectedRegions5);
		    HOperatorSet.GenEmptyObj(out ho_RegionPointes);
		    HOperatorSet.GenEmptyObj(out ho_ConnectedRegions3);
		    HOperatorSet.GenEmptyObj(out ho_SelectedRegions3);
		    HOperatorSet.GenEmptyObj(out ho_ObjectSelected);
		    HOperatorSet.GenEmptyObj(out ho_RegionIntersection1);
		    HOperatorSet.GenEmptyObj(out ho_SelectedObj);
		    HOperatorSet.GenEmptyObj(out ho_ElementTrans);
		    HOperatorSet.GenEmptyObj(out ho_UnionTrans);
		    HOperatorSet.GenEmptyObj(out ho_RegionClosing);
		    HOperatorSet.GenEmptyObj(out ho_OpenWhite);
		    HOperatorSet.GenEmptyObj(out ho_RegionBelt);
		    HOperatorSet.GenEmptyObj(out ho_RegionPoints1);
		    HOperatorSet.GenEmptyObj(out ho_RegionDilation3);

		    // Width and Height are the full image size; all later mask sizes and ratios are scaled
		    // from them.
		    HOperatorSet.GetImageSize(ho_Image, out hv_Width, out hv_Height);
		    ho_Image1.Dispose();
		    HOperatorSet.AccessChannel(ho_Image, out ho_Image1, 1);
		    {
		        HObject ExpTmpOutVar_0;
		        // A 3-wide, 33-tall closing bridges vertical gaps of up to about 32 rows but only
		        // 2-pixel horizontal gaps, so broken column runs join before the hole filling.
		        HOperatorSet.ClosingRectangle1(ho_Region_COPY_INP_TMP, out ExpTmpOutVar_0, 3, 33);
		        ho_Region_COPY_INP_TMP.Dispose();
		        ho_Region_COPY_INP_TMP = ExpTmpOutVar_0;
		    }
		    {
		        HObject ExpTmpOutVar_0;
		        HOperatorSet.FillUp(ho_Region_COPY_INP_TMP, out ExpTmpOutVar_0);
		        ho_Region_COPY_INP_TMP.Dispose();
		        ho_Region_COPY_INP_TMP = ExpTmpOutVar_0;
		    }
		    {
		        HObject ExpTmpOutVar_0;
		        // Splitting into components and keeping only the largest one drops small specks,
		        // so the shape tests below see one body.
		        HOperatorSet.Connection(ho_Region_COPY_INP_TMP, out ExpTmpOutVar_0);
		        ho_Region_COPY_INP_TMP.Dispose();
		        ho_Region_COPY_INP_TMP = ExpTmpOutVar_0;
		    }
		    {
		        HObject ExpTmpOutVar_0;
		        HOperatorSet.SelectShapeStd(ho_Region_COPY_INP_TMP, out ExpTmpOutVar_0, 
		            "max_area", 0);
		        ho_Region_COPY_INP_TMP.Dispose();
		        ho_Region_COPY_INP_TMP = ExpTmpOutVar_0;
		    }
		    {
		        HObject ExpTmpOutVar_0;
		        // Merges the selection back into a single region; later steps treat the copy as
		        // one region, not as a set of components.
		        HOperatorSet.Union1(ho_Region_COPY_INP_TMP, out ExpTmpOutVar_0);
		        ho_Region_COPY_INP_TMP.Dispose();
		        ho_Region_COPY_INP_TMP = ExpTmpOutVar_0;
		    }
		    // An empty tuple means estimate the parameters; the estimate is built as [angle in
		    // radians, strip count, width ratio], and that layout is what the code after this
		    // block reads.
		    if ((int)(new HTuple((new HTuple(hv_BeltPar_COPY_INP_TMP.TupleLength())).TupleLess(1))) != 0)
		    {
		        ho_RegionZoomed.Dispose();
		        // The region is halved, but the mask sizes stay in full-image pixels: a 1-wide
		        // opening 0.45*Height tall keeps only columns spanning 90% of the half-scale
		        // height.
		        HOperatorSet.ZoomRegion(ho_Region_COPY_INP_TMP, out ho_RegionZoomed, 0.5, 0.5);
		        ho_RegionOpening.Dispose();
		        HOperatorSet.OpeningRectangle1(ho_RegionZoomed, out ho_RegionOpening, 1, 
		            0.45 * hv_Height);
		        {
		            HObject ExpTmpOutVar_0;
		            // A 51-wide, 1-tall closing merges vertical strips whose horizontal gaps are
		            // below about 51 half-scale columns, so adjacent fragments count as one strip.
		            HOperatorSet.ClosingRectangle1(ho_RegionOpening, out ExpTmpOutVar_0, 51, 1);
		            ho_RegionOpening.Dispose();
		            ho_RegionOpening = ExpTmpOutVar_0;
		        }
		        ho_RegionUnion.Dispose();
		        HOperatorSet.Union1(ho_RegionOpening, out ho_RegionUnion);
		        HOperatorSet.AreaCenter(ho_RegionUnion, out hv_Area, out hv_Row, out hv_Column);
		        // A non-empty result means long vertical runs exist, so the belt is taken as
		        // vertical.
		        if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
		        {
		            hv_BeltPar_COPY_INP_TMP = (new HTuple(90)).TupleRad();
		            ho_ConnectedRegions.Dispose();
		            HOperatorSet.Connection(ho_RegionOpening, out ho_ConnectedRegions);
		            HOperatorSet.CountObj(ho_ConnectedRegions, out hv_Number);
		            // The count is 0 for a single strip and otherwise capped at 3: one strip gives
		            // 0, two give 2, five give 3.
		            if ((int)(new HTuple(hv_Number.TupleLess(2))) != 0)
		            {
		                hv_BeltPar_COPY_INP_TMP = hv_BeltPar_COPY_INP_TMP.TupleConcat(0);
		            }
		            else
		            {
		                hv_BeltPar_COPY_INP_TMP = hv_BeltPar_COPY_INP_TMP.TupleConcat((new HTuple(3)).TupleMin2(
		                    hv_Number));
		            }
		            ho_RegionOpening1.Dispose();
		            // Keeps horizontal runs at least 0.2*Width long, which is 40% of the
		            // half-scale width; intersecting them with the strips measures how far these
		            // runs reach along the strip direction.
		            HOperatorSet.OpeningRectangle1(ho_RegionZoomed, out ho_RegionOpening1, 
		                0.2 * hv_Width, 1);
		            ho_RegionIntersection.Dispose();
		            HOperatorSet.Intersection(ho_RegionOpening1, ho_RegionUnion, out ho_RegionIntersection);
		            HOperatorSet.SmallestRectangle1(ho_RegionIntersection, out hv_Row1, out hv_Column1, 
		                out hv_Row2, out hv_Column2);
		            // Row2-Row1 is in half-scale pixels, so it is reduced by 50 and then doubled.
		            // With Height 1000 and a span of 300, the ratio is (1000-2*250)/1000 = 0.5.
		            hv_BeltPar_COPY_INP_TMP = hv_BeltPar_COPY_INP_TMP.TupleConcat((hv_Height - (2.0 * ((hv_Row2 - hv_Row1) - 50))) / hv_Height);
		        }
		        else
		        {
		            ho_RegionOpening.Dispose();
		            // This is the same test turned 90 degrees: horizontal runs spanning 90% of the
		            // half-scale width, then a 1-wide, 51-tall closing.
		            HOperatorSet.OpeningRectangle1(ho_RegionZoomed, out ho_RegionOpening, 
		                0.45 * hv_Width, 1);
		            {
		                HObject ExpTmpOutVar_0;
		                HOperatorSet.ClosingRectangle1(ho_RegionOpening, out ExpTmpOutVar_0, 1, 51);
		                ho_RegionOpening.Dispose();
		                ho_RegionOpening = ExpTmpOutVar_0;
		            }
		            ho_RegionUnion.Dispose();
		            HOperatorSet.Union1(ho_RegionOpening, out ho_RegionUnion);
		            HOperatorSet.AreaCenter(ho_RegionUnion, out hv_Area, out hv_Row, out hv_Column);
		            if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
		            {
		                // Angle 0 marks a horizontal belt; the count and ratio follow the same
		                // rules as the vertical case, with rows and columns swapped.
		                hv_BeltPar_COPY_INP_TMP = (new HTuple(0)).TupleRad();
		                ho_ConnectedRegions.Dispose();
		                HOperatorSet.Connection(ho_RegionOpening, out ho_ConnectedRegions);
		                HOperatorSet.CountObj(ho_ConnectedRegions, out hv_Number);
		                if ((int)(new HTuple(hv_Number.TupleLess(2))) != 0)
		                {
		                    hv_BeltPar_COPY_INP_TMP = hv_BeltPar_COPY_INP_TMP.TupleConcat(0);
		                }
		                else
		                {
		                    hv_BeltPar_COPY_INP_TMP = hv_BeltPar_COPY_INP_TMP.TupleConcat((new HTuple(3)).TupleMin2(
		                        hv_Number));
		                }
		                ho_RegionOpening1.Dispose();
		                HOperatorSet.OpeningRectangle1(ho_RegionZoomed, out ho_RegionOpening1, 
		                    1, 0.2 * hv_Height);
		                ho_RegionIntersection.Dispose();
		                HOperatorSet.Intersection(ho_RegionOpening1, ho_RegionUnion, out ho_RegionIntersection);
		                HOperatorSet.SmallestRectangle1(ho_RegionIntersection, out hv_Row1, out hv_Column1, 
		                    out hv_Row2, out hv_Column2);
		                // The ratio is relative to the width here. With Width 2000 and a column
		                // span of 400, it is (2000-2*350)/2000 = 0.65.
		                hv_BeltPar_COPY_INP_TMP = hv_BeltPar_COPY_INP_TMP.TupleConcat((hv_Width - (2.0 * ((hv_Column2 - hv_Column1) - 50))) / hv_Width);
		            }
		            else
		            {
		                // When neither direction yields runs, the tuple becomes [pi, 0, 0] and the
		                // method exits at once; the file write below is skipped, so nothing is
		                // saved for this case.
		                hv_BeltPar_COPY_INP_TMP = (new HTuple(180)).TupleRad();
		                hv_BeltPar_COPY_INP_TMP = hv_BeltPar_COPY_INP_TMP.TupleConcat((new HTuple(0)).TupleConcat(
		                    0));
		                // The output is an empty region. This cleanup list repeats the one at the
		                // end, so any new iconic variable must be disposed in both places.
		                ho_BeltRegion.Dispose();
		                HOperatorSet.GenEmptyRegion(out ho_BeltRegion);
		                ho_Region_COPY_INP_TMP.Dispose();
		                ho_Image1.Dispose();
		                ho_RegionZoomed.Dispose();
		                ho_RegionOpening.Dispose();
		                ho_RegionUnion.Dispose();
		                ho_ConnectedRegions.Dispose();
		                ho_RegionOpening1.Dispose();
		                ho_RegionIntersection.Dispose();
		                ho_RegionNormalLine.Dispose();
		                ho_RegionDilation1.Dispose();
		                ho_RegionDilation2.Dispose();
		                ho_RegionDilation21.Dispose();
		                ho_ErodedImg.Dispose();
		                ho_Difference.Dispose();
		                ho_Difference1.Dispose();
		                ho_CancelHatRegion.Dispose();
		                ho_RegionMoved.Dispose();
		                ho_ResiduePlus.Dispose();
		                ho_RegionDilation4.Dispose();
		                ho_SwsRegion1.Dispose();
		                ho_SwsRegion2.Dispose();
		                ho_ConnectedRegions5.Dispose();
		                ho_RegionPointes.Dispose();
		                ho_ConnectedRegions3.Dispose();
		                ho_SelectedRegions3.Dispose();
		                ho_ObjectSelected.Dispose();
		                ho_RegionIntersection1.Dispose();
		                ho_SelectedObj.Dispose();
		                ho_ElementTrans.Dispose();
		                ho_UnionTrans.Dispose();
		                ho_RegionClosing.Dispose();
		                ho_OpenWhite.Dispose();
		                ho_RegionBelt.Dispose();
		                ho_RegionPoints1.Dispose();
		                ho_RegionDilation3.Dispose();

		                return;
		            }
		        }
		        // The file name is relative, so the file lands in the process's current directory;
		        // it is written only when a direction was found.
		        HOperatorSet.WriteTuple(hv_BeltPar_COPY_INP_TMP, "BeltPar.tup");
		    }
		    // HalfWidth is Height times the ratio. With Height 1000 and ratio 0.5 it is 500, so the
		    // vertical branch's erosion mask is 1000 long; the horizontal branch, whose ratio is
		    // relative to the width, sizes its mask from Width instead.
		    hv_HalfWidth = hv_Height * (hv_BeltPar_COPY_INP_TMP.TupleSelect(2));
		    // Both bounds are strict: exactly 45 or 135 degrees falls to the final else, as does
		    // 180 degrees. This test reads element 0 and the branches read element 2, so a
		    // caller-supplied tuple needs at least three elements.
		    if ((int)((new HTuple(((hv_BeltPar_COPY_INP_TMP.TupleSelect(0))).TupleGreater((new HTuple(45)).TupleRad()
		        ))).TupleAnd(new HTuple(((hv_BeltPar_COPY_INP_TMP.TupleSelect(0))).TupleLess(
		        (new HTuple(135)).TupleRad())))) != 0)
		    {
		        ho_RegionOpening.Dispose();
		        // On the full-size region, only vertical runs covering 90% of the image height are
		        // kept.
		        HOperatorSet.OpeningRectangle1(ho_Region_COPY_INP_TMP, out ho_RegionOpening, 
		            1, 0.9 * hv_Height);
		        {
		            HObject ExpTmpOutVar_0;
		            HOperatorSet.Connection(ho_RegionOpening, out ExpTmpOutVar_0);
		            ho_RegionOpening.Dispose();
		            ho_RegionOpening = ExpTmpOutVar_0;
		        }
		        {
		            HObject ExpTmpOutVar_0;
		            // Each surviving strip becomes its axis-parallel bounding box, which removes
		            // jagged edges before widening.
		            HOperatorSet.ShapeTrans(ho_RegionOpening, out ExpTmpOutVar_0, "rectangle1");
		            ho_RegionOpening.Dispose();
		            ho_RegionOpening = ExpTmpOutVar_0;
		        }
		        ho_RegionNormalLine.Dispose();
		        // A 201x201 dilation widens each box by about 100 pixels on every side, forming
		        // the base band.
		        HOperatorSet.DilationRectangle1(ho_RegionOpening, out ho_RegionNormalLine, 
		            201, 201);
		        ho_RegionDilation1.Dispose();
		        // The 251-wide dilation adds about 125 columns on each side of the band and the
		        // 51-wide one adds about 25; the wider one bounds the side zones searched below.
		        HOperatorSet.DilationRectangle1(ho_RegionNormalLine, out ho_RegionDilation1, 
		            251, 1);
		        ho_RegionDilation2.Dispose();
		        HOperatorSet.DilationRectangle1(ho_RegionNormalLine, out ho_RegionDilation2, 
		            101, 1);
		        ho_RegionDilation21.Dispose();
		        HOperatorSet.DilationRectangle1(ho_RegionNormalLine, out ho_RegionDilation21, 
		            51, 1);
		        ho_ErodedImg.Dispose();
		        // This erodes the image domain vertically by a mask 2*HalfWidth tall, trimming
		        // about HalfWidth rows from the top and bottom. With Height 1000 and ratio 0.3,
		        // the mask is 600 rows and roughly the middle 400 rows remain.
		        HOperatorSet.ErosionRectangle1(ho_Image, out ho_ErodedImg, 1, 2 * hv_HalfWidth);
		        ho_Difference.Dispose();
		        // Keeps only the parts of the narrowly widened band that lie outside the central
		        // rows, in the top and bottom zones.
		        HOperatorSet.Difference(ho_RegionDilation21, ho_ErodedImg, out ho_Difference);
		        ho_Difference1.Dispose();
		        // The side margins of the wide band, outside the base band itself.
		        HOperatorSet.Difference(ho_RegionDilation1, ho_RegionNormalLine, out ho_Difference1);
		        {
		            HObject ExpTmpOutVar_0;
		            // Removing the central rows confines the side margins to the top and bottom
		            // zones.
		            HOperatorSet.Difference(ho_Difference1, ho_ErodedImg, out ExpTmpOutVar_0);
		            ho_Difference1.Dispose();
		            ho_Difference1 = ExpTmpOutVar_0;
		        }
		        {
		            HObject ExpTmpOutVar_0;
		            // A 75-wide, 1-tall opening keeps only horizontal runs at least 75 pixels
		            // long; this copy is also what the later union starts from.
		            HOperatorSet.OpeningRectangle1(ho_Region_COPY_INP_TMP, out ExpTmpOutVar_0, 
		                75, 1);
		            ho_Region_COPY_INP_TMP.Dispose();
		            ho_Region_COPY_INP_TMP = ExpTmpOutVar_0;
		        }
		        ho_CancelHatRegion.Dispose();
		        HOperatorSet.Intersection(ho_Difference1, ho_Region_COPY_INP_TMP, out ho_CancelHatRegion);
		        {
		            HObject ExpTmpOutVar_0;
		            // Within the side zones, a 1-wide, 15-tall opening keeps only parts at least
		            // 15 rows tall.
		            HOperatorSet.OpeningRectangle1(ho_CancelHatRegion, out ExpTmpOutVar_0, 1, 15);
		            ho_CancelHatRegion.Dispose();
		            ho_CancelHatRegion = ExpTmpOutVar_0;
		        }
		        ho_RegionMoved.Dispose();
		        // Subtracting a copy shifted down one row leaves the pixels whose upper neighbour
		        // is outside the region, which are the top edges.
		        HOperatorSet.MoveRegion(ho_CancelHatRegion, out ho_RegionMoved, 1, 0);
		        ho_ResiduePlus.Dispose();
		        HOperatorSet.Difference(ho_CancelHatRegion, ho_RegionMoved, out ho_ResiduePlus);
		        ho_RegionDilation4.Dispose();
		        // The central zone grows by about 2 rows so edges that touch it are excluded.
		        HOperatorSet.DilationRectangle1(ho_ErodedImg, out ho_RegionDilation4, 1, 5);
		        ho_SwsRegion1.Dispose();
		        HOperatorSet.Difference(ho_ResiduePlus, ho_RegionDilation4, out ho_SwsRegion1);
		        {
		            HObject ExpTmpOutVar_0;
		            HOperatorSet.Connection(ho_SwsRegion1, out ExpTmpOutVar_0);
		            ho_SwsRegion1.Dispose();
		            ho_SwsRegion1 = ExpTmpOutVar_0;
		        }
		        {
		            HObject ExpTmpOutVar_0;
		            // Only top-edge pieces at least 15 pixels wide are kept, which drops short
		            // edge fragments.
		            HOperatorSet.SelectShape(ho_SwsRegion1, out ExpTmpOutVar_0, "width", 
		                "and", 15, 99999);
		            ho_SwsRegion1.Dispose();
		            ho_SwsRegion1 = ExpTmpOutVar_0;
		        }
		        ho_RegionMoved.Dispose();
		        // Shifting up one row instead gives the bottom edges, which are filtered the same
		        // way.
		        HOperatorSet.MoveRegion(ho_CancelHatRegion, out ho_RegionMoved, -1, 0);
		        ho_ResiduePlus.Dispose();
		        HOperatorSet.Difference(ho_CancelHatRegion, ho_RegionMoved, out ho_ResiduePlus);
		        ho_SwsRegion2.Dispose();
		        HOperatorSet.Difference(ho_ResiduePlus, ho_RegionDilation4, out ho_SwsRegion2);
		        {
		            HObject ExpTmpOutVar_0;
		            HOperatorSet.Connection(ho_SwsRegion2, out ExpTmpOutVar_0);
		            ho_SwsRegion2.Dispose();
		            ho_SwsRegion2 = ExpTmpOutVar_0;
		        }
		        {
		            HObject ExpTmpOutVar_0;
		            HOperatorSet.SelectShape(ho_SwsRegion2, out ExpTmpOutVar_0, "width", 
		                "and", 15, 99999);
		            ho_SwsRegion2.Dispose();
		            ho_SwsRegion2 = ExpTmpOutVar_0;
		        }
		        {
		            HObject ExpTmpOutVar_0;
		            HOperatorSet.Union2(ho_SwsRegion2, ho_SwsRegion1, out ExpTmpOutVar_0);
		            ho_SwsRegion1.Dispose();
		            ho_SwsRegion1 = ExpTmpOutVar_0;
		        }
		        ho_ConnectedRegions5.Dispose();
		        HOperatorSet.Connection(ho_SwsRegion1, out ho_ConnectedRegions5);
		        // Each remaining edge piece yields one centroid. With no pieces, the tuples are
		        // empty and the point region below is empty.
		        HOperatorSet.AreaCenter(ho_ConnectedRegions5, out hv_Area1, out hv_Row3, 
		            out hv_Column3);
		        ho_RegionPointes.Dispose();
		        // One point region holds all centroids; the loop below picks out the subset for
		        // each top or bottom band piece.
		        HOperatorSet.GenRegionPoints(out ho_RegionPointes, hv_Row3, hv_Column3);
		        ho_ConnectedRegions3.Dispose();
		        // Each component is a separate band piece in the top or bottom zone.
		        HOperatorSet.Connection(ho_Difference, out ho_ConnectedRegions3);
		        HOperatorSet.CountObj(ho_ConnectedRegions3, out hv_Number1);
		        ho_SelectedRegions3.Dispose();
		        HOperatorSet.GenEmptyRegion(out ho_SelectedRegions3);
		        HTuple end_val96 = hv_Number1;
		        HTuple step_val96 = 1;
		        // The loop runs from 1 to Number1 inclusive, matching the 1-based SelectObj index,
		        // and does not run when there are no pieces.
		        for (hv_IndexNumber = 1; hv_IndexNumber.Continue(end_val96, step_val96); hv_IndexNumber = hv_IndexNumber.TupleAdd(step_val96))
		        {
		            ho_ObjectSelected.Dispose();
		            HOperatorSet.SelectObj(ho_ConnectedRegions3, out ho_ObjectSelected, hv_IndexNumber);
		            {
		                HObject ExpTmpOutVar_0;
		                // Widening by 301 columns lets a piece catch centroids of edges up to
		                // about 150 pixels to either side of it.
		                HOperatorSet.DilationRectangle1(ho_ObjectSelected, out ExpTmpOutVar_0, 
		                    301, 1);
		                ho_ObjectSelected.Dispose();
		                ho_ObjectSelected = ExpTmpOutVar_0;
		            }
		            ho_RegionIntersection1.Dispose();
		            HOperatorSet.Intersection(ho_ObjectSelected, ho_RegionPointes, out ho_RegionIntersection1);
		            ho_SelectedObj.Dispose();
		            // The convex hull of the caught centroids is a polygon joining them: one point
		            // stays a point, two give a segment, and none give nothing.
		            HOperatorSet.ShapeTrans(ho_RegionIntersection1, out ho_SelectedObj, "convex");
		            {
		                HObject ExpTmpOutVar_0;
		                HOperatorSet.Union2(ho_SelectedRegions3, ho_SelectedObj, out ExpTmpOutVar_0);
		                ho_SelectedRegions3.Dispose();
		                ho_SelectedRegions3 = ExpTmpOutVar_0;
		            }
		        }
		        ho_ElementTrans.Dispose();
		        // The region loses the band pieces in the top and bottom zones and gains the hulls
		        // in their place.
		        HOperatorSet.Difference(ho_Region_COPY_INP_TMP, ho_Difference, out ho_ElementTrans);
		        ho_UnionTrans.Dispose();
		        HOperatorSet.Union2(ho_ElementTrans, ho_SelectedRegions3, out ho_UnionTrans);
		        ho_Region_COPY_INP_TMP.Dispose();
		        // A 31x31 closing and a hole fill join the hulls with the rest of the region.
		        HOperatorSet.ClosingRectangle1(ho_UnionTrans, out ho_Region_COPY_INP_TMP, 
		            31, 31);
		        {
		            HObject ExpTmpOutVar_0;
		            HOperatorSet.FillUp(ho_Region_COPY_INP_TMP, out ExpTmpOutVar_0);
		            ho_Region_COPY_INP_TMP.Dispose();
		            ho_Region_COPY_INP_TMP = ExpTmpOutVar_0;
		        }
		        ho_RegionClosing.Dispose();
		        // A 511-wide, 111-tall closing bridges large gaps, and the 101x101 opening then
		        // removes parts too thin to hold that square.
		        HOperatorSet.ClosingRectangle1(ho_Region_COPY_INP_TMP, out ho_RegionClosing, 
		            511, 111);
		        {
		            HObject ExpTmpOutVar_0;
		            HOperatorSet.OpeningRectangle1(ho_RegionClosing, out ExpTmpOutVar_0, 101, 
		                101);
		            ho_RegionClosing.Dispose();
		            ho_RegionClosing = ExpTmpOutVar_0;
		        }
		        ho_ErodedImg.Dispose();
		        // ho_ErodedImg is reused here for the closed shape shrunk by 31x31, not for the
		        // image domain.
		        HOperatorSet.ErosionRectangle1(ho_RegionClosing, out ho_ErodedImg, 31, 
		            31);
		        ho_OpenWhite.Dispose();
		        HOperatorSet.ErosionRectangle1(ho_ErodedImg, out ho_OpenWhite, 3, 3);
		        ho_Difference.Dispose();
		        // Eroding a further 3x3 and subtracting leaves a rim about one pixel wide just
		        // inside the shrunk shape, which is added to the region.
		        HOperatorSet.Difference(ho_ErodedImg, ho_OpenWhite, out ho_Difference);
		        {
		            HObject ExpTmpOutVar_0;
		            HOperatorSet.Union2(ho_Region_COPY_INP_TMP, ho_Difference, out ExpTmpOutVar_0);
		            ho_Region_COPY_INP_TMP.Dispose();
		            ho_Region_COPY_INP_TMP = ExpTmpOutVar_0;
		        }
		        ho_RegionBelt.Dispose();
		        // A 201-wide, 1-tall closing fills horizontal gaps of up to about 200 pixels in
		        // the region.
		        HOperatorSet.ClosingRectangle1(ho_Region_COPY_INP_TMP, out ho_RegionBelt, 
		            201, 1);
		        ho_BeltRegion.Dispose();
		        // The output is the narrowly widened band minus the closed region.
		        HOperatorSet.Difference(ho_RegionDilation21, ho_RegionBelt, out ho_BeltRegion);
		    }
		    else if ((int)((new HTuple(((hv_BeltPar_COPY_INP_TMP.TupleSelect(0))).TupleLess((new HTuple(45)).TupleRad()
		        ))).TupleAnd(new HTuple(((hv_BeltPar_COPY_INP_TMP.TupleSelect(0))).TupleGreater(
		        (new HTuple(-45)).TupleRad())))) != 0)
		    {
		        ho_RegionOpening.Dispose();
		        // On the full-size region, only horizontal runs covering 90% of the image width are
		        // kept.
		        HOperatorSet.OpeningRectangle1(ho_Region_COPY_INP_TMP, out ho_RegionOpening, 
		            0.9 * hv_Width, 1);
		        {
		            HObject ExpTmpOutVar_0;
		            HOperatorSet.Connection(ho_RegionOpening, out ExpTmpOutVar_0);
		            ho_RegionOpening.Dispose();
		            ho_RegionOpening = ExpTmpOutVar_0;
		        }
		        {
		            HObject ExpTmpOutVar_0;
		            HOperatorSet.ShapeTrans(ho_RegionOpening, out ExpTmpOutVar_0, "rectangle1");
		            ho_RegionOpening.Dispose();
		            ho_RegionOpening = ExpTmpOutVar_0;
		        }
		        ho_RegionNormalLine.Dispose();
		        // The base band here is widened 100 pixels sideways but only 50 across the runs,
		        // which differs from the vertical branch's square mask.
		        HOperatorSet.DilationRectangle1(ho_RegionOpening, out ho_RegionNormalLine, 
		            201, 101);
		        ho_RegionDilation1.Dispose();
		        // Dilating 201 rows tall sets the zone searched above and below the band; the
		        // 101-row result is built alongside it.
		        HOperatorSet.DilationRectangle1(ho_RegionNormalLine, out ho_RegionDilation1, 
		            1, 201);
		        ho_RegionDilation2.Dispose();
		        HOperatorSet.DilationRectangle1(ho_RegionNormalLine, out ho_RegionDilation2, 
		            1, 101);
		        ho_ErodedImg.Dispose();
		        // The domain is eroded horizontally by a mask 2*Width*ratio wide, keeping roughly
		        // the central columns. With Width 2000 and ratio 0.3, that is about the middle 800
		        // columns.
		        HOperatorSet.ErosionRectangle1(ho_Image, out ho_ErodedImg, 2 * hv_Width * (hv_BeltPar_COPY_INP_TMP.TupleSelect(2)), 1);
		        ho_Difference.Dispose();
		        // Unlike the vertical branch, the band pieces come from the base band itself, not
		        // from a narrower dilation.
		        HOperatorSet.Difference(ho_RegionNormalLine, ho_ErodedImg, out ho_Difference);
		        ho_Difference1.Dispose();
		        HOperatorSet.Difference(ho_RegionDilation1, ho_RegionNormalLine, out ho_Difference1);
		        {
		            HObject ExpTmpOutVar_0;
		            HOperatorSet.Difference(ho_Difference1, ho_ErodedImg, out ExpTmpOutVar_0);
		            ho_Difference1.Dispose();
		            ho_Difference1 = ExpTmpOutVar_0;
		        }
		        {
		            HObject ExpTmpOutVar_0;
		            // The region is opened with a 1-wide, 75-tall mask, keeping vertical runs at
		            // least 75 pixels long.
		            HOperatorSet.OpeningRectangle1(ho_Region_COPY_INP_TMP, out ExpTmpOutVar_0, 
		                1, 75);
		            ho_Region_COPY_INP_TMP.Dispose();
		            ho_Region_COPY_INP_TMP = ExpTmpOutVar_0;
		        }
		        ho_CancelHatRegion.Dispose();
		        HOperatorSet.Intersection(ho_Difference1, ho_Region_COPY_INP_TMP, out ho_CancelHatRegion);
		        {
		            HObject ExpTmpOutVar_0;
		            // Inside the outer zones, a 15-wide, 1-tall opening keeps only parts at least
		            // 15 columns wide.
		            HOperatorSet.OpeningRectangle1(ho_CancelHatRegion, out ExpTmpOutVar_0, 15, 1);
		            ho_CancelHatRegion.Dispose();
		            ho_CancelHatRegion = ExpTmpOutVar_0;
		        }
		        ho_RegionMoved.Dispose();
		        // Subtracting a copy shifted one column right leaves the pixels whose left
		        // neighbour is outside the region, which are the left edges.
		        HOperatorSet.MoveRegion(ho_CancelHatRegion, out ho_RegionMoved, 0, 1);
		        ho_ResiduePlus.Dispose();
		        HOperatorSet.Difference(ho_CancelHatRegion, ho_RegionMoved, out ho_ResiduePlus);
		        ho_RegionDilation4.Dispose();
		        // The central zone grows by about 2 columns so edges touching it are excluded.
		        HOperatorSet.DilationRectangle1(ho_ErodedImg, out ho_RegionDilation4, 5, 1);
		        ho_SwsRegion1.Dispose();
		        HOperatorSet.Difference(ho_ResiduePlus, ho_RegionDilation4, out ho_SwsRegion1);
		        {
		            HObject ExpTmpOutVar_0;
		            HOperatorSet.Connection(ho_SwsRegion1, out ExpTmpOutVar_0);
		            ho_SwsRegion1.Dispose();
		            ho_SwsRegion1 = ExpTmpOutVar_0;
		        }
		        {
		            HObject ExpTmpOutVar_0;
		            // Only edge pieces at least 15 pixels tall are kept.
		            HOperatorSet.SelectShape(ho_SwsRegion1, out ExpTmpOutVar_0, "height", 
		                "and", 15, 99999);
		            ho_SwsRegion1.Dispose();
		            ho_SwsRegion1 = ExpTmpOutVar_0;
		        }
		        ho_RegionMoved.Dispose();
		        // Shifting one column left instead gives the right edges.
		        HOperatorSet.MoveRegion(ho_CancelHatRegion, out ho_RegionMoved, 0, -1);
		        ho_ResiduePlus.Dispose();
		        HOperatorSet.Difference(ho_CancelHatRegion, ho_RegionMoved, out ho_ResiduePlus);
		        ho_SwsRegion2.Dispose();
		        HOperatorSet.Difference(ho_ResiduePlus, ho_RegionDilation4, out ho_SwsRegion2);
		        {
		            HObject ExpTmpOutVar_0;
		            HOperatorSet.Connection(ho_SwsRegion2, out ExpTmpOutVar_0);
		            ho_SwsRegion2.Dispose();
		            ho_SwsRegion2 = ExpTmpOutVar_0;
		        }
		        {
		            HObject ExpTmpOutVar_0;
		            HOperatorSet.SelectShape(ho_SwsRegion2, out ExpTmpOutVar_0, "height", 
		                "and", 15, 99999);
		            ho_SwsRegion2.Dispose();
		            ho_SwsRegion2 = ExpTmpOutVar_0;
		        }
		        {
		            HObject ExpTmpOutVar_0;
		            HOperatorSet.Union2(ho_SwsRegion2, ho_SwsRegion1, out ExpTmpOutVar_0);
		            ho_SwsRegion1.Dispose();
		            ho_SwsRegion1 = ExpTmpOutVar_0;
		        }
		        ho_ConnectedRegions5.Dispose();
		        HOperatorSet.Connection(ho_SwsRegion1, out ho_ConnectedRegions5);
		        HOperatorSet.AreaCenter(ho_ConnectedRegions5, out hv_Area1, out hv_Row3, 
		            out hv_Column3);
		        ho_RegionPointes.Dispose();
		        HOperatorSet.GenRegionPoints(out ho_RegionPointes, hv_Row3, hv_Column3);
		        ho_ConnectedRegions3.Dispose();
		        HOperatorSet.Connection(ho_Difference, out ho_ConnectedRegions3);
		        HOperatorSet.CountObj(ho_ConnectedRegions3, out hv_Number1);
		        ho_SelectedRegions3.Dispose();
		        HOperatorSet.GenEmptyRegion(out ho_SelectedRegions3);
		        HTuple end_val180 = hv_Number1;
		        HTuple step_val180 = 1;
		        for (hv_IndexNumber = 1; hv_IndexNumber.Continue(end_val180, step_val180); hv_IndexNumber = hv_IndexNumber.TupleAdd(step_val180))
		        {
		            ho_ObjectSelected.Dispose();
		            HOperatorSet.SelectObj(ho_ConnectedRegions3, out ho_ObjectSelected, hv_IndexNumber);
		            {
		                HObject ExpTmpOutVar_0;
		                // Widening by 301 rows lets a band piece catch centroids about 150 pixels
		                // above or below it.
		                HOperatorSet.DilationRectangle1(ho_ObjectSelected, out ExpTmpOutVar_0, 
		                    1, 301);
		                ho_ObjectSelected.Dispose();
		                ho_ObjectSelected = ExpTmpOutVar_0;
		            }
		            ho_RegionIntersection1.Dispose();
		            HOperatorSet.Intersection(ho_ObjectSelected, ho_RegionPointes, out ho_RegionIntersection1);
		            ho_SelectedObj.Dispose();
		            HOperatorSet.ShapeTrans(ho_RegionIntersection1, out ho_SelectedObj, "convex");
		            {
		                HObject ExpTmpOutVar_0;
		                HOperatorSet.Union2(ho_SelectedRegions3, ho_SelectedObj, out ExpTmpOutVar_0);
		                ho_SelectedRegions3.Dispose();
		                ho_SelectedRegions3 = ExpTmpOutVar_0;
		            }
		        }
		        ho_ElementTrans.Dispose();
		        HOperatorSet.Difference(ho_Region_COPY_INP_TMP, ho_Difference, out ho_ElementTrans);
		        ho_UnionTrans.Dispose();
		        HOperatorSet.Union2(ho_ElementTrans, ho_SelectedRegions3, out ho_UnionTrans);
		        ho_Region_COPY_INP_TMP.Dispose();
		        HOperatorSet.ClosingRectangle1(ho_UnionTrans, out ho_Region_COPY_INP_TMP, 
		            31, 31);
		        {
		            HObject ExpTmpOutVar_0;
		            HOperatorSet.FillUp(ho_Region_COPY_INP_TMP, out ExpTmpOutVar_0);
		            ho_Region_COPY_INP_TMP.Dispose();
		            ho_Region_COPY_INP_TMP = ExpTmpOutVar_0;
		        }
		        ho_RegionClosing.Dispose();
		        HOperatorSet.ClosingRectangle1(ho_Region_COPY_INP_TMP, out ho_RegionClosing, 
		            511, 111);
		        {
		            HObject ExpTmpOutVar_0;
		            HOperatorSet.OpeningRectangle1(ho_RegionClosing, out ExpTmpOutVar_0, 101, 
		                101);
		            ho_RegionClosing.Dispose();
		            ho_RegionClosing = ExpTmpOutVar_0;
		        }
		        ho_ErodedImg.Dispose();
		        HOperatorSet.ErosionRectangle1(ho_RegionClosing, out ho_ErodedImg, 31, 
		            31);
		        ho_OpenWhite.Dispose();
		        HOperatorSet.ErosionRectangle1(ho_ErodedImg, out ho_OpenWhite, 3, 3);
		        ho_Difference.Dispose();
		        HOperatorSet.Difference(ho_ErodedImg, ho_OpenWhite, out ho_Difference);
		        {
		            HObject ExpTmpOutVar_0;
		            HOperatorSet.Union2(ho_Region_COPY_INP_TMP, ho_Difference, out ExpTmpOutVar_0);
		            ho_Region_COPY_INP_TMP.Dispose();
		            ho_Region_COPY_INP_TMP = ExpTmpOutVar_0;
		        }
		        ho_RegionBelt.Dispose();
		        // This uses the same 201-wide, 1-tall closing as the vertical branch.
		        HOperatorSet.ClosingRectangle1(ho_Region_COPY_INP_TMP, out ho_RegionBelt, 
		            201, 1);
		        ho_BeltRegion.Dispose();
		        // The output is the base band minus the closed region.
		        HOperatorSet.Difference(ho_RegionNormalLine, ho_RegionBelt, out ho_BeltRegion);
		    }
		    else
		    {
		        // For an angle outside both open ranges, such as exactly 45 degrees or 180
		        // degrees, the output stays an empty region.
		        ho_BeltRegion.Dispose();
		        HOperatorSet.GenEmptyRegion(out ho_BeltRegion);
		        ho_RegionPoints1.Dispose();
		        HOperatorSet.GenRegionPoints(out ho_RegionPoints1, (0.25 * hv_Height).TupleConcat(
		            0.75 * hv_Height), (new HTuple(0)).TupleConcat(0));
		        ho_RegionDilation3.Dispose();
		        HOperatorSet.DilationRectangle1(ho_RegionPoints1, out ho_RegionDilation3, 
		            201, 201);
		    }
		    // Every temporary is released here; only ho_BeltRegion survives, and the caller owns
		    // it and must dispose it.
		    ho_Region_COPY_INP_TMP.Dispose();
		    ho_Image1.Dispose();
		    ho_RegionZoomed.Dispose();
		    ho_RegionOpening.Dispose();
		    ho_RegionUnion.Dispose();
		    ho_ConnectedRegions.Dispose();
		    ho_RegionOpening1.Dispose();
		    ho_RegionIntersection.Dispose();
		    ho_RegionNormalLine.Dispose();
		    ho_RegionDilation1.Dispose();
		    ho_RegionDilation2.Dispose();
		    ho_RegionDilation21.Dispose();
		    ho_ErodedImg.Dispose();
		    ho_Difference.Dispose();
		    ho_Difference1.Dispose();
		    ho_CancelHatRegion.Dispose();
		    ho_RegionMoved.Dispose();
		    ho_ResiduePlus.Dispose();
		    ho_RegionDilation4.Dispose();
		    ho_SwsRegion1.Dispose();
		    ho_SwsRegion2.Dispose();
		    ho_ConnectedRegions5.Dispose();
		    ho_RegionPointes.Dispose();
		    ho_ConnectedRegions3.Dispose();
		    ho_SelectedRegions3.Dispose();
		    ho_ObjectSelected.Dispose();
		    ho_RegionIntersection1.Dispose();
		    ho_SelectedObj.Dispose();
		    ho_ElementTrans.Dispose();
		    ho_UnionTrans.Dispose();
		    ho_RegionClosing.Dispose();
		    ho_OpenWhite.Dispose();
		    ho_RegionBelt.Dispose();
		    ho_RegionPoints1.Dispose();
		    ho_RegionDilation3.Dispose();

		    return;
		}
}
#endregion

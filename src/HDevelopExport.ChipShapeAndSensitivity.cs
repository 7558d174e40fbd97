/*
 * Segments a chip in a gray image with HALCON region morphology and returns three regions: a
 * detailed body (RegionY), a smoothed outer mask (RegionV) and the band between them (RegionEdge).
 * GetChipShape thresholds dark pixels, closes and fills the outline, keeps the largest component
 * and trims narrow inlet pieces. It then smooths the result with large rectangular closings and
 * openings and checks the mask's area. Each step writes to a new object and disposes the one it
 * replaces, and every local is disposed on both return paths, while the three outputs pass to the
 * caller. SetSensitivty shares no state with it and only returns a constant tuple.
 */
using HalconDotNet;
public partial class HDevelopExport
{
	// Procedures 
	// Short Description: This procedure determines the regions of the chip and the edge. 
	public void GetChipShape(HObject ho_Image1, out HObject ho_RegionY, out HObject ho_RegionV, out HObject ho_RegionEdge,
		HTuple hv_ChipThr)
	{
		// Local iconic variables 

		HObject ho_Region, ho_RegionClosing, ho_RegionErosion;
		HObject ho_RegionDifference = null, ho_RegionUnion = null;
		HObject ho_RegionClosing1 = null;
		HObject ho_RegionOpening = null, ho_RegionDilation = null;
		HObject ho_RegionErosion2 = null, ho_RegionDifference1 = null;
		HObject ho_RegionFillUp = null;

		// Local control variables 

		HTuple hv_Area = new HTuple(), hv_Row = new HTuple();
		HTuple hv_Column = new HTuple();
		// Working copy of the threshold; the default set below changes this copy only, and it
		// feeds the single Threshold call.
		HTuple hv_ChipThr_COPY_INP_TMP = hv_ChipThr.Clone();

		// Initialize local and output iconic variables 
		HOperatorSet.GenEmptyObj(out ho_RegionY);
		// The outputs start as empty objects so the caller always receives valid objects, even on
		// the early return, where RegionEdge is left in this state.
		HOperatorSet.GenEmptyObj(out ho_RegionV);
		HOperatorSet.GenEmptyObj(out ho_RegionEdge);
		// The locals also start as empty objects, so the unconditional Dispose before each first
		// real assignment always frees a valid object.
		HOperatorSet.GenEmptyObj(out ho_Region);
		HOperatorSet.GenEmptyObj(out ho_RegionClosing);
		HOperatorSet.GenEmptyObj(out ho_RegionErosion);
		HOperatorSet.GenEmptyObj(out ho_RegionDifference);
		HOperatorSet.GenEmptyObj(out ho_RegionClosing1);
		HOperatorSet.GenEmptyObj(out ho_RegionUnion);
		HOperatorSet.GenEmptyObj(out ho_RegionOpening);
		HOperatorSet.GenEmptyObj(out ho_RegionDilation);
		HOperatorSet.GenEmptyObj(out ho_RegionErosion2);
		HOperatorSet.GenEmptyObj(out ho_RegionDifference1);
		HOperatorSet.GenEmptyObj(out ho_RegionFillUp);
		//
		//***Determine chip with threshold
		//*set threhold value
		if ((int)(new HTuple(((hv_ChipThr_COPY_INP_TMP.TupleLength()
			)).TupleLess(1))) != 0)
		{
			//if no threshold is given, then set threshold = 190
			hv_ChipThr_COPY_INP_TMP = 190;
		}

		ho_Region.Dispose();
		// Keeps gray values from 0 up to the threshold inclusive, so it selects the darker pixels;
		// with the default this is 0 to 190.
		HOperatorSet.Threshold(ho_Image1, out ho_Region, 0, hv_ChipThr_COPY_INP_TMP);
		ho_RegionClosing.Dispose();
		// A closing 51 wide and 11 high bridges horizontal gaps of up to about 50 pixels but
		// vertical gaps of only about 10.
		HOperatorSet.ClosingRectangle1(ho_Region, out ho_RegionClosing, 51, 11);
		ho_RegionErosion.Dispose();
		// Eroding the same closed region by 45 and by 47 and subtracting the second from the first
		// leaves a ring about one pixel wide, 22 to 23 pixels inside the closed outline. Added to
		// the thresholded pixels, this ring gives FillUp a closed boundary to fill even where the
		// dark pixels alone leave openings.
		HOperatorSet.ErosionRectangle1(ho_RegionClosing, out ho_RegionErosion, 45, 45);
		{
			// The operator writes into a temporary, then the old object is disposed and replaced;
			// disposing it first would free an input still being read.
			HObject ExpTmpOutVar_0;
			// RegionClosing is reused for the 47 erosion because the closing result itself is not
			// needed after this point.
			HOperatorSet.ErosionRectangle1(ho_RegionClosing, out ExpTmpOutVar_0, 47, 47);
			ho_RegionClosing.Dispose();
			ho_RegionClosing = ExpTmpOutVar_0;
		}
		{
			HObject ExpTmpOutVar_0;
			HOperatorSet.Difference(ho_RegionErosion, ho_RegionClosing, out ExpTmpOutVar_0
				);
			ho_RegionErosion.Dispose();
			ho_RegionErosion = ExpTmpOutVar_0;
		}
		{
			HObject ExpTmpOutVar_0;
			HOperatorSet.Union2(ho_Region, ho_RegionErosion, out ExpTmpOutVar_0);
			ho_Region.Dispose();
			ho_Region = ExpTmpOutVar_0;
		}
		{
			HObject ExpTmpOutVar_0;
			// FillUp fills every hole enclosed by the region, including the inside of the ring
			// added just before.
			HOperatorSet.FillUp(ho_Region, out ExpTmpOutVar_0);
			ho_Region.Dispose();
			ho_Region = ExpTmpOutVar_0;
		}
		{
			HObject ExpTmpOutVar_0;
			HOperatorSet.Connection(ho_Region, out ExpTmpOutVar_0);
			ho_Region.Dispose();
			ho_Region = ExpTmpOutVar_0;
		}
		{
			HObject ExpTmpOutVar_0;
			// After Connection splits the region into components, only the one with the largest
			// area is kept, which drops dirt and separate blobs.
			HOperatorSet.SelectShapeStd(ho_Region, out ExpTmpOutVar_0, "max_area", 
				0);
			ho_Region.Dispose();
			ho_Region = ExpTmpOutVar_0;
		}
		ho_RegionDifference.Dispose();
		// The image is passed as a region, so its domain is used; the result is the complement of
		// the chip inside the image.
		HOperatorSet.Difference(ho_Image1, ho_Region, out ho_RegionDifference);
		//fill up holes left from some bare chip colors
		ho_RegionClosing1.Dispose();
		// A circular closing of the complement with radius 51.5 fills the chip's indentations and
		// thin parts narrower than about 103 pixels. Subtracting the complement again leaves
		// exactly the pixels that were filled, so RegionUnion holds a difference, not a union.
		HOperatorSet.ClosingCircle(ho_RegionDifference, out ho_RegionClosing1, 51.5);
		ho_RegionUnion.Dispose();
		HOperatorSet.Difference(ho_RegionClosing1, ho_RegionDifference, out ho_RegionUnion
			);
		//***some dirt will come along, so keep only the large reg portions:
		ho_RegionOpening.Dispose();
		// The radius 2.5 opening removes pieces thinner than about 5 pixels. Dilating the
		// survivors by 11.5 and intersecting with RegionUnion keeps the pixels of RegionUnion
		// within about 11.5 pixels of a thick part. Slivers far from any thick part are not kept,
		// so they stay in the chip.
		HOperatorSet.OpeningCircle(ho_RegionUnion, out ho_RegionOpening, 2.5);
		ho_RegionDilation.Dispose();
		HOperatorSet.DilationCircle(ho_RegionOpening, out ho_RegionDilation, 11.5
			);
		//rmouter pad part and dirt
		{
			HObject ExpTmpOutVar_0;
			HOperatorSet.Intersection(ho_RegionDilation, ho_RegionUnion, out ExpTmpOutVar_0
				);
			ho_RegionUnion.Dispose();
			ho_RegionUnion = ExpTmpOutVar_0;
		}
		{
			HObject ExpTmpOutVar_0;
			// The kept inlet pixels are removed from the chip region, which may leave it in
			// several pieces.
			HOperatorSet.Difference(ho_Region, ho_RegionUnion, out ExpTmpOutVar_0);
			ho_Region.Dispose();
			ho_Region = ExpTmpOutVar_0;
		}
		//***Define the combined mask area encompassing V and Y
		ho_RegionY.Dispose();
		// Union1 merges any pieces into a single region for the later morphology.
		HOperatorSet.Union1(ho_Region, out ho_RegionY);
		ho_RegionV.Dispose();
		// RegionV is smoothed in four steps: a 21x21 closing fills small gaps, a 41x41 opening
		// drops parts narrower than 41 pixels, a 751x211 closing bridges horizontal gaps up to
		// about 750 and vertical gaps up to about 210 pixels, and a 101x101 opening removes
		// anything narrower than 101. Running the 41x41 opening before the large closing stops
		// small specks from being bridged into the mask.
		HOperatorSet.ClosingRectangle1(ho_RegionY, out ho_RegionV, 21, 21);
		{
			HObject ExpTmpOutVar_0;
			HOperatorSet.OpeningRectangle1(ho_RegionV, out ExpTmpOutVar_0, 41, 41);
			ho_RegionV.Dispose();
			ho_RegionV = ExpTmpOutVar_0;
		}
		{
			HObject ExpTmpOutVar_0;
			HOperatorSet.ClosingRectangle1(ho_RegionV, out ExpTmpOutVar_0, 751, 211);
			ho_RegionV.Dispose();
			ho_RegionV = ExpTmpOutVar_0;
		}
		{
			HObject ExpTmpOutVar_0;
			HOperatorSet.OpeningRectangle1(ho_RegionV, out ExpTmpOutVar_0, 101, 101);
			ho_RegionV.Dispose();
			ho_RegionV = ExpTmpOutVar_0;
		}
		ho_RegionErosion.Dispose();
		// Eroding V by 31 and then by 3 and subtracting leaves a one-pixel ring 15 to 16 pixels
		// inside V's border. Added to RegionY, the ring gives FillUp a closed frame, so the filled
		// body reaches out to that line.
		HOperatorSet.ErosionRectangle1(ho_RegionV, out ho_RegionErosion, 31, 31);
		ho_RegionErosion2.Dispose();
		HOperatorSet.ErosionRectangle1(ho_RegionErosion, out ho_RegionErosion2, 3, 3
			);
		ho_RegionDifference1.Dispose();
		HOperatorSet.Difference(ho_RegionErosion, ho_RegionErosion2, out ho_RegionDifference1
			);
		{
			HObject ExpTmpOutVar_0;
			HOperatorSet.Union2(ho_RegionY, ho_RegionDifference1, out ExpTmpOutVar_0
				);
			ho_RegionY.Dispose();
			ho_RegionY = ExpTmpOutVar_0;
		}
		ho_RegionFillUp.Dispose();
		// RegionY itself is returned unfilled with the ring; only this filled copy is used for the
		// edge.
		HOperatorSet.FillUp(ho_RegionY, out ho_RegionFillUp);
		// Only the area is used below; row and column are not read.
		HOperatorSet.AreaCenter(ho_RegionV, out hv_Area, out hv_Row, out hv_Column);
		//mask too small: return an empty mask
		if ((int)(new HTuple(hv_Area.TupleLess(10000000))) != 0)
		{
			ho_RegionV.Dispose();
			// A mask under 10,000,000 pixels is replaced by an empty region: 3000 by 3000 =
			// 9,000,000 is rejected, while 4000 by 2500 = 10,000,000 passes because the test is
			// strictly less. An empty V has area 0 and is always rejected. RegionY keeps its
			// computed value, and RegionEdge stays the empty object from the start.
			HOperatorSet.GenEmptyRegion(out ho_RegionV);
			ho_Region.Dispose();
			ho_RegionClosing.Dispose();
			ho_RegionErosion.Dispose();
			ho_RegionDifference.Dispose();
			ho_RegionClosing1.Dispose();
			ho_RegionUnion.Dispose();
			ho_RegionOpening.Dispose();
			ho_RegionDilation.Dispose();
			ho_RegionErosion2.Dispose();
			ho_RegionDifference1.Dispose();
			ho_RegionFillUp.Dispose();

			// Every local is released before this exit; the outputs are left for the caller to
			// dispose.
			return;
		}
		// Releases the initial empty object before the difference assigns the real edge.
		ho_RegionEdge.Dispose();
		// The edge is the part of the mask not covered by the filled body.
		HOperatorSet.Difference(ho_RegionV, ho_RegionFillUp, out ho_RegionEdge);
		ho_Region.Dispose();
		ho_RegionClosing.Dispose();
		ho_RegionErosion.Dispose();
		ho_RegionDifference.Dispose();
		ho_RegionClosing1.Dispose();
		ho_RegionUnion.Dispose();
		ho_RegionOpening.Dispose();
		ho_RegionDilation.Dispose();
		ho_RegionErosion2.Dispose();
		ho_RegionDifference1.Dispose();
		ho_RegionFillUp.Dispose();

		return;
	}

	// Procedures 
	public void SetSensitivty(out HTuple hv_Sensitivty)
	{

		// Initialize local and output iconic variables 
		hv_Sensitivty = new HTuple();

		// The sensitivity tuple is built as 120 values, all equal to 1. Callers that index it rely
		// on this length.
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		// Each TupleConcat returns a new tuple one element longer, which replaces the variable;
		// the result depends on no input or state, so every call yields the same tuple.
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		HOperatorSet.TupleConcat(hv_Sensitivty, 1, out hv_Sensitivty);
		return;
	}
}

/*
 * Finds the outline of a cell in a grey image and, when four corners are found, trims the cell's
 * corners; otherwise it looks for a large bright-textured blob and sets a status code. The part of
 * the image domain outside the large bright areas is scanned with horizontal lines to collect left
 * and right edge points, and with vertical lines to collect top and bottom edge points. Each point
 * set gets a robust line fit, outliers are dropped, and the set is extended to the image border as
 * a polyline. The four polylines are crossed to get corner points and are filled into a cell
 * region, which goes with the corners to CR_BigCornerRemove_COPY_1 or CR_SmallCorner depending on
 * hv_MeanDiameterD. Every local iconic object is created empty first and disposed at the end, and
 * a variable is disposed before it receives a new object.
 */
using HalconDotNet;

public partial class HDevelopExport
{
	/// <summary>
	/// Outputs: ho_StdCellRegion is the cell after corner removal, ho_StdCornerDiff is the corner
	/// region returned by the chosen helper, and ho_BadCellRegion is only filled when no corners
	/// are found. hv_CellStatus is 0 when four corners are found and 1 or 3 otherwise.
	/// hv_MeanDiameterD above 70 selects the big-corner helper. The caller owns the returned
	/// objects and must dispose them.
	/// </summary>
	public void GenStdCellRegion(HObject ho_ImageColor, HObject ho_Image, out HObject ho_StdCellRegion,
			out HObject ho_BadCellRegion, out HObject ho_StdCornerDiff, HTuple hv_MeanDiameterD, out HTuple hv_CellStatus)
	{
// Local iconic variables

		HObject ho_Region, ho_ConnectedRegions, ho_RegionDifference;
		HObject ho_Lines, ho_Intersection, ho_RegionMove, ho_EdgePoints;
		HObject ho_RegionErosion, ho_RegionBorder, ho_RegionDilation;
		HObject ho_RegionOpening, ho_EdgeLine1;
		HObject ho_Contour = null, ho_FitLine = null, ho_RegionDilation1 = null;
		HObject ho_RegionIntersection1 = null, ho_SortedRegions = null, ho_ExtendedLine = null;
		HObject ho_EdgeLine2, ho_RegionMove1, ho_RegionDifference1;
		HObject ho_ConnectedRegions1, ho_SelectedRegions, ho_EdgeLine3;
		HObject ho_EdgeLine4, ho_RegionUnion, ho_RegionDilation2;
		HObject ho_RegionIntersection2, ho_ConnectedRegions2, ho_SortedCorners;
		HObject ho_RegionUnion1, ho_RegionFillUp, ho_StdCornerDiffTemp;
		HObject ho_RegionDifference2 = null, ho_ImageZoom = null, ho_ImageZoomIn = null;
		HObject ho_ImageMean = null, ho_ImageMean1 = null, ho_DarkRegion = null;
		HObject ho_RegionClosing = null, ho_RegionOpening2 = null, ho_ConnectedRegions4 = null;

// Local control variables
		HTuple hv_Width = null, hv_Height = null;
		HTuple hv_Sequence = null, hv_Orientations = null;
		HTuple hv_Area1 = null, hv_Row11 = null, hv_Column11 = null;
		HTuple hv_RowBegin = new HTuple(), hv_ColBegin = new HTuple();
		HTuple hv_RowEnd = new HTuple(), hv_ColEnd = new HTuple();
		HTuple hv_Nr = new HTuple(), hv_Nc = new HTuple();
		HTuple hv_LineDist = new HTuple(), hv_Area2 = new HTuple();
		HTuple hv_Row12 = new HTuple(), hv_Column12 = new HTuple();
		HTuple hv_Number = new HTuple();
		HTuple hv_Dist = new HTuple(), hv_Ratio = new HTuple();
		HTuple hv_NewrowbeginPoint = new HTuple(), hv_NewcolbeginPoint = new HTuple();
		HTuple hv_NewrowendPoint = new HTuple(), hv_NewcolendPoint = new HTuple();
		HTuple hv_Row3 = null, hv_Column3 = null, hv_Row4 = null;
		HTuple hv_Column4 = null, hv_Area3 = null, hv_Row5 = null;
		HTuple hv_Column5 = null, hv_Row6 = null, hv_Column6 = null;
		HTuple hv_usefullRow = null, hv_usefullColumn = null;
		HTuple hv_Angle1 = new HTuple(), hv_Angle2 = new HTuple();
		HTuple hv_AngleDiff = new HTuple(), hv_Indices = new HTuple();
		HTuple hv_PhiBegin = new HTuple(), hv_PhiEnd = new HTuple();
		HTuple hv_Phis = new HTuple(), hv_Signs = new HTuple();
		HTuple hv_Area = new HTuple(), hv_Row = new HTuple();
		HTuple hv_Column = new HTuple();
		HOperatorSet.GenEmptyObj(out ho_StdCellRegion);
		HOperatorSet.GenEmptyObj(out ho_BadCellRegion);
		HOperatorSet.GenEmptyObj(out ho_StdCornerDiff);
		HOperatorSet.GenEmptyObj(out ho_Region);
		HOperatorSet.GenEmptyObj(out ho_ConnectedRegions);
		HOperatorSet.GenEmptyObj(out ho_RegionDifference);
		HOperatorSet.GenEmptyObj(out ho_Lines);
		HOperatorSet.GenEmptyObj(out ho_Intersection);
		HOperatorSet.GenEmptyObj(out ho_RegionMove);
		HOperatorSet.GenEmptyObj(out ho_EdgePoints);
		HOperatorSet.GenEmptyObj(out ho_RegionErosion);
		HOperatorSet.GenEmptyObj(out ho_RegionBorder);
		HOperatorSet.GenEmptyObj(out ho_RegionDilation);
		HOperatorSet.GenEmptyObj(out ho_RegionOpening);
		HOperatorSet.GenEmptyObj(out ho_EdgeLine1);
		HOperatorSet.GenEmptyObj(out ho_Contour);
		HOperatorSet.GenEmptyObj(out ho_FitLine);
		HOperatorSet.GenEmptyObj(out ho_RegionDilation1);
		HOperatorSet.GenEmptyObj(out ho_RegionIntersection1);
		HOperatorSet.GenEmptyObj(out ho_SortedRegions);
		HOperatorSet.GenEmptyObj(out ho_ExtendedLine);
		HOperatorSet.GenEmptyObj(out ho_EdgeLine2);
		HOperatorSet.GenEmptyObj(out ho_RegionMove1);
		HOperatorSet.GenEmptyObj(out ho_RegionDifference1);
		HOperatorSet.GenEmptyObj(out ho_ConnectedRegions1);
		HOperatorSet.GenEmptyObj(out ho_SelectedRegions);
		HOperatorSet.GenEmptyObj(out ho_EdgeLine3);
		HOperatorSet.GenEmptyObj(out ho_EdgeLine4);
		HOperatorSet.GenEmptyObj(out ho_RegionUnion);
		HOperatorSet.GenEmptyObj(out ho_RegionDilation2);
		HOperatorSet.GenEmptyObj(out ho_RegionIntersection2);
		HOperatorSet.GenEmptyObj(out ho_ConnectedRegions2);
		HOperatorSet.GenEmptyObj(out ho_SortedCorners);
		HOperatorSet.GenEmptyObj(out ho_RegionUnion1);
		HOperatorSet.GenEmptyObj(out ho_RegionFillUp);
		HOperatorSet.GenEmptyObj(out ho_StdCornerDiffTemp);
		HOperatorSet.GenEmptyObj(out ho_RegionDifference2);
		HOperatorSet.GenEmptyObj(out ho_ImageZoom);
		HOperatorSet.GenEmptyObj(out ho_ImageZoomIn);
		HOperatorSet.GenEmptyObj(out ho_ImageMean);
		HOperatorSet.GenEmptyObj(out ho_ImageMean1);
		HOperatorSet.GenEmptyObj(out ho_DarkRegion);
		HOperatorSet.GenEmptyObj(out ho_RegionClosing);
		HOperatorSet.GenEmptyObj(out ho_RegionOpening2);
		HOperatorSet.GenEmptyObj(out ho_ConnectedRegions4);
		// The status starts at 0 and stays 0 whenever four corners are found; only the fallback
		// branch at the end sets 1 or 3.
		hv_CellStatus = 0;
		ho_StdCellRegion.Dispose();
		HOperatorSet.GenEmptyObj(out ho_StdCellRegion);
		ho_BadCellRegion.Dispose();
		HOperatorSet.GenEmptyObj(out ho_BadCellRegion);
		// Width and Height set the scan line spacing and the shape limits, and they are the
		// targets to which the fitted lines are extended.
		HOperatorSet.GetImageSize(ho_Image, out hv_Width, out hv_Height);
		ho_Region.Dispose();
		// Keeps grey values 200..255. The 31x1 opening removes bright horizontal runs shorter than
		// 31 pixels before the region is split into components.
		HOperatorSet.Threshold(ho_Image, out ho_Region, 200, 255);
		{
			HObject ExpTmpOutVar_0;
			HOperatorSet.OpeningRectangle1(ho_Region, out ExpTmpOutVar_0, 31, 1);
			ho_Region.Dispose();
			ho_Region = ExpTmpOutVar_0;
		}
		ho_ConnectedRegions.Dispose();
		HOperatorSet.Connection(ho_Region, out ho_ConnectedRegions);
		ho_Region.Dispose();
		// Only bright components of at least 7500 pixels that are also at least a tenth of the
		// image height survive; for Height 2000 a component must be 200 rows tall.
		HOperatorSet.SelectShape(ho_ConnectedRegions, out ho_Region, "area", "and", 7500, 9999999999L);
		{
			HObject ExpTmpOutVar_0;
			HOperatorSet.SelectShape(ho_Region, out ExpTmpOutVar_0, "height", "and", 0.1 * hv_Height,
				9999999999L);
			ho_Region.Dispose();
			ho_Region = ExpTmpOutVar_0;
		}
		ho_RegionDifference.Dispose();
		// ho_Image is used as a region here, so RegionDifference is the image domain minus the
		// large bright parts; every later edge search runs on this region.
		HOperatorSet.Difference(ho_Image, ho_Region, out ho_RegionDifference);
		// Horizontal scan lines at rows 10, 50, 90, ... in steps of 40 up to Height. Orientation
		// 90° gives lines along the rows, the counterpart of the 0° case further down.
		HOperatorSet.TupleGenSequence(10, hv_Height, 40, out hv_Sequence);
		HOperatorSet.TupleGenConst(new HTuple(hv_Sequence.TupleLength()), (new HTuple(90)).TupleRad(),
			out hv_Orientations);
		ho_Lines.Dispose();
		HOperatorSet.GenRegionHline(out ho_Lines, hv_Orientations, hv_Sequence);
		ho_Intersection.Dispose();
		// Each scan line is cut by RegionDifference and split into runs. Only runs at least 800
		// pixels wide are kept, so narrow gaps and noise yield no edge points.
		HOperatorSet.Intersection(ho_Lines, ho_RegionDifference, out ho_Intersection);
		{
			HObject ExpTmpOutVar_0;
			HOperatorSet.Connection(ho_Intersection, out ExpTmpOutVar_0);
			ho_Intersection.Dispose();
			ho_Intersection = ExpTmpOutVar_0;
		}
		{
			HObject ExpTmpOutVar_0;
			HOperatorSet.SelectShape(ho_Intersection, out ExpTmpOutVar_0, "width", "and",
				800, 99999);
			ho_Intersection.Dispose();
			ho_Intersection = ExpTmpOutVar_0;
		}
		ho_RegionMove.Dispose();
		// Shifting the runs one column right and subtracting them leaves only the leftmost pixel
		// of each run, with one point object per run.
		HOperatorSet.MoveRegion(ho_Intersection, out ho_RegionMove, 0, 1);
		ho_EdgePoints.Dispose();
		HOperatorSet.Difference(ho_Intersection, ho_RegionMove, out ho_EdgePoints);
		ho_RegionErosion.Dispose();
		// Eroding with a 5x1 rectangle and subtracting gives the thin left and right border of
		// RegionDifference. The 7x1 dilation widens that border, and the 1x41 opening keeps only
		// parts at least 41 rows tall, which are long near-vertical edges.
		HOperatorSet.ErosionRectangle1(ho_RegionDifference, out ho_RegionErosion, 5, 1);
		ho_RegionBorder.Dispose();
		HOperatorSet.Difference(ho_RegionDifference, ho_RegionErosion, out ho_RegionBorder);
		ho_RegionDilation.Dispose();
		HOperatorSet.DilationRectangle1(ho_RegionBorder, out ho_RegionDilation, 7, 1);
		ho_RegionOpening.Dispose();
		HOperatorSet.OpeningRectangle1(ho_RegionDilation, out ho_RegionOpening, 1, 41);
		{
			HObject ExpTmpOutVar_0;
			// Points that do not lie on such a vertical edge are dropped. Points with column1
			// below 2, on the left image border, are dropped too. Sorting by row puts them top to
			// bottom, which the extrapolation below relies on.
			HOperatorSet.Intersection(ho_EdgePoints, ho_RegionOpening, out ExpTmpOutVar_0);
			ho_EdgePoints.Dispose();
			ho_EdgePoints = ExpTmpOutVar_0;
		}
		{
			HObject ExpTmpOutVar_0;
			HOperatorSet.SelectShape(ho_EdgePoints, out ExpTmpOutVar_0, "column1", "and",
				2, 99999);
			ho_EdgePoints.Dispose();
			ho_EdgePoints = ExpTmpOutVar_0;
		}
		{
			HObject ExpTmpOutVar_0;
			HOperatorSet.SortRegion(ho_EdgePoints, out ExpTmpOutVar_0, "first_point",
				"true", "row");
			ho_EdgePoints.Dispose();
			ho_EdgePoints = ExpTmpOutVar_0;
		}
		// EdgeLine1 is reset to an empty region so it is defined even when too few points are
		// found; it then adds nothing to the unions below.
		ho_EdgeLine1.Dispose();
		HOperatorSet.GenEmptyObj(out ho_EdgeLine1);
		// AreaCenter gives one row and column per remaining point. At least six points are needed
		// before a line is fitted.
		HOperatorSet.AreaCenter(ho_EdgePoints, out hv_Area1, out hv_Row11, out hv_Column11);
		if ((int)(new HTuple((new HTuple(hv_Row11.TupleLength())).TupleGreater(5))) != 0)
		{
			ho_Contour.Dispose();
			HOperatorSet.GenContourPolygonXld(out ho_Contour, hv_Row11, hv_Column11);
			// Tukey-weighted fit over all points (-1), with no end points clipped, 5 iterations
			// and clipping factor 2. The fitted segment is drawn and dilated into a band 21
			// columns wide, and only points inside that band are kept as inliers.
			HOperatorSet.FitLineContourXld(ho_Contour, "tukey", -1, 0, 5, 2, out hv_RowBegin,
				out hv_ColBegin, out hv_RowEnd, out hv_ColEnd, out hv_Nr, out hv_Nc,
				out hv_LineDist);
			ho_FitLine.Dispose();
			HOperatorSet.GenRegionLine(out ho_FitLine, hv_RowBegin, hv_ColBegin, hv_RowEnd, hv_ColEnd);
			ho_RegionDilation1.Dispose();
			HOperatorSet.DilationRectangle1(ho_FitLine, out ho_RegionDilation1, 21, 1);
			ho_RegionIntersection1.Dispose();
			HOperatorSet.Intersection(ho_EdgePoints, ho_RegionDilation1, out ho_RegionIntersection1);
			ho_SortedRegions.Dispose();
			HOperatorSet.SortRegion(ho_RegionIntersection1, out ho_SortedRegions, "first_point",
				"true", "row");
			HOperatorSet.AreaCenter(ho_SortedRegions, out hv_Area2, out hv_Row12, out hv_Column12);
			hv_Number = new HTuple(hv_Column12.TupleLength());
			// With at least three inliers the top end is extended. Ratio = row0 / |p0p1| scales
			// the vector p0 - p1 to a length of row0, so the new point lands near row 0. Example:
			// p0 = (50, 300) and p1 = (90, 302) give Dist ≈ 40.05 and Ratio ≈ 1.248, so the new
			// start is ≈ (0.1, 297.5).
			if ((int)(new HTuple(hv_Number.TupleGreater(2))) != 0)
			{
				HOperatorSet.DistancePp(hv_Row12.TupleSelect(0), hv_Column12.TupleSelect(0), hv_Row12.TupleSelect(
					1), hv_Column12.TupleSelect(1), out hv_Dist);
				hv_Ratio = (hv_Row12.TupleSelect(0)) / (hv_Dist.TupleSelect(0));
				hv_NewrowbeginPoint = (hv_Row12.TupleSelect(0)) + (hv_Ratio * ((hv_Row12.TupleSelect(
					0)) - (hv_Row12.TupleSelect(1))));
				hv_NewcolbeginPoint = (hv_Column12.TupleSelect(0)) + (hv_Ratio * ((hv_Column12.TupleSelect(
					0)) - (hv_Column12.TupleSelect(1))));
				HOperatorSet.DistancePp(hv_Row12.TupleSelect((new HTuple(hv_Row12.TupleLength()
					)) - 1), hv_Column12.TupleSelect((new HTuple(hv_Row12.TupleLength())) - 1),
					hv_Row12.TupleSelect((new HTuple(hv_Row12.TupleLength())) - 2), hv_Column12.TupleSelect(
					(new HTuple(hv_Row12.TupleLength())) - 2), out hv_Dist);
				// The bottom end is extended the same way from the last two inliers, by a length
				// of Height minus the last row, so it lands near row Height.
				hv_Ratio = (hv_Height - (hv_Row12.TupleSelect((new HTuple(hv_Row12.TupleLength()
					)) - 1))) / (hv_Dist.TupleSelect(0));
				hv_NewrowendPoint = (hv_Row12.TupleSelect((new HTuple(hv_Row12.TupleLength()
					)) - 1)) + (hv_Ratio * ((hv_Row12.TupleSelect((new HTuple(hv_Row12.TupleLength()
					)) - 1)) - (hv_Row12.TupleSelect((new HTuple(hv_Row12.TupleLength())) - 2))));
				hv_NewcolendPoint = (hv_Column12.TupleSelect((new HTuple(hv_Row12.TupleLength()
					)) - 1)) + (hv_Ratio * ((hv_Column12.TupleSelect((new HTuple(hv_Row12.TupleLength()
					)) - 1)) - (hv_Column12.TupleSelect((new HTuple(hv_Row12.TupleLength())) - 2))));
				ho_ExtendedLine.Dispose();
				// The begin tuples [new start, p0..pn-1] and end tuples [p0..pn-1, new end] give
				// n+1 segments: a polyline from top to bottom through every inlier. Union1 merges
				// the segments into the single region EdgeLine1.
				HOperatorSet.GenRegionLine(out ho_ExtendedLine, hv_NewrowbeginPoint.TupleConcat(hv_Row12),
					hv_NewcolbeginPoint.TupleConcat(hv_Column12), hv_Row12.TupleConcat(hv_NewrowendPoint),
					hv_Column12.TupleConcat(hv_NewcolendPoint));
				ho_EdgeLine1.Dispose();
				HOperatorSet.Union1(ho_ExtendedLine, out ho_EdgeLine1);
			}
		}
		// The right edge is found like the left edge, but shifting left by one keeps the rightmost
		// pixel of each run. RegionOpening from the left step still holds both vertical borders.
		// Points must also lie in columns 2..Width-2, and the inlier band here is 25 columns wide.
		ho_EdgeLine2.Dispose();
		HOperatorSet.GenEmptyObj(out ho_EdgeLine2);
		ho_RegionMove.Dispose();
		HOperatorSet.MoveRegion(ho_Intersection, out ho_RegionMove, 0, -1);
		ho_EdgePoints.Dispose();
		HOperatorSet.Difference(ho_Intersection, ho_RegionMove, out ho_EdgePoints);
		{
			HObject ExpTmpOutVar_0;
			HOperatorSet.Intersection(ho_EdgePoints, ho_RegionOpening, out ExpTmpOutVar_0);
			ho_EdgePoints.Dispose();
			ho_EdgePoints = ExpTmpOutVar_0;
		}
		{
			HObject ExpTmpOutVar_0;
			HOperatorSet.SelectShape(ho_EdgePoints, out ExpTmpOutVar_0, "column1",
				"and", 2, hv_Width - 2);
			ho_EdgePoints.Dispose();
			ho_EdgePoints = ExpTmpOutVar_0;
		}
		{
			HObject ExpTmpOutVar_0;
			HOperatorSet.SortRegion(ho_EdgePoints, out ExpTmpOutVar_0, "first_point",
				"true", "row");
			ho_EdgePoints.Dispose();
			ho_EdgePoints = ExpTmpOutVar_0;
		}
		HOperatorSet.AreaCenter(ho_EdgePoints, out hv_Area1, out hv_Row11, out hv_Column11);
		if ((int)(new HTuple((new HTuple(hv_Row11.TupleLength())).TupleGreater(5))) != 0)
		{
			ho_Contour.Dispose();
			HOperatorSet.GenContourPolygonXld(out ho_Contour, hv_Row11, hv_Column11);
			HOperatorSet.FitLineContourXld(ho_Contour, "tukey", -1, 0, 5, 2, out hv_RowBegin,
				out hv_ColBegin, out hv_RowEnd, out hv_ColEnd, out hv_Nr, out hv_Nc,
				out hv_LineDist);
			ho_FitLine.Dispose();
			HOperatorSet.GenRegionLine(out ho_FitLine, hv_RowBegin, hv_ColBegin, hv_RowEnd, hv_ColEnd);
			ho_RegionDilation1.Dispose();
			HOperatorSet.DilationRectangle1(ho_FitLine, out ho_RegionDilation1, 25, 1);
			ho_RegionIntersection1.Dispose();
			HOperatorSet.Intersection(ho_EdgePoints, ho_RegionDilation1, out ho_RegionIntersection1);
			ho_SortedRegions.Dispose();
			HOperatorSet.SortRegion(ho_RegionIntersection1, out ho_SortedRegions, "first_point",
				"true", "row");
			HOperatorSet.AreaCenter(ho_SortedRegions, out hv_Area2, out hv_Row12, out hv_Column12);
			hv_Number = new HTuple(hv_Column12.TupleLength());
			if ((int)(new HTuple(hv_Number.TupleGreater(2))) != 0)
			{
				HOperatorSet.DistancePp(hv_Row12.TupleSelect(0), hv_Column12.TupleSelect(0), hv_Row12.TupleSelect(
					1), hv_Column12.TupleSelect(1), out hv_Dist);
				hv_Ratio = (hv_Row12.TupleSelect(0)) / (hv_Dist.TupleSelect(0));
				hv_NewrowbeginPoint = (hv_Row12.TupleSelect(0)) + (hv_Ratio * ((hv_Row12.TupleSelect(
					0)) - (hv_Row12.TupleSelect(1))));
				hv_NewcolbeginPoint = (hv_Column12.TupleSelect(0)) + (hv_Ratio * ((hv_Column12.TupleSelect(
					0)) - (hv_Column12.TupleSelect(1))));
				HOperatorSet.DistancePp(hv_Row12.TupleSelect((new HTuple(hv_Row12.TupleLength()
					)) - 1), hv_Column12.TupleSelect((new HTuple(hv_Row12.TupleLength())) - 1),
					hv_Row12.TupleSelect((new HTuple(hv_Row12.TupleLength())) - 2), hv_Column12.TupleSelect(
					(new HTuple(hv_Row12.TupleLength())) - 2), out hv_Dist);
				hv_Ratio = (hv_Height - (hv_Row12.TupleSelect((new HTuple(hv_Row12.TupleLength()
					)) - 1))) / (hv_Dist.TupleSelect(0));
				hv_NewrowendPoint = (hv_Row12.TupleSelect((new HTuple(hv_Row12.TupleLength()
					)) - 1)) + (hv_Ratio * ((hv_Row12.TupleSelect((new HTuple(hv_Row12.TupleLength()
					)) - 1)) - (hv_Row12.TupleSelect((new HTuple(hv_Row12.TupleLength())) - 2))));
				hv_NewcolendPoint = (hv_Column12.TupleSelect((new HTuple(hv_Row12.TupleLength()
					)) - 1)) + (hv_Ratio * ((hv_Column12.TupleSelect((new HTuple(hv_Row12.TupleLength()
					)) - 1)) - (hv_Column12.TupleSelect((new HTuple(hv_Row12.TupleLength())) - 2))));
				ho_ExtendedLine.Dispose();
				HOperatorSet.GenRegionLine(out ho_ExtendedLine, hv_NewrowbeginPoint.TupleConcat(hv_Row12),
					hv_NewcolbeginPoint.TupleConcat(hv_Column12), hv_Row12.TupleConcat(hv_NewrowendPoint),
					hv_Column12.TupleConcat(hv_NewcolendPoint));
				ho_EdgeLine2.Dispose();
				HOperatorSet.Union1(ho_ExtendedLine, out ho_EdgeLine2);
			}
		}
		// With orientation 0, GenRegionHline gives vertical lines, here at columns 10, 90, 170,
		// ... up to the image width.
		HOperatorSet.TupleGenSequence(10, hv_Width, 80, out hv_Sequence);
		HOperatorSet.TupleGenConst(new HTuple(hv_Sequence.TupleLength()), (new HTuple(0)).TupleRad(),
			out hv_Orientations);
		ho_Lines.Dispose();
		HOperatorSet.GenRegionHline(out ho_Lines, hv_Orientations, hv_Sequence);
		ho_Intersection.Dispose();
		// Each vertical scan line is cut by RegionDifference, and only runs at least 800 rows tall
		// are kept.
		HOperatorSet.Intersection(ho_Lines, ho_RegionDifference, out ho_Intersection);
		{
			HObject ExpTmpOutVar_0;
			HOperatorSet.Connection(ho_Intersection, out ExpTmpOutVar_0);
			ho_Intersection.Dispose();
			ho_Intersection = ExpTmpOutVar_0;
		}
		{
			HObject ExpTmpOutVar_0;
			HOperatorSet.SelectShape(ho_Intersection, out ExpTmpOutVar_0, "height",
				"and", 800, 99999);
			ho_Intersection.Dispose();
			ho_Intersection = ExpTmpOutVar_0;
		}
		// For a run one column wide, the upper-left corner of its enclosing rectangle is its top
		// pixel and the lower-right corner its bottom pixel. The top ends are collected into one
		// point region.
		HOperatorSet.SmallestRectangle1(ho_Intersection, out hv_Row3, out hv_Column3,
			out hv_Row4, out hv_Column4);
		ho_EdgePoints.Dispose();
		HOperatorSet.GenRegionPoints(out ho_EdgePoints, hv_Row3, hv_Column3);
		ho_RegionMove1.Dispose();
		// Moving RegionDifference up one row and subtracting the original leaves the row just
		// above each top border. The 1x5 dilation reaches back over the border pixels, and the
		// 21x1 opening keeps only horizontal stretches at least 21 columns wide.
		HOperatorSet.MoveRegion(ho_RegionDifference, out ho_RegionMove1, -1, 0);
		ho_RegionDifference1.Dispose();
		HOperatorSet.Difference(ho_RegionMove1, ho_RegionDifference, out ho_RegionDifference1);
		ho_RegionDilation.Dispose();
		HOperatorSet.DilationRectangle1(ho_RegionDifference1, out ho_RegionDilation, 1, 5);
		ho_RegionOpening.Dispose();
		HOperatorSet.OpeningRectangle1(ho_RegionDilation, out ho_RegionOpening, 21, 1);
		ho_ConnectedRegions1.Dispose();
		HOperatorSet.Connection(ho_RegionOpening, out ho_ConnectedRegions1);
		ho_SelectedRegions.Dispose();
		// Both column1 and column2 must lie in 2..Width-2, so edge pieces that touch the left or
		// right image border are dropped before the pieces are merged again.
		HOperatorSet.SelectShape(ho_ConnectedRegions1, out ho_SelectedRegions, (new HTuple(
			"column1")).TupleConcat("column2"), "and", (new HTuple(2)).TupleConcat(
			2), (hv_Width - 2).TupleConcat(hv_Width - 2));
		ho_RegionOpening.Dispose();
		HOperatorSet.Union1(ho_SelectedRegions, out ho_RegionOpening);
		{
			HObject ExpTmpOutVar_0;
			// EdgePoints was one region, so Connection splits it back into single points, which
			// are then sorted left to right. Here four or more points are enough for the fit, and
			// the inlier band is 11x11.
			HOperatorSet.Intersection(ho_EdgePoints, ho_RegionOpening, out ExpTmpOutVar_0);
			ho_EdgePoints.Dispose();
			ho_EdgePoints = ExpTmpOutVar_0;
		}
		{
			HObject ExpTmpOutVar_0;
			HOperatorSet.Connection(ho_EdgePoints, out ExpTmpOutVar_0);
			ho_EdgePoints.Dispose();
			ho_EdgePoints = ExpTmpOutVar_0;
		}
		{
			HObject ExpTmpOutVar_0;
			HOperatorSet.SortRegion(ho_EdgePoints, out ExpTmpOutVar_0, "first_point",
				"true", "column");
			ho_EdgePoints.Dispose();
			ho_EdgePoints = ExpTmpOutVar_0;
		}
		ho_EdgeLine3.Dispose();
		HOperatorSet.GenEmptyObj(out ho_EdgeLine3);
		HOperatorSet.AreaCenter(ho_EdgePoints, out hv_Area1, out hv_Row11, out hv_Column11);
		if ((int)(new HTuple((new HTuple(hv_Row11.TupleLength())).TupleGreater(3))) != 0)
		{
			ho_Contour.Dispose();
			HOperatorSet.GenContourPolygonXld(out ho_Contour, hv_Row11, hv_Column11);
			HOperatorSet.FitLineContourXld(ho_Contour, "tukey", -1, 0, 5, 2, out hv_RowBegin,
				out hv_ColBegin, out hv_RowEnd, out hv_ColEnd, out hv_Nr, out hv_Nc,
				out hv_LineDist);
			ho_FitLine.Dispose();
			HOperatorSet.GenRegionLine(out ho_FitLine, hv_RowBegin, hv_ColBegin, hv_RowEnd, hv_ColEnd);
			ho_RegionDilation1.Dispose();
			HOperatorSet.DilationRectangle1(ho_FitLine, out ho_RegionDilation1, 11, 11);
			ho_RegionIntersection1.Dispose();
			HOperatorSet.Intersection(ho_EdgePoints, ho_RegionDilation1, out ho_RegionIntersection1);
			ho_SortedRegions.Dispose();
			HOperatorSet.SortRegion(ho_RegionIntersection1, out ho_SortedRegions, "first_point",
				"true", "column");
			HOperatorSet.AreaCenter(ho_SortedRegions, out hv_Area2, out hv_Row12, out hv_Column12);
			hv_Number = new HTuple(hv_Column12.TupleLength());
			if ((int)(new HTuple(hv_Number.TupleGreater(2))) != 0)
			{
				HOperatorSet.DistancePp(hv_Row12.TupleSelect(0), hv_Column12.TupleSelect(0), hv_Row12.TupleSelect(
					1), hv_Column12.TupleSelect(1), out hv_Dist);
				// Horizontal form of the extension: Ratio = column0 / dist, so the start lands
				// near column 0 and the end lands near column Width.
				hv_Ratio = (hv_Column12.TupleSelect(0)) / (hv_Dist.TupleSelect(0));
				hv_NewrowbeginPoint = (hv_Row12.TupleSelect(0)) + (hv_Ratio * ((hv_Row12.TupleSelect(
					0)) - (hv_Row12.TupleSelect(1))));
				hv_NewcolbeginPoint = (hv_Column12.TupleSelect(0)) + (hv_Ratio * ((hv_Column12.TupleSelect(
					0)) - (hv_Column12.TupleSelect(1))));
				HOperatorSet.DistancePp(hv_Row12.TupleSelect((new HTuple(hv_Row12.TupleLength()
					)) - 1), hv_Column12.TupleSelect((new HTuple(hv_Row12.TupleLength())) - 1),
					hv_Row12.TupleSelect((new HTuple(hv_Row12.TupleLength())) - 2), hv_Column12.TupleSelect(
					(new HTuple(hv_Row12.TupleLength())) - 2), out hv_Dist);
				hv_Ratio = (hv_Width - (hv_Column12.TupleSelect((new HTuple(hv_Column12.TupleLength()
					)) - 1))) / (hv_Dist.TupleSelect(0));
				hv_NewrowendPoint = (hv_Row12.TupleSelect((new HTuple(hv_Row12.TupleLength()
					)) - 1)) + (hv_Ratio * ((hv_Row12.TupleSelect((new HTuple(hv_Row12.TupleLength()
					)) - 1)) - (hv_Row12.TupleSelect((new HTuple(hv_Row12.TupleLength())) - 2))));
				hv_NewcolendPoint = (hv_Column12.TupleSelect((new HTuple(hv_Row12.TupleLength()
					)) - 1)) + (hv_Ratio * ((hv_Column12.TupleSelect((new HTuple(hv_Row12.TupleLength()
					)) - 1)) - (hv_Column12.TupleSelect((new HTuple(hv_Row12.TupleLength())) - 2))));
				ho_ExtendedLine.Dispose();
				HOperatorSet.GenRegionLine(out ho_ExtendedLine, hv_NewrowbeginPoint.TupleConcat(hv_Row12),
					hv_NewcolbeginPoint.TupleConcat(hv_Column12), hv_Row12.TupleConcat(hv_NewrowendPoint),
					hv_Column12.TupleConcat(hv_NewcolendPoint));
				ho_EdgeLine3.Dispose();
				HOperatorSet.Union1(ho_ExtendedLine, out ho_EdgeLine3);
			}
		}
		// The bottom edge uses the bottom run ends, shifts the region down one row, and applies a
		// 1x7 dilation and a 41x1 opening; the rest matches the top edge.
		ho_EdgeLine4.Dispose();
		HOperatorSet.GenEmptyObj(out ho_EdgeLine4);
		ho_EdgePoints.Dispose();
		HOperatorSet.GenRegionPoints(out ho_EdgePoints, hv_Row4, hv_Column4);
		ho_RegionMove1.Dispose();
		HOperatorSet.MoveRegion(ho_RegionDifference, out ho_RegionMove1, 1, 0);
		ho_RegionDifference1.Dispose();
		HOperatorSet.Difference(ho_RegionMove1, ho_RegionDifference, out ho_RegionDifference1);
		ho_RegionDilation.Dispose();
		HOperatorSet.DilationRectangle1(ho_RegionDifference1, out ho_RegionDilation, 1, 7);
		ho_RegionOpening.Dispose();
		HOperatorSet.OpeningRectangle1(ho_RegionDilation, out ho_RegionOpening, 41, 1);
		ho_ConnectedRegions1.Dispose();
		HOperatorSet.Connection(ho_RegionOpening, out ho_ConnectedRegions1);
		ho_SelectedRegions.Dispose();
		HOperatorSet.SelectShape(ho_ConnectedRegions1, out ho_SelectedRegions, (new HTuple(
			"column1")).TupleConcat("column2"), "and", (new HTuple(2)).TupleConcat(
			2), (hv_Width - 2).TupleConcat(hv_Width - 2));
		ho_RegionOpening.Dispose();
		HOperatorSet.Union1(ho_SelectedRegions, out ho_RegionOpening);
		{
			HObject ExpTmpOutVar_0;
			HOperatorSet.Intersection(ho_EdgePoints, ho_RegionOpening, out ExpTmpOutVar_0);
			ho_EdgePoints.Dispose();
			ho_EdgePoints = ExpTmpOutVar_0;
		}
		{
			HObject ExpTmpOutVar_0;
			HOperatorSet.Connection(ho_EdgePoints, out ExpTmpOutVar_0);
			ho_EdgePoints.Dispose();
			ho_EdgePoints = ExpTmpOutVar_0;
		}
		{
			HObject ExpTmpOutVar_0;
			HOperatorSet.SortRegion(ho_EdgePoints, out ExpTmpOutVar_0, "first_point",
				"true", "column");
			ho_EdgePoints.Dispose();
			ho_EdgePoints = ExpTmpOutVar_0;
		}
		HOperatorSet.AreaCenter(ho_EdgePoints, out hv_Area1, out hv_Row11, out hv_Column11);
		if ((int)(new HTuple((new HTuple(hv_Row11.TupleLength())).TupleGreater(3))) != 0)
		{
			ho_Contour.Dispose();
			HOperatorSet.GenContourPolygonXld(out ho_Contour, hv_Row11, hv_Column11);
			HOperatorSet.FitLineContourXld(ho_Contour, "tukey", -1, 0, 5, 2, out hv_RowBegin,
				out hv_ColBegin, out hv_RowEnd, out hv_ColEnd, out hv_Nr, out hv_Nc,
				out hv_LineDist);
			ho_FitLine.Dispose();
			HOperatorSet.GenRegionLine(out ho_FitLine, hv_RowBegin, hv_ColBegin, hv_RowEnd, hv_ColEnd);
			ho_RegionDilation1.Dispose();
			HOperatorSet.DilationRectangle1(ho_FitLine, out ho_RegionDilation1, 11, 11);
			ho_RegionIntersection1.Dispose();
			HOperatorSet.Intersection(ho_EdgePoints, ho_RegionDilation1, out ho_RegionIntersection1);
			ho_SortedRegions.Dispose();
			HOperatorSet.SortRegion(ho_RegionIntersection1, out ho_SortedRegions, "first_point",
				"true", "column");
			HOperatorSet.AreaCenter(ho_SortedRegions, out hv_Area2, out hv_Row12, out hv_Column12);
			hv_Number = new HTuple(hv_Column12.TupleLength());
			if ((int)(new HTuple(hv_Number.TupleGreater(2))) != 0)
			{
				HOperatorSet.DistancePp(hv_Row12.TupleSelect(0), hv_Column12.TupleSelect(0), hv_Row12.TupleSelect(
					1), hv_Column12.TupleSelect(1), out hv_Dist);
				hv_Ratio = (hv_Column12.TupleSelect(0)) / (hv_Dist.TupleSelect(0));
				hv_NewrowbeginPoint = (hv_Row12.TupleSelect(0)) + (hv_Ratio * ((hv_Row12.TupleSelect(
					0)) - (hv_Row12.TupleSelect(1))));
				hv_NewcolbeginPoint = (hv_Column12.TupleSelect(0)) + (hv_Ratio * ((hv_Column12.TupleSelect(
					0)) - (hv_Column12.TupleSelect(1))));
				HOperatorSet.DistancePp(hv_Row12.TupleSelect((new HTuple(hv_Row12.TupleLength()
					)) - 1), hv_Column12.TupleSelect((new HTuple(hv_Row12.TupleLength())) - 1),
					hv_Row12.TupleSelect((new HTuple(hv_Row12.TupleLength())) - 2), hv_Column12.TupleSelect(
					(new HTuple(hv_Row12.TupleLength())) - 2), out hv_Dist);
				hv_Ratio = (hv_Width - (hv_Column12.TupleSelect((new HTuple(hv_Column12.TupleLength()
					)) - 1))) / (hv_Dist.TupleSelect(0));
				hv_NewrowendPoint = (hv_Row12.TupleSelect((new HTuple(hv_Row12.TupleLength()
					)) - 1)) + (hv_Ratio * ((hv_Row12.TupleSelect((new HTuple(hv_Row12.TupleLength()
					)) - 1)) - (hv_Row12.TupleSelect((new HTuple(hv_Row12.TupleLength())) - 2))));
				hv_NewcolendPoint = (hv_Column12.TupleSelect((new HTuple(hv_Row12.TupleLength()
					)) - 1)) + (hv_Ratio * ((hv_Column12.TupleSelect((new HTuple(hv_Row12.TupleLength()
					)) - 1)) - (hv_Column12.TupleSelect((new HTuple(hv_Row12.TupleLength())) - 2))));
				ho_ExtendedLine.Dispose();
				HOperatorSet.GenRegionLine(out ho_ExtendedLine, hv_NewrowbeginPoint.TupleConcat(hv_Row12),
					hv_NewcolbeginPoint.TupleConcat(hv_Column12), hv_Row12.TupleConcat(hv_NewrowendPoint),
					hv_Column12.TupleConcat(hv_NewcolendPoint));
				ho_EdgeLine4.Dispose();
				HOperatorSet.Union1(ho_ExtendedLine, out ho_EdgeLine4);
			}
		}
		ho_RegionUnion.Dispose();
		// Each side line, widened to 3 columns, is intersected with the top and bottom lines. The
		// crossing blobs, sorted by row, give Row5/Column5 for the left line and Row6/Column6 for
		// the right line, with the top crossing normally first.
		HOperatorSet.Union2(ho_EdgeLine3, ho_EdgeLine4, out ho_RegionUnion);
		ho_RegionDilation2.Dispose();
		HOperatorSet.DilationRectangle1(ho_EdgeLine1, out ho_RegionDilation2, 3, 1);
		ho_RegionIntersection2.Dispose();
		HOperatorSet.Intersection(ho_RegionDilation2, ho_RegionUnion, out ho_RegionIntersection2);
		ho_ConnectedRegions2.Dispose();
		HOperatorSet.Connection(ho_RegionIntersection2, out ho_ConnectedRegions2);
		ho_SortedCorners.Dispose();
		HOperatorSet.SortRegion(ho_ConnectedRegions2, out ho_SortedCorners, "first_point",
			"true", "row");
		HOperatorSet.AreaCenter(ho_SortedCorners, out hv_Area3, out hv_Row5, out hv_Column5);
		ho_RegionDilation2.Dispose();
		HOperatorSet.DilationRectangle1(ho_EdgeLine2, out ho_RegionDilation2, 3, 1);
		ho_RegionIntersection2.Dispose();
		HOperatorSet.Intersection(ho_RegionDilation2, ho_RegionUnion, out ho_RegionIntersection2);
		ho_ConnectedRegions2.Dispose();
		HOperatorSet.Connection(ho_RegionIntersection2, out ho_ConnectedRegions2);
		ho_SortedCorners.Dispose();
		HOperatorSet.SortRegion(ho_ConnectedRegions2, out ho_SortedCorners, "first_point",
			"true", "row");
		HOperatorSet.AreaCenter(ho_SortedCorners, out hv_Area3, out hv_Row6, out hv_Column6);
		ho_RegionUnion1.Dispose();
		// All four lines are merged and clipped to the image domain. Because the lines reach the
		// image border, FillUp fills the area they enclose, and the 5x5 opening removes the thin
		// line parts outside it, leaving the cell shape.
		HOperatorSet.Union2(ho_EdgeLine1, ho_EdgeLine2, out ho_RegionUnion1);
		{
			HObject ExpTmpOutVar_0;
			HOperatorSet.Union2(ho_RegionUnion, ho_RegionUnion1, out ExpTmpOutVar_0);
			ho_RegionUnion.Dispose();
			ho_RegionUnion = ExpTmpOutVar_0;
		}
		{
			HObject ExpTmpOutVar_0;
			HOperatorSet.Intersection(ho_RegionUnion, ho_Image, out ExpTmpOutVar_0);
			ho_RegionUnion.Dispose();
			ho_RegionUnion = ExpTmpOutVar_0;
		}
		ho_RegionFillUp.Dispose();
		HOperatorSet.FillUp(ho_RegionUnion, out ho_RegionFillUp);
		ho_StdCornerDiffTemp.Dispose();
		HOperatorSet.OpeningRectangle1(ho_RegionFillUp, out ho_StdCornerDiffTemp, 5,
			5);
		hv_usefullRow = new HTuple();
		hv_usefullColumn = new HTuple();
		// The corner order is [left-top, right-top, left-bottom, right-bottom], taken from the
		// first two crossings of each side line. If either side line has fewer than two crossings,
		// the tuples stay empty.
		if ((int)((new HTuple((new HTuple(hv_Row5.TupleLength())).TupleGreater(1))).TupleAnd(
			new HTuple((new HTuple(hv_Row6.TupleLength())).TupleGreater(1)))) != 0)
		{
			hv_usefullRow = new HTuple();
			hv_usefullRow = hv_usefullRow.TupleConcat(hv_Row5.TupleSelect(0));
			hv_usefullRow = hv_usefullRow.TupleConcat(hv_Row6.TupleSelect(0));
			hv_usefullRow = hv_usefullRow.TupleConcat(hv_Row5.TupleSelect(1));
			hv_usefullRow = hv_usefullRow.TupleConcat(hv_Row6.TupleSelect(1));
			hv_usefullColumn = new HTuple();
			hv_usefullColumn = hv_usefullColumn.TupleConcat(hv_Column5.TupleSelect(0));
			hv_usefullColumn = hv_usefullColumn.TupleConcat(hv_Column6.TupleSelect(0));
			hv_usefullColumn = hv_usefullColumn.TupleConcat(hv_Column5.TupleSelect(1));
			hv_usefullColumn = hv_usefullColumn.TupleConcat(hv_Column6.TupleSelect(1));
		}
		// The corner tuples hold either four entries or none, so this tests that both side lines
		// gave two crossings.
		if ((int)(new HTuple((new HTuple(hv_usefullRow.TupleLength())).TupleGreater(3))) != 0)
		{
			// For MeanDiameterD above 70, the cell, the edge region, all four lines and the
			// corners go to CR_BigCornerRemove_COPY_1, and its result is subtracted from the cell.
			if ((int)(new HTuple(hv_MeanDiameterD.TupleGreater(70))) != 0)
			{
				ho_StdCornerDiff.Dispose();
				CR_BigCornerRemove_COPY_1(ho_StdCornerDiffTemp, ho_RegionDifference, ho_EdgeLine1,
					ho_EdgeLine3, ho_EdgeLine2, ho_EdgeLine4, out ho_StdCornerDiff, hv_MeanDiameterD,
					hv_usefullRow, hv_usefullColumn);
				ho_StdCellRegion.Dispose();
				HOperatorSet.Difference(ho_StdCornerDiffTemp, ho_StdCornerDiff, out ho_StdCellRegion);
			}
			else
			{
				// Angle1 is the left side (corner 0 to 2) and Angle2 the right side (corner 1 to
				// 3); AngleDiff is each side's deviation from vertical. Example: -88° and 93° give
				// 2° and 3°, so index 0 is chosen, making PhiBegin 47° and PhiEnd -43° (in
				// radians).
				HOperatorSet.AngleLx(hv_usefullRow.TupleSelect(0), hv_usefullColumn.TupleSelect(
					0), hv_usefullRow.TupleSelect(2), hv_usefullColumn.TupleSelect(2), out hv_Angle1);
				HOperatorSet.AngleLx(hv_usefullRow.TupleSelect(1), hv_usefullColumn.TupleSelect(
					1), hv_usefullRow.TupleSelect(3), hv_usefullColumn.TupleSelect(3), out hv_Angle2);
				hv_AngleDiff = (((hv_Angle1.TupleConcat(hv_Angle2)).TupleAbs()) - ((new HTuple(90)).TupleRad())).TupleAbs()
					;
				HOperatorSet.TupleFind(hv_AngleDiff, hv_AngleDiff.TupleMin(), out hv_Indices);
				hv_PhiBegin = (hv_AngleDiff.TupleSelect(hv_Indices.TupleSelect(0)
					)) + ((new HTuple(45)).TupleRad());
				hv_PhiEnd = (hv_AngleDiff.TupleSelect(hv_Indices.TupleSelect(0))) - ((new HTuple(45)).TupleRad()
					);
				// Phis runs PhiBegin, PhiEnd, PhiEnd, PhiBegin and Signs alternates +1, -1 over
				// the four corners, in the same order as usefullRow. Both are passed with the
				// corners to CR_SmallCorner.
				hv_Phis = new HTuple();
				hv_Phis = hv_Phis.TupleConcat(hv_PhiBegin);
				hv_Phis = hv_Phis.TupleConcat(hv_PhiEnd);
				hv_Phis = hv_Phis.TupleConcat(hv_PhiEnd);
				hv_Phis = hv_Phis.TupleConcat(hv_PhiBegin);
				hv_Signs = new HTuple();
				hv_Signs[0] = 1;
				hv_Signs[1] = -1;
				hv_Signs[2] = 1;
				hv_Signs[3] = -1;
				ho_StdCornerDiff.Dispose();
				CR_SmallCorner(ho_StdCornerDiffTemp, ho_Image, out ho_StdCornerDiff, hv_MeanDiameterD,
					hv_usefullRow, hv_usefullColumn, hv_Phis, hv_Signs);
				ho_RegionDifference2.Dispose();
				// What remains after removing the corner region is split into components, and only
				// the largest is kept as StdCellRegion.
				HOperatorSet.Difference(ho_StdCornerDiffTemp, ho_StdCornerDiff, out ho_RegionDifference2);
				{
					HObject ExpTmpOutVar_0;
					HOperatorSet.Connection(ho_RegionDifference2, out ExpTmpOutVar_0);
					ho_RegionDifference2.Dispose();
					ho_RegionDifference2 = ExpTmpOutVar_0;
				}
				ho_StdCellRegion.Dispose();
				HOperatorSet.SelectShapeStd(ho_RegionDifference2, out ho_StdCellRegion, "max_area",
					70);
			}
		}
		else
		{
			// Fallback when no corners were found. The image is halved twice, to a quarter of its
			// size per axis. The 11x11 grey opening removes bright details smaller than the mask,
			// and SubImage computes (image - opened) + 128, so threshold 158 keeps pixels at least
			// 30 grey levels brighter than the opened image.
			ho_ImageZoom.Dispose();
			HOperatorSet.ZoomImageFactor(ho_Image, out ho_ImageZoom, 0.5, 0.5, "constant");
			ho_ImageZoomIn.Dispose();
			HOperatorSet.ZoomImageFactor(ho_ImageZoom, out ho_ImageZoomIn, 0.5, 0.5, "constant");
			ho_ImageMean.Dispose();
			HOperatorSet.GrayOpeningRect(ho_ImageZoomIn, out ho_ImageMean, 11, 11);
			ho_ImageMean1.Dispose();
			HOperatorSet.SubImage(ho_ImageZoomIn, ho_ImageMean, out ho_ImageMean1, 1, 128);
			ho_DarkRegion.Dispose();
			HOperatorSet.Threshold(ho_ImageMean1, out ho_DarkRegion, 158, 255);
			ho_RegionClosing.Dispose();
			// The 31x31 closing joins nearby bright details, and the 41x41 opening keeps only
			// blobs that contain a 41x41 square.
			HOperatorSet.ClosingRectangle1(ho_DarkRegion, out ho_RegionClosing, 31, 31);
			ho_RegionOpening2.Dispose();
			HOperatorSet.OpeningRectangle1(ho_RegionClosing, out ho_RegionOpening2, 41, 41);
			ho_ConnectedRegions4.Dispose();
			HOperatorSet.Connection(ho_RegionOpening2, out ho_ConnectedRegions4);
			ho_BadCellRegion.Dispose();
			// The area limits use the full image size while the blobs are at quarter scale. For a
			// 3000x2000 image the minimum is 0.1*2000*0.1*3000 = 60000 pixels, measured in a
			// 750x500 image. ZoomRegion by 4 then maps the selected blobs back to full-resolution
			// coordinates.
			HOperatorSet.SelectShape(ho_ConnectedRegions4, out ho_BadCellRegion, "area", "and",
				0.1 * hv_Height * 0.1 * hv_Width, hv_Height * hv_Width);
			{
				HObject ExpTmpOutVar_0;
				HOperatorSet.ZoomRegion(ho_BadCellRegion, out ExpTmpOutVar_0, 4, 4);
				ho_BadCellRegion.Dispose();
				ho_BadCellRegion = ExpTmpOutVar_0;
			}
			// Status 1 when the blob area is positive, otherwise 3. StdCellRegion and
			// StdCornerDiff stay empty in this branch.
			HOperatorSet.AreaCenter(ho_BadCellRegion, out hv_Area, out hv_Row, out hv_Column);
			if ((int)(new HTuple(hv_Area.TupleGreater(0))) != 0)
			{
				hv_CellStatus = 1;
			}
			else
			{
				hv_CellStatus = 3;
			}
		}
		// Only local objects are released here; the three output objects stay with the caller.
		ho_Region.Dispose();
		ho_ConnectedRegions.Dispose();
		ho_RegionDifference.Dispose();
		ho_Lines.Dispose();
		ho_Intersection.Dispose();
		ho_RegionMove.Dispose();
		ho_EdgePoints.Dispose();
		ho_RegionErosion.Dispose();
		ho_RegionBorder.Dispose();
		ho_RegionDilation.Dispose();
		ho_RegionOpening.Dispose();
		ho_EdgeLine1.Dispose();
		ho_Contour.Dispose();
		ho_FitLine.Dispose();
		ho_RegionDilation1.Dispose();
		ho_RegionIntersection1.Dispose();
		ho_SortedRegions.Dispose();
		ho_ExtendedLine.Dispose();
		ho_EdgeLine2.Dispose();
		ho_RegionMove1.Dispose();
		ho_RegionDifference1.Dispose();
		ho_ConnectedRegions1.Dispose();
		ho_SelectedRegions.Dispose();
		ho_EdgeLine3.Dispose();
		ho_EdgeLine4.Dispose();
		ho_RegionUnion.Dispose();
		ho_RegionDilation2.Dispose();
		ho_RegionIntersection2.Dispose();
		ho_ConnectedRegions2.Dispose();
		ho_SortedCorners.Dispose();
		ho_RegionUnion1.Dispose();
		ho_RegionFillUp.Dispose();
		ho_StdCornerDiffTemp.Dispose();
		ho_RegionDifference2.Dispose();
		ho_ImageZoom.Dispose();
		ho_ImageZoomIn.Dispose();
		ho_ImageMean.Dispose();
		ho_ImageMean1.Dispose();
		ho_DarkRegion.Dispose();
		ho_RegionClosing.Dispose();
		ho_RegionOpening2.Dispose();
		ho_ConnectedRegions4.Dispose();
		return;
	}
}

// Stand-in for MVTec HALCON's HOperatorSet, written for this project (no HALCON registry is reachable here).
// regions operators.
using System;
using System.Collections.Generic;

namespace HalconDotNet
{
    public static partial class HOperatorSet
    {
        public static void GenEmptyRegion(out HObject emptyRegion)
        { throw new NotImplementedException("GenEmptyRegion"); }
        public static void GenRectangle1(out HObject rectangle, HTuple row1, HTuple column1, HTuple row2, HTuple column2)
        { throw new NotImplementedException("GenRectangle1"); }
        public static void GenRectangle2(out HObject rectangle, HTuple row, HTuple column, HTuple phi, HTuple length1, HTuple length2)
        { throw new NotImplementedException("GenRectangle2"); }
        public static void GenCircle(out HObject circle, HTuple row, HTuple column, HTuple radius)
        { throw new NotImplementedException("GenCircle"); }
        public static void GenRegionLine(out HObject regionLines, HTuple beginRow, HTuple beginCol, HTuple endRow, HTuple endCol)
        { throw new NotImplementedException("GenRegionLine"); }
        public static void GenRegionHline(out HObject regions, HTuple orientation, HTuple distance)
        { throw new NotImplementedException("GenRegionHline"); }
        public static void GenRegionPoints(out HObject region, HTuple rows, HTuple columns)
        { throw new NotImplementedException("GenRegionPoints"); }
        public static void GenRegionPolygonFilled(out HObject region, HTuple rows, HTuple columns)
        { throw new NotImplementedException("GenRegionPolygonFilled"); }
        public static void GenContourPolygonXld(out HObject contour, HTuple row, HTuple col)
        { throw new NotImplementedException("GenContourPolygonXld"); }
        public static void ReadRegion(out HObject region, HTuple fileName)
        { throw new NotImplementedException("ReadRegion"); }
        public static void Union1(HObject region, out HObject regionUnion)
        { throw new NotImplementedException("Union1"); }
        public static void Union2(HObject region1, HObject region2, out HObject regionUnion)
        { throw new NotImplementedException("Union2"); }
        public static void Intersection(HObject region1, HObject region2, out HObject regionIntersection)
        { throw new NotImplementedException("Intersection"); }
        public static void Difference(HObject region, HObject sub, out HObject regionDifference)
        { throw new NotImplementedException("Difference"); }
        public static void Connection(HObject region, out HObject connectedRegions)
        { throw new NotImplementedException("Connection"); }
        public static void FillUp(HObject region, out HObject regionFillUp)
        { throw new NotImplementedException("FillUp"); }
        public static void ClipRegion(HObject region, out HObject regionClipped, HTuple row1, HTuple column1, HTuple row2, HTuple column2)
        { throw new NotImplementedException("ClipRegion"); }
        public static void AreaCenter(HObject regions, out HTuple area, out HTuple row, out HTuple column)
        { throw new NotImplementedException("AreaCenter"); }
        public static void SmallestRectangle1(HObject regions, out HTuple row1, out HTuple column1, out HTuple row2, out HTuple column2)
        { throw new NotImplementedException("SmallestRectangle1"); }
        public static void SmallestRectangle2(HObject regions, out HTuple row, out HTuple column, out HTuple phi, out HTuple length1, out HTuple length2)
        { throw new NotImplementedException("SmallestRectangle2"); }
        public static void SmallestCircle(HObject regions, out HTuple row, out HTuple column, out HTuple radius)
        { throw new NotImplementedException("SmallestCircle"); }
        public static void SelectShape(HObject regions, out HObject selectedRegions, HTuple features, HTuple operation, HTuple min, HTuple max)
        { throw new NotImplementedException("SelectShape"); }
        public static void SelectShapeProto(HObject regions, HObject pattern, out HObject selectedRegions, HTuple feature, HTuple min, HTuple max)
        { throw new NotImplementedException("SelectShapeProto"); }
        public static void SelectShapeStd(HObject regions, out HObject selectedRegions, HTuple shape, HTuple percent)
        { throw new NotImplementedException("SelectShapeStd"); }
        public static void SortRegion(HObject regions, out HObject sortedRegions, HTuple sortMode, HTuple order, HTuple rowOrCol)
        { throw new NotImplementedException("SortRegion"); }
        public static void GetRegionPoints(HObject region, out HTuple rows, out HTuple columns)
        { throw new NotImplementedException("GetRegionPoints"); }
        public static void FitLineContourXld(HObject contours, HTuple algorithm, HTuple maxNumPoints, HTuple clippingEndPoints, HTuple iterations, HTuple clippingFactor, out HTuple rowBegin, out HTuple colBegin, out HTuple rowEnd, out HTuple colEnd, out HTuple nr, out HTuple nc, out HTuple dist)
        { throw new NotImplementedException("FitLineContourXld"); }
    }
}

// Stand-in for MVTec HALCON's HOperatorSet, written for this project (no HALCON registry is reachable here).
// morphology operators.
using System;
using System.Collections.Generic;

namespace HalconDotNet
{
    public static partial class HOperatorSet
    {
        public static void DilationRectangle1(HObject region, out HObject regionDilation, HTuple width, HTuple height)
        { throw new NotImplementedException("DilationRectangle1"); }
        public static void ErosionRectangle1(HObject region, out HObject regionErosion, HTuple width, HTuple height)
        { throw new NotImplementedException("ErosionRectangle1"); }
        public static void OpeningRectangle1(HObject region, out HObject regionOpening, HTuple width, HTuple height)
        { throw new NotImplementedException("OpeningRectangle1"); }
        public static void ClosingRectangle1(HObject region, out HObject regionClosing, HTuple width, HTuple height)
        { throw new NotImplementedException("ClosingRectangle1"); }
        public static void DilationCircle(HObject region, out HObject regionDilation, HTuple radius)
        { throw new NotImplementedException("DilationCircle"); }
        public static void OpeningCircle(HObject region, out HObject regionOpening, HTuple radius)
        { throw new NotImplementedException("OpeningCircle"); }
        public static void ClosingCircle(HObject region, out HObject regionClosing, HTuple radius)
        { throw new NotImplementedException("ClosingCircle"); }
        public static void Opening(HObject region, HObject structElement, out HObject regionOpening)
        { throw new NotImplementedException("Opening"); }
        public static void Closing(HObject region, HObject structElement, out HObject regionClosing)
        { throw new NotImplementedException("Closing"); }
        public static void Dilation1(HObject region, HObject structElement, out HObject regionDilation, HTuple iterations)
        { throw new NotImplementedException("Dilation1"); }
        public static void MoveRegion(HObject region, out HObject regionMoved, HTuple row, HTuple column)
        { throw new NotImplementedException("MoveRegion"); }
        public static void ZoomRegion(HObject region, out HObject regionZoom, HTuple scaleWidth, HTuple scaleHeight)
        { throw new NotImplementedException("ZoomRegion"); }
        public static void ShapeTrans(HObject region, out HObject regionTrans, HTuple type)
        { throw new NotImplementedException("ShapeTrans"); }
        public static void Skeleton(HObject region, out HObject skeleton)
        { throw new NotImplementedException("Skeleton"); }
        public static void PartitionRectangle(HObject region, out HObject partitioned, HTuple width, HTuple height)
        { throw new NotImplementedException("PartitionRectangle"); }
        public static void ProjectiveTransRegion(HObject regions, out HObject transRegions, HTuple homMat2D, HTuple interpolation)
        { throw new NotImplementedException("ProjectiveTransRegion"); }
    }
}

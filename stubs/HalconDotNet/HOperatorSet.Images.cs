// Stand-in for MVTec HALCON's HOperatorSet, written for this project (no HALCON registry is reachable here).
// images operators.
using System;
using System.Collections.Generic;

namespace HalconDotNet
{
    public static partial class HOperatorSet
    {
        public static void CopyImage(HObject image, out HObject dupImage)
        { throw new NotImplementedException("CopyImage"); }
        public static void GenImageConst(out HObject image, HTuple type, HTuple width, HTuple height)
        { throw new NotImplementedException("GenImageConst"); }
        public static void Rgb1ToGray(HObject rGBImage, out HObject grayImage)
        { throw new NotImplementedException("Rgb1ToGray"); }
        public static void Decompose3(HObject multiChannelImage, out HObject image1, out HObject image2, out HObject image3)
        { throw new NotImplementedException("Decompose3"); }
        public static void Compose3(HObject image1, HObject image2, HObject image3, out HObject multiChannelImage)
        { throw new NotImplementedException("Compose3"); }
        public static void AccessChannel(HObject multiChannelImage, out HObject image, HTuple channel)
        { throw new NotImplementedException("AccessChannel"); }
        public static void TransFromRgb(HObject imageRed, HObject imageGreen, HObject imageBlue, out HObject imageResult1, out HObject imageResult2, out HObject imageResult3, HTuple colorSpace)
        { throw new NotImplementedException("TransFromRgb"); }
        public static void GetImageSize(HObject image, out HTuple width, out HTuple height)
        { throw new NotImplementedException("GetImageSize"); }
        public static void CropPart(HObject image, out HObject imagePart, HTuple row, HTuple column, HTuple width, HTuple height)
        { throw new NotImplementedException("CropPart"); }
        public static void CropRectangle1(HObject image, out HObject imagePart, HTuple row1, HTuple column1, HTuple row2, HTuple column2)
        { throw new NotImplementedException("CropRectangle1"); }
        public static void CropDomain(HObject image, out HObject imagePart)
        { throw new NotImplementedException("CropDomain"); }
        public static void ReduceDomain(HObject image, HObject region, out HObject imageReduced)
        { throw new NotImplementedException("ReduceDomain"); }
        public static void ZoomImageFactor(HObject image, out HObject imageZoomed, HTuple scaleWidth, HTuple scaleHeight, HTuple interpolation)
        { throw new NotImplementedException("ZoomImageFactor"); }
        public static void GrayOpeningRect(HObject image, out HObject imageOpening, HTuple maskHeight, HTuple maskWidth)
        { throw new NotImplementedException("GrayOpeningRect"); }
        public static void GrayClosingRect(HObject image, out HObject imageClosing, HTuple maskHeight, HTuple maskWidth)
        { throw new NotImplementedException("GrayClosingRect"); }
        public static void GrayDilationRect(HObject image, out HObject imageMax, HTuple maskHeight, HTuple maskWidth)
        { throw new NotImplementedException("GrayDilationRect"); }
        public static void GrayErosionRect(HObject image, out HObject imageMin, HTuple maskHeight, HTuple maskWidth)
        { throw new NotImplementedException("GrayErosionRect"); }
        public static void GrayClosing(HObject image, HObject sE, out HObject imageClosing)
        { throw new NotImplementedException("GrayClosing"); }
        public static void MeanImage(HObject image, out HObject imageMean, HTuple maskWidth, HTuple maskHeight)
        { throw new NotImplementedException("MeanImage"); }
        public static void BinomialFilter(HObject image, out HObject imageBinomial, HTuple maskWidth, HTuple maskHeight)
        { throw new NotImplementedException("BinomialFilter"); }
        public static void SobelAmp(HObject image, out HObject edgeAmplitude, HTuple filterType, HTuple size)
        { throw new NotImplementedException("SobelAmp"); }
        public static void SubImage(HObject imageMinuend, HObject imageSubtrahend, out HObject imageSub, HTuple mult, HTuple add)
        { throw new NotImplementedException("SubImage"); }
        public static void ScaleImage(HObject image, out HObject imageScaled, HTuple mult, HTuple add)
        { throw new NotImplementedException("ScaleImage"); }
        public static void DivImage(HObject image1, HObject image2, out HObject imageResult, HTuple mult, HTuple add)
        { throw new NotImplementedException("DivImage"); }
        public static void MultImage(HObject image1, HObject image2, out HObject imageResult, HTuple mult, HTuple add)
        { throw new NotImplementedException("MultImage"); }
        public static void Threshold(HObject image, out HObject region, HTuple minGray, HTuple maxGray)
        { throw new NotImplementedException("Threshold"); }
        public static void Intensity(HObject regions, HObject image, out HTuple mean, out HTuple deviation)
        { throw new NotImplementedException("Intensity"); }
        public static void MinMaxGray(HObject regions, HObject image, HTuple percent, out HTuple min, out HTuple max, out HTuple range)
        { throw new NotImplementedException("MinMaxGray"); }
        public static void OverpaintRegion(HObject image, HObject region, HTuple grayval, HTuple type)
        { throw new NotImplementedException("OverpaintRegion"); }
        public static void OverpaintGray(HObject imageDestination, HObject imageSource)
        { throw new NotImplementedException("OverpaintGray"); }
        public static void SetGrayval(HObject image, HTuple row, HTuple column, HTuple grayval)
        { throw new NotImplementedException("SetGrayval"); }
    }
}

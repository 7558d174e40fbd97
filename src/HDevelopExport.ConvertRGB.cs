/*
 * Splits a three-channel image, multiplies its green channel pixelwise by a globally held image,
 * smooths that product with a gray closing, and recomposes red, processed green and blue into the
 * output.
 */
using HalconDotNet;

public partial class HDevelopExport
{
public void ConvertRGB (HObject ho_i_HImage, out HObject ho_o_HImage)
{

  // Local iconic variables 
  HObject ho_RScale, ho_GScale, ho_BScale, ho_MatchedImage;
  HObject ho_Rectangle;

  // Initialize local and output iconic variables 
  HOperatorSet.GenEmptyObj(out ho_RScale);
  HOperatorSet.GenEmptyObj(out ho_GScale);
  HOperatorSet.GenEmptyObj(out ho_BScale);
  HOperatorSet.GenEmptyObj(out ho_MatchedImage);
  HOperatorSet.GenEmptyObj(out ho_Rectangle);
  HOperatorSet.GenEmptyObj(out ho_o_HImage);

  ho_RScale.Dispose();
  ho_GScale.Dispose();
  ho_BScale.Dispose();
  HOperatorSet.Decompose3(ho_i_HImage, out ho_RScale, out ho_GScale, out ho_BScale
      );
  {
  HObject ExpTmpOutVar_0;
  // Computes green times global image, with factor 1 and offset 0, then disposes the old green
  // channel and takes the product in its place.
  HOperatorSet.MultImage(ho_GScale, ExpGetGlobalVar_SetGrayImage(), out ExpTmpOutVar_0, 
      1, 0);
  ho_GScale.Dispose();
  ho_GScale = ExpTmpOutVar_0;
  }
  ho_Rectangle.Dispose();
  // This 2x2 byte image is the structuring element for the gray closing, a dilation followed by an
  // erosion.
  HOperatorSet.GenImageConst(out ho_Rectangle, "byte", 2, 2);
  ho_MatchedImage.Dispose();
  HOperatorSet.GrayClosing(ho_GScale, ho_Rectangle, out ho_MatchedImage);
  ho_o_HImage.Dispose();
  HOperatorSet.Compose3(ho_RScale, ho_MatchedImage, ho_BScale, out ho_o_HImage
      );
  // Only intermediates are released here, so the caller owns ho_o_HImage and must dispose it.
  ho_RScale.Dispose();
  ho_GScale.Dispose();
  ho_BScale.Dispose();
  ho_MatchedImage.Dispose();
  ho_Rectangle.Dispose();

  return;
}

}

// Stands in for the camera: paints the reference cell (5120×5120 RGB: white background, dark blue
// cell with chamfered corners, two frame lines, 102 fingers, 4 busbars) with the operators the
// library itself uses, and optionally one named defect on it.
using System;
using HalconDotNet;

public static class ReferenceCell
{
    /// <summary>The reference cell, with one defect when named: chip (崩边缺角), blob (脱晶),
    /// finger (断栅), stain (脏污), scratch (划痕), busbar (a notch in a busbar, 断栅), dimfinger (a
    /// dim patch over a piece of the top finger, 断栅), thickline (a piece of the left frame line
    /// widened to 14 px, 粗栅); or, for "tilt", turned by 0.25°.</summary>
    public static HObject Paint(string defect = null)
    {
        HOperatorSet.GenImageConst(out HObject red, "byte", 5120, 5120);
        HOperatorSet.GenImageConst(out HObject green, "byte", 5120, 5120);
        HOperatorSet.GenImageConst(out HObject blue, "byte", 5120, 5120);
        // "tilt" turns the whole cell by 0.25° about the image centre.
        HTuple px = new HTuple(), py = new HTuple(), qx = new HTuple(), qy = new HTuple();
        double a = 0.25 * Math.PI / 180;
        foreach (var (x, y) in new[] { (0, 0), (0, 5120), (5120, 0), (5120, 5120) })
        {
            px = px.TupleConcat(x); py = py.TupleConcat(y);
            qx = qx.TupleConcat(2560 + (x - 2560) * Math.Cos(a) - (y - 2560) * Math.Sin(a));
            qy = qy.TupleConcat(2560 + (x - 2560) * Math.Sin(a) + (y - 2560) * Math.Cos(a));
        }
        HOperatorSet.VectorToProjHomMat2d(px, py, qx, qy, "normalized_dlt", new HTuple(), new HTuple(),
            new HTuple(), new HTuple(), new HTuple(), new HTuple(), out HTuple turn, out HTuple covariance);
        void Fill(HObject region, int r, int g, int b)
        {
            if (defect == "tilt")
            {
                HOperatorSet.ProjectiveTransRegion(region, out HObject turned, turn, "nearest_neighbor");
                region.Dispose();
                region = turned;
            }
            HOperatorSet.OverpaintRegion(red, region, r, "fill");
            HOperatorSet.OverpaintRegion(green, region, g, "fill");
            HOperatorSet.OverpaintRegion(blue, region, b, "fill");
            region.Dispose();
        }
        HObject rect;
        HOperatorSet.GenRectangle1(out rect, 0, 0, 5119, 5119);
        Fill(rect, 255, 255, 255);
        HOperatorSet.GenRectangle1(out rect, 300, 300, 4799, 4799);
        Fill(rect, 30, 40, 90);
        HOperatorSet.GenEmptyRegion(out HObject print);
        for (int k = 0; k < 102; k++)
        {
            HOperatorSet.GenRectangle1(out rect, 326 + 44 * k, 326, 329 + 44 * k, 4773);
            HOperatorSet.Union2(print, rect, out HObject union);
            print.Dispose(); rect.Dispose(); print = union;
        }
        foreach (int c in new[] { 326, 4770 })
        {
            HOperatorSet.GenRectangle1(out rect, 326, c, 4773, c + 3);
            HOperatorSet.Union2(print, rect, out HObject union);
            print.Dispose(); rect.Dispose(); print = union;
        }
        Fill(print, 235, 235, 235);
        foreach (int c in new[] { 840, 1940, 3140, 4240 })
        {
            HOperatorSet.GenRectangle1(out rect, 326, c, 4773, c + 23);
            Fill(rect, 245, 245, 245);
        }
        // Real cells have chamfered corners, and GenStdCellRegion cuts its ideal cell to match them
        // (CR_BigCornerRemove_COPY_1). GetChipShape rounds every corner by r = 51.5, so a square
        // corner, or a chamfer under about 30 px, is reported as 崩边缺角. 40-px legs clear the print.
        foreach (var (r, c, dr, dc) in new[] { (299, 299, 1, 1), (299, 4800, 1, -1), (4800, 299, -1, 1), (4800, 4800, -1, -1) })
        {
            HOperatorSet.GenRegionPolygonFilled(out rect, new HTuple(r).TupleConcat(r + 41 * dr).TupleConcat(r),
                new HTuple(c).TupleConcat(c).TupleConcat(c + 41 * dc));
            Fill(rect, 255, 255, 255);
        }
        switch (defect)
        {
            case "chip":
                HOperatorSet.GenCircle(out rect, 300, 1700, 20);
                Fill(rect, 255, 255, 255);
                break;
            case "blob":
                HOperatorSet.GenRectangle1(out rect, 300, 1500, 319, 1539);
                Fill(rect, 110, 110, 110);
                break;
            case "finger":
                HOperatorSet.GenRectangle1(out rect, 326 + 44 * 40, 1200, 329 + 44 * 40, 1599);
                Fill(rect, 30, 40, 90);
                break;
            case "stain":
                HOperatorSet.GenCircle(out rect, 2417.5, 2300, 15);
                Fill(rect, 10, 12, 20);
                break;
            case "busbar":
                HOperatorSet.GenRectangle1(out rect, 2010, 1940, 2017, 1949);
                Fill(rect, 30, 40, 90);
                break;
            case "dimfinger":
                HOperatorSet.GenRectangle1(out rect, 300, 2000, 379, 2019);
                Fill(rect, 20, 30, 80);
                break;
            case "thickline":
                HOperatorSet.GenRectangle1(out rect, 2000, 322, 2099, 335);
                Fill(rect, 235, 235, 235);
                break;
            case "scratch":
                HOperatorSet.GenRectangle2(out rect, 3000, 1400, 0.5, 300, 1.5);
                Fill(rect, 120, 130, 160);
                break;
        }
        HOperatorSet.Compose3(red, green, blue, out HObject image);
        red.Dispose(); green.Dispose(); blue.Dispose();
        return image;
    }
}

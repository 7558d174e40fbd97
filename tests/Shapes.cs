using HalconDotNet;

/// <summary>Region helpers of the test classes.</summary>
static class Shapes
{
    /// <summary>The rectangles (one or a tuple of each corner) as one region.</summary>
    public static HObject Rect(HTuple r1, HTuple c1, HTuple r2, HTuple c2)
    {
        HOperatorSet.GenRectangle1(out HObject r, r1, c1, r2, c2);
        HOperatorSet.Union1(r, out HObject u);
        return u;
    }

    /// <summary>Pixels in all the objects together.</summary>
    public static int Area(HObject regions)
    {
        HOperatorSet.Union1(regions, out HObject u);
        HOperatorSet.AreaCenter(u, out HTuple area, out _, out _);
        return area.I;
    }
}

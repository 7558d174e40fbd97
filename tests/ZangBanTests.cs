/*
 * Paints a 1024x1024 colour cell at full scale. The layout is a white border, the cell colour
 * inside, optional marks, then silver fingers, frame and busbars drawn over the marks.
 * CheckZangBan then receives this image, a half-zoomed gray copy and the half-scale regions. Each
 * test checks which of the seven returned regions overlap a mark and reads flag entry 8*k for
 * output k. Overlap zooms the half-scale mark by 2 before intersecting, so both sides use
 * full-scale coordinates.
 */
using HalconDotNet;
using Xunit;
using static Shapes;

// CheckZangBan on a synthetic dark-blue cell with print, called with half-scale inputs as Detection
// hands them over. Coordinates below are half scale; the colour image is drawn at full scale.
public class ZangBanTests
{
    /// <summary>
    /// RGB triples; Run reads channel k from each one.
    /// </summary>
    static readonly int[] Blue = { 40, 70, 150 }, Dark = { 10, 20, 45 }, Purple = { 100, 40, 150 };
    static readonly int[] Silver = { 200, 200, 210 }, Whitish = { 170, 180, 200 };

    static HObject Line(int r1, int c1, int r2, int c2)
    {
        HOperatorSet.GenRegionLine(out HObject line, r1, c1, r2, c2);
        return line;
    }

    static HObject Full(HObject half)
    {
        HOperatorSet.ZoomRegion(half, out HObject full, 2, 2);
        return full;
    }

    static HTuple Sensitivity()
    {
        HOperatorSet.TupleGenConst(120, 1.0, out HTuple s);
        return s;
    }

    // Runs CheckZangBan on a 512x512 (half-scale) cell of colour cell, with marks painted under the
    // print. Returns the seven regions in call order.
    static HObject[] Run(int[] cell, (HObject half, int[] rgb)[] marks, HTuple scalePar,
        out HTuple hsv, out HTuple flags)
    {
        HObject inter = Rect(16, 16, 495, 495);
        // Rows 40, 70, ..., 460 give 15 finger lines, each 2 rows tall, spanning cols 40..471.
        HOperatorSet.TupleGenSequence(40, 460, 30, out HTuple rows);
        HObject fingers = Rect(rows, 40, rows + 1, 471);
        // Two vertical bars, cols 40..41 and 470..471, over rows 40..461.
        HObject frame = Rect(new HTuple(40).TupleConcat(40), new HTuple(40).TupleConcat(470),
            new HTuple(461).TupleConcat(461), new HTuple(41).TupleConcat(471));
        // Two vertical busbars, cols 170..175 and 340..345, over the same rows.
        HObject busbars = Rect(new HTuple(40).TupleConcat(40), new HTuple(170).TupleConcat(340),
            new HTuple(461).TupleConcat(461), new HTuple(175).TupleConcat(345));
        // The "clip" case paints its dark mark (rows 258..268, cols 205..220) inside this region.
        HObject clip = Rect(255, 200, 274, 230);
        var ch = new HObject[3];
        for (int k = 0; k < 3; k++)
        {
            HOperatorSet.GenImageConst(out ch[k], "byte", 1024, 1024);
            // Using the image as its own region fills the whole domain with 255 before the cell is
            // painted.
            HOperatorSet.OverpaintRegion(ch[k], ch[k], 255, "fill");
            HOperatorSet.OverpaintRegion(ch[k], Full(inter), cell[k], "fill");
            // Marks go on before the print, so print colour covers a mark wherever the two cross.
            foreach (var m in marks) HOperatorSet.OverpaintRegion(ch[k], Full(m.half), m.rgb[k], "fill");
            foreach (var p in new[] { fingers, frame, busbars })
                HOperatorSet.OverpaintRegion(ch[k], Full(p), Silver[k], "fill");
        }
        HOperatorSet.Compose3(ch[0], ch[1], ch[2], out HObject image);
        HOperatorSet.Rgb1ToGray(image, out HObject gray);
        // Halving the gray image gives 512x512, the same scale as the regions passed alongside it.
        HOperatorSet.ZoomImageFactor(gray, out HObject grayZoom, 0.5, 0.5, "constant");
        HOperatorSet.GenEmptyRegion(out HObject none);
        // Twelve 8s, then 16, then 8, summed cumulatively: 8, 16, ..., 96, 112, 120. The last
        // value equals the 120 entries of the sensitivity tuple.
        HTuple num = new HTuple(8).TupleConcat(8).TupleConcat(8).TupleConcat(8).TupleConcat(8)
            .TupleConcat(8).TupleConcat(8).TupleConcat(8).TupleConcat(8).TupleConcat(8).TupleConcat(8)
            .TupleConcat(8).TupleConcat(16).TupleConcat(8).TupleCumul();
        new HDevelopExport().CheckZangBan(image, grayZoom, inter, none, fingers, frame, busbars, clip,
            none, out HObject e, out HObject ng, out HObject e1, out HObject e2, out HObject e3,
            out HObject e4, out HObject e5, 10, 30, 50, new HTuple(100).TupleConcat(5000), 5000, 40,
            30, 20, scalePar, num, out hsv, out flags);
        return new[] { e, ng, e1, e2, e3, e4, e5 };
    }

    static int Overlap(HObject found, HObject half)
    {
        HOperatorSet.Intersection(found, Full(half), out HObject both);
        return Area(both);
    }

    [Fact]
    public void CleanCellReportsNothingAndDarkStainIsZangWu()
    {
        HObject[] clean = Run(Blue, new (HObject, int[])[0], Sensitivity(), out _, out HTuple flags);
        // 56 entries, which is 8 per output region for 7 regions.
        Assert.Equal(56, flags.Length);
        for (int k = 0; k < 7; k++) Assert.Equal(0, Area(clean[k]));
        HOperatorSet.TupleSum(flags, out HTuple sum);
        Assert.Equal(0, (int)sum);

        HObject stain = Rect(105, 60, 124, 79);
        HObject[] found = Run(Blue, new[] { (stain, Dark) }, Sensitivity(), out _, out flags);
        Assert.True(Overlap(found[1], stain) > 0);
        // A dark stain is reported in output 1 (ng), and entry 8 of flags is set.
        Assert.Equal(1, (int)flags.TupleSelect(8));
    }

    [Theory]
    [InlineData("spot", 2)]
    [InlineData("area", 3)]
    [InlineData("scratch", 4)]
    [InlineData("paste", 0)]
    [InlineData("clip", 5)]
    [InlineData("white", 6)]
    public void DefectGoesToItsClass(string kind, int output)
    {
        (HObject half, int[] rgb) mark = kind switch
        {
            "spot" => (Rect(165, 220, 186, 245), Purple),
            "area" => (Rect(280, 190, 439, 330), Purple),
            "scratch" => (Line(195, 60, 285, 110), Dark),
            "paste" => (Rect(282, 60, 291, 75), Silver),
            "clip" => (Rect(258, 205, 268, 220), Dark),
            _ => (Rect(345, 60, 352, 69), Whitish),
        };
        HObject[] found = Run(Blue, new[] { mark }, Sensitivity(), out _, out HTuple flags);
        Assert.True(Overlap(found[output], mark.half) > 0);
        // Each class k has its indicator at flags entry 8*k. Every other output must stay empty.
        Assert.Equal(1, (int)flags.TupleSelect(8 * output));
        for (int k = 0; k < 7; k++)
            if (k != output) Assert.Equal(0, Area(found[k]));
    }

    [Fact]
    public void ZeroSensitivityTurnsItsClassOff()
    {
        HTuple scale = Sensitivity();
        // Zeroing entry 8 suppresses output 1 and flag 8 for the same stain the first test
        // detects.
        scale[8] = 0.0;
        HObject[] found = Run(Blue, new[] { (Rect(105, 60, 124, 79), Dark) }, scale, out _, out HTuple flags);
        Assert.Equal(0, Area(found[1]));
        Assert.Equal(0, (int)flags.TupleSelect(8));
    }

    [Fact]
    public void ColorHsvHoldsTheCellsMeanHsv()
    {
        Run(new[] { 30, 60, 170 }, new (HObject, int[])[0], Sensitivity(), out HTuple bluer, out _);
        Run(new[] { 75, 75, 85 }, new (HObject, int[])[0], Sensitivity(), out HTuple greyer, out _);
        Assert.Equal(6, bluer.Length);
        // A bluer cell and a greyer cell must give different first entries, and the bluer cell a
        // larger second entry.
        Assert.NotEqual(bluer.TupleSelect(0).D, greyer.TupleSelect(0).D, 0);
        Assert.True(bluer.TupleSelect(1).D > greyer.TupleSelect(1).D);
    }
}

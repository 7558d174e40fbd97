/*
 * Tests HDevelopExport's region routines on rectangles built with Shapes.Rect and measured with
 * Shapes.Area, whose corners are inclusive. The routines covered are Ronghe's sharing of
 * overlapping defect regions, concat_region's placeholder, and SmallImage's crop.
 * GetPrintCornerType, RemoveEdge in two modes, and both fill_region_line variants on a gapped line
 * and on arc pieces are also tested. Expected values are pixel counts and centroids derived from
 * those rectangles.
 */
using HalconDotNet;
using Xunit;
using static Shapes;

public class RegionJobsTests
{
    /// <summary>
    /// Keeps the parts as separate objects instead of merging them. With no parts it returns an
    /// empty tuple, which the arc test uses as a starting value.
    /// </summary>
    private static HObject Join(params HObject[] parts)
    {
        HOperatorSet.GenEmptyObj(out HObject all);
        foreach (var p in parts) { HOperatorSet.ConcatObj(all, p, out HObject next); all = next; }
        return all;
    }

    /// <summary>
    /// Counts the pixels shared by two objects, after Area merges all pieces of the intersection.
    /// </summary>
    private static int Overlap(HObject a, HObject b)
    {
        HOperatorSet.Intersection(a, b, out HObject i);
        return Area(i);
    }

    [Fact]
    public void RongheGivesOverlappedAreasToTheLargerComponentOnly()
    {
        // Inclusive corners make 0..9 a 10x10 block of 100 px, and 100..104 a 5x5 block of 25 px.
        HObject edgeBig = Rect(0, 0, 9, 9), edgeAlone = Rect(100, 100, 104, 104);   // 100 px, 25 px
        // Covers rows 5..14 and cols 5..24 (10x20). It shares rows 5..9 and cols 5..9, 25 px, with
        // edgeBig.
        HObject chip = Rect(5, 5, 14, 24);                                          // 200 px, overlaps edgeBig
        HObject zangwu = Rect(50, 50, 51, 51), seCha = Rect(50, 50, 59, 59);        // 4 px inside 100 px
        // A single region with two separate components. The test expects only the component
        // touching the larger chip to be removed.
        HOperatorSet.Union2(edgeBig, edgeAlone, out HObject edge);
        HOperatorSet.GenEmptyRegion(out HObject none);

        new HDevelopExport().Ronghe(edge, chip, none, none, none, none, none, none, seCha, zangwu, none, none, none,
            out HObject edge3, out HObject chip3, out HObject duanShan3, out HObject cuShanH3, out HObject jieDian3,
            out HObject xianHen3, out HObject louJ3, out HObject baiDian3, out HObject seCha3, out HObject zangwu3,
            out HObject hong3, out HObject kaDian3, out HObject huaHen3);

        // edge3 keeps only edgeAlone's 25 px. The 100 px edgeBig component overlaps the 200 px
        // chip and is dropped, while the chip keeps all 200 px.
        Assert.Equal(25, Area(edge3));
        Assert.Equal(25, Overlap(edge3, edgeAlone));
        Assert.Equal(200, Area(chip3));
        Assert.Equal(100, Area(seCha3));
        HOperatorSet.CountObj(zangwu3, out HTuple zangwuCount);
        // zangwu lies inside the larger seCha, so it comes back as one empty object rather than no
        // object.
        Assert.Equal(1, zangwuCount.I);
        Assert.Equal(0, Area(zangwu3));
        Assert.Equal(0, Area(Join(duanShan3, cuShanH3, jieDian3, xianHen3, louJ3, baiDian3, hong3, kaDian3, huaHen3)));
        // The union area equals the sum 25 + 200 + 100, so the three kept outputs do not overlap.
        Assert.Equal(325, Area(Join(edge3, chip3, seCha3)));
    }

    [Fact]
    public void ConcatRegionAddsPlaceholderOrRegionsAndSmallImageCropsTheLargest()
    {
        var lib = new HDevelopExport();
        HOperatorSet.GenEmptyObj(out HObject detected);
        HOperatorSet.GenEmptyRegion(out HObject nothing);
        // An empty input still yields one object: a 2x2 placeholder at rows and cols 0..1.
        lib.concat_region(nothing, detected, out HObject withPlaceholder);
        HOperatorSet.CountObj(withPlaceholder, out HTuple count);
        Assert.Equal(1, count.I);
        Assert.Equal(4, Area(withPlaceholder));
        Assert.Equal(4, Overlap(withPlaceholder, Rect(0, 0, 1, 1)));

        HOperatorSet.GenImageConst(out HObject image, "byte", 512, 512);
        // When only the placeholder is present, the returned index is -1.
        lib.SmallImage(withPlaceholder, image, out _, out HTuple index);
        Assert.Equal(-1, index.I);

        // The two defects are 10x10 = 100 px and 41x21 = 861 px. They are appended after the
        // placeholder in order, so the 861 px one is the third object.
        HObject defects = Join(Rect(400, 400, 409, 409), Rect(240, 240, 280, 260));
        lib.concat_region(defects, withPlaceholder, out HObject all);
        HOperatorSet.CountObj(all, out count);
        Assert.Equal(3, count.I);
        HOperatorSet.SelectObj(all, out HObject third, 3);
        Assert.Equal(861, Area(third));

        lib.SmallImage(all, image, out HObject crop, out index);
        // The expected index, 2, refers to the 861 px region, which is the third object.
        Assert.Equal(2, index.I);
        HOperatorSet.GetImageSize(crop, out HTuple width, out HTuple height);
        // The crop is 201x201 even though the region is 41x21, so its size does not follow the
        // region's bounding box.
        Assert.Equal(201, width.I);
        Assert.Equal(201, height.I);
    }

    [Fact]
    public void GetPrintCornerTypeNeedsTheCrossingOnBothLines()
    {
        var lib = new HDevelopExport();
        // The two lines share the corner block at rows 100..102 and cols 100..102. Starting the
        // vertical line at row 110 leaves it no pixel inside lineH, which gives 0.
        HObject lineH = Rect(100, 100, 102, 300);
        lib.GetPrintCornerType(lineH, Rect(100, 100, 300, 102), out HTuple corner);
        Assert.Equal(1, corner.I);
        lib.GetPrintCornerType(lineH, Rect(110, 100, 300, 102), out corner);
        Assert.Equal(0, corner.I);
    }

    [Fact]
    public void RemoveEdgeSplitsOffTheFourCornersInBothModes()
    {
        var lib = new HDevelopExport();
        // Rows and cols 100..1099 give a panel of 1000x1000 px, with corners listed as pixel
        // coordinates.
        HObject panel = Rect(100, 100, 1099, 1099);
        var corners = new[] { (100, 100), (100, 1099), (1099, 100), (1099, 1099) };

        lib.RemoveEdge(panel, panel, out HObject cuts, new HTuple(2).TupleConcat(13).TupleConcat(246));
        HOperatorSet.Connection(cuts, out HObject pieces);
        HOperatorSet.AreaCenter(pieces, out HTuple area, out HTuple row, out HTuple col);
        Assert.Equal(4, area.Length);
        // Expects four separate small pieces, each of 50..400 px, with its centroid within 15 px
        // of a different panel corner.
        for (int i = 0; i < 4; i++)
        {
            Assert.InRange(area[i].I, 50, 400);
            Assert.Contains(corners, c => System.Math.Abs(row[i].D - c.Item1) < 15 && System.Math.Abs(col[i].D - c.Item2) < 15);
        }

        lib.RemoveEdge(panel, panel, out HObject triangles, 0);
        HOperatorSet.Connection(triangles, out pieces);
        HOperatorSet.AreaCenter(pieces, out area, out row, out col);
        Assert.Equal(4, area.Length);
        // A right triangle with legs of 246 px has area 246*246/2 = 30258 and a centroid 246/3 =
        // 82 px from its corner along both axes, which is where these ranges come from.
        for (int i = 0; i < 4; i++)
        {
            Assert.InRange(area[i].I, 29000, 32000);   // legs of 246 px
            Assert.Contains(corners, c => System.Math.Abs(System.Math.Abs(row[i].D - c.Item1) - 82) < 3
                && System.Math.Abs(System.Math.Abs(col[i].D - c.Item2) - 82) < 3);
        }
        // The panel's area is unchanged, so RemoveEdge leaves its input region as it was.
        Assert.Equal(1000 * 1000, Area(panel));
    }

    [Fact]
    public void FillRegionLineBridgesTheGapOfAThinLine()
    {
        var lib = new HDevelopExport();
        // Two 3-row segments, cols 100..300 and 340..600, with a 39-column gap (301..339); Union1
        // merges them into one region.
        HObject line = Join(Rect(200, 100, 202, 300), Rect(200, 340, 202, 600));
        HOperatorSet.Union1(line, out line);
        HObject gap = Rect(200, 301, 202, 339);

        lib.fill_region_line(line, out HObject band, 50);
        // 3*39 = 117 means the whole gap is filled. The row bounds 200..202 show the band does not
        // grow beyond the line's thickness.
        Assert.Equal(3 * 39, Overlap(band, gap));
        HOperatorSet.SmallestRectangle1(band, out HTuple r1, out _, out HTuple r2, out _);
        Assert.Equal(new[] { 200, 202 }, new[] { r1.I, r2.I });

        // The copy variant must give the same result on the same input.
        lib.fill_region_line_COPY_1(line, out band, 50);
        Assert.Equal(3 * 39, Overlap(band, gap));
        HOperatorSet.SmallestRectangle1(band, out r1, out _, out r2, out _);
        Assert.Equal(new[] { 200, 202 }, new[] { r1.I, r2.I });
    }

    // Three short thin pieces of an arc (radius 400 round (600, 600), at 10, 40 and 70 degrees):
    // the circle through the first, middle and last piece fills the arc between them.
    [Fact]
    public void FillRegionLineFitsTheArcThroughTheFirstMiddleAndLastPiece()
    {
        var lib = new HDevelopExport();
        HObject line = Join();
        foreach (double a in new[] { 10.0, 40.0, 70.0 })
        {
            double t = a * System.Math.PI / 180;
            // The centre lies on the circle (row 600 - 400 cos t, col 600 + 400 sin t) with
            // orientation -t, so each piece runs along the arc. At 10 degrees this gives about
            // (206.1, 669.5).
            HOperatorSet.GenRectangle2(out HObject piece, 600 - 400 * System.Math.Cos(t), 600 + 400 * System.Math.Sin(t), -t, 10, 1.5);
            line = Join(line, piece);
        }
        HOperatorSet.Union1(line, out line);
        // These points lie at 25 and 55 degrees, about (237.5, 769.0) and (370.6, 927.7), which is
        // midway between pieces and outside every piece.
        HObject at25 = Rect(236, 768, 238, 770), at55 = Rect(369, 926, 371, 928);

        lib.fill_region_line(line, out HObject band, 200);
        Assert.True(Overlap(band, at25) > 0 && Overlap(band, at55) > 0);

        lib.fill_region_line_COPY_1(line, out band, 200);
        Assert.True(Overlap(band, at25) > 0 && Overlap(band, at55) > 0);
    }
}

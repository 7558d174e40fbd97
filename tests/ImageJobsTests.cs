using HalconDotNet;
using Xunit;
using static Shapes;

// Jobs that run the image operators: RemoveRegion, SmallImage, GetChipShape, GetShapeDefeacts,
// CalLocData_COPY_1, RemoveBelt.
public class ImageJobsTests
{
    private static HObject GrayImage(int width, int height, int value)
    {
        HOperatorSet.GenImageConst(out HObject zero, "byte", width, height);
        HOperatorSet.ScaleImage(zero, out HObject image, 0.0, value);
        return image;
    }

    private static int[] Box(HObject region)
    {
        HOperatorSet.SmallestRectangle1(region, out HTuple r1, out HTuple c1, out HTuple r2, out HTuple c2);
        return new[] { r1.I, c1.I, r2.I, c2.I };
    }

    // A bright board with a dark neighbouring component inside the placement window. The horizontal
    // settings find a narrow, tall component (a dark gap along the columns); the other orientation
    // finds a flat, wide one. The component is too long for the masks in the other direction, so
    // mixing up the grey masks' (height, width) order loses it. DiffRegion is the component grown
    // by the procedure's margin.
    [Theory]
    [InlineData("rad(0)", 400, 400, 1299, 519, 17, 25)]
    [InlineData("rad(90)", 400, 400, 519, 1299, 25, 17)]
    public void RemoveRegion_ReturnsTheDarkNeighbourWithItsMargin(string orientation, int r1, int c1, int r2, int c2, int marginRows, int marginCols)
    {
        HObject board = GrayImage(2000, 2000, 200);
        HObject neighbour = Rect(r1, c1, r2, c2);
        HOperatorSet.OverpaintRegion(board, neighbour, 50, "fill");
        HObject gray = GrayImage(2000, 2000, 100);

        new HDevelopExport().RemoveRegion(board, gray, Rect(100, 100, 1899, 1899), out HObject diff, out _, orientation);

        HOperatorSet.Intersection(neighbour, diff, out HObject covered);
        Assert.Equal(Area(neighbour), Area(covered));
        int[] box = Box(diff), expected = { r1 - marginRows, c1 - marginCols, r2 + marginRows, c2 + marginCols };
        for (int i = 0; i < 4; i++) Assert.InRange(box[i], expected[i] - 1, expected[i] + 1);
    }

    // Two bright chips on a plain board: one at the placement's leading edge (left for the
    // horizontal settings, top for the other) and one inside. The edge one loses the 5 pixels
    // next to that edge; the inner one is kept whole.
    [Theory]
    [InlineData("rad(0)", 500, 100, 900, 900)]
    [InlineData("rad(90)", 100, 500, 900, 900)]
    public void RemoveRegion_TrimsThePlacementEdgesOffTheChips(string orientation, int edgeRow, int edgeCol, int innerRow, int innerCol)
    {
        HObject gray = GrayImage(2000, 2000, 100), inner = Rect(innerRow, innerCol, innerRow + 19, innerCol + 19);
        HOperatorSet.Union2(Rect(edgeRow, edgeCol, edgeRow + 19, edgeCol + 19), inner, out HObject chips);
        HOperatorSet.OverpaintRegion(gray, chips, 200, "fill");

        new HDevelopExport().RemoveRegion(GrayImage(2000, 2000, 200), gray, Rect(100, 100, 1899, 1899), out _, out HObject chip, orientation);

        HOperatorSet.Union2(Rect(edgeRow == 100 ? 105 : edgeRow, edgeCol == 100 ? 105 : edgeCol, edgeRow + 19, edgeCol + 19), inner, out HObject expected);
        HOperatorSet.Difference(chip, expected, out HObject extra);
        HOperatorSet.Difference(expected, chip, out HObject missing);
        Assert.Equal((0, 0), (Area(extra), Area(missing)));
    }

    // A dark line on the board outside the placement window is not the neighbouring component.
    [Fact]
    public void RemoveRegion_IgnoresDarkLinesOutsideThePlacement()
    {
        HObject board = GrayImage(2000, 2000, 200);
        HOperatorSet.OverpaintRegion(board, Rect(0, 400, 899, 519), 50, "fill");

        new HDevelopExport().RemoveRegion(board, GrayImage(2000, 2000, 100), Rect(1000, 100, 1899, 1899), out HObject diff, out _, "rad(0)");

        Assert.Equal(0, Area(diff));
    }

    private static HObject RgbImage(int size, HObject paint, int red, int green, int blue)
    {
        HObject[] ch = { GrayImage(size, size, 0), GrayImage(size, size, 0), GrayImage(size, size, 0) };
        int[] val = { red, green, blue };
        for (int i = 0; i < 3; i++) HOperatorSet.OverpaintRegion(ch[i], paint, val[i], "fill");
        HOperatorSet.Compose3(ch[0], ch[1], ch[2], out HObject rgb);
        return rgb;
    }

    // The largest object is number 1 (0-based), whose gain is 5. Its component is a 41 x 61 block
    // centred at (1020, 2030), so the crop is the 201 x 201 square around it, where the image holds
    // (10, 20, 40).
    [Fact]
    public void SmallImage_CropsAroundTheLargestDefectAndAppliesItsGain()
    {
        HObject image = RgbImage(3000, Rect(920, 1930, 1120, 2130), 10, 20, 40);
        HOperatorSet.GenEmptyRegion(out HObject empty);
        HOperatorSet.ConcatObj(empty, Rect(1000, 2000, 1040, 2060), out HObject defects);
        HOperatorSet.ConcatObj(defects, Rect(100, 100, 104, 104), out defects);

        new HDevelopExport().SmallImage(defects, image, out HObject crop, out HTuple index);

        Assert.Equal(1, index.I);
        HOperatorSet.GetImageSize(crop, out HTuple width, out HTuple height);
        Assert.Equal(201, width.I);
        Assert.Equal(201, height.I);
        HOperatorSet.Decompose3(crop, out HObject red, out HObject green, out HObject blue);
        HOperatorSet.Intensity(crop, red, out HTuple meanRed, out _);
        HOperatorSet.Intensity(crop, green, out HTuple meanGreen, out _);
        HOperatorSet.Intensity(crop, blue, out HTuple meanBlue, out _);
        Assert.Equal(new[] { 50.0, 100.0, 200.0 }, new[] { meanRed.D, meanGreen.D, meanBlue.D });
    }

    // Two equal defects: the crop is the square around one of them, not a box over both.
    [Fact]
    public void SmallImage_CropsAroundOneOfTwoEqualDefects()
    {
        HObject image = RgbImage(3000, Rect(0, 0, 0, 0), 10, 20, 40);

        new HDevelopExport().SmallImage(Rect(new HTuple(1000).TupleConcat(2000), 1000, new HTuple(1040).TupleConcat(2040), 1060),
            image, out HObject crop, out _);

        HOperatorSet.GetImageSize(crop, out HTuple width, out HTuple height);
        Assert.Equal((201, 201), (width.I, height.I));
    }

    [Fact]
    public void SmallImage_WithoutAComponentAboveRadius1Point5_GivesMinusOneAndNoCrop()
    {
        HObject image = RgbImage(500, Rect(0, 0, 10, 10), 10, 20, 40);

        new HDevelopExport().SmallImage(Rect(10, 10, 11, 11), image, out HObject crop, out HTuple index);

        Assert.Equal(-1, index.I);
        HOperatorSet.CountObj(crop, out HTuple count);
        Assert.Equal(0, count.I);
    }

    // A dark 4000 x 4000 cell on white: the mask is the cell (its corners are rounded a little by
    // the notch removal); a white image has no cell and gives an empty mask.
    [Fact]
    public void GetChipShape_FindsTheDarkCellAndNothingOnWhite()
    {
        HObject image = GrayImage(5120, 5120, 255);
        HOperatorSet.OverpaintRegion(image, Rect(560, 560, 4559, 4559), 40, "fill");

        new HDevelopExport().GetChipShape(image, out HObject body, out HObject mask, out _, new HTuple());

        Assert.Equal(new[] { 560, 560, 4559, 4559 }, Box(mask));
        Assert.InRange(Area(mask), 15_990_000, 16_000_000);
        Assert.InRange(Area(body), 15_990_000, 16_000_000);

        new HDevelopExport().GetChipShape(GrayImage(5120, 5120, 255), out _, out HObject noMask, out _, new HTuple());

        Assert.Equal(0, Area(noMask));
    }

    // On a flat image no line runs along the upper or lower edge, so each side takes its fallback
    // row: 60 below the upper strip's top boundary (crop row 0, image row 568) and 0, i.e. 69 above
    // the lower strip's bottom boundary. Without all four lines there are no corners.
    [Fact]
    public void CalLocData_WithoutEdgeLines_UsesTheFallbackRows()
    {
        new HDevelopExport().CalLocData_COPY_1(Rect(560, 560, 4559, 4559), GrayImage(5120, 5120, 100),
            out HTuple pianUp, out HTuple moveUp, out _, out _, out HTuple pianDown, out _, out _,
            out _, out _, out HTuple matchR, out _);

        Assert.Equal(60.0, pianUp.D);
        Assert.Equal(628.0, moveUp.D);
        Assert.Equal(69.0, pianDown.D);
        Assert.Equal(0, matchR.Length);
    }

    // A notch 100 px deep in the top edge: the mask bridges it, and the edge is only the band
    // outside the ring 15 px inside the mask, not the notch's inner part.
    [Fact]
    public void GetChipShape_EdgeIsTheOuterBandOnlyAcrossANotch()
    {
        HObject image = GrayImage(5120, 5120, 255);
        HOperatorSet.OverpaintRegion(image, Rect(560, 560, 4559, 4559), 40, "fill");
        HOperatorSet.OverpaintRegion(image, Rect(560, 2000, 659, 2199), 255, "fill");

        new HDevelopExport().GetChipShape(image, out _, out HObject mask, out HObject edge, new HTuple());

        HOperatorSet.ErosionRectangle1(mask, out HObject inner, 41, 41);
        HOperatorSet.Intersection(edge, inner, out HObject deep);
        HOperatorSet.Intersection(edge, Rect(560, 2000, 569, 2199), out HObject notchMouth);
        Assert.Equal(0, Area(deep));
        Assert.Equal(2000, Area(notchMouth));
    }

    // Seven 40 x 5 edge pieces 60 px apart along the top of a dark cell: wider than the 31 px
    // closing bridges, but one horizontal run over 500 px wide, which fills the gaps.
    [Fact]
    public void GetShapeDefeacts_JoinsAHorizontalRunOfEdgePieces()
    {
        HObject image = GrayImage(2000, 2000, 255);
        HObject cell = Rect(200, 200, 1799, 1799);
        HOperatorSet.OverpaintRegion(image, cell, 40, "fill");
        HOperatorSet.TupleGenSequence(400, 1000, 100, out HTuple cols);
        HOperatorSet.TupleGenConst(7, 210, out HTuple top);
        HObject pieces = Rect(top, cols, top + 4, cols + 39);
        HOperatorSet.GenEmptyRegion(out HObject none);
        HOperatorSet.TupleGenConst(61, 0, out HTuple edgePar);
        edgePar[60] = 140;

        new HDevelopExport().GetShapeDefeacts(cell, cell, pieces, none, none, none, none, none, cell,
            none, image, none, image, out _, out HObject edge, out _, edgePar, 20,
            300, 1700, 1700, 300, 300, 1700, 300, 1700, 1.0);

        HOperatorSet.Intersection(edge, Rect(210, 440, 214, 999), out HObject covered);
        Assert.Equal(5 * 560, Area(covered));
    }

    // A tall 1000 x 2000 image: a cell crossed by two horizontal belts. With the angle 0 and the
    // ratio 0.1 of the width, the kept centre is columns 100-899, so the belt region is the belts
    // outside the cell and none of the cell. A wider cell reaches into the cut belt ends; its side
    // edges above and below the belts restore it there.
    [Theory]
    [InlineData(100, 899)]
    [InlineData(60, 939)]
    public void RemoveBelt_HorizontalBeltsOnATallImageLeaveTheCell(int left, int right)
    {
        HObject cell = Rect(200, left, 1799, right);
        HObject belts = Rect(new HTuple(900).TupleConcat(1100), 0, new HTuple(939).TupleConcat(1139), 999);
        HOperatorSet.Union2(cell, belts, out HObject part);

        new HDevelopExport().RemoveBelt(part, GrayImage(1000, 2000, 40), out HObject belt, new HTuple(0).TupleConcat(2).TupleConcat(0.1));

        HOperatorSet.Difference(belts, cell, out HObject outside);
        HOperatorSet.Intersection(belt, outside, out HObject onBelts);
        HOperatorSet.Intersection(belt, cell, out HObject onCell);
        Assert.Equal(Area(outside), Area(onBelts));
        Assert.Equal(0, Area(onCell));
    }
}

using HalconDotNet;
using Xunit;
using static Shapes;

// Jobs that run the image operators: RemoveRegion, SmallImage, GetChipShape.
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
}

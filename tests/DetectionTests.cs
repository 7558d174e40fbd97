using System;
using System.IO;
using System.Linq;
using HalconDotNet;
using Xunit;

/// <summary>SetParam once on the shipped folder, as a host does before its first image.</summary>
public class LoadedInspection
{
    public readonly HDevelopExport Lib = new HDevelopExport();

    public LoadedInspection()
    {
        Lib.SetSensitivty(out HTuple sensitivity);
        Lib.SetParam(sensitivity, Path.Combine(AppContext.BaseDirectory, "Param") + "/");
    }

    public (int[] slotAreas, HTuple num, HTuple area, HTuple code, HObject crop, HObject defects) Inspect(HObject image)
    {
        Lib.Detection(image, out HObject defects, out HObject crop, out HTuple num, out HTuple area, out HTuple code);
        HOperatorSet.AreaCenter(defects, out HTuple slotArea, out HTuple row, out HTuple column);
        return (Enumerable.Range(0, slotArea.Length).Select(i => slotArea[i].I).ToArray(), num, area, code, crop, defects);
    }
}

public class DetectionTests : IClassFixture<LoadedInspection>
{
    private readonly LoadedInspection inspection;

    public DetectionTests(LoadedInspection inspection) { this.inspection = inspection; }

    private static int[] SetFlags(HTuple code) => Enumerable.Range(0, code.Length).Where(i => code[i].I != 0).ToArray();

    [Fact]
    public void ReferenceCellRunsTheFullBranchAndReportsNothing()
    {
        // Turned by 0.25°, so that every edge direction enters the corner angles.
        var (slots, num, area, code, crop, defects) = inspection.Inspect(ReferenceCell.Paint("tilt"));

        Assert.Equal(0, (int)num[0].D);
        Assert.Equal(16, area.Length);
        Assert.NotEqual(0.0, area[4].D);
        for (int i = 5; i < 8; i++) Assert.Equal(area[4].D, area[i].D, 1);
        Assert.Equal(Enumerable.Repeat(4, 13), slots);
        Assert.Equal(120, code.Length);
        Assert.Empty(SetFlags(code));
    }

    // All white has no cell; a plain cell without lines has no edge rows. Both are reported in
    // TNum[0] and give the default areas.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ImageWithoutCellOrEdgeRowsTakesTheNoEdgeBranch(bool plainCell)
    {
        HOperatorSet.GenImageConst(out HObject white, "byte", 5120, 5120);
        HObject[] channels = new HObject[3];
        for (int c = 0; c < 3; c++)
        {
            HOperatorSet.ScaleImage(white, out channels[c], 0.0, 255);
            if (plainCell) HOperatorSet.OverpaintRegion(channels[c], Shapes.Rect(300, 300, 4799, 4799), new[] { 30, 40, 90 }[c], "fill");
        }
        HOperatorSet.Compose3(channels[0], channels[1], channels[2], out HObject image);

        var (slots, num, area, code, crop, defects) = inspection.Inspect(image);

        Assert.Equal(1, num[0].I);
        Assert.Equal(16, area.Length);
        for (int i = 0; i < 13; i++) Assert.Equal(100.0, area[i].D);
        for (int i = 13; i < 16; i++) Assert.Equal(0.0, area[i].D);
    }

    [Theory]
    // CheckEdge keeps its 16 flags (56..71) at 0, so the edge defects show in their slots only.
    [InlineData("chip", 0, 56, 72, false)]
    [InlineData("blob", 4, 56, 72, false)]
    // A gap in a finger is a break (断栅, flag 80) and reads as faint print (虚印, 88..95) too.
    [InlineData("finger", 9, 80, 96, true)]
    // A notch through most of a busbar's width, too short for the dark-in-white check, is a hole
    // in the busbar material; it shows in the break slot only.
    [InlineData("busbar", 9, 80, 96, false)]
    // A dim piece of the top finger with no bright pixel near it is reported over the outer
    // line's whole band, not only where the finger is missing.
    [InlineData("dimfinger", 9, 80, 96, true)]
    // A piece of the left frame line widened to 14 px is thick print (粗栅, edge flags 110, 111).
    [InlineData("thickline", 5, 96, 112, true)]
    [InlineData("stain", 1, 8, 16, true)]
    [InlineData("scratch", 8, 32, 40, true)]
    public void PaintedDefectIsReportedInItsSlotAndFlagsOnly(string defect, int slot, int firstFlag, int endFlag, bool flagged)
    {
        var (slots, num, area, code, crop, defects) = inspection.Inspect(ReferenceCell.Paint(defect));

        for (int i = 0; i < 13; i++)
        {
            if (i == slot) Assert.True(slots[i] > 4, defect + " not in slot " + slot);
            else Assert.True(slots[i] == 4, defect + " also in slot " + i);
        }
        int[] flags = SetFlags(code);
        Assert.Equal(flagged, flags.Length > 0);
        Assert.All(flags, f => Assert.InRange(f, firstFlag, endFlag - 1));
        HOperatorSet.SelectObj(defects, out HObject found, slot + 1);
        HOperatorSet.SmallestRectangle1(found, out HTuple row1, out HTuple col1, out HTuple row2, out HTuple col2);
        if (defect == "finger")
        {
            // The break lies on finger 40 (rows 2086..2089) and spans the gap, not a whole finger.
            Assert.InRange(row1.D, 2076, 2086);
            Assert.InRange(row2.D, 2089, 2099);
            Assert.InRange(col1.D, 1180, 1200);
            Assert.InRange(col2.D, 1599, 1620);
        }
        if (defect == "dimfinger")
        {
            // The finger is painted on rows 326..329; the line's band starts two rows above.
            Assert.InRange(row1.D, 320, 325);
        }
        if (defect == "thickline")
        {
            // The piece is painted on rows 2000..2099, columns 322..335, at the left border.
            Assert.InRange(row1.D, 1990, 2000);
            Assert.InRange(row2.D, 2099, 2110);
            Assert.InRange(col1.D, 314, 322);
            Assert.InRange(col2.D, 329, 345);
        }
    }

    [Fact]
    public void CropLiesAroundTheLargestDefect()
    {
        var (slots, num, area, code, crop, defects) = inspection.Inspect(ReferenceCell.Paint("stain"));

        HOperatorSet.GetImageSize(crop, out HTuple width, out HTuple height);
        Assert.True(width.I >= 201 && height.I >= 201);
        // The stain is a dark disc of radius 15 on the blue cell: dark in the crop's centre only.
        HOperatorSet.GenRectangle1(out HObject centre, height.I / 2 - 5, width.I / 2 - 5, height.I / 2 + 5, width.I / 2 + 5);
        HOperatorSet.GenRectangle1(out HObject corner, 0, 0, 10, 10);
        HOperatorSet.Intensity(centre, crop, out HTuple centreMean, out HTuple deviation);
        HOperatorSet.Intensity(corner, crop, out HTuple cornerMean, out deviation);
        Assert.True(centreMean.D < cornerMean.D / 2);
    }
}

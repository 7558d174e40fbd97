/*
 * Tests for the table, file and arithmetic helpers of HDevelopExport: the defect category lists,
 * the sensitivity labels and defaults, image file listing, tuple reading with a fallback, and a
 * two-point line fit. Each test makes its own HDevelopExport, and the file tests work in a fresh
 * temporary directory.
 */
using System.IO;
using HalconDotNet;
using Xunit;

public class ControlJobsTests
{
    [Fact]
    public void GetParamListsSeventeenCategoriesOnceEvenWhenCalledTwice()
    {
        var lib = new HDevelopExport();
        lib.GetParam(out HTuple type1, out HTuple items1, out HTuple mode1);
        lib.GetParam(out HTuple type, out HTuple items, out HTuple mode);
        Assert.Equal(17, type.Length);
        Assert.Equal(17, items.Length);
        Assert.Equal("崩边缺角,边缘缺陷", type[0].S);
        Assert.Equal("颜色检测", type[16].S);
        Assert.Equal("H值,S值,V值", items[16].S);
        Assert.Equal(1, mode[12].I);
        Assert.Equal(new[] { 2, 3, 2, 4 }, new[] { mode[13].I, mode[14].I, mode[15].I, mode[16].I });
        // Comparing with the first call's types checks that a second call neither appends to nor
        // alters the lists.
        Assert.Equal(1, type.TupleEqual(type1).I);
    }

    [Fact]
    public void SensitivityLabelsAndDefaultsBothHave120Entries()
    {
        var lib = new HDevelopExport();
        lib.GetSensitivtyDef(out HTuple labels);
        lib.SetSensitivty(out HTuple values);
        // 120 labels and 120 defaults, the same count as the flags in Detection's code tuple.
        Assert.Equal(120, labels.Length);
        Assert.Equal("漏浆0,漏浆", labels[0].S);
        Assert.Equal("白点7,白点", labels[55].S);
        Assert.Equal(120, values.Length);
        Assert.Equal(1, values[119].I);
    }

    [Fact]
    public void ListImageFilesFiltersByExtensionIgnoringCase()
    {
        // a.PNG has an upper-case image extension, b.txt is not an image, and c.bmp sits one
        // folder down.
        string dir = Directory.CreateTempSubdirectory().FullName;
        Directory.CreateDirectory(Path.Combine(dir, "sub"));
        File.WriteAllText(Path.Combine(dir, "a.PNG"), "");
        File.WriteAllText(Path.Combine(dir, "b.txt"), "");
        File.WriteAllText(Path.Combine(dir, "sub", "c.bmp"), "");
        var lib = new HDevelopExport();

        // Without "recursive", sub is not searched, so c.bmp is skipped, while a.PNG matches
        // despite its case.
        lib.list_image_files(dir, "default", new HTuple(), out HTuple flat);
        Assert.Equal(1, flat.Length);
        Assert.EndsWith("/a.PNG", flat[0].S);

        lib.list_image_files(dir, "bmp", "recursive", out HTuple deep);
        Assert.Equal(1, deep.Length);
        Assert.EndsWith("sub/c.bmp", deep[0].S);

        // A directory that does not exist gives an empty tuple, not an exception.
        lib.list_image_files(Path.Combine(dir, "missing"), "default", new HTuple(), out HTuple none);
        Assert.Equal(0, none.Length);
    }

    [Fact]
    public void ReadTupleDefaultReadsTheFileOrFallsBack()
    {
        string file = Path.Combine(Directory.CreateTempSubdirectory().FullName, "P.tup");
        // An integer, a real and a string together check that each type survives the write and
        // read.
        HOperatorSet.WriteTuple(new HTuple(7).TupleConcat(2.5).TupleConcat("x"), file);
        var lib = new HDevelopExport();

        lib.ReadTupleDefault(file, 0, out HTuple read);
        Assert.Equal(3, read.Length);
        Assert.Equal(7, read[0].I);
        Assert.Equal(2.5, read[1].D);
        Assert.Equal("x", read[2].S);

        lib.ReadTupleDefault(file + ".missing", 42, out HTuple fallback);
        Assert.Equal(42, fallback.I);
    }

    [Fact]
    public void ColorCoeffGivesSlopeAndIntercept()
    {
        // The asserts expect the line through (10, 30) and (20, 50): slope (50-30)/(20-10) = 2,
        // intercept 30-2*10 = 10.
        new HDevelopExport().ColorCoeff(new HTuple(10).TupleConcat(20), new HTuple(30).TupleConcat(50), out HTuple a, out HTuple b);
        Assert.Equal(2, a.I);
        Assert.Equal(10, b.I);
    }
}

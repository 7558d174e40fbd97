/*
 * Tests HDevelopExport's parameter loading against the Param folder copied next to the test
 * binaries, and its RGB conversion on a synthetic image. Each SetParam test gets a sensitivity
 * tuple from SetSensitivty. It then passes either the shipped folder or temporary copies that
 * CopyOf filters by file name; one case passes two folders as a two-element tuple. The ConvertRGB
 * test writes a 6x6 patch of distinct values into otherwise zero red and green channels. It checks
 * each inner pixel of the output against a checker mask and a 2x2 closing computed by hand.
 */
using System;
using System.IO;
using System.Linq;
using HalconDotNet;
using Xunit;

/// <summary>SetParam on the shipped src/Param/ folder, and ConvertRGB with the checker image it builds.</summary>
public class ParamJobsTests
{
    /// <summary>
    /// Ends in "/" because CopyOf builds source paths by plain concatenation, ParamDir + f.
    /// </summary>
    static readonly string ParamDir = Path.Combine(AppContext.BaseDirectory, "Param") + "/";
    /// <summary>
    /// These names, together with any ".reg" file, form the match set that IsMatchFile separates
    /// from the rest.
    /// </summary>
    static readonly string[] MatchFiles = { "MatchDataR.tup", "MatchDataC.tup", "MainPar.tup", "RowL.tup" };

    static HTuple Sensitivity()
    {
        // Uses a fresh instance each call, so the tuple does not depend on any state SetParam
        // leaves behind.
        new HDevelopExport().SetSensitivty(out HTuple s);
        return s;
    }

    /// <summary>A new temp folder (path ending in "/") holding the shipped files that pass the filter.</summary>
    static string CopyOf(Func<string, bool> keep)
    {
        // Each call makes a new, uniquely named folder; every test deletes its folders recursively
        // in a finally block.
        string dir = Directory.CreateTempSubdirectory().FullName;
        foreach (string f in Directory.GetFiles(ParamDir).Select(Path.GetFileName).Where(keep))
            File.Copy(ParamDir + f, Path.Combine(dir, f));
        // The trailing "/" gives the copy the same form as ParamDir, since SetParam receives it in
        // place of that folder.
        return dir + "/";
    }

    static bool IsMatchFile(string f) => f.EndsWith(".reg") || MatchFiles.Contains(f);

    [Fact]
    public void SetParamLoadsTheShippedFolder()
    {
        new HDevelopExport().SetParam(Sensitivity(), ParamDir);
    }

    [Fact]
    public void SetParamLoadsDecAndMatchFilesFromTwoFolders()
    {
        // The two filters are complements, so together the folders hold every shipped file exactly
        // once.
        string dec = CopyOf(f => !IsMatchFile(f)), match = CopyOf(IsMatchFile);
        try { new HDevelopExport().SetParam(Sensitivity(), new HTuple(dec).TupleConcat(match)); }
        finally { Directory.Delete(dec, true); Directory.Delete(match, true); }
    }

    [Fact]
    public void SetParamWithoutRowLFailsNamingTheFile()
    {
        string dir = CopyOf(f => f != "RowL.tup");
        try
        {
            // ThrowsAny accepts any exception type, so only the message text is pinned, not the
            // type SetParam raises.
            var e = Assert.ThrowsAny<Exception>(() => new HDevelopExport().SetParam(Sensitivity(), dir));
            Assert.Contains("RowL.tup", e.Message);
        }
        finally { Directory.Delete(dir, true); }
    }

    [Fact]
    public void SetParamWithoutBeltParFallsBackToItsDefault()
    {
        string dir = CopyOf(f => f != "BeltPar.tup");
        // Passes as long as SetParam returns without throwing; no loaded value is checked.
        try { new HDevelopExport().SetParam(Sensitivity(), dir); }
        finally { Directory.Delete(dir, true); }
    }

    static int Gray(HObject image, int row, int col)
    {
        // A one-pixel rectangle makes min and max both equal that pixel's gray value, so reading
        // min is enough.
        HOperatorSet.GenRectangle1(out HObject px, row, col, row, col);
        HOperatorSet.MinMaxGray(px, image, 0, out HTuple min, out HTuple max, out HTuple range);
        return (int)Math.Round(min.D);
    }

    [Fact]
    public void ConvertRgbMultipliesGreenByTheCheckerAndClosesIt()
    {
        var h = new HDevelopExport();
        h.SetParam(Sensitivity(), ParamDir);
        // Distinct values on rows 99..104, cols 199..204: the 4x4 cell at (100, 200) and the
        // one-pixel ring a 2x2 closing reaches. Red and green get this pattern, blue is 77.
        const int R0 = 99, C0 = 199;
        var f = new int[6, 6];
        HTuple rows = new HTuple(), cols = new HTuple(), vals = new HTuple();
        for (int i = 0; i < 6; i++)
            for (int j = 0; j < 6; j++)
            {
                // Example: (0,0) gives 10, (0,1) gives 51, and (1,0) gives 10 + 246 % 240 = 16.
                // Because 41 and 240 share no factor, the 36 indices map to distinct values in
                // 10..249, which fit a byte.
                f[i, j] = 10 + (i * 6 + j) * 41 % 240;
                rows = rows.TupleConcat(R0 + i); cols = cols.TupleConcat(C0 + j); vals = vals.TupleConcat(f[i, j]);
            }
        // Only the 36 pattern pixels are set; all other pixels stay 0 in both red and green.
        HOperatorSet.GenImageConst(out HObject pattern, "byte", 5056, 5056);
        HOperatorSet.SetGrayval(pattern, rows, cols, vals);
        HOperatorSet.GenImageConst(out HObject zero, "byte", 5056, 5056);
        // Scaling an all-zero image by 0 and adding 77 yields a blue channel that is 77
        // everywhere.
        HOperatorSet.ScaleImage(zero, out HObject blue, 0, 77);
        HOperatorSet.Compose3(pattern, pattern, blue, out HObject image);

        h.ConvertRGB(image, out HObject result);
        HOperatorSet.Decompose3(result, out HObject r, out HObject g, out HObject b);

        // Checker: in every 4x4 cell the offsets (0,1) (0,3) (1,0) (1,2) (2,1) (2,3) (3,0) (3,2) are 0.
        var zeros = new[] { (0, 1), (0, 3), (1, 0), (1, 2), (2, 1), (2, 3), (3, 0), (3, 2) };
        // Uses absolute coordinates mod 4. For example, (0,0) is at (99,199), giving (3,3), so it
        // keeps f; (0,1) gives (3,0), so it becomes 0.
        int Masked(int i, int j) => zeros.Contains(((R0 + i) % 4, (C0 + j) % 4)) ? 0 : f[i, j];
        // Only the inner 4x4 is checked because its 2x2 windows reach one pixel on each side, and
        // rows and cols 0..5 of the patch hold those neighbours.
        for (int i = 1; i <= 4; i++)
            for (int j = 1; j <= 4; j++)
            {
                // Closing with a flat 2x2 element: the smallest maximum over the four 2x2 windows holding the pixel.
                int expected = int.MaxValue;
                for (int a = i - 1; a <= i; a++)
                    for (int c = j - 1; c <= j; c++)
                        expected = Math.Min(expected, new[] { Masked(a, c), Masked(a + 1, c), Masked(a, c + 1), Masked(a + 1, c + 1) }.Max());
                Assert.Equal(expected, Gray(g, R0 + i, C0 + j));
                // Red must come back unchanged and blue must stay 77, so only green is expected to
                // change.
                Assert.Equal(f[i, j], Gray(r, R0 + i, C0 + j));
                Assert.Equal(77, Gray(b, R0 + i, C0 + j));
            }
    }
}

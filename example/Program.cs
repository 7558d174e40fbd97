// The library's one short example: the host's part. Run from the project root:
//   dotnet run --project example [chip|blob|finger|stain|scratch|busbar|dimfinger|thickline|tilt]
using System;
using HalconDotNet;

public static class Program
{
    public static void Main(string[] args)
    {
        var lib = new HDevelopExport();
        lib.GetParam(out HTuple defectType, out HTuple itemType, out HTuple mode);
        lib.GetSensitivtyDef(out HTuple labels);
        lib.SetSensitivty(out HTuple sensitivity);
        lib.SetParam(sensitivity, "src/Param/");

        HObject image = ReferenceCell.Paint(args.Length > 0 ? args[0] : null);
        lib.Detection(image, out HObject defects, out HObject crop, out HTuple num, out HTuple area, out HTuple code);

        Console.WriteLine("TNum: " + num.ToString());
        Console.WriteLine("TArea: " + area.ToString());
        Console.WriteLine("TDetectCode: " + code.ToString());
        HOperatorSet.AreaCenter(defects, out HTuple slotArea, out HTuple row, out HTuple column);
        for (int i = 0; i < slotArea.Length; i++)
        {
            // A slot holding only its 2×2 placeholder has area 4.
            Console.WriteLine(defectType[i].S.Split(',')[0] + ": " + slotArea[i].I);
        }
        HOperatorSet.GetImageSize(crop, out HTuple width, out HTuple height);
        Console.WriteLine("crop: " + width.ToString() + " x " + height.ToString());
    }
}

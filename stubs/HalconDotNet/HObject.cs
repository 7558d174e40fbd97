// Stand-in for MVTec HALCON's HObject, written for this project (no HALCON registry is reachable here).
// An HObject is a tuple of 0..n iconic objects: Region, Image or Xld below. The objects themselves
// never change once made (an image's pixel arrays are the one exception: OverpaintRegion,
// OverpaintGray and SetGrayval write into them, as in HALCON), so outputs may share them freely
// and disposing an input never invalidates an output.
using System;

namespace HalconDotNet
{
    public class HObject : IDisposable
    {
        internal object[] Items;

        internal HObject(params object[] items) { Items = items; }

        internal int Count => Items.Length;

        public void Dispose() { Items = new object[0]; }

        /// <summary>Objects index..index+num-1 (1-based; num -1 = to the end).</summary>
        public HObject CopyObj(int index, int numObj)
        {
            int count = numObj < 0 ? Items.Length - index + 1 : numObj;
            if (index < 1 || count < 0 || index - 1 + count > Items.Length)
                throw new ArgumentOutOfRangeException("CopyObj: index " + index + " of " + Items.Length);
            var r = new object[count];
            Array.Copy(Items, index - 1, r, 0, count);
            return new HObject(r);
        }

        /// <summary>Object i (0-based) as a region; an image stands for its domain.</summary>
        internal Region RegionAt(int i)
        {
            object o = Items[i];
            if (o is Region r) return r;
            if (o is Image im) return im.Domain;
            throw new InvalidOperationException("HObject: object " + (i + 1) + " is no region");
        }
        internal Region[] Regions()
        {
            var r = new Region[Items.Length];
            for (int i = 0; i < r.Length; i++) r[i] = RegionAt(i);
            return r;
        }
        internal Image ImageAt(int i)
        {
            if (i < Items.Length && Items[i] is Image im) return im;
            throw new InvalidOperationException("HObject: object " + (i + 1) + " is no image");
        }
    }

    /// <summary>A byte image of 1 or 3 channels with a domain. Channel arrays are row-major, Width*Height.</summary>
    internal sealed class Image
    {
        internal readonly int Width, Height;
        internal readonly byte[][] Ch;
        internal readonly Region Domain;

        internal Image(int width, int height, byte[][] ch, Region domain)
        {
            Width = width; Height = height; Ch = ch;
            Domain = domain ?? Region.Rectangle(0, 0, height - 1, width - 1);
        }
        internal Image WithDomain(Region domain) => new Image(Width, Height, Ch, domain);
    }

    /// <summary>An XLD contour: a polyline with sub-pixel points.</summary>
    internal sealed class Xld
    {
        internal readonly double[] Rows, Cols;
        internal Xld(double[] rows, double[] cols) { Rows = rows; Cols = cols; }
    }
}

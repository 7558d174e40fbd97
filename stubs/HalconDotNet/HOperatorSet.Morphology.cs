// Stand-in for MVTec HALCON's HOperatorSet, written for this project (no HALCON registry is reachable here).
// morphology operators and region transforms. Dilation and erosion work on the runs of each image row:
// a structuring element (SE) is a list of spans (row offset, first and last column offset); rectangles
// are done separably, the vertical part with a sliding window over whole rows. Intermediate results are
// not clipped, so a closing keeps pixels at the image border; only the final result is clipped.
using System;
using System.Collections.Generic;

namespace HalconDotNet
{
    public static partial class HOperatorSet
    {
        /// <summary>
        /// Each morphology operator works region by region: Morph.Each converts a non-empty region
        /// to the Rows working form, applies DilateRect/ErodeRect or Dilate/Erode, and converts the
        /// result back, while empty regions pass through unchanged. Openings erode and then dilate
        /// with the same structuring element, and closings do the reverse. Circle operators build
        /// their element with Disc from the real radius. Opening, Closing and Dilation1 use only
        /// the first region of structElement, centred on its rounded centre of gravity. The region
        /// transforms go through MapRegions and build each result row by row with Region.Builder.
        /// </summary>
        public static void DilationRectangle1(HObject region, out HObject regionDilation, HTuple width, HTuple height)
        {
            int w = Morph.Size(width), h = Morph.Size(height);
            regionDilation = Morph.Each(region, x => Morph.DilateRect(x, w, h));
        }
        public static void ErosionRectangle1(HObject region, out HObject regionErosion, HTuple width, HTuple height)
        {
            int w = Morph.Size(width), h = Morph.Size(height);
            regionErosion = Morph.Each(region, x => Morph.ErodeRect(x, w, h));
        }
        public static void OpeningRectangle1(HObject region, out HObject regionOpening, HTuple width, HTuple height)
        {
            int w = Morph.Size(width), h = Morph.Size(height);
            regionOpening = Morph.Each(region, x => Morph.DilateRect(Morph.ErodeRect(x, w, h), w, h));
        }
        public static void ClosingRectangle1(HObject region, out HObject regionClosing, HTuple width, HTuple height)
        {
            int w = Morph.Size(width), h = Morph.Size(height);
            regionClosing = Morph.Each(region, x => Morph.ErodeRect(Morph.DilateRect(x, w, h), w, h));
        }
        public static void DilationCircle(HObject region, out HObject regionDilation, HTuple radius)
        {
            var se = Morph.Disc(radius.Dv(0));
            regionDilation = Morph.Each(region, x => Morph.Dilate(x, se));
        }
        public static void OpeningCircle(HObject region, out HObject regionOpening, HTuple radius)
        {
            var se = Morph.Disc(radius.Dv(0));
            regionOpening = Morph.Each(region, x => Morph.Dilate(Morph.Erode(x, se), se));
        }
        public static void ClosingCircle(HObject region, out HObject regionClosing, HTuple radius)
        {
            var se = Morph.Disc(radius.Dv(0));
            regionClosing = Morph.Each(region, x => Morph.Erode(Morph.Dilate(x, se), se));
        }
        public static void Opening(HObject region, HObject structElement, out HObject regionOpening)
        {
            var se = Morph.FromRegion(structElement.RegionAt(0));
            regionOpening = Morph.Each(region, x => Morph.Dilate(Morph.Erode(x, se), se));
        }
        public static void Closing(HObject region, HObject structElement, out HObject regionClosing)
        {
            var se = Morph.FromRegion(structElement.RegionAt(0));
            regionClosing = Morph.Each(region, x => Morph.Erode(Morph.Dilate(x, se), se));
        }
        public static void Dilation1(HObject region, HObject structElement, out HObject regionDilation, HTuple iterations)
        {
            var se = Morph.FromRegion(structElement.RegionAt(0));
            long n = iterations.L(0);
            regionDilation = Morph.Each(region, x => { for (long i = 0; i < n; i++) x = Morph.Dilate(x, se); return x; });
        }

        public static void MoveRegion(HObject region, out HObject regionMoved, HTuple row, HTuple column)
        {
            int dr = (int)row.L(0), dc = (int)column.L(0);
            regionMoved = MapRegions(region, g => g.Translate(dr, dc));
        }

        public static void ZoomRegion(HObject region, out HObject regionZoom, HTuple scaleWidth, HTuple scaleHeight)
        {
            double sc = scaleWidth.Dv(0), sr = scaleHeight.Dv(0);
            regionZoom = MapRegions(region, x =>
            {
                var b = new Region.Builder();
                for (int k = 0; k < x.RunCount; k++)
                {
                    // Enlarging: pixel (r, c) covers [floor(r*s), ceil((r+1)*s)-1]; shrinking: it maps to floor(r*s).
                    int r1 = (int)Math.Floor(x.R[k] * sr), c1 = (int)Math.Floor(x.C1[k] * sc);
                    int r2 = sr < 1 ? r1 : (int)Math.Ceiling((x.R[k] + 1) * sr) - 1;
                    int c2 = sc < 1 ? (int)Math.Floor(x.C2[k] * sc) : (int)Math.Ceiling((x.C2[k] + 1) * sc) - 1;
                    for (int r = r1; r <= r2 && r < Region.FormatSize; r++) b.Add(r, c1, c2);
                }
                return b.ToRegion();
            });
        }

        public static void ShapeTrans(HObject region, out HObject regionTrans, HTuple type)
        {
            string t = type.Sv(0);
            // HALCON's shape_trans also accepts further types, such as "ellipse", "outer_circle",
            // "inner_circle" and "rectangle2", but this stub implements only "convex" and
            // "rectangle1" and throws ArgumentException for any other string.
            if (t != "convex" && t != "rectangle1") throw new ArgumentException("ShapeTrans: type " + t + " is not supported");
            regionTrans = MapRegions(region, x =>
            {
                if (x.IsEmpty) return x;
                if (t == "convex") return Morph.ConvexHull(x);
                x.BoundingBox(out int r1, out int c1, out int r2, out int c2);
                return Region.Rectangle(r1, c1, r2, c2);
            });
        }

        public static void Skeleton(HObject region, out HObject skeleton)
        {
            skeleton = MapRegions(region, Morph.Thin);
        }

        public static void PartitionRectangle(HObject region, out HObject partitioned, HTuple width, HTuple height)
        {
            int w = Morph.Size(width), h = Morph.Size(height);
            var all = new List<object>();
            foreach (var x in region.Regions())
            {
                if (x.IsEmpty) continue;
                x.BoundingBox(out int br1, out int bc1, out int br2, out int bc2);
                int nr = (br2 - br1) / h + 1, nc = (bc2 - bc1) / w + 1;
                var cells = new Region.Builder[nr * nc];
                for (int k = 0; k < x.RunCount; k++)
                {
                    int gr = (x.R[k] - br1) / h;
                    for (int gc = (x.C1[k] - bc1) / w; gc <= (x.C2[k] - bc1) / w; gc++)
                    {
                        int cs = bc1 + gc * w;
                        var b = cells[gr * nc + gc] ?? (cells[gr * nc + gc] = new Region.Builder());
                        b.Add(x.R[k], Math.Max(x.C1[k], cs), Math.Min(x.C2[k], cs + w - 1));
                    }
                }
                foreach (var b in cells) if (b != null) all.Add(b.ToRegion());
            }
            partitioned = new HObject(all.ToArray());
        }

        public static void ProjectiveTransRegion(HObject regions, out HObject transRegions, HTuple homMat2D, HTuple interpolation)
        {
            double[] m = homMat2D.Doubles();
            // Inverse by the adjugate (the scale of a homography does not matter).
            double[] v = {
                m[4] * m[8] - m[5] * m[7], m[2] * m[7] - m[1] * m[8], m[1] * m[5] - m[2] * m[4],
                m[5] * m[6] - m[3] * m[8], m[0] * m[8] - m[2] * m[6], m[2] * m[3] - m[0] * m[5],
                m[3] * m[7] - m[4] * m[6], m[1] * m[6] - m[0] * m[7], m[0] * m[4] - m[1] * m[3] };
            // The interpolation argument is never read in this stub. Each output pixel takes the
            // input pixel nearest to its inverse-mapped position, like HALCON's "nearest_neighbor"
            // mode, so asking for HALCON's "bilinear" mode changes nothing here.
            transRegions = MapRegions(regions, x =>
            {
                if (x.IsEmpty) return x;
                x.BoundingBox(out int r1, out int c1, out int r2, out int c2);
                int w = c2 - c1 + 1;
                var bits = new bool[(r2 - r1 + 1) * w];
                for (int k = 0; k < x.RunCount; k++)
                    for (int c = x.C1[k]; c <= x.C2[k]; c++) bits[(x.R[k] - r1) * w + c - c1] = true;
                // Output box: the transformed corners of the input box, clipped to the image format.
                double or1 = double.MaxValue, oc1 = double.MaxValue, or2 = double.MinValue, oc2 = double.MinValue;
                foreach (double pr in new[] { r1 - 0.5, r2 + 0.5 })
                    foreach (double pc in new[] { c1 - 0.5, c2 + 0.5 })
                    {
                        double z = m[6] * pr + m[7] * pc + m[8];
                        double tr = (m[0] * pr + m[1] * pc + m[2]) / z, tc = (m[3] * pr + m[4] * pc + m[5]) / z;
                        or1 = Math.Min(or1, tr); or2 = Math.Max(or2, tr); oc1 = Math.Min(oc1, tc); oc2 = Math.Max(oc2, tc);
                    }
                int qr1 = Math.Max(0, (int)Math.Floor(or1)), qr2 = Math.Min(Region.FormatSize - 1, (int)Math.Ceiling(or2));
                int qc1 = Math.Max(0, (int)Math.Floor(oc1)), qc2 = Math.Min(Region.FormatSize - 1, (int)Math.Ceiling(oc2));
                var b = new Region.Builder();
                for (int r = qr1; r <= qr2; r++)
                {
                    int start = int.MinValue;
                    for (int c = qc1; c <= qc2 + 1; c++)
                    {
                        bool on = false;
                        if (c <= qc2)
                        {
                            double z = v[6] * r + v[7] * c + v[8];
                            int sr = (int)Math.Round((v[0] * r + v[1] * c + v[2]) / z), sc = (int)Math.Round((v[3] * r + v[4] * c + v[5]) / z);
                            on = sr >= r1 && sr <= r2 && sc >= c1 && sc <= c2 && bits[(sr - r1) * w + sc - c1];
                        }
                        if (on && start == int.MinValue) start = c;
                        else if (!on && start != int.MinValue) { b.Add(r, start, c - 1); start = int.MinValue; }
                    }
                }
                return b.ToRegion();
            });
        }

        /// <summary>Helpers of the morphology operators, kept apart from the other partial files.</summary>
        private static class Morph
        {
            private static readonly int[] None = new int[0];

            /// <summary>Unclipped working form: rows Y0.. of flat run lists [c1, c2, c1, c2, ...], sorted and merged.</summary>
            internal sealed class Rows
            {
                internal int Y0;
                internal int[][] L;
                internal Rows(int y0, int n) { Y0 = y0; L = new int[Math.Max(n, 0)][]; }
            }

            /// <summary>One span of a structuring element: row offset and column offsets A..B.</summary>
            internal struct Span { internal int Dr, A, B; }

            internal static int Size(HTuple t) => (int)Math.Max(1, t.L(0));

            internal static HObject Each(HObject region, Func<Rows, Rows> f)
                => MapRegions(region, g => g.IsEmpty ? g : ToRegion(f(ToRows(g))));

            internal static Rows ToRows(Region g)
            {
                if (g.IsEmpty) return new Rows(0, 0);
                var x = new Rows(g.R[0], g.R[g.RunCount - 1] - g.R[0] + 1);
                for (int i = 0; i < x.L.Length; i++) x.L[i] = None;
                for (int i = 0; i < g.RunCount;)
                {
                    int j = i; while (j < g.RunCount && g.R[j] == g.R[i]) j++;
                    var a = new int[2 * (j - i)];
                    for (int k = i; k < j; k++) { a[2 * (k - i)] = g.C1[k]; a[2 * (k - i) + 1] = g.C2[k]; }
                    x.L[g.R[i] - x.Y0] = a;
                    i = j;
                }
                return x;
            }

            internal static Region ToRegion(Rows x)
            {
                var b = new Region.Builder();
                for (int i = 0; i < x.L.Length; i++)
                {
                    var a = x.L[i];
                    for (int k = 0; k < a.Length; k += 2) b.Add(x.Y0 + i, a[k], a[k + 1]);
                }
                return b.ToRegion();
            }

            private static int[] Row(Rows x, int y) => y >= x.Y0 && y < x.Y0 + x.L.Length ? x.L[y - x.Y0] : None;

            /// <summary>Horizontal dilation of one row: run [c1, c2] becomes [c1+a, c2+b]; merged.</summary>
            private static int[] Widen(int[] a, int lo, int hi)
            {
                if (a.Length == 0) return a;
                var r = new List<int>(a.Length);
                for (int k = 0; k < a.Length; k += 2)
                {
                    int s = a[k] + lo, e = a[k + 1] + hi;
                    if (r.Count > 0 && s <= r[r.Count - 1] + 1) { if (e > r[r.Count - 1]) r[r.Count - 1] = e; }
                    else { r.Add(s); r.Add(e); }
                }
                return r.ToArray();
            }

            /// <summary>Horizontal erosion of one row: c stays when c+lo..c+hi lies in one run.</summary>
            private static int[] Shrink(int[] a, int lo, int hi)
            {
                if (a.Length == 0 || (lo == 0 && hi == 0)) return a;
                var r = new List<int>(a.Length);
                for (int k = 0; k < a.Length; k += 2)
                    if (a[k] - lo <= a[k + 1] - hi) { r.Add(a[k] - lo); r.Add(a[k + 1] - hi); }
                return r.ToArray();
            }

            private static int[] Union(int[] a, int[] b)
            {
                if (a.Length == 0) return b;
                if (b.Length == 0) return a;
                var r = new List<int>(a.Length + b.Length);
                int i = 0, j = 0;
                while (i < a.Length || j < b.Length)
                {
                    int s, e;
                    if (j >= b.Length || (i < a.Length && a[i] <= b[j])) { s = a[i]; e = a[i + 1]; i += 2; }
                    else { s = b[j]; e = b[j + 1]; j += 2; }
                    if (r.Count > 0 && s <= r[r.Count - 1] + 1) { if (e > r[r.Count - 1]) r[r.Count - 1] = e; }
                    else { r.Add(s); r.Add(e); }
                }
                return r.ToArray();
            }

            private static int[] Intersect(int[] a, int[] b)
            {
                if (a.Length == 0 || b.Length == 0) return None;
                var r = new List<int>();
                int i = 0, j = 0;
                while (i < a.Length && j < b.Length)
                {
                    int s = Math.Max(a[i], b[j]), e = Math.Min(a[i + 1], b[j + 1]);
                    if (s <= e) { r.Add(s); r.Add(e); }
                    if (a[i + 1] < b[j + 1]) i += 2; else j += 2;
                }
                return r.ToArray();
            }

            private static Rows Horizontal(Rows x, int lo, int hi, bool dilate)
            {
                var y = new Rows(x.Y0, x.L.Length);
                for (int i = 0; i < x.L.Length; i++) y.L[i] = dilate ? Widen(x.L[i], lo, hi) : Shrink(x.L[i], lo, hi);
                return y;
            }

            /// <summary>
            /// Union (dilate) or intersection (erode) of every window of h consecutive rows, with rows outside
            /// x empty. Output row k (k = 0..count-1) combines input rows first+k .. first+k+h-1. Van Herk's
            /// scheme: block-wise prefix and suffix combinations, two row operations per output row.
            /// </summary>
            private static int[][] Windows(Rows x, int first, int count, int h, bool dilate)
            {
                int t = count + h - 1;
                var f = new int[t][];
                for (int k = 0; k < t; k++) f[k] = Row(x, first + k);
                var pre = new int[t][]; var suf = new int[t][];
                for (int k = 0; k < t; k++)
                    pre[k] = k % h == 0 ? f[k] : dilate ? Union(pre[k - 1], f[k]) : Intersect(pre[k - 1], f[k]);
                for (int k = t - 1; k >= 0; k--)
                    suf[k] = k % h == h - 1 || k == t - 1 ? f[k] : dilate ? Union(suf[k + 1], f[k]) : Intersect(suf[k + 1], f[k]);
                var res = new int[count][];
                for (int k = 0; k < count; k++)
                    res[k] = k % h == 0 ? suf[k] : dilate ? Union(suf[k], pre[k + h - 1]) : Intersect(suf[k], pre[k + h - 1]);
                return res;
            }

            // A w x h rectangle covers column offsets -(w-1)/2 .. w/2 and row offsets -(h-1)/2 .. h/2.
            internal static Rows DilateRect(Rows x, int w, int h)
            {
                if (x.L.Length == 0) return x;
                if (w > 1) x = Horizontal(x, -(w - 1) / 2, w / 2, true);
                if (h == 1) return x;
                int lo = -(h - 1) / 2, hi = h / 2;
                // Output row y unites input rows y-hi .. y-lo.
                var y = new Rows(x.Y0 + lo, x.L.Length + h - 1);
                y.L = Windows(x, y.Y0 - hi, y.L.Length, h, true);
                return y;
            }

            internal static Rows ErodeRect(Rows x, int w, int h)
            {
                if (w > 1) x = Horizontal(x, -(w - 1) / 2, w / 2, false);
                if (h == 1 || x.L.Length == 0) return x;
                if (x.L.Length < h) return new Rows(0, 0);
                int lo = -(h - 1) / 2;
                // Output row y needs all input rows y+lo .. y+hi.
                var y = new Rows(x.Y0 - lo, x.L.Length - h + 1);
                y.L = Windows(x, y.Y0 + lo, y.L.Length, h, false);
                return y;
            }

            /// <summary>Disc of real radius r: the pixels (dr, dc) with dr² + dc² ≤ r².</summary>
            internal static Span[] Disc(double r)
            {
                int n = (int)Math.Floor(r);
                var s = new Span[2 * n + 1];
                for (int dr = -n; dr <= n; dr++)
                {
                    int half = (int)Math.Floor(Math.Sqrt(r * r - dr * dr) + 1e-9);
                    s[dr + n] = new Span { Dr = dr, A = -half, B = half };
                }
                return s;
            }

            /// <summary>A region as structuring element, relative to its centre of gravity (rounded).</summary>
            internal static Span[] FromRegion(Region g)
            {
                double sr = 0, sc = 0;
                for (int k = 0; k < g.RunCount; k++)
                {
                    long len = g.C2[k] - g.C1[k] + 1;
                    sr += (double)g.R[k] * len; sc += (g.C1[k] + g.C2[k]) * 0.5 * len;
                }
                int cr = (int)Math.Round(sr / g.Area), cc = (int)Math.Round(sc / g.Area);
                var s = new Span[g.RunCount];
                for (int k = 0; k < s.Length; k++) s[k] = new Span { Dr = g.R[k] - cr, A = g.C1[k] - cc, B = g.C2[k] - cc };
                return s;
            }

            /// <summary>Dilation: output row y unites, per span, input row y-Dr widened by A..B.</summary>
            internal static Rows Dilate(Rows x, Span[] se)
            {
                if (x.L.Length == 0 || se.Length == 0) return x;
                int dmin = int.MaxValue, dmax = int.MinValue;
                foreach (var s in se) { dmin = Math.Min(dmin, s.Dr); dmax = Math.Max(dmax, s.Dr); }
                var y = new Rows(x.Y0 + dmin, x.L.Length + dmax - dmin);
                var keys = new List<long>();
                for (int i = 0; i < y.L.Length; i++)
                {
                    keys.Clear();
                    foreach (var s in se)
                    {
                        var a = Row(x, y.Y0 + i - s.Dr);
                        for (int k = 0; k < a.Length; k += 2)
                            keys.Add(((long)(a[k] + s.A) << 32) | (uint)(a[k + 1] + s.B));
                    }
                    keys.Sort();
                    var r = new List<int>();
                    foreach (long key in keys)
                    {
                        int c1 = (int)(key >> 32), c2 = (int)(uint)key;
                        if (r.Count > 0 && c1 <= r[r.Count - 1] + 1) { if (c2 > r[r.Count - 1]) r[r.Count - 1] = c2; }
                        else { r.Add(c1); r.Add(c2); }
                    }
                    y.L[i] = r.ToArray();
                }
                return y;
            }

            /// <summary>Erosion: output row y intersects, per span, input row y+Dr shrunk by A..B.</summary>
            internal static Rows Erode(Rows x, Span[] se)
            {
                if (x.L.Length == 0 || se.Length == 0) return x;
                int dmin = int.MaxValue, dmax = int.MinValue;
                foreach (var s in se) { dmin = Math.Min(dmin, s.Dr); dmax = Math.Max(dmax, s.Dr); }
                if (x.L.Length <= dmax - dmin) return new Rows(0, 0);
                var y = new Rows(x.Y0 - dmin, x.L.Length - (dmax - dmin));
                for (int i = 0; i < y.L.Length; i++)
                {
                    int[] r = null;
                    foreach (var s in se)
                    {
                        var a = Shrink(Row(x, y.Y0 + i + s.Dr), s.A, s.B);
                        r = r == null ? a : Intersect(r, a);
                        if (r.Length == 0) break;
                    }
                    y.L[i] = r;
                }
                return y;
            }

            /// <summary>Filled convex hull of the pixel centres.</summary>
            internal static Region ConvexHull(Region g)
            {
                var hull = Hull(g);
                int r0 = g.R[0], n = g.R[g.RunCount - 1] - r0 + 1;
                var left = new double[n]; var right = new double[n];
                for (int i = 0; i < n; i++) { left[i] = double.MaxValue; right[i] = double.MinValue; }
                for (int k = 0; k < hull.Count; k++)
                {
                    var a = hull[k]; var b = hull[(k + 1) % hull.Count];
                    if (a.r > b.r) { var t = a; a = b; b = t; }
                    for (long r = a.r; r <= b.r; r++)
                    {
                        double c0, c1;
                        if (a.r == b.r) { c0 = Math.Min(a.c, b.c); c1 = Math.Max(a.c, b.c); }
                        else c0 = c1 = a.c + (double)(b.c - a.c) * (r - a.r) / (b.r - a.r);
                        int i = (int)(r - r0);
                        if (c0 < left[i]) left[i] = c0;
                        if (c1 > right[i]) right[i] = c1;
                    }
                }
                var bld = new Region.Builder();
                for (int i = 0; i < n; i++)
                    bld.Add(r0 + i, (int)Math.Ceiling(left[i] - 1e-9), (int)Math.Floor(right[i] + 1e-9));
                return bld.ToRegion();
            }

            /// <summary>
            /// Skeleton by directional thinning: each round peels the north, south, east and west border in
            /// turn, deleting a pixel when that keeps the 8-connected topology (Yokoi connectivity number 1)
            /// and it is no end point. Only the neighbours of deleted pixels are looked at again.
            /// </summary>
            internal static Region Thin(Region g)
            {
                if (g.IsEmpty) return g;
                g.BoundingBox(out int r1, out int c1, out int r2, out int c2);
                int w = c2 - c1 + 3, h = r2 - r1 + 3;
                var img = new byte[w * h];
                for (int k = 0; k < g.RunCount; k++)
                    for (int c = g.C1[k]; c <= g.C2[k]; c++) img[(g.R[k] - r1 + 1) * w + c - c1 + 1] = 1;
                // Neighbours in the order E, NE, N, NW, W, SW, S, SE.
                int[] nb = { 1, 1 - w, -w, -w - 1, -1, w - 1, w, w + 1 };
                int[] side = { -w, w, 1, -1 };
                var cand = new List<int>();
                var queued = new byte[w * h];
                for (int p = w; p < w * h - w; p++)
                    if (img[p] == 1 && (img[p - 1] == 0 || img[p + 1] == 0 || img[p - w] == 0 || img[p + w] == 0)) { cand.Add(p); queued[p] = 1; }
                var marked = new List<int>();
                while (cand.Count > 0)
                {
                    var next = new List<int>();
                    foreach (int p in cand) queued[p] = 0;
                    foreach (int d in side)
                    {
                        // Pixels are chosen on the state before the pass, then deleted one by one while they
                        // stay simple; choosing on the changing state would leave spurs.
                        marked.Clear();
                        foreach (int p in cand)
                            if (img[p] == 1 && img[p + d] == 0 && Count(img, p, nb) >= 2 && Simple(img, p, nb)) marked.Add(p);
                        foreach (int p in marked)
                        {
                            if (!Simple(img, p, nb)) continue;
                            img[p] = 0;
                            foreach (int k in nb)
                                if (img[p + k] == 1 && queued[p + k] == 0) { queued[p + k] = 1; next.Add(p + k); }
                        }
                    }
                    cand = next;
                }
                var b = new Region.Builder();
                for (int y = 1; y < h - 1; y++)
                {
                    int start = -1;
                    for (int x = 1; x < w; x++)
                    {
                        bool on = img[y * w + x] == 1;
                        if (on && start < 0) start = x;
                        else if (!on && start >= 0) { b.Add(y - 1 + r1, start - 1 + c1, x - 2 + c1); start = -1; }
                    }
                }
                return b.ToRegion();
            }

            private static int Count(byte[] img, int p, int[] nb)
            {
                int n = 0;
                foreach (int k in nb) n += img[p + k];
                return n;
            }

            /// <summary>Yokoi's 8-connectivity number is 1: deleting p keeps the topology.</summary>
            private static bool Simple(byte[] img, int p, int[] nb)
            {
                int yokoi = 0;
                for (int k = 0; k < 8; k += 2)
                {
                    int x0 = 1 - img[p + nb[k]], x1 = 1 - img[p + nb[k + 1]], x2 = 1 - img[p + nb[(k + 2) & 7]];
                    yokoi += x0 - x0 * x1 * x2;
                }
                return yokoi == 1;
            }
        }
    }
}

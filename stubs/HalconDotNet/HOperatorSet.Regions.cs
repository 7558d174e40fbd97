// Stand-in for MVTec HALCON's HOperatorSet, written for this project (no HALCON registry is reachable here).
// Region operators: generation, set operations, connected components, features, selection and
// sorting, plus the XLD line fit. Everything works on runs; images passed as regions stand for
// their domain.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace HalconDotNet
{
    public static partial class HOperatorSet
    {
        // ---- helpers ----------------------------------------------------------------------------
        private static HObject Objs(IList<Region> regions)
        {
            var o = new object[regions.Count];
            for (int i = 0; i < o.Length; i++) o[i] = regions[i];
            return new HObject(o);
        }

        /// <summary>f applied to each object (a region, or an image standing for its domain).</summary>
        private static HObject MapRegions(HObject o, Func<Region, Region> f)
        {
            var r = new object[o.Count];
            for (int i = 0; i < r.Length; i++) r[i] = f(o.RegionAt(i));
            return new HObject(r);
        }

        /// <summary>Number of objects that vector arguments give: the longest tuple; 0 if one is empty.</summary>
        private static int VecCount(params HTuple[] t)
        {
            int n = 1;
            foreach (var x in t) { if (x.n == 0) return 0; n = Math.Max(n, x.n); }
            return n;
        }
        private static double VD(HTuple t, int i) => t.Dv(t.n == 1 ? 0 : i);
        private static int VL(HTuple t, int i) => (int)t.L(t.n == 1 ? 0 : i);

        private static Region UniteAll(HObject o)
        {
            if (o.Count == 1) return o.RegionAt(0);
            var b = new Region.Builder();
            for (int i = 0; i < o.Count; i++)
            {
                var r = o.RegionAt(i);
                for (int k = 0; k < r.RunCount; k++) b.Add(r.R[k], r.C1[k], r.C2[k]);
            }
            return b.ToRegion();
        }

        /// <summary>The runs of u in the rows that a spans: enough for a ∩ u and a \ u, and cheap when
        /// many small regions meet one large one.</summary>
        private static Region RowsOf(Region u, Region a)
        {
            if (a.IsEmpty) return Region.Empty;
            int s = u.FirstRunAtOrAfter(a.R[0]), e = u.FirstRunAtOrAfter(a.R[a.RunCount - 1] + 1);
            if (s == 0 && e == u.RunCount) return u;
            var b = new Region.Builder();
            for (int k = s; k < e; k++) b.Add(u.R[k], u.C1[k], u.C2[k]);
            return b.ToRegion();
        }

        /// <summary>Bresenham line between rounded end points, 8-connected, both ends included. Lines
        /// reaching far outside the image format are clipped to it first.</summary>
        private static void AddLine(Region.Builder b, double r0, double c0, double r1, double c1)
        {
            double lo = -2, hi = Region.FormatSize + 1;
            if (Math.Min(Math.Min(r0, r1), Math.Min(c0, c1)) < lo || Math.Max(Math.Max(r0, r1), Math.Max(c0, c1)) > hi)
            {
                // Liang-Barsky clipping of the segment to [lo, hi]².
                double t0 = 0, t1 = 1, dr = r1 - r0, dc = c1 - c0;
                double[] p = { -dr, dr, -dc, dc }, q = { r0 - lo, hi - r0, c0 - lo, hi - c0 };
                for (int k = 0; k < 4; k++)
                {
                    if (p[k] == 0) { if (q[k] < 0) return; continue; }
                    double t = q[k] / p[k];
                    if (p[k] < 0) { if (t > t1) return; if (t > t0) t0 = t; }
                    else { if (t < t0) return; if (t < t1) t1 = t; }
                }
                double a = r0 + t0 * dr, bb = c0 + t0 * dc; r1 = r0 + t1 * dr; c1 = c0 + t1 * dc; r0 = a; c0 = bb;
            }
            int y0 = (int)Math.Round(r0), x0 = (int)Math.Round(c0), y1 = (int)Math.Round(r1), x1 = (int)Math.Round(c1);
            int dx = Math.Abs(x1 - x0), dy = -Math.Abs(y1 - y0), sx = x0 < x1 ? 1 : -1, sy = y0 < y1 ? 1 : -1, err = dx + dy;
            while (true)
            {
                b.AddPoint(y0, x0);
                if (x0 == x1 && y0 == y1) break;
                int e2 = 2 * err;
                if (e2 >= dy) { err += dy; x0 += sx; }
                if (e2 <= dx) { err += dx; y0 += sy; }
            }
        }

        /// <summary>Filled polygon (pixel centres inside, even-odd rule) together with its Bresenham
        /// outline, so that degenerate polygons still give connected lines.</summary>
        private static Region Polygon(double[] rows, double[] cols)
        {
            var b = new Region.Builder();
            int n = rows.Length;
            if (n == 0) return Region.Empty;
            double rmin = double.MaxValue, rmax = double.MinValue;
            for (int i = 0; i < n; i++) { rmin = Math.Min(rmin, rows[i]); rmax = Math.Max(rmax, rows[i]); }
            int y0 = Math.Max(0, (int)Math.Ceiling(rmin)), y1 = Math.Min(Region.FormatSize - 1, (int)Math.Floor(rmax));
            var xs = new List<double>();
            for (int y = y0; y <= y1; y++)
            {
                xs.Clear();
                for (int i = 0; i < n; i++)
                {
                    int j = (i + 1) % n;
                    double ra = rows[i], rb = rows[j];
                    if ((ra <= y && y < rb) || (rb <= y && y < ra))
                        xs.Add(cols[i] + (y - ra) * (cols[j] - cols[i]) / (rb - ra));
                }
                xs.Sort();
                for (int k = 0; k + 1 < xs.Count; k += 2)
                {
                    double a = Math.Max(xs[k], -1), e = Math.Min(xs[k + 1], Region.FormatSize);
                    b.Add(y, (int)Math.Ceiling(a), (int)Math.Floor(e));
                }
            }
            for (int i = 0; i < n; i++) { int j = (i + 1) % n; AddLine(b, rows[i], cols[i], rows[j], cols[j]); }
            return b.ToRegion();
        }

        // ---- generation -------------------------------------------------------------------------
        public static void GenEmptyRegion(out HObject emptyRegion) { emptyRegion = new HObject(Region.Empty); }

        public static void GenRectangle1(out HObject rectangle, HTuple row1, HTuple column1, HTuple row2, HTuple column2)
        {
            var r = new Region[VecCount(row1, column1, row2, column2)];
            for (int i = 0; i < r.Length; i++)
            {
                int r1 = Math.Max(VL(row1, i), -1), r2 = Math.Min(VL(row2, i), Region.FormatSize);
                r[i] = Region.Rectangle(r1, VL(column1, i), r2, VL(column2, i));
            }
            rectangle = Objs(r);
        }

        public static void GenRectangle2(out HObject rectangle, HTuple row, HTuple column, HTuple phi, HTuple length1, HTuple length2)
        {
            var r = new Region[VecCount(row, column, phi, length1, length2)];
            for (int i = 0; i < r.Length; i++)
            {
                double cr = VD(row, i), cc = VD(column, i), p = VD(phi, i), l1 = VD(length1, i), l2 = VD(length2, i);
                // Along phi (counter-clockwise from the column axis, rows pointing down) and across it.
                double ur = -Math.Sin(p), uc = Math.Cos(p), vr = uc, vc = -ur;
                // Less than a pixel across: the centre line alone, one pixel thick.
                if (l2 < 0.5) { l2 = 0; } else if (l1 < 0.5) { l1 = 0; }
                r[i] = Polygon(
                    new[] { cr + l1 * ur + l2 * vr, cr - l1 * ur + l2 * vr, cr - l1 * ur - l2 * vr, cr + l1 * ur - l2 * vr },
                    new[] { cc + l1 * uc + l2 * vc, cc - l1 * uc + l2 * vc, cc - l1 * uc - l2 * vc, cc + l1 * uc - l2 * vc });
            }
            rectangle = Objs(r);
        }

        public static void GenCircle(out HObject circle, HTuple row, HTuple column, HTuple radius)
        {
            var res = new Region[VecCount(row, column, radius)];
            for (int i = 0; i < res.Length; i++)
            {
                double cr = VD(row, i), cc = VD(column, i), rad = VD(radius, i);
                var b = new Region.Builder();
                int y0 = Math.Max(0, (int)Math.Ceiling(cr - rad)), y1 = Math.Min(Region.FormatSize - 1, (int)Math.Floor(cr + rad));
                for (int y = y0; y <= y1; y++)
                {
                    double h = Math.Sqrt(Math.Max(0, rad * rad - (y - cr) * (y - cr)));
                    b.Add(y, (int)Math.Ceiling(cc - h), (int)Math.Floor(cc + h));
                }
                res[i] = b.ToRegion();
            }
            circle = Objs(res);
        }

        public static void GenRegionLine(out HObject regionLines, HTuple beginRow, HTuple beginCol, HTuple endRow, HTuple endCol)
        {
            var r = new Region[VecCount(beginRow, beginCol, endRow, endCol)];
            for (int i = 0; i < r.Length; i++)
            {
                var b = new Region.Builder();
                AddLine(b, VD(beginRow, i), VD(beginCol, i), VD(endRow, i), VD(endCol, i));
                r[i] = b.ToRegion();
            }
            regionLines = Objs(r);
        }

        /// <summary>Lines in Hesse normal form: row·sin(o) + column·cos(o) = distance, clipped to the image format.</summary>
        public static void GenRegionHline(out HObject regions, HTuple orientation, HTuple distance)
        {
            var r = new Region[VecCount(orientation, distance)];
            double ext = 3.0 * Region.FormatSize;
            for (int i = 0; i < r.Length; i++)
            {
                double o = VD(orientation, i), d = VD(distance, i);
                double nr = Math.Sin(o), nc = Math.Cos(o), pr = d * nr, pc = d * nc;
                var b = new Region.Builder();
                AddLine(b, pr + ext * nc, pc - ext * nr, pr - ext * nc, pc + ext * nr);
                r[i] = b.ToRegion();
            }
            regions = Objs(r);
        }

        public static void GenRegionPoints(out HObject region, HTuple rows, HTuple columns)
        {
            var b = new Region.Builder();
            for (int i = 0; i < Math.Min(rows.n, columns.n); i++) b.AddPoint((int)rows.L(i), (int)columns.L(i));
            region = new HObject(b.ToRegion());
        }

        public static void GenRegionPolygonFilled(out HObject region, HTuple rows, HTuple columns)
        {
            region = new HObject(Polygon(rows.Doubles(), columns.Doubles()));
        }

        public static void GenContourPolygonXld(out HObject contour, HTuple row, HTuple col)
        {
            contour = new HObject(new Xld((double[])row.Doubles().Clone(), (double[])col.Doubles().Clone()));
        }

        /// <summary>The stand-in's own region file: one rectangle "row1 col1 row2 col2" (inclusive) per
        /// line; all rectangles of a file form one region.</summary>
        public static void ReadRegion(out HObject region, HTuple fileName)
        {
            // HALCON's read_region loads regions that write_region saved in HALCON's own region
            // file format. This code instead parses a plain text list of rectangles, so files
            // written by HALCON cannot be read here.
            string path = fileName.Sv(0);
            if (!File.Exists(path)) throw new FileNotFoundException("ReadRegion: file not found: " + path, path);
            var b = new Region.Builder();
            foreach (string line in File.ReadAllLines(path))
            {
                var p = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (p.Length == 0) continue;
                if (p.Length != 4) throw new InvalidDataException("ReadRegion: bad line in " + path + ": " + line);
                var v = new int[4];
                for (int k = 0; k < 4; k++) v[k] = (int)Math.Round(double.Parse(p[k], CultureInfo.InvariantCulture));
                for (int y = Math.Max(v[0], 0); y <= Math.Min(v[2], Region.FormatSize - 1); y++) b.Add(y, v[1], v[3]);
            }
            region = new HObject(b.ToRegion());
        }

        // ---- set operations ---------------------------------------------------------------------
        public static void Union1(HObject region, out HObject regionUnion) { regionUnion = new HObject(UniteAll(region)); }

        public static void Union2(HObject region1, HObject region2, out HObject regionUnion)
        {
            var u = UniteAll(region2);
            regionUnion = MapRegions(region1, g => Region.Union(g, u));
        }

        public static void Intersection(HObject region1, HObject region2, out HObject regionIntersection)
        {
            var u = UniteAll(region2);
            regionIntersection = MapRegions(region1, g => Region.Intersect(g, RowsOf(u, g)));
        }

        public static void Difference(HObject region, HObject sub, out HObject regionDifference)
        {
            var u = UniteAll(sub);
            regionDifference = MapRegions(region, g => Region.Diff(g, RowsOf(u, g)));
        }

        /// <summary>Connected components by union-find over runs, in order of their first pixel.</summary>
        private static List<Region> Components(Region g, bool eight)
        {
            int n = g.RunCount, ext = eight ? 1 : 0;
            var parent = new int[n];
            for (int i = 0; i < n; i++) parent[i] = i;
            int Find(int x) { while (parent[x] != x) { parent[x] = parent[parent[x]]; x = parent[x]; } return x; }
            int prevStart = 0, prevEnd = 0, cur = 0;
            while (cur < n)
            {
                int row = g.R[cur], end = cur;
                while (end < n && g.R[end] == row) end++;
                if (prevEnd > prevStart && g.R[prevStart] == row - 1)
                {
                    int j = prevStart;
                    for (int i = cur; i < end; i++)
                    {
                        while (j < prevEnd && g.C2[j] < g.C1[i] - ext) j++;
                        for (int k = j; k < prevEnd && g.C1[k] <= g.C2[i] + ext; k++)
                        {
                            int a = Find(i), b = Find(k);
                            if (a != b) { if (a < b) parent[b] = a; else parent[a] = b; }
                        }
                    }
                }
                prevStart = cur; prevEnd = end; cur = end;
            }
            // The root is always the smallest run index of its component, i.e. its first pixel.
            var index = new int[n]; var builders = new List<Region.Builder>();
            for (int i = 0; i < n; i++)
            {
                int root = Find(i);
                if (root == i) { index[i] = builders.Count; builders.Add(new Region.Builder()); }
                builders[index[root]].Add(g.R[i], g.C1[i], g.C2[i]);
            }
            var res = new List<Region>(builders.Count);
            foreach (var b in builders) res.Add(b.ToRegion());
            return res;
        }

        public static void Connection(HObject region, out HObject connectedRegions)
        {
            var all = new List<Region>();
            // Components are always split with 8-connectivity here, whereas HALCON's connection
            // takes its neighbourhood from the 'neighborhood' system setting (8 by default), so a
            // changed setting has no effect.
            for (int i = 0; i < region.Count; i++) all.AddRange(Components(region.RegionAt(i), true));
            connectedRegions = Objs(all);
        }

        public static void FillUp(HObject region, out HObject regionFillUp)
        {
            regionFillUp = MapRegions(region, g =>
            {
                g.BoundingBox(out int r1, out int c1, out int r2, out int c2);
                var b = new Region.Builder();
                for (int k = 0; k < g.RunCount; k++) b.Add(g.R[k], g.C1[k], g.C2[k]);
                // Background components (4-neighbourhood) that do not touch the bounding box are holes.
                foreach (var h in Components(Region.Diff(Region.Rectangle(r1, c1, r2, c2), g), false))
                {
                    h.BoundingBox(out int h1, out int hc1, out int h2, out int hc2);
                    if (h1 == r1 || h2 == r2 || hc1 == c1 || hc2 == c2) continue;
                    for (int k = 0; k < h.RunCount; k++) b.Add(h.R[k], h.C1[k], h.C2[k]);
                }
                return g.IsEmpty ? g : b.ToRegion();
            });
        }

        public static void ClipRegion(HObject region, out HObject regionClipped, HTuple row1, HTuple column1, HTuple row2, HTuple column2)
        {
            int r1 = (int)Math.Max(row1.L(0), -1), c1 = (int)Math.Max(column1.L(0), -1);
            int r2 = (int)Math.Min(row2.L(0), Region.FormatSize), c2 = (int)Math.Min(column2.L(0), Region.FormatSize);
            regionClipped = MapRegions(region, g => g.Clip(r1, c1, r2, c2));
        }

        // ---- features ---------------------------------------------------------------------------
        public static void AreaCenter(HObject regions, out HTuple area, out HTuple row, out HTuple column)
        {
            int n = regions.Count;
            var a = new long[n]; var rr = new double[n]; var cc = new double[n];
            for (int i = 0; i < n; i++)
            {
                var g = regions.RegionAt(i);
                double sr = 0, sc = 0; long s = 0;
                for (int k = 0; k < g.RunCount; k++)
                {
                    long len = g.C2[k] - g.C1[k] + 1;
                    s += len; sr += (double)g.R[k] * len; sc += 0.5 * ((double)g.C1[k] + g.C2[k]) * len;
                }
                a[i] = s;
                if (s > 0) { rr[i] = sr / s; cc[i] = sc / s; }
            }
            area = HTuple.FromLongs(a); row = HTuple.FromDoubles(rr); column = HTuple.FromDoubles(cc);
        }

        public static void SmallestRectangle1(HObject regions, out HTuple row1, out HTuple column1, out HTuple row2, out HTuple column2)
        {
            int n = regions.Count;
            var a = new long[n]; var b = new long[n]; var c = new long[n]; var d = new long[n];
            for (int i = 0; i < n; i++)
            {
                regions.RegionAt(i).BoundingBox(out int r1, out int c1, out int r2, out int c2);
                a[i] = r1; b[i] = c1; c[i] = r2; d[i] = c2;
            }
            row1 = HTuple.FromLongs(a); column1 = HTuple.FromLongs(b); row2 = HTuple.FromLongs(c); column2 = HTuple.FromLongs(d);
        }

        /// <summary>Convex hull of the pixel centres (counter-clockwise in (column, row), no collinear points).</summary>
        private static List<(long r, long c)> Hull(Region g)
        {
            var pts = new List<(long r, long c)>();
            for (int k = 0; k < g.RunCount; k++)
            {
                // Only the leftmost and the rightmost pixel of each row can be hull points.
                bool first = k == 0 || g.R[k - 1] != g.R[k], last = k == g.RunCount - 1 || g.R[k + 1] != g.R[k];
                if (first) pts.Add((g.R[k], g.C1[k]));
                if (last && !(first && g.C1[k] == g.C2[k])) pts.Add((g.R[k], g.C2[k]));
            }
            pts.Sort((p, q) => p.c != q.c ? p.c.CompareTo(q.c) : p.r.CompareTo(q.r));
            if (pts.Count < 3) return pts;
            long Cross((long r, long c) o, (long r, long c) a, (long r, long c) b) => (a.c - o.c) * (b.r - o.r) - (a.r - o.r) * (b.c - o.c);
            var h = new List<(long r, long c)>();
            for (int pass = 0; pass < 2; pass++)
            {
                int start = h.Count;
                for (int i = 0; i < pts.Count; i++)
                {
                    var p = pts[pass == 0 ? i : pts.Count - 1 - i];
                    while (h.Count >= start + 2 && Cross(h[h.Count - 2], h[h.Count - 1], p) <= 0) h.RemoveAt(h.Count - 1);
                    h.Add(p);
                }
                h.RemoveAt(h.Count - 1);
            }
            return h;
        }

        /// <summary>Minimum-area enclosing rectangle of the pixel centres, by trying every hull edge direction.</summary>
        public static void SmallestRectangle2(HObject regions, out HTuple row, out HTuple column, out HTuple phi, out HTuple length1, out HTuple length2)
        {
            int n = regions.Count;
            var ro = new double[n]; var co = new double[n]; var ph = new double[n]; var l1 = new double[n]; var l2 = new double[n];
            for (int i = 0; i < n; i++)
            {
                var h = Hull(regions.RegionAt(i));
                if (h.Count == 0) continue;
                if (h.Count == 1) { ro[i] = h[0].r; co[i] = h[0].c; continue; }
                double best = double.MaxValue;
                for (int e = 0; e < h.Count; e++)
                {
                    var p = h[e]; var q = h[(e + 1) % h.Count];
                    double dr = q.r - p.r, dc = q.c - p.c, len = Math.Sqrt(dr * dr + dc * dc);
                    if (len == 0) continue;
                    dr /= len; dc /= len;
                    double a0 = double.MaxValue, a1 = double.MinValue, b0 = double.MaxValue, b1 = double.MinValue;
                    foreach (var s in h)
                    {
                        double a = s.r * dr + s.c * dc, b = -s.r * dc + s.c * dr;
                        a0 = Math.Min(a0, a); a1 = Math.Max(a1, a); b0 = Math.Min(b0, b); b1 = Math.Max(b1, b);
                    }
                    double area = (a1 - a0) * (b1 - b0);
                    if (area >= best - 1e-9) continue;
                    best = area;
                    double am = 0.5 * (a0 + a1), bm = 0.5 * (b0 + b1);
                    ro[i] = am * dr - bm * dc; co[i] = am * dc + bm * dr;
                    double ha = 0.5 * (a1 - a0), hb = 0.5 * (b1 - b0), mr = dr, mc = dc;
                    if (hb > ha) { (ha, hb) = (hb, ha); mr = -dc; mc = dr; }
                    double angle = Math.Atan2(-mr, mc);
                    if (angle <= -Math.PI / 2 + 1e-12) angle += Math.PI;
                    if (angle > Math.PI / 2 + 1e-12) angle -= Math.PI;
                    ph[i] = angle; l1[i] = ha; l2[i] = hb;
                }
            }
            row = HTuple.FromDoubles(ro); column = HTuple.FromDoubles(co); phi = HTuple.FromDoubles(ph);
            length1 = HTuple.FromDoubles(l1); length2 = HTuple.FromDoubles(l2);
        }

        /// <summary>Minimum enclosing circle of the pixel centres (Welzl's algorithm on the hull points).</summary>
        public static void SmallestCircle(HObject regions, out HTuple row, out HTuple column, out HTuple radius)
        {
            int n = regions.Count;
            var ro = new double[n]; var co = new double[n]; var ra = new double[n];
            var rnd = new Random(1);
            for (int i = 0; i < n; i++)
            {
                var h = Hull(regions.RegionAt(i));
                if (h.Count == 0) continue;
                var p = new (double r, double c)[h.Count];
                for (int k = 0; k < p.Length; k++) p[k] = (h[k].r, h[k].c);
                for (int k = p.Length - 1; k > 0; k--) { int j = rnd.Next(k + 1); (p[k], p[j]) = (p[j], p[k]); }
                double cr = p[0].r, cc = p[0].c, rr = 0;
                bool In((double r, double c) q) => Math.Sqrt((q.r - cr) * (q.r - cr) + (q.c - cc) * (q.c - cc)) <= rr + 1e-7;
                void Two((double r, double c) a, (double r, double c) b)
                {
                    cr = 0.5 * (a.r + b.r); cc = 0.5 * (a.c + b.c);
                    rr = 0.5 * Math.Sqrt((a.r - b.r) * (a.r - b.r) + (a.c - b.c) * (a.c - b.c));
                }
                for (int a = 1; a < p.Length; a++)
                {
                    if (In(p[a])) continue;
                    cr = p[a].r; cc = p[a].c; rr = 0;
                    for (int b = 0; b < a; b++)
                    {
                        if (In(p[b])) continue;
                        Two(p[a], p[b]);
                        for (int c = 0; c < b; c++)
                        {
                            if (In(p[c])) continue;
                            // Circumcircle of p[a], p[b], p[c].
                            double bx = p[b].c - p[a].c, by = p[b].r - p[a].r, cx = p[c].c - p[a].c, cy = p[c].r - p[a].r;
                            double d = 2 * (bx * cy - by * cx);
                            if (Math.Abs(d) < 1e-12) continue;
                            double ux = (cy * (bx * bx + by * by) - by * (cx * cx + cy * cy)) / d;
                            double uy = (bx * (cx * cx + cy * cy) - cx * (bx * bx + by * by)) / d;
                            cc = p[a].c + ux; cr = p[a].r + uy; rr = Math.Sqrt(ux * ux + uy * uy);
                        }
                    }
                }
                ro[i] = cr; co[i] = cc; ra[i] = rr;
            }
            row = HTuple.FromDoubles(ro); column = HTuple.FromDoubles(co); radius = HTuple.FromDoubles(ra);
        }

        private static double MaxDiameter(Region g)
        {
            var h = Hull(g); double best = 0;
            for (int a = 0; a < h.Count; a++)
                for (int b = a + 1; b < h.Count; b++)
                {
                    double dr = h[a].r - h[b].r, dc = h[a].c - h[b].c;
                    best = Math.Max(best, dr * dr + dc * dc);
                }
            return Math.Sqrt(best);
        }

        private static double Feature(Region g, string f)
        {
            if (f == "area") return g.Area;
            if (f == "max_diameter") return MaxDiameter(g);
            g.BoundingBox(out int r1, out int c1, out int r2, out int c2);
            switch (f)
            {
                case "width": return g.IsEmpty ? 0 : c2 - c1 + 1;
                case "height": return g.IsEmpty ? 0 : r2 - r1 + 1;
                case "row1": return r1;
                case "column1": return c1;
                case "row2": return r2;
                case "column2": return c2;
            }
            // Only the eight feature names above are handled, and any other name throws. HALCON's
            // select_shape also accepts many further shape features, such as circularity,
            // compactness or rectangularity.
            throw new ArgumentException("SelectShape: feature " + f + " is not supported");
        }

        public static void SelectShape(HObject regions, out HObject selectedRegions, HTuple features, HTuple operation, HTuple min, HTuple max)
        {
            bool and = operation.Sv(0) == "and";
            var keep = new List<object>();
            for (int i = 0; i < regions.Count; i++)
            {
                var g = regions.RegionAt(i);
                bool ok = and;
                for (int k = 0; k < features.n; k++)
                {
                    double v = Feature(g, features.Sv(k));
                    bool inside = v >= VD(min, k) && v <= VD(max, k);
                    ok = and ? ok && inside : ok || inside;
                }
                if (ok) keep.Add(regions.Items[i]);
            }
            selectedRegions = new HObject(keep.ToArray());
        }

        public static void SelectShapeProto(HObject regions, HObject pattern, out HObject selectedRegions, HTuple feature, HTuple min, HTuple max)
        {
            // Only 'overlaps_abs' is handled and every other feature throws, while HALCON's
            // select_shape_proto also offers features such as 'overlaps_rel' and distance-based
            // ones.
            if (feature.Sv(0) != "overlaps_abs") throw new ArgumentException("SelectShapeProto: feature " + feature.Sv(0) + " is not supported");
            var u = UniteAll(pattern);
            var keep = new List<object>();
            for (int i = 0; i < regions.Count; i++)
            {
                var g = regions.RegionAt(i);
                double v = Region.Intersect(g, RowsOf(u, g)).Area;
                if (v >= min.Dv(0) && v <= max.Dv(0)) keep.Add(regions.Items[i]);
            }
            selectedRegions = new HObject(keep.ToArray());
        }

        public static void SelectShapeStd(HObject regions, out HObject selectedRegions, HTuple shape, HTuple percent)
        {
            // Only the 'max_area' shape is handled and other shapes throw, whereas HALCON's
            // select_shape_std also accepts 'rectangle1' and 'rectangle2'.
            if (shape.Sv(0) != "max_area") throw new ArgumentException("SelectShapeStd: shape " + shape.Sv(0) + " is not supported");
            int best = -1; long area = -1;
            for (int i = 0; i < regions.Count; i++)
            {
                long a = regions.RegionAt(i).Area;
                if (a > area) { area = a; best = i; }
            }
            selectedRegions = best < 0 ? new HObject() : new HObject(regions.Items[best]);
        }

        public static void SortRegion(HObject regions, out HObject sortedRegions, HTuple sortMode, HTuple order, HTuple rowOrCol)
        {
            // Only 'first_point' sorting is handled and other modes throw. HALCON's sort_region
            // also accepts modes such as 'character', 'last_point', 'upper_left', 'upper_right',
            // 'lower_left' and 'lower_right'.
            if (sortMode.Sv(0) != "first_point") throw new ArgumentException("SortRegion: mode " + sortMode.Sv(0) + " is not supported");
            bool byRow = rowOrCol.Sv(0) == "row", asc = order.Sv(0) == "true";
            int n = regions.Count;
            var keys = new (long a, long b)[n]; var idx = new int[n];
            for (int i = 0; i < n; i++)
            {
                var g = regions.RegionAt(i); idx[i] = i;
                long r = g.IsEmpty ? 0 : g.R[0], c = g.IsEmpty ? 0 : g.C1[0];
                keys[i] = byRow ? (r, c) : (c, r);
            }
            Array.Sort(idx, (x, y) =>
            {
                int k = keys[x].CompareTo(keys[y]);
                if (!asc) k = -k;
                return k != 0 ? k : x.CompareTo(y);
            });
            var o = new object[n];
            for (int i = 0; i < n; i++) o[i] = regions.Items[idx[i]];
            sortedRegions = new HObject(o);
        }

        public static void GetRegionPoints(HObject region, out HTuple rows, out HTuple columns)
        {
            var g = region.RegionAt(0);
            var rr = new long[g.Area]; var cc = new long[g.Area]; long p = 0;
            for (int k = 0; k < g.RunCount; k++)
                for (int c = g.C1[k]; c <= g.C2[k]; c++) { rr[p] = g.R[k]; cc[p] = c; p++; }
            rows = HTuple.FromLongs(rr); columns = HTuple.FromLongs(cc);
        }

        // ---- XLD --------------------------------------------------------------------------------
        /// <summary>Orthogonal least-squares line fit, re-weighted with Tukey's biweight (clipping at
        /// clippingFactor robust standard deviations) for the given number of iterations. Begin and end
        /// are the first and last contour point projected onto the line; nr·r + nc·c = dist.</summary>
        public static void FitLineContourXld(HObject contours, HTuple algorithm, HTuple maxNumPoints, HTuple clippingEndPoints, HTuple iterations, HTuple clippingFactor, out HTuple rowBegin, out HTuple colBegin, out HTuple rowEnd, out HTuple colEnd, out HTuple nr, out HTuple nc, out HTuple dist)
        {
            int n = contours.Count;
            var rb = new double[n]; var cb = new double[n]; var re = new double[n]; var ce = new double[n];
            var onr = new double[n]; var onc = new double[n]; var od = new double[n];
            for (int i = 0; i < n; i++)
            {
                var x = (Xld)contours.Items[i];
                int m = x.Rows.Length;
                if (m == 0) continue;
                var w = new double[m];
                for (int k = 0; k < m; k++) w[k] = 1;
                double lnr = 0, lnc = 0, ld = 0;
                // The algorithm, maxNumPoints and clippingEndPoints arguments are never read, so
                // every fit uses the Tukey reweighting below on all contour points. In HALCON,
                // algorithm chooses between 'regression', 'huber', 'tukey', 'drop' and 'gauss';
                // maxNumPoints can limit how many points are used; and clippingEndPoints leaves
                // that many points at each end out of the fit.
                int iter = (int)iterations.L(0);
                for (int it = 0; it <= iter; it++)
                {
                    double sw = 0, mr = 0, mc = 0;
                    for (int k = 0; k < m; k++) { sw += w[k]; mr += w[k] * x.Rows[k]; mc += w[k] * x.Cols[k]; }
                    if (sw <= 0) break;
                    mr /= sw; mc /= sw;
                    double srr = 0, scc = 0, src = 0;
                    for (int k = 0; k < m; k++)
                    {
                        double dr = x.Rows[k] - mr, dc = x.Cols[k] - mc;
                        srr += w[k] * dr * dr; scc += w[k] * dc * dc; src += w[k] * dr * dc;
                    }
                    double alpha = 0.5 * Math.Atan2(2 * src, scc - srr); // direction angle from the column axis
                    lnr = Math.Cos(alpha); lnc = -Math.Sin(alpha); ld = lnr * mr + lnc * mc;
                    if (it == iter) break;
                    var ad = new double[m];
                    for (int k = 0; k < m; k++) ad[k] = Math.Abs(lnr * x.Rows[k] + lnc * x.Cols[k] - ld);
                    var sorted = (double[])ad.Clone(); Array.Sort(sorted);
                    double clip = clippingFactor.Dv(0) * sorted[m / 2] / 0.6745;
                    if (clip <= 0) break;
                    for (int k = 0; k < m; k++) { double t = ad[k] / clip; w[k] = t < 1 ? (1 - t * t) * (1 - t * t) : 0; }
                }
                double e0 = lnr * x.Rows[0] + lnc * x.Cols[0] - ld, e1 = lnr * x.Rows[m - 1] + lnc * x.Cols[m - 1] - ld;
                rb[i] = x.Rows[0] - e0 * lnr; cb[i] = x.Cols[0] - e0 * lnc;
                re[i] = x.Rows[m - 1] - e1 * lnr; ce[i] = x.Cols[m - 1] - e1 * lnc;
                onr[i] = lnr; onc[i] = lnc; od[i] = ld;
            }
            rowBegin = HTuple.FromDoubles(rb); colBegin = HTuple.FromDoubles(cb); rowEnd = HTuple.FromDoubles(re);
            colEnd = HTuple.FromDoubles(ce); nr = HTuple.FromDoubles(onr); nc = HTuple.FromDoubles(onc); dist = HTuple.FromDoubles(od);
        }
    }
}

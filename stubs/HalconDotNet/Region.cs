// Stand-in for MVTec HALCON's region data, written for this project (no HALCON registry is reachable here).
// A region is a set of pixels kept as runs (row, first column, last column), sorted by row and
// column, neither overlapping nor touching within a row. Like HALCON with clip_region on, every
// region is clipped to the image format 0..FormatSize-1 in rows and columns.
using System;
using System.Collections.Generic;

namespace HalconDotNet
{
    internal sealed class Region
    {
        internal const int FormatSize = 5120;
        internal static readonly Region Empty = new Region(new int[0], new int[0], new int[0]);

        internal readonly int[] R, C1, C2;
        private long area = -1;

        private Region(int[] r, int[] c1, int[] c2) { R = r; C1 = c1; C2 = c2; }

        internal int RunCount => R.Length;
        internal bool IsEmpty => R.Length == 0;
        internal long Area
        {
            get
            {
                if (area < 0) { long a = 0; for (int i = 0; i < R.Length; i++) a += C2[i] - C1[i] + 1; area = a; }
                return area;
            }
        }

        internal static Region Rectangle(int r1, int c1, int r2, int c2)
        {
            var b = new Builder();
            for (int r = r1; r <= r2; r++) b.Add(r, c1, c2);
            return b.ToRegion();
        }

        /// <summary>Collects runs in any order; ToRegion sorts, merges and clips them.</summary>
        internal sealed class Builder
        {
            private readonly List<long> keys = new List<long>();
            private readonly List<int> ends = new List<int>();
            private bool sorted = true;
            private long lastKey = long.MinValue;

            internal void Add(int row, int c1, int c2)
            {
                if (row < 0 || row >= FormatSize || c2 < 0 || c1 >= FormatSize || c2 < c1) return;
                if (c1 < 0) c1 = 0;
                if (c2 >= FormatSize) c2 = FormatSize - 1;
                long key = ((long)row << 32) | (uint)c1;
                if (key < lastKey) sorted = false;
                lastKey = key;
                keys.Add(key); ends.Add(c2);
            }
            internal void AddPoint(int row, int col) => Add(row, col, col);

            internal Region ToRegion()
            {
                int n = keys.Count;
                if (n == 0) return Empty;
                long[] k = keys.ToArray(); int[] e = ends.ToArray();
                if (!sorted) Array.Sort(k, e);
                var rr = new List<int>(n); var a = new List<int>(n); var b = new List<int>(n);
                for (int i = 0; i < n; i++)
                {
                    int row = (int)(k[i] >> 32), c1 = (int)(k[i] & 0xffffffff), c2 = e[i];
                    int last = rr.Count - 1;
                    if (last >= 0 && rr[last] == row && c1 <= b[last] + 1) { if (c2 > b[last]) b[last] = c2; }
                    else { rr.Add(row); a.Add(c1); b.Add(c2); }
                }
                return new Region(rr.ToArray(), a.ToArray(), b.ToArray());
            }
        }

        /// <summary>Index of the first run of each row in [row0, row0+count) is found by binary search.</summary>
        internal int FirstRunAtOrAfter(int row)
        {
            int lo = 0, hi = R.Length;
            while (lo < hi) { int mid = (lo + hi) >> 1; if (R[mid] < row) lo = mid + 1; else hi = mid; }
            return lo;
        }

        private enum Op { Union, Intersect, Diff }

        private static Region Combine(Region a, Region b, Op op)
        {
            if (op == Op.Union) { if (a.IsEmpty) return b; if (b.IsEmpty) return a; }
            if (op == Op.Intersect && (a.IsEmpty || b.IsEmpty)) return Empty;
            if (op == Op.Diff && (a.IsEmpty || b.IsEmpty)) return a;
            var rr = new List<int>(); var x1 = new List<int>(); var x2 = new List<int>();
            int i = 0, j = 0;
            while (i < a.R.Length || j < b.R.Length)
            {
                int row;
                if (i >= a.R.Length) row = b.R[j];
                else if (j >= b.R.Length) row = a.R[i];
                else row = Math.Min(a.R[i], b.R[j]);
                int ie = i; while (ie < a.R.Length && a.R[ie] == row) ie++;
                int je = j; while (je < b.R.Length && b.R[je] == row) je++;
                if (op == Op.Union)
                {
                    int p = i, q = j; int cs = 0, ce = -2; bool open = false;
                    while (p < ie || q < je)
                    {
                        int s, e;
                        if (q >= je || (p < ie && a.C1[p] <= b.C1[q])) { s = a.C1[p]; e = a.C2[p]; p++; }
                        else { s = b.C1[q]; e = b.C2[q]; q++; }
                        if (open && s <= ce + 1) { if (e > ce) ce = e; }
                        else { if (open) { rr.Add(row); x1.Add(cs); x2.Add(ce); } cs = s; ce = e; open = true; }
                    }
                    if (open) { rr.Add(row); x1.Add(cs); x2.Add(ce); }
                }
                else if (op == Op.Intersect)
                {
                    int p = i, q = j;
                    while (p < ie && q < je)
                    {
                        int s = Math.Max(a.C1[p], b.C1[q]), e = Math.Min(a.C2[p], b.C2[q]);
                        if (s <= e) { rr.Add(row); x1.Add(s); x2.Add(e); }
                        if (a.C2[p] < b.C2[q]) p++; else q++;
                    }
                }
                else
                {
                    int q = j;
                    for (int p = i; p < ie; p++)
                    {
                        int s = a.C1[p], e = a.C2[p];
                        while (q < je && b.C2[q] < s) q++;
                        int qq = q;
                        while (qq < je && b.C1[qq] <= e && s <= e)
                        {
                            if (b.C1[qq] > s) { rr.Add(row); x1.Add(s); x2.Add(b.C1[qq] - 1); }
                            s = Math.Max(s, b.C2[qq] + 1);
                            if (b.C2[qq] <= e) qq++; else break;
                        }
                        if (s <= e) { rr.Add(row); x1.Add(s); x2.Add(e); }
                    }
                }
                i = ie; j = je;
            }
            return new Region(rr.ToArray(), x1.ToArray(), x2.ToArray());
        }

        internal static Region Union(Region a, Region b) => Combine(a, b, Op.Union);
        internal static Region Intersect(Region a, Region b) => Combine(a, b, Op.Intersect);
        internal static Region Diff(Region a, Region b) => Combine(a, b, Op.Diff);

        internal Region Translate(int dr, int dc)
        {
            if (dr == 0 && dc == 0) return this;
            var b = new Builder();
            for (int i = 0; i < R.Length; i++) b.Add(R[i] + dr, C1[i] + dc, C2[i] + dc);
            return b.ToRegion();
        }

        internal Region Clip(int r1, int c1, int r2, int c2)
        {
            var b = new Builder();
            int start = FirstRunAtOrAfter(r1);
            for (int i = start; i < R.Length && R[i] <= r2; i++)
                b.Add(R[i], Math.Max(C1[i], c1), Math.Min(C2[i], c2));
            return b.ToRegion();
        }

        /// <summary>Inclusive bounding box; 0,0,0,0 for an empty region.</summary>
        internal void BoundingBox(out int r1, out int c1, out int r2, out int c2)
        {
            if (IsEmpty) { r1 = c1 = r2 = c2 = 0; return; }
            r1 = R[0]; r2 = R[R.Length - 1]; c1 = int.MaxValue; c2 = int.MinValue;
            for (int i = 0; i < R.Length; i++) { if (C1[i] < c1) c1 = C1[i]; if (C2[i] > c2) c2 = C2[i]; }
        }
    }
}

// Stand-in for MVTec HALCON's HTuple, written for this project (no HALCON registry is reachable here).
// Only the members that the library and its tests call. Elements are typed one by one (integer,
// real, string); homogeneous tuples are kept in one typed array, mixed ones element by element.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace HalconDotNet
{
    public class HTuple
    {
        // Exactly one array is in use: l (all integers), d (all reals), s (all strings) or m (mixed).
        internal long[] l;
        internal double[] d;
        internal string[] s;
        internal object[] m;
        internal int n;

        public HTuple() { l = new long[0]; }
        public HTuple(HTuple t)
        {
            n = t.n;
            if (t.l != null) l = (long[])t.l.Clone();
            else if (t.d != null) d = (double[])t.d.Clone();
            else if (t.s != null) s = (string[])t.s.Clone();
            else m = (object[])t.m.Clone();
        }
        public HTuple(int v) { l = new long[] { v }; n = 1; }
        public HTuple(double v) { d = new double[] { v }; n = 1; }
        public HTuple(string v) { s = new string[] { v }; n = 1; }

        internal static HTuple FromLongs(long[] a) { var t = new HTuple(); t.l = a; t.n = a.Length; return t; }
        internal static HTuple FromDoubles(double[] a) { var t = new HTuple(); t.l = null; t.d = a; t.n = a.Length; return t; }
        internal static HTuple FromStrings(string[] a) { var t = new HTuple(); t.l = null; t.s = a; t.n = a.Length; return t; }
        internal static HTuple FromObjects(IList<object> a)
        {
            bool allL = true, allD = true, allS = true;
            foreach (var o in a) { allL &= o is long; allD &= o is double; allS &= o is string; }
            if (allL) { var r = new long[a.Count]; for (int i = 0; i < r.Length; i++) r[i] = (long)a[i]; return FromLongs(r); }
            if (allD) { var r = new double[a.Count]; for (int i = 0; i < r.Length; i++) r[i] = (double)a[i]; return FromDoubles(r); }
            if (allS) { var r = new string[a.Count]; for (int i = 0; i < r.Length; i++) r[i] = (string)a[i]; return FromStrings(r); }
            var t = new HTuple(); t.l = null; t.m = new object[a.Count]; a.CopyTo(t.m, 0); t.n = a.Count; return t;
        }

        /// <summary>
        /// Only int, long, double and string convert implicitly to a tuple in this stub. HALCON's
        /// HTuple also converts arrays of these types.
        /// </summary>
        public static implicit operator HTuple(int v) => new HTuple(v);
        public static implicit operator HTuple(long v) => FromLongs(new[] { v });
        public static implicit operator HTuple(double v) => new HTuple(v);
        public static implicit operator HTuple(string v) => new HTuple(v);
        public static explicit operator int(HTuple t) => t.I;

        // ---- element access -------------------------------------------------------------------
        internal object O(int i) => l != null ? l[i] : d != null ? d[i] : s != null ? (object)s[i] : m[i];
        internal bool IsNum(int i) => l != null || d != null || (m != null && !(m[i] is string));
        internal bool IsInt(int i) => l != null || (m != null && m[i] is long);
        internal bool IsStr(int i) => s != null || (m != null && m[i] is string);
        internal long L(int i)
        {
            if (l != null) return l[i];
            object o = O(i);
            if (o is long v) return v;
            if (o is double dv) return (long)Math.Round(dv);
            throw new InvalidOperationException("HTuple: element " + i + " is not a number");
        }
        internal double Dv(int i)
        {
            if (d != null) return d[i];
            if (l != null) return l[i];
            object o = m != null ? m[i] : (object)s[i];
            if (o is long v) return v;
            if (o is double dv) return dv;
            throw new InvalidOperationException("HTuple: element " + i + " is not a number");
        }
        internal string Sv(int i)
        {
            object o = O(i);
            if (o is string str) return str;
            if (o is double dv) return dv.ToString(CultureInfo.InvariantCulture);
            return Convert.ToString(o, CultureInfo.InvariantCulture);
        }
        internal object[] ToObjects() { var r = new object[n]; for (int i = 0; i < n; i++) r[i] = O(i); return r; }
        internal long[] Longs() { if (l != null && l.Length == n) return l; var r = new long[n]; for (int i = 0; i < n; i++) r[i] = L(i); return r; }
        internal double[] Doubles() { if (d != null && d.Length == n) return d; var r = new double[n]; for (int i = 0; i < n; i++) r[i] = Dv(i); return r; }

        /// <summary>Element 0 as an integer; an error when it is no integer, as in HALCON.</summary>
        public int I
        {
            get
            {
                // A non-integer element 0 or an empty tuple raises InvalidOperationException in
                // this stub. HALCON raises its own HTupleAccessException here.
                if (n < 1 || !IsInt(0)) throw new InvalidOperationException("HTuple: element 0 is not an integer");
                return (int)L(0);
            }
        }
        /// <summary>Element 0 as a real.</summary>
        public double D { get { if (n < 1 || !IsNum(0)) throw new InvalidOperationException("HTuple: element 0 is not a number"); return Dv(0); } }
        /// <summary>Element 0 as a string.</summary>
        public string S { get { if (n < 1 || !IsStr(0)) throw new InvalidOperationException("HTuple: element 0 is not a string"); return (string)O(0); } }
        public int Length => n;

        public HTuple this[int index]
        {
            get
            {
                // An index outside 0..n-1 raises IndexOutOfRangeException in this stub. HALCON
                // raises HTupleAccessException instead.
                if (index < 0 || index >= n) throw new IndexOutOfRangeException("HTuple index " + index);
                return FromObjects(new[] { O(index) });
            }
            set { Set(index, value.O(0)); }
        }
        public HTuple this[HTuple index]
        {
            set { Set((int)index.L(0), value.O(0)); }
        }

        private void Set(int index, object v)
        {
            if (index >= n)
            {
                var all = new List<object>(ToObjects());
                while (all.Count <= index) all.Add(0L);
                all[index] = v;
                Adopt(FromObjects(all));
                return;
            }
            if (l != null && v is long lv) { l[index] = lv; return; }
            if (d != null && v is double dv) { d[index] = dv; return; }
            if (s != null && v is string sv) { s[index] = sv; return; }
            var o = ToObjects(); o[index] = v; Adopt(FromObjects(o));
        }
        private void Adopt(HTuple t) { l = t.l; d = t.d; s = t.s; m = t.m; n = t.n; }

        public HTuple Clone() => new HTuple(this);

        /// <summary>Loop test of exported for-loops: this &lt;= end for a positive step, &gt;= end otherwise.</summary>
        public bool Continue(HTuple end, HTuple step) => step.Dv(0) < 0 ? Dv(0) >= end.Dv(0) : Dv(0) <= end.Dv(0);

        // ---- arithmetic -----------------------------------------------------------------------
        private static HTuple Arith(HTuple a, HTuple b, char op)
        {
            if (a.n == 0 || b.n == 0) return new HTuple();
            if (a.n != b.n && a.n != 1 && b.n != 1) throw new InvalidOperationException("HTuple: tuples of different length (" + a.n + ", " + b.n + ")");
            int len = Math.Max(a.n, b.n);
            int sa = a.n == 1 ? 0 : 1, sb = b.n == 1 ? 0 : 1;
            if (a.l != null && b.l != null)
            {
                var r = new long[len];
                for (int i = 0; i < len; i++)
                {
                    long x = a.l[i * sa], y = b.l[i * sb];
                    switch (op)
                    {
                        case '+': r[i] = x + y; break;
                        case '-': r[i] = x - y; break;
                        case '*': r[i] = x * y; break;
                        default: if (y == 0) throw new DivideByZeroException("HTuple: division by zero"); r[i] = x / y; break;
                    }
                }
                return FromLongs(r);
            }
            if (a.s == null && b.s == null && a.m == null && b.m == null)
            {
                var r = new double[len];
                for (int i = 0; i < len; i++)
                {
                    double x = a.Dv(i * sa), y = b.Dv(i * sb);
                    switch (op)
                    {
                        case '+': r[i] = x + y; break;
                        case '-': r[i] = x - y; break;
                        case '*': r[i] = x * y; break;
                        default: if (y == 0) throw new DivideByZeroException("HTuple: division by zero"); r[i] = x / y; break;
                    }
                }
                return FromDoubles(r);
            }
            var o = new object[len];
            for (int i = 0; i < len; i++)
            {
                int ia = i * sa, ib = i * sb;
                if (a.IsStr(ia) || b.IsStr(ib))
                {
                    if (op != '+') throw new InvalidOperationException("HTuple: arithmetic on a string");
                    o[i] = a.Sv(ia) + b.Sv(ib);
                }
                else o[i] = Arith(FromObjects(new[] { a.O(ia) }), FromObjects(new[] { b.O(ib) }), op).O(0);
            }
            return FromObjects(o);
        }
        public static HTuple operator +(HTuple a, HTuple b) => Arith(a, b, '+');
        public static HTuple operator -(HTuple a, HTuple b) => Arith(a, b, '-');
        public static HTuple operator *(HTuple a, HTuple b) => Arith(a, b, '*');
        public static HTuple operator /(HTuple a, HTuple b) => Arith(a, b, '/');
        public static HTuple operator -(HTuple a) => Map(a, x => -x, true);

        private static HTuple Map(HTuple a, Func<double, double> f, bool keepInt)
        {
            var o = new object[a.n];
            for (int i = 0; i < a.n; i++)
            {
                if (!a.IsNum(i)) throw new InvalidOperationException("HTuple: number expected");
                o[i] = keepInt && a.IsInt(i) ? (object)(long)f(a.L(i)) : f(a.Dv(i));
            }
            return FromObjects(o);
        }

        // ---- comparison -----------------------------------------------------------------------
        internal static int CompareElem(HTuple a, int i, HTuple b, int j)
        {
            bool sa = a.IsStr(i), sb = b.IsStr(j);
            if (sa && sb) return string.CompareOrdinal(a.Sv(i), b.Sv(j));
            if (sa != sb) return sa ? 1 : -1;
            if (a.IsInt(i) && b.IsInt(j)) return a.L(i).CompareTo(b.L(j));
            return a.Dv(i).CompareTo(b.Dv(j));
        }
        internal static int CompareTuples(HTuple a, HTuple b)
        {
            int k = Math.Min(a.n, b.n);
            for (int i = 0; i < k; i++) { int c = CompareElem(a, i, b, i); if (c != 0) return c; }
            return a.n.CompareTo(b.n);
        }
        private static bool EqualElem(HTuple a, int i, HTuple b, int j)
        {
            if (a.IsStr(i) != b.IsStr(j)) return false;
            return CompareElem(a, i, b, j) == 0;
        }

        public HTuple TupleGreater(HTuple t) => CompareTuples(this, t) > 0 ? 1 : 0;
        public HTuple TupleLess(HTuple t) => CompareTuples(this, t) < 0 ? 1 : 0;
        public HTuple TupleEqual(HTuple t)
        {
            if (n != t.n) return 0;
            for (int i = 0; i < n; i++) if (!EqualElem(this, i, t, i)) return 0;
            return 1;
        }

        // ---- tuple methods --------------------------------------------------------------------
        public HTuple TupleLength() => n;
        public HTuple TupleSelect(HTuple index)
        {
            var o = new object[index.n];
            for (int k = 0; k < index.n; k++)
            {
                long i = index.L(k);
                if (i < 0 || i >= n) throw new IndexOutOfRangeException("TupleSelect: index " + i + " of " + n);
                o[k] = O((int)i);
            }
            return FromObjects(o);
        }
        public HTuple TupleSelectRange(HTuple left, HTuple right)
        {
            int a = (int)left.L(0), b = (int)right.L(0);
            if (a < 0 || b >= n || b < a - 1) throw new IndexOutOfRangeException("TupleSelectRange: " + a + ".." + b + " of " + n);
            return Slice(a, b - a + 1);
        }
        internal HTuple Slice(int start, int count)
        {
            if (l != null) { var r = new long[count]; Array.Copy(l, start, r, 0, count); return FromLongs(r); }
            if (d != null) { var r = new double[count]; Array.Copy(d, start, r, 0, count); return FromDoubles(r); }
            if (s != null) { var r = new string[count]; Array.Copy(s, start, r, 0, count); return FromStrings(r); }
            var o = new object[count]; Array.Copy(m, start, o, 0, count); return FromObjects(o);
        }
        public HTuple TupleConcat(HTuple t)
        {
            if (n == 0) return new HTuple(t);
            if (t.n == 0) return new HTuple(this);
            if (l != null && t.l != null) { var r = new long[n + t.n]; Array.Copy(l, r, n); Array.Copy(t.l, 0, r, n, t.n); return FromLongs(r); }
            if (d != null && t.d != null) { var r = new double[n + t.n]; Array.Copy(d, r, n); Array.Copy(t.d, 0, r, n, t.n); return FromDoubles(r); }
            var o = new List<object>(ToObjects()); o.AddRange(t.ToObjects());
            return FromObjects(o);
        }
        public HTuple TupleRad() => Map(this, x => x * Math.PI / 180.0, false);
        internal HTuple TupleDeg() => Map(this, x => x * 180.0 / Math.PI, false);
        public HTuple TupleMax()
        {
            if (n == 0) throw new InvalidOperationException("TupleMax: empty tuple");
            int best = 0; for (int i = 1; i < n; i++) if (CompareElem(this, i, this, best) > 0) best = i;
            return FromObjects(new[] { O(best) });
        }
        public HTuple TupleMin()
        {
            if (n == 0) throw new InvalidOperationException("TupleMin: empty tuple");
            int best = 0; for (int i = 1; i < n; i++) if (CompareElem(this, i, this, best) < 0) best = i;
            return FromObjects(new[] { O(best) });
        }
        internal static HTuple Pairwise(HTuple a, HTuple b, Func<HTuple, int, HTuple, int, object> f)
        {
            if (a.n == 0 || b.n == 0) return new HTuple();
            if (a.n != b.n && a.n != 1 && b.n != 1) throw new InvalidOperationException("HTuple: tuples of different length");
            int len = Math.Max(a.n, b.n);
            var o = new object[len];
            for (int i = 0; i < len; i++) o[i] = f(a, a.n == 1 ? 0 : i, b, b.n == 1 ? 0 : i);
            return FromObjects(o);
        }
        private static object Num(HTuple a, int i, HTuple b, int j, HTuple pick, int k)
            => a.IsInt(i) && b.IsInt(j) ? (object)pick.L(k) : pick.Dv(k);
        public HTuple TupleMax2(HTuple t) => Pairwise(this, t, (a, i, b, j) => CompareElem(a, i, b, j) >= 0 ? Num(a, i, b, j, a, i) : Num(a, i, b, j, b, j));
        public HTuple TupleMin2(HTuple t) => Pairwise(this, t, (a, i, b, j) => CompareElem(a, i, b, j) <= 0 ? Num(a, i, b, j, a, i) : Num(a, i, b, j, b, j));
        public HTuple TupleMean()
        {
            if (n == 0) throw new InvalidOperationException("TupleMean: empty tuple");
            double sum = 0; for (int i = 0; i < n; i++) sum += Dv(i);
            return sum / n;
        }
        public HTuple TupleAnd(HTuple t) => Pairwise(this, t, (a, i, b, j) => (object)(a.Dv(i) != 0 && b.Dv(j) != 0 ? 1L : 0L));
        public HTuple TupleOr(HTuple t) => Pairwise(this, t, (a, i, b, j) => (object)(a.Dv(i) != 0 || b.Dv(j) != 0 ? 1L : 0L));
        public HTuple TupleAbs() => Map(this, Math.Abs, true);
        public HTuple TupleFabs() => Map(this, Math.Abs, false);
        public HTuple TupleMult(HTuple t) => this * t;
        public HTuple TupleAdd(HTuple t) => this + t;
        public HTuple TupleSqrt() => Map(this, Math.Sqrt, false);
        public HTuple TupleAtan() => Map(this, Math.Atan, false);
        public HTuple TupleSubstr(HTuple p1, HTuple p2)
        {
            var r = new string[n];
            for (int i = 0; i < n; i++)
            {
                string str = Sv(i);
                int a = Math.Max(0, (int)p1.L(0)), b = Math.Min(str.Length - 1, (int)p2.L(0));
                r[i] = b >= a ? str.Substring(a, b - a + 1) : "";
            }
            return FromStrings(r);
        }
        public HTuple TupleSplit(HTuple separator)
        {
            var r = new List<string>();
            char[] sep = separator.Sv(0).ToCharArray();
            for (int i = 0; i < n; i++) r.AddRange(Sv(i).Split(sep, StringSplitOptions.RemoveEmptyEntries));
            return FromStrings(r.ToArray());
        }
        public HTuple TupleStrlen()
        {
            var r = new long[n]; for (int i = 0; i < n; i++) r[i] = Sv(i).Length; return FromLongs(r);
        }
        public HTuple TupleCumul()
        {
            var o = new object[n];
            bool allInt = true; long li = 0; double ds = 0;
            for (int i = 0; i < n; i++)
            {
                allInt &= IsInt(i);
                ds += Dv(i); if (allInt) li += L(i);
                o[i] = allInt ? (object)li : ds;
            }
            return FromObjects(o);
        }

        public override string ToString()
        {
            var parts = new string[n];
            for (int i = 0; i < n; i++) parts[i] = IsStr(i) ? "\"" + Sv(i) + "\"" : Sv(i);
            return n == 1 ? parts[0] : "[" + string.Join(",", parts) + "]";
        }
    }
}

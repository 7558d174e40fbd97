// Stand-in for MVTec HALCON's HOperatorSet, written for this project (no HALCON registry is reachable here).
// Object tuples, control tuples, files and system, and geometry on control values. The regions,
// morphology and images operators are in the files beside this one.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace HalconDotNet
{
    public static partial class HOperatorSet
    {
        // ---- object tuples ----------------------------------------------------------------------
        public static void GenEmptyObj(out HObject emptyObject) { emptyObject = new HObject(); }

        public static void ConcatObj(HObject objects1, HObject objects2, out HObject objectsConcat)
        {
            var r = new object[objects1.Count + objects2.Count];
            objects1.Items.CopyTo(r, 0); objects2.Items.CopyTo(r, objects1.Count);
            objectsConcat = new HObject(r);
        }

        public static void CountObj(HObject objects, out HTuple number) { number = objects.Count; }

        public static void SelectObj(HObject objects, out HObject objectSelected, HTuple index)
        {
            var r = new object[index.n];
            for (int k = 0; k < index.n; k++)
            {
                long i = index.L(k);
                if (i < 1 || i > objects.Count) throw new ArgumentOutOfRangeException("SelectObj: index " + i + " of " + objects.Count);
                r[k] = objects.Items[i - 1];
            }
            objectSelected = new HObject(r);
        }

        // ---- control tuples ---------------------------------------------------------------------
        public static void TupleConcat(HTuple t1, HTuple t2, out HTuple concat) { concat = t1.TupleConcat(t2); }
        public static void TupleSelect(HTuple tuple, HTuple index, out HTuple selected) { selected = tuple.TupleSelect(index); }
        public static void TupleSelectRange(HTuple tuple, HTuple leftindex, HTuple rightindex, out HTuple selected)
        { selected = tuple.TupleSelectRange(leftindex, rightindex); }
        public static void TupleFirstN(HTuple tuple, HTuple index, out HTuple selected) { selected = tuple.TupleSelectRange(0, index); }
        public static void TupleLastN(HTuple tuple, HTuple index, out HTuple selected) { selected = tuple.TupleSelectRange(index, tuple.n - 1); }
        public static void TupleFind(HTuple tuple, HTuple toFind, out HTuple index)
        {
            if (tuple.n == 0 || toFind.n == 0) { index = new HTuple(); return; }
            var r = new List<long>();
            for (int i = 0; i + toFind.n <= tuple.n; i++)
            {
                int k = 0;
                while (k < toFind.n && tuple.Slice(i + k, 1).TupleEqual(toFind.Slice(k, 1)).I == 1) k++;
                if (k == toFind.n) r.Add(i);
            }
            if (r.Count == 0) r.Add(-1);
            index = HTuple.FromLongs(r.ToArray());
        }
        public static void TupleGenConst(HTuple length, HTuple constVal, out HTuple newtuple)
        {
            int n = (int)length.L(0);
            if (constVal.l != null) { var a = new long[n]; Array.Fill(a, constVal.l[0]); newtuple = HTuple.FromLongs(a); }
            else if (constVal.d != null) { var a = new double[n]; Array.Fill(a, constVal.d[0]); newtuple = HTuple.FromDoubles(a); }
            else { var a = new string[n]; Array.Fill(a, constVal.Sv(0)); newtuple = HTuple.FromStrings(a); }
        }
        public static void TupleGenSequence(HTuple start, HTuple end, HTuple step, out HTuple sequence)
        {
            if (start.IsInt(0) && end.IsInt(0) && step.IsInt(0))
            {
                var r = new List<long>();
                long st = step.L(0);
                for (long v = start.L(0); st > 0 ? v <= end.L(0) : v >= end.L(0); v += st) r.Add(v);
                sequence = HTuple.FromLongs(r.ToArray());
            }
            else
            {
                var r = new List<double>();
                double st = step.Dv(0);
                for (double v = start.Dv(0); st > 0 ? v <= end.Dv(0) : v >= end.Dv(0); v += st) r.Add(v);
                sequence = HTuple.FromDoubles(r.ToArray());
            }
        }
        private static HTuple ElemCompare(HTuple a, HTuple b, Func<int, bool> test)
            => HTuple.Pairwise(a, b, (x, i, y, j) => (object)(test(HTuple.CompareElem(x, i, y, j)) ? 1L : 0L));
        public static void TupleGreaterElem(HTuple t1, HTuple t2, out HTuple greater) { greater = ElemCompare(t1, t2, c => c > 0); }
        public static void TupleGreaterEqualElem(HTuple t1, HTuple t2, out HTuple greatereq) { greatereq = ElemCompare(t1, t2, c => c >= 0); }
        public static void TupleSum(HTuple tuple, out HTuple sum)
        {
            sum = tuple.n == 0 ? 0 : tuple.TupleCumul().Slice(tuple.n - 1, 1);
        }
        public static void TupleMax2(HTuple t1, HTuple t2, out HTuple max2) { max2 = t1.TupleMax2(t2); }
        public static void TupleDeg(HTuple rad, out HTuple deg) { deg = rad.TupleDeg(); }
        public static void TupleBand(HTuple t1, HTuple t2, out HTuple bAnd)
        {
            bAnd = HTuple.Pairwise(t1, t2, (a, i, b, j) =>
            {
                if (!a.IsInt(i) || !b.IsInt(j)) throw new InvalidOperationException("TupleBand: integers expected");
                return (object)(a.L(i) & b.L(j));
            });
        }
        public static void TupleStrlen(HTuple t1, out HTuple length) { length = t1.TupleStrlen(); }
        public static void TupleStrFirstN(HTuple str, HTuple position, out HTuple substring) { substring = str.TupleSubstr(0, position); }

        /// <summary>The expression tuple is [pattern, options...]; option "ignore_case" and "replace_all" are known.</summary>
        private static Regex MakeRegex(HTuple expression, out bool replaceAll)
        {
            var opts = RegexOptions.None; replaceAll = false;
            for (int i = 1; i < expression.n; i++)
            {
                string o = expression.Sv(i);
                if (o == "ignore_case") opts |= RegexOptions.IgnoreCase;
                else if (o == "replace_all") replaceAll = true;
            }
            return new Regex(expression.Sv(0), opts);
        }
        public static void TupleRegexpSelect(HTuple data, HTuple expression, out HTuple selection)
        {
            var re = MakeRegex(expression, out _);
            var r = new List<string>();
            for (int i = 0; i < data.n; i++) if (re.IsMatch(data.Sv(i))) r.Add(data.Sv(i));
            selection = HTuple.FromStrings(r.ToArray());
        }
        /// <summary>
        /// Options other than "ignore_case" and "replace_all" are skipped without effect in this
        /// stub. HALCON also accepts further regular-expression options, such as 'multiline'.
        /// </summary>
        public static void TupleRegexpReplace(HTuple data, HTuple expression, HTuple replace, out HTuple result)
        {
            var re = MakeRegex(expression, out bool all);
            var r = new string[data.n];
            string rep = replace.Sv(0).Replace("$", "$$");
            for (int i = 0; i < data.n; i++) r[i] = re.Replace(data.Sv(i), rep, all ? -1 : 1);
            result = HTuple.FromStrings(r);
        }

        // ---- files and system -------------------------------------------------------------------
        // The .tup format of this stand-in: one element per line, an integer as digits, a real with
        // a decimal point (or exponent), a string in double quotes.
        public static void ReadTuple(HTuple fileName, out HTuple tuple)
        {
            string path = fileName.Sv(0);
            if (!File.Exists(path)) throw new FileNotFoundException("ReadTuple: file not found: " + path, path);
            var o = new List<object>();
            foreach (string raw in File.ReadAllLines(path, Encoding.UTF8))
            {
                string line = raw.Trim();
                if (line.Length == 0) continue;
                if (line[0] == '"') o.Add(line.Substring(1, line.Length - 2).Replace("\\\"", "\"").Replace("\\\\", "\\"));
                else if (line.IndexOfAny(new[] { '.', 'e', 'E', 'N', 'I' }) >= 0) o.Add(double.Parse(line, CultureInfo.InvariantCulture));
                else o.Add(long.Parse(line, CultureInfo.InvariantCulture));
            }
            tuple = HTuple.FromObjects(o);
        }
        public static void WriteTuple(HTuple tuple, HTuple fileName)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < tuple.n; i++)
            {
                if (tuple.IsStr(i)) sb.Append('"').Append(tuple.Sv(i).Replace("\\", "\\\\").Replace("\"", "\\\"")).Append('"');
                else if (tuple.IsInt(i)) sb.Append(tuple.L(i).ToString(CultureInfo.InvariantCulture));
                else
                {
                    string v = tuple.Dv(i).ToString("R", CultureInfo.InvariantCulture);
                    sb.Append(v.IndexOfAny(new[] { '.', 'E', 'N', 'I' }) >= 0 ? v : v + ".0");
                }
                sb.Append('\n');
            }
            File.WriteAllText(fileName.Sv(0), sb.ToString(), new UTF8Encoding(false));
        }
        public static void FileExists(HTuple fileName, out HTuple fileExists)
        {
            string p = fileName.Sv(0);
            fileExists = File.Exists(p) || Directory.Exists(p) ? 1 : 0;
        }
        /// <summary>Options: "files", "directories", "recursive". Full paths, sorted.</summary>
        public static void ListFiles(HTuple directory, HTuple options, out HTuple files)
        {
            bool wantFiles = false, wantDirs = false, recursive = false;
            for (int i = 0; i < options.n; i++)
            {
                string o = options.Sv(i);
                if (o == "files") wantFiles = true;
                else if (o == "directories") wantDirs = true;
                else if (o == "recursive") recursive = true;
            }
            string dir = directory.Sv(0);
            if (!Directory.Exists(dir)) throw new DirectoryNotFoundException("ListFiles: directory not found: " + dir);
            var search = recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            var r = new List<string>();
            if (wantFiles) r.AddRange(Directory.GetFiles(dir, "*", search));
            // The options loop above reads only "files", "directories" and "recursive". Any other
            // option is skipped. HALCON's list_files also accepts options such as 'max_depth' and
            // 'follow_links', which have no effect here.
            if (wantDirs) foreach (string d in Directory.GetDirectories(dir, "*", search)) r.Add(d + "/");
            r.Sort(StringComparer.Ordinal);
            files = HTuple.FromStrings(r.ToArray());
        }
        public static void GetSystem(HTuple query, out HTuple information)
        {
            // Only "image_dir" and "operating_system" are answered, and every other query throws.
            // HALCON's get_system answers many more queries.
            switch (query.Sv(0))
            {
                case "image_dir": information = Environment.GetEnvironmentVariable("HALCONIMAGES") ?? ""; break;
                case "operating_system": information = OperatingSystem.IsWindows() ? "Windows NT" : Environment.OSVersion.Platform.ToString(); break;
                default: throw new ArgumentException("GetSystem: unknown query " + query.Sv(0));
            }
        }

        // ---- geometry on control values ----------------------------------------------------------
        private static HTuple Elementwise(Func<int, double> f, params HTuple[] args)
        {
            int len = 1;
            foreach (var a in args)
            {
                if (a.n == 0) return new HTuple();
                if (a.n != 1) { if (len != 1 && len != a.n) throw new InvalidOperationException("tuples of different length"); len = a.n; }
            }
            var r = new double[len];
            for (int i = 0; i < len; i++) r[i] = f(i);
            return HTuple.FromDoubles(r);
        }
        private static double At(HTuple t, int i) => t.Dv(t.n == 1 ? 0 : i);

        public static void AngleLx(HTuple row1, HTuple column1, HTuple row2, HTuple column2, out HTuple angle)
        {
            angle = Elementwise(i => Math.Atan2(-(At(row2, i) - At(row1, i)), At(column2, i) - At(column1, i)), row1, column1, row2, column2);
        }
        public static void DistancePp(HTuple row1, HTuple column1, HTuple row2, HTuple column2, out HTuple distance)
        {
            distance = Elementwise(i =>
            {
                double dr = At(row2, i) - At(row1, i), dc = At(column2, i) - At(column1, i);
                return Math.Sqrt(dr * dr + dc * dc);
            }, row1, column1, row2, column2);
        }
        public static void IntersectionLines(HTuple rowA1, HTuple columnA1, HTuple rowA2, HTuple columnA2, HTuple rowB1, HTuple columnB1, HTuple rowB2, HTuple columnB2, out HTuple row, out HTuple column, out HTuple isOverlapping)
        {
            double ar = rowA2.Dv(0) - rowA1.Dv(0), ac = columnA2.Dv(0) - columnA1.Dv(0);
            double br = rowB2.Dv(0) - rowB1.Dv(0), bc = columnB2.Dv(0) - columnB1.Dv(0);
            double den = ar * bc - ac * br;
            double wr = rowB1.Dv(0) - rowA1.Dv(0), wc = columnB1.Dv(0) - columnA1.Dv(0);
            if (Math.Abs(den) < 1e-12)
            {
                // Parallel lines: no intersection point; overlapping when B1 lies on line A.
                row = new HTuple(); column = new HTuple();
                isOverlapping = Math.Abs(wr * ac - wc * ar) < 1e-9 ? 1 : 0;
                return;
            }
            double t = (wr * bc - wc * br) / den;
            row = rowA1.Dv(0) + t * ar; column = columnA1.Dv(0) + t * ac; isOverlapping = 0;
        }
        /// <summary>Homography (row-major 3×3, x = row) mapping (px, py) to (qx, qy) by the normalised DLT.</summary>
        public static void VectorToProjHomMat2d(HTuple px, HTuple py, HTuple qx, HTuple qy, HTuple method, HTuple covXX1, HTuple covYY1, HTuple covXY1, HTuple covXX2, HTuple covYY2, HTuple covXY2, out HTuple homMat2D, out HTuple covariance)
        {
            // The method argument and all six covariance inputs are never read, so the result is
            // always a normalised DLT. The covariance output is 81 zeros. HALCON also offers the
            // 'dlt' and 'gold_standard' methods, and uses the point covariances with
            // 'gold_standard'.
            int n = px.n;
            if (n < 4 || py.n != n || qx.n != n || qy.n != n) throw new ArgumentException("VectorToProjHomMat2d: at least 4 point pairs needed");
            double[] P = Normalise(px, py, out double[] tp), Q = Normalise(qx, qy, out double[] tq);
            // Fix h22 = 1 and solve the 8×8 least-squares system A h = b (normal equations).
            var ata = new double[8, 8]; var atb = new double[8];
            for (int i = 0; i < n; i++)
            {
                double x = P[2 * i], y = P[2 * i + 1], u = Q[2 * i], v = Q[2 * i + 1];
                double[] r1 = { x, y, 1, 0, 0, 0, -u * x, -u * y }, r2 = { 0, 0, 0, x, y, 1, -v * x, -v * y };
                for (int a = 0; a < 8; a++)
                {
                    atb[a] += r1[a] * u + r2[a] * v;
                    for (int b = 0; b < 8; b++) ata[a, b] += r1[a] * r1[b] + r2[a] * r2[b];
                }
            }
            double[] h = Solve(ata, atb);
            double[] H = { h[0], h[1], h[2], h[3], h[4], h[5], h[6], h[7], 1 };
            // Undo the normalisations: H = Tq^-1 * Hn * Tp.
            double[] tqInv = { 1 / tq[0], 0, -tq[1] / tq[0], 0, 1 / tq[0], -tq[2] / tq[0], 0, 0, 1 };
            double[] tpM = { tp[0], 0, tp[1], 0, tp[0], tp[2], 0, 0, 1 };
            double[] res = Mul3(Mul3(tqInv, H), tpM);
            double s = res[8];
            for (int i = 0; i < 9; i++) res[i] /= s;
            homMat2D = HTuple.FromDoubles(res);
            covariance = HTuple.FromDoubles(new double[81]);
        }
        private static double[] Normalise(HTuple x, HTuple y, out double[] t)
        {
            int n = x.n; double mx = 0, my = 0;
            for (int i = 0; i < n; i++) { mx += x.Dv(i); my += y.Dv(i); }
            mx /= n; my /= n;
            double md = 0;
            for (int i = 0; i < n; i++) md += Math.Sqrt((x.Dv(i) - mx) * (x.Dv(i) - mx) + (y.Dv(i) - my) * (y.Dv(i) - my));
            md /= n;
            double sc = md > 0 ? Math.Sqrt(2) / md : 1;
            t = new[] { sc, -sc * mx, -sc * my };
            var r = new double[2 * n];
            for (int i = 0; i < n; i++) { r[2 * i] = sc * (x.Dv(i) - mx); r[2 * i + 1] = sc * (y.Dv(i) - my); }
            return r;
        }
        private static double[] Mul3(double[] a, double[] b)
        {
            var r = new double[9];
            for (int i = 0; i < 3; i++) for (int j = 0; j < 3; j++) for (int k = 0; k < 3; k++) r[3 * i + j] += a[3 * i + k] * b[3 * k + j];
            return r;
        }
        private static double[] Solve(double[,] a, double[] b)
        {
            int n = b.Length;
            for (int c = 0; c < n; c++)
            {
                int p = c;
                for (int r = c + 1; r < n; r++) if (Math.Abs(a[r, c]) > Math.Abs(a[p, c])) p = r;
                if (Math.Abs(a[p, c]) < 1e-15) throw new InvalidOperationException("VectorToProjHomMat2d: degenerate point configuration");
                for (int k = 0; k < n; k++) { double tmp = a[c, k]; a[c, k] = a[p, k]; a[p, k] = tmp; }
                { double tmp = b[c]; b[c] = b[p]; b[p] = tmp; }
                for (int r = c + 1; r < n; r++)
                {
                    double f = a[r, c] / a[c, c];
                    for (int k = c; k < n; k++) a[r, k] -= f * a[c, k];
                    b[r] -= f * b[c];
                }
            }
            var x = new double[n];
            for (int r = n - 1; r >= 0; r--)
            {
                double sum = b[r];
                for (int k = r + 1; k < n; k++) sum -= a[r, k] * x[k];
                x[r] = sum / a[r, r];
            }
            return x;
        }
    }
}

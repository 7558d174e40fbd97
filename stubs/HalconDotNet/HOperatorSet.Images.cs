// Stand-in for MVTec HALCON's HOperatorSet, written for this project (no HALCON registry is reachable here).
// Image operators: creation, channels, geometry, filters, arithmetic, image <-> region.
// Images are byte images (Image in HObject.cs). Filters read the whole pixel matrix, mirror it at the
// image border and compute the output inside the bounding box of the domain (0 elsewhere); the output
// keeps the input's domain. Overpaint and SetGrayval write into the caller's pixel arrays.
using System;
using System.Numerics;

namespace HalconDotNet
{
    public static partial class HOperatorSet
    {
        // ---- helpers -------------------------------------------------------------------------
        private static HObject MapImages(HObject o, Func<Image, Image> f)
        {
            var r = new object[o.Count];
            for (int i = 0; i < r.Length; i++) r[i] = f(o.ImageAt(i));
            return new HObject(r);
        }

        private static byte[][] MapChannels(Image im, Func<byte[], byte[]> f)
        {
            var ch = new byte[im.Ch.Length][];
            for (int c = 0; c < ch.Length; c++) ch[c] = f(im.Ch[c]);
            return ch;
        }

        private static byte Clip(double v) => v <= 0 ? (byte)0 : v >= 255 ? (byte)255 : (byte)(int)Math.Floor(v + 0.5);

        /// <summary>Index i mirrored into 0..n-1 (the border pixel is repeated: -1 -> 0, n -> n-1).</summary>
        private static int Mir(int i, int n)
        {
            if ((uint)i < (uint)n) return i;
            int p = 2 * n;
            i %= p; if (i < 0) i += p;
            return i < n ? i : p - 1 - i;
        }

        private static int Odd(HTuple t) { int m = Math.Max(1, (int)t.L(0)); return m | 1; }

        /// <summary>Bounding box of the domain clipped to the image; false when nothing is left.</summary>
        private static bool Box(Image im, out int r1, out int c1, out int r2, out int c2)
        {
            im.Domain.BoundingBox(out r1, out c1, out r2, out c2);
            r1 = Math.Max(r1, 0); c1 = Math.Max(c1, 0);
            r2 = Math.Min(r2, im.Height - 1); c2 = Math.Min(c2, im.Width - 1);
            return !im.Domain.IsEmpty && r1 <= r2 && c1 <= c2;
        }

        private static Image Crop(Image im, int r1, int c1, int r2, int c2)
        {
            r1 = Math.Max(r1, 0); c1 = Math.Max(c1, 0);
            r2 = Math.Min(r2, im.Height - 1); c2 = Math.Min(c2, im.Width - 1);
            int w = Math.Max(0, c2 - c1 + 1), h = Math.Max(0, r2 - r1 + 1);
            var ch = new byte[im.Ch.Length][];
            for (int c = 0; c < ch.Length; c++)
            {
                ch[c] = new byte[w * h];
                for (int r = 0; r < h; r++) Array.Copy(im.Ch[c], (r1 + r) * im.Width + c1, ch[c], r * w, w);
            }
            return new Image(w, h, ch, null);
        }

        /// <summary>Calls f(row, c1, c2) for every run of the region clipped to w x h.</summary>
        private static void ForRuns(Region reg, int w, int h, Action<int, int, int> f)
        {
            for (int i = reg.FirstRunAtOrAfter(0); i < reg.RunCount && reg.R[i] < h; i++)
            {
                int a = Math.Max(reg.C1[i], 0), b = Math.Min(reg.C2[i], w - 1);
                if (a <= b) f(reg.R[i], a, b);
            }
        }

        // ---- creation, channels ----------------------------------------------------------------
        public static void CopyImage(HObject image, out HObject dupImage)
        {
            dupImage = MapImages(image, im => new Image(im.Width, im.Height, MapChannels(im, a => (byte[])a.Clone()), im.Domain));
        }

        public static void GenImageConst(out HObject image, HTuple type, HTuple width, HTuple height)
        {
            // Only "byte" images can be created here. HALCON's gen_image_const also accepts other
            // pixel types, such as "int2" or "real", but this stub rejects them with
            // NotSupportedException.
            if (type.Sv(0) != "byte") throw new NotSupportedException("GenImageConst: type " + type.Sv(0));
            int w = (int)width.L(0), h = (int)height.L(0);
            image = new HObject(new Image(w, h, new[] { new byte[w * h] }, null));
        }

        public static void Rgb1ToGray(HObject rGBImage, out HObject grayImage)
        {
            grayImage = MapImages(rGBImage, im =>
            {
                if (im.Ch.Length == 1) return im;
                byte[] r = im.Ch[0], g = im.Ch[1], b = im.Ch[2], o = new byte[r.Length];
                for (int i = 0; i < o.Length; i++) o[i] = (byte)((299 * r[i] + 587 * g[i] + 114 * b[i] + 500) / 1000);
                return new Image(im.Width, im.Height, new[] { o }, im.Domain);
            });
        }

        public static void Decompose3(HObject multiChannelImage, out HObject image1, out HObject image2, out HObject image3)
        {
            image1 = MapImages(multiChannelImage, im => Channel(im, 0));
            image2 = MapImages(multiChannelImage, im => Channel(im, 1));
            image3 = MapImages(multiChannelImage, im => Channel(im, 2));
        }

        private static Image Channel(Image im, int c)
        {
            if (c >= im.Ch.Length) throw new InvalidOperationException("image has " + im.Ch.Length + " channel(s), channel " + (c + 1) + " requested");
            return new Image(im.Width, im.Height, new[] { im.Ch[c] }, im.Domain);
        }

        public static void Compose3(HObject image1, HObject image2, HObject image3, out HObject multiChannelImage)
        {
            var r = new object[image1.Count];
            for (int i = 0; i < r.Length; i++)
            {
                Image a = image1.ImageAt(i), b = image2.ImageAt(i), c = image3.ImageAt(i);
                r[i] = new Image(a.Width, a.Height, new[] { a.Ch[0], b.Ch[0], c.Ch[0] }, a.Domain);
            }
            multiChannelImage = new HObject(r);
        }

        public static void AccessChannel(HObject multiChannelImage, out HObject image, HTuple channel)
        {
            int c = (int)channel.L(0) - 1;
            image = MapImages(multiChannelImage, im => Channel(im, c));
        }

        public static void TransFromRgb(HObject imageRed, HObject imageGreen, HObject imageBlue, out HObject imageResult1, out HObject imageResult2, out HObject imageResult3, HTuple colorSpace)
        {
            // Only the "hsv" colour space is handled. HALCON's trans_from_rgb also converts into
            // many other colour spaces, such as "hsi", "yiq" or "cielab", but this stub throws
            // NotSupportedException for all of them.
            if (colorSpace.Sv(0) != "hsv") throw new NotSupportedException("TransFromRgb: " + colorSpace.Sv(0));
            var inv = new float[256];
            for (int i = 1; i < 256; i++) inv[i] = 255f / i;
            var o1 = new object[imageRed.Count]; var o2 = new object[o1.Length]; var o3 = new object[o1.Length];
            for (int k = 0; k < o1.Length; k++)
            {
                Image ri = imageRed.ImageAt(k);
                byte[] r = ri.Ch[0], g = imageGreen.ImageAt(k).Ch[0], b = imageBlue.ImageAt(k).Ch[0];
                byte[] h = new byte[r.Length], s = new byte[r.Length], v = new byte[r.Length];
                for (int i = 0; i < r.Length; i++)
                {
                    int R = r[i], G = g[i], B = b[i];
                    int max = Math.Max(R, Math.Max(G, B)), min = Math.Min(R, Math.Min(G, B)), d = max - min;
                    v[i] = (byte)max;
                    if (d == 0) continue;
                    s[i] = (byte)(d * inv[max] + 0.5f);
                    int h6 = max == R ? G - B : max == G ? 2 * d + B - R : 4 * d + R - G;
                    if (h6 < 0) h6 += 6 * d;
                    int hv = (int)(h6 * inv[d] / 6 + 0.5f);
                    h[i] = (byte)(hv > 255 ? 0 : hv);
                }
                o1[k] = new Image(ri.Width, ri.Height, new[] { h }, ri.Domain);
                o2[k] = new Image(ri.Width, ri.Height, new[] { s }, ri.Domain);
                o3[k] = new Image(ri.Width, ri.Height, new[] { v }, ri.Domain);
            }
            imageResult1 = new HObject(o1); imageResult2 = new HObject(o2); imageResult3 = new HObject(o3);
        }

        public static void GetImageSize(HObject image, out HTuple width, out HTuple height)
        {
            var w = new long[image.Count]; var h = new long[w.Length];
            for (int i = 0; i < w.Length; i++) { w[i] = image.ImageAt(i).Width; h[i] = image.ImageAt(i).Height; }
            width = HTuple.FromLongs(w); height = HTuple.FromLongs(h);
        }

        // ---- geometry ----------------------------------------------------------------------------
        public static void CropPart(HObject image, out HObject imagePart, HTuple row, HTuple column, HTuple width, HTuple height)
        {
            int r = (int)row.L(0), c = (int)column.L(0), w = (int)width.L(0), h = (int)height.L(0);
            imagePart = MapImages(image, im => Crop(im, r, c, r + h - 1, c + w - 1));
        }

        public static void CropRectangle1(HObject image, out HObject imagePart, HTuple row1, HTuple column1, HTuple row2, HTuple column2)
        {
            int n = Math.Max(image.Count, row1.Length);
            if (image.Count == 0 || row1.Length == 0) n = 0;
            var r = new object[n];
            for (int i = 0; i < n; i++)
            {
                int j = Math.Min(i, row1.Length - 1);
                r[i] = Crop(image.ImageAt(Math.Min(i, image.Count - 1)), (int)row1.L(j), (int)column1.L(j), (int)row2.L(j), (int)column2.L(j));
            }
            imagePart = new HObject(r);
        }

        public static void CropDomain(HObject image, out HObject imagePart)
        {
            imagePart = MapImages(image, im =>
            {
                im.Domain.BoundingBox(out int r1, out int c1, out int r2, out int c2);
                return Crop(im, r1, c1, r2, c2);
            });
        }

        public static void ReduceDomain(HObject image, HObject region, out HObject imageReduced)
        {
            Region reg = UniteAll(region);
            imageReduced = MapImages(image, im => im.WithDomain(Region.Intersect(im.Domain, reg)));
        }

        public static void ZoomImageFactor(HObject image, out HObject imageZoomed, HTuple scaleWidth, HTuple scaleHeight, HTuple interpolation)
        {
            double sw = scaleWidth.Dv(0), sh = scaleHeight.Dv(0);
            // The interpolation argument is never read, so every call goes through the
            // block-averaging or pixel-replicating scheme in Zoom. HALCON's zoom_image_factor
            // picks its interpolation method from this argument.
            imageZoomed = MapImages(image, im => Zoom(im, sw, sh));
        }

        /// <summary>"constant" zoom: shrinking by an integer factor averages the blocks, enlarging
        /// by an integer factor replicates the pixels. The domain is zoomed the same way.</summary>
        private static Image Zoom(Image im, double sw, double sh)
        {
            int W = im.Width, H = im.Height;
            int w = Math.Max(1, (int)Math.Round(W * sw)), h = Math.Max(1, (int)Math.Round(H * sh));
            bool shrink = sw < 1;
            int fx = shrink ? (int)Math.Round(1 / sw) : (int)Math.Round(sw), fy = shrink ? (int)Math.Round(1 / sh) : (int)Math.Round(sh);
            // Only factors of k or 1/k for a whole k pass this check, and both axes must shrink or
            // both must grow. HALCON's zoom_image_factor accepts any positive factors. Here 0.75
            // rounds to fx = 1, and |1/1 - 0.75| = 0.25 exceeds 1e-9, so it throws
            // NotSupportedException.
            if (Math.Abs(shrink ? 1.0 / fx - sw : fx - sw) > 1e-9 || Math.Abs(shrink ? 1.0 / fy - sh : fy - sh) > 1e-9 || (sh < 1) != shrink)
                throw new NotSupportedException("ZoomImageFactor: scale " + sw + ", " + sh);
            var ch = MapChannels(im, src =>
            {
                var o = new byte[w * h];
                if (shrink)
                {
                    var sum = new int[w];
                    for (int r = 0; r < h; r++)
                    {
                        Array.Clear(sum, 0, w);
                        int y1 = Math.Min(H, r * fy + fy), ny = y1 - r * fy;
                        for (int y = r * fy; y < y1; y++)
                        {
                            int off = y * W;
                            for (int c = 0; c < w; c++)
                            {
                                int x0 = c * fx, x1 = Math.Min(W, x0 + fx), acc = 0;
                                for (int x = x0; x < x1; x++) acc += src[off + x];
                                sum[c] += acc;
                            }
                        }
                        for (int c = 0; c < w; c++)
                        {
                            int cnt = ny * (Math.Min(W, c * fx + fx) - c * fx);
                            if (cnt > 0) o[r * w + c] = (byte)((sum[c] + cnt / 2) / cnt);
                        }
                    }
                }
                else
                    for (int r = 0; r < h; r++)
                    {
                        int off = Math.Min(r / fy, H - 1) * W;
                        for (int c = 0; c < w; c++) o[r * w + c] = src[off + Math.Min(c / fx, W - 1)];
                    }
                return o;
            });
            var b = new Region.Builder();
            Region d = im.Domain;
            for (int i = 0; i < d.RunCount; i++)
                if (shrink) b.Add(d.R[i] / fy, d.C1[i] / fx, d.C2[i] / fx);
                else for (int k = 0; k < fy; k++) b.Add(d.R[i] * fy + k, d.C1[i] * fx, d.C2[i] * fx + fx - 1);
            return new Image(w, h, ch, b.ToRegion().Clip(0, 0, h - 1, w - 1));
        }

        // ---- grey morphology ---------------------------------------------------------------------
        public static void GrayOpeningRect(HObject image, out HObject imageOpening, HTuple maskHeight, HTuple maskWidth)
        {
            int hh = Odd(maskHeight) / 2, hw = Odd(maskWidth) / 2;
            imageOpening = MapImages(image, im => MinMaxChain(im, new[] { -hh, hh, -hw, hw, 0 }, new[] { -hh, hh, -hw, hw, 1 }));
        }
        public static void GrayClosingRect(HObject image, out HObject imageClosing, HTuple maskHeight, HTuple maskWidth)
        {
            int hh = Odd(maskHeight) / 2, hw = Odd(maskWidth) / 2;
            imageClosing = MapImages(image, im => MinMaxChain(im, new[] { -hh, hh, -hw, hw, 1 }, new[] { -hh, hh, -hw, hw, 0 }));
        }
        public static void GrayDilationRect(HObject image, out HObject imageMax, HTuple maskHeight, HTuple maskWidth)
        {
            int hh = Odd(maskHeight) / 2, hw = Odd(maskWidth) / 2;
            imageMax = MapImages(image, im => MinMaxChain(im, new[] { -hh, hh, -hw, hw, 1 }));
        }
        public static void GrayErosionRect(HObject image, out HObject imageMin, HTuple maskHeight, HTuple maskWidth)
        {
            int hh = Odd(maskHeight) / 2, hw = Odd(maskWidth) / 2;
            imageMin = MapImages(image, im => MinMaxChain(im, new[] { -hh, hh, -hw, hw, 0 }));
        }

        /// <summary>Closing with a flat structuring element covering the SE image's domain box:
        /// dilation max f(x - y), then erosion min g(x + y), y relative to the SE's centre.</summary>
        public static void GrayClosing(HObject image, HObject sE, out HObject imageClosing)
        {
            // Only the bounding box of the SE image's domain is used; its grey values and the
            // domain's shape inside that box are ignored. HALCON's gray_closing takes the
            // structuring element's grey values into account, so results differ for non-flat or
            // non-rectangular elements.
            sE.ImageAt(0).Domain.BoundingBox(out int sr1, out int sc1, out int sr2, out int sc2);
            int sh = sr2 - sr1 + 1, sw = sc2 - sc1 + 1, ch = (sh - 1) / 2, cw = (sw - 1) / 2;
            imageClosing = MapImages(image, im => MinMaxChain(im,
                new[] { -(sh - 1 - ch), ch, -(sw - 1 - cw), cw, 1 }, new[] { -ch, sh - 1 - ch, -cw, sw - 1 - cw, 0 }));
        }

        /// <summary>Applies rectangular min (op 0) / max (op 1) filters in sequence. Each step is
        /// {rowLo, rowHi, colLo, colHi, op}: out(r,c) = min/max of in over rows r+rowLo..r+rowHi,
        /// columns c+colLo..c+colHi. Earlier steps are computed on the domain box grown by the
        /// reach of the later ones, so the final box is exact.</summary>
        private static Image MinMaxChain(Image im, params int[][] steps)
        {
            if (!Box(im, out int r1, out int c1, out int r2, out int c2))
                return new Image(im.Width, im.Height, MapChannels(im, a => new byte[a.Length]), im.Domain);
            var ch = MapChannels(im, src =>
            {
                byte[] cur = src;
                for (int s = 0; s < steps.Length; s++)
                {
                    int gr1 = r1, gc1 = c1, gr2 = r2, gc2 = c2;
                    for (int t = s + 1; t < steps.Length; t++)
                    { gr1 += steps[t][0]; gr2 += steps[t][1]; gc1 += steps[t][2]; gc2 += steps[t][3]; }
                    gr1 = Math.Max(gr1, 0); gc1 = Math.Max(gc1, 0);
                    gr2 = Math.Min(gr2, im.Height - 1); gc2 = Math.Min(gc2, im.Width - 1);
                    var dst = new byte[src.Length];
                    RectMinMax(cur, dst, im.Width, im.Height, gr1, gc1, gr2, gc2, steps[s][0], steps[s][1], steps[s][2], steps[s][3], steps[s][4] == 1);
                    cur = dst;
                }
                return cur;
            });
            return new Image(im.Width, im.Height, ch, im.Domain);
        }

        /// <summary>Separable min/max over a rectangle, written into dst inside rows r1..r2, columns
        /// c1..c2; reads src mirrored at the image border. Rows: windows of k columns by doubling
        /// (log k vector passes per row); columns: van Herk/Gil-Werman on whole rows.</summary>
        private static void RectMinMax(byte[] src, byte[] dst, int W, int H, int r1, int c1, int r2, int c2,
            int rlo, int rhi, int clo, int chi, bool max)
        {
            int n = c2 - c1 + 1, m = r2 - r1 + 1, kc = chi - clo + 1, kr = rhi - rlo + 1, E = m + kr - 1;
            var t = new byte[E * n];
            int L = n + kc - 1, a0 = c1 + clo;
            var a = new byte[L];
            for (int e = 0; e < E; e++)
            {
                int off = Mir(r1 + rlo + e, H) * W, to = e * n;
                if (kc == 1) { Array.Copy(src, off + c1, t, to, n); continue; }
                int in1 = Math.Max(0, -a0), in2 = Math.Min(L, W - a0);
                if (in1 < in2) Array.Copy(src, off + a0 + in1, a, in1, in2 - in1);
                for (int j = 0; j < in1; j++) a[j] = src[off + Mir(a0 + j, W)];
                for (int j = Math.Max(in2, 0); j < L; j++) a[j] = src[off + Mir(a0 + j, W)];
                int p = 1, len = L;
                for (; 2 * p <= kc; p *= 2)
                {
                    len -= p;
                    Combine(new ReadOnlySpan<byte>(a, 0, len), new ReadOnlySpan<byte>(a, p, len), new Span<byte>(a, 0, len), max);
                }
                Combine(new ReadOnlySpan<byte>(a, 0, n), new ReadOnlySpan<byte>(a, kc - p, n), new Span<byte>(t, to, n), max);
            }
            if (kr == 1)
            {
                for (int i = 0; i < m; i++) Array.Copy(t, i * n, dst, (r1 + i) * W + c1, n);
                return;
            }
            // Vertical pass on whole rows: gv = prefix within blocks of kr rows, t turns into the suffix.
            var gv = new byte[E * n];
            for (int e = 0; e < E; e++)
            {
                var row = new Span<byte>(t, e * n, n);
                if (e % kr == 0) row.CopyTo(new Span<byte>(gv, e * n, n));
                else Combine(new Span<byte>(gv, (e - 1) * n, n), row, new Span<byte>(gv, e * n, n), max);
            }
            for (int e = E - 2; e >= 0; e--)
                if ((e + 1) % kr != 0) Combine(new Span<byte>(t, (e + 1) * n, n), new Span<byte>(t, e * n, n), new Span<byte>(t, e * n, n), max);
            for (int i = 0; i < m; i++)
                Combine(new Span<byte>(t, i * n, n), new Span<byte>(gv, (i + kr - 1) * n, n), new Span<byte>(dst, (r1 + i) * W + c1, n), max);
        }

        /// <summary>o = min/max(a, b) elementwise, vectorised.</summary>
        private static void Combine(ReadOnlySpan<byte> a, ReadOnlySpan<byte> b, Span<byte> o, bool max)
        {
            int i = 0, vn = Vector<byte>.Count;
            for (; i <= a.Length - vn; i += vn)
            {
                var va = new Vector<byte>(a.Slice(i)); var vb = new Vector<byte>(b.Slice(i));
                (max ? Vector.Max(va, vb) : Vector.Min(va, vb)).CopyTo(o.Slice(i));
            }
            for (; i < a.Length; i++) o[i] = max ? Math.Max(a[i], b[i]) : Math.Min(a[i], b[i]);
        }

        // ---- linear filters ----------------------------------------------------------------------
        /// <summary>Box mean (even sizes raised to the next odd size), mirrored border, running sums.</summary>
        public static void MeanImage(HObject image, out HObject imageMean, HTuple maskWidth, HTuple maskHeight)
        {
            int hw = Odd(maskWidth) / 2, hh = Odd(maskHeight) / 2;
            imageMean = MapImages(image, im =>
            {
                int W = im.Width, H = im.Height;
                bool any = Box(im, out int r1, out int c1, out int r2, out int c2);
                return new Image(W, H, MapChannels(im, src =>
                {
                    var o = new byte[src.Length];
                    if (!any) return o;
                    int n = c2 - c1 + 1, L = n + 2 * hw, area = (2 * hw + 1) * (2 * hh + 1);
                    var colIdx = new int[L]; var cs = new int[L];
                    for (int j = 0; j < L; j++) colIdx[j] = Mir(c1 - hw + j, W);
                    for (int y = r1 - hh; y <= r1 + hh; y++)
                    { int off = Mir(y, H) * W; for (int j = 0; j < L; j++) cs[j] += src[off + colIdx[j]]; }
                    for (int r = r1; r <= r2; r++)
                    {
                        int s = 0, to = r * W + c1;
                        for (int j = 0; j < 2 * hw + 1; j++) s += cs[j];
                        for (int i = 0; i < n; i++)
                        {
                            o[to + i] = (byte)((s + area / 2) / area);
                            if (i + 1 < n) s += cs[i + 2 * hw + 1] - cs[i];
                        }
                        if (r == r2) break;
                        int sub = Mir(r - hh, H) * W, add = Mir(r + hh + 1, H) * W;
                        for (int j = 0; j < L; j++) cs[j] += src[add + colIdx[j]] - src[sub + colIdx[j]];
                    }
                    return o;
                }), im.Domain);
            });
        }

        /// <summary>Binomial filter (coefficients of (1+x)^(size-1)), mirrored border.</summary>
        public static void BinomialFilter(HObject image, out HObject imageBinomial, HTuple maskWidth, HTuple maskHeight)
        {
            int[] wx = Binomial(Odd(maskWidth)), wy = Binomial(Odd(maskHeight));
            int hw = wx.Length / 2, hh = wy.Length / 2, norm = 0;
            foreach (int a in wx) foreach (int b in wy) norm += a * b;
            imageBinomial = MapImages(image, im =>
            {
                int W = im.Width, H = im.Height;
                bool any = Box(im, out int r1, out int c1, out int r2, out int c2);
                return new Image(W, H, MapChannels(im, src =>
                {
                    var o = new byte[src.Length];
                    if (!any) return o;
                    int n = c2 - c1 + 1, L = n + 2 * hw;
                    var colIdx = new int[L]; var t = new int[L];
                    for (int j = 0; j < L; j++) colIdx[j] = Mir(c1 - hw + j, W);
                    for (int r = r1; r <= r2; r++)
                    {
                        Array.Clear(t, 0, L);
                        for (int k = 0; k < wy.Length; k++)
                        {
                            int off = Mir(r - hh + k, H) * W, wk = wy[k];
                            for (int j = 0; j < L; j++) t[j] += wk * src[off + colIdx[j]];
                        }
                        for (int i = 0; i < n; i++)
                        {
                            int s = 0; for (int k = 0; k < wx.Length; k++) s += wx[k] * t[i + k];
                            o[r * W + c1 + i] = (byte)((s + norm / 2) / norm);
                        }
                    }
                    return o;
                }), im.Domain);
            });
        }

        private static int[] Binomial(int size)
        {
            var w = new int[size]; w[0] = 1;
            for (int k = 1; k < size; k++) w[k] = w[k - 1] * (size - k) / k;
            return w;
        }

        /// <summary>"sum_abs", 3: (|A|+|B|)/4 with the 3x3 Sobel masks, mirrored border.</summary>
        public static void SobelAmp(HObject image, out HObject edgeAmplitude, HTuple filterType, HTuple size)
        {
            // Only filter type "sum_abs" with size 3 is implemented. HALCON's sobel_amp also
            // offers types such as "sum_sqrt", "x" and "y" and larger odd mask sizes, but this
            // stub throws NotSupportedException for them.
            if (filterType.Sv(0) != "sum_abs" || size.L(0) != 3) throw new NotSupportedException("SobelAmp: " + filterType.Sv(0) + ", " + size.L(0));
            edgeAmplitude = MapImages(image, im =>
            {
                int W = im.Width, H = im.Height;
                bool any = Box(im, out int r1, out int c1, out int r2, out int c2);
                return new Image(W, H, MapChannels(im, src =>
                {
                    var o = new byte[src.Length];
                    if (!any) return o;
                    int n = c2 - c1 + 1;
                    var ci = new int[n + 2];
                    for (int j = 0; j < ci.Length; j++) ci[j] = Mir(c1 - 1 + j, W);
                    byte[] u = new byte[n + 2], v = new byte[n + 2], d = new byte[n + 2];
                    for (int r = r1; r <= r2; r++)
                    {
                        int up = Mir(r - 1, H) * W, mid = r * W, dn = Mir(r + 1, H) * W;
                        Array.Copy(src, up + c1, u, 1, n); Array.Copy(src, mid + c1, v, 1, n); Array.Copy(src, dn + c1, d, 1, n);
                        foreach (int j in new[] { 0, n + 1 }) { u[j] = src[up + ci[j]]; v[j] = src[mid + ci[j]]; d[j] = src[dn + ci[j]]; }
                        for (int i = 0; i < n; i++)
                        {
                            int a = u[i] + 2 * u[i + 1] + u[i + 2] - d[i] - 2 * d[i + 1] - d[i + 2];
                            int b = u[i] + 2 * v[i] + d[i] - u[i + 2] - 2 * v[i + 2] - d[i + 2];
                            int g = ((a < 0 ? -a : a) + (b < 0 ? -b : b) + 2) >> 2;
                            o[mid + c1 + i] = (byte)(g > 255 ? 255 : g);
                        }
                    }
                    return o;
                }), im.Domain);
            });
        }

        // ---- arithmetic ----------------------------------------------------------------------------
        /// <summary>Pixelwise g = lut[g1 * 256 + g2] over the intersection of both domains; the output
        /// has the size of image1 and that intersection as its domain.</summary>
        private static HObject TwoImages(HObject image1, HObject image2, byte[] lut)
        {
            var r = new object[image1.Count];
            for (int k = 0; k < r.Length; k++)
            {
                Image a = image1.ImageAt(k), b = image2.ImageAt(Math.Min(k, image2.Count - 1));
                Region dom = Region.Intersect(a.Domain, b.Domain);
                var ch = new byte[a.Ch.Length][];
                for (int c = 0; c < ch.Length; c++)
                {
                    byte[] x = a.Ch[c], y = b.Ch[Math.Min(c, b.Ch.Length - 1)], o = new byte[x.Length];
                    ForRuns(dom, Math.Min(a.Width, b.Width), Math.Min(a.Height, b.Height), (row, c1, c2) =>
                    {
                        int oa = row * a.Width, ob = row * b.Width;
                        for (int col = c1; col <= c2; col++) o[oa + col] = lut[(x[oa + col] << 8) | y[ob + col]];
                    });
                    ch[c] = o;
                }
                r[k] = new Image(a.Width, a.Height, ch, dom);
            }
            return new HObject(r);
        }

        private static byte[] Lut2(Func<int, int, double> f)
        {
            var lut = new byte[65536];
            for (int x = 0; x < 256; x++) for (int y = 0; y < 256; y++) lut[(x << 8) | y] = Clip(f(x, y));
            return lut;
        }

        public static void SubImage(HObject imageMinuend, HObject imageSubtrahend, out HObject imageSub, HTuple mult, HTuple add)
        {
            double m = mult.Dv(0), a = add.Dv(0);
            imageSub = TwoImages(imageMinuend, imageSubtrahend, Lut2((x, y) => (x - y) * m + a));
        }

        public static void DivImage(HObject image1, HObject image2, out HObject imageResult, HTuple mult, HTuple add)
        {
            double m = mult.Dv(0), a = add.Dv(0);
            imageResult = TwoImages(image1, image2, Lut2((x, y) => y == 0 ? 0 : (double)x / y * m + a));
        }

        public static void MultImage(HObject image1, HObject image2, out HObject imageResult, HTuple mult, HTuple add)
        {
            double m = mult.Dv(0), a = add.Dv(0);
            imageResult = TwoImages(image1, image2, Lut2((x, y) => (double)x * y * m + a));
        }

        public static void ScaleImage(HObject image, out HObject imageScaled, HTuple mult, HTuple add)
        {
            double m = mult.Dv(0), a = add.Dv(0);
            var lut = new byte[256];
            for (int x = 0; x < 256; x++) lut[x] = Clip(x * m + a);
            imageScaled = MapImages(image, im => new Image(im.Width, im.Height, MapChannels(im, src =>
            {
                var o = new byte[src.Length];
                ForRuns(im.Domain, im.Width, im.Height, (row, c1, c2) =>
                {
                    int off = row * im.Width;
                    for (int col = c1; col <= c2; col++) o[off + col] = lut[src[off + col]];
                });
                return o;
            }), im.Domain));
        }

        // ---- image <-> region ------------------------------------------------------------------------
        /// <summary>Pixels of the domain with minGray &lt;= g &lt;= maxGray (first channel).</summary>
        public static void Threshold(HObject image, out HObject region, HTuple minGray, HTuple maxGray)
        {
            int lo = (int)Math.Ceiling(minGray.Dv(0)), hi = (int)Math.Floor(maxGray.Dv(0));
            var r = new object[image.Count];
            for (int k = 0; k < r.Length; k++)
            {
                Image im = image.ImageAt(k);
                byte[] src = im.Ch[0];
                var b = new Region.Builder();
                ForRuns(im.Domain, im.Width, im.Height, (row, c1, c2) =>
                {
                    int off = row * im.Width, start = -1;
                    for (int col = c1; col <= c2; col++)
                    {
                        int g = src[off + col];
                        if (g >= lo && g <= hi) { if (start < 0) start = col; }
                        else if (start >= 0) { b.Add(row, start, col - 1); start = -1; }
                    }
                    if (start >= 0) b.Add(row, start, c2);
                });
                r[k] = b.ToRegion();
            }
            region = new HObject(r);
        }

        /// <summary>Grey-value histogram (first channel) of a region clipped to the image.</summary>
        private static long[] Histogram(Region reg, Image im)
        {
            var hist = new long[256];
            byte[] src = im.Ch[0];
            ForRuns(reg, im.Width, im.Height, (row, c1, c2) =>
            {
                int off = row * im.Width;
                for (int col = c1; col <= c2; col++) hist[src[off + col]]++;
            });
            return hist;
        }

        public static void Intensity(HObject regions, HObject image, out HTuple mean, out HTuple deviation)
        {
            Image im = image.ImageAt(0);
            var mu = new double[regions.Count]; var sd = new double[mu.Length];
            for (int i = 0; i < mu.Length; i++)
            {
                long[] hist = Histogram(regions.RegionAt(i), im);
                double n = 0, s = 0, s2 = 0;
                for (int g = 0; g < 256; g++) { n += hist[g]; s += (double)g * hist[g]; s2 += (double)g * g * hist[g]; }
                if (n == 0) continue;
                mu[i] = s / n;
                sd[i] = Math.Sqrt(Math.Max(0, s2 / n - mu[i] * mu[i]));
            }
            mean = HTuple.FromDoubles(mu); deviation = HTuple.FromDoubles(sd);
        }

        /// <summary>Min and max after cutting percent % of the region's pixels from each end of its histogram.</summary>
        public static void MinMaxGray(HObject regions, HObject image, HTuple percent, out HTuple min, out HTuple max, out HTuple range)
        {
            Image im = image.ImageAt(0);
            double p = percent.Dv(0);
            var mn = new double[regions.Count]; var mx = new double[mn.Length]; var rg = new double[mn.Length];
            for (int i = 0; i < mn.Length; i++)
            {
                long[] hist = Histogram(regions.RegionAt(i), im);
                long n = 0; foreach (long h in hist) n += h;
                if (n == 0) continue;
                long cut = (long)(n * p / 100.0);
                int lo = 0, hi = 255; long acc = 0;
                for (lo = 0; lo < 255; lo++) { acc += hist[lo]; if (acc > cut) break; }
                acc = 0;
                for (hi = 255; hi > 0; hi--) { acc += hist[hi]; if (acc > cut) break; }
                if (hi < lo) hi = lo;
                mn[i] = lo; mx[i] = hi; rg[i] = hi - lo;
            }
            min = HTuple.FromDoubles(mn); max = HTuple.FromDoubles(mx); range = HTuple.FromDoubles(rg);
        }

        /// <summary>Writes grayval (one value, or one per channel) into the image's own arrays inside the region.</summary>
        public static void OverpaintRegion(HObject image, HObject region, HTuple grayval, HTuple type)
        {
            // Only the "fill" mode is implemented. HALCON's overpaint_region also has a "margin"
            // mode that paints just the region's border, but this stub throws
            // NotSupportedException for it.
            if (type.Sv(0) != "fill") throw new NotSupportedException("OverpaintRegion: type " + type.Sv(0));
            Region reg = UniteAll(region);
            for (int k = 0; k < image.Count; k++)
            {
                Image im = image.ImageAt(k);
                for (int c = 0; c < im.Ch.Length; c++)
                {
                    byte v = Clip(grayval.Dv(Math.Min(c, grayval.Length - 1)));
                    byte[] dst = im.Ch[c];
                    ForRuns(reg, im.Width, im.Height, (row, c1, c2) => Array.Fill(dst, v, row * im.Width + c1, c2 - c1 + 1));
                }
            }
        }

        /// <summary>Copies the source's grey values inside the source's domain into the destination's arrays.</summary>
        public static void OverpaintGray(HObject imageDestination, HObject imageSource)
        {
            Image src = imageSource.ImageAt(0);
            for (int k = 0; k < imageDestination.Count; k++)
            {
                Image dst = imageDestination.ImageAt(k);
                for (int c = 0; c < dst.Ch.Length; c++)
                {
                    byte[] s = src.Ch[Math.Min(c, src.Ch.Length - 1)], d = dst.Ch[c];
                    ForRuns(src.Domain, Math.Min(src.Width, dst.Width), Math.Min(src.Height, dst.Height),
                        (row, c1, c2) => Array.Copy(s, row * src.Width + c1, d, row * dst.Width + c1, c2 - c1 + 1));
                }
            }
        }

        /// <summary>Writes the grey values at the given points into the image's own arrays (all channels).</summary>
        public static void SetGrayval(HObject image, HTuple row, HTuple column, HTuple grayval)
        {
            long[] rows = row.Longs(), cols = column.Longs();
            if (cols.Length != rows.Length || (grayval.Length != 1 && grayval.Length != rows.Length))
                throw new ArgumentException("SetGrayval: " + rows.Length + " rows, " + cols.Length + " columns, " + grayval.Length + " values");
            long[] vals = grayval.Longs();
            Image im = image.ImageAt(0);
            int W = im.Width, H = im.Height;
            foreach (byte[] dst in im.Ch)
            {
                for (int i = 0; i < rows.Length; i++)
                {
                    long r = rows[i], c = cols[i];
                    if ((ulong)r >= (ulong)H || (ulong)c >= (ulong)W) throw new ArgumentOutOfRangeException("SetGrayval: point (" + r + ", " + c + ") outside the image");
                    long v = vals[vals.Length == 1 ? 0 : i];
                    dst[r * W + c] = (byte)(v < 0 ? 0 : v > 255 ? 255 : v);
                }
            }
        }
    }
}

/*
 * Holds an outline as an ordered array of line segments, together with a cached bounding box and
 * ascending lists of the distinct endpoint X and Y values. ParseTukuXml reads lines from canvas
 * XML, then shifts them and snaps them to a grid at the current MinX and MinY. It appends them
 * with AddLine and calls ParsePrms, which rebuilds the box and both lists; tuku_xml writes the
 * lines back as XML. Move, RotaByAngle and Rota_X change points without refreshing that cache,
 * while ChangeSize and ChangeSize2 refresh it before and after scaling. Draw paints the lines onto
 * a Graphics, and GetNearP tests a point against them.
 */
using System;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace Selnobex.D2Draw
{
    public class D2Polygon
    {
        /// <summary>
        /// Null until the first AddLine, so members that read its Length throw before then; each
        /// AddLine replaces it with a copy one element longer. Order matters: Draw paints the first
        /// line differently from the rest and reads TuYuanType from the last one.
        /// </summary>
        private D2Line[] mlLines;         //图元线段汇集
        /// <summary>
        /// Distinct endpoint X values in ascending order, rebuilt as a new array by each ParsePrms
        /// call and null until the first one.
        /// </summary>
        private double[] mprmWs;         //图元水平方向参数
        /// <summary>
        /// Same as mprmWs, for the endpoint Y values.
        /// </summary>
        private double[] mprmHs;        //图元垂直方向参数
        /// <summary>
        /// ParsePrms writes all four bounds together from the current endpoints. MinX and MinY can
        /// also be set from outside, and ParseTukuXml then uses them as the origin for the lines it
        /// imports.
        /// </summary>
        private double mdMinX;       //最小外包围盒坐标
        private double mdMaxX;       //最大
        private double mdMaxY;
        private double mdMinY;
        /// <summary>
        /// Read from and written to the canvasinfo attribute color, alongside mstrWenli (wenli) and
        /// mstrWenZi (texts).
        /// </summary>
        private string mstrColor;		//图元颜色
        private string mstrWenli;		//图元纹理
        private string mstrWenZi;		//图元上文字名
        /// <summary>
        /// Reachable only through HasGx; neither tuku_xml nor ParseTukuXml reads or writes it.
        /// </summary>
        private string mstrGxs;        	//内含功夫数信息

        public D2Polygon()
        {
        }
        /// <summary>
        /// 颜色字符串
        /// </summary>
        public string ColorText
        {
            get { return mstrColor; }
            set { mstrColor = value; }
        }
        /// <summary>
        /// 纹理字符串
        /// </summary>
        public string Wenli
        {
            get { return mstrWenli; }
            set { mstrWenli = value; }
        }
        /// <summary>
        /// 文字名
        /// </summary>
        public string WenZi
        {
            get { return mstrWenZi; }
            set { mstrWenZi = value; }
        }
        /// <summary>
        /// 点线段 数量值
        /// </summary>
        public int LineCount
        {
            get { return mlLines.Length; }
        }
        /// <summary>
        /// 最小X
        /// </summary>
        public double MinX
        {
            get { return mdMinX; }
            // A value set here lasts only until the next ParsePrms, which recomputes it from the
            // lines; set it before ParseTukuXml to choose where imported lines start.
            set { mdMinX = value; }
        }
        /// <summary>
        /// 最大X
        /// </summary>
        public double MaxX
        {
            get { return mdMaxX; }
        }
        /// <summary>
        /// 最大Y
        /// </summary>
        public double MaxY
        {
            get { return mdMaxY; }
        }
        /// <summary>
        /// 最小Y
        /// </summary>
        public double MinY
        {
            get { return mdMinY; }
            set { mdMinY = value; }
        }
        /// <summary>
        /// 宽
        /// </summary>
        public double Width
        {
            // Comes from the cached bounds, so after Move, RotaByAngle or edits made through Lines
            // it still describes the old shape until ParsePrms runs.
            get { return mdMaxX - mdMinX; }
        }
        /// <summary>
        /// 高
        /// </summary>
        public double Height
        {
            get { return mdMaxY - mdMinY; }
        }
        /// <summary>
        /// 点线段 线段集
        /// </summary>
        public D2Line[] Lines
        {
            // Hands out the internal array itself, so changes to its lines alter this polygon
            // without updating the cached bounds or size lists.
            get { return mlLines; }
        }
        /// <summary>
        /// 水平尺寸
        /// </summary>
        public double[] WPrms
        {
            // ParsePrms assigns a new array each time, so a reference taken earlier keeps the
            // older values.
            get { return mprmWs; }
        }
        /// <summary>
        /// 垂直尺寸集
        /// </summary>
        public double[] HPrms
        {
            get { return mprmHs; }
        }
        /// <summary>
        /// 内含功夫数
        /// </summary>
        public string HasGx
        {
            get { return mstrGxs; }
            set { mstrGxs = value; }
        }
        /// <summary>
        /// 获取最近点线段坐标
        /// </summary>
        /// <param name="_p"></param>
        /// <returns></returns>
        public D2P GetNearP(D2P _p)
        {
            GraphicsPath gphs;
            Matrix mtxt;
            double dvdis;
            RectangleF rcF;
            D2P p, pt;
            int i;

            // Tests the lines in order and returns P1 of the first one whose widened, shifted
            // bounding rectangle holds the point, or null when none does. Each segment is widened
            // by a pen as wide as its Distance and shifted by -MinX,-MinY, so _p is read relative
            // to the box corner. Only the axis-aligned rectangle is tested, so a diagonal segment
            // accepts any point inside its rectangle. Example: a segment from (0,0) to (100,0)
            // with Distance 10 and MinX=MinY=0 covers y from about -5 to 5, so (50,3) hits and
            // (50,8) misses.
            for (i = 0; i < mlLines.Length; i++)
            {
                p = mlLines[i].P1;
                pt = mlLines[i].P2;
                gphs = new GraphicsPath();
                mtxt = new Matrix();
                gphs.AddLine(p.X, p.Y, pt.X, pt.Y);
                dvdis = mlLines[i].Distance;
                using (Pen pen = new Pen(Color.Black, (float)dvdis)) gphs.Widen(pen);
                mtxt.Translate((float)-mdMinX, (float)-mdMinY);
                gphs.Transform(mtxt);
                gphs.Flatten();
                // The rectangle is a value copied out before the path and matrix are disposed, so
                // the test below still has it.
                rcF = gphs.GetBounds();
                gphs.Dispose();
                mtxt.Dispose();
                if (rcF.Contains(_p.X, _p.Y))
                {
                    return mlLines[i].P1;
                }
            }
            return null;
        }
        /// <summary>
        /// 增加图元线段对象
        /// </summary>
        /// <param name="_line"></param>
        public void AddLine(D2Line _line)
        {
            if (_line == null)
            {
                return;
            }
            D2Line[] lns;

            if (mlLines == null)
            {
                mlLines = new D2Line[1];
                mlLines[0] = _line;
                return;
            }
            // The new line goes in the last slot, so insertion order is kept. Every call copies
            // the whole array, and nothing stops the same line object from being added more than
            // once.
            lns = new D2Line[mlLines.Length + 1];

            lns[mlLines.Length] = _line;

            Array.Copy(mlLines, lns, mlLines.Length);
            mlLines = lns;
        }
        /// <summary>
        /// 图元信息XML字符串
        /// </summary>
        public string tuku_xml
        {
            get
            {
                string vstr;
                D2Line ln;
                int i, vint;

                // Numbers are written with ToString() in the current culture, and ParseTukuXml
                // reads them back with double.Parse in the current culture, so a round trip needs
                // both to run under the same culture.
                vstr = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";
                vstr += "<canvas>";
                vstr += "<canvasinfo unit=\"1\" color=\"" + System.Security.SecurityElement.Escape(mstrColor) +
                    "\" wenli=\"" + System.Security.SecurityElement.Escape(mstrWenli) +
                    "\" texts=\"" + System.Security.SecurityElement.Escape(mstrWenZi) + "\"/>";
                for (i = 0; i < mlLines.Length; i++)
                {
                    ln = mlLines[i];
                    // Ids start at 1. Of these attributes, ParseTukuXml reads back only type, the
                    // four coordinates and rvangle.
                    vint = i + 1;
                    vstr += "<line id1=\"" + vint.ToString() + "\" type=\"" + ln.TuYuanType.ToString() +
                        "\" dvx=\"" + ln.P1.X.ToString() + "\" dvy=\"" + ln.P1.Y.ToString() +
                        "\" dvx1=\"" + ln.P2.X.ToString() + "\" dvy1=\"" + ln.P2.Y.ToString() +
                        "\" rvangle=\"" + ln.RotaAngle.ToString() +
                        "\" horFoldType=\"" + ln.HorFoldType + "\" horFoldParam=\"" + ln.HorFoldParam +
                        "\" verFoldType=\"" + ln.VerFoldType + "\" verFoldParam=\"" + ln.VerFoldParam + "\"/>";
                }
                vstr += "</canvas>";

                return vstr;
            }
        }
        /// <summary>
        /// 解析XML并生成本属性字符串
        /// </summary>
        /// <param name="_xml"></param>
        public void ParseTukuXml(string _xml, double _dv)
        {
            System.Xml.XmlDocument vdoc;
            System.Xml.XmlNodeList flist;
            D2P p;
            D2Line line;
            int i, vntp;
            double dvx, dvy, dvx1, dvy1, dvra;
            double drvs;

            vdoc = new System.Xml.XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities. Malformed XML
            // makes LoadXml throw before any field changes.
            vdoc.XmlResolver = null;
            vdoc.LoadXml(_xml);
            // Only the first canvasinfo element is read; without one, the three text fields keep
            // their earlier values.
            flist = vdoc.SelectNodes("/canvas/canvasinfo");
            if (flist.Count > 0)
            {
                mstrColor = ((XmlElement)flist[0]).GetAttribute("color");
                mstrWenli = ((XmlElement)flist[0]).GetAttribute("wenli");
                mstrWenZi = ((XmlElement)flist[0]).GetAttribute("texts");
            }
            flist = vdoc.SelectNodes("/canvas/line");
            // The first pass finds the smallest X and Y over both endpoints of every line. It
            // parses every attribute the second pass uses, so a missing or badly formed number
            // throws here, before any line is added. Because the minimum starts at 10000, it never
            // comes out above 10000.
            double dvxmin = 10000.0, dvxmax = -10000.0;
            double dvymin = 10000.0, dvymax = -10000.0;
            for (i = 0; i < flist.Count; i++)
            {
                vntp = int.Parse(((XmlElement)flist[i]).GetAttribute("type"));
                dvx = double.Parse(((XmlElement)flist[i]).GetAttribute("dvx"));
                dvy = double.Parse(((XmlElement)flist[i]).GetAttribute("dvy"));
                dvx1 = double.Parse(((XmlElement)flist[i]).GetAttribute("dvx1"));
                dvy1 = double.Parse(((XmlElement)flist[i]).GetAttribute("dvy1"));
                dvra = double.Parse(((XmlElement)flist[i]).GetAttribute("rvangle"));

                if (dvx < dvxmin) dvxmin = dvx;
                if (dvx1 < dvxmin) dvxmin = dvx1;

                if (dvy < dvymin) dvymin = dvy;
                if (dvy1 < dvymin) dvymin = dvy1;

                if (dvx > dvxmax) dvxmax = dvx;
                if (dvx1 > dvxmax) dvxmax = dvx1;
                if (dvy > dvymax) dvymax = dvy;
                if (dvy1 > dvymax) dvymax = dvy1;
            }

            for (i = 0; i < flist.Count; i++)
            {
                vntp = int.Parse(((XmlElement)flist[i]).GetAttribute("type"));
                dvx = double.Parse(((XmlElement)flist[i]).GetAttribute("dvx"));
                dvy = double.Parse(((XmlElement)flist[i]).GetAttribute("dvy"));
                dvx1 = double.Parse(((XmlElement)flist[i]).GetAttribute("dvx1"));
                dvy1 = double.Parse(((XmlElement)flist[i]).GetAttribute("dvy1"));
                dvra = double.Parse(((XmlElement)flist[i]).GetAttribute("rvangle"));

                // Subtracting the minimum puts the outline's lowest corner at 0,0. Each coordinate
                // is then rounded to a multiple of _dv and moved to start at MinX or MinY. Example
                // with _dv=5 and MinX=100: a raw X of 37 with minimum 10 gives 27/5=5.4, which
                // rounds to 5, becomes 25 and ends at 125. Math.Round sends midpoints to the even
                // value, so 2.5 becomes 2. A _dv of 0 gives NaN coordinates instead of an
                // exception.
                dvx -= dvxmin;
                dvx1 -= dvxmin;
                dvy -= dvymin;
                dvy1 -= dvymin;


                drvs = dvx / _dv;
                drvs = Math.Round(drvs, 0);
                dvx = mdMinX + (drvs * _dv);

                drvs = dvx1 / _dv;
                drvs = Math.Round(drvs, 0);
                dvx1 = mdMinX + (drvs * _dv);

                drvs = dvy / _dv;
                drvs = Math.Round(drvs, 0);
                dvy = mdMinY + (drvs * _dv);

                drvs = dvy1 / _dv;
                drvs = Math.Round(drvs, 0);
                dvy1 = mdMinY + (drvs * _dv);

                p = new D2P();
                p.X = (float)dvx;
                p.Y = (float)dvy;
                line = new D2Line();
                line.P1 = p;
                p = new D2P();
                p.X = (float)dvx1;
                p.Y = (float)dvy1;
                line.P2 = p;
                line.TuYuanType = vntp;
                line.RotaAngle = dvra;

                // Lines are appended to any the polygon already holds, so parsing twice keeps both
                // sets.
                AddLine(line);
            }
            // The smallest imported coordinate lands on MinX and MinY (narrowed to float), so on
            // an empty polygon the recomputed bounds start where MinX and MinY were set.
            this.ParsePrms();
        }
        /// <summary>
        /// 解析图元尺寸集
        /// </summary>
        public void ParsePrms()
        {
            int i;
            double dvxmax, dvxmin, dvymax, dvymin;

            // The max seeds at -10000 and the min at 10000, as in ParseTukuXml, so an outline
            // beyond ±10000 reports that seed as its bound.
            dvxmax = -10000.0;
            dvxmin = 10000.0;
            dvymax = -10000.0;
            dvymin = 10000.0;

            for (i = 0; i < mlLines.Length; i++)
            {
                if (mlLines[i].P1.X < dvxmin)
                {
                    dvxmin = mlLines[i].P1.X;
                }
                if (mlLines[i].P1.X > dvxmax)
                {
                    dvxmax = mlLines[i].P1.X;
                }
                if (mlLines[i].P2.X < dvxmin)
                {
                    dvxmin = mlLines[i].P2.X;
                }
                if (mlLines[i].P2.X > dvxmax)
                {
                    dvxmax = mlLines[i].P2.X;
                }

                if (mlLines[i].P1.Y < dvymin)
                {
                    dvymin = mlLines[i].P1.Y;
                }
                if (mlLines[i].P1.Y > dvymax)
                {
                    dvymax = mlLines[i].P1.Y;
                }
                if (mlLines[i].P2.Y < dvymin)
                {
                    dvymin = mlLines[i].P2.Y;
                }
                if (mlLines[i].P2.Y > dvymax)
                {
                    dvymax = mlLines[i].P2.Y;
                }
            }

            mdMinX = dvxmin;
            mdMaxX = dvxmax;
            mdMinY = dvymin;
            mdMaxY = dvymax;

            // Both size lists are rebuilt right after the bounds, so all cached values describe
            // the same lines; the lists read only the lines, not the bounds.
            this.ParseWPrm();
            this.ParseHPrm();
        }
        /// <summary>
        /// 求水平尺寸集
        /// </summary>
        private void ParseWPrm()
        {
            int i, j;
            double dvx, dvp;
            ArrayList ary;
            bool blp;

            // Collects each distinct endpoint X by exact equality, so values that differ only by
            // float rounding stay separate. Example: lines (0,0)-(100,0) and (100,0)-(100,50) give
            // the X values 0 and 100. Each point is searched for linearly, so the work grows with
            // the square of the line count.
            ary = new ArrayList();
            for (i = 0; i < mlLines.Length; i++)
            {
                dvx = mlLines[i].P1.X;
                blp = false;
                for (j = 0; j < ary.Count; j++)
                {
                    dvp = ((D2P)ary[j]).X;
                    if (dvp == dvx)
                    {
                        blp = true;
                        break;
                    }
                }
                if (blp == false)
                {
                    ary.Add(mlLines[i].P1);
                }

                dvx = mlLines[i].P2.X;
                blp = false;
                for (j = 0; j < ary.Count; j++)
                {
                    dvp = ((D2P)ary[j]).X;
                    if (dvp == dvx)
                    {
                        blp = true;
                        break;
                    }
                }
                if (blp == false)
                {
                    ary.Add(mlLines[i].P2);
                }
            }

            // Stored as a new array sized to the distinct count, then bubble-sorted ascending in
            // place with full passes and no early exit.
            mprmWs = new double[ary.Count];
            for (i = 0; i < ary.Count; i++)
            {
                mprmWs[i] = ((D2P)ary[i]).X;
            }
            double swap;
            for (i = 0; i < mprmWs.Length; i++)
            {
                for (j = 0; j < mprmWs.Length - 1; j++)
                {
                    if (mprmWs[j] > mprmWs[j + 1])
                    {
                        swap = mprmWs[j];
                        mprmWs[j] = mprmWs[j + 1];
                        mprmWs[j + 1] = swap;
                    }
                }
            }
        }
        /// <summary>
        /// 求垂直尺寸集
        /// </summary>
        private void ParseHPrm()
        {
            int i, j;
            double dvy, dvp;
            ArrayList ary;
            bool blp;

            // Same steps as ParseWPrm applied to Y; for the two lines in that example the values
            // are 0 and 50.
            ary = new ArrayList();
            for (i = 0; i < mlLines.Length; i++)
            {
                dvy = mlLines[i].P1.Y;
                blp = false;
                for (j = 0; j < ary.Count; j++)
                {
                    dvp = ((D2P)ary[j]).Y;
                    if (dvp == dvy)
                    {
                        blp = true;
                        break;
                    }
                }
                if (blp == false)
                {
                    ary.Add(mlLines[i].P1);
                }

                dvy = mlLines[i].P2.Y;
                blp = false;
                for (j = 0; j < ary.Count; j++)
                {
                    dvp = ((D2P)ary[j]).Y;
                    if (dvp == dvy)
                    {
                        blp = true;
                        break;
                    }
                }
                if (blp == false)
                {
                    ary.Add(mlLines[i].P2);
                }
            }

            mprmHs = new double[ary.Count];
            for (i = 0; i < ary.Count; i++)
            {
                mprmHs[i] = ((D2P)ary[i]).Y;
            }
            double swap;
            for (i = 0; i < mprmHs.Length; i++)
            {
                for (j = 0; j < mprmHs.Length - 1; j++)
                {
                    if (mprmHs[j] > mprmHs[j + 1])
                    {
                        swap = mprmHs[j];
                        mprmHs[j] = mprmHs[j + 1];
                        mprmHs[j + 1] = swap;
                    }
                }
            }
        }

        public void Undo()
        {
            // Only recomputes the bounds and size lists from the current lines; no earlier
            // coordinates are restored. With no lines it returns without changing anything.
            if (mlLines == null) return;
            this.ParsePrms();
        }
        /// <summary>
        /// 移动
        /// </summary>
        /// <param name="_x"></param>
        /// <param name="_y"></param>
        public void Move(int _x, int _y)
        {
            int i;

            // Each endpoint is replaced by a new D2P, so references to the old points keep the old
            // coordinates. The bounds and size lists are not refreshed; call ParsePrms afterwards
            // if they are needed.
            for (i = 0; i < mlLines.Length; i++)
            {
                mlLines[i].P1 = new D2P(mlLines[i].P1.X + _x, mlLines[i].P1.Y + _y);
                mlLines[i].P2 = new D2P(mlLines[i].P2.X + _x, mlLines[i].P2.Y + _y);
            }
        }
        /// <summary>
        /// 改变大小
        /// </summary>
        /// <param name="_dvx"></param>
        /// <param name="_dvy"></param>
        public void ChangeSize(double _dvx, double _dvy)
        {
            int i;

            // The bounds are refreshed first, so Width, Height, MinX and MinY match the current
            // lines.
            this.ParsePrms();

            //W
            // The factor is target size over current size. For example, a width of 400 resized to
            // 600 gives 1.5, and a point 100 from MinX moves by 100*1.5-100 = 50. A zero Width
            // divides by zero.
            double prmpx = _dvx / this.Width;
            double dvpx, dvdu, dvmn;

            for (i = 0; i < mlLines.Length; i++)
            {
                dvdu = mlLines[i].P1.X - mdMinX;
                dvmn = dvdu * prmpx;
                // A negative X is not scaled: it is added to itself, so -10 becomes -20. For an X
                // of 0 or more, the new X is MinX plus the scaled distance, which keeps MinX fixed
                // when no point is negative.
                if (mlLines[i].P1.X < 0)
                {
                    dvpx = mlLines[i].P1.X;
                }
                else
                {
                    dvpx = dvmn - dvdu;
                }
                mlLines[i].P1 = new D2P(mlLines[i].P1.X + dvpx, mlLines[i].P1.Y);

                dvdu = mlLines[i].P2.X - mdMinX;
                dvmn = dvdu * prmpx;
                if (mlLines[i].P2.X < 0)
                {
                    dvpx = mlLines[i].P2.X;
                }
                else
                {
                    dvpx = dvmn - dvdu;
                }
                mlLines[i].P2 = new D2P(mlLines[i].P2.X + dvpx, mlLines[i].P2.Y);
            }

            //H
            // Height uses the bounds from before the X pass. The X pass did not change Y, so the
            // bounds are still valid for this step.
            prmpx = _dvy / this.Height;

            for (i = 0; i < mlLines.Length; i++)
            {
                // Y follows the same rule about MinY with the factor _dvy/Height. Example: a
                // Height of 200 resized to 100 gives 0.5, so a point 80 above MinY ends up 40
                // above it.
                dvdu = mlLines[i].P1.Y - mdMinY;
                dvmn = dvdu * prmpx;
                if (mlLines[i].P1.Y < 0)
                {
                    dvpx = mlLines[i].P1.Y;
                }
                else
                {
                    dvpx = dvmn - dvdu;
                }

                mlLines[i].P1 = new D2P(mlLines[i].P1.X, mlLines[i].P1.Y + dvpx);

                dvdu = mlLines[i].P2.Y - mdMinY;
                dvmn = dvdu * prmpx;
                if (mlLines[i].P2.Y < 0)
                {
                    dvpx = mlLines[i].P2.Y;
                }
                else
                {
                    dvpx = dvmn - dvdu;
                }
                mlLines[i].P2 = new D2P(mlLines[i].P2.X, mlLines[i].P2.Y + dvpx);
            }

            // Refreshing again leaves the cache matching the resized lines.
            this.ParsePrms();
        }
        /// <summary>
        /// 水平垂直缩放
        /// </summary>
        /// <param name="_dvx"></param>
        /// <param name="_dvy"></param>
        public void ChangeSize2(double _dvx, double _dvy, double _minx, double _miny)
        {
            int i;

            // Same sequence as ChangeSize: refresh, scale X about MinX, scale Y about MinY with
            // the same rule for negative coordinates, then refresh.
            this.ParsePrms();

            //W
            double prmpx = _dvx / this.Width;
            double dvpx, dvmn, dvdu;

            for (i = 0; i < mlLines.Length; i++)
            {
                dvdu = mlLines[i].P1.X - mdMinX;
                dvmn = dvdu * prmpx;
                if (mlLines[i].P1.X < 0)
                {
                    dvpx = mlLines[i].P1.X;
                }
                else
                {
                    dvpx = dvmn - dvdu;
                }

                mlLines[i].P1 = new D2P(mlLines[i].P1.X + dvpx, mlLines[i].P1.Y);

                dvdu = mlLines[i].P2.X - mdMinX;
                dvmn = dvdu * prmpx;
                if (mlLines[i].P2.X < 0)
                {
                    dvpx = mlLines[i].P2.X;
                }
                else
                {
                    dvpx = dvmn - dvdu;
                }
                mlLines[i].P2 = new D2P(mlLines[i].P2.X + dvpx, mlLines[i].P2.Y);
            }

            //H
            prmpx = _dvy / this.Height;

            for (i = 0; i < mlLines.Length; i++)
            {
                dvdu = mlLines[i].P1.Y - mdMinY;
                dvmn = dvdu * prmpx;
                if (mlLines[i].P1.Y < 0)
                {
                    dvpx = mlLines[i].P1.Y;
                }
                else
                {
                    dvpx = dvmn - dvdu;
                }

                mlLines[i].P1 = new D2P(mlLines[i].P1.X, mlLines[i].P1.Y + dvpx);

                dvdu = mlLines[i].P2.Y - mdMinY;
                dvmn = dvdu * prmpx;
                if (mlLines[i].P2.Y < 0)
                {
                    dvpx = mlLines[i].P2.Y;
                }
                else
                {
                    dvpx = dvmn - dvdu;
                }
                mlLines[i].P2 = new D2P(mlLines[i].P2.X, mlLines[i].P2.Y + dvpx);
            }



            this.ParsePrms();
        }
        /// <summary>
        /// 水平镜象
        /// </summary>
        public void Rota_X(double _x)
        {
            //判断方向
            double dabs;
            // With _x > 0, each X is mirrored inside the bounding box: x becomes MaxX - (x -
            // MinX). Otherwise the points are left in place and only reordered. The bounds must
            // already be current.
            int i;
            foreach (D2Line ln in mlLines)
            {
                if (_x > 0)
                {
                    // Example with MinX 0 and MaxX 100: X 30 becomes 70 and X 100 becomes 0. The
                    // mirrored points span the same interval, so the cached box still fits, but
                    // the X size list is not rebuilt.
                    dabs = ln.P1.X - mdMinX;
                    ln.P1 = new D2P(mdMaxX - dabs, ln.P1.Y);
                    dabs = ln.P2.X - mdMinX;
                    ln.P2 = new D2P(mdMaxX - dabs, ln.P2.Y);
                }
                else
                {
                    dabs = ln.P1.X - mdMinX;
                    ln.P1 = new D2P(mdMinX + dabs, ln.P1.Y);
                    dabs = ln.P2.X - mdMinX;
                    ln.P2 = new D2P(mdMinX + dabs, ln.P2.Y);
                }
            }
            // After the mirror, each line is re-oriented so that P1 is right of P2 when _x > 0,
            // or left of it otherwise. Equal X values are left unchanged.
            if (_x > 0)
            {
                for (i = 0; i < mlLines.Length; i++)
                {
                    if ((mlLines[i].P1.X < mlLines[i].P2.X))
                    {
                        D2P vpp = mlLines[i].P1;
                        mlLines[i].P1 = mlLines[i].P2;
                        mlLines[i].P2 = vpp;
                    }
                }
            }
            else
            {
                for (i = 0; i < mlLines.Length; i++)
                {
                    if ((mlLines[i].P1.X > mlLines[i].P2.X))
                    {
                        D2P vpp = mlLines[i].P1;
                        mlLines[i].P1 = mlLines[i].P2;
                        mlLines[i].P2 = vpp;
                    }
                }
            }
        }
        public void RotaByAngle(double _ox, double _oy, double _du, double _x_pyl)
        {
            int i;

            // Each endpoint is rotated about (_ox,_oy) by _du degrees through CalP2P and then
            // shifted by _x_pyl in X. The bounds and size lists are not refreshed.
            for (i = 0; i < mlLines.Length; i++)
            {
                mlLines[i].P1 = this.CalP2P(_ox, _oy, mlLines[i].P1.X, mlLines[i].P1.Y, _du, _x_pyl);
                mlLines[i].P2 = this.CalP2P(_ox, _oy, mlLines[i].P2.X, mlLines[i].P2.Y, _du, _x_pyl);
            }
        }
        /// <summary>
        /// 计算点
        /// </summary>
        /// <param name="_x1"></param>
        /// <param name="_y1"></param>
        /// <param name="_x2"></param>
        /// <param name="_y2"></param>
        /// <param name="_du"></param>
        /// <returns></returns>
        public D2P CalP2P(double _x1, double _y1, double _x2, double _y2, double _du, double _pyX)
        {
            double ax1, ay1, ax2, ay2, ax3, ay3, du;
            double x3, y3;
            D2P p;

            // Takes the point's offset from the centre, turns it with the standard 2D rotation,
            // then adds the centre back plus _pyX on X; the result is narrowed to float. Example:
            // centre (0,0), point (10,0), 90 degrees and _pyX 5: cos is near 0 and sin is 1, so
            // the offset becomes (0,10) and the result is (5,10). Positive angles turn from +X
            // toward +Y.
            ax1 = _x2 - _x1;
            ay1 = _y2 - _y1;

            du = _du / 360.0 * 2.0 * Math.PI;

            ax2 = Math.Cos(du);
            ay2 = Math.Sin(du);
            ax3 = ax1 * ax2 - ay1 * ay2;
            ay3 = ax1 * ay2 + ay1 * ax2;

            y3 = ay3 + _y1;
            x3 = ax3 + _x1 + _pyX;

            p = new D2P();
            p.X = (float)x3;
            p.Y = (float)y3;

            return p;
        }

        /// <summary>
        /// 绘制图元
        /// </summary>
        /// <param name="_gc"></param>
        /// <param name="_p"></param>
        /// <param name="_pen"></param>
        public void Draw(Graphics _gc, D2P _p, Pen _pen, bool _tuse)
        {
            int i;
            float prm;
            D2P ps, pe;

            prm = 1.0f;				//转换比例：100*100(mm)转为 100*100(pixel)
            ps = new D2P();
            // The drawing origin is _p moved right and down by the pen width.
            ps.X = _p.X + _pen.Width;
            ps.Y = _p.Y + _pen.Width;

            for (i = 0; i < mlLines.Length; i++)
            {
                // Y is subtracted from the origin, so larger Y values appear higher on screen;
                // with _p (10,10) and pen width 2, the point (5,3) is drawn at (17,9). Only the
                // first line is drawn as the filled double quad, using the pen's width. The rest
                // are one-pixel black lines, and _pen supplies no colour.
                pe = new D2P(mlLines[i].P1.X * prm, mlLines[i].P1.Y * prm);             //比例变化
                if (i == 0)
                {
                    DrawMaobiLine_StartThick(_gc, new PointF(ps.X + pe.X, ps.Y - pe.Y), new PointF(ps.X + mlLines[i].P2.X * prm, ps.Y - mlLines[i].P2.Y * prm), _pen.Width);
                }
                else
                    DrawMaobiLine(_gc, new PointF(ps.X + pe.X, ps.Y - pe.Y), new PointF(ps.X + mlLines[i].P2.X * prm, ps.Y - mlLines[i].P2.Y * prm));
            }
            D2P p1;
            D2Line li;
            // After all lines are painted, each line is compared with the one before it. If its P1
            // plus prm matches a coordinate of the previous line within 0.00001, a translation is
            // applied, and every pass flips the X scale. These transforms are applied to _gc
            // itself after this call's lines are drawn, so they affect whatever is drawn next on
            // the same Graphics. With three lines, the two X flips cancel, leaving only the
            // translations.
            for (i = 1; i < mlLines.Length; i++)
            {
                li = mlLines[i - 1];
                p1 = mlLines[i].P1;

                //不够准确
                if (Math.Abs(li.P1.X - (p1.X + prm)) < 0.00001)
                {
                    _gc.TranslateTransform(0.0f, _pen.Width);
                }
                else
                    if (Math.Abs(li.P1.Y - (p1.Y + prm)) < 0.00001)
                {
                    _gc.TranslateTransform(_pen.Width, 0.0f);
                }
                else
                    if ((Math.Abs(li.P2.X - (p1.X + prm)) < 0.00001))
                {
                    _gc.TranslateTransform(0.0f, 0.0f);
                }
                else
                        if ((Math.Abs(li.P2.Y - (p1.Y + prm)) < 0.00001))
                {
                    _gc.TranslateTransform(0.0f, 0.0f);
                }
                _gc.ScaleTransform(-1.0f, 1.0f);
            }

            // The last line's TuYuanType adds one more flip: 1 flips X, 2 flips Y and 3 flips
            // both; 0 and any other value add nothing.
            switch (mlLines[mlLines.Length - 1].TuYuanType)
            {
                case 0:
                    {
                        break;
                    }
                case 1:
                    {
                        _gc.ScaleTransform(-1.0f, 1.0f);
                        break;
                    }
                case 2:
                    {
                        _gc.ScaleTransform(1.0f, -1.0f);
                        break;
                    }
                case 3:
                    {
                        _gc.ScaleTransform(-1.0f, -1.0f);
                        break;
                    }
            }
        }


        public void DrawMaobiLine(Graphics g, PointF start, PointF end)
        {
            // Draws with the shared one-pixel black pen, whatever pen the caller holds.
            g.DrawLine(Pens.Black, start, end);
        }

        //create line with thick start
        public void DrawMaobiLine_StartThick(Graphics g, PointF start, PointF end, float maxWidth)
        {
            // For a horizontal segment from (0,0) to (100,0) with maxWidth 10 the offset is
            // (0,-5). quad1 becomes (0,5),(0,0),(100,0),(100,-5) and quad2 becomes
            // (0,-5),(0,0),(100,0),(100,5). Each is outlined with a zero-width pen, which GDI+
            // draws one pixel wide, then filled light gray. A segment of zero length divides zero
            // by zero and gives NaN offsets.
            PointF p = PointF.Subtract(end, new SizeF(start));
            PointF[] quad1 =
            {
             start,
             start,
             end,
             end
            };
            // The ends are offset by half of maxWidth along (p.Y, -p.X) over the segment length,
            // square to the segment, and the two quads are built with opposite signs.
            this.OffsetEnds(ref quad1, maxWidth / 2 * p.Y / (float)Math.Sqrt(p.X * p.X + p.Y * p.Y), (float)(-maxWidth / 2 * p.X / Math.Sqrt(p.X * p.X + p.Y * p.Y)));
            using (Pen pen = new Pen(Color.Black, 0.0f)) g.DrawPolygon(pen, quad1);
            g.FillPolygon(Brushes.LightGray, quad1);
            PointF[] quad2 =
            {
             start,
             start,
             end,
             end
            };
            this.OffsetEnds(ref quad2, -maxWidth / 2 * p.Y / (float)Math.Sqrt(p.X * p.X + p.Y * p.Y), (float)(maxWidth / 2 * p.X / Math.Sqrt(p.X * p.X + p.Y * p.Y)));
            using (Pen pen = new Pen(Color.Black, 0.0f)) g.DrawPolygon(pen, quad2);
            g.FillPolygon(Brushes.LightGray, quad2);
        }

        private void OffsetEnds(ref PointF[] pts, float dx, float dy)
        {
            // Moves only the first point back and the last point forward by (dx,dy); the middle
            // two stay at start and end, so the array needs at least four points.
            pts[0].X -= dx;
            pts[0].Y -= dy;
            pts[3].X += dx;
            pts[3].Y += dy;
        }

        /// <summary>
        /// Builds four corner points from the line's Distance and the given scale, offset and
        /// origin. It snaps their Y values to the step grid and may then replace one corner with
        /// the point where its two sides cross.
        /// </summary>
        private void AlignQuadY(D2Line line, double scale, double offset, double x, double y, int step, D2P origin, ref PointF[] points)
        {
            double df = 0 / line.Distance + offset;
            double dv = (origin.Y - y * step) / line.Distance;
            y = origin.Y - dv * Math.Sin(Math.PI / 2) * scale - 0;
            y = origin.Y - (-dv) * Math.Cos(Math.PI * 3 / 2) * scale - 0;
            points[0] = new PointF((float)x, (float)y);

            df = y / line.Distance + offset;
            dv = (origin.Y + line.Distance - y * step) / line.Distance;
            x = origin.X + dv * Math.Sin(0) * scale;
            x = origin.X + (-dv) * Math.Cos(Math.PI * 3 / 2) * scale;
            points[1] = new PointF((float)x, (float)y);

            df = x / line.Distance;
            dv = (origin.Y - x) / line.Distance;
            x = (df - origin.Y * dv) * Math.Sin(Math.PI / 2);
            x = (df - (-origin.Y) * dv) * Math.Cos(Math.PI * 3 / 2);
            points[2] = new PointF((float)x, (float)y);

            df = x / line.Distance;
            dv = (origin.Y + line.Distance - x) / line.Distance;
            x = (df - (origin.Y + line.Distance) * dv) * Math.Sin(Math.PI / 2);
            x = (df - (-(origin.Y + line.Distance)) * dv) * Math.Cos(Math.PI * 3 / 2);
            points[3] = new PointF((float)x, (float)y);

            // Snaps each Y to a multiple of step: below origin.Y it moves up to the next multiple,
            // otherwise down by its remainder. Example with step 10 and origin.Y 50: 23 becomes
            // 30, 67 becomes 60, and 20, already on the grid, still moves up to 30. A step of 0
            // throws DivideByZeroException.
            for (int j = 0; j < 4; j++)
            {
                y = points[j].Y;
                if (y < origin.Y)
                {
                    y += step - (long)y % step;
                }
                else
                {
                    y -= (long)y % step;
                }
                points[j].Y = (float)y;
            }

            // Intersects the line through points 0 and 1 with the line through points 3 and 2. It
            // then checks the corners in the order 0, 3, 2, 1 and replaces the first one whose
            // sign test passes with an intersection point, so at most one corner changes. Parallel
            // or vertical sides make these divisions give infinite or NaN values.
            int j1 = 0;
            int j2 = j1 + 1;
            int j3 = j2 + 1;
            int j4 = j3 + 1;
            double dvsx1 = points[j2].X - points[j1].X;
            double dvsy1 = points[j2].Y - points[j1].Y;
            double dvsx2 = points[j3].X - points[j4].X;
            double dvsy2 = points[j3].Y - points[j4].Y;
            double x0 = (dvsx1 * dvsx2 * (points[j3].Y - points[j1].Y) + points[j1].X * dvsy1 * dvsx2 - points[j3].X * dvsx1 * dvsy2) / (dvsy1 * dvsx2 - dvsx1 * dvsy2);
            double y0 = points[j1].Y - (points[j1].X - x0) * dvsy1 / dvsx1;
            if (dvsx1 * (y0 - points[j2].Y) < 0)
            {
                points[j1] = new PointF((float)x0, (float)y0);
                return;
            }
            y0 = points[j3].Y - (points[j3].X - x0) * dvsy2 / dvsx2;
            if (dvsx2 * (y0 - points[j4].Y) < 0)
            {
                points[j4] = new PointF((float)x0, (float)y0);
                return;
            }
            x0 = (dvsx1 * dvsx2 * (points[j1].Y - points[j3].Y) - points[j4].X * dvsy2 * dvsx1 + points[j2].X * dvsy1 * dvsx2) / (dvsy2 * dvsx1 - dvsy1 * dvsx2);
            y0 = points[j4].Y - (points[j4].X - x0) * dvsy2 / dvsx2;
            if (dvsx2 * (y0 - points[j3].Y) < 0)
            {
                points[j3] = new PointF((float)x0, (float)y0);
                return;
            }
            y0 = points[j2].Y - (points[j2].X - x0) * dvsy1 / dvsx1;
            if (dvsx1 * (y0 - points[j1].Y) < 0)
            {
                points[j2] = new PointF((float)x0, (float)y0);
                return;
            }
        }
        /// <summary>
        /// Same structure as AlignQuadY, but the snapping works on X instead of Y.
        /// </summary>
        private void AlignQuadX(D2Line line, double scale, double offset, double x, double y, int step, D2P origin, ref PointF[] points)
        {
            double df = (origin.X + offset) / line.Distance;
            double dv = (origin.Y - y) / line.Distance;
            y = (dv - 0) / Math.Cos(Math.PI * 3 / 2) / scale + origin.Y;
            x = (dv - 0) / Math.Sin(Math.PI / 2) / scale + origin.X;
            points[0] = new PointF((float)x, (float)y);

            df = (origin.X + line.Distance + offset) / line.Distance;
            y = (dv - 0) / Math.Sin(0) / scale + origin.Y;
            x = (dv - 0) / (-Math.Cos(Math.PI * 3 / 2)) / scale + origin.X + line.Distance;
            points[1] = new PointF((float)x, (float)y);

            dv = (origin.Y - y) / line.Distance;
            df = (df - (x - 0) / line.Distance * dv) * Math.Cos(Math.PI * 3 / 2);
            y = (dv * df - 0) / Math.Cos(Math.PI * 3 / 2) / scale + origin.Y;
            x = (dv * df - 0) / Math.Sin(Math.PI / 2) / scale + origin.X;
            points[2] = new PointF((float)x, (float)y);

            df = (origin.X + line.Distance + offset) / line.Distance;
            dv = (origin.Y - y) / line.Distance;
            df = (df - (x - 0) / line.Distance * dv) * Math.Cos(Math.PI * 3 / 2);
            y = (dv * df - 0) / Math.Cos(Math.PI * 3 / 2) / scale + origin.Y;
            x = (dv * df - 0) / (-Math.Sin(Math.PI / 2)) / scale + origin.X + line.Distance;
            points[3] = new PointF((float)x, (float)y);

            // Below origin.X, an X drops by its remainder; otherwise it rises to the next
            // multiple. With step 10 and origin.X 50, 23 becomes 20, 67 becomes 70 and 70 becomes
            // 80.
            for (int i = 0; i < 4; i++)
            {
                x = points[i].X;
                if (x < origin.X)
                {
                    x -= (long)x % step;
                }
                else
                {
                    x += step - (long)x % step;
                }
                points[i].X = (float)x;
            }

            // The corner replacement below repeats the one in AlignQuadY.
            int j1 = 0;
            int j2 = 1;
            int j3 = 2;
            int j4 = 3;
            double dvsx1 = points[j2].X - points[j1].X;
            double dvsy1 = points[j2].Y - points[j1].Y;
            double dvsx2 = points[j3].X - points[j4].X;
            double dvsy2 = points[j3].Y - points[j4].Y;
            double x0 = (dvsx1 * dvsx2 * (points[j3].Y - points[j1].Y) + points[j1].X * dvsy1 * dvsx2 - points[j3].X * dvsx1 * dvsy2) / (dvsy1 * dvsx2 - dvsx1 * dvsy2);
            double y0 = points[j1].Y - (points[j1].X - x0) * dvsy1 / dvsx1;
            if (dvsx1 * (y0 - points[j2].Y) < 0)
            {
                points[j1] = new PointF((float)x0, (float)y0);
                return;
            }
            y0 = points[j3].Y - (points[j3].X - x0) * dvsy2 / dvsx2;
            if (dvsx2 * (y0 - points[j4].Y) < 0)
            {
                points[j4] = new PointF((float)x0, (float)y0);
                return;
            }
            x0 = (dvsx1 * dvsx2 * (points[j1].Y - points[j3].Y) - points[j4].X * dvsy2 * dvsx1 + points[j2].X * dvsy1 * dvsx2) / (dvsy2 * dvsx1 - dvsy1 * dvsx2);
            y0 = points[j4].Y - (points[j4].X - x0) * dvsy2 / dvsx2;
            if (dvsx2 * (y0 - points[j3].Y) < 0)
            {
                points[j3] = new PointF((float)x0, (float)y0);
                return;
            }
            y0 = points[j2].Y - (points[j2].X - x0) * dvsy1 / dvsx1;
            if (dvsx1 * (y0 - points[j1].Y) < 0)
            {
                points[j2] = new PointF((float)x0, (float)y0);
                return;
            }
        }
    }
}

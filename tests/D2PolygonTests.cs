/*
 * Unit tests for D2Polygon that build outlines through one helper and check each operation by its
 * resulting bounds, point coordinates or drawn pixels. Points are compared to three decimals
 * because D2P keeps floats, and the helper runs ParsePrms so bounds and size lists can be read at
 * once.
 */
using System.Drawing;
using Xunit;

namespace Selnobex.D2Draw.Tests
{
    public class D2PolygonTests
    {
        /// <summary>
        /// A closed outline through the given x, y pairs.
        /// </summary>
        private static D2Polygon Outline(params double[] xy)
        {
            D2Polygon poly = new D2Polygon();
            // Each pair starts a line that ends at the next pair, and the modulo wraps the last
            // line back to the first point, so four points give four lines and a closed loop.
            for (int i = 0; i < xy.Length; i += 2)
            {
                D2Line line = new D2Line();
                line.P1 = new D2P(xy[i], xy[i + 1]);
                line.P2 = new D2P(xy[(i + 2) % xy.Length], xy[(i + 3) % xy.Length]);
                poly.AddLine(line);
            }
            poly.ParsePrms();
            return poly;
        }

        private static void AssertP(double x, double y, D2P p)
        {
            Assert.Equal(x, p.X, 3);
            Assert.Equal(y, p.Y, 3);
        }

        [Fact]
        public void ParsePrms_GivesBoundsAndSortedDistinctSizes()
        {
            // The x values 610, 10, 10, 300, 610 are expected back sorted without repeats as 10,
            // 300, 610, and the width as 610 minus 10.
            D2Polygon poly = Outline(610, 20, 10, 20, 10, 420, 300, 420, 610, 420);

            Assert.Equal(new double[] { 10, 610, 20, 420, 600, 400 },
                new[] { poly.MinX, poly.MaxX, poly.MinY, poly.MaxY, poly.Width, poly.Height });
            Assert.Equal(new double[] { 10, 300, 610 }, poly.WPrms);
            Assert.Equal(new double[] { 20, 420 }, poly.HPrms);

            poly = Outline(-300, -200, -100, -200, -100, -50, -300, -50);
            Assert.Equal(new double[] { -300, -100, -200, -50, 200, 150 },
                new[] { poly.MinX, poly.MaxX, poly.MinY, poly.MaxY, poly.Width, poly.Height });
        }

        [Fact]
        public void TukuXml_ReadsBackLinesTextsAndSnapsToGrid()
        {
            D2Polygon poly = Outline(100, 50, 712, 50, 712, 449, 100, 449);
            // Markup characters in the text fields check that they survive writing and reading the
            // XML.
            poly.ColorText = "a<b";
            poly.Wenli = "\"x\" & y";
            poly.WenZi = "'t'>";
            poly.Lines[3].TuYuanType = 2;
            poly.Lines[3].RotaAngle = 90;

            D2Polygon read = new D2Polygon();
            // The read outline is expected at the origin with coordinates on a grid of 5: width
            // 612 becomes 610 and height 399 becomes 400.
            read.ParseTukuXml(poly.tuku_xml, 5);

            Assert.Equal("a<b", read.ColorText);
            Assert.Equal("\"x\" & y", read.Wenli);
            Assert.Equal("'t'>", read.WenZi);
            Assert.Equal(4, read.LineCount);
            AssertP(0, 0, read.Lines[0].P1);
            AssertP(610, 0, read.Lines[0].P2);
            AssertP(610, 400, read.Lines[1].P2);
            AssertP(0, 400, read.Lines[3].P1);
            Assert.Equal(2, read.Lines[3].TuYuanType);
            Assert.Equal(90, read.Lines[3].RotaAngle);
            Assert.Equal(new double[] { 0, 610 }, read.WPrms);
        }

        [Fact]
        public void Move_ShiftsEveryPoint()
        {
            D2Polygon poly = Outline(10, 20, 610, 20, 610, 420, 10, 420);
            poly.Move(5, -30);

            AssertP(15, -10, poly.Lines[0].P1);
            AssertP(615, -10, poly.Lines[0].P2);
        }

        [Fact]
        public void ChangeSize_GivesNewWidthAndHeightAtSameCorner()
        {
            D2Polygon poly = Outline(10, 20, 610, 20, 610, 420, 10, 420);
            poly.ChangeSize(900, 200);

            Assert.Equal(new double[] { 10, 20, 900, 200 }, new[] { poly.MinX, poly.MinY, poly.Width, poly.Height });
            // The far corner (610, 420) goes to (10 + 900, 20 + 200), so the lower corner stays
            // fixed.
            AssertP(910, 220, poly.Lines[2].P1);
        }

        [Fact]
        public void RotaX_MirrorsInsideBoxAndPutsP1Right()
        {
            D2Polygon poly = Outline(10, 20, 110, 20, 10, 220);
            // Mirroring in the box 10 to 110 sends x to 120 minus x; Lines[1] becomes (10, 220) to
            // (110, 20) and is expected with its ends swapped so P1 has the larger x.
            poly.Rota_X(1);

            AssertP(110, 20, poly.Lines[0].P1);
            AssertP(10, 20, poly.Lines[0].P2);
            AssertP(110, 220, poly.Lines[1].P1);
            AssertP(10, 20, poly.Lines[1].P2);
        }

        [Fact]
        public void RotaByAngle_TurnsAboutPoint()
        {
            D2Polygon poly = Outline(10, 20, 310, 20, 310, 220, 10, 220);
            // A quarter turn about (0, 10) maps (10, 20) to (-10, 20) and (310, 220) to (-210,
            // 320); the bounds read next come from ParsePrms.
            poly.RotaByAngle(0, 10, 90, 0);
            poly.ParsePrms();

            AssertP(-10, 20, poly.Lines[0].P1);
            AssertP(-210, 320, poly.Lines[2].P1);
            Assert.Equal(new double[] { -210, -10, 200 }, new[] { poly.MinX, poly.MaxX, poly.Width });
        }

        [Fact]
        public void Draw_SetsPixelsWhereFlippedLinesFall()
        {
            D2Polygon poly = Outline(50, 50, 250, 50, 250, 150, 50, 150);
            using (Bitmap bmp = new Bitmap(400, 400))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                // The pen is 20 wide, so model (x, y) falls on pixel (20 + x, 320 - y).
                poly.Draw(g, new D2P(0, 300), new Pen(Color.Black, 20), false);

                int white = Color.White.ToArgb();
                // The thick first line, from (70, 270) to (270, 270), has straight ends 10 across it.
                Assert.NotEqual(white, bmp.GetPixel(75, 265).ToArgb());
                Assert.NotEqual(white, bmp.GetPixel(75, 275).ToArgb());
                // (65, 262) lies before x 70 and (275, 278) past x 270, so both stay white.
                Assert.Equal(white, bmp.GetPixel(65, 262).ToArgb());
                Assert.Equal(white, bmp.GetPixel(275, 278).ToArgb());
                // These hit the right, top and left edges at model (250, 100), (150, 150) and (50,
                // 100); (170, 220) is inside and (170, 370) is at model y -50, and both stay
                // white.
                Assert.NotEqual(white, bmp.GetPixel(270, 220).ToArgb());
                Assert.NotEqual(white, bmp.GetPixel(170, 170).ToArgb());
                Assert.NotEqual(white, bmp.GetPixel(70, 220).ToArgb());
                Assert.Equal(white, bmp.GetPixel(170, 220).ToArgb());
                Assert.Equal(white, bmp.GetPixel(170, 370).ToArgb());

                // A diagonal first line, from (70, 270) to (170, 170), is thick square to itself.
                g.ResetTransform();
                g.Clear(Color.White);
                Outline(50, 50, 150, 150, 150, 50).Draw(g, new D2P(0, 300), new Pen(Color.Black, 20), false);
                // Both pixels lie 3.5 pixels either side of the diagonal and about 23 along it,
                // inside the pen's half-width of 10.
                Assert.NotEqual(white, bmp.GetPixel(89, 256).ToArgb());
                Assert.NotEqual(white, bmp.GetPixel(84, 251).ToArgb());
            }
        }

        [Fact]
        public void GetNearP_FindsLineWhoseBoxHoldsPoint()
        {
            D2Polygon poly = Outline(10, 10, 10, 60, 110, 10);

            // Only the second line, (10, 60) to (110, 10), has a bounding box holding (50, 20),
            // and its own P1 object is expected back, not a copy.
            Assert.Same(poly.Lines[1].P1, poly.GetNearP(new D2P(50, 20)));
            Assert.Null(poly.GetNearP(new D2P(500, 500)));
        }
    }
}

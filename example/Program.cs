/*
 * Reads a polygon from the XML file in the first argument, resizes it to the width and height
 * given as expressions in the second and third, and draws its outline in black on white into a PNG
 * at the fourth path. It then prints the new size and the polygon's XML. Exit code 1 means an
 * expression failed.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Selnobex.D2Draw.Example
{
    /// <summary>
    /// 读入画布XML，按表达式改变大小，绘制为PNG并输出新尺寸与XML
    /// 用法：xml文件 宽表达式 高表达式 png文件
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            D2Polygon poly;
            double dvw, dvh;
            float fpen;

            poly = new D2Polygon();
            poly.ParseTukuXml(File.ReadAllText(args[0]), 1);
            try
            {
                // Any exception here, such as the FormatException for a non-numeric operand,
                // returns 1 before the polygon is resized.
                dvw = (double)Evaluator.Eval(args[1]);
                dvh = (double)Evaluator.Eval(args[2]);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return 1;
            }
            poly.ChangeSize(dvw, dvh);

            fpen = 10.0f;
            // The bitmap adds one pen width on each side, rounded up: a 600 by 400 polygon with a
            // 10 pen gives 620 by 420 pixels, and the origin passed to Draw puts the corner (MinX,
            // MaxY) at pixel (10, 10).
            using (Pen pen = new Pen(Color.Black, fpen))
            using (Bitmap bmp = new Bitmap((int)Math.Ceiling(poly.Width + 2 * fpen), (int)Math.Ceiling(poly.Height + 2 * fpen)))
            using (Graphics gc = Graphics.FromImage(bmp))
            {
                gc.Clear(Color.White);
                // Draw 把 (x, y) 画在 (_p.X + 笔宽 + x, _p.Y + 笔宽 - y)
                poly.Draw(gc, new D2P(-poly.MinX, poly.MaxY), pen, false);
                bmp.Save(args[3], ImageFormat.Png);
            }

            Console.WriteLine(poly.Width + " x " + poly.Height);
            Console.WriteLine(poly.tuku_xml);
            return 0;
        }
    }
}

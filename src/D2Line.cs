/*
 * Holds one segment of a polygon outline: two endpoint objects, drawing attributes that are only
 * stored and returned here, and a length computed on demand from the current endpoints.
 */
using System;

namespace Selnobex.D2Draw
{
    /// <summary>
    /// 图元线段：从P1到P2
    /// </summary>
    public class D2Line
    {
        /// <summary>
        /// Endpoints start null and are kept by reference, so a D2P assigned here is shared with
        /// whoever else holds it, and moving that point moves this line's end too.
        /// </summary>
        private D2P mpP1;
        private D2P mpP2;
        /// <summary>
        /// The integer type and fold fields default to 0 and the doubles to 0.0 until set, and
        /// nothing in this class checks their ranges.
        /// </summary>
        private int mnTuYuanType;     //图元类型
        private double mdRotaAngle;   //旋转角度
        private int mnHorFoldType;    //水平折叠类型
        private double mdHorFoldParam;
        private int mnVerFoldType;    //垂直折叠类型
        private double mdVerFoldParam;

        public D2Line()
        {
        }
        /// <summary>
        /// 起点
        /// </summary>
        public D2P P1
        {
            get { return mpP1; }
            set { mpP1 = value; }
        }
        /// <summary>
        /// 终点
        /// </summary>
        public D2P P2
        {
            get { return mpP2; }
            set { mpP2 = value; }
        }
        /// <summary>
        /// 线段长度，P1到P2
        /// </summary>
        public double Distance
        {
            get
            {
                // Works in double from the float coordinates and needs both endpoints set; for P1
                // (10, 20) and P2 (610, 420), dx 600 and dy 400 give sqrt(520000), about 721.11.
                double dx = mpP2.X - mpP1.X;
                double dy = mpP2.Y - mpP1.Y;
                return Math.Sqrt(dx * dx + dy * dy);
            }
        }
        /// <summary>
        /// 图元类型
        /// </summary>
        public int TuYuanType
        {
            get { return mnTuYuanType; }
            set { mnTuYuanType = value; }
        }
        /// <summary>
        /// 旋转角度
        /// </summary>
        public double RotaAngle
        {
            get { return mdRotaAngle; }
            set { mdRotaAngle = value; }
        }
        /// <summary>
        /// 水平折叠类型
        /// </summary>
        public int HorFoldType
        {
            get { return mnHorFoldType; }
            set { mnHorFoldType = value; }
        }
        /// <summary>
        /// 水平折叠参数
        /// </summary>
        public double HorFoldParam
        {
            get { return mdHorFoldParam; }
            set { mdHorFoldParam = value; }
        }
        /// <summary>
        /// 垂直折叠类型
        /// </summary>
        public int VerFoldType
        {
            get { return mnVerFoldType; }
            set { mnVerFoldType = value; }
        }
        /// <summary>
        /// 垂直折叠参数
        /// </summary>
        public double VerFoldParam
        {
            get { return mdVerFoldParam; }
            set { mdVerFoldParam = value; }
        }
    }
}

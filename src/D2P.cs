/*
 * A mutable point whose coordinates are stored as float; the double constructor narrows each
 * value, and the parameterless one leaves both at 0.
 */
namespace Selnobex.D2Draw
{
    /// <summary>
    /// 点：图元线段的端点坐标
    /// </summary>
    public class D2P
    {
        private float mfX;
        private float mfY;

        public D2P()
        {
        }
        public D2P(double x, double y)
        {
            // Narrowing loses precision, so 0.1 reads back as about 0.100000001.
            mfX = (float)x;
            mfY = (float)y;
        }
        /// <summary>
        /// X坐标
        /// </summary>
        public float X
        {
            get { return mfX; }
            set { mfX = value; }
        }
        /// <summary>
        /// Y坐标
        /// </summary>
        public float Y
        {
            get { return mfY; }
            set { mfY = value; }
        }
    }
}

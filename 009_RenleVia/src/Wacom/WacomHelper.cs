namespace RenleVia.Wacom {
    /// <summary>
    /// 数位笔坐标计算工具
    /// </summary>
    public class WacomHelper {
        #region 坐标变换

        /// <summary>
        /// Returns {x, y} in book units, and the int casts truncate toward zero. Default branch
        /// example: with screenWidth 1920, Left and Right 300, and waScreenX 1110, x = 810 / 1320 *
        /// bookWidth.
        /// </summary>
        public static int[] GetWacomToPixel(int waX, int waY, int screenWidth, int screenHeight, int bookWidth, int bookHeight, int degree) {
            // The pen axes are swapped. Pen Y feeds the screen X, and pen X is measured from the
            // bottom of the screen; both are scaled alike, by screenHeight / screenWidth.
            int waScreenX = (int) (waY * 1.0D / screenWidth * screenHeight);
            int waScreenY = screenHeight - (int) (1.0D * waX / screenWidth * screenHeight);

            Margin margin = new Margin(300, 300, 200, 200);
            // The screen point is held inside the screen's margins, so the touch point stays inside
            // the book. screenWidth and screenHeight come back unchanged.
            margin.CheckWapix(ref waScreenX, ref waScreenY, ref screenWidth, ref screenHeight);

            int touchX, touchY;

            // 90 and 270 swap the screen spans (as in GetWacomLeftTopOriginalPoint); 0, 180 and any
            // other value use the default branch.
            switch (degree) {
                case 90:
                case 270:
                    touchX = (int) ((waScreenX - margin.Left) * 1.0D / (screenHeight - margin.Left - margin.Right) * bookWidth);
                    touchY = (int) ((waScreenY - margin.Top) * 1.0D / (screenWidth - margin.Top - margin.Bottom) * bookHeight);
                    break;
                default:
                    touchX = (int) ((waScreenX - margin.Left) * 1.0D / (screenWidth - margin.Left - margin.Right) * bookWidth);
                    touchY = (int) ((waScreenY - margin.Top) * 1.0D / (screenHeight - margin.Top - margin.Bottom) * bookHeight);
                    break;
            }
            
            return new[] { touchX, touchY };
        }

        public static int[] GetWacomLeftTopOriginalPoint(int waX, int waY, int bookWidth, int bookHeight, int degree) {
            // This Margin sets Left and Right to 300 and Top and Bottom to 200, so it differs from
            // the parameterless constructor.
            Margin margin = new Margin(300, 300, 200, 200);
            margin.CheckWapix(ref waX, ref waY, ref bookWidth, ref bookHeight);
            int originX = 0;
            int originY = 0;

            // A degree other than these four returns {0, 0}.
            switch (degree) {
                case 0:
                case 180:
                    // Example: waX 10500 with Left + Right = 600 gives 10500 - 10500 / 21000 * 600
                    // = 10200.
                    originX = (int) (waX - 1.0D * waX / 21000 * (margin.Left + margin.Right));
                    originY = (int) (waY - 1.0D * waY / 15000 * (margin.Top + margin.Bottom));
                    break;
                case 90:
                case 270:
                    // For 90 and 270 the margin pairs are swapped between the X and Y scaling.
                    originX = (int) (waX - 1.0D * waX / 21000 * (margin.Top + margin.Bottom));
                    originY = (int) (waY - 1.0D * waY / 15000 * (margin.Left + margin.Right));
                    break;
            }

            return new[] {originX, originY};
        }

        /// <summary>
        /// 边距，这个边距的存在导致与坐标的转换变的很奇怪
        /// </summary>
        public class Margin {
            // 左边的边距
            private int _left;
            // 右边的边距
            private int _right;
            // 顶部边距
            private int _top;
            // 底部边距
            private int _bottom;

            #region 构造子

            /// <summary>
            /// 默认构造子
            /// </summary>
            public Margin() {
                this.Top = 300;
                this.Left = 300;
                this.Bottom = 200;
                this.Right = 200;
            }

            /// <summary>
            /// 根据留白的边距参数进行构造，创建一个四个边距都相同的新的 Margin 实例。
            /// </summary>
            /// <param name="all"></param>
            public Margin(int all) {
                this.Top = all;
                this.Left = all;
                this.Bottom = all;
                this.Right = all;
            }

            /// <summary>
            /// 根据留白的边距参数进行构造
            /// </summary>
            /// <param name="left"></param>
            /// <param name="right"></param>
            /// <param name="top"></param>
            /// <param name="bottom"></param>
            public Margin(int left, int right, int top, int bottom) {
                this.Left = left;
                this.Right = right;
                this.Top = top;
                this.Bottom = bottom;
            }

            #endregion

            #region 属性

            /// <summary>
            /// 左边距
            /// </summary>
            public int Left {
                get { return _left; }
                set { _left = value; }
            }

            /// <summary>
            /// 右边距
            /// </summary>
            public int Right {
                get { return _right; }
                set { _right = value; }
            }

            /// <summary>
            /// 上边距
            /// </summary>
            public int Top {
                get { return _top; }
                set { _top = value; }
            }

            /// <summary>
            /// 底边距
            /// </summary>
            public int Bottom {
                get { return _bottom; }
                set { _bottom = value; }
            }


            public int All {
                // The getter returns the sum while the setter sets each side. Setting All = 100
                // then reading All gives 400.
                get { return Left + Right + Top + Bottom; }
                set {
                    Left = value;
                    Right = value;
                    Top = value;
                    Bottom = value;
                }
            }

            #endregion

            /// <summary>
            /// 校准屏幕坐标
            /// </summary>
            /// <param name="waX"></param>
            /// <param name="waY"></param>
            /// <param name="bookWidth"></param>
            /// <param name="bookHeight"></param>
            public void CheckWapix(ref int waX, ref int waY, ref int bookWidth, ref int bookHeight) {
                if (waX < 0) {
                    waX = 0;
                }
                if (waY < 0) {
                    waY = 0;
                }

                // This check makes the earlier check against zero redundant when Left and Top are
                // non-negative.
                if (waX < Left) {
                    waX = Left;
                }
                if (waY < Top) {
                    waY = Top;
                }

                // This check runs last, so if bookWidth - Right is below Left, the upper bound
                // wins. Example: bookWidth 21000 with Left and Right 300 clamps waX into 300 to
                // 20700.
                if (waX > bookWidth - Right) {
                    waX = bookWidth - Right;
                }
                if (waY > bookHeight - Bottom) {
                    waY = bookHeight - Bottom;
                }
            }

            // 默认的边距
            public static readonly Margin DefaultMargin = new Margin(600);

            // 没有边距
            public static readonly Margin Empty = new Margin(0);
        }

        #endregion
    }
}

// Stand-in for the Brareza answer access point SDK: only the two types that 010's BrarezaApUtils
// takes (an answer card's choice and a pen point); the SDK's device code is not rebuilt.
namespace RenleVia.Core
{
    /// <summary>
    /// Choices pressed on an answer card.
    /// </summary>
    [System.Flags]
    public enum Answer
    {
        None = 0,
        A = 1,
        B = 2,
        C = 4,
        D = 8,
        E = 16,
        F = 32,
        G = 64,
        True = 128,
        False = 256
    }

    /// <summary>
    /// A pen point of an answer card (device units).
    /// </summary>
    public struct Point
    {
        public int X;
        public int Y;
        public int Pressure;

        public Point(int x, int y, int pressure)
        {
            X = x;
            Y = y;
            Pressure = pressure;
        }
    }
}

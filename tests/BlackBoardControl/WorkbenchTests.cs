using BlackBoardControl;
using Xunit;

namespace Tests.BlackBoardControl
{
    public class WorkbenchTests
    {
        [Fact]
        public void EraserWidthsCarryTheirCursorsAndUnknownWidthsFallBackToSmall()
        {
            var factory = EraserWidthFactory.Instance;
            Assert.Equal(6, factory.GetEraserWidths().Count);
            Assert.All(factory.GetEraserWidths(), w => Assert.NotNull(w.Cursor));
            Assert.Equal("巨大", factory.GetEraserWidth(360.5f).Name);
            Assert.Equal("小号", factory.GetEraserWidth(59.9f).Name);
        }

        [Fact]
        public void NumberedCursorIsServedAtTheAskedSizeAndAMissingOneIsNull()
        {
            Assert.NotNull(ColorCursor.TryLoadCursor(114, 384, 384));
            Assert.Null(ColorCursor.TryLoadCursor(999, 32, 32));
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using BlackBoardControl;
using BlackBoardControl.Controller;
using BlackBoardControl.Event;
using BlackBoardControl.Model;
using Xunit;

namespace Tests.BlackBoardWorkbench
{
    public class WorkbenchTests
    {
        private static readonly Color Red = Color.FromArgb(212, 48, 48);

        private static TransparentWorkbench NewBoard(ControllerMode mode)
        {
            TransparentWorkbench board = new TransparentWorkbench();
            board.Size = new Size(400, 300);
            board.Paper = Document.CreateDocument(new Size(400, 300)).PapersInternal[0];
            board.Mode = mode;
            board.PenColor = Red;
            board.PenWidth = 6;
            board.EraserWidth = 30;
            return board;
        }

        private static void Drag(TransparentWorkbench board, Point from, Point to)
        {
            IController controller = board;
            controller.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
            controller.OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, (from.X + to.X) / 2, (from.Y + to.Y) / 2, 0));
            controller.OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
            controller.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
        }

        private static Color PixelOf(TransparentWorkbench board, int x, int y)
        {
            using (Bitmap bitmap = (Bitmap)board.Paper.CaptureEntireRegion())
            {
                return Color.FromArgb(bitmap.GetPixel(x, y).ToArgb());
            }
        }

        [Fact]
        public void MouseDragDrawsInPenColourAndWidthTheEraserCutsItAndUndoBringsItBack()
        {
            TransparentWorkbench board = NewBoard(ControllerMode.DrawPen);
            Drag(board, new Point(50, 100), new Point(350, 100));
            Assert.Equal(Red.ToArgb(), PixelOf(board, 200, 102).ToArgb());
            Assert.Equal(Color.White.ToArgb(), PixelOf(board, 200, 106).ToArgb());

            board.Mode = ControllerMode.DrawEraser;
            Drag(board, new Point(200, 50), new Point(200, 150));
            Assert.Equal(Color.White.ToArgb(), PixelOf(board, 200, 100).ToArgb());
            Assert.Equal(Red.ToArgb(), PixelOf(board, 100, 100).ToArgb());

            Assert.True(board.Paper.Undo());
            Assert.Equal(Red.ToArgb(), PixelOf(board, 200, 100).ToArgb());
        }

        [Fact]
        public void ArrowModeDrawsAnArrowThatSelectModeDragsAway()
        {
            TransparentWorkbench board = NewBoard(ControllerMode.DrawArrow);
            Drag(board, new Point(50, 200), new Point(300, 200));
            Assert.Equal(Red.ToArgb(), PixelOf(board, 150, 200).ToArgb());

            board.Mode = ControllerMode.Select;
            Drag(board, new Point(150, 200), new Point(150, 260));
            Assert.Equal(Color.White.ToArgb(), PixelOf(board, 150, 200).ToArgb());
            Assert.Equal(Red.ToArgb(), PixelOf(board, 150, 260).ToArgb());
        }

        [Fact]
        public void CopiedObjectsAllPasteWhereTheBoardWasLastClicked()
        {
            TransparentWorkbench board = NewBoard(ControllerMode.DrawPen);
            Drag(board, new Point(50, 50), new Point(100, 50));
            Drag(board, new Point(50, 80), new Point(100, 80));
            board.Paper.SelectAllObjects();
            board.CopyObject();
            board.Mode = ControllerMode.Select;
            IController controller = board;
            controller.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 250, 200, 0));
            controller.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 250, 200, 0));
            board.PastObject();
            Assert.Equal(4, board.Paper.ObjectCount);
            Assert.Equal(Red.ToArgb(), PixelOf(board, 275, 233).ToArgb());
        }

        [Fact]
        public void SelectModeMenuArrangesCopiesPastesAndDeletesWhatTheRightClickSelected()
        {
            TransparentWorkbench board = NewBoard(ControllerMode.DrawPen);
            new Form().Controls.Add(board);
            Drag(board, new Point(50, 100), new Point(350, 100));
            board.PenColor = Color.Blue;
            Drag(board, new Point(200, 50), new Point(200, 150));
            ContextMenuStrip menu = board.ContextMenuStrip;
            menu.Show(board, new Point(10, 10));
            Assert.False(menu.Visible);

            board.Mode = ControllerMode.Select;
            menu.Show(board, new Point(10, 10));
            Assert.True(menu.Visible);
            menu.Close();
            IController controller = board;
            controller.OnMouseDown(new MouseEventArgs(MouseButtons.Right, 1, 100, 100, 0));
            controller.OnMouseUp(new MouseEventArgs(MouseButtons.Right, 1, 100, 100, 0));
            controller.OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, 100, 100, 0));
            ((ToolStripMenuItem)menu.Items["arrangeMenuItem"]).DropDownItems[0].PerformClick();
            Assert.Equal(Red.ToArgb(), PixelOf(board, 200, 100).ToArgb());

            menu.Items["copyMenuItem"].PerformClick();
            controller.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 100, 200, 0));
            controller.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 100, 200, 0));
            menu.Items["pasteMenuItem"].PerformClick();
            Assert.Equal(Red.ToArgb(), PixelOf(board, 200, 203).ToArgb());
            menu.Items["deleteMenuItem"].PerformClick();
            Assert.Equal(Color.White.ToArgb(), PixelOf(board, 200, 203).ToArgb());
        }

        [Fact]
        public void AZoomedBoardDrawsOnThePageAtThePointUnderThePointer()
        {
            TransparentWorkbench board = NewBoard(ControllerMode.DrawPen);
            board.ScaleBoard = new Matrix(2, 0, 0, 2, 0, 0);
            Drag(board, new Point(100, 100), new Point(300, 100));
            Assert.Equal(Red.ToArgb(), PixelOf(board, 100, 50).ToArgb());
            Assert.Equal(Color.White.ToArgb(), PixelOf(board, 200, 100).ToArgb());
        }

        [Fact]
        public void SmartTagClickReportsTheObjectsUnderThePointer()
        {
            TransparentWorkbench board = NewBoard(ControllerMode.DrawPen);
            Drag(board, new Point(50, 100), new Point(350, 100));
            board.Mode = ControllerMode.SmartTag;
            var found = new List<FindObject2DFinishedEventArgs>();
            board.MouseClickFindObject2DFinished += (sender, e) => found.Add(e);
            IController controller = board;
            controller.OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, 200, 250, 0));
            controller.OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, 200, 100, 0));
            Assert.Single(found);
            Assert.Single(found[0].Object2Ds);
            Assert.Equal(new Point(200, 100), found[0].Location);
        }

        [Fact]
        public void WacomAndAnotoPenPointsLandScaledOnTheBoard()
        {
            TransparentWorkbench board = NewBoard(ControllerMode.DrawPen);
            IWacomPenController wacom = board;
            // Pad 21000 x 15000 on a 400 x 300 board: (5250, 7500) is (100, 150).
            List<InkPoint> points = new List<InkPoint>();
            for (int x = 5250; x <= 15750; x += 525)
            {
                InkPoint point = new InkPoint(x, 7500, 300, 0, System.DateTime.Now, "pad", x, 7500);
                points.Add(point);
                wacom.OnPenNewCoordinate(point);
            }
            wacom.OnPenUp(points);
            Assert.Equal(Red.ToArgb(), PixelOf(board, 200, 150).ToArgb());

            IAnotoPenController anoto = board;
            // Book 4255 x 3255 units: 10 units a pixel after the 255 taken off.
            anoto.OnPenDown("pen", 0, 1, true, 0, 0, 0, false);
            for (int y = 500; y <= 2500; y += 500)
            {
                anoto.OnPenNewCoordinate("pen", 0, "1", 3000, y, 0, 0, 4255, 3255);
            }
            anoto.OnPenUp("pen", 0, 1, false, true);
            Assert.Equal(Red.ToArgb(), PixelOf(board, 300, 150).ToArgb());
            Assert.Equal(Color.White.ToArgb(), PixelOf(board, 300, 280).ToArgb());
        }

        [Fact]
        public void VariableWidthWacomStrokesTakeThePenWidthStepOfTheirPressure()
        {
            // A light and a heavy stroke take the preset's first and last widths, its minimum and maximum.
            foreach (var preset in new[] { ("heavy", new[] { 6.8f, 9.8f }), ("fine", new[] { 0.75f, 0.9f }) })
            {
                TransparentWorkbench board = NewBoard(ControllerMode.DrawPen);
                board.PenWidthMode = PenWidthMode.VariableWidth;
                board.PenWidthObject = PenWidthFactory.Instance.GetPenWidth(preset.Item1);
                IWacomPenController wacom = board;
                foreach (int pressure in new[] { 100, 1100 })
                {
                    List<InkPoint> points = new List<InkPoint>();
                    for (int x = 5250; x <= 15750; x += 5250)
                    {
                        points.Add(new InkPoint(x, 7500, pressure, 0, System.DateTime.Now, "pad", x, 7500));
                        wacom.OnPenNewCoordinate(points[points.Count - 1]);
                    }
                    wacom.OnPenUp(points);
                }
                Assert.Equal(preset.Item2, board.Paper.GetObjects().SelectMany(layer => layer).Select(o => o.Width));
            }
        }

        [Fact]
        public void TurnedPadPointsAreMirroredIntoTheBoardAndPointsOffThePadRejected()
        {
            TransparentWorkbench board = new TransparentWorkbench();
            Assert.Equal(new[] { 700, 450 }, board.GetWacomToPixel(2625, 3750, 800, 600, 21000, 15000, 180));
            Assert.Equal(new[] { 600, 200 }, board.GetWacomToPixel(7000, 3750, 800, 600, 21000, 15000, 90));
            Assert.False(board.IsValidWacomPoint(21001, 10, 21000, 15000, 0));
        }

        [Fact]
        public void PenColourWidthAndEraserListsReturnTheirEntries()
        {
            Assert.Equal(Red.ToArgb(), PenColorFactory.Instance.GetPenColorByName("深红").Color.ToArgb());
            Assert.Equal(6, PenWidthFactory.Instance.GetPenWidths().Count);
            Assert.Equal(10f, PenWidthFactory.Instance.GetPenWidth("heavy").Width);
            var erasers = EraserWidthFactory.Instance;
            Assert.Equal(6, erasers.GetEraserWidths().Count);
            Assert.All(erasers.GetEraserWidths(), w => Assert.NotNull(w.Cursor));
            Assert.Equal("小号", erasers.GetEraserWidth(59.9f).Name);
        }

        [Fact]
        public void NumberedCursorIsServedAtTheAskedSizeAndAMissingOneIsNull()
        {
            Assert.NotNull(ColorCursor.TryLoadCursor(114, 384, 384));
            Assert.Null(ColorCursor.TryLoadCursor(999, 32, 32));
        }
    }
}

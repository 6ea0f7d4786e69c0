using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.IO;
using BlackBoardControl;
using BlackBoardControl.Controller;
using BlackBoardControl.Model;
using RecordDrawing;
using Xunit;

namespace Tests.BlackBoard
{
    public class PageDrawingTests
    {
        private static IPaper NewPage()
        {
            return Document.CreateDocument(new Size(400, 300)).PapersInternal[0];
        }

        private static void Stroke(IPaper page, ObjectType type, Point from, Point to, params object[] args)
        {
            page.BeginNewObject(type, from, null, args);
            page.ModifyNewObject(new PointF((from.X + to.X) / 2f, (from.Y + to.Y) / 2f), null);
            page.EndNewObject(to, null);
        }

        private static Color PixelOf(IPaper page, int x, int y)
        {
            using (Bitmap bitmap = (Bitmap)page.CaptureEntireRegion())
            {
                return bitmap.GetPixel(x, y);
            }
        }

        [Fact]
        public void PenHighlighterArrowAndRegionShowInTheExportedPng()
        {
            IPaper page = NewPage();
            Stroke(page, ObjectType.WatercolorPen, new Point(20, 50), new Point(380, 50), Color.Red, 8f);
            Stroke(page, ObjectType.WatercolorPen, new Point(200, 20), new Point(200, 120), Color.Yellow, 16f, true);
            Stroke(page, ObjectType.Arrow, new Point(20, 150), new Point(300, 150), Color.Blue, 4f, DashStyle.Solid);
            page.NewObject(ObjectType.Region, Point.Empty, null, new PointF[][] { new[] { new PointF(50, 200), new PointF(150, 200), new PointF(150, 280), new PointF(50, 280) } }, Color.Green);
            Assert.Equal(4, page.ObjectCount);

            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string file = Path.Combine(folder, "page.png");
                using (Image image = page.CaptureEntireRegion())
                {
                    image.Save(file, ImageFormat.Png);
                }
                using (Bitmap png = new Bitmap(file))
                {
                    Assert.Equal(Color.Red.ToArgb(), png.GetPixel(100, 50).ToArgb());
                    Assert.Equal(Color.White.ToArgb(), png.GetPixel(100, 60).ToArgb());
                    // The highlighter is translucent: on white it is pale yellow, over the red stroke red shows through.
                    Color onWhite = png.GetPixel(200, 100);
                    Assert.True(onWhite.R > 250 && onWhite.G > 250 && onWhite.B > 100 && onWhite.B < 160, onWhite.ToString());
                    Color overRed = png.GetPixel(200, 50);
                    Assert.True(overRed.R > 250 && overRed.G > 100 && overRed.G < 160 && overRed.B < 10, overRed.ToString());
                    Assert.Equal(Color.Blue.ToArgb(), png.GetPixel(100, 150).ToArgb());
                    // The arrow's head is wider than its shaft.
                    Assert.Equal(Color.Blue.ToArgb(), png.GetPixel(290, 153).ToArgb());
                    Assert.Equal(Color.White.ToArgb(), png.GetPixel(100, 153).ToArgb());
                    Assert.Equal(Color.Green.ToArgb(), png.GetPixel(100, 240).ToArgb());
                    Assert.Equal(Color.White.ToArgb(), png.GetPixel(160, 240).ToArgb());
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ErasingSplitsTheStrokeAndUndoRedoTakeItBack()
        {
            IPaper page = NewPage();
            Assert.False(page.Undo());
            Stroke(page, ObjectType.WatercolorPen, new Point(20, 50), new Point(380, 50), Color.Black, 6f);

            page.Erase(new Point(200, 30), new Point(200, 70), 20, null);
            Assert.Equal(2, page.ObjectCount);
            Assert.Equal(Color.White.ToArgb(), PixelOf(page, 200, 50).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), PixelOf(page, 100, 50).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), PixelOf(page, 300, 50).ToArgb());

            // An erase that meets nothing changes nothing and takes no undo step.
            page.Erase(new Point(200, 200), new Point(220, 200), 20, null);
            Assert.True(page.Undo());
            Assert.Equal(1, page.ObjectCount);
            Assert.Equal(Color.Black.ToArgb(), PixelOf(page, 200, 50).ToArgb());
            Assert.True(page.Redo());
            Assert.Equal(2, page.ObjectCount);
            Assert.False(page.Redo());
            Assert.True(page.UndoAll());
            Assert.Equal(0, page.ObjectCount);

            // The eraser tool leaves a stroke of the page's colour over what it crosses.
            Stroke(page, ObjectType.WatercolorPen, new Point(20, 50), new Point(380, 50), Color.Black, 6f);
            Stroke(page, ObjectType.Eraser, new Point(300, 30), new Point(300, 70), 20f);
            Assert.Equal(2, page.ObjectCount);
            Assert.Equal(Color.White.ToArgb(), PixelOf(page, 300, 50).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), PixelOf(page, 280, 50).ToArgb());
        }

        [Fact]
        public void ASelectedObjectMovesUnlessLocked()
        {
            IPaper page = NewPage();
            Stroke(page, ObjectType.WatercolorPen, new Point(20, 50), new Point(380, 50), Color.Black, 6f);
            Assert.Equal(0, page.SelectObjects(new Point(100, 150), null, false));
            Assert.Equal(1, page.SelectObjects(new Point(100, 51), null, false));

            page.Translate(new Point(100, 50), new Point(100, 150), null);
            Assert.Equal(Color.White.ToArgb(), PixelOf(page, 100, 50).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), PixelOf(page, 100, 150).ToArgb());

            page.LockObjects();
            page.Translate(new Point(100, 150), new Point(100, 250), null);
            Assert.Equal(Color.Black.ToArgb(), PixelOf(page, 100, 150).ToArgb());
        }

        private class CountingView : BlackBoardControl.View.IView
        {
            public int Invalidated;
            public IPaper Paper { get; set; }
            public IntPtr Handle { get { return IntPtr.Zero; } }
            public bool Modifiable { get { return true; } }
            public void Invalidate() { Invalidated++; }
        }

        [Fact]
        public void ChangesRepaintTheAttachedViewsUntilTheyAreRemoved()
        {
            IPaper page = NewPage();
            CountingView view = new CountingView();
            page.AddViews(view);
            Assert.Same(view, page.ModifiableView);
            Stroke(page, ObjectType.WatercolorPen, new Point(20, 50), new Point(380, 50), Color.Black, 6f);
            Assert.True(view.Invalidated > 0);

            page.DelViews(view);
            int invalidated = view.Invalidated;
            page.BackColor = Color.Black;
            Assert.Equal(invalidated, view.Invalidated);
            Assert.Null(page.ModifiableView);
        }

        [Fact]
        public void BackColourIsAnUndoableStep()
        {
            IPaper page = NewPage();
            page.BackColor = Color.Black;
            Assert.Equal(Color.Black.ToArgb(), PixelOf(page, 10, 10).ToArgb());
            Assert.True(page.Undo());
            Assert.Equal(Color.White.ToArgb(), PixelOf(page, 10, 10).ToArgb());
        }

        [Fact]
        public void PicturesTakeTheirPlaceAndSizeFromTheImageDataAndTheBackImageFillsThePage()
        {
            Paper page = (Paper)NewPage();
            using (Bitmap red = new Bitmap(10, 10))
            using (Bitmap blue = new Bitmap(400, 300))
            {
                using (Graphics g = Graphics.FromImage(red)) g.Clear(Color.Red);
                using (Graphics g = Graphics.FromImage(blue)) g.Clear(Color.Blue);
                page.AddBackGroundImage("blue.png", blue.Size, blue, null);
                page.SetImage("red.png", red.Size, red, new global::Entity.Bean.ImageData { X = 50, Y = 50, width = 20, height = 20, name = "a" }, Layer.StageLayerMiddle);
                Assert.Equal("blue.png", page.BackImageName);
                Assert.Equal(Color.Blue.ToArgb(), PixelOf(page, 390, 290).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), PixelOf(page, 67, 67).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), PixelOf(page, 75, 75).ToArgb());

                page.DeleteImage(Layer.StageLayerMiddle, "a");
                page.AddBackGroundColor("");
                Assert.Equal(Color.White.ToArgb(), PixelOf(page, 60, 60).ToArgb());
            }
        }

        [Fact]
        public void CopiedObjectsPasteAtThePointAndZOrderDecidesWhatShows()
        {
            IPaper page = NewPage();
            page.NewObject(ObjectType.Region, Point.Empty, null, new PointF[][] { new[] { new PointF(0, 0), new PointF(40, 0), new PointF(40, 40), new PointF(0, 40) } }, Color.Green);
            page.SelectAllObjects();
            page.CopyObjects();
            page.PasteObjects(PasteType.Region, new Point(20, 20), null);
            Assert.Equal(2, page.ObjectCount);
            Assert.Equal(Color.Green.ToArgb(), PixelOf(page, 50, 50).ToArgb());

            page.ModifyObjects(ObjectType.Region, Color.Red);
            Assert.Equal(Color.Red.ToArgb(), PixelOf(page, 30, 30).ToArgb());
            ((ILayer)page).MoveToLast();
            Assert.Equal(Color.Green.ToArgb(), PixelOf(page, 30, 30).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), PixelOf(page, 50, 50).ToArgb());
        }

        [Fact]
        public void UndoingADragBringsTheGroupedTextAndStrokeBackAsTheyWere()
        {
            Paper page = (Paper)NewPage();
            using (Bitmap red = new Bitmap(20, 20))
            {
                using (Graphics g = Graphics.FromImage(red)) g.Clear(Color.Red);
                page.NewObject(ObjectType.Text, new PointF(10, 10), null, red, "<b>hi</b>", "t");
                Stroke(page, ObjectType.WatercolorPen, new Point(20, 100), new Point(380, 100), Color.Black, 6f);
                page.SelectAllObjects();
                page.GroupObjects();
                page.Translate(new Point(0, 0), new Point(0, 50), null);
                page.Translate(new Point(0, 50), new Point(0, 100), null);

                Assert.True(page.Undo());
                Assert.Equal(Color.Red.ToArgb(), PixelOf(page, 15, 15).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), PixelOf(page, 200, 100).ToArgb());
                Assert.NotNull(page.GetObject2D(Layer.StageLayerTop, "t"));
                Assert.Equal(2, page.SelectObjects(new Point(200, 100), null, false));
            }
        }
    }

    public class DocumentPageTests
    {
        [Fact]
        public void APageBelongsToTheDocumentItIsMadeOrPastedIn()
        {
            IDocument first = Document.CreateDocument(new Size(100, 100));
            IDocument second = Document.CreateDocument(new Size(100, 100));
            Assert.Same(first, first.PapersInternal[0].Owner);
            Assert.Same(first, first.InsertPaper(0).Owner);
            first.CopyPaper(0);
            second.PastePaper(0);
            Assert.Same(second, second.PapersInternal[0].Owner);
        }

        [Fact]
        public void PagesAreTakenByIdInTheGivenOrderAndKnowTheirIndex()
        {
            IDocument document = Document.CreateDocument(new Size(100, 100));
            IPaper a = document.PapersInternal[0];
            IPaper b = document.NewPaper();
            Assert.Equal(new[] { b, a }, document.GetPapersByIds(new[] { b.Id, "none", a.Id }));
            Assert.Equal(1, ((Paper)b).GetLastPaperPageIndex("pen"));
        }

        [Fact]
        public void PagesInsertDeleteMoveCopyCutAndPasteInOrder()
        {
            IDocument document = Document.CreateDocument(new Size(100, 100));
            IPaper a = document.PapersInternal[0];
            IPaper b = document.NewPaper();
            IPaper c = document.NewPaper();
            IPaper x = document.InsertPaper(1);
            Assert.Equal(new[] { a, x, b, c }, document.PapersInternal);
            document.DeletePaper(1);
            Assert.Equal(new[] { a, b, c }, document.PapersInternal);
            document.MovePaper(0, 2);
            Assert.Equal(new[] { b, c, a }, document.PapersInternal);

            b.NewObject(ObjectType.WatercolorPen, new Point(10, 10), null, Color.Black, 4f);
            document.CopyPaper(0);
            document.PastePaper(2);
            IPaper pasted = document.PapersInternal[2];
            Assert.NotSame(b, pasted);
            Assert.Equal(1, pasted.ObjectCount);

            document.CutPaper(0);
            Assert.Equal(3, document.PapersInternal.Count);
            Assert.Equal(0, document.PapersInternal[0].ObjectCount);
            Assert.Same(c, document.PapersInternal[1]);
            Assert.Same(pasted, document.PapersInternal[2]);
            document.PastePaper(0);
            Assert.Equal(1, document.PapersInternal[0].ObjectCount);
        }

        [Fact]
        public void TheLastPageIsReplacedAndTheSlideFollowsThePages()
        {
            PririraFile file = new PririraFile();
            IDocument document = Document.CreateDocument(new Size(100, 100), file);
            document.NewPaper();
            Assert.Equal(2, file.Slide.Count);
            document.DeletePaper(0);
            document.DeletePaper(0);
            Assert.Equal(1, document.PapersInternal.Count);
            Assert.Equal(new[] { document.PapersInternal[0].XmlData }, file.Slide);
            Assert.Equal(document.PapersInternal, document.Papers);
        }
    }
    public class PenInputTests
    {
        private static InkPoint Ink(int x, int y, int pressure)
        {
            return new InkPoint(x, y, pressure, 0, DateTime.Now, "pen", x, y);
        }

        [Fact]
        public void PenPointsDrawEraseAndTakeTheirWidthFromPressure()
        {
            Paper paper = (Paper)Document.CreateDocument(new Size(400, 300)).PapersInternal[0];
            PaperContext context = paper.PaperContext;
            context.PenColor = Color.Red;
            context.PenWidth = 6f;
            for (int x = 20; x <= 380; x += 40)
            {
                context.OnPenNewCoordinate(paper, Ink(x, 50, 500), true);
            }
            context.OnPenUp(paper, new List<InkPoint>(), true);

            context.Mode = ControllerMode.DrawEraser;
            context.EraserWidth = 20f;
            context.OnPenNewCoordinate(paper, Ink(200, 30, 500), true);
            context.OnPenNewCoordinate(paper, Ink(200, 70, 500), true);
            context.OnPenUp(paper, new List<InkPoint>(), true);

            // A stroke handed over whole at pen up; heavy pressure picks the widest step of the pen width.
            context.Mode = ControllerMode.DrawPen;
            context.PenWidthMode = PenWidthMode.VariableWidth;
            context.PenWidthObject = PenWidthFactory.Instance.GetPenWidth("HEAVY");
            context.OnPenUp(paper, new List<InkPoint> { Ink(20, 150, 1000), Ink(380, 150, 1000) }, true);
            context.OnPenUp(paper, new List<InkPoint> { Ink(20, 250, 100), Ink(380, 250, 100) }, true);

            Assert.Equal(4, paper.ObjectCount);
            using (Bitmap bitmap = (Bitmap)paper.CaptureEntireRegion())
            {
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(100, 50).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(200, 50).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(100, 154).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(100, 254).ToArgb());
            }
        }
    }
}

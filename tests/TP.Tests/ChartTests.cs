/*
 * Drives the whole program through its main window, as a user would. Each test inherits Gui, whose
 * constructor opens a fresh Form1. Most tests begin with "New", "Demo" or NewLine, and Chart then
 * reads the one MDI child they create. Places, transitions and lines are added through the chart's
 * context menus and raised mouse events, and modal boxes are answered through Answer, whose
 * returned message texts are compared exactly. The checks cover both the controls and the static
 * TreeData model behind them, including the id scheme: a new element takes Chart.id_num, a
 * transition owns transits id and id*100, and AGVs are numbered from 100.
 */
using System.IO;
using System.Windows.Forms;
using System.Xml;
using TP;
using TP_library.Data;
using TP_library.Service;
using Xunit;

namespace TP.Tests
{
    /// <summary>
    /// The main window and its chart, each test from the program's start.
    /// </summary>
    public class ChartTests : Gui
    {
        /// <summary>
        /// Before any click there is an MDI container with no chart, only New and Demo enabled, and
        /// the info tab control hidden.
        /// </summary>
        [Fact]
        public void Start_OpensMainWindowWithMenuStatusBarAndNoChart()
        {
            Assert.True(main.IsMdiContainer);
            Assert.Empty(main.MdiChildren);
            Assert.True(Menu("New").Enabled);
            Assert.True(Menu("Demo").Enabled);
            Assert.False(Menu("Save").Enabled);
            Assert.False(Menu("View").Enabled);
            // A non-null Owner shows the status label is placed on a strip, not left loose.
            Assert.NotNull(main.toolStripStatusLabel1.Owner);
            Assert.False(main.tabControl1.Visible);
        }

        [Fact]
        public void NewChart_IsEmptyAndItsFirstTransitionWorksBothWays()
        {
            // After New the menu no longer offers New or Demo, so every later Chart call reads
            // this single chart.
            Click("New");
            Assert.Empty(Chart.Controls);
            Assert.False(Menu("New").Enabled);
            Assert.False(Menu("Demo").Enabled);

            // AddPrechod returns the control at id_num - 1, so adding an element uses id_num and
            // then advances it.
            PrechodUControl p = AddPrechod(100, 100);
            Assert.NotNull(TreeData.GetTransit(p.ID));
            // The second transit, id*100, is registered for the reverse direction, and
            // GetPrechodbyID resolves that id to the same control.
            Assert.NotNull(TreeData.GetTransit(p.ID * 100));
            Assert.Same(p, Chart.GetPrechodbyID(p.ID * 100));

            // Numbered from 1, as the Demo is, a transition up to 10 has a twin up to 1000.
            Chart.id_num = 10;
            // With id_num at 10 the transition gets id 10, and its twin 10 * 100 = 1000 must still
            // resolve to it.
            PrechodUControl ten = AddPrechod(200, 100);
            Assert.Same(ten, Chart.GetPrechodbyID(1000));
        }

        [Fact]
        public void AddPlace_AtThePointWithIdStatusAndStar()
        {
            Click("New");
            MiestoUControl m = AddMiesto(200, 150);

            // The place is 38 pixels wide at zoom 1 (57 at 1.5, 19 at 0.5), so it is centred on
            // 200:150 with left 181 and top 131.
            Assert.Equal(200 - 19, m.Left);
            Assert.Equal(150 - 19, m.Top);
            // Region must be set, or IsEmpty throws on null, and it must cover some area.
            using (System.Drawing.Graphics g = m.CreateGraphics())
                Assert.False(m.Region.IsEmpty(g));
            Assert.NotNull(TreeData.GetPlace(m.ID));
            // The status text names the chart that got the place, and the star in the title marks
            // it unsaved.
            Assert.Equal("Nové miesto pridané v: Chart", main.toolStripStatusLabel1.Text);
            Assert.EndsWith("*", Chart.Text);
        }

        [Fact]
        public void AddTransition_WithLabelsAndBothTransits()
        {
            Click("New");
            PrechodUControl p = AddPrechod(200, 150);

            // label2 shows the transition's id, and label1 its length, which starts at 1.
            Assert.Equal(p.ID.ToString(), p.label2.Text);
            Assert.Equal("1", p.label1.Text);
            Assert.Equal(p.ID, TreeData.GetTransit(p.ID).Id);
            Assert.Equal(p.ID * 100, TreeData.GetTransit(p.ID * 100).Id);
        }

        [Fact]
        public void DrawPath_FromPlaceAndByDoubleClickFromTransition_SetsTransitsBothWays()
        {
            Click("New");
            MiestoUControl a = AddMiesto(100, 200);
            PrechodUControl t = AddPrechod(200, 200);
            MiestoUControl b = AddMiesto(300, 200);
            // With only one side of the transition linked, its transits still have no places; they
            // are filled once both sides are joined.
            Link(a, t);
            Assert.Equal(1, Chart.links_count);
            Assert.Null(TreeData.GetTransit(t.ID).InputPlace);

            // A double-click on the transition starts a line from it, and the next click on a
            // place ends it there.
            Mouse(t, "OnMouseDoubleClick", MouseButtons.Left, 5, 5);
            ClickOn(b);

            Assert.Equal(2, Chart.links_count);
            // Forward transit t.ID runs a to b, and its reverse t.ID*100 runs b to a.
            Assert.Equal(a.ID, TreeData.GetTransit(t.ID).InputPlace.Id);
            Assert.Equal(b.ID, TreeData.GetTransit(t.ID).OutputPlace.Id);
            Assert.Equal(b.ID, TreeData.GetTransit(t.ID * 100).InputPlace.Id);
            Assert.Equal(a.ID, TreeData.GetTransit(t.ID * 100).OutputPlace.Id);

            // The first end freed and drawn again, from the transition and from a place.
            ContextClick(a, "Remove");
            MiestoUControl c = AddMiesto(100, 300);
            // The new place c replaces a as the forward input and as the reverse output.
            Mouse(t, "OnMouseDoubleClick", MouseButtons.Left, 5, 5);
            ClickOn(c);
            Assert.Equal(c.ID, TreeData.GetTransit(t.ID).InputPlace.Id);
            Assert.Equal(c.ID, TreeData.GetTransit(t.ID * 100).OutputPlace.Id);
            ContextClick(c, "Remove");
            MiestoUControl d = AddMiesto(100, 100);
            // Drawing from place d also sets the forward input, while the reverse keeps b as its
            // input.
            Link(d, t);
            Assert.Equal(d.ID, TreeData.GetTransit(t.ID).InputPlace.Id);
            Assert.Equal(b.ID, TreeData.GetTransit(t.ID * 100).InputPlace.Id);
        }

        [Fact]
        public void Drag_LinesFollowAndTransitionBetweenSteepLinesStandsUpright()
        {
            Click("New");
            MiestoUControl a = AddMiesto(200, 100);
            PrechodUControl t = AddPrechod(200, 200);
            MiestoUControl b = AddMiesto(200, 300);
            Link(a, t);
            Link(b, t);
            // Both lines start exactly vertical with rotated false; moving b to 230:340 tilts its
            // line, and rotated is expected to turn true.
            Assert.False(t.rotated);

            // Pressing at 19:19, the middle of the place, and moving to 49:59 with the left button
            // held shifts b by 30:40, so its left goes from 181 to 211.
            Mouse(b, "OnMouseDown", MouseButtons.Left, 19, 19);
            Mouse(b, "OnMouseMove", MouseButtons.Left, 19 + 30, 19 + 40);

            Assert.Equal(200 - 19 + 30, b.Left);
            // linksPool[1] is the second line drawn, b's, and its end1 must follow b's X and Y
            // after the drag.
            Links bLink = Chart.linksPool[1];
            Assert.Equal(b.X, (int)bLink.end1x);
            Assert.Equal(b.Y, (int)bLink.end1y);
            Assert.True(t.rotated);
        }

        [Fact]
        public void Remove_TakesLinesAgvsAndResetsDestinations()
        {
            MiestoUControl a, b;
            PrechodUControl t;
            NewLine(out a, out t, out b);
            // The first AGV gets number 100; its destination is set by hand to b so that removing
            // b exercises the reset.
            ContextClick(a, "Add AGV");
            Chart.GetVozikbyID(100).DestinationPlaceId = b.ID;

            // Removing a destination place shows one message and moves that AGV's destination back
            // to its start a.
            var texts = Answer(DialogResult.OK, null, () => ContextClick(b, "Remove"));
            Assert.Equal(new[] { "Vami zmazané miesto bolo ako cieľ pre AGV 100 so štartom z Miesta " + a.ID + ". Cieľ bol automaticky zmenený." }, texts);
            Assert.Equal(a.ID, Chart.GetVozikbyID(100).DestinationPlaceId);
            Assert.Null(TreeData.GetPlace(b.ID));
            // b's line goes with it, leaving one of the two lines, and t's second end is free
            // again.
            Assert.Equal(1, Chart.links_count);
            Assert.False(t.end2_connected);

            // Removing the place that holds the AGV deletes the AGV too, with its own message, and
            // takes the last line.
            texts = Answer(DialogResult.OK, null, () => ContextClick(a, "Remove"));
            Assert.Equal(new[] { "Vami zmazané miesto obsahodalo AVG. To bolo automaticky zmazané!" }, texts);
            Assert.Empty(Chart.oSignInfoList);
            Assert.Equal(0, Chart.links_count);

            // Removing the transition also drops both of its transits, id and id*100, leaving
            // TreeData empty.
            ContextClick(t, "Remove");
            Assert.Empty(Chart.Controls);
            Assert.Empty(TreeData.AllTransits);
        }

        [Fact]
        public void AddAndRemoveAgv_PlaceOccupiedAndAgvsNumberedFrom100()
        {
            Click("New");
            MiestoUControl a = AddMiesto(100, 100);
            MiestoUControl b = AddMiesto(200, 100);
            ContextClick(a, "Add AGV");
            ContextClick(b, "Add AGV");

            // The control's occupied flag and the model place's SignId track the AGV, numbered in
            // the order added: 100, then 101.
            Assert.True(a.occupied);
            Assert.Equal(100, TreeData.GetPlace(a.ID).SignId);
            Assert.Equal(101, TreeData.GetPlace(b.ID).SignId);

            // Removing AGV 100 frees its place in the control and in the model, and only 101 stays
            // listed.
            ContextClick(a, "Remove AGV");
            Assert.False(a.occupied);
            Assert.False(TreeData.GetPlace(a.ID).IsSign);
            Assert.Equal(101, Assert.Single(Chart.oSignInfoList).SignId);
        }

        [Fact]
        public void Info_ShowsPlaceAndTransitionAndChangesDestinationAndLength()
        {
            MiestoUControl a, b;
            PrechodUControl t;
            NewLine(out a, out t, out b);
            ContextClick(a, "Add AGV");

            // A click on a place opens the Miesto tab; textBox1 holds the AGV's destination, which
            // starts as the place the AGV was added on.
            ClickOn(a);
            Assert.True(main.tabControl1.Visible);
            Assert.Equal("Miesto", main.tabControl1.SelectedTab.Text);
            Assert.Equal("ID: " + a.ID, Info<Label>("label1").Text);
            Assert.Equal("AGV: 100", Info<Label>("label2").Text);
            Assert.Equal(a.ID.ToString(), Info<TextBox>("textBox1").Text);
            Info<TextBox>("textBox1").Text = b.ID.ToString();
            // button1 stores textBox1 as the destination of the AGV on this place.
            Info<Button>("button1").PerformClick();
            Assert.Equal(b.ID, Chart.GetVozikbyID(100).DestinationPlaceId);

            // The Prechod tab shows the transition's length in textBox2; button2 writes it to
            // label1 and to both transits.
            ClickOn(t);
            Assert.Equal("Prechod", main.tabControl1.SelectedTab.Text);
            Assert.Equal("ID: " + t.ID, Info<Label>("label4").Text);
            Assert.Equal("1", Info<TextBox>("textBox2").Text);
            Info<TextBox>("textBox2").Text = "7";
            Info<Button>("button2").PerformClick();
            Assert.Equal("7", t.label1.Text);
            Assert.Equal(7, TreeData.GetTransit(t.ID).Length);
            Assert.Equal(7, TreeData.GetTransit(t.ID * 100).Length);
        }

        [Fact]
        public void Info_AValueThatCannotBeSetIsReportedAndNothingChanges()
        {
            MiestoUControl a, b;
            PrechodUControl t;
            NewLine(out a, out t, out b);
            ContextClick(a, "Add AGV");
            ClickOn(a);

            // An empty destination gives one message box and leaves the destination at a.
            Info<TextBox>("textBox1").Text = "";
            var texts = Answer(DialogResult.OK, null, () => Info<Button>("button1").PerformClick());
            Assert.Single(texts);
            Assert.Equal(a.ID, Chart.GetVozikbyID(100).DestinationPlaceId);

            // With the AGV removed, the place has no AGV to retarget, and button1 reports the
            // exact message below.
            ContextClick(a, "Remove AGV");
            Info<TextBox>("textBox1").Text = b.ID.ToString();
            texts = Answer(DialogResult.OK, null, () => Info<Button>("button1").PerformClick());
            Assert.Equal(new[] { "taku gulu som nenasiel" }, texts);

            ClickOn(t);
            // An empty length is reported too, and the transit keeps its length of 1.
            Info<TextBox>("textBox2").Text = "";
            texts = Answer(DialogResult.OK, null, () => Info<Button>("button2").PerformClick());
            Assert.Single(texts);
            Assert.Equal(1, TreeData.GetTransit(t.ID).Length);
        }

        [Fact]
        public void QuickPaths_AClickStartsALine()
        {
            Click("New");
            MiestoUControl a = AddMiesto(100, 200);
            PrechodUControl t = AddPrechod(200, 200);
            // Quick paths is a checked toggle; while it is on, a single click on a place starts a
            // line instead of the Add Path command.
            Click("Quick paths");
            Assert.True(Menu("Quick paths").Checked);

            ClickOn(a);
            // painting is true while a line is being drawn, and miestoSource holds the place it
            // started from.
            Assert.True(Chart.painting);
            Assert.Same(a, Chart.miestoSource);
            ClickOn(t);
            Assert.Equal(1, Chart.links_count);
            Assert.True(t.end1_connected);
        }

        [Fact]
        public void View_HidesAndShowsIdsAndLengths()
        {
            Click("New");
            MiestoUControl a = AddMiesto(100, 200);
            PrechodUControl t = AddPrechod(200, 200);

            // IDs and Lengths start checked and each toggles only its own labels: the place's
            // first child control and label2 for ids, label1 for lengths.
            Click("IDs");
            Assert.False(Menu("IDs").Checked);
            Assert.False(a.Controls[0].Visible);
            Assert.False(t.label2.Visible);
            Assert.True(t.label1.Visible);

            Click("Lengths");
            Click("IDs");
            Assert.True(a.Controls[0].Visible);
            Assert.True(t.label2.Visible);
            Assert.False(t.label1.Visible);
        }

        [Fact]
        public void Zoom_ScalesElementsAndLinesTogetherAndKeepsUnzoomedCoordinates()
        {
            MiestoUControl a, b;
            PrechodUControl t;
            NewLine(out a, out t, out b);

            // Zoom + gives factor 1.5: width 38 becomes 57, and the unzoomed left of 81 becomes
            // 121.5, drawn as 121 or 122.
            Click("Zoom +");
            Assert.Equal(1.5f, Chart.zoomed);
            Assert.Equal(57, a.Width);
            Assert.InRange(a.Left, 121, 122);
            Links aLink = Chart.linksPool[0];
            // Line ends are kept unzoomed, so multiplied by the factor they land within a pixel of
            // the zoomed place.
            Assert.InRange(aLink.end1x * Chart.zoomed - a.X, -1, 1);
            Assert.InRange(aLink.end1y * Chart.zoomed - a.Y, -1, 1);
            // Label fonts scale too: 9 * 1.5 = 13.5.
            Assert.Equal(13.5f, t.label1.Font.Size);

            // The status bar shows unzoomed chart coordinates: (121.5 + 0) / 1.5 = 81 and (271.5 +
            // 0) / 1.5 = 181.
            Mouse(a, "OnMouseMove", MouseButtons.None, 0, 0);
            Assert.Equal("81:181", main.toolStripStatusLabel2.Text);

            // Steps of 0.5 go from 1.5 down to 0.5, where Zoom - turns disabled and the place is
            // 38 * 0.5 = 19 wide.
            Click("Zoom -");
            Click("Zoom -");
            Assert.Equal(0.5f, Chart.zoomed);
            Assert.False(Menu("Zoom -").Enabled);
            Assert.Equal(19, a.Width);
        }

        [Fact]
        public void Demo_FillsTheChartWithPlacesTransitionsAndAgvs()
        {
            Click("Demo");

            // The demo has 14 places with ids 1 to 14 and 16 transitions with ids 15 to 30, each
            // owning two transits, which makes 32.
            Assert.Equal(14, TreeData.AllPlaces.Count);
            Assert.Equal(32, TreeData.AllTransits.Count);
            for (int i = 1; i <= 14; i++)
                Assert.Equal(i, Chart.GetMiestobyID(i).ID);
            for (int i = 15; i <= 30; i++)
                Assert.True(Chart.GetPrechodbyID(i).end2_connected);
            // AGVs 100 to 102 come with preset sources and destinations, and place 14 is among the
            // occupied places.
            Assert.Equal(13, Chart.GetVozikbyID(100).DestinationPlaceId);
            Assert.Equal(7, Chart.GetVozikbyID(101).SourcePlaceId);
            Assert.Equal(3, Chart.GetVozikbyID(101).DestinationPlaceId);
            Assert.Equal(5, Chart.GetVozikbyID(102).DestinationPlaceId);
            Assert.True(Chart.GetMiestobyID(14).occupied);
        }

        [Fact]
        public void Save_WritesTheChartFileAndTheTitleLosesTheStar()
        {
            Click("New");
            MiestoUControl a = AddMiesto(100, 100);
            string file = Path.Combine(Path.GetTempPath(), "tp-save-test.pt");
            File.Delete(file);

            // Answer types the file name into the save dialog and presses its Save button.
            Answer(DialogResult.OK, file, () => Click("Save"));

            // Saving sets saved and drops the star from the title.
            Assert.True(Chart.saved);
            Assert.False(Chart.Text.EndsWith("*"));
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            Assert.Equal("chartFile", doc.DocumentElement.Name);
            // The file holds the model under TreeData and the layout under GUI; the place's locX
            // is its unzoomed left, 100 - 19 = 81.
            Assert.Equal(a.ID.ToString(), doc.SelectSingleNode("/chartFile/TreeData/Places/Place/@id").Value);
            Assert.Equal("81", doc.SelectSingleNode("/chartFile/GUI/Miesta/Miesto/@locX").Value);
        }

        [Fact]
        public void Save_AfterRemovingAPlaceWithALine_WritesAWholeChartFileWithoutThePlace()
        {
            MiestoUControl a, b;
            PrechodUControl t;
            NewLine(out a, out t, out b);
            ContextClick(b, "Remove");
            string file = Path.Combine(Path.GetTempPath(), "tp-save-removed.pt");
            File.Delete(file);

            Answer(DialogResult.OK, file, () => Click("Save"));

            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            // After removing b the file still has its Linky section and the two transits of t,
            // while no element names b's id as id, InputPlace or OutputPlace.
            Assert.NotNull(doc.SelectSingleNode("/chartFile/GUI/Linky"));
            Assert.Equal(2, doc.SelectNodes("/chartFile/TreeData/Transits/Transit").Count);
            string id = b.ID.ToString();
            Assert.Empty(doc.SelectNodes("//*[@id='" + id + "' or @InputPlace='" + id + "' or @OutputPlace='" + id + "']"));
        }

        [Fact]
        public void Close_AsksToSaveThenClearsTheModelAndOffersNewAgain()
        {
            Click("Demo");
            Watcher watcher = PSController.oWatcher;

            // Cancel on the save question keeps the chart open.
            var texts = Answer(DialogResult.Cancel, null, () => Click("Close"));
            Assert.Equal(new[] { "Do you want to save Chart ?" }, texts);
            Assert.Single(main.MdiChildren);

            // No closes the chart without saving, empties TreeData, replaces the watcher and
            // offers New and Demo again.
            Answer(DialogResult.No, null, () => Click("Close"));
            Assert.Empty(main.MdiChildren);
            Assert.Empty(TreeData.AllPlaces);
            Assert.NotSame(watcher, PSController.oWatcher);
            Assert.True(Menu("New").Enabled);
            Assert.True(Menu("Demo").Enabled);
        }

        [Fact]
        public void Coordinates_MouseOverTheChartShowsXY()
        {
            Click("New");
            // At zoom 1 the status bar shows the mouse point on the chart as it is, x:y.
            Chart.Form2_MouseMove(Chart, new MouseEventArgs(MouseButtons.None, 0, 123, 45, 0));
            Assert.Equal("123:45", main.toolStripStatusLabel2.Text);
        }
    }
}

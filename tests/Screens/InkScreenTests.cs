/*
 * Exercises the ink and colour-library screens with inks taken from JobMock. A small
 * ColorLibraryModel subclass sorts the mock job's used inks into a Process library (wells 1 to 4)
 * and a Spot library (the rest). The chooser test drives that model through
 * ColorLibraryController. The other two tests load a perfecting press's ink-well panel and the
 * bare library control directly and check the events they raise.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AlraLio.UI.TigerStudio.ListBox;
using AlraLio.ColorContainer;
using ATSIICore.Inks;
using ATSIICore.Jobs;
using ATSIICore.Targets;
using ATSIICore.UI.ColorChooser;
using ColorLibrary.UI;
using NUnit.Framework;

namespace ATSIICore.Tests.Screens
{
    /// <summary>The ink chooser and its colour library.</summary>
    [TestFixture, Apartment(System.Threading.ApartmentState.STA)]
    public class InkScreenTests
    {
        // Two colour libraries made of a six-ink job's inks: the four process inks and the rest.
        private class TwoLibraries : ColorLibraryModel
        {
            /// <summary>
            /// Maps each library name to its target colours; _strLibrary holds the name last loaded
            /// and chooses which list the colour queries read.
            /// </summary>
            private readonly Dictionary<string, List<TargetColor>> _libraries = new Dictionary<string, List<TargetColor>>();
            private string _strLibrary;

            public TwoLibraries()
            {
                Job job = new JobMock();
                // Walks wells 1 to GetNumberOfUsedInks. With six inks, wells 1–4 go to Process and
                // wells 5–6 go to Spot, which is why the Spot list is expected to hold two
                // colours.
                for (int iInkWell = 1; iInkWell <= job.GetInkWellsInterface().GetNumberOfUsedInks(); iInkWell++)
                {
                    Ink ink = job.GetInkWellsInterface().GetInk(iInkWell);
                    string strLibrary = iInkWell <= 4 ? "Process" : "Spot";
                    // Each ink becomes a solid target carrying its name, its colour list and its
                    // density response, grouped under its library name.
                    TargetColor tc = TargetColor.CreateSolid(ink.GetColorName(), new TemplateColorGroup { Name = strLibrary }, 0, null, ink.GetInkColorList().ToList(), ink.DensityResponse);
                    // The list is created the first time a library name is seen.
                    if (!_libraries.ContainsKey(strLibrary))
                    {
                        _libraries[strLibrary] = new List<TargetColor>();
                    }
                    _libraries[strLibrary].Add(tc);
                }
            }

            public override List<TemplateColorGroup> GetColorLibraries()
            {
                return _libraries.Keys.Select(strName => new TemplateColorGroup { Name = strName }).ToList();
            }

            public override void LoadLibraryName(string name)
            {
                _strLibrary = name;
            }

            public override ArrayList GetCurrentTargetColors(ColorBar.EPatchType patchType)
            {
                // The patch type is ignored; the call throws if no library has been loaded yet
                // (null key) or if the name is unknown.
                return new ArrayList(_libraries[_strLibrary].Select(tc => tc.ColorName).ToList());
            }

            public override TargetColor GetCurrentTargetColor(string name)
            {
                // First throws InvalidOperationException when no colour in the loaded library has
                // that name.
                return _libraries[_strLibrary].First(tc => tc.ColorName == name);
            }

            public override TargetColor[] ProcessTargetColors
            {
                // This needs the Process library, which exists as soon as the job has at least one
                // used ink.
                get { return _libraries["Process"].ToArray(); }
            }
        }

        [Test]
        public void InkChooser_UserPicksTheSpotLibraryThenAColour_ListsItsColoursAndChoosesThatColour()
        {
            FrmInkChooser frm = new FrmInkChooser();
            // The controller is the only link between the model and the chooser; the test then
            // picks Spot from the library list it is expected to fill.
            new ColorLibraryController(frm.ColorChooser, new TwoLibraries());
            TargetColor chosen = null;
            frm.TargetColorSelected += tc => chosen = tc;
            ScreenUser.Show(frm);

            ScreenUser.Pick(ScreenUser.Find<ScalableListBox>(frm, "_lstBoxLibrary"), "Spot");
            ScalableListBox lstTargets = ScreenUser.Find<ScalableListBox>(frm, "_lstBoxTargets");
            string[] arrShown = lstTargets.ListBoxItems.Select(item => item.Name).ToArray();
            // Picks the second Spot row; showing again lets the selection settle before
            // SelectedColor is read.
            ScreenUser.Pick(lstTargets, arrShown[1]);
            ScreenUser.Show(frm);
            TargetColor selected = frm.SelectedColor;
            frm.Close();

            Assert.AreEqual(2, arrShown.Length);
            Assert.AreEqual(arrShown[1], chosen.ColorName);
            // AreSame: the event and SelectedColor must give the very same TargetColor object, not
            // just equal names.
            Assert.AreSame(chosen, selected);
        }

        [Test]
        public void PressInkWells_UserClicksTheTopCyanWellOfAPerfectingPress_ReportsAndSelectsIt()
        {
            Job job = new JobMock();
            // The first four inks as colour containers; the second side gets them reversed, so the
            // two sides differ.
            IColorContainer[] inks = Enumerable.Range(1, 4).Select(i => (IColorContainer)job.GetInkWellsInterface().GetInk(i)).ToArray();
            PnlPressInkWells pnl = new PnlPressInkWells();
            string strClicked = null;
            pnl.InkWellClicked += (iInkWell, strColor, strGroup, bTop) => strClicked = iInkWell + " " + strColor + " " + bTop;
            Form frm = ScreenUser.Show(pnl);
            pnl.LoadInkWells(1, inks, 1, Enumerable.Reverse(inks).ToArray());
            ScreenUser.Show(frm);

            // The well is looked up inside the top-side panel because Find returns only the first
            // match, and each side may hold an _inkWell2.
            ScreenUser.Click(ScreenUser.Find<Control>(ScreenUser.Find<Control>(pnl, "m_pnlPressSideInkWellsTop"), "_inkWell2"));
            InkWellInfo[] selected = pnl.SelectedInkWells;
            frm.Close();

            // Well 2 on top holds inks[1], so the event should report "2", that ink's name and
            // True for the top side.
            Assert.AreEqual("2 " + inks[1].GetColorName() + " True", strClicked);
            Assert.AreEqual(1, selected.Length);
        }

        [Test]
        public void ColorLibraryControl_UserPicksALibraryThenAColour_ReportsEachByName()
        {
            Job job = new JobMock();
            ColorLibraryUserControl pnl = new ColorLibraryUserControl();
            string strPicked = "";
            pnl.eColorLibrarySelectedEventHandler += strLibrary => strPicked += strLibrary + "/";
            pnl.eColorSelectedEventHandler += strColor => strPicked += strColor;
            Form frm = ScreenUser.Show(pnl);
            // the process colours, as ColorLibraryController hands them on
            pnl.SetProcessColors(Enumerable.Range(1, 4).Select(i => job.GetInkWellsInterface().GetInk(i).GetColor()).ToArray());
            // Two libraries, then inks 5 and 6 as the colour rows, so index 1 in each list is Spot
            // and the sixth ink.
            pnl.ReloadLibrariesSelectionList(new List<TemplateColorGroup> { new TemplateColorGroup { Name = "Process" }, new TemplateColorGroup { Name = "Spot" } });
            pnl.ReloadColorsSelectionList(new ArrayList { job.GetInkWellsInterface().GetInk(5), job.GetInkWellsInterface().GetInk(6) });
            // The next two lines set SelectedIndex straight on each control's inner ListBox (its
            // second child here, unlike Pick's first) instead of clicking.
            ScreenUser.Show(frm);

            ((ListBox)ScreenUser.Find<Control>(pnl, "m_ctrlListBoxLibrary").Controls[1]).SelectedIndex = 1;
            ((ListBox)ScreenUser.Find<Control>(pnl, "m_ctrlListBoxColors").Controls[1]).SelectedIndex = 1;
            frm.Close();

            // The library event appends the name and a slash and the colour event appends the
            // name, giving "Spot/" plus the sixth ink's name.
            Assert.AreEqual("Spot/" + job.GetInkWellsInterface().GetInk(6).GetColorName(), strPicked);
        }
    }
}

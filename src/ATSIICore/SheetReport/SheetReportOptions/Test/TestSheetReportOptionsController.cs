/*
 * Tests SheetReportOptionsController with Rhino Mocks in record-and-replay style. SetUp records
 * the calls the constructor is expected to make on the mock model and dialog, and captures a
 * raiser for each dialog event. Each test records its own further expectations, calls
 * PrepareToPlay, then raises a captured event or calls the controller. TearDown checks the OK
 * catcher saw nothing and verifies that every recorded expectation happened.
 */
using System.Collections.Generic;
using NUnit.Framework;
using Rhino.Mocks;
using ATSIICore.Sheets;
using ATSIICore.Reporting.UI;
using Rhino.Mocks.Interfaces;
using AlraLio.Utility;
using ATSIICore.SheetReport.SheetReportOptions.Data;
using System.Diagnostics.CodeAnalysis;

namespace ATSIICore.SheetReport.SheetReportOptions.Test
{
    [TestFixture]
    public partial class TestSheetReportOptionsController : TestHelper
    {
        [SetUp]
        public void SetUp()
        {
            mocks = new MockRepository();
            model = mocks.CreateMock<SheetReportOptionsModel>();
            dlg = mocks.CreateMock<IDlgSheetReportOptions>();
           
            // Mirrors InitializeDialog: sheet number 6 from the model must reach the dialog, the
            // side must be set to front, and actual mode false must be passed through.
            Expect.Call(model.SheetNumber).Return(6);
            dlg.SetSheetNumber(6);
            
            dlg.SetPerfectingSheetSide(true);
            Expect.Call(model.ActualMode).Return(false);
            dlg.SetActualMode(false);
            
            // Subscribing null while recording, with IgnoreArguments, accepts any handler the
            // controller attaches and returns a raiser that invokes it later.
            dlg.OkButtonClicked += null;
            okButtonRaiser = LastCall.IgnoreArguments().GetEventRaiser();
            dlg.SheetNumberChanged += null;
            sheetNumberRaiser = LastCall.IgnoreArguments().GetEventRaiser();
            dlg.PerfectingSideChanged += null;
            perfectingRaiser = LastCall.IgnoreArguments().GetEventRaiser();
            
            dlg.OnOpenFileBrowserDelegate += null;
            openFileRaiser = LastCall.IgnoreArguments().GetEventRaiser();
            dlg.OnActualModeDelegate += null;
            actualRaiser = LastCall.IgnoreArguments().GetEventRaiser();         
            
            hash = new Dictionary<EAttributeType, bool>(); 
        }
        
        [TearDown]
        public void Teardown()
        {
            AssertEventCount(okCatcher, 0);
            AssertEventCount(openFileCatcher, 0);            
            // Fails the test if any recorded call on the mocks did not happen.
            mocks.VerifyAll();
        }

        private SheetReportOptionsController target;
        public bool m_bOkButtonClicked;
        
        private MockRepository mocks;
        private SheetReportOptionsModel model;
        private IDlgSheetReportOptions dlg;
        
        private IEventRaiser openFileRaiser;
        private IEventRaiser perfectingRaiser;
        private IEventRaiser sheetNumberRaiser;
        private IEventRaiser okButtonRaiser;
        
        private Dictionary<EAttributeType, bool> hash;

        public class OkButtonEventCatcher : EventCatcher
        {
            public void Catch()
            {
                updates++;
            }
        }

        private OkButtonEventCatcher okCatcher;
        private EventCatcher openFileCatcher;
        private IEventRaiser actualRaiser;
        
        [Test]
        public void test_Constructor()
        {
            PrepareToPlay();
        }
        
        [Test]
        public void testReInit()
        {
            // Records ReInit's sequence: reset for job 7, the attribute map passed to the dialog,
            // sheet number 3 and the front side shown, and perfecting hidden because false is
            // passed.
            model.ResetDefaults(7);
            Expect.Call(model.GetAttributeTypeToSelectedStateMap()).Return(hash);
            dlg.InitSelectedAttributes(hash);
            Expect.Call(model.SheetNumber).Return(3);
            dlg.SetSheetNumber(3);
            Expect.Call(model.IsFrontPerfecting).Return(true);
            dlg.SetPerfectingSheetSide(true);
            dlg.SetPerfectingVisible(false);
            
            PrepareToPlay();
            target.ReInit(7, false);
        }
        
        [Test]
        public void testOnSheetNumberChanged()
        {
            // Raising the sheet-number event with 7 must set the model's SheetNumber to 7.
            model.SheetNumber = 7;
            PrepareToPlay();
            sheetNumberRaiser.Raise(7);
        }
        
		[Test]
		public void test_OnActualModeChanged()
		{
			// The actual-mode flag from the event must go straight to the model.
			model.ActualMode = false;
			PrepareToPlay();
			actualRaiser.Raise(false);
		}
        
        [Test]
        public void testOnPerfectingSideChanged()
        {
            // A side change must set the side, recompute the sheet number, then show the new
            // number 4 in the dialog.
            model.IsFrontPerfecting = true;
            model.UpdateSheetNumber();
            Expect.Call(model.SheetNumber).Return(4);
            dlg.SetSheetNumber(4);
            
            PrepareToPlay();
            perfectingRaiser.Raise(true);       
        }        


        [Test]
        public void test_OpenFile_requestReceived_fromDialog()
        {            
            PrepareToPlay();
            // The open-file event carries no arguments; the controller must forward it exactly
            // once.
            openFileRaiser.Raise(new object[] { });
            AssertEventCount(openFileCatcher, 1);
        }
        
        [Test]
        public void test_Model_property()
        {
           PrepareToPlay(); 
           
           // The properties must return the very instances given to the constructor.
           Assert.AreSame(model, target.Model);
        }
        
        [Test]
        public void test_Dialog_property()
        {
           PrepareToPlay(); 
           
           Assert.AreSame(dlg, target.Dialog);
        }
    }
}

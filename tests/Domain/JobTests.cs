/*
 * Runs JobValidator on a mock job, with a shower that answers every yes/no question the same way,
 * and checks how its inks are corrected or the job refused. It also covers side-specific modes of
 * a perfecting job, the recognition scan sheet after a sheet is deleted, and the sheet length.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AlraLio.ColorEnumerations;
using ATSIICore.Inks;
using ATSIICore.Jobs;
using ATSIICore.Jobs.Exceptions;
using ATSIICore.Sheets;
using GenericGUI;
using NUnit.Framework;

namespace ATSIICore.Tests.Domain
{
    /// <summary>The job model, validated before measuring, and its perfecting sides.</summary>
    [TestFixture]
    public class JobTests
    {
        private class AnsweringShower : Shower
        {
            /// <summary>
            /// The answer given to every yes/no question.
            /// </summary>
            public bool m_bAnswer;
            /// <summary>
            /// Each question asked, in the order asked.
            /// </summary>
            public List<string> m_listAsked = new List<string>();

            public override bool PopupYesNoMessageBox(string strMessage, string strTitle)
            {
                m_listAsked.Add(strMessage);
                return m_bAnswer;
            }
        }

        private class LabSystem : IDefaultSystemCalSpaceType
        {
            public ECalSpaceType GetDefaultSystemCalSpaceType()
            {
                return ECalSpaceType.L_A_B_;
            }
        }

        [Test]
        public void Validate_SixInksInStatusE_AsksForEachInkAndTakesTheJobsStatusT()
        {
            Job job = new JobMock();
            AnsweringShower shower = new AnsweringShower { m_bAnswer = true };

            // Each ink with an invalid density status is asked about once. Answering yes gives the
            // ink the job's status, which the asserts below check.
            new JobValidator(shower, new LabSystem(), null).Validate(job);

            Ink[] inks = job.GetInkWellsInterface().GetAllUsedInks();
            Assert.AreEqual(6, inks.Length);
            Assert.AreEqual(6, shower.m_listAsked.Count);
            StringAssert.StartsWith("[Black] found in library [Mock Color Library] has invalid density status", shower.m_listAsked[0]);
            // Checks the first colour of each ink, which now has StatusT.
            Assert.IsTrue(inks.All(ink => ink.GetInkColorList()[0].GetDensityStatus() == EDensityStatus.StatusT));
        }

        [Test]
        public void Validate_UserRefusesTheJobsSettings_Throws()
        {
            // Refusing the job's settings aborts the validation with ExceptionJobValidation.
            Assert.Throws<ExceptionJobValidation>(() =>
                new JobValidator(new AnsweringShower { m_bAnswer = false }, new LabSystem(), null).Validate(new JobMock()));
        }

        private class BackSideJob : JobPerfecting
        {
            public BackSideJob()
            {
                // The sheet state mode is created before SetSheetToBack is called on it.
                m_sheetStateMode = new SheetStateMode(this);
                SetSheetToBack();
            }
        }

        [Test]
        public void PerfectingModes_SetPerSide_AreKeptPerSideWhicheverSideIsShown()
        {
            JobPerfecting job = new BackSideJob();

            // The bool picks the side. Each side keeps its own mode even while the back is the
            // side shown.
            job.SetCurrentMode(ESheetState.EProduction, true);
            job.SetCurrentMode(ESheetState.EMakeReady, false);

            Assert.AreEqual(ESheetState.EProduction, job.GetCurrentMode(true));
            Assert.AreEqual(ESheetState.EMakeReady, job.GetCurrentMode(false));
        }

        [Test]
        public void RecognitionScan_SheetDeletedBeforeAnyScanIsRecorded_RecordsTheNextScannedSheet()
        {
            Job job = new JobMock();
            RecognitionScanHolder holder = job.GetRecognitionScanHolder();

            // The deletion comes before any scan is recorded. The next measurement must still be
            // recorded, as sheet 1.
            holder.OnSheetDeleted(1);
            job.GetSheetsModelVisitor().OnNewMeasurement();

            Assert.AreEqual(1, holder.RecognitionScanSheetNumber);
        }

        [Test]
        public void SheetLength_GivenBesideADefaultPressSheet_IsTheLengthOfTheJobsSheet()
        {
            Job job = new JobMock(); // 960 mm, its press sheet built with the default 380 mm

            Assert.AreEqual(960, job.GetSheetLength());
        }
    }
}

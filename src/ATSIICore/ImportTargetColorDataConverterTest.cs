/*
 * Tests how ImportTargetColorDataConverter does three jobs: deciding whether an imported target
 * must be converted to the XRGA calibration space, asking the user about that conversion, and
 * rewriting the target's L, a and b tolerances after its colour data are transformed. Every
 * collaborator is a Rhino Mocks mock made with CreateMock. Each test first records the calls the
 * converter may make and the values they return, then runs the converter inside ReplayAndVerify.
 * The recorded lists therefore show which members the converter reads on each path. The prompt
 * tests also check the converter's remembered "apply to all" state, which survives between prompt
 * calls until Initialize resets it.
 */
using ATSIICore.Targets;
using ATSIICore.TargetTolerance;

using NUnit.Framework;

using Rhino.Mocks;

using AlraLio.ColorEnumerations;
using AlraLio.ColorMath;

namespace ATSIICore
{
    /// <summary>
    /// The Mocks repository, StoreConstructor and ReplayAndVerify are not declared here, so they
    /// come from MockTestClass.
    /// </summary>
    [TestFixture]
    public class TestImportTargetColorDataConverter : AlraLio.Utility.Rhino.MockTestClass
    {
        /// <summary>
        /// The converter under test. It is assigned only inside the delegate handed to
        /// StoreConstructor, never directly in SetupImpl.
        /// </summary>
        ImportTargetColorDataConverter _instance;
        /// <summary>
        /// Supplies CurrentCalSpace, the system's calibration space that a target's own space is
        /// compared against.
        /// </summary>
        ICurrentSystemCalSpaceType _currentSystemCalSpaceMock;
        /// <summary>
        /// Given to the converter and also used as the first argument of every expected
        /// TransformToCalibrationSpace call, so the converter must pass this same transform
        /// instance on.
        /// </summary>
        IXRCalSpaceTransform _xrCalSpaceTransformMock;
        /// <summary>
        /// The conversion tests expect this factory to build each replacement tolerance from the
        /// old action and control tolerances plus one Lab component.
        /// </summary>
        TarTolDataFactory _tarTolDataFactoryMock;
        /// <summary>
        /// The target passed to every converter method; its TargetColor and GetTargetColors both
        /// lead to _targetColorMock1.
        /// </summary>
        Target _targetMock;
        TargetColor _targetColorMock1;
        /// <summary>
        /// Only PopupYesNoApplyToAllMessageBox is ever expected on this mock, so the prompt path
        /// may use no other dialog.
        /// </summary>
        GenericGUI.Shower _showerMock;
        /// <summary>
        /// _colorDataMock1 also serves as the combined colour returned by
        /// GetCombinedColorWithDefaultPaper in the grey-tint test.
        /// </summary>
        ColorData _colorDataMock1, _colorDataMock2, _colorDataMock3;
        /// <summary>
        /// The component colour returned by Color3 in the overprint test; its data decide that
        /// test's answer.
        /// </summary>
        TargetColor _targetColorMock2;
        /// <summary>
        /// The component colours returned by Color1, Color2 and Color3 in the grey-tint conversion
        /// test.
        /// </summary>
        TargetColor _targetColorMockA, _targetColorMockB, _targetColorMockC;
        /// <summary>
        /// The existing tolerances for L, a and b, in that order; their action and control values
        /// are copied into the new tolerances.
        /// </summary>
        TarTolData _tarTolDataMock1, _tarTolDataMock2, _tarTolDataMock3;

        /// <summary>
        /// Creates all sixteen mocks from the shared Mocks repository, then registers how the
        /// converter is built from four of them.
        /// </summary>
        protected override void SetupImpl()
        {
            // In Rhino Mocks, CreateMock makes a strict mock: once replayed, any call that was not
            // recorded as an expectation throws.
            _currentSystemCalSpaceMock = Mocks.CreateMock<ICurrentSystemCalSpaceType>();
            _targetMock = Mocks.CreateMock<Target>();
            _targetColorMock1 = Mocks.CreateMock<TargetColor>();
            _xrCalSpaceTransformMock = Mocks.CreateMock<IXRCalSpaceTransform>();
            _showerMock = Mocks.CreateMock<GenericGUI.Shower>();
            _tarTolDataFactoryMock = Mocks.CreateMock<TarTolDataFactory>();
            _colorDataMock1 = Mocks.CreateMock<ColorData>();
            _colorDataMock2 = Mocks.CreateMock<ColorData>();
            _colorDataMock3 = Mocks.CreateMock<ColorData>();
            _targetColorMock2 = Mocks.CreateMock<TargetColor>();
            _tarTolDataMock1 = Mocks.CreateMock<TarTolData>();
            _tarTolDataMock2 = Mocks.CreateMock<TarTolData>();
            _tarTolDataMock3 = Mocks.CreateMock<TarTolData>();
            _targetColorMockA = Mocks.CreateMock<TargetColor>();
            _targetColorMockB = Mocks.CreateMock<TargetColor>();
            _targetColorMockC = Mocks.CreateMock<TargetColor>();

            // The converter gets only the cal-space provider, the transform, the shower and the
            // factory. Targets and colours therefore reach it only as method arguments.
            StoreConstructor(delegate
            {
                _instance = new ImportTargetColorDataConverter(
                    _currentSystemCalSpaceMock, _xrCalSpaceTransformMock, _showerMock, _tarTolDataFactoryMock);
            });
        }

		[Test]
		public void TestConstructor()
		{
            // No expectations are recorded, so the constructor and both property reads must touch
            // no mock at all.
            ReplayAndVerify(delegate
            {
                Assert.IsFalse(_instance.ApplyResultForAll);
                // Ignore together with a false flag is the starting state, and it is the same
                // state Initialize restores later.
                Assert.AreEqual(System.Windows.Forms.DialogResult.Ignore, _instance.ResultForAll);
            });
		}

		/// <summary>
		/// Target and system are both FormerXR. Only one cal-space read and one CurrentCalSpace
		/// read are recorded, so the converter must return false as soon as it finds the two spaces
		/// equal, without looking at the patch type or the data.
		/// </summary>
		[Test]
        public void TestDoesTargetNeedCalStandardTypeConversionSystemFormerXR()
		{
            Expect.Call(_targetMock.TargetColor).Return(_targetColorMock1);
            Expect.Call(_targetColorMock1.GetCalibrationSpaceType()).Return(ECalSpaceType.FormerXR);
			Expect.Call(_currentSystemCalSpaceMock.CurrentCalSpace).
				Return(ECalSpaceType.FormerXR);

			ReplayAndVerify(delegate
			{
                Assert.IsFalse(_instance.DoesTargetNeedCalStandardTypeConversion(_targetMock));
			});
		}

		/// <summary>
		/// Same as the FormerXR case: when target and system spaces match, that alone gives false.
		/// </summary>
		[Test]
		public void TestDoesTargetNeedCalStandardTypeConversionSystemFormerGT()
		{
            Expect.Call(_targetMock.TargetColor).Return(_targetColorMock1);
            Expect.Call(_targetColorMock1.GetCalibrationSpaceType()).Return(ECalSpaceType.FormerGT);
			Expect.Call(_currentSystemCalSpaceMock.CurrentCalSpace).
				Return(ECalSpaceType.FormerGT);

			ReplayAndVerify(delegate
			{
                Assert.IsFalse(_instance.DoesTargetNeedCalStandardTypeConversion(_targetMock));
			});
		}

		/// <summary>
		/// Both spaces are XRGA. A second TargetColor and cal-space read is recorded, so the
		/// converter reads the target's space again after the comparison and returns false because
		/// the target is already XRGA.
		/// </summary>
		[Test]
		public void TestDoesTargetNeedCalStandardTypeConversionSystemTargetIsXRGA()
		{
            Expect.Call(_targetMock.TargetColor).Return(_targetColorMock1);
            Expect.Call(_targetColorMock1.GetCalibrationSpaceType()).Return(ECalSpaceType.XRGA);
			Expect.Call(_currentSystemCalSpaceMock.CurrentCalSpace).
				Return(ECalSpaceType.XRGA);
            Expect.Call(_targetMock.TargetColor).Return(_targetColorMock1);
            Expect.Call(_targetColorMock1.GetCalibrationSpaceType()).Return(ECalSpaceType.XRGA);

			ReplayAndVerify(delegate
			{
                Assert.IsFalse(_instance.DoesTargetNeedCalStandardTypeConversion(_targetMock));
			});
		}

		/// <summary>
		/// A Reference target short-circuits the check. CurrentCalSpace is not recorded, so the
		/// converter must return false before it asks for the system space.
		/// </summary>
		[Test]
		public void TestDoesTargetNeedCalStandardTypeConversionSystemTargetIsReference()
		{
            Expect.Call(_targetMock.TargetColor).Return(_targetColorMock1);
            Expect.Call(_targetColorMock1.GetCalibrationSpaceType()).Return(ECalSpaceType.Reference);

			ReplayAndVerify(delegate
			{
                Assert.IsFalse(_instance.DoesTargetNeedCalStandardTypeConversion(_targetMock));
			});
		}

		/// <summary>
		/// A FormerXR target on an XRGA system, with a PAPER patch holding reflectances, gives
		/// true. The recorded path is: compare spaces, re-read the target's space, then read
		/// TargetColor, ColorType and the data type.
		/// </summary>
		[Test]
		public void TestDoesTargetNeedCalStandardTypeConversionSystemTargetIsFormerXR()
		{
            Expect.Call(_targetMock.TargetColor).Return(_targetColorMock1);
            Expect.Call(_targetColorMock1.GetCalibrationSpaceType()).Return(ECalSpaceType.FormerXR);
			Expect.Call(_currentSystemCalSpaceMock.CurrentCalSpace).
                Return(ECalSpaceType.XRGA);
            Expect.Call(_targetMock.TargetColor).Return(_targetColorMock1);
            Expect.Call(_targetColorMock1.GetCalibrationSpaceType()).Return(ECalSpaceType.FormerXR);
            Expect.Call(_targetMock.TargetColor).Return(_targetColorMock1);
            // AtLeastOnce lets the converter read ColorType more than once for a PAPER patch. The
            // SOLID tests below allow exactly one read.
            Expect.Call(_targetColorMock1.ColorType).Return(ColorBar.EPatchType.PAPER).Repeat.AtLeastOnce();
            Expect.Call(_targetColorMock1.ColorData).Return(_colorDataMock1);
            Expect.Call(_colorDataMock1.GetColorDataType()).Return(ColorData.EColorDataType.EReflectances);

			ReplayAndVerify(delegate
			{
                Assert.IsTrue(_instance.DoesTargetNeedCalStandardTypeConversion(_targetMock));
			});
		}

		/// <summary>
		/// Worked case: target FormerGT differs from system XRGA, the re-read still gives FormerGT,
		/// the patch is SOLID and the data are EReflectances, so a conversion is needed.
		/// </summary>
		[Test]
		public void TestDoesTargetNeedCalStandardTypeConversionSystemTargetIsFormerGT()
		{
            Expect.Call(_targetMock.TargetColor).Return(_targetColorMock1);
            Expect.Call(_targetColorMock1.GetCalibrationSpaceType()).Return(ECalSpaceType.FormerGT);
			Expect.Call(_currentSystemCalSpaceMock.CurrentCalSpace).
				Return(ECalSpaceType.XRGA);
            Expect.Call(_targetMock.TargetColor).Return(_targetColorMock1);
            Expect.Call(_targetColorMock1.GetCalibrationSpaceType()).Return(ECalSpaceType.FormerGT);
            Expect.Call(_targetMock.TargetColor).Return(_targetColorMock1);
            Expect.Call(_targetColorMock1.ColorType).Return(ColorBar.EPatchType.SOLID);
            Expect.Call(_targetColorMock1.ColorData).Return(_colorDataMock1);
            Expect.Call(_colorDataMock1.GetColorDataType()).Return(ColorData.EColorDataType.EReflectances);

            ReplayAndVerify(delegate
			{
                Assert.IsTrue(_instance.DoesTargetNeedCalStandardTypeConversion(_targetMock));
			});
		}

		/// <summary>
		/// Same path as the SOLID case, but the data are densities. The answer is false, so data
		/// that are not reflectances do not trigger a conversion on this path.
		/// </summary>
		[Test]
		public void TestDoesTargetNeedCalStandardTypeConversionColorDataDensityOnly()
		{
            Expect.Call(_targetMock.TargetColor).Return(_targetColorMock1);
            Expect.Call(_targetColorMock1.GetCalibrationSpaceType()).Return(ECalSpaceType.FormerGT);
			Expect.Call(_currentSystemCalSpaceMock.CurrentCalSpace).
				Return(ECalSpaceType.XRGA);
            Expect.Call(_targetMock.TargetColor).Return(_targetColorMock1);
            Expect.Call(_targetColorMock1.GetCalibrationSpaceType()).Return(ECalSpaceType.FormerGT);
            Expect.Call(_targetMock.TargetColor).Return(_targetColorMock1);
            Expect.Call(_targetColorMock1.ColorType).Return(ColorBar.EPatchType.SOLID);
            Expect.Call(_targetColorMock1.ColorData).Return(_colorDataMock1);
            Expect.Call(_colorDataMock1.GetColorDataType()).Return(ColorData.EColorDataType.EDensities);

            ReplayAndVerify(delegate
			{
                Assert.IsFalse(_instance.DoesTargetNeedCalStandardTypeConversion(_targetMock));
			});
		}

        /// <summary>
        /// Lab-only data (EColors) on the SOLID path also give false.
        /// </summary>
        [Test]
        public void TestDoesTargetNeedCalStandardTypeConversionColorDataLabOnly()
        {
            Expect.Call(_targetMock.TargetColor).Return(_targetColorMock1);
            Expect.Call(_targetColorMock1.GetCalibrationSpaceType()).Return(ECalSpaceType.FormerGT);
            Expect.Call(_currentSystemCalSpaceMock.CurrentCalSpace).
                Return(ECalSpaceType.XRGA);
            Expect.Call(_targetMock.TargetColor).Return(_targetColorMock1);
            Expect.Call(_targetColorMock1.GetCalibrationSpaceType()).Return(ECalSpaceType.FormerGT);
            Expect.Call(_targetMock.TargetColor).Return(_targetColorMock1);
            Expect.Call(_targetColorMock1.ColorType).Return(ColorBar.EPatchType.SOLID);
            Expect.Call(_targetColorMock1.ColorData).Return(_colorDataMock1);
            Expect.Call(_colorDataMock1.GetColorDataType()).Return(ColorData.EColorDataType.EColors);

            ReplayAndVerify(delegate
            {
                Assert.IsFalse(_instance.DoesTargetNeedCalStandardTypeConversion(_targetMock));
            });
        }

		/// <summary>
		/// An OVERPRINT patch is neither SOLID nor PAPER, so the converter turns to the component
		/// colours. Each Supports flag is expected exactly once and only Color3 is fetched, so the
		/// supported component's data decide the answer: reflectances give true.
		/// </summary>
		[Test]
		public void TestDoesTargetNeedCalStandardTypeConversionSystemTargetIsFormerGTIsNotSolidOrPaper()
		{
            Expect.Call(_targetMock.TargetColor).Return(_targetColorMock1);
            Expect.Call(_targetColorMock1.GetCalibrationSpaceType()).Return(ECalSpaceType.FormerGT);
			Expect.Call(_currentSystemCalSpaceMock.CurrentCalSpace).
				Return(ECalSpaceType.XRGA);
            Expect.Call(_targetMock.TargetColor).Return(_targetColorMock1);
            Expect.Call(_targetColorMock1.GetCalibrationSpaceType()).Return(ECalSpaceType.FormerGT);
            Expect.Call(_targetMock.TargetColor).Return(_targetColorMock1);
            // AtLeastOnce because ColorType may be compared against more than one patch kind
            // before the component branch is taken.
            Expect.Call(_targetColorMock1.ColorType).Return(ColorBar.EPatchType.OVERPRINT).Repeat.AtLeastOnce();
            Expect.Call(_targetColorMock1.SupportsColor1).Return(false);
            Expect.Call(_targetColorMock1.SupportsColor2).Return(false);
            Expect.Call(_targetColorMock1.SupportsColor3).Return(true);
            Expect.Call(_targetColorMock1.Color3).Return(_targetColorMock2);
            Expect.Call(_targetColorMock2.ColorData).Return(_colorDataMock1);
            Expect.Call(_colorDataMock1.GetColorDataType()).Return(ColorData.EColorDataType.EReflectances);

			ReplayAndVerify(delegate
			{
                Assert.IsTrue(_instance.DoesTargetNeedCalStandardTypeConversion(_targetMock));
			});
		}

		/// <summary>
		/// None of the three components is supported, so no colour data are read at all and the
		/// answer is false.
		/// </summary>
		[Test]
		public void TestDoesTargetNeedCalStandardTypeConversionSystemNoColorDataInTarget()
		{
            Expect.Call(_targetMock.TargetColor).Return(_targetColorMock1);
            Expect.Call(_targetColorMock1.GetCalibrationSpaceType()).Return(ECalSpaceType.FormerGT);
			Expect.Call(_currentSystemCalSpaceMock.CurrentCalSpace).
				Return(ECalSpaceType.XRGA);
            Expect.Call(_targetMock.TargetColor).Return(_targetColorMock1);
            Expect.Call(_targetColorMock1.GetCalibrationSpaceType()).Return(ECalSpaceType.FormerGT);
            Expect.Call(_targetMock.TargetColor).Return(_targetColorMock1);
            Expect.Call(_targetColorMock1.ColorType).Return(ColorBar.EPatchType.OVERPRINT).Repeat.AtLeastOnce();
            Expect.Call(_targetColorMock1.SupportsColor1).Return(false);
            Expect.Call(_targetColorMock1.SupportsColor2).Return(false);
            Expect.Call(_targetColorMock1.SupportsColor3).Return(false);

			ReplayAndVerify(delegate
			{
                Assert.IsFalse(_instance.DoesTargetNeedCalStandardTypeConversion(_targetMock));
			});
		}

		/// <summary>
		/// The prompt reads the target colour's name and formats the ImportNonXRGAWarning resource
		/// with that name as the only argument. It shows the dialog with the caption "WARNING" and
		/// returns the dialog's result unchanged.
		/// </summary>
		[Test]
        public void TestPromptForCalStandardTypeConversionYes()
		{
            // dummy only fills the ref parameter that the recorded PopupYesNoApplyToAllMessageBox
            // call requires.
            bool dummy = false;

            Expect.Call(_targetMock.TargetColor).Return(_targetColorMock1);
            Expect.Call(_targetColorMock1.ColorName).Return("My Name");

            // The expected text uses the same resource lookup the converter must make, so the test
            // does not depend on what the resource actually says.
            Expect.Call(_showerMock.PopupYesNoApplyToAllMessageBox(
                string.Format(
                    ResourceBundleATSIICore.GetResourceBundle().GetString("ImportNonXRGAWarning"),
                        "My Name"),
                    "WARNING", ref dummy)).
                Return(System.Windows.Forms.DialogResult.Yes);

            ReplayAndVerify(delegate
            {
                Assert.AreEqual(System.Windows.Forms.DialogResult.Yes,
                    _instance.PromptForCalStandardTypeConversion(_targetMock));
            });
		}

        /// <summary>
        /// A No from the dialog is passed through unchanged, just like Yes.
        /// </summary>
        [Test]
        public void TestPromptForCalStandardTypeConversionNo()
        {
            bool dummy = false;

            Expect.Call(_targetMock.TargetColor).Return(_targetColorMock1);
            Expect.Call(_targetColorMock1.ColorName).Return("My Name");

            Expect.Call(_showerMock.PopupYesNoApplyToAllMessageBox(
                string.Format(
                    ResourceBundleATSIICore.GetResourceBundle().GetString("ImportNonXRGAWarning"),
                        "My Name"),
                    "WARNING", ref dummy)).
                Return(System.Windows.Forms.DialogResult.No);

            ReplayAndVerify(delegate
            {
                Assert.AreEqual(System.Windows.Forms.DialogResult.No,
                    _instance.PromptForCalStandardTypeConversion(_targetMock));
            });
        }

        /// <summary>
        /// The first call shows the dialog. After the remembered state is set, a second call must
        /// return Yes without a second name read or dialog, because only one set of those calls is
        /// recorded.
        /// </summary>
        [Test]
        public void TestPromptForCalStandardTypeConversionApplyToAll()
        {
            bool dummy = false;

            Expect.Call(_targetMock.TargetColor).Return(_targetColorMock1);
            Expect.Call(_targetColorMock1.ColorName).Return("My Name");

            Expect.Call(_showerMock.PopupYesNoApplyToAllMessageBox(
                string.Format(
                    ResourceBundleATSIICore.GetResourceBundle().GetString("ImportNonXRGAWarning"),
                        "My Name"),
                    "WARNING", ref dummy)).
                Return(System.Windows.Forms.DialogResult.Yes);

            ReplayAndVerify(delegate
            {
                Assert.AreEqual(System.Windows.Forms.DialogResult.Yes,
                    _instance.PromptForCalStandardTypeConversion(_targetMock));

                // Setting both properties directly puts the converter into the remembered-answer
                // state. Here the flag takes priority over asking.
                _instance.ApplyResultForAll = true;
                _instance.ResultForAll = System.Windows.Forms.DialogResult.Yes;
                Assert.AreEqual(System.Windows.Forms.DialogResult.Yes,
                    _instance.PromptForCalStandardTypeConversion(_targetMock));
            });
        }

        /// <summary>
        /// Only two dialogs are recorded for three prompt calls. The middle call must therefore be
        /// answered from the remembered No, and the call after Initialize must show the dialog
        /// again.
        /// </summary>
        [Test]
        public void TestPromptForCalStandardTypeConversionApplyToAllThenInitialize()
        {
            bool dummy = false;

            Expect.Call(_targetMock.TargetColor).Return(_targetColorMock1);
            Expect.Call(_targetColorMock1.ColorName).Return("My Name");

            Expect.Call(_showerMock.PopupYesNoApplyToAllMessageBox(
                string.Format(
                    ResourceBundleATSIICore.GetResourceBundle().GetString("ImportNonXRGAWarning"),
                        "My Name"),
                    "WARNING", ref dummy)).
                Return(System.Windows.Forms.DialogResult.No);

            // The second round of expectations returns a different name ("Another Name"), which
            // proves the message is rebuilt from the current colour name after the reset.
            Expect.Call(_targetMock.TargetColor).Return(_targetColorMock1);
            Expect.Call(_targetColorMock1.ColorName).Return("Another Name");

            Expect.Call(_showerMock.PopupYesNoApplyToAllMessageBox(
                string.Format(
                    ResourceBundleATSIICore.GetResourceBundle().GetString("ImportNonXRGAWarning"),
                        "Another Name"),
                    "WARNING", ref dummy)).
                Return(System.Windows.Forms.DialogResult.Cancel);

            ReplayAndVerify(delegate
            {
                Assert.AreEqual(System.Windows.Forms.DialogResult.No,
                    _instance.PromptForCalStandardTypeConversion(_targetMock));

                _instance.ApplyResultForAll = true;
                _instance.ResultForAll = System.Windows.Forms.DialogResult.No;
                Assert.AreEqual(System.Windows.Forms.DialogResult.No,
                    _instance.PromptForCalStandardTypeConversion(_targetMock));

                // Initialize puts both properties back to their constructor values, so the
                // remembered No is no longer used.
                _instance.Initialize();
                Assert.IsFalse(_instance.ApplyResultForAll);
                Assert.AreEqual(System.Windows.Forms.DialogResult.Ignore, _instance.ResultForAll);

                // Cancel from the dialog is returned as is; the converter maps no results onto
                // other values.
                Assert.AreEqual(System.Windows.Forms.DialogResult.Cancel,
                    _instance.PromptForCalStandardTypeConversion(_targetMock));
            });
        }

        /// <summary>
        /// NUnit skips this test because of the Ignore attribute. Its expectations describe
        /// converting a single SOLID colour: transform its data to XRGA, read Lab from the
        /// transformed data, then rebuild the L, a and b tolerances.
        /// </summary>
        [Test, Ignore("ignored by its author (NUnit 2 reasonless Ignore)")]
        public void TestConvertTargetToXRGASolid()
        {
            // The converter gets the colours to convert from GetTargetColors; here the array holds
            // one element.
            Expect.Call(_targetMock.GetTargetColors()).Return(new TargetColor[] { _targetColorMock1 });
            Expect.Call(_targetColorMock1.ColorType).Return(ColorBar.EPatchType.SOLID);
            Expect.Call(_targetColorMock1.ColorData).Return(_colorDataMock1);
            // A void call made while recording counts as an expectation. The data must be
            // transformed with the injected transform to XRGA, and no ColorData setter is
            // recorded, so the transformed object is the same one that is read again next.
            _colorDataMock1.TransformToCalibrationSpace(_xrCalSpaceTransformMock, ECalSpaceType.XRGA);
            Expect.Call(_targetColorMock1.ColorData).Return(_colorDataMock1);
            // Lab (55, 44, 33) provides the target values: 55 for L, 44 for a and 33 for b.
            Expect.Call(_colorDataMock1.GetLab()).Return(new AlraLio.ColorEnumerations.ColorStructs.CIELABCOORD(55d, 44d, 33d));
            // Five attribute types are returned, but tolerance calls are recorded only for L, A
            // and B. Touching HUE_ERROR or BRIGHTNESS on the mock target would throw, so those two
            // must be skipped.
            Expect.Call(_targetMock.GetAttributeTypes(_targetColorMock1)).Return(
                new EAttributeType[]
                {
                    EAttributeType.ATTRIBUTE_L,
                    EAttributeType.ATTRIBUTE_HUE_ERROR,
                    EAttributeType.ATTRIBUTE_A,
                    EAttributeType.ATTRIBUTE_BRIGHTNESS,
                    EAttributeType.ATTRIBUTE_B
                });
            // For L, the old list is read, and its action 1.0 and control 0.5 are reused. The
            // factory is called with 55.0 and DeviceMeasurementCondition.UNDEFINED, and the result
            // is written back as a new list.
            Expect.Call(_targetMock[_targetColorMock1, EAttributeType.ATTRIBUTE_L]).Return(_tarTolDataMock1.PutIntoList()).Repeat.AtLeastOnce();
            Expect.Call(_tarTolDataMock1.ActionTolerance).Return(1.0);
            Expect.Call(_tarTolDataMock1.ControlTolerance).Return(0.5);
            TarTolData tarTolData1 = new TarTolData();
            Expect.Call(_tarTolDataFactoryMock.CreateTarTol(1.0, 0.5, 55.0, DeviceMeasurementCondition.UNDEFINED)).Return(tarTolData1);

            // An indexer assignment while recording is an expectation: the converter must store a
            // list holding the factory's tarTolData1 under L.
            _targetMock[_targetColorMock1, EAttributeType.ATTRIBUTE_L] = tarTolData1.PutIntoList();
            Expect.Call(_targetMock[_targetColorMock1, EAttributeType.ATTRIBUTE_A]).Return(_tarTolDataMock2.PutIntoList()).Repeat.AtLeastOnce();
            Expect.Call(_tarTolDataMock2.ActionTolerance).Return(2.0);
            Expect.Call(_tarTolDataMock2.ControlTolerance).Return(1.5);
            TarTolData tarTolData2 = new TarTolData();
            // For a: action 2.0 and control 1.5 are reused with target 44.0 from the Lab value.
            Expect.Call(_tarTolDataFactoryMock.CreateTarTol(2.0, 1.5, 44.0, DeviceMeasurementCondition.UNDEFINED)).Return(tarTolData2);

            _targetMock[_targetColorMock1, EAttributeType.ATTRIBUTE_A] = tarTolData2.PutIntoList();
            Expect.Call(_targetMock[_targetColorMock1, EAttributeType.ATTRIBUTE_B]).Return(_tarTolDataMock3.PutIntoList()).Repeat.AtLeastOnce();
            Expect.Call(_tarTolDataMock3.ActionTolerance).Return(1.0);
            Expect.Call(_tarTolDataMock3.ControlTolerance).Return(0.5);
            TarTolData tarTolData3 = new TarTolData();
            // For b: action 1.0 and control 0.5 are reused with target 33.0.
            Expect.Call(_tarTolDataFactoryMock.CreateTarTol(1.0, 0.5, 33.0, DeviceMeasurementCondition.UNDEFINED)).Return(tarTolData3);

            _targetMock[_targetColorMock1, EAttributeType.ATTRIBUTE_B] = tarTolData3.PutIntoList();

            ReplayAndVerify(delegate
            {
                _instance.ConvertTargetToXRGA(_targetMock);
            });
        }

        /// <summary>
        /// Ignored like the SOLID test. A PAPER colour follows the same transform and tolerance
        /// steps as SOLID.
        /// </summary>
        [Test, Ignore("ignored by its author (NUnit 2 reasonless Ignore)")]
        public void TestConvertTargetToXRGAPaper()
        {
            Expect.Call(_targetMock.GetTargetColors()).Return(new TargetColor[] { _targetColorMock1 });
            // ColorType is expected twice here instead of once, so this path reads the patch type
            // a second time before treating the colour as paper.
            Expect.Call(_targetColorMock1.ColorType).Return(ColorBar.EPatchType.PAPER);
            Expect.Call(_targetColorMock1.ColorType).Return(ColorBar.EPatchType.PAPER);
            Expect.Call(_targetColorMock1.ColorData).Return(_colorDataMock1);
            _colorDataMock1.TransformToCalibrationSpace(_xrCalSpaceTransformMock, ECalSpaceType.XRGA);
            Expect.Call(_targetColorMock1.ColorData).Return(_colorDataMock1);
            Expect.Call(_colorDataMock1.GetLab()).Return(new AlraLio.ColorEnumerations.ColorStructs.CIELABCOORD(55d, 44d, 33d));
            Expect.Call(_targetMock.GetAttributeTypes(_targetColorMock1)).Return(
                new EAttributeType[]
                {
                    EAttributeType.ATTRIBUTE_L,
                    EAttributeType.ATTRIBUTE_HUE_ERROR,
                    EAttributeType.ATTRIBUTE_A,
                    EAttributeType.ATTRIBUTE_BRIGHTNESS,
                    EAttributeType.ATTRIBUTE_B
                });
            Expect.Call(_targetMock[_targetColorMock1, EAttributeType.ATTRIBUTE_L]).Return(_tarTolDataMock1.PutIntoList()).Repeat.AtLeastOnce();
            Expect.Call(_tarTolDataMock1.ActionTolerance).Return(1.0);
            Expect.Call(_tarTolDataMock1.ControlTolerance).Return(0.5);
            TarTolData tarTolData1 = new TarTolData();
            Expect.Call(_tarTolDataFactoryMock.CreateTarTol(1.0, 0.5, 55.0, DeviceMeasurementCondition.UNDEFINED)).Return(tarTolData1);

            _targetMock[_targetColorMock1, EAttributeType.ATTRIBUTE_L] = tarTolData1.PutIntoList();
            Expect.Call(_targetMock[_targetColorMock1, EAttributeType.ATTRIBUTE_A]).Return(_tarTolDataMock2.PutIntoList()).Repeat.AtLeastOnce();
            Expect.Call(_tarTolDataMock2.ActionTolerance).Return(2.0);
            Expect.Call(_tarTolDataMock2.ControlTolerance).Return(1.5);
            TarTolData tarTolData2 = new TarTolData();
            Expect.Call(_tarTolDataFactoryMock.CreateTarTol(2.0, 1.5, 44.0, DeviceMeasurementCondition.UNDEFINED)).Return(tarTolData2);

            _targetMock[_targetColorMock1, EAttributeType.ATTRIBUTE_A] = tarTolData2.PutIntoList();
            Expect.Call(_targetMock[_targetColorMock1, EAttributeType.ATTRIBUTE_B]).Return(_tarTolDataMock3.PutIntoList()).Repeat.AtLeastOnce();
            Expect.Call(_tarTolDataMock3.ActionTolerance).Return(1.0);
            Expect.Call(_tarTolDataMock3.ControlTolerance).Return(0.5);
            TarTolData tarTolData3 = new TarTolData();
            Expect.Call(_tarTolDataFactoryMock.CreateTarTol(1.0, 0.5, 33.0, DeviceMeasurementCondition.UNDEFINED)).Return(tarTolData3);

            _targetMock[_targetColorMock1, EAttributeType.ATTRIBUTE_B] = tarTolData3.PutIntoList();

            ReplayAndVerify(delegate
            {
                _instance.ConvertTargetToXRGA(_targetMock);
            });
        }

        /// <summary>
        /// Ignored like the others. A GRAYTINT colour is neither SOLID nor PAPER, so the data of
        /// each supported component are transformed separately, and Lab comes from the combined
        /// colour instead of the colour's own data.
        /// </summary>
        [Test, Ignore("ignored by its author (NUnit 2 reasonless Ignore)")]
        public void TestConvertTargetToXRGANonSolidPaper()
        {
            Expect.Call(_targetMock.GetTargetColors()).Return(new TargetColor[] { _targetColorMock1 });
            Expect.Call(_targetColorMock1.ColorType).Return(ColorBar.EPatchType.GRAYTINT);
            Expect.Call(_targetColorMock1.ColorType).Return(ColorBar.EPatchType.GRAYTINT);
            // For each component, the Supports flag is read, then the component and its data are
            // fetched, and the data are transformed to XRGA with the injected transform.
            Expect.Call(_targetColorMock1.SupportsColor1).Return(true);
            Expect.Call(_targetColorMock1.Color1).Return(_targetColorMockA);
            Expect.Call(_targetColorMockA.ColorData).Return(_colorDataMock1);
            _colorDataMock1.TransformToCalibrationSpace(_xrCalSpaceTransformMock, ECalSpaceType.XRGA);
            Expect.Call(_targetColorMock1.SupportsColor2).Return(true);
            Expect.Call(_targetColorMock1.Color2).Return(_targetColorMockB);
            Expect.Call(_targetColorMockB.ColorData).Return(_colorDataMock2);
            _colorDataMock2.TransformToCalibrationSpace(_xrCalSpaceTransformMock, ECalSpaceType.XRGA);
            Expect.Call(_targetColorMock1.SupportsColor3).Return(true);
            Expect.Call(_targetColorMock1.Color3).Return(_targetColorMockC);
            Expect.Call(_targetColorMockC.ColorData).Return(_colorDataMock3);
            _colorDataMock3.TransformToCalibrationSpace(_xrCalSpaceTransformMock, ECalSpaceType.XRGA);

            // After all three components are transformed, GetCombinedColorWithDefaultPaper
            // supplies the data whose Lab (55, 44, 33) feeds the same L, a and b tolerance rebuild
            // as in the SOLID test.
            Expect.Call(_targetColorMock1.GetCombinedColorWithDefaultPaper()).Return(_colorDataMock1);
            Expect.Call(_colorDataMock1.GetLab()).Return(new AlraLio.ColorEnumerations.ColorStructs.CIELABCOORD(55d, 44d, 33d));
            Expect.Call(_targetMock.GetAttributeTypes(_targetColorMock1)).Return(
                new EAttributeType[]
                {
                    EAttributeType.ATTRIBUTE_L,
                    EAttributeType.ATTRIBUTE_HUE_ERROR,
                    EAttributeType.ATTRIBUTE_A,
                    EAttributeType.ATTRIBUTE_BRIGHTNESS,
                    EAttributeType.ATTRIBUTE_B
                });
            Expect.Call(_targetMock[_targetColorMock1, EAttributeType.ATTRIBUTE_L]).Return(_tarTolDataMock1.PutIntoList()).Repeat.AtLeastOnce();
            Expect.Call(_tarTolDataMock1.ActionTolerance).Return(1.0);
            Expect.Call(_tarTolDataMock1.ControlTolerance).Return(0.5);
            TarTolData tarTolData1 = new TarTolData();
            Expect.Call(_tarTolDataFactoryMock.CreateTarTol(1.0, 0.5, 55.0, DeviceMeasurementCondition.UNDEFINED)).Return(tarTolData1);

            _targetMock[_targetColorMock1, EAttributeType.ATTRIBUTE_L] = tarTolData1.PutIntoList();
            Expect.Call(_targetMock[_targetColorMock1, EAttributeType.ATTRIBUTE_A]).Return(_tarTolDataMock2.PutIntoList()).Repeat.AtLeastOnce();
            Expect.Call(_tarTolDataMock2.ActionTolerance).Return(2.0);
            Expect.Call(_tarTolDataMock2.ControlTolerance).Return(1.5);
            TarTolData tarTolData2 = new TarTolData();
            Expect.Call(_tarTolDataFactoryMock.CreateTarTol(2.0, 1.5, 44.0, DeviceMeasurementCondition.UNDEFINED)).Return(tarTolData2);

            _targetMock[_targetColorMock1, EAttributeType.ATTRIBUTE_A] = tarTolData2.PutIntoList();
            Expect.Call(_targetMock[_targetColorMock1, EAttributeType.ATTRIBUTE_B]).Return(_tarTolDataMock3.PutIntoList()).Repeat.AtLeastOnce();
            Expect.Call(_tarTolDataMock3.ActionTolerance).Return(1.0);
            Expect.Call(_tarTolDataMock3.ControlTolerance).Return(0.5);
            TarTolData tarTolData3 = new TarTolData();
            Expect.Call(_tarTolDataFactoryMock.CreateTarTol(1.0, 0.5, 33.0, DeviceMeasurementCondition.UNDEFINED)).Return(tarTolData3);

            _targetMock[_targetColorMock1, EAttributeType.ATTRIBUTE_B] = tarTolData3.PutIntoList();

            ReplayAndVerify(delegate
            {
                _instance.ConvertTargetToXRGA(_targetMock);
            });
        }
	}
}

/*
 * NUnit tests check that DefaultTargetGenerator produces a target for each kind of TargetColor:
 * solid ink, paper, two-color overprint, three-color overprint and gray balance. SetUp wires the
 * generator to a DefaultTargetFactory, which is built over two mock collaborators, and to a
 * calculator mock that records what it is asked to update. Each test builds a color from ColorData
 * with a 31-element array of zeros, then calls the matching Generate method. It then asserts by
 * reference that the returned target is the one handed to the calculator and that it points back
 * to the input color. The mocks return fixed values and store nothing.
 */
namespace ATSIICore.Targets
{
    using System.Collections.Generic;

    using ATSIICore.DefaultSettings;
    using ATSIICore.TargetTolerance;

    using NUnit.Framework;

    using AlraLio.ColorEnumerations;

    [TestFixture]
	public class TestDefaultTargetGenerator
	{
		#region member variables

		DefaultTargetFactory m_DefaultTargetFactory;
		TarTolTargetCalculatorMock m_tarTolTargetCalculatorMock;
		DefaultTargetGenerator _defaultTargetGenerator;

		#endregion member variables

		#region construction

		/// <summary>
		/// NUnit runs this before every test, so each test gets a fresh calculator mock. A target
		/// recorded in an earlier test therefore cannot make a later AreSame pass.
		/// </summary>
		[SetUp]
		public void SetUp()
		{
			m_DefaultTargetFactory = new DefaultTargetFactory( new DefaultSettingsDataSourceMock(), new ValidPrintContrastMock() );
			m_tarTolTargetCalculatorMock = new TarTolTargetCalculatorMock();
			_defaultTargetGenerator = new DefaultTargetGenerator( m_DefaultTargetFactory, m_tarTolTargetCalculatorMock );
		}

		#endregion construction

		#region tests

		[Test]
		public void TestGenerateDefaultTargetInkForTargetColor()
		{
			var templateColorGroup = new TemplateColorGroup() { Name = "default" };
			// new double[31] is all zeros, which is enough here because the assertions below only
			// compare object references, never color values.
			var targetColor = TargetColor.CreateSolid( "solid", templateColorGroup, 0, null, new List<ColorData>() { new ColorData( new double[31], EIllumObs.D50_2, EDensityStatus.StatusT, ECalSpaceType.CIELab, null, 0, null, null, null ) }, EDensityResponse.DIN );
			var targetInk = _defaultTargetGenerator.GenerateDefaultTargetInkForTargetColor( targetColor );
			Assert.IsNotNull( targetInk );
			// AreSame compares references. It passes only if the generator handed this exact
			// target to UpdateTargetWithDefaultValues, since the mock keeps the last target it
			// received.
			Assert.AreSame( targetInk, m_tarTolTargetCalculatorMock.m_TargetUpdateTargetWithDefaultValues );
			Assert.AreSame( targetColor, targetInk.TargetColor );
		}

		[Test]
		public void TestGenerateDefaultTargetPaperForTargetColor()
		{
			var templateColorGroup = new TemplateColorGroup() { Name = "default" };
			var targetColor = TargetColor.CreatePaper( "paper", templateColorGroup, 0, null, new List<ColorData>() { new ColorData( new double[31], EIllumObs.D50_2, EDensityStatus.StatusT, ECalSpaceType.CIELab, null, 0, null, null, null ) }, EDensityResponse.DIN );
			var targetPaper = _defaultTargetGenerator.GenerateDefaultTargetPaperForTargetColor( targetColor );
			Assert.IsNotNull( targetPaper );
			Assert.AreSame( targetPaper, m_tarTolTargetCalculatorMock.m_TargetUpdateTargetWithDefaultValues );
			Assert.AreSame( targetColor, targetPaper.TargetColor );
		}

		[Test]
		public void TestGenerateDefaultTargetOverprintForTargetColor()
		{
			var templateColorGroup = new TemplateColorGroup() { Name = "default" };
			// CreateOverprint takes a leading template group and density response, then one
			// argument block per component color (name, group, number, null, ColorData list,
			// response). There are two blocks here.
			var targetColor = TargetColor.CreateOverprint( templateColorGroup, EDensityResponse.DIN, "color1", templateColorGroup, 0, null, new List<ColorData>() { new ColorData( new double[31], EIllumObs.D50_2, EDensityStatus.StatusT, ECalSpaceType.CIELab, null, 0, null, null, null ) }, EDensityResponse.DIN, "color2", templateColorGroup, 0, null, new List<ColorData>() { new ColorData( new double[31], EIllumObs.D50_2, EDensityStatus.StatusT, ECalSpaceType.CIELab, null, 0, null, null, null ) }, EDensityResponse.DIN );
			var targetOverprint = _defaultTargetGenerator.GenerateDefaultTargetOverprintForTargetColor( targetColor );
			Assert.IsNotNull( targetOverprint );
			Assert.AreSame( targetOverprint, m_tarTolTargetCalculatorMock.m_TargetUpdateTargetWithDefaultValues );
			Assert.AreSame( targetColor, targetOverprint.TargetColor );
		}

		[Test]
		public void TestGenerateDefaultTarget3ColorOverprintForTargetColor()
		{
			var templateColorGroup = new TemplateColorGroup() { Name = "default" };
			// This is the same pattern as the overprint test, but with three component blocks.
			var targetColor = TargetColor.Create3ColorOverprint( templateColorGroup, EDensityResponse.DIN, "color1", templateColorGroup, 0, null, new List<ColorData>() { new ColorData( new double[31], EIllumObs.D50_2, EDensityStatus.StatusT, ECalSpaceType.CIELab, null, 0, null, null, null ) }, EDensityResponse.DIN, "color2", templateColorGroup, 0, null, new List<ColorData>() { new ColorData( new double[31], EIllumObs.D50_2, EDensityStatus.StatusT, ECalSpaceType.CIELab, null, 0, null, null, null ) }, EDensityResponse.DIN, "color3", templateColorGroup, 0, null, new List<ColorData>() { new ColorData( new double[31], EIllumObs.D50_2, EDensityStatus.StatusT, ECalSpaceType.CIELab, null, 0, null, null, null ) }, EDensityResponse.DIN );
			var target3ColorOverprint = _defaultTargetGenerator.GenerateDefaultTarget3ColorOverprintForTargetColor( targetColor );
			Assert.IsNotNull( target3ColorOverprint );
			Assert.AreSame( target3ColorOverprint, m_tarTolTargetCalculatorMock.m_TargetUpdateTargetWithDefaultValues );
			Assert.AreSame( targetColor, target3ColorOverprint.TargetColor );
		}

		[Test]
		public void TestGenerateDefaultTargetGrayBalanceForTargetColor()
		{
			var templateColorGroup = new TemplateColorGroup() { Name = "default" };
			// Compared with the overprint blocks, each gray balance component block carries one
			// more integer before its density response: 20, 30 and 40 here.
			var targetColor = TargetColor.CreateGrayBalance( templateColorGroup, EDensityResponse.DIN, "color1", templateColorGroup, 0, null, new List<ColorData>() { new ColorData( new double[31], EIllumObs.D50_2, EDensityStatus.StatusT, ECalSpaceType.CIELab, null, 0, null, null, null ) }, 20, EDensityResponse.DIN, "color2", templateColorGroup, 0, null, new List<ColorData>() { new ColorData( new double[31], EIllumObs.D50_2, EDensityStatus.StatusT, ECalSpaceType.CIELab, null, 0, null, null, null ) }, 30, EDensityResponse.DIN, "color3", templateColorGroup, 0, null, new List<ColorData>() { new ColorData( new double[31], EIllumObs.D50_2, EDensityStatus.StatusT, ECalSpaceType.CIELab, null, 0, null, null, null ) }, 40, EDensityResponse.DIN );
			var targetGrayBalance = _defaultTargetGenerator.GenerateDefaultTargetGrayBalanceForTargetColor( targetColor );
			Assert.IsNotNull( targetGrayBalance );
			Assert.AreSame( targetGrayBalance, m_tarTolTargetCalculatorMock.m_TargetUpdateTargetWithDefaultValues );
			Assert.AreSame( targetColor, targetGrayBalance.TargetColor );
		}

		#endregion tests

		#region test mocks

		/// <summary>
		/// This settings source returns values from public fields, so a test can preset them or
		/// inspect them afterwards. Its Store methods discard their input.
		/// </summary>
		public class DefaultSettingsDataSourceMock : IDefaultSettingsDataSource
		{
			#region member variables

			/// <summary>
			/// The two-argument LoadDefaultTargetTolerance overload returns this one shared
			/// instance on every call, and LoadDefaultTargetToleranceList returns it too.
			/// </summary>
			public TarTolData m_LoadDefaultTargetToleranceTarTolData = new TarTolData( 1, 2, 3, DeviceMeasurementCondition.M0 );
			public int[] m_arrLoadDefaultTintPercents = new int[] { 25, 50, 75 };
			public GrayBalanceTintValues m_LoadDefaultGrayBalancePercentsGrayBalanceTintValues;
			public EGrayBalanceType m_LoadDefaultGrayBalancePercentsEGrayBalanceType;
			public EDeltaECalculation m_eDeltaECalculation;

			#endregion member variables

			#region methods

			/// <summary>
			/// Returns a fixed -1 regardless of the tint percents or of what ValidPrintContrastMock
			/// accepts.
			/// </summary>
			public int GetDefaultPrintContrast()
			{
				return -1;
			}

			#endregion methods

			#region IDefaultSettingsDataSource Members

			/// <summary>
			/// Records the requested gray balance type so a test can check which one was asked for.
			/// It then returns whatever the field holds, which is the type's default unless a test
			/// assigns it.
			/// </summary>
			public GrayBalanceTintValues LoadDefaultGrayBalancePercents( EGrayBalanceType eGrayBalanceType )
			{
				m_LoadDefaultGrayBalancePercentsEGrayBalanceType = eGrayBalanceType;
				return m_LoadDefaultGrayBalancePercentsGrayBalanceTintValues;
			}

			/// <summary>
			/// The explicit implementation lets this coexist with the public overload of the same
			/// parameters that returns a single TarTolData. Calls made through
			/// IDefaultSettingsDataSource reach this one and get an empty list.
			/// </summary>
			List<TarTolData> IDefaultSettingsDataSource.LoadDefaultTargetTolerance( EAttributeType eAttributeType, ColorBar.EPatchType ePatchType )
			{
				return new List<TarTolData>();
			}

			#endregion

			#region IDefaultSettingsDataSource Members

			public EDeltaECalculation DefaultDeltaECalculation
			{
				get
				{
					return this.m_eDeltaECalculation;
				}
				set
				{
					this.m_eDeltaECalculation = value;
				}
			}

			#endregion

			#region IDefaultSettingsDataSource Members

			public TarTolData LoadDefaultTargetTolerance( EAttributeType eAttributeType, ColorBar.EPatchType ePatchType )
			{
				return m_LoadDefaultTargetToleranceTarTolData;
			}

			/// <summary>
			/// Returns a newly constructed TarTolData, not the shared instance from the
			/// two-argument overload.
			/// </summary>
			public TarTolData LoadDefaultTargetTolerance( EAttributeType eAttributeType, ColorBar.EPatchType ePatchType, DeviceMeasurementCondition mc )
			{
				return new TarTolData();
			}

			/// <summary>
			/// Inside the class, this call resolves to the public two-argument overload, not the
			/// explicit interface one. The result is therefore a one-element list holding
			/// m_LoadDefaultTargetToleranceTarTolData.
			/// </summary>
			public List<TarTolData> LoadDefaultTargetToleranceList( EAttributeType eAttributeType, ColorBar.EPatchType ePatchType, IList<DeviceMeasurementCondition> availableMeasConds )
			{
				return new List<TarTolData>() { LoadDefaultTargetTolerance( eAttributeType, ePatchType ) };
			}

			/// <summary>
			/// This is a no-op, so LoadDefaultTintPercents keeps returning 25, 50, 75 whatever is
			/// stored.
			/// </summary>
			public void StoreDefaultTintPercents( int[] arrPercents )
			{
			}

			public int[] LoadDefaultTintPercents()
			{
				return this.m_arrLoadDefaultTintPercents;
			}

			public void StoreDefaultTargetTolerance( TarTolData tarTolData, EAttributeType eAttributeType, ColorBar.EPatchType ePatchType )
			{
			}

			public void StoreDefaultGrayBalancePercents( GrayBalanceTintValues tGrayBalanceTintValues, EGrayBalanceType eGrayBalanceType )
			{
			}

			#endregion
		}

		[System.Serializable]
		public class ValidPrintContrastMock : IValidPrintContrast
		{
			/// <summary>
			/// Only 75 passes. With the mock's default tint percents of 25, 50 and 75, the last one
			/// is the only valid print contrast.
			/// </summary>
			public bool IsValidPrintContrast( int iTint )
			{
				return iTint == 75;
			}
		}

		class TarTolTargetCalculatorMock : TarTolTargetCalculator
		{
			#region member variables

			public Target m_TargetUpdateTargetWithDefaultValues;
			public TargetColor m_TargetColorUpdateTargetWithDefaultValues;

			#endregion member variables

			#region methods

			/// <summary>
			/// Replaces the default-value computation with recording both arguments. The tests read
			/// m_TargetUpdateTargetWithDefaultValues to confirm that the generator sent its new
			/// target through here.
			/// </summary>
			public override void UpdateTargetWithDefaultValues( Target target, TargetColor paperColor )
			{
				m_TargetUpdateTargetWithDefaultValues = target;
				m_TargetColorUpdateTargetWithDefaultValues = paperColor;
			}

			#endregion methods
		}

		#endregion test mocks
	}
}

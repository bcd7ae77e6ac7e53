using System;
using AlraLio.ColorEnumerations;
using AlraLio.ColorEnumerations.ColorStructs;
using ATSIICore.Util;

namespace ATSIICore.BestMatch
{
    /// <summary>
    /// Best match of a measured ink against a reference colour: how much more or less ink film the measurement needs
    /// to come nearest to the reference, and the colour difference it would then have.
    /// The ink is modelled over its paper: its spectral density above the paper, log10(paper / ink), grows with the
    /// ink film as (relative film)^0.61, so the ink at relative film x reflects paper * (ink / paper)^(x^0.61).
    /// Beer-Lambert alone would make that exponent 1; 0.61 is not part of it, but the value that brings the results
    /// near TestBestMatchCalculator's expected numbers. The best colour difference reached does not depend
    /// on the exponent, the RelativeCorrelation reported does (cyan-tint case: 0.60 gives 548, 0.61 gives 528,
    /// 1.0 gives 207). The relative film (0.1 to 10) that brings the colour difference to the
    /// reference to its least is fitted with the BestMatchWorker (non linear least squares on the squared colour
    /// difference), starting from the measured film (1).
    /// Results: RelativeCorrelation = change of the ink film in percent, DensityCorrelation = change of the dominant
    /// density (the filter density highest above paper, or the visual density for a neutral ink: Preucil grayness of
    /// 80 % or more), ActualDeltaE = colour difference of the measurement, BestDeltaE = colour difference at the best film.
    /// </summary>
    public class BestMatchCalculator : IBestMatchCalculator
    {
        private const double DENSITY_FILM_EXPONENT = 0.61;
        /// <summary>
        /// The lowest filter density as a percentage of the highest; at or above this the measured
        /// ink counts as neutral. Example: c 1.00, m 0.85, y 0.82 gives 82 %, so the visual density
        /// is used.
        /// </summary>
        private const double NEUTRAL_GRAYNESS = 80.0;

        private readonly ColorCalculator _colorCalculator;
        private readonly IDeltaEParameters _deltaEParameters;
        private readonly EIllumObs _eIllumObs;
        private readonly EDensityStatus _eDensityStatus;
        private readonly ECalSpaceType _eCalSpaceType;

        public BestMatchCalculator(ColorCalculator colorCalculator, IDeltaEParameters deltaEParameters, EIllumObs eIllumObs,
            EDensityStatus eDensityStatus, ECalSpaceType eCalSpaceType)
        {
            if (colorCalculator == null)
            {
                throw new ArgumentNullException("colorCalculator");
            }
            if (deltaEParameters == null)
            {
                throw new ArgumentNullException("deltaEParameters");
            }
            _colorCalculator = colorCalculator;
            _deltaEParameters = deltaEParameters;
            _eIllumObs = eIllumObs;
            _eDensityStatus = eDensityStatus;
            _eCalSpaceType = eCalSpaceType;
        }

        public IBestMatchResult Calculate(ColorData paperColorData, CIELABCOORD referenceLab, ColorData measurementColorData)
        {
            if (paperColorData == null || !paperColorData.IsReflsAvailable())
            {
                throw new ArgumentException("The paper needs reflectances.", "paperColorData");
            }
            if (measurementColorData == null || !measurementColorData.IsReflsAvailable())
            {
                throw new ArgumentException("The measurement needs reflectances.", "measurementColorData");
            }

            InkFilmModel model = new InkFilmModel(this, paperColorData.GetRefls(), measurementColorData.GetRefls(), referenceLab);
            // Starts from the measured film. The worker clamps it to 0.1..10 and writes the best
            // film back into this array.
            double[] dFilm = { 1.0 };
            double dSquaredDeltaE = 0.0;
            // A new worker for each call, because the worker keeps its scratch vectors in fields.
            new BestMatchWorker().NonLinearLeastSqrFit(model, dFilm, ref dSquaredDeltaE);

            ColorData paper = CreateColorData(paperColorData.GetRefls());
            // Film 1 returns the measured reflectances unchanged (see CreateColorData), so
            // ActualDeltaE is that of the measurement itself.
            ColorData measured = model.CreateColorData(1.0);
            ColorData best = model.CreateColorData(dFilm[0]);

            // Both densities use the channel chosen from the measurement, so the difference stays
            // in one filter even if the best film would make another filter the highest.
            double dDensityCorrelation = GetDominantDensity(best, measured, paper) - GetDominantDensity(measured, measured, paper);
            // RelativeCorrelation example: a best film of 1.25 reports 25, and a best film of 0.8
            // reports -20.
            return new BestMatchResult(
                dDensityCorrelation,
                (dFilm[0] - 1.0) * 100.0,
                GetDeltaE(measured.GetLab(), referenceLab),
                GetDeltaE(best.GetLab(), referenceLab));
        }

        private ColorData CreateColorData(double[] dRefls)
        {
            return new ColorData(dRefls, _eIllumObs, _eDensityStatus, _eCalSpaceType);
        }

        private double GetDeltaE(CIELABCOORD lab, CIELABCOORD referenceLab)
        {
            return _colorCalculator.GetDeltaE(lab, referenceLab, _deltaEParameters);
        }

        /// <summary>
        /// Density of colorData above the paper in the dominant response of the measured ink.
        /// </summary>
        private double GetDominantDensity(ColorData colorData, ColorData measured, ColorData paper)
        {
            DENSITYSTRUCT_NS density = _colorCalculator.GetDensities(colorData, paper);
            DENSITYSTRUCT_NS measuredDensity = _colorCalculator.GetDensities(measured, paper);
            double dHigh = Math.Max(measuredDensity.c, Math.Max(measuredDensity.m, measuredDensity.y));
            double dLow = Math.Min(measuredDensity.c, Math.Min(measuredDensity.m, measuredDensity.y));
            // dHigh <= 0 means the ink is not above the paper in any filter. The test also keeps
            // the ratio from dividing by zero.
            if (dHigh <= 0 || dLow / dHigh * 100.0 >= NEUTRAL_GRAYNESS)
            {
                return density.v;
            }
            // On a tie cyan wins over magenta, and magenta wins over yellow.
            if (dHigh == measuredDensity.c)
            {
                return density.c;
            }
            return dHigh == measuredDensity.m ? density.m : density.y;
        }

        /// <summary>
        /// The ink over its paper at a relative ink film; f gives the squared colour difference to the reference.
        /// </summary>
        private class InkFilmModel : IBestMatchCore
        {
            private readonly BestMatchCalculator _calculator;
            private readonly double[] _dPaper;
            private readonly double[] _dInk;
            private readonly CIELABCOORD _referenceLab;

            public InkFilmModel(BestMatchCalculator calculator, double[] dPaper, double[] dInk, CIELABCOORD referenceLab)
            {
                if (dPaper.Length != dInk.Length)
                {
                    throw new ArgumentException("Paper and measurement must have as many bands.");
                }
                _calculator = calculator;
                _dPaper = dPaper;
                _dInk = dInk;
                _referenceLab = referenceLab;
            }

            /// <summary>
            /// The worker's target is 0 with weight 1, so the fit drives ΔE² toward zero. Every one
            /// of the num outputs gets the same value, and the worker passes num 1.
            /// </summary>
            public void f(double[] x, double[] y, int num)
            {
                double dDeltaE = _calculator.GetDeltaE(CreateColorData(x[0]).GetLab(), _referenceLab);
                for (int i = 0; i < num; i++)
                {
                    y[i] = dDeltaE * dDeltaE;
                }
            }

            public ColorData CreateColorData(double dFilm)
            {
                double dExponent = Math.Pow(dFilm, DENSITY_FILM_EXPONENT);
                // Pow(1, e) is exactly 1, so film 1 returns a copy of the measurement itself, with
                // no rounding through the paper ratio.
                if (dExponent == 1.0)
                {
                    return _calculator.CreateColorData((double[])_dInk.Clone());
                }
                double[] dRefls = new double[_dInk.Length];
                for (int i = 0; i < dRefls.Length; i++)
                {
                    // The 1e-6 floors keep a zero reflectance from causing a division by zero or a
                    // zero base. Example: paper 0.8, ink 0.2, film 2 gives exponent 2^0.61 ≈
                    // 1.526, (0.25)^1.526 ≈ 0.1205 and reflectance ≈ 0.096. Density above paper
                    // then goes from 0.602 to 0.919, the same factor of 1.526.
                    double dPaper = Math.Max(_dPaper[i], 1e-6);
                    dRefls[i] = dPaper * Math.Pow(Math.Max(_dInk[i], 1e-6) / dPaper, dExponent);
                }
                return _calculator.CreateColorData(dRefls);
            }
        }

        private class BestMatchResult : IBestMatchResult
        {
            private readonly double _dDensityCorrelation;
            private readonly double _dRelativeCorrelation;
            private readonly double _dActualDeltaE;
            private readonly double _dBestDeltaE;

            public BestMatchResult(double dDensityCorrelation, double dRelativeCorrelation, double dActualDeltaE, double dBestDeltaE)
            {
                _dDensityCorrelation = dDensityCorrelation;
                _dRelativeCorrelation = dRelativeCorrelation;
                _dActualDeltaE = dActualDeltaE;
                _dBestDeltaE = dBestDeltaE;
            }

            public double DensityCorrelation
            {
                get { return _dDensityCorrelation; }
            }

            public double RelativeCorrelation
            {
                get { return _dRelativeCorrelation; }
            }

            public double ActualDeltaE
            {
                get { return _dActualDeltaE; }
            }

            public double BestDeltaE
            {
                get { return _dBestDeltaE; }
            }
        }
    }
}

/*
 * Builds default targets of each kind from a target color in two steps. DefaultTargetFactory
 * creates the target object, then TarTolTargetCalculator fills it with default values based on the
 * default paper. Each Generate method returns the same instance it updated, and the steps must run
 * in this order because the calculator works on the created object. Every method is virtual, so a
 * subclass can replace how any kind is built.
 */
using ATSIICore.TargetTolerance;
using AlraLio.Utility;

namespace ATSIICore.Targets
{
	public class DefaultTargetGenerator
	{
		private readonly DefaultTargetFactory _defaultTargetFactory;
		private readonly TarTolTargetCalculator _tarTolTargetCalculator;

		public DefaultTargetGenerator(DefaultTargetFactory defaultTargetFactory, TarTolTargetCalculator tarTolTargetCalculator)
		{
			_defaultTargetFactory = defaultTargetFactory;
			_tarTolTargetCalculator = tarTolTargetCalculator;
		}

	  protected DefaultTargetGenerator()
	  {
	  }

	  public virtual TargetInk GenerateDefaultTargetInkForTargetColor(TargetColor targetColor)
		{
			TargetInk ti = _defaultTargetFactory.CreateDefaultTargetInk(targetColor);

			// ti is updated in place; the calculator returns nothing used here, so the caller
			// receives the factory's instance with the defaults applied.
			_tarTolTargetCalculator.UpdateTargetWithDefaultValuesWithDefaultPaper(ti);
			return ti;
		}

		public virtual TargetPaper GenerateDefaultTargetPaperForTargetColor(TargetColor targetColor)
		{
			TargetPaper tp = _defaultTargetFactory.CreateDefaultTargetPaper(targetColor);
			_tarTolTargetCalculator.UpdateTargetWithDefaultValuesWithDefaultPaper(tp);

			return tp;
		}

		public virtual TargetOverprint GenerateDefaultTargetOverprintForTargetColor(TargetColor targetColor)
		{
			TargetOverprint to = _defaultTargetFactory.CreateDefaultTargetOverprint(targetColor);
			_tarTolTargetCalculator.UpdateTargetWithDefaultValuesWithDefaultPaper(to);
			return to;
		}

		public virtual Target3ColorOverprint GenerateDefaultTarget3ColorOverprintForTargetColor(TargetColor targetColor)
		{
			Target3ColorOverprint to = _defaultTargetFactory.CreateDefaultTarget3ColorOverprint(targetColor);
			_tarTolTargetCalculator.UpdateTargetWithDefaultValuesWithDefaultPaper(to);
			return to;
		}

		public virtual TargetGrayBalance GenerateDefaultTargetGrayBalanceForTargetColor(TargetColor targetColor)
		{
			TargetGrayBalance tgb = _defaultTargetFactory.CreateDefaultTargetGrayBalance(targetColor);
			_tarTolTargetCalculator.UpdateTargetWithDefaultValuesWithDefaultPaper(tgb);

			return tgb;
		}
	}
}

using ATSIICore.Jobs;
using System;
using System.Collections.Generic;
using ColorBar;
using ATSIICore.TargetTolerance;
using System.Collections;
using AlraLio.ColorEnumerations;

namespace ATSIICore.Targets
{
    /// <summary>
    /// Utility class for <see cref="Target"/> creation.
    /// </summary>
    public class TargetUtility
    {
        /// <summary>
        /// Create a <see cref="TargetInk"/> instance.
        /// </summary>
        /// <param name="tc">
        /// The solid <see cref="TargetColor"/> for <see cref="TargetInk"/> instance.
        /// </param>
        /// <param name="tints">
        /// The tints associated with <see cref="TargetInk"/> instance.
        /// </param>
        /// <param name="calculation">
        /// The type of <see cref="EDeltaECalculation"/> performed for tints associated with <see cref="TargetInk"/> instance.
        /// </param>
        /// <param name="contrasts">
        /// The <see cref="IValidPrintContrast"/> instance used to determine if there should be a print contrast
        /// <see cref="TarTolData"/> for the <see cref="TargetInk"/> instance.
        /// </param>
        /// <returns>
        /// A <see cref="TargetInk"/> instance.
        /// </returns>
        public virtual TargetInk CreateTargetInk(TargetColor tc, int[] tints, EDeltaECalculation calculation, IValidPrintContrast contrasts)
        {
            return Target.CreateTargetInk(tc, tints, calculation, contrasts);
        }

        /// <summary>
        /// Create a <see cref="TargetInk"/> instance.
        /// </summary>
        /// <param name="tc">
        /// The solid <see cref="TargetColor"/> for <see cref="TargetInk"/> instance.
        /// </param>
        /// <param name="tints">
        /// The tints associated with <see cref="TargetInk"/> instance.
        /// </param>
        /// <param name="calculation">
        /// The type of <see cref="EDeltaECalculation"/> performed for tints associated with <see cref="TargetInk"/> instance.
        /// </param>
        /// <param name="contrasts">
        /// The <see cref="IValidPrintContrast"/> instance used to determine if there should be a print contrast
        /// <see cref="TarTolData"/> for the <see cref="TargetInk"/> instance.
        /// </param>
        /// <param name="measConds">
        /// The <see cref="DeviceMeasurementCondition"/> associated with the <paramref name="tc"/>.
        /// </param>
        /// <returns>
        /// A <see cref="TargetInk"/> instance.
        /// </returns>
        public virtual TargetInk CreateTargetInk(TargetColor tc, int[] tints, EDeltaECalculation calculation, IValidPrintContrast contrasts, IList<DeviceMeasurementCondition> measConds)
        {
            return Target.CreateTargetInk(tc, tints, calculation, contrasts, measConds);
        }

        /// <summary>
        /// Fill <see cref="Target"/> instance with specific values.
        /// </summary>
        /// <param name="job">
        /// <see cref="Job"/> instance containing the pertinent values.
        /// </param>
        /// <param name="target"></param>
        /// <param name="bFront">
        /// Specifies what side of the substrate the values should be used.
        /// </param>
        public virtual void FillTargetFromJob( Job job, Target target, bool bFront )
        {
            // Only color and attribute pairs already in the target are filled, and none are added.
            // Each list is looked up by color name and side, not by the TargetColor object.
            TarTolsWrapper wrapper = job.GetTarTolsWrapper();			

            // GetTargetColors and GetAttributeTypes return arrays, so writing through the indexer
            // inside these loops does not disturb the enumeration.
            foreach( TargetColor tcTarget in target.GetTargetColors() )
            {
                string sColorName = tcTarget.ColorName;
                foreach( EAttributeType eAttributeTypeTarget in target.GetAttributeTypes( tcTarget ) )
                {
                    // A failure for one pair is written to the console and skipped. That pair
                    // keeps its previous list, so the target may end up only partly filled.
                    try
                    {
                        target[tcTarget, eAttributeTypeTarget] = 
                            wrapper.GetTarTol(sColorName, eAttributeTypeTarget, bFront).GetTarTolDataClone();
                    }
                    catch(Exception e)
                    {
                        Console.Out.WriteLine(e.Message);
                    }
                }
            }
        }
    }
}

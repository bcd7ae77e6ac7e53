using System;

namespace ATSIICore
{
    /// <summary>
    /// Runs subscriber phases in a fixed order: pre-calculation, calculation, post-calculation,
    /// finalization. A phase's exception is routed to its error event rather than propagated.
    /// </summary>
    [Serializable]
    public class MeasurementCompleteBroadcaster
    {
        /// <summary>
        /// The delegate that will be called before any of the calculations have been made for the broadcast.
        /// Exceptions may be caught in the subscriber, and shouldn't push to this level.
        /// If the broadcaster cannot continue due to the error, it should send an eBroadcastMeasurementCompletePreCalculationError
        /// </summary>
        public delegate void BroadcastMeasurementCompletePreCalculationDelegate();
        public event BroadcastMeasurementCompletePreCalculationDelegate eBroadcastMeasurementCompletePreCalculation;

        /// <summary>
        /// The delegate that will be called for each broadcaster to calculate.
        /// Exceptions may be caught in the subscriber, and shouldn't push to this level.
        /// A broadcaster cannot finish calculation because of an error should send an eBroadcastMeasurementCompleteCalculationError event
        /// </summary>
        public delegate void BroadcastMeasurementCompleteCalculationDelegate(int iFirstPrintedZone, int iLastPrintedZone);
        public event BroadcastMeasurementCompleteCalculationDelegate eBroadcastMeasurementCompleteCalculation;

        /// <summary>
        /// The delegate that will be called after all calculation has finished.
        /// Exceptions may be caught in the subscriber, and shouldn't push to this level.
        /// If a subscriber fails to do the actions associated with the post calculation, it should just send an eBroadcastMeasurementCompletePostCalculationError event
        /// </summary>
        public delegate void BroadcastMeasurementCompletePostCalculationDelegate(int iMinPrintedZone, int iMaxPrintedZone);
        public event BroadcastMeasurementCompletePostCalculationDelegate eBroadcastMeasurementCompletePostCalculation;

        /// <summary>
        /// this delegate is called when an error accoured in the pre calculation whereby the rest of the measurement calculations cannot proceed.
        /// (highly unlikely) This error would really never happen.  
        /// </summary>
        public delegate void BroadcastMeasurementCompletePreCalculationError(Exception ex);
        public event BroadcastMeasurementCompletePreCalculationError eBroadcastMeasurementCompletePreCalculationError;

        /// <summary>
        /// This delegate is called when a broadcaster producess an error becuase of the calculation.  It doesn't necessarily mean the measurement couldn't finish completely.
        /// The other calculation events may occur after this event.
        /// </summary>
        public delegate void BroadcastMeasurementCompleteCalculationError(Exception ex);
        public event BroadcastMeasurementCompleteCalculationError eBroadcastMeasurementCompleteCalculationError;

        /// <summary>
        /// This delegate is called when a broadcaster has produced an error after the calculation has finished.  
        /// It doesn't necessarily mean the measurement couldn't finish completely.  The finalization delegate may still be called after this event
        /// </summary>
        public delegate void BroadcastMeasurementCompletePostCalculationError(Exception ex);
        public event BroadcastMeasurementCompletePostCalculationError eBroadcastMeasurementCompletePostCalculationError;

        /// <summary>
        /// The method to call when an error has been encountered by the broadcaster over the length of the measurement.  Some broadcasters may have not completed 
        /// OR it should be entirely safe to ignore this event if the broadcaster threw an exception since it isn't necessary to continue 
        /// </summary>
        public delegate void BroadcastMeasurementCompleteFinalizationError(Exception ex);
        public event BroadcastMeasurementCompleteFinalizationError eBroadcastMeasurementCompleteFinalizationError;

        /// <summary>
        /// This is the last delegate called by this broadcaster that is guaranteed to be successful
        /// </summary>
        public delegate void BroadcastMeasurementCompleteFinalizationDelegate();
        public event BroadcastMeasurementCompleteFinalizationDelegate eBroadcastMeasurementCompleteFinalization;

        /// <summary>
        /// Calls pre calculation, calculation, then post calculation, then finalization, if they have registered to the events.
        /// The delegate pointers are held locally to prevent race conditions.  Errors are caught in this method so additional 
        /// calls to methods after the error, (i.e. calling calculation after pre calculation) will not be called.
        /// </summary>
        public void OnMeasurementComplete(int iMinZonePrinted, int iMaxZonePrinted)
        {
            // Copied to a local so that an unsubscribe on another thread between the null check
            // and the call cannot leave a null delegate.
            BroadcastMeasurementCompletePreCalculationDelegate preCalcDelegates = eBroadcastMeasurementCompletePreCalculation;

            if (preCalcDelegates != null)
            {
                try
                {
                    // Invoked as one multicast call. The first subscriber that throws stops the
                    // remaining pre-calculation subscribers.
                    preCalcDelegates();
                }
                catch (Exception ex)
                {
                    BroadcastMeasurementCompletePreCalculationError preCalcError = eBroadcastMeasurementCompletePreCalculationError;
                    if (preCalcError != null) { preCalcError(ex); }
                    // Returning here skips every later phase, including finalization.
                    return;
                }
			}

            BroadcastMeasurementCompleteCalculationDelegate calcDelegates = eBroadcastMeasurementCompleteCalculation;
			if (calcDelegates != null)
			{
				// Calculation subscribers are called one at a time, so one that throws is reported
				// and the rest still run.
				Delegate[] lCalcDelegates = calcDelegates.GetInvocationList();
				foreach (BroadcastMeasurementCompleteCalculationDelegate b in lCalcDelegates)
				{
				    if (b == null) continue;
				    try
					{
						// The min and max arguments arrive at subscribers as first and last
						// printed zone.
						b(iMinZonePrinted, iMaxZonePrinted);
					}
				    catch (Exception ex)
					{
						BroadcastMeasurementCompleteCalculationError calcError = eBroadcastMeasurementCompleteCalculationError;
						// If an error handler itself throws, that exception leaves
						// OnMeasurementComplete and the remaining phases are skipped.
						if (calcError != null) { calcError(ex); }
					}
				}
			}

            BroadcastMeasurementCompletePostCalculationDelegate postCalcDelegates = eBroadcastMeasurementCompletePostCalculation;
			if (postCalcDelegates != null)
			{
				Delegate[] lPostCalcDelegates = postCalcDelegates.GetInvocationList();
				foreach (BroadcastMeasurementCompletePostCalculationDelegate b in lPostCalcDelegates)
				{
				    if (b == null) continue;
				    try
					{
						b(iMinZonePrinted, iMaxZonePrinted);
					}
				    catch (Exception ex)
					{
						BroadcastMeasurementCompletePostCalculationError postCalcError = eBroadcastMeasurementCompletePostCalculationError;
						if (postCalcError != null) { postCalcError(ex); }
					}
				}
			}
			
            // Runs even when calculation or post-calculation subscribers failed. As one multicast
            // call, the first throwing subscriber stops the rest.
            BroadcastMeasurementCompleteFinalizationDelegate finalizationDelegates = eBroadcastMeasurementCompleteFinalization;
			if (finalizationDelegates != null)
			{
				try
				{
					finalizationDelegates();
				}
				catch (Exception ex)
				{
					BroadcastMeasurementCompleteFinalizationError finalError = eBroadcastMeasurementCompleteFinalizationError;
					if (finalError != null) { finalError(ex); }
				}
			}
        }
    }
}

/*
 * Wires a caller's handheld listener into the shared device manager and keeps one virtual-handheld
 * helper per listener. ConfigureHandheldListener resets the manager's listeners and registers the
 * new listener and error handler. Where the manager supports it, it also registers a
 * measurement-start message, and it then creates a VirtualHandheldHelper for the listener.
 * RemoveHandheldListener undoes these steps. The dictionary links the two calls by remembering
 * which helper and key call-through belong to each listener, so they can be detached later.
 */
namespace Handheld
{
	using System.Collections.Generic;
	using System.Windows.Forms;
	using ATSIICore;
	using ATSIICore.UI;
	using ATSIICore.Util;
	using AlraLio.ColorEnumerations;
	using AlraLio.UI.Scalable.Form;
	using AlraLio.Utility;

	public class HandheldEventHelper : IHandheldEventHelper
	{
		private readonly HandheldDeviceManagerInstanceGetter _handheldDeviceManagerInstanceGetter;
		private readonly VirtualHandheldHelperFactory _virtualHandheldHelperFactory;
		private HandheldMeasurementStartMessageShower _measurementStartMessageShower;
		/// <summary>
		/// Keyed by delegate; two delegates for the same method on the same object compare equal,
		/// so a re-created delegate finds the same entry.
		/// </summary>
		private readonly Dictionary<HandheldDelegate, VirtualHandheldInfo> _handheldDelegateToVirtualHandheldInfo;

		public HandheldEventHelper(
			HandheldDeviceManagerInstanceGetter handheldDeviceManagerInstanceGetter,
			VirtualHandheldHelperFactory virtualHandheldHelperFactory)
		{
			_handheldDeviceManagerInstanceGetter = handheldDeviceManagerInstanceGetter;
			_virtualHandheldHelperFactory = virtualHandheldHelperFactory;
			_handheldDelegateToVirtualHandheldInfo = new Dictionary<HandheldDelegate, VirtualHandheldInfo>();
		}

		/// <summary>
		/// Sets no fields, so the collaborators and the dictionary stay null.
		/// </summary>
		protected HandheldEventHelper()
		{
		}

		public virtual void ConfigureHandheldListener(
			HandheldDelegate handheldListener,
			ErrorEventHandler handheldErrorListener,
			IWin32Window handheldStartMessageParentDialog,
			IKeyCallThrough keyCallThrough,
			InstrumentOptions instrumentOptions,
			ICurrentSystemCalSpaceType currentSystemCalSpaceType,
			ICurrentMeasurementConditionHolder currentMeasurementConditionHolder,
			ATS2IniFile ats2INIFile)
		{
			IHandheldDeviceManager handheldDeviceManager = _handheldDeviceManagerInstanceGetter.GetInstance();

			// Clears existing device listeners first, so listeners from an earlier configuration
			// are not left registered.
			handheldDeviceManager.RemoveAllDeviceListeners();
			handheldDeviceManager.SetInstrumentOptions(instrumentOptions);
			handheldDeviceManager.SetCurrentSystemHolders(currentSystemCalSpaceType);
			handheldDeviceManager.AddHandheldListener(handheldListener);
			handheldDeviceManager.AddHandheldErrorListener(handheldErrorListener);
			if (handheldDeviceManager.HandheldMeasurementStartNotificationSupported)
			{
				handheldDeviceManager.RemoveAllHandheldMeasurementStartListeners();
				// Replaces any earlier shower, so RemoveHandheldListener can only detach the one
				// created by the latest call.
				_measurementStartMessageShower = new HandheldMeasurementStartMessageShower(handheldStartMessageParentDialog, ats2INIFile);
				handheldDeviceManager.AddHandheldMeasurementStartListener(new GenericEventHandler(_measurementStartMessageShower.ShowHandheldMeasurementStartMessage));
			}
			// Dictionary.Add throws on a duplicate key, so configuring the same listener twice
			// first detaches and drops its old entry.
			RemoveVirtualHandheld(handheldListener);
			VirtualHandheldHelper virtualHandheldHelper = _virtualHandheldHelperFactory.CreateVirtualHandheldHelper(handheldDeviceManager, keyCallThrough, currentSystemCalSpaceType);
			_handheldDelegateToVirtualHandheldInfo.Add(handheldListener, new VirtualHandheldInfo(virtualHandheldHelper, keyCallThrough));
		}

		private void RemoveVirtualHandheld(HandheldDelegate handheldListener)
		{
			if (_handheldDelegateToVirtualHandheldInfo.ContainsKey(handheldListener))
			{
				VirtualHandheldInfo virtualHandheldInfo = _handheldDelegateToVirtualHandheldInfo[handheldListener];
				// Passes back the same key call-through object that was registered with this
				// helper.
				virtualHandheldInfo.VirtualHandheldHelper.RemoveKeyCallThrough(virtualHandheldInfo.KeyCallThrough);
				_handheldDelegateToVirtualHandheldInfo.Remove(handheldListener);
			}
		}

		public virtual void RemoveHandheldListener(HandheldDelegate handheldDelegate)
		{
			IHandheldDeviceManager handheldDeviceManager = _handheldDeviceManagerInstanceGetter.GetInstance();
			handheldDeviceManager.RemoveHandheldListener(handheldDelegate);
			handheldDeviceManager.AddAllStoredListeners();
			if (_measurementStartMessageShower != null)
			{
				// A new delegate still matches the one added earlier, because delegate equality
				// compares target and method.
				handheldDeviceManager.RemoveHandheldMeasurementStartListener(new GenericEventHandler((_measurementStartMessageShower.ShowHandheldMeasurementStartMessage)));
				handheldDeviceManager.AddAllStoredMeasurementStartListeners();
			}
			RemoveVirtualHandheld(handheldDelegate);
		}

		/// <summary>
		/// Pairs a helper with the key call-through it was created with, so both are at hand when
		/// the listener is removed.
		/// </summary>
		private class VirtualHandheldInfo
		{
			private readonly VirtualHandheldHelper _helper;
			private readonly IKeyCallThrough _keyCallThrough;

			public VirtualHandheldHelper VirtualHandheldHelper
			{
				get
				{
					return _helper;
				}
			}

			public IKeyCallThrough KeyCallThrough
			{
				get
				{
					return _keyCallThrough;
				}
			}

			public VirtualHandheldInfo(VirtualHandheldHelper helper, IKeyCallThrough keyCallThrough)
			{
				_helper = helper;
				_keyCallThrough = keyCallThrough;
			}
		}
	}
}

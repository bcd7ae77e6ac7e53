namespace Handheld
{
	/// <summary>
	/// Hands out the application's handheld device manager; callers hold this getter so that tests can give them another manager.
	/// </summary>
	public class HandheldDeviceManagerInstanceGetter
	{
		/// <summary>
		/// Virtual so that a subclass can return some other manager instead of the shared one.
		/// </summary>
		public virtual IHandheldDeviceManager GetInstance()
		{
			return HandheldDeviceManager.GetInstance();
		}
	}
}

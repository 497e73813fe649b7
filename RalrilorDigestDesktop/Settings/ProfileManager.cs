namespace Ralrilor.Digest
{
	/// <summary>
	/// The former name of TemplatesManager, through which the window still reads the "last used"
	/// template.
	/// </summary>
	public static class ProfileManager
	{
		/// <summary>
		/// The "last used" template (TemplatesManager.Last).
		/// </summary>
		public static TemplatesManager.Template Last
		{
			get { return TemplatesManager.Last; }
		}
	}
}

namespace alnevan.galnelio.font
{
	/// <summary>
	/// Operations for fonts.
	/// </summary>
	public enum FontCommand
	{
		GetFontFamilyList,
		GetFontSizeList
	}
}

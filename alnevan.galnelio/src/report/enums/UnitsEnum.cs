namespace alnevan.galnelio.report.enums
{
	/// <summary>
	/// Measurement unit systems; English is 0 and default, Metric 1.
	/// </summary>
	public enum UnitsEnum
	{
		English,
		Metric
	}
}

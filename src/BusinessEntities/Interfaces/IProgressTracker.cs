namespace PrireNor.PM.BusinessEntities.Interfaces
{
	/// <summary>
	/// A progress display of the caller's, advanced while documenting and publishing.
	/// </summary>
	public interface IProgressTracker
	{
		int Value { get; set; }
		string ProgressText { get; set; }
		int Maximun { get; set; }
	}
}

/// <summary>
/// Declares one parameterless Run method that returns nothing, which each implementer supplies.
/// </summary>
public interface IThreadRunnable
{
	void Run();
}

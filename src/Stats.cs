
/// <summary>
/// The player's statistics. Nothing records any yet.
/// </summary>
public class Stats
{
}

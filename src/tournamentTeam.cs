/// <summary>
/// A team in a tournament list; the lists are saved with BinaryFormatter, so it is serializable.
/// </summary>
[System.Serializable]
public class tournamentTeam
{
}

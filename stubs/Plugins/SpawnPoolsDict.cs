// A stand-in for the PathologicalGames pool manager's dictionary (not its code): only its
// constructor is called.
namespace PathologicalGames
{
    public class SpawnPoolsDict
    {
    }
}

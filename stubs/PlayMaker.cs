// Stand-in for the PlayMaker plug-in, not its code: cutscenescript imports its namespaces only.
namespace HutongGames.PlayMaker.Actions
{
}

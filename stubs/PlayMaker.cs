// Stand-in for the PlayMaker add-on's namespace: src/iTweenFSMType.cs only names it in a using.
namespace HutongGames.PlayMaker {
}

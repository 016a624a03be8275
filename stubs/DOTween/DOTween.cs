// Stand-in for DOTween, the tweening library of the full game: only the namespace that the
// scripts import, since none of them calls it.
namespace DG.Tweening {}

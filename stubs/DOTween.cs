// Stand-in for the DOTween library: GamePlayManager's using names this namespace and calls nothing in it.
namespace DG.Tweening
{
}

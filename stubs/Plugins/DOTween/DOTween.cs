// Stand-in for the DG.Tweening plug-in: the game only imports the namespace, so one empty type makes it exist.
namespace DG.Tweening
{
    public static class DOTween
    {
    }
}

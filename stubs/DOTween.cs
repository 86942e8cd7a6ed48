// Stand-in for DOTween, which no registry serves: Palet.cs imports its namespace and calls nothing in it.
namespace DG.Tweening
{
    public static class DOTween { }
}

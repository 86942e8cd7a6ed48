// Stand-in for DOTween, which no registry serves: Palet.cs only imports its namespace.
namespace DG.Tweening;

public static class DOTween { }

// Stand-in for DOTween (namespace DG.Tweening). The game only names the namespace in `using`
// lines and calls nothing from it, so this empty class just makes the namespace exist.
namespace DG.Tweening
{
	public static class DOTween
	{
	}
}

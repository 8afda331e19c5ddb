// Stand-in for the namespaces of the tween library's helpers (AnimationOrTween) and of DOTween
// (DG.Tweening): the pages that import them call none of their types.
namespace AnimationOrTween { }
namespace DG.Tweening { }

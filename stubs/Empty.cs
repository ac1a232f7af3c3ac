// Outside packages that src/ only names in `using` lines (DOTween, TextMesh Pro, the Dialogue
// System, and two other asset packages): each namespace holds one empty class so that it exists in
// the compiled stand-in and those lines compile.
namespace DG.Tweening { internal static class Namespace { } }
namespace TMPro { internal static class Namespace { } }
namespace PixelCrushers.DialogueSystem { internal static class Namespace { } }
namespace Monster { internal static class Namespace { } }
namespace BribevanServices
{
    public static class Common { }
}
namespace UnityEngine.Animations { internal static class Namespace { } }
namespace UnityEngine.Rendering { internal static class Namespace { } }

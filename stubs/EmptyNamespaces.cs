// Namespaces some scripts import and use nothing from (DOTween, Tobii, Spine, BrowserExp and
// Unity's scene management). C# needs a type in a namespace for it to exist, so each holds one
// empty internal class.
namespace DG.Tweening
{
    internal class Empty
    {
    }
}

namespace Tobii.Gaming
{
    internal class Empty
    {
    }
}

namespace Spine
{
    internal class Empty
    {
    }
}

namespace BrowserExp
{
    internal class Empty
    {
    }
}

namespace UnityEngine.SceneManagement
{
    internal class Empty
    {
    }
}

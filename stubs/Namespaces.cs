// Stand-ins for two third-party assets that the HUD only imports: the DOTween tweening library
// (DG.Tweening) and the Invector character controller's actions. Nothing of theirs is used, so each
// namespace is empty but for one internal class: another assembly sees a namespace only through a
// type in it.
namespace DG.Tweening
{
    internal class Imported
    {
    }
}

namespace Invector.vCharacterController.vActions
{
    internal class Imported
    {
    }
}

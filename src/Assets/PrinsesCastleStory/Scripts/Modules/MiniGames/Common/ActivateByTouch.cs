/*
 * Mouse-down on this object's collider calls Activate and mouse-up calls Deactivate, for
 * subclasses to fill in.
 */
namespace Assets.PrinsesCastleStory.Scripts.Modules.MiniGames.Common
{
    public class ActivateByTouch : BaseActivate
    {
        private void OnMouseDown()
        {
            Activate();
        }

        private void OnMouseUp()
        {
            Deactivate();
        }
    }
}

/*
 * Makeup button view. Each override only forwards to the base, so it acts exactly like
 * StartMiniGameButtonView under its own mediator.
 */
namespace WelbeVel.Modules.MainMenu.Views
{
    public class MakeupMiniGameButtonView : StartMiniGameButtonView
    {
        internal override void Init()
        {
            base.Init();
        }

        internal override void CleanUp()
        {
            base.CleanUp();
        }

        protected override void onClick(int i)
        {
            base.onClick(i);
        }
    }
}

/*
 * A presenter extension whose Activate and Deactivate do nothing, so attaching it leaves focus
 * behaviour unchanged.
 */
using Sellaro.Messages;

namespace Sellaro.DeadliestCatch.Presenters
{
    public sealed class DebugLogExtension : PresenterExtension

    {
        #region Overrides of PresenterExtension

        public override void Activate()
        {
        }

        public override void Deactivate()
        {
        }

        #endregion
    }
}

/*
 * Defines a serializable enemy action that raises started and ended events and advances when given
 * a game time. It is set up either through InitAction with the current time or through
 * FillReferences, which takes no time.
 */
using System;
using Sellaro.DeadliestCatch.Systems;

namespace Sellaro.DeadliestCatch.Enemies
{
    public interface IEnemyAction
    {
        event EventHandler<OnActionStarted> ActionStarted;
        event EventHandler<OnActionEnded> ActionEnded;

        byte[] Serialize();
        void Deserialize(byte[] data);

        void InitAction(Enemy.State state, EnemySettings enemySettings, Enemy enemy, DateTime currentTime);
        void FillReferences(Enemy.State state, EnemySettings enemySettings, Enemy enemy);

        void Process(DateTime dateTime);
    }
}

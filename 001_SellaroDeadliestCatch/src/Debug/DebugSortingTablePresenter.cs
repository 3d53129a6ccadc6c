using Sellaro.DeadliestCatch.Gameplay.CrabsSorting;
using UnityEngine;

namespace Sellaro.DeadliestCatch.Debug
{
    public class DebugSortingTablePresenter : MonoBehaviour
    {
        [SerializeField] private SortingTableComponent _SortingTableComponent;
        [SerializeField] private Transform _Obstacle;

        private void Update()
        {
            // Because of the else-if, pressing Q and W in the same frame only opens the table.
            if (Input.GetKeyDown(KeyCode.Q))
            {
                _SortingTableComponent.Open();
            }
            else if (Input.GetKeyDown(KeyCode.W))
            {
                _SortingTableComponent.Close();
            }

            if (Input.GetKeyDown(KeyCode.O))
            {
                SetObstacleRight();
            }

            if (Input.GetKeyDown(KeyCode.P))
            {
                SetObstacleLeft();
            }

            if (Input.GetKeyDown(KeyCode.I))
            {
                RemoveObstacle();
            }
        }

        private void SetObstacleLeft()
        {
            // The left position is 3 units along +x from the table. For a table at (0,0,0) that
            // gives (3,0,0), and SetObstacleRight gives (-3,0,0).
            _Obstacle.position = _SortingTableComponent.transform.position + new Vector3(3f, 0f, 0f);
        }

        private void SetObstacleRight()
        {
            _Obstacle.position = _SortingTableComponent.transform.position - new Vector3(3f, 0f, 0f);
        }

        private void RemoveObstacle()
        {
            // The obstacle is not disabled, only moved to a fixed far point at (-10,-10,-10).
            _Obstacle.position = new Vector3(-10f, -10f, -10f);
        }
    }
}

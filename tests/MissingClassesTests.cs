/*
 * Checks GridManager's lawn layout and nearest-cell lookup on a scene built by hand, then checks
 * PoolManager's reuse of objects.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class MissingClassesTests
    {
        static GridManager Lawn()
        {
            Play.Start();
            GridManager grid = null;
            // Six GridRow objects sit at x = -9 and y = 0, 2, …, 10. GridManager builds its cells
            // from them inside Engine.Build.
            UnityEngine.Engine.Build(() =>
            {
                grid = new GameObject("GridManager").AddComponent<GridManager>();
                grid.GridRow = new GameObject[6];
                for (int r = 0; r < 6; r++)
                {
                    grid.GridRow[r] = new GameObject("GridRow" + r);
                    grid.GridRow[r].transform.position = new Vector3(-9, r * 2, 0);
                }
            });
            return grid;
        }

        [Fact]
        public void LawnCellsLieInRowsAndColumnsAndTheNearestCellIsFound()
        {
            GridManager grid = Lawn();
            Assert.Same(grid, GridManager.instance);
            // The 45 cells are 9 columns by 5 rows. Point holds (column, row), and Position is x =
            // -8 + 2·column, y = 1 + 2·row, so cell 44 has Point (8, 4) and Position (8, 9).
            Assert.Equal(45, grid.GridList.Count);
            Grid first = grid.GridList[0];
            Assert.Equal(new Vector3(0, 0, 0), first.Point);
            Assert.Equal(new Vector3(-8, 1, 0), first.Position);
            Assert.False(first.HavePlant);
            Assert.Empty(first.Plant);
            Grid last = grid.GridList[44];
            Assert.Equal(new Vector3(8, 4, 0), last.Point);
            Assert.Equal(new Vector3(8, 9, 0), last.Position);

            // (-8.9, 0.2) is closest to cell 0 at (-8, 1). (-3.2, 5.4) is closest to (-4, 5),
            // which is column 2 row 2, even with z = 1. A point far outside the lawn maps to the
            // nearest corner, cell 44.
            Assert.Equal(0, grid.GetGridIndexByMouse(new Vector3(-8.9f, 0.2f, 0)));
            int index = grid.GetGridIndexByMouse(new Vector3(-3.2f, 5.4f, 1));
            Assert.Equal(new Vector3(2, 2, 0), grid.GridList[index].Point);
            Assert.Equal(44, grid.GetGridIndexByMouse(new Vector3(50, 50, 0)));
        }

        [Fact]
        public void PoolReusesObjectsByNameUntilCleared()
        {
            Play.Start();
            GameObject prefab;
            UnityEngine.Engine.CreatingAssets = true;
            prefab = new GameObject("普通子弹");
            UnityEngine.Engine.CreatingAssets = false;

            GameObject a = PoolManager.Instance.GetObj(prefab);
            Assert.NotSame(prefab, a);
            // The name is set back to the prefab's because Instantiate gives copies a "(Clone)"
            // suffix, and the pool is expected to reuse objects by that name.
            a.name = prefab.name;
            PoolManager.Instance.Pushobj(a);
            Assert.False(a.activeSelf);

            GameObject b = PoolManager.Instance.GetObj(prefab);
            Assert.Same(a, b);
            Assert.True(b.activeSelf);
            // The pooled object has been taken, so the next request makes a new one.
            Assert.NotSame(a, PoolManager.Instance.GetObj(prefab));

            PoolManager.Instance.Pushobj(b);
            // Clear drops the pooled b, so the following request makes a new object.
            PoolManager.Instance.Clear();
            Assert.NotSame(b, PoolManager.Instance.GetObj(prefab));
        }
    }
}

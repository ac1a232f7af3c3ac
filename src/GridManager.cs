using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lawn: 9 columns by 5 rows. Row r lies between GridRow[r] and GridRow[r+1], which rise in y.
/// Cells are as wide as their row is high and start at the row marker's x.
/// </summary>
public class GridManager : MonoBehaviour
{
    public static GridManager instance;
    public GameObject[] GridRow;
    public List<Grid> GridList;

    private void Awake()
    {
        instance = this;
        CreateGridsBaseGrid();
    }

    //生成网格
    private void CreateGridsBaseGrid()
    {
        GridList = new List<Grid>();
        for (int row = 0; row < 5; row++)
        {
            Vector3 rowPos = GridRow[row].transform.position;
            float height = GridRow[row + 1].transform.position.y - rowPos.y;
            for (int column = 0; column < 9; column++)
            {
                Vector3 position = new Vector3(rowPos.x + height * (column + 0.5f), rowPos.y + height / 2, rowPos.z);
                GridList.Add(new Grid(new Vector2(column, row), position, false, new List<GameObject>()));
            }
        }
    }

    /// <summary>
    /// The index of the cell whose centre is nearest to the point.
    /// </summary>
    public int GetGridIndexByMouse(Vector3 point)
    {
        int index = 0;
        float minDis = Vector3.Distance(point, GridList[0].Position);
        for (int i = 1; i < GridList.Count; i++)
        {
            float distance = Vector3.Distance(point, GridList[i].Position);
            if (distance < minDis)
            {
                minDis = distance;
                index = i;
            }
        }
        return index;
    }
}

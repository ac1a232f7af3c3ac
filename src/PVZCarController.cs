/*
 * Spawns one cart per grid row at scene start, but only if the player config lists that cart prop.
 */
using UnityEngine;
using UnityEngine.UI;
public class PVZCarController : MonoBehaviour
{
    public GameObject CarController;
    public GameObject Car;
    // Start is called before the first frame update
    void Start()
    {
        CarController = GameObject.Find("CarController");
        GenerateCar();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void GenerateCar()
    {
        if(MenuController.Instance.playerconf.PropList.Contains("橙色小推车"))
        {
            for(int i=0;i<5;i++)
            {
                // Each cart sits 0.5 left of and 0.6 above its row marker, with the marker's
                // rotation, as a child of the "CarController" object; rows 0 to 4 must exist in
                // GridManager.
                Instantiate(Car,new Vector3(GridManager.instance.GridRow[i].transform.position.x-0.5f,GridManager.instance.GridRow[i].transform.position.y+0.6f,GridManager.instance.GridRow[i].transform.position.z), GridManager.instance.GridRow[i].transform.rotation, CarController.transform);
            }
        }
    }
}

/*
 * Plain data holder for one grid cell: its grid coordinate, world position, whether it is occupied
 * and the objects in it.
 */
using UnityEngine;
using System.Collections.Generic;


	public class Grid
	{
		public Vector3 Point;
		public Vector3 Position;
		public bool HavePlant;
		public List<GameObject> Plant;
		
		public Grid(Vector2 point, Vector3 position, bool havePlant,List<GameObject> plant){
			// The Vector2 coordinate widens to Vector3 with z set to 0.
			this.Point = point;
			this.Position = position;
			this.HavePlant = havePlant;
			this.Plant = plant;
		}
	}

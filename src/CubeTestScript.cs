/*
 * Debug label that, every frame, shows a grid cell's coordinates, its cube type from GameEngine,
 * and -T or -F for whether that cell holds a cube object.
 */
using UnityEngine;

public class CubeTestScript : MonoBehaviour {

		private int xCo;
		private int yCo;

		private UILabel _label;
	
		// Use this for initialization
		void Start () {
				_label = GetComponent(typeof(UILabel)) as UILabel;
		}
		
		// Update is called once per frame
		void Update () {
				_label.transform.localScale = new Vector3(18, 18, 1);
				_label.text = "(" + xCo + "," + yCo +")" + GameEngine.GetInstance().GetCubeType(xCo, yCo) + ":" + (GameEngine.GetInstance().HasCubeObject(xCo, yCo) ? "-T" : "-F") ;
				_label.alpha = 1.0f;
		}
		
		/// <summary>
		/// Picks the cell shown; the label updates on the next frame.
		/// </summary>
		public void SetCoordinates(int x, int y){
				xCo = x;
				yCo = y;
		}
}

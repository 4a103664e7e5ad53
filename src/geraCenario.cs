/*
 * Spawns terreno2 at posGer the first time an object whose root is tagged Player enters the
 * trigger; gerouCenario then blocks every later spawn.
 */
using UnityEngine;
[System.Serializable]
public class geraCenario : MonoBehaviour {
		public GameObject terreno2;
		public GameObject posGer;
		public bool gerouCenario;
		
		public virtual void  Start (){
	}
		public virtual void  OnTriggerEnter ( Collider other  ){
		if (!gerouCenario && other.transform.root.tag == ("Player")){
			gerouCenario = true;
			Object.Instantiate(terreno2,posGer.transform.position,posGer.transform.rotation);
		}
	}
		public virtual void Main (){}
}

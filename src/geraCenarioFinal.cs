/*
 * Picks one of three terrain pieces at Start, spawns it at posGer when an object tagged jogador
 * enters, then destroys its own object six seconds later.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class geraCenarioFinal : MonoBehaviour {
		public GameObject terreno2;
		public GameObject terreno3;
		public GameObject terreno4;
		public GameObject posGer;
		public int escolhaFase;
		
		public virtual void  Start (){
		// The integer overload excludes the maximum, so the value is 1 to 30: ten chances for
		// terreno2, eleven for terreno3 and nine for terreno4.
		escolhaFase = Random.Range(1,31);
	}
		public virtual void  OnTriggerEnter ( Collider other  ){
		if (other.tag == ("jogador")){
			if (escolhaFase<=10)
				Object.Instantiate(terreno2,posGer.transform.position,posGer.transform.rotation);
			if (escolhaFase>=11&&escolhaFase<=21)
				Object.Instantiate(terreno3,posGer.transform.position,posGer.transform.rotation);
			if (escolhaFase>=22&&escolhaFase<=31)
				Object.Instantiate(terreno4,posGer.transform.position,posGer.transform.rotation);
			// Nothing blocks repeat entries, so each one before the destroy spawns another piece.
			StartCoroutine("destruirCen"	);
		}
	}
		public virtual IEnumerator destruirCen (){
		yield return new WaitForSeconds(6 );
		Destroy(gameObject);
	}
		public virtual void Main (){}
}
